// The List view: a strip of time cells (CellUnits long) with the items in lanes, one band of
// cells per reference when the view is grouped.
using System;
using System.Collections;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The root of the List view: the title header with the navigation buttons, the subheader
	/// and one ListColumnCell (a band of NumberOfCells cells from Calendar.Date) per reference,
	/// VisibleColumns of them at a time; VisibleCells cells are shown at a time.
	/// </summary>
	/// <remarks>
	/// The layout is computed "along" the time and "across" it: with horizontal items (the
	/// default) time runs left to right and the bands and lanes stack downwards; with vertical
	/// items time runs downwards and the bands and lanes stand side by side. The scroll position
	/// along the time is the first visible cell; across it, the first visible band or, when all
	/// bands are shown and EnableVirtualItemSpace is on, the first visible lane (Calendar.ItemScroll).
	/// </remarks>
	internal class ListCell : Cell
	{
		/// <summary>
		/// Cached at construction; every size, style and header read in the layout comes from these
		/// settings.
		/// </summary>
		private ListViewSettings _settings;
		/// <summary>
		/// True unless ItemOrientation is Vertical. It is set only in the constructor, and Along,
		/// Across, Point, Map and the header sizes all swap X and Y on it.
		/// </summary>
		private bool _horizontal;
		/// <summary>
		/// Copied from ScrollsLanes in Rebuild. When true, the across part of the scroll position
		/// counts lanes and is mirrored into Calendar.ItemScroll; otherwise it counts bands.
		/// </summary>
		private bool _scrollsLanes;
		private IList _references;
		/// <summary>
		/// Parallel arrays filled in Rebuild: cell i covers the half-open range from _starts[i] to
		/// _ends[i]. Members that read them need Rebuild to have run first.
		/// </summary>
		private DateTime[] _starts;
		private DateTime[] _ends;
		private int _visibleCells;
		private int _visibleGroups;
		/// <summary>
		/// How many lanes fit in one band, never below 1.
		/// </summary>
		private int _laneFit;
		/// <summary>
		/// Sizes across the time of the subheader strip and of each band's group header; zero when
		/// they are hidden.
		/// </summary>
		private int _subheader;
		private int _groupHeader;
		/// <summary>
		/// _title spans the top of the deflated bounds, and _contents is the rest; Map and Unmap
		/// measure from _contents.
		/// </summary>
		private Rectangle _title;
		private Rectangle _contents;

		public ListCell(Calendar calendar) : base(calendar, null)
		{
			_settings = calendar.ListViewSettings;
			_horizontal = _settings.ItemOrientation != Orientation.Vertical;
		}

		internal ListViewSettings Settings
		{
			get { return _settings; }
		}

		internal DateTime[] Starts
		{
			get { return _starts; }
		}

		internal DateTime[] Ends
		{
			get { return _ends; }
		}

		/// <summary>The size along the time of the group header (at the start of the band with vertical items).</summary>
		internal int HeaderAlong
		{
			get { return _horizontal ? 0 : _groupHeader; }
		}

		/// <summary>The size across the time of the group header (atop the band with horizontal items).</summary>
		internal int HeaderAcross
		{
			get { return _horizontal ? _groupHeader : 0; }
		}

		/// <summary>The orientation ItemProcessor uses for the items of this view.</summary>
		internal Orientation ItemFlow
		{
			// ItemProcessor lays time along X for Orientation.Vertical, so horizontal items map to
			// Vertical and vertical items to Horizontal.
			get { return _horizontal ? Orientation.Vertical : Orientation.Horizontal; }
		}

		internal int FirstCell
		{
			// The scroll position along the time is counted in cells, so it is the index of the
			// first visible cell.
			get { return Along(ScrollPosition); }
		}

		internal int VisibleCells
		{
			get { return _visibleCells; }
		}

		/// <summary>The number of lanes shown in a band.</summary>
		internal int LaneFit
		{
			get { return _laneFit; }
		}

		/// <summary>The first lane shown: Calendar.ItemScroll with a virtual item space.</summary>
		internal int LaneOffset
		{
			// Clamped to the lanes that exist past one page. For example, ItemScroll 10,
			// TotalLaneCount 12 and _laneFit 5 give min(10, 7) = 7. When TotalLaneCount is below
			// _laneFit, the upper bound is negative and Max returns 0.
			get { return VirtualSpace ? Math.Max(0, Math.Min(Calendar.ItemScroll, _settings.TotalLaneCount - _laneFit)) : 0; }
		}

		internal bool VirtualSpace
		{
			get { return _settings.EnableVirtualItemSpace == State.Enabled; }
		}

		/// <summary>The size across the time of the header each cell shows (SubheaderPerCell).</summary>
		internal int CellHeaderSize
		{
			get { return (_settings.HeaderStyle & ListViewHeaderStyles.SubheaderPerCell) != 0 ? _settings.SubHeaderSize : 0; }
		}

		private bool Has(ListViewHeaderStyles style)
		{
			return (_settings.HeaderStyle & style) != 0;
		}

		/// <summary>Whether the scroll position across the time scrolls lanes rather than bands.</summary>
		internal static bool ScrollsLanes(Calendar calendar)
		{
			// Static so it can be asked before any layout. Lanes scroll only with virtual item
			// space on and every reference fitting in the visible bands; otherwise the across
			// scroll moves whole bands.
			return calendar.ListViewSettings.EnableVirtualItemSpace == State.Enabled &&
				calendar.GetViewReferences().Count <= calendar.ListViewSettings.VisibleColumns;
		}

		private int Along(Point p)
		{
			return _horizontal ? p.X : p.Y;
		}

		private int Across(Point p)
		{
			return _horizontal ? p.Y : p.X;
		}

		/// <summary>
		/// The inverse of Along and Across: Along(Point(a, b)) is a and Across(Point(a, b)) is b.
		/// </summary>
		private Point Point(int along, int across)
		{
			return _horizontal ? new Point(along, across) : new Point(across, along);
		}

		internal int AlongExtent
		{
			get { return _horizontal ? _contents.Width : _contents.Height; }
		}

		internal int AcrossExtent
		{
			get { return _horizontal ? _contents.Height : _contents.Width; }
		}

		/// <summary>The physical rectangle of a logical one, in the contents area.</summary>
		internal Rectangle Map(int along, int across, int alongSize, int acrossSize)
		{
			// With _contents at (10, 20), Map(5, 3, 30, 4) gives (15, 23, 30, 4) for horizontal
			// items and (13, 25, 4, 30) for vertical ones.
			return _horizontal ? new Rectangle(_contents.X + along, _contents.Y + across, alongSize, acrossSize) :
				new Rectangle(_contents.X + across, _contents.Y + along, acrossSize, alongSize);
		}

		/// <summary>The logical position of a physical point in the contents area.</summary>
		internal void Unmap(Point point, out int along, out int across)
		{
			// Undoes the offset Map adds. Points outside the contents give negative values or
			// values beyond the extents, and callers check that themselves.
			along = Along(point) - Along(_contents.Location);
			across = Across(point) - Across(_contents.Location);
		}

		/// <summary>The position and size along the time of a cell (visible or not).</summary>
		internal void CellSpan(int cell, out int pos, out int size)
		{
			// The space after the along-side group header is divided among _visibleCells cells.
			// The index passed on is relative to FirstCell, so scrolling shifts every cell's
			// position.
			WeekRangeCell.Split(HeaderAlong, Math.Max(0, AlongExtent - HeaderAlong), _settings.CellSpacing,
				_visibleCells, cell - FirstCell, out pos, out size);
		}

		/// <summary>The visible cell at a position along the time (or in the spacing after it), or -1.</summary>
		internal int CellAt(int along)
		{
			// Scans only the visible cells. The spacing after a cell counts as part of it, so a
			// point in a gap maps to the cell before the gap.
			for (int i = FirstCell; i < Math.Min(_starts.Length, FirstCell + _visibleCells); i++)
			{
				int pos, size;
				CellSpan(i, out pos, out size);
				if (pos <= along && along < pos + size + _settings.CellSpacing)
					return i;
			}
			return -1;
		}

		/// <summary>The cell that contains a time, or -1.</summary>
		internal int CellOf(DateTime time)
		{
			// Linear search over half-open ranges; a time equal to the last cell's end, or before
			// the first start, gives -1.
			for (int i = 0; i < _starts.Length; i++)
				if (_starts[i] <= time && time < _ends[i])
					return i;
			return -1;
		}

		/// <summary>The cells an item covers, by the rule ItemProcessor lays items out with.</summary>
		private bool CellRange(Item item, out int first, out int last)
		{
			first = last = -1;
			for (int i = 0; i < _starts.Length; i++)
			{
				// Mirrors ShouldProcessItem so lanes computed here match what ProcessCells lays
				// out. A zero-length item at exactly the boundary t between cells i and i+1 fails
				// t < _ends[i] but passes _starts[i+1] <= t, so it belongs only to cell i+1.
				bool inside = item.StartTime == item.EndTime ? item.StartTime < _ends[i] && _starts[i] <= item.EndTime :
					item.StartTime < _ends[i] && _starts[i] < item.EndTime;
				if (!inside)
					continue;
				if (first < 0)
					first = i;
				last = i;
			}
			// False when the item touches no cell; such items get no lane at all.
			return first >= 0;
		}

		/// <summary>
		/// Gives items lanes: those in fixedLanes keep theirs, the ordered ones then take the
		/// first lane free over the cells they cover.
		/// </summary>
		internal Hashtable Arrange(ICollection items, Hashtable fixedLanes, IList ordered)
		{
			Hashtable result = new Hashtable();
			ArrayList lanes = new ArrayList();
			int first, last;
			foreach (Item item in items)
			{
				// First pass: items with a fixed lane claim it without checking overlaps, so two
				// fixed items can share a lane. Items outside every cell are left out of the
				// result.
				if (fixedLanes[item] == null || !CellRange(item, out first, out last))
					continue;
				int lane = (int)fixedLanes[item];
				// Grows the lane list until the fixed index exists; the callers pass only lanes of
				// 0 or more.
				while (lanes.Count <= lane)
					lanes.Add(new ArrayList());
				((ArrayList)lanes[lane]).Add(new int[] { first, last });
				result[item] = lane;
			}
			foreach (Item item in ordered)
			{
				// Items placed in the first pass are skipped, so the ordered list only decides the
				// placement of the rest, earlier entries winning lower lanes.
				if (result.ContainsKey(item) || !CellRange(item, out first, out last))
					continue;
				int lane = 0;
				for (; lane < lanes.Count; lane++)
				{
					bool free = true;
					foreach (int[] range in (ArrayList)lanes[lane])
						free &= range[1] < first || last < range[0];
					if (free)
						break;
				}
				if (lane == lanes.Count)
					lanes.Add(new ArrayList());
				((ArrayList)lanes[lane]).Add(new int[] { first, last });
				result[item] = lane;
			}
			return result;
		}

		/// <summary>
		/// Packed lanes for the items of every band: in the order of their present lanes and
		/// start times, each item takes the first lane free over its cells; moved receives the
		/// items whose lane changes.
		/// </summary>
		internal Hashtable PackLanes(ArrayList moved)
		{
			// packed also serves as the fixed lanes for each following band. An item listed in
			// several bands keeps the lane it got in the first band that holds it.
			Hashtable packed = new Hashtable();
			foreach (ListColumnCell column in Children)
			{
				ArrayList ordered = new ArrayList(column.Items.Keys);
				ordered.Sort(new LaneComparer(column.Lanes));
				foreach (DictionaryEntry entry in Arrange(column.Items.Keys, packed, ordered))
				{
					// Only an item's first placement is compared with its present lane, so it is
					// added to moved at most once. An item with no present lane fails Equals and
					// counts as moved.
					if (!packed.ContainsKey(entry.Key) && !entry.Value.Equals(column.Lanes[entry.Key]))
						moved.Add(entry.Key);
					packed[entry.Key] = entry.Value;
				}
			}
			return packed;
		}

		private class LaneComparer : IComparer
		{
			private Hashtable _lanes;

			public LaneComparer(Hashtable lanes)
			{
				_lanes = lanes;
			}

			public int Compare(object x, object y)
			{
				// Items without a lane sort after all others; ties fall to ItemStartTimeComparer,
				// whose hash-code step makes the order total.
				int lx = _lanes[x] != null ? (int)_lanes[x] : int.MaxValue, ly = _lanes[y] != null ? (int)_lanes[y] : int.MaxValue;
				return lx != ly ? lx.CompareTo(ly) : new ItemStartTimeComparer().Compare(x, y);
			}
		}

		public override void Rebuild()
		{
			// Order matters: references, cell times, counts and geometry are all set before the
			// bands are created, since ListColumnCell reads Starts, Ends and the mapping through
			// its owner.
			_references = Calendar.GetViewReferences();
			// There is at least one cell even when NumberOfCells is zero or negative.
			int count = Math.Max(1, _settings.NumberOfCells);
			_starts = new DateTime[count];
			_ends = new DateTime[count];
			// The first cell starts at Calendar.Date passed through FloorUnit for CellUnits. Cell
			// i runs from AddUnits(start, i) to AddUnits(start, i + 1), so consecutive cells abut.
			DateTime start = ResourceViewCell.FloorUnit(Calendar.Date, _settings.CellUnits, Calendar.DateTimeFormat.FirstDayOfWeek);
			for (int i = 0; i < count; i++)
			{
				_starts[i] = ResourceViewCell.AddUnits(start, _settings.CellUnits, i);
				_ends[i] = ResourceViewCell.AddUnits(start, _settings.CellUnits, i + 1);
			}
			bool grouped = Calendar.RealGroupType != GroupType.None;
			// Clamped to between 1 and the cell count; NumberOfCells 30 with VisibleCells 40 shows
			// 30.
			_visibleCells = Math.Max(1, Math.Min(_settings.VisibleCells, count));
			// An ungrouped view has one band. A grouped one shows VisibleColumns bands, limited to
			// the reference count but at least 1 even with no references.
			_visibleGroups = grouped ? Math.Max(1, Math.Min(_settings.VisibleColumns, _references.Count)) : 1;
			_scrollsLanes = ScrollsLanes(Calendar);

			Rectangle inner = WeekRangeCell.Deflate(Bounds, _settings.ContentsMargin);
			_title = new Rectangle(inner.X, inner.Y, inner.Width, Has(ListViewHeaderStyles.Title) ? Math.Min(_settings.HeaderSize, inner.Height) : 0);
			_contents = Rectangle.FromLTRB(inner.Left, _title.Bottom, inner.Right, inner.Bottom);
			_subheader = Has(ListViewHeaderStyles.Subheader) ? Math.Min(_settings.SubHeaderSize, AcrossExtent) : 0;
			_groupHeader = grouped && _settings.ShowGroupHeader == State.Enabled ? _settings.GroupHeaderSize : 0;
			ItemSettings items = Calendar.ItemSettings;
			// Worked case: AcrossExtent 400, subheader 20 and two bands give 190 per band; minus a
			// group header of 20, no cell header and two margins of 2 leaves 166. With padding 2,
			// spacing 2 and size 18, (166 - 4 + 2) / 20 gives 8 lanes. Adding spacing once allows
			// for no gap after the last lane.
			int band = (AcrossExtent - _subheader) / _visibleGroups - HeaderAcross - CellHeaderSize - 2 * _settings.CellSettings.Margin;
			_laneFit = Math.Max(1, (band - 2 * items.Padding + items.Spacing) / Math.Max(1, items.Size + items.Spacing));

			Children.Clear();
			for (int i = 0; i < _references.Count; i++)
				Children.Add(new ListColumnCell(Calendar, this, (Resource)_references[i], i));
			base.Rebuild();
		}

		public override void UpdateBounds()
		{
			// Lane scrolling needs every band to be visible, so bands start at index 0; otherwise
			// the across scroll value is the first visible band.
			int first = _scrollsLanes ? 0 : Across(ScrollPosition);
			for (int i = 0; i < Children.Count; i++)
			{
				int pos = 0, size = 0;
				// Bands outside the window keep pos and size at 0, and Place gives them empty
				// bounds.
				if (i >= first && i < first + _visibleGroups)
					WeekRangeCell.Split(_subheader, Math.Max(0, AcrossExtent - _subheader), 0, _visibleGroups, i - first, out pos, out size);
				((ListColumnCell)Children[i]).Place(pos, size);
			}
			base.UpdateBounds();
		}

		private int AcrossCount
		{
			// When lanes scroll, the range is at least one page of lanes; otherwise it is the
			// number of references.
			get { return _scrollsLanes ? Math.Max(_settings.TotalLaneCount, _laneFit) : _references.Count; }
		}

		private int AcrossVisible
		{
			get { return _scrollsLanes ? _laneFit : _visibleGroups; }
		}

		public override int ColumnCount
		{
			// Columns and rows follow the item orientation: with horizontal items the columns are
			// cells and the rows are bands or lanes, and vertical items swap them.
			get { return _horizontal ? _starts.Length : AcrossCount; }
		}

		public override int VisibleColumnCount
		{
			get { return _horizontal ? _visibleCells : AcrossVisible; }
		}

		public override int RowCount
		{
			get { return _horizontal ? AcrossCount : _starts.Length; }
		}

		public override int VisibleRowCount
		{
			get { return _horizontal ? AcrossVisible : _visibleCells; }
		}

		/// <summary>Scrolling across the time in lanes moves Calendar.ItemScroll along.</summary>
		public override Point ScrollPosition
		{
			get { return base.ScrollPosition; }
			set
			{
				// The base stores the position first. With lane scrolling, its across part becomes
				// ItemScroll, which LaneOffset then clamps.
				base.ScrollPosition = value;
				if (_scrollsLanes)
					Calendar.ItemScroll = Across(base.ScrollPosition);
			}
		}

		public override Orientation Orientation
		{
			get { return ItemFlow; }
		}

		public override Rectangle HeaderBounds
		{
			get { return _title; }
		}

		public override Rectangle ContentsBounds
		{
			// The contents minus the subheader and the along-side group header, clipped to
			// _contents in case the logical size comes out negative.
			get { return Rectangle.Intersect(_contents, Map(HeaderAlong, _subheader, AlongExtent - HeaderAlong, AcrossExtent - _subheader)); }
		}

		private int ButtonSize
		{
			// Uses Calendar.ButtonSize, or 12 when it is not positive, capped so the button fits
			// the title with ButtonOffset above and below; ShowButtons hides buttons once this is
			// 2 or less.
			get { return Math.Min(Calendar.ButtonSize > 0 ? Calendar.ButtonSize : 12, _title.Height - 2 * Calendar.ButtonOffset); }
		}

		private bool ShowButtons
		{
			get { return _settings.ShowNavigationButtons == State.Enabled && ButtonSize > 2; }
		}

		private Rectangle Button(int direction)
		{
			int size = ButtonSize, offset = Calendar.ButtonOffset;
			// Direction -1 is the previous button at the left of the title, and +1 the next button
			// at the right.
			int x = direction < 0 ? _title.Left + offset : _title.Right - offset - size;
			return new Rectangle(x, _title.Top + (_title.Height - size) / 2, size, size);
		}

		private string TitleText
		{
			get
			{
				// The last visible cell is clamped to the cell count. When the first and last
				// dates format the same, a single date is shown; otherwise a range.
				int last = Math.Min(_starts.Length, FirstCell + _visibleCells) - 1;
				string a = Calendar.FormatDate(_starts[FirstCell], _settings.TitleFormat);
				string b = Calendar.FormatDate(_starts[last], _settings.TitleFormat);
				return a == b ? a : a + " - " + b;
			}
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Style style = _settings.Style;
			painter.DrawFrame(Bounds, style);
			if (_title.Height > 0)
			{
				string text = TitleText;
				painter.DrawHeaderFrame(_title, style);
				painter.DrawHeaderText(text, _title, style);
				painter.CustomDraw(CustomDrawElements.Header, _title, style, text, _starts[FirstCell], null, null, 0);
				// Runs for direction -1, then 1, and stops at once when buttons are hidden.
				for (int direction = -1; ShowButtons && direction <= 1; direction += 2)
				{
					Rectangle r = Button(direction);
					painter.DrawFrame(r, style);
					// A triangle whose tip points along direction: with h 4 and direction 1, the
					// tip is at (cx + 4, cy) and the base edge at cx - 4.
					int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2, h = Math.Max(2, r.Height / 3);
					using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.ControlText))
						context.Graphics.Graphics.FillPolygon(brush, new Point[] { new Point(cx + h * direction, cy),
							new Point(cx - h * direction, cy - h), new Point(cx - h * direction, cy + h) });
				}
			}
			if (_subheader > 0)
			{
				Region clip = context.Graphics.SetClip(Map(0, 0, AlongExtent, _subheader));
				// The corner above the along-side group headers; with horizontal items HeaderAlong
				// is 0, so it has no width.
				painter.DrawHeaderFrame(Map(0, 0, HeaderAlong, _subheader), style);
				for (int i = FirstCell; i < Math.Min(_starts.Length, FirstCell + _visibleCells); i++)
				{
					// Each visible cell's header is split into SubHeaderDivisions parts, at least
					// one, each labelled with its start time from Division.
					int divisions = Math.Max(1, _settings.SubHeaderDivisions), pos, size;
					CellSpan(i, out pos, out size);
					for (int d = 0; d < divisions; d++)
					{
						int p, s;
						WeekRangeCell.Split(pos, size, 0, divisions, d, out p, out s);
						Rectangle r = Map(p, 0, s, _subheader);
						DateTime time = Division(i, d);
						string text = Calendar.FormatDate(time, _settings.SubTitleFormat);
						painter.DrawHeaderFrame(r, style);
						painter.DrawHeaderText(text, r, style);
						painter.CustomDraw(CustomDrawElements.Header, r, style, text, time, null, null, i);
					}
				}
				context.Graphics.RestoreClip(clip);
			}
			base.Draw(context);
		}

		private DateTime Division(int cell, int division)
		{
			int divisions = Math.Max(1, _settings.SubHeaderDivisions);
			// The tick count is multiplied before dividing: a day-long cell with 4 divisions gives
			// 06:00 for division 1.
			return _starts[cell] + TimeSpan.FromTicks((_ends[cell] - _starts[cell]).Ticks * division / divisions);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (_title.Contains(point))
			{
				// Inside the title, the navigation buttons are tested before the header itself,
				// which reports the range of the first visible cell.
				if (ShowButtons && Button(-1).Contains(point))
					info.SetCell(this, CalendarElement.PrevButton, Calendar.Date, Calendar.Date, Button(-1));
				else if (ShowButtons && Button(1).Contains(point))
					info.SetCell(this, CalendarElement.NextButton, Calendar.Date, Calendar.Date, Button(1));
				else
					info.SetCell(this, CalendarElement.Header, _starts[FirstCell], _ends[FirstCell], _title);
				return;
			}
			int along, across;
			Unmap(point, out along, out across);
			// Points above the band area but still inside the contents fall in the subheader;
			// points outside the contents fall through to the bands.
			if (across < _subheader && _contents.Contains(point))
			{
				int cell = CellAt(along), pos, size;
				if (cell < 0)
					return;
				CellSpan(cell, out pos, out size);
				int divisions = Math.Max(1, _settings.SubHeaderDivisions);
				// The division under the point is proportional and clamped to the valid range:
				// size 100, 4 divisions and an offset of 60 give 2. The last division ends at the
				// cell's end.
				int d = Math.Min(divisions - 1, Math.Max(0, (along - pos) * divisions / Math.Max(1, size)));
				info.SetCell(this, CalendarElement.Header, Division(cell, d), d + 1 < divisions ? Division(cell, d + 1) : _ends[cell],
					Map(pos, 0, size, _subheader));
				info.Index = cell;
				return;
			}
			base.HitTest(point, info);
		}

		internal override DateTime Navigate(DateTime date, int direction)
		{
			// One step moves the date by ScrollStep cell units in the given direction.
			return ResourceViewCell.AddUnits(date, _settings.CellUnits, _settings.ScrollStep * direction);
		}

		/// <summary>
		/// Scrolls to the cell of the date (through the item's last cell), the band of the
		/// reference or of the item, and the item's lane; a date out of the cells becomes the
		/// calendar's Date, so the view pages to it.
		/// </summary>
		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			int cell = CellOf(date);
			if (cell < 0)
			{
				Calendar.Date = ResourceViewCell.FloorUnit(date, _settings.CellUnits, Calendar.DateTimeFormat.FirstDayOfWeek);
				return true;
			}
			int last = cell;
			if (item != null)
			{
				// Item ends are exclusive, so one tick is taken off and an item ending on a cell
				// boundary does not pull in the next cell. An end beyond all cells extends the
				// range to the last cell.
				int end = CellOf(item.EndTime > item.StartTime ? item.EndTime.AddTicks(-1) : item.EndTime);
				last = end < 0 ? _starts.Length - 1 : end;
			}
			int along = FirstCell, across = Across(ScrollPosition);
			// The window first moves so the last cell fits, then back if the first cell fell out;
			// when the span exceeds the window, its start wins.
			if (last >= along + _visibleCells)
				along = last - _visibleCells + 1;
			if (cell < along)
				along = cell;
			ListColumnCell column = null;
			// Picks the first band with no reference (ungrouped view) or with the given resource;
			// with no resource given, the first band the item belongs to.
			foreach (ListColumnCell c in Children)
			{
				if (c.Reference == null || c.Reference == resource ||
					resource == null && item != null && ItemChecker.BelongsTo(item, Calendar.RealGroupType, c.Reference))
				{
					column = c;
					break;
				}
			}
			// With lane scrolling every band is already shown, so only bands need scrolling when
			// lanes do not.
			if (column != null && !_scrollsLanes)
				across = Visible(across, Children.IndexOf(column), Children.IndexOf(column), _visibleGroups);
			if (column != null && item != null && VirtualSpace && column.Lanes[item] != null)
			{
				int lane = (int)column.Lanes[item];
				// Lane scrolling goes through the across position; otherwise ItemScroll is set
				// directly, starting from the current clamped offset.
				if (_scrollsLanes)
					across = Visible(across, lane, lane, _laneFit);
				else
					Calendar.ItemScroll = Visible(LaneOffset, lane, lane, _laneFit);
			}
			Point p = Point(along, across);
			Calendar.SetScrollPosition(p.X, p.Y);
			return true;
		}

		private static int Visible(int position, int first, int last, int visible)
		{
			// With position 3, visible 5 and lane 9, 9 >= 8 moves the position to 5; a first index
			// of 1 would then pull it back to 1.
			if (last >= position + visible)
				position = last - visible + 1;
			return first < position ? first : position;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitListCell(this);
		}
	}

	/// <summary>
	/// A band of the List view: the group header of its reference and the cells with the items
	/// of that reference in lanes. An item's lane is its ListLane when set, else the first lane
	/// free over its cells.
	/// </summary>
	internal class ListColumnCell : Cell
	{
		private ListCell _owner;
		private Resource _reference;
		private int _index;
		/// <summary>
		/// Keys are the band's items from Calendar.GetItems over the whole cell range.
		/// </summary>
		private SortedList _items;
		/// <summary>
		/// Lane of each item within this band, from Arrange; PackLanes and EnsureVisible read it.
		/// </summary>
		private Hashtable _lanes;
		/// <summary>
		/// Position and size of the band across the time, set by Place; a size of zero means the
		/// band is hidden.
		/// </summary>
		private int _across;
		private int _size;

		public ListColumnCell(Calendar calendar, ListCell owner, Resource reference, int index)
			: base(calendar, owner)
		{
			_owner = owner;
			_reference = reference;
			_index = index;
		}

		public Resource Reference
		{
			get { return _reference; }
		}

		internal SortedList Items
		{
			get { return _items; }
		}

		/// <summary>The lane of each item of the band.</summary>
		internal Hashtable Lanes
		{
			get { return _lanes; }
		}

		private ListViewSettings Settings
		{
			get { return _owner.Settings; }
		}

		public override void Rebuild()
		{
			DateTime[] starts = _owner.Starts, ends = _owner.Ends;
			// Items come from the whole cell range rather than the visible cells, so lanes stay
			// the same while scrolling along the time.
			_items = Calendar.GetItems(starts[0], ends[ends.Length - 1], _reference);
			Hashtable fixedLanes = new Hashtable();
			foreach (Item item in _items.Keys)
			{
				// A stored ListLane of 0 or more is kept as a fixed lane; the default -1 leaves
				// the item free.
				int lane = Calendar.GetItemData(item).ListLane;
				if (lane >= 0)
					fixedLanes[item] = lane;
			}
			_lanes = _owner.Arrange(_items.Keys, fixedLanes, new ArrayList(_items.Keys));
		}

		/// <summary>Places the band across the time; a zero size hides it.</summary>
		internal void Place(int across, int size)
		{
			_across = across;
			_size = size;
			Bounds = size > 0 ? _owner.Map(0, across, _owner.AlongExtent, size) : Rectangle.Empty;
		}

		private Rectangle Header
		{
			get
			{
				int across = Math.Min(_owner.HeaderAcross, _size);
				// With horizontal items, the header is a strip across the top of the band, capped
				// by the band size. With vertical items HeaderAcross is 0, so it is a block of
				// HeaderAlong at the band's start.
				return across > 0 ? _owner.Map(0, _across, _owner.AlongExtent, across) : _owner.Map(0, _across, _owner.HeaderAlong, _size);
			}
		}

		private Rectangle CellsArea
		{
			get
			{
				int across = Math.Min(_owner.HeaderAcross, _size);
				// The band minus the header, on whichever side the header lies.
				return _owner.Map(_owner.HeaderAlong, _across + across, Math.Max(0, _owner.AlongExtent - _owner.HeaderAlong), _size - across);
			}
		}

		private Rectangle CellRect(int cell, out Rectangle header, out Rectangle items)
		{
			// Returns the whole cell below the band header. header receives the per-cell header,
			// capped to the remaining size and empty when CellHeaderSize is 0; items receives the
			// rest, deflated by the cell margin.
			int top = Math.Min(_owner.HeaderAcross, _size), pos, size, h = Math.Min(_owner.CellHeaderSize, _size - top);
			_owner.CellSpan(cell, out pos, out size);
			header = _owner.Map(pos, _across + top, size, h);
			items = WeekRangeCell.Deflate(_owner.Map(pos, _across + top + h, size, _size - top - h), Settings.CellSettings.Margin);
			return _owner.Map(pos, _across + top, size, _size - top);
		}

		/// <summary>Lays the items out over all the cells in their lanes, from the first lane shown.</summary>
		private bool Process(ItemProcessor processor)
		{
			Hashtable shown = new Hashtable();
			int offset = _owner.LaneOffset, total = _owner.VirtualSpace ? Settings.TotalLaneCount : int.MaxValue;
			foreach (DictionaryEntry entry in _lanes)
				shown[entry.Key] = (int)entry.Value < total ? (int)entry.Value - offset : int.MaxValue / 2;
			processor.Lanes = shown;
			Rectangle[] bounds = new Rectangle[_owner.Starts.Length];
			Rectangle header, items;
			for (int i = 0; i < bounds.Length; i++)
			{
				CellRect(i, out header, out items);
				bounds[i] = items;
			}
			// Item layout uses the items rectangles of every cell, so it ignores cell headers and
			// margins.
			return processor.ProcessCells(_owner.Starts, _owner.Ends, bounds);
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Rectangle header = Header;
			if (header.Width > 0 && header.Height > 0)
			{
				string name = Calendar.GetReferenceName(_reference);
				painter.DrawHeaderFrame(header, Settings.GroupHeaderStyle);
				painter.DrawHeaderText(name, header, Settings.GroupHeaderStyle);
				painter.CustomDraw(CustomDrawElements.ReferenceHeader, header, Settings.GroupHeaderStyle, name,
					_owner.Starts[0], null, _reference, _index);
			}
			Region clip = context.Graphics.SetClip(CellsArea);
			CellSettings settings = Settings.CellSettings;
			System.Globalization.DateTimeFormatInfo format = Calendar.DateTimeFormat;
			for (int i = _owner.FirstCell; i < Math.Min(_owner.Starts.Length, _owner.FirstCell + _owner.VisibleCells); i++)
			{
				Rectangle cellHeader, items, cell = CellRect(i, out cellHeader, out items);
				DateTime start = _owner.Starts[i], end = _owner.Ends[i];
				bool allowSelect, allowItems;
				Style style = Calendar.GetDayStyle(start, settings.Style, true, out allowSelect, out allowItems);
				bool selected = Calendar.IsSelected(start, end, _reference);
				// Only cells with no special day style that are not selected get the odd- or
				// even-week fill.
				bool plain = style == settings.Style && !selected;
				if (selected)
					style = Calendar.Selection.SelectedElementsStyle;
				painter.DrawFrame(cell, style);
				// Week parity uses the culture calendar's week number with the format's week rule
				// and first day.
				int week = Calendar.Culture.Calendar.GetWeekOfYear(start, format.CalendarWeekRule, format.FirstDayOfWeek);
				MindFusion.Drawing.Brush brush = week % 2 == 1 ? Settings.OddWeeksBrush : Settings.EvenWeeksBrush;
				if (plain && brush != null)
					context.Graphics.FillRectangle(brush, Rectangle.FromLTRB(cell.Left + style.BorderLeftWidth,
						cell.Top + style.BorderTopWidth, cell.Right - style.BorderRightWidth, cell.Bottom - style.BorderBottomWidth));
				painter.CustomDraw(CustomDrawElements.Cell, cell, style, null, start, null, _reference, i);
				if (cellHeader.Width > 0 && cellHeader.Height > 0)
				{
					string text = Calendar.FormatDate(start, Settings.SubTitleFormat);
					painter.DrawHeaderFrame(cellHeader, style);
					painter.DrawHeaderText(text, cellHeader, style);
					painter.CustomDraw(CustomDrawElements.CellHeader, cellHeader, style, text, start, null, _reference, i);
				}
				DateTime now = Calendar.CurrentTime;
				if (settings.ShowToday == State.Enabled && start <= now && now < end)
				{
					// The today border goes on the cell header when one is shown, else on the
					// whole cell.
					Rectangle mark = cellHeader.Width > 0 && cellHeader.Height > 0 ? cellHeader : cell;
					painter.DrawBorders(mark, Color.Empty, 0, Color.Empty, 0, Color.Empty, 0, settings.TodayColor, 2);
				}
			}
			// Items are painted after every cell and inside the same clip, so they lie over the
			// cell frames and stay within the cells area.
			Process(new ItemPainter(context.Graphics, Calendar, _items, painter, _owner.ItemFlow, Settings.CellUnits));
			context.Graphics.RestoreClip(clip);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			// Set first so the band's reference is reported even when nothing else is hit.
			info.Resource = _reference;
			if (Header.Contains(point))
			{
				info.SetCell(this, CalendarElement.ReferenceHeader, _owner.Starts[0], _owner.Starts[0], Header);
				info.Index = _index;
				return;
			}
			int along, across;
			_owner.Unmap(point, out along, out across);
			int cell = _owner.CellAt(along);
			if (cell < 0)
				return;
			Rectangle header, items, bounds = CellRect(cell, out header, out items);
			DateTime start = _owner.Starts[cell], end = _owner.Ends[cell];
			if (Settings.EnableSnapping == State.Enabled)
			{
				int pos, size;
				_owner.CellSpan(cell, out pos, out size);
				// The time is proportional to the position in the cell: for a day-long cell 240
				// wide, an offset of 60 gives 06:00. It is then floored to SnapUnit, giving 06:00
				// to 07:00 with an hour unit.
				DateTime time = start + TimeSpan.FromTicks((long)((end - start).Ticks * (double)(along - pos) / Math.Max(1, size)));
				start = ResourceViewCell.FloorUnit(time, Settings.SnapUnit, Calendar.DateTimeFormat.FirstDayOfWeek);
				end = ResourceViewCell.AddUnits(start, Settings.SnapUnit, 1);
			}
			bool allowSelect, allowItems;
			// Only the allow flags are used; the returned style is dropped.
			Calendar.GetDayStyle(_owner.Starts[cell], null, true, out allowSelect, out allowItems);
			info.SetCell(this, header.Contains(point) ? CalendarElement.CellHeader : CalendarElement.Cell, start, end, bounds);
			info.Index = cell;
			info.AllowSelect = allowSelect;
			info.AllowItems = allowItems;
			ItemSettings itemSettings = Calendar.ItemSettings;
			// The lane under the point is its offset into the items rectangle minus padding,
			// divided by the lane pitch: padding 2, size 18, spacing 2 and offset 45 give 2. It is
			// clamped to the shown lanes, then LaneOffset is added to make it absolute.
			int lane = ((_owner.ItemFlow == Orientation.Vertical ? point.Y - items.Top : point.X - items.Left) -
				itemSettings.Padding) / Math.Max(1, itemSettings.Size + itemSettings.Spacing);
			info.Lane = _owner.LaneOffset + Math.Max(0, Math.Min(_owner.LaneFit - 1, lane));
			// Runs the same layout as Draw, so the items hit match the items drawn.
			Process(new ItemTester(Calendar, _items, _owner.ItemFlow, point, info, Settings.CellUnits));
		}

		public override Rectangle GetItemRectangle(Item item)
		{
			ItemBoundsRetriever retriever = new ItemBoundsRetriever(Calendar, _items, _owner.ItemFlow, item, Settings.CellUnits);
			Process(retriever);
			// Clipped to the cells area; an item that was not laid out gives an empty rectangle.
			return retriever.Found ? Rectangle.Intersect(retriever.Bounds, CellsArea) : Rectangle.Empty;
		}

		public override void GetVisibleItems(ItemCollection result)
		{
			ItemCollection found = new ItemCollection(true);
			// ProcessCells hands over every item before any cue, so ItemCollector stopping at the
			// first cue loses no items.
			Process(new ItemCollector(Calendar, _items, _owner.ItemFlow, found, Settings.CellUnits));
			Rectangle area = CellsArea;
			// Keeps only items whose clipped rectangle meets the cells area and that result does
			// not already hold, so an item in several bands is added once.
			foreach (Item item in found)
				if (!result.Contains(item) && GetItemRectangle(item).IntersectsWith(area))
					result.Add(item);
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitListColumnCell(this);
		}
	}
}
