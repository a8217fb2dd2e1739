// TEMPORARY compile scaffolding for the lead; replaced by the view helpers; never committed.
using System;
using System.Collections;
using System.Drawing;
namespace MindFusion.Scheduling.Compact
{
	internal class ResourceViewCell : Cell { public ResourceViewCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitResourceViewCell(this); } }
	internal class ResourceRowCell : Cell { public ResourceRowCell(Calendar c) : base(c, null) {} public override void Accept(ICellVisitor v) { v.VisitResourceRowCell(this); } }
	internal abstract class ResourceItemProcessor { protected ResourceItemProcessor(Calendar c, SortedList s) { Calendar = c; } public Calendar Calendar; protected virtual bool ProcessItem(Item item, Rectangle r, int l, int p, int lane) { return true; } protected virtual bool ProcessSelectedLast { get { return true; } } }
}
