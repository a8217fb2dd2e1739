/*
 * Two mouse tools drive dragging in the calendar: ItemTool moves or resizes one item, and
 * SelectionTool extends a date selection that may end by creating an item. Each tool is built from
 * the hit-test result where the drag began. It then gets Update for each mouse move and ends with
 * Complete or Cancel. Every update is worked out from that starting hit, not from the previous
 * move. ItemTool snapshots the item when it is built, so Cancel can put it back, and it marks the
 * item on the calendar through ModifiedItem, ModifiedAction and ForcePriority until the drag ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Moves or resizes an item while the mouse is dragged, asking ItemModifying on each change;
	/// Complete raises ItemModified, Cancel restores the item and raises ItemModificationCanceled.
	/// </summary>
	internal class ItemTool : ITool
	{
		private Calendar _calendar;
		private Item _item;
		private ItemToolAction _action;
		/// <summary>
		/// Move offsets are measured from this hit's Date, so each update starts again from the
		/// snapshot times instead of adding onto the last move.
		/// </summary>
		private HitTestInfo _start;
		/// <summary>
		/// This field and the ones down to _oldLane form the snapshot taken before any change;
		/// Update uses it as its base and Cancel restores it.
		/// </summary>
		private DateTime _oldStart;
		private DateTime _oldEnd;
		private ResourceCollection _oldResources;
		private ContactCollection _oldContacts;
		private Location _oldLocation;
		private Task _oldTask;
		private int _oldLane;
		/// <summary>
		/// Set once an update has been accepted; while it is false, Cancel and Complete only clear
		/// the calendar's modification state.
		/// </summary>
		private bool _changed;

		public ItemTool(Calendar calendar, Item item, ItemToolAction action, HitTestInfo start)
		{
			_calendar = calendar;
			_item = item;
			_action = action;
			_start = start;
			_oldStart = item.StartTime;
			_oldEnd = item.EndTime;
			// The resources and contacts are copied into new collections, so later edits to the
			// item's own collections leave the snapshot as it was.
			_oldResources = new ResourceCollection();
			foreach (Resource resource in item.Resources)
				_oldResources.Add(resource);
			_oldContacts = new ContactCollection();
			foreach (Contact contact in item.Contacts)
				_oldContacts.Add(contact);
			_oldLocation = item.Location;
			_oldTask = item.Task;
			_oldLane = calendar.GetItemData(item).ListLane;
		}

		public Item Item
		{
			get { return _item; }
		}

		public void Update(ToolInfo info)
		{
			HitTestInfo hit = info.HitTest;
			// Ignores points outside any cell and cells whose span is not positive.
			if (hit.Cell == null || hit.EndDate <= hit.Date)
				return;
			if (!hit.AllowItems && !_calendar.DragItemsOnDisabledAreas)
				return;

			DateTime start = _oldStart, end = _oldEnd;
			Resource reference = null;
			int lane = _calendar.GetItemData(_item).ListLane;
			switch (_action)
			{
				case ItemToolAction.Move:
				case ItemToolAction.MoveOnly:
					// Example: a drag that began on a cell dated 10:00 and now hits 11:30 gives a
					// delta of 1.5 hours, so an item from 10:15 to 11:00 becomes 11:45 to 12:30.
					TimeSpan delta = hit.Date - _start.Date;
					start = _oldStart + delta;
					end = _oldEnd + delta;
					if (hit.Resource != null && hit.Resource != _start.Resource)
						reference = hit.Resource;
					// with FreeDrag the List view lane follows the mouse
					if (hit.Lane >= 0 && _calendar.CurrentView == CalendarView.List &&
						_calendar.ListViewSettings.FreeDrag == State.Enabled)
						lane = hit.Lane;
					break;
				case ItemToolAction.ResizeStart:
					// Dragging the start to or past the fixed end puts the start one hit-cell span
					// before the old end; e.g. with 30-minute cells and an old end of 12:00,
					// hitting 13:00 gives a start of 11:30.
					start = hit.Date < _oldEnd ? hit.Date : _oldEnd - (hit.EndDate - hit.Date);
					break;
				case ItemToolAction.ResizeEnd:
					// Likewise, the new end never falls on or before the old start; it falls back
					// to one hit-cell span after it.
					end = hit.EndDate > _oldStart ? hit.EndDate : _oldStart + (hit.EndDate - hit.Date);
					break;
			}
			// Nothing is raised when the result equals the item's current state, so handlers see
			// only real changes.
			if (start == _item.StartTime && end == _item.EndTime && reference == null &&
				lane == _calendar.GetItemData(_item).ListLane)
				return;

			ItemModifyConfirmEventArgs args = new ItemModifyConfirmEventArgs(_item, start, end,
				lane, hit.Resource,
				_action == ItemToolAction.ResizeStart, _action == ItemToolAction.ResizeEnd);
			// Handlers may refuse the change or alter it; the values applied below are read back
			// from args, not from the locals.
			if (!_calendar.RaiseItemModifying(args))
				return;
			_calendar.ModifiedItem = _item;
			_calendar.ModifiedAction = _action == ItemToolAction.ResizeStart ? ItemAction.ResizeStart :
				_action == ItemToolAction.ResizeEnd ? ItemAction.ResizeEnd : ItemAction.Move;
			// ForcePriority stays at 1 while the item is being changed; Cancel and Complete set it
			// back to 0.
			_calendar.GetItemData(_item).ForcePriority = 1;
			_item.StartTime = args.NewStartTime;
			_item.EndTime = args.NewEndTime;
			if (reference != null)
				_calendar.AssignReference(_item, reference);
			_calendar.SetItemListLane(_item, args.NewListLane);
			_changed = true;
		}

		public void Cancel()
		{
			_calendar.ModifiedItem = null;
			_calendar.ModifiedAction = ItemAction.None;
			_calendar.GetItemData(_item).ForcePriority = 0;
			if (!_changed)
				return;
			_item.StartTime = _oldStart;
			_item.EndTime = _oldEnd;
			// The item's collections are emptied and refilled from the snapshot rather than
			// replaced.
			_item.Resources.Clear();
			foreach (Resource resource in _oldResources)
				_item.Resources.Add(resource);
			_item.Contacts.Clear();
			foreach (Contact contact in _oldContacts)
				_item.Contacts.Add(contact);
			_item.Location = _oldLocation;
			_item.Task = _oldTask;
			_calendar.SetItemListLane(_item, _oldLane);
			_changed = false;
			_calendar.RaiseItemModificationCanceled(_item);
		}

		public void Complete(Point mouse)
		{
			_calendar.ModifiedItem = null;
			_calendar.ModifiedAction = ItemAction.None;
			_calendar.GetItemData(_item).ForcePriority = 0;
			if (!_changed)
				return;
			// The event carries the original times and resources so handlers can compare them with
			// the item's new values.
			_calendar.RaiseItemModified(new ItemModifiedEventArgs(_item, _oldStart, _oldEnd, _oldResources,
				_action == ItemToolAction.ResizeStart, _action == ItemToolAction.ResizeEnd));
			if (_calendar.StartEditAfterModify && _calendar.AllowInplaceEdit)
				_calendar.StartInplaceEdit(_item);
		}

		/// <summary>
		/// Draws the item at its new place in the calendar's ItemModificationStyle (the
		/// InPlace style leaves the drawing to the view).
		/// </summary>
		public void Draw(GraphicsEx graphics)
		{
			ItemModificationStyle style = _calendar.ItemModificationStyle;
			if (!_changed || style == ItemModificationStyle.InPlace)
				return;
			Rectangle rect = _calendar.View.GetItemRectangle(_item);
			if (rect.IsEmpty)
				return;
			Color color = System.Drawing.SystemColors.Highlight;
			switch (style)
			{
				case ItemModificationStyle.Transparent:
					// Alpha 96 out of 255 keeps the view visible under the highlight.
					graphics.FillRectangle(Color.FromArgb(96, color), rect);
					break;
				case ItemModificationStyle.Black:
					graphics.FillRectangle(Color.Black, rect);
					break;
				// Every other style draws a 2-pixel black outline, dashed only for DashOutline.
				default:
					using (Pen pen = new Pen(Color.Black, 2))
					{
						if (style == ItemModificationStyle.DashOutline)
							pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
						graphics.DrawRectangle(pen, rect);
					}
					break;
			}
		}

		public bool RequiresRedraw
		{
			get { return true; }
		}
	}

	/// <summary>
	/// Selects the date cells the mouse is dragged over; a drag over more than one cell ends
	/// by creating an item over them when the calendar allows interactive creation.
	/// </summary>
	internal class SelectionTool : ITool
	{
		private Calendar _calendar;
		private HitTestInfo _start;
		/// <summary>
		/// The most recent accepted hit. The range runs from the earlier Date of _start and _last
		/// to the later EndDate, so dragging backwards selects the same way.
		/// </summary>
		private HitTestInfo _last;

		public SelectionTool(Calendar calendar, HitTestInfo start)
		{
			_calendar = calendar;
			_start = start;
			_last = start;
		}

		private DateTime RangeStart
		{
			get { return _start.Date < _last.Date ? _start.Date : _last.Date; }
		}

		private DateTime RangeEnd
		{
			get { return _start.EndDate > _last.EndDate ? _start.EndDate : _last.EndDate; }
		}

		public void Update(ToolInfo info)
		{
			HitTestInfo hit = info.HitTest;
			// Hits over items, or on cells that forbid selection, keep the previous range.
			if (hit.Cell == null || hit.EndDate <= hit.Date || !hit.AllowSelect || hit.Item != null)
				return;
			// When the drag began on a reference, hits on any other reference are ignored, so the
			// selection stays with that reference.
			if (_start.Resource != null && hit.Resource != _start.Resource)
				return;
			_last = hit;
			_calendar.SelectRange(RangeStart, RangeEnd, _start.Resource);
		}

		/// <summary>
		/// Leaves the cells selected so far selected.
		/// </summary>
		public void Cancel()
		{
		}

		public void Complete(Point mouse)
		{
			// A drag that ends on its starting date, or whose first or last cell forbids items,
			// only leaves the selection; cells in between are not checked.
			if (_last.Date == _start.Date || !_start.AllowItems || !_last.AllowItems)
				return;
			// Drag creation never starts editing; in-place creation starts editing only when
			// in-place edit is allowed.
			if (_calendar.EnableDragCreate)
				_calendar.CreateItem(RangeStart, RangeEnd, _start.Resource, false, null);
			else if (_calendar.AllowInplaceCreate)
				_calendar.CreateItem(RangeStart, RangeEnd, _start.Resource, _calendar.AllowInplaceEdit, null);
		}

		/// <summary>
		/// Nothing is drawn over the view: the selected cells draw themselves in the selection
		/// style.
		/// </summary>
		public void Draw(GraphicsEx graphics)
		{
		}

		public bool RequiresRedraw
		{
			get { return true; }
		}
	}
}
