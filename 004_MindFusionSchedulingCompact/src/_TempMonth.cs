// TEMPORARY compile scaffolding for the lead; replaced by the view helpers; never committed.
using System;
using System.Collections;
using System.Drawing;
namespace MindFusion.Scheduling.Compact
{
	internal class UnitCell : Cell { public UnitCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitUnitCell(this); } }
	internal class PaddingDayCell : Cell { public PaddingDayCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitPaddingDayCell(this); } }
	internal class MonthCell : Cell { public MonthCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitMonthCell(this); } }
	internal class CalendarCell : Cell { public CalendarCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitCalendarCell(this); } }
	internal class MultiCalendarCell : Cell { public MultiCalendarCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitMultiCalendarCell(this); } }
	internal class YearCell : Cell { public YearCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitYearCell(this); } }
}
