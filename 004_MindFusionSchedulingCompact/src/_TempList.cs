// TEMPORARY compile scaffolding for the lead; replaced by the view helpers; never committed.
using System;
using System.Collections;
using System.Drawing;
namespace MindFusion.Scheduling.Compact
{
	internal class ListCell : Cell { public ListCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListCell(this); } }
	internal class ListColumnCell : Cell { public ListColumnCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListColumnCell(this); } }
	internal class WeekRangeCell : Cell { public WeekRangeCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitListCell(null); } }
}
