using System;
using System.Collections;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Lays schedule items out in cells and hands each laid-out item (and each overflow cue) to
	/// ProcessItem and ProcessMark, which subclasses override to draw, hit-test or collect.
	/// </summary>
	/// <remarks>
	/// With Orientation.Vertical time runs from left to right: a strip of cells stands side by
	/// side, items are bars spanning the cells they cover and lanes stack downwards. With
	/// Orientation.Horizontal time runs from top to bottom and lanes stand side by side.
	/// </remarks>
	internal abstract class ItemProcessor
	{
		private Calendar _calendar;
		private SortedList _items;
		private Orientation _orientation;
		private Hashtable _lanes;

		protected ItemProcessor(Calendar calendar, SortedList items, Orientation orientation, TimeUnit cellUnit)
		{
			_calendar = calendar;
			_items = items;
			_orientation = orientation;
		}

		public Calendar Calendar
		{
			get { return _calendar; }
		}

		public Orientation Orientation
		{
			get { return _orientation; }
		}

		/// <summary>
		/// An item that ProcessColumn lays over the whole width of the column, ignoring the
		/// items it overlaps (the active item of TimetableSettings.ExpandActiveItemOn).
		/// </summary>
		internal Item ExpandedItem;

		/// <summary>
		/// The lanes ProcessCells puts the items in (the List view's, scrolled), instead of the
		/// first free lane; items it lacks or gives a negative lane are skipped.
		/// </summary>
		public Hashtable Lanes
		{
			get { return _lanes; }
			set { _lanes = value; }
		}

		/// <summary>
		/// Whether an item takes part in the cells from startTime to endTime.
		/// </summary>
		protected virtual bool ShouldProcessItem(Item item, ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
			if (item.StartTime == item.EndTime)
				return item.StartTime < endTime && startTime <= item.EndTime;
			return item.StartTime < endTime && startTime < item.EndTime;
		}

		/// <summary>
		/// Handles one laid-out item segment; returning false stops the processing.
		/// </summary>
		protected virtual bool ProcessItem(Item item, Rectangle itemRect, bool startsHere, bool endsHere, int pass)
		{
			return true;
		}

		/// <summary>
		/// Handles the cue of a cell whose items do not all fit; returning false stops.
		/// </summary>
		protected virtual bool ProcessMark(DateTime day, Rectangle markRect, bool more)
		{
			return true;
		}

		/// <summary>
		/// The number of lanes that are shown, given how many fit.
		/// </summary>
		protected virtual int RefineVisibleItems(int currentVisualItems)
		{
			return currentVisualItems;
		}

		private static Rectangle Transpose(Rectangle r)
		{
			return new Rectangle(r.Y, r.X, r.Height, r.Width);
		}

		/// <summary>
		/// Lays out the items over a strip of consecutive cells, each with its time range and
		/// bounds, in lanes of ItemSettings.Size; returns false if processing was stopped.
		/// </summary>
		public bool ProcessCells(DateTime[] starts, DateTime[] ends, Rectangle[] bounds)
		{
			int count = bounds.Length;
			if (count == 0)
				return true;
			bool vertical = _orientation == Orientation.Vertical;
			ItemSettings settings = _calendar.ItemSettings;
			int size = settings.Size, spacing = settings.Spacing, padding = settings.Padding;

			// in strip coordinates time runs along X and lanes along Y
			Rectangle[] cells = new Rectangle[count];
			ArrayList dayBounds = new ArrayList();
			for (int i = 0; i < count; i++)
			{
				cells[i] = vertical ? bounds[i] : Transpose(bounds[i]);
				dayBounds.Add(bounds[i]);
			}

			int[] visible = new int[count];
			for (int i = 0; i < count; i++)
			{
				int fit = Math.Max(0, (cells[i].Height - 2 * padding + spacing) / (size + spacing));
				visible[i] = Math.Max(0, RefineVisibleItems(fit));
			}

			ArrayList laid = new ArrayList();
			ArrayList laneEnds = new ArrayList();
			int[] hidden = new int[count];
			foreach (Item item in _items.Keys)
			{
				if (!item.Visible || !ShouldProcessItem(item, dayBounds, starts[0], ends[count - 1]))
					continue;
				int first = -1, last = -1;
				for (int i = 0; i < count; i++)
				{
					if (ShouldProcessItem(item, dayBounds, starts[i], ends[i]))
					{
						if (first < 0)
							first = i;
						last = i;
					}
				}
				if (first < 0)
					continue;
				int lane = 0;
				if (_lanes != null)
				{
					if (_lanes[item] == null || (int)_lanes[item] < 0)
						continue;
					lane = (int)_lanes[item];
				}
				else
				{
					while (lane < laneEnds.Count && (int)laneEnds[lane] >= first)
						lane++;
					if (lane == laneEnds.Count)
						laneEnds.Add(last);
					else
						laneEnds[lane] = last;
				}

				int shownTo = first - 1;
				for (int i = first; i <= last && lane < visible[i]; i++)
					shownTo = i;
				for (int i = shownTo + 1; i <= last; i++)
					hidden[i]++;
				if (shownTo < first)
					continue;
				Rectangle r = Rectangle.FromLTRB(cells[first].Left + padding,
					cells[first].Top + padding + lane * (size + spacing),
					cells[shownTo].Right - padding, cells[first].Top + padding + lane * (size + spacing) + size);
				laid.Add(new object[] { item, vertical ? r : Transpose(r),
					item.StartTime >= starts[first], item.EndTime <= ends[shownTo] && shownTo == last });
			}

			if (!ProcessLaid(laid))
				return false;

			if (settings.ShowMoreItemsCue == State.Enabled)
			{
				for (int i = 0; i < count; i++)
				{
					if (hidden[i] == 0)
						continue;
					int mark = Math.Max(4, Math.Min(8, Math.Min(cells[i].Width, cells[i].Height) / 3));
					Rectangle m = new Rectangle(cells[i].Right - mark - 1, cells[i].Bottom - mark - 1, mark, mark);
					if (!ProcessMark(starts[i], vertical ? m : Transpose(m), true))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Lays out the items of one time column (a day of the timetable, a row of the resource
		/// view): positions proportional to time, overlapping items side by side in lanes.
		/// </summary>
		public bool ProcessColumn(DateTime start, DateTime end, Rectangle bounds, int itemOffset,
			int minItemSize, bool arrangeLanes)
		{
			bool vertical = _orientation == Orientation.Vertical;
			Rectangle column = vertical ? bounds : Transpose(bounds);
			ArrayList dayBounds = new ArrayList();
			dayBounds.Add(bounds);
			double ticks = (end - start).Ticks;
			if (ticks <= 0)
				return true;

			// group overlapping items into clusters and give each item the first free lane
			ArrayList laid = new ArrayList();
			ArrayList cluster = new ArrayList();
			ArrayList laneEnds = new ArrayList();
			DateTime clusterEnd = DateTime.MinValue;
			ArrayList clusters = new ArrayList();
			foreach (Item item in SortByStart(_items.Keys))
			{
				if (!item.Visible || !ShouldProcessItem(item, dayBounds, start, end))
					continue;
				if (cluster.Count > 0 && item.StartTime >= clusterEnd)
				{
					clusters.Add(new object[] { cluster, laneEnds.Count });
					cluster = new ArrayList();
					laneEnds = new ArrayList();
				}
				int lane = 0;
				while (arrangeLanes && lane < laneEnds.Count && (DateTime)laneEnds[lane] > item.StartTime)
					lane++;
				DateTime itemEnd = item.EndTime > item.StartTime ? item.EndTime : item.StartTime.AddTicks(1);
				if (item == ExpandedItem)
					lane = -1;
				else if (lane == laneEnds.Count)
					laneEnds.Add(itemEnd);
				else
					laneEnds[lane] = itemEnd;
				if (cluster.Count == 0 || itemEnd > clusterEnd)
					clusterEnd = itemEnd;
				cluster.Add(new object[] { item, lane });
			}
			if (cluster.Count > 0)
				clusters.Add(new object[] { cluster, laneEnds.Count });

			foreach (object[] c in clusters)
			{
				int lanes = Math.Max(1, (int)c[1]);
				int width = column.Height - itemOffset;
				foreach (object[] entry in (ArrayList)c[0])
				{
					Item item = (Item)entry[0];
					int lane = (int)entry[1];
					DateTime s = item.StartTime < start ? start : item.StartTime;
					DateTime e = item.EndTime > end ? end : item.EndTime;
					int x1 = column.Left + (int)Math.Round(column.Width * (s - start).Ticks / ticks);
					int x2 = column.Left + (int)Math.Round(column.Width * (e - start).Ticks / ticks);
					if (x2 - x1 < Math.Max(4, minItemSize))
						x2 = x1 + Math.Max(4, minItemSize);
					int y1 = column.Top + itemOffset + (lane < 0 ? 0 : width * lane / lanes);
					int y2 = column.Top + itemOffset + (lane < 0 ? width : width * (lane + 1) / lanes) - 1;
					Rectangle r = Rectangle.FromLTRB(x1, y1, x2, y2);
					laid.Add(new object[] { item, vertical ? r : Transpose(r),
						item.StartTime >= start, item.EndTime <= end });
				}
			}
			return ProcessLaid(laid);
		}

		private static ArrayList SortByStart(ICollection items)
		{
			ArrayList sorted = new ArrayList(items);
			sorted.Sort(new ItemStartTimeComparer());
			return sorted;
		}

		/// <summary>
		/// Hands the laid-out items on: unselected ones first, then the selected ones, so that
		/// selected items are drawn on top.
		/// </summary>
		private bool ProcessLaid(ArrayList laid)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (object[] entry in laid)
				{
					Item item = (Item)entry[0];
					bool selected = _calendar.ItemSelection.Contains(item);
					if (selected != (pass == 1))
						continue;
					if (!ProcessItem(item, (Rectangle)entry[1], (bool)entry[2], (bool)entry[3], pass))
						return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Draws the items an ItemProcessor lays out.
	/// </summary>
	internal class ItemPainter : ItemProcessor
	{
		private GraphicsEx _graphics;
		private Painter _painter;

		public ItemPainter(GraphicsEx graphics, Calendar calendar, SortedList items, Painter painter,
			Orientation orientation, TimeUnit cellUnit) : base(calendar, items, orientation, cellUnit)
		{
			_graphics = graphics;
			_painter = painter;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect, bool startsHere, bool endsHere, int pass)
		{
			bool selected = Calendar.ItemSelection.Contains(item);
			Style style = Calendar.GetItemStyle(item, selected);
			bool horizontal = Orientation == Orientation.Vertical;
			ItemDrawContext context = new ItemDrawContext(Calendar, item, _graphics, itemRect, style,
				item.AllDayEvent, horizontal, startsHere, endsHere, false);
			Region clip = _graphics.SetClip(itemRect);
			_painter.DrawItem(context);
			_graphics.RestoreClip(clip);
			return true;
		}

		protected override bool ProcessMark(DateTime day, Rectangle markRect, bool more)
		{
			_painter.DrawMark(markRect, more);
			return true;
		}
	}

	/// <summary>
	/// Tells whether and how an item shows in a timetable column of a reference.
	/// </summary>
	internal static class ItemChecker
	{
		/// <summary>
		/// NotVisible when the item does not belong to the reference or misses the range;
		/// WholeDay for all-day items and items of a day or longer; Inside otherwise.
		/// </summary>
		public static ScheduleItemPresence GetPresence(Item item, GroupType groupType,
			DateTime startTime, DateTime endTime, Resource reference)
		{
			if (!BelongsTo(item, groupType, reference))
				return ScheduleItemPresence.NotVisible;
			bool overlaps = item.StartTime == item.EndTime ?
				item.StartTime < endTime && startTime <= item.EndTime :
				item.StartTime < endTime && startTime < item.EndTime;
			if (!overlaps)
				return ScheduleItemPresence.NotVisible;
			if (item.AllDayEvent || item.EndTime - item.StartTime >= TimeSpan.FromDays(1))
				return ScheduleItemPresence.WholeDay;
			return ScheduleItemPresence.Inside;
		}

		/// <summary>
		/// Whether the item is assigned to the reference of the given grouping.
		/// </summary>
		public static bool BelongsTo(Item item, GroupType groupType, Resource reference)
		{
			if (reference == null)
				return true;
			switch (groupType)
			{
				case GroupType.Contacts:
					return item.Contacts.Contains(reference as Contact);
				case GroupType.Resources:
					return item.Resources.Contains(reference);
				case GroupType.Locations:
					return item.Location == reference;
				case GroupType.Tasks:
					return item.Task == reference;
			}
			return true;
		}
	}

	/// <summary>
	/// View state the calendar keeps for an item.
	/// </summary>
	internal class ItemAttachedData
	{
		/// <summary>Raised while the item is being modified so it is laid out first.</summary>
		public int ForcePriority;
		/// <summary>The lane of the item in a List view.</summary>
		public int ListLane = -1;
	}
}
