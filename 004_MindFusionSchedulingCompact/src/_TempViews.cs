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
	internal class ListCell : Cell { public ListCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListCell(this); } }
	internal class ListColumnCell : Cell { public ListColumnCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListColumnCell(this); } }
	internal class WeekRangeCell : Cell { public WeekRangeCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListCell(null); } }
	internal class ResourceViewCell : Cell { public ResourceViewCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitResourceViewCell(this); } }
	internal class ResourceRowCell : Cell { public ResourceRowCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitResourceRowCell(this); } }
	internal abstract class ResourceItemProcessor { protected ResourceItemProcessor(Calendar c, SortedList s) { Calendar = c; } public Calendar Calendar; protected virtual bool ProcessItem(Item item, Rectangle r, int l, int p, int lane) { return true; } protected virtual bool ProcessSelectedLast { get { return true; } } }
}
