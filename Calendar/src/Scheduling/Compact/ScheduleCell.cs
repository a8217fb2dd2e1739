/*
 * Lays out and draws a timetable. ScheduleCell splits its bounds into a corner, a time ruler, a
 * header strip and a body. It creates one ScheduleColumnCell per date and reference, and each
 * column's Rebuild sorts that day's items into all-day and timed lists. ScheduleCell.Rebuild must
 * run before UpdateBounds, because it fixes the row count, the header sizes and the number of
 * visible columns that the bounds are computed from. Columns read their offsets, header sizes and
 * scroll position back from their owner and place their parts through ScheduleCell.Map. Dragged
 * column borders live in Calendar.ColumnEdges; ColumnTool writes them, and they are kept only
 * while Calendar.ColumnLayout matches the layout key that UpdateBounds computes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The root of the Timetable view: a time ruler and one ScheduleColumnCell per date (and per
	/// reference when the view is grouped), scrolled by columns and by time cells.
	/// </summary>
	/// <remarks>
	/// The layout is computed in logical coordinates, "across" the columns and "along" the
	/// time; the vertical orientation maps them to X and Y, the horizontal one to Y and X.
	/// </remarks>
	internal class ScheduleCell : Cell
	{
		private TimetableSettings _settings;
		private bool _vertical;
		/// <summary>
		/// Number of time cells from StartTime to EndTime, at least one; set in Rebuild.
		/// </summary>
		private int _rows;
		/// <summary>
		/// Whole cells that fit in the body along the time, at least one.
		/// </summary>
		private int _visibleRows;
		/// <summary>
		/// Columns sharing the body width, between 1 and the number of columns.
		/// </summary>
		private int _visibleColumns;
		private int _referenceHeader;
		private int _infoHeader;
		private int _dayHeader;
		private Rectangle _corner;
		private Rectangle _timeline;
		private Rectangle _columnsArea;
		private Rectangle _body;
		/// <summary>
		/// Key of the size and the shown columns that _edges were made for; compared with
		/// Calendar.ColumnLayout.
		/// </summary>
		private string _layout;
		/// <summary>
		/// Borders of the visible columns as offsets from the body's start across, with
		/// _visibleColumns + 1 entries; the first is 0 and the last is the body width unless
		/// dragged.
		/// </summary>
		private int[] _edges;

		public ScheduleCell(Calendar calendar) : base(calendar, null)
		{
			_settings = calendar.TimetableSettings;
			// Any orientation other than Horizontal counts as vertical.
			_vertical = _settings.Orientation != Orientation.Horizontal;
		}

		internal TimetableSettings Settings
		{
			get { return _settings; }
		}

		internal bool Vertical
		{
			get { return _vertical; }
		}

		/// <summary>The length of a time cell.</summary>
		internal TimeSpan CellTime
		{
			// A zero or negative setting falls back to 30 minutes, so row counts and time
			// divisions never divide by zero.
			get { return _settings.CellTime > TimeSpan.Zero ? _settings.CellTime : TimeSpan.FromMinutes(30); }
		}

		internal int CellSize
		{
			// Kept at least 1 because row numbers are found by dividing pixel offsets by it.
			get { return Math.Max(1, _settings.CellSize); }
		}

		internal int FirstRow
		{
			// The vertical scroll position counts time cells and the horizontal one counts
			// columns, as UpdateBounds and EnsureVisible use them.
			get { return ScrollPosition.Y; }
		}

		internal int VisibleRows
		{
			get { return _visibleRows; }
		}

		internal int ReferenceHeaderSize
		{
			get { return _referenceHeader; }
		}

		internal int InfoHeaderSize
		{
			get { return _infoHeader; }
		}

		internal int DayHeaderSize
		{
			get { return _dayHeader; }
		}

		internal int HeaderSize
		{
			get { return _referenceHeader + _infoHeader + _dayHeader; }
		}

		/// <summary>The physical rectangle of a logical one.</summary>
		internal Rectangle Map(int across, int along, int acrossSize, int alongSize)
		{
			// Example: with Bounds at (10, 20), Map(50, 30, 100, 40) gives (60, 50, 100, 40) in
			// the vertical orientation and (40, 70, 40, 100) in the horizontal one.
			Rectangle b = Bounds;
			return _vertical ? new Rectangle(b.X + across, b.Y + along, acrossSize, alongSize) :
				new Rectangle(b.X + along, b.Y + across, alongSize, acrossSize);
		}

		private int AcrossExtent
		{
			get { return _vertical ? Bounds.Width : Bounds.Height; }
		}

		private int AlongExtent
		{
			get { return _vertical ? Bounds.Height : Bounds.Width; }
		}

		private int TimelineSize
		{
			// Clamped to 0..AcrossExtent so the body width computed from it never goes negative.
			get { return Math.Max(0, Math.Min(_settings.TimelineSize, AcrossExtent)); }
		}

		/// <summary>The dates of the columns: TimetableSettings.Dates, else Date to EndDate.</summary>
		private ArrayList GetDates()
		{
			ArrayList dates = new ArrayList();
			if (_settings.Dates.Count > 0)
			{
				foreach (DateTime date in _settings.Dates)
				{
					// Times of day are dropped and repeated days are kept once; sorting makes the
					// columns run in date order whatever order the collection has.
					if (!dates.Contains(date.Date))
						dates.Add(date.Date);
				}
				dates.Sort();
				return dates;
			}
			DateTime day = Calendar.Date.Date;
			// An EndDate before Date still yields the single day Date.
			DateTime last = Calendar.EndDate.Date < day ? day : Calendar.EndDate.Date;
			for (; day <= last; day = day.AddDays(1))
				dates.Add(day);
			return dates;
		}

		public override void Rebuild()
		{
			// Columns are recreated on every rebuild, so their item lists and counts start fresh.
			Children.Clear();
			ArrayList dates = GetDates();
			IList references = Calendar.GetViewReferences();
			// With ReverseGrouping enabled, columns go reference by reference, each with all
			// dates; otherwise they go date by date, each with all references.
			if (_settings.ReverseGrouping == State.Enabled)
			{
				foreach (Resource reference in references)
					foreach (DateTime date in dates)
						Children.Add(new ScheduleColumnCell(Calendar, this, date, reference));
			}
			else
			{
				foreach (DateTime date in dates)
					foreach (Resource reference in references)
						Children.Add(new ScheduleColumnCell(Calendar, this, date, reference));
			}
			base.Rebuild();

			// StartTime and EndTime are minutes from midnight. For example, 480 to 1080 with
			// 30-minute cells is 600 / 30 = 20 rows, and 50 minutes of 20-minute cells give
			// ceil(2.5) = 3 rows, the last one partial.
			int minutes = Math.Max(0, _settings.EndTime - _settings.StartTime);
			_rows = Math.Max(1, (int)Math.Ceiling(minutes / CellTime.TotalMinutes));
			// The reference header only takes space when the view is grouped.
			_referenceHeader = Calendar.RealGroupType != GroupType.None ? _settings.MainHeaderSize : 0;
			_infoHeader = _settings.ShowInfoHeader != State.Disabled ? _settings.InfoHeaderSize : 0;
			_dayHeader = 0;
			if (_settings.ShowDayHeader == State.Enabled && _settings.EnableDayItems == State.Enabled)
			{
				ItemSettings items = Calendar.ItemSettings;
				int count = 0;
				// WholeDayCount is set only by each column's Rebuild, so it is read here after
				// base.Rebuild. The fullest column decides, capped at MaxAllDayItems: 3 items of
				// size 16, spacing 2 and padding 2 give 3 * 18 + 4 = 58, unless DayHeaderMinSize
				// is larger.
				foreach (ScheduleColumnCell column in Children)
					count = Math.Max(count, column.WholeDayCount);
				count = Math.Min(count, _settings.MaxAllDayItems);
				_dayHeader = Math.Max(_settings.DayHeaderMinSize,
					count * (items.Size + items.Spacing) + 2 * items.Padding);
			}

			int bodyAcross = Math.Max(0, AcrossExtent - TimelineSize);
			int bodyAlong = Math.Max(0, AlongExtent - HeaderSize);
			_visibleRows = Math.Max(1, bodyAlong / CellSize);
			int columns = Math.Max(1, Children.Count);
			// Zoom gives the share of all columns shown: 10 columns at ZoomFactor 200 show
			// round(1000 / 200) = 5.
			if (_settings.UseZoom == State.Enabled && _settings.ZoomFactor > 0)
				_visibleColumns = (int)Math.Round(columns * 100.0 / _settings.ZoomFactor);
			else
				_visibleColumns = _settings.VisibleColumns;
			_visibleColumns = Math.Max(1, Math.Min(_visibleColumns, columns));
			// Columns are dropped, down to one, until each is at least MinColumnSize wide. A
			// 600-pixel body with 5 columns and a minimum of 150 gives 120, so 4 columns of 150
			// are shown.
			while (_visibleColumns > 1 && bodyAcross / _visibleColumns < _settings.MinColumnSize)
				_visibleColumns--;
		}

		public override void UpdateBounds()
		{
			int timeline = TimelineSize;
			int header = HeaderSize;
			int bodyAcross = Math.Max(0, AcrossExtent - timeline);
			int bodyAlong = Math.Max(0, AlongExtent - header);
			// The four areas tile the bounds: the corner sits above the ruler, the header strip
			// beside the corner and the body beside the ruler. _columnsArea is the header strip
			// plus the body, and it is used to clip and test the children.
			_corner = Map(0, 0, timeline, header);
			_timeline = Map(0, header, timeline, bodyAlong);
			_columnsArea = Map(timeline, 0, bodyAcross, AlongExtent);
			_body = Map(timeline, header, bodyAcross, bodyAlong);
			int first = ScrollPosition.X;
			// the visible columns share the body evenly unless their borders were dragged; the
			// dragged borders hold until other columns show or the view changes size
			_layout = ColumnLayout(bodyAcross);
			// A changed view size, body width or set of shown columns discards the dragged
			// borders.
			if (_layout != Calendar.ColumnLayout)
				Calendar.ColumnEdges = null;
			_edges = Calendar.ColumnEdges;
			if (_edges == null)
			{
				// Even split: a 600-pixel body with 4 columns gives 0, 150, 300, 450, 600.
				_edges = new int[_visibleColumns + 1];
				for (int k = 0; k <= _visibleColumns; k++)
					_edges[k] = bodyAcross * k / _visibleColumns;
			}
			for (int i = 0; i < Children.Count; i++)
			{
				// k is the column's place among the visible ones. Scrolled-off columns get
				// even-split positions beyond the body (k = -1 gives -150 to 0 in the example
				// above), so they lie outside _columnsArea and IsVisible rejects them.
				int k = i - first;
				bool shown = k >= 0 && k < _visibleColumns;
				int from = shown ? _edges[k] : bodyAcross * k / _visibleColumns;
				int to = shown ? _edges[k + 1] : bodyAcross * (k + 1) / _visibleColumns;
				ScheduleColumnCell column = (ScheduleColumnCell)Children[i];
				column.Bounds = Map(timeline + from, 0, to - from, AlongExtent);
			}
			// Column bounds are assigned before this call; ScheduleColumnCell.UpdateBounds derives
			// its headers, body and item areas from them.
			base.UpdateBounds();
		}

		/// <summary>What column borders hold for: the view's and the body's size and the columns shown.</summary>
		private string ColumnLayout(int bodyAcross)
		{
			// Reference hash codes stand for references in the key; a column with no reference
			// contributes 0.
			System.Text.StringBuilder layout = new System.Text.StringBuilder(Bounds.Size + " " + bodyAcross);
			// Only the on-screen columns, from the horizontal scroll position on, go into the key.
			for (int i = ScrollPosition.X; i < Math.Min(Children.Count, ScrollPosition.X + _visibleColumns); i++)
			{
				ScheduleColumnCell column = (ScheduleColumnCell)Children[i];
				layout.Append(' ').Append(column.Date.Ticks).Append(':').Append(
					column.Reference == null ? 0 : column.Reference.GetHashCode());
			}
			return layout.ToString();
		}

		/// <summary>A tool that drags the border before the visible column of the given number.</summary>
		internal ITool CreateColumnTool(int border)
		{
			// The tool gets the layout and edges from the last UpdateBounds. Its origin is the
			// body's start across, so mouse positions convert to the same offsets as _edges.
			return new ColumnTool(Calendar, _layout, _edges, border, _vertical ? _body.X : _body.Y, _vertical);
		}

		public override Rectangle ContentsBounds
		{
			get { return _body; }
		}

		public override Rectangle HeaderBounds
		{
			// The header strip over the columns, not including the corner above the ruler.
			get { return Map(TimelineSize, 0, Math.Max(0, AcrossExtent - TimelineSize), HeaderSize); }
		}

		public override int RowCount
		{
			get { return _rows; }
		}

		public override int VisibleRowCount
		{
			// Never more than the rows that exist, even when the body could show more.
			get { return Math.Min(_visibleRows, _rows); }
		}

		public override int ColumnCount
		{
			get { return Children.Count; }
		}

		public override int VisibleColumnCount
		{
			get { return _visibleColumns; }
		}

		public override Orientation Orientation
		{
			get { return _vertical ? Orientation.Vertical : Orientation.Horizontal; }
		}

		public override bool IsVisible(ICell child)
		{
			// UpdateBounds places scrolled-out columns outside _columnsArea, so this excludes
			// them; zero-sized columns are excluded too.
			return child.Bounds.Width > 0 && child.Bounds.Height > 0 && child.Bounds.IntersectsWith(_columnsArea);
		}

		private int ButtonSize
		{
			get
			{
				int size = Calendar.ButtonSize > 0 ? Calendar.ButtonSize : 12;
				// Capped to half the corner's width and to its height, so both buttons fit side by
				// side in the corner.
				return Math.Min(size, Math.Min(_corner.Width / 2, _corner.Height));
			}
		}

		private Rectangle PrevButton
		{
			get
			{
				int size = ButtonSize, offset = Calendar.ButtonOffset;
				return new Rectangle(_corner.X + offset, _corner.Y + offset, size, size);
			}
		}

		private Rectangle NextButton
		{
			get
			{
				int size = ButtonSize, offset = Calendar.ButtonOffset;
				// The next button sits at the corner's right edge and the previous one at its
				// left, both ButtonOffset in from the edge and the top.
				return new Rectangle(_corner.Right - offset - size, _corner.Y + offset, size, size);
			}
		}

		private bool ShowButtons
		{
			// Buttons too small to hold an arrow are hidden, and HitTest cannot hit them.
			get { return _settings.ShowNavigationButtons == State.Enabled && ButtonSize > 2; }
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Style style = _settings.Style;
			painter.DrawFrame(Bounds, style);

			painter.DrawFrame(_corner, style);
			painter.DrawHeaderFrame(_corner, style);
			if (ShowButtons)
			{
				DrawButton(context, PrevButton, -1);
				DrawButton(context, NextButton, 1);
			}
			DrawTimeline(context);

			// Children are clipped to the header strip and body, so partly scrolled columns do not
			// paint over the ruler or the corner.
			Region clip = context.Graphics.SetClip(_columnsArea);
			base.Draw(context);
			context.Graphics.RestoreClip(clip);
		}

		private void DrawButton(DrawContext context, Rectangle r, int direction)
		{
			context.Painter.DrawFrame(r, _settings.Style);
			// h is a third of the button height, at least 2; the arrow's tip lies h past the
			// centre in the given direction.
			int cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2, h = Math.Max(2, r.Height / 3);
			// In the vertical orientation columns follow each other along X, so the arrows point
			// left and right; otherwise they point up and down.
			Point[] arrow = _vertical ?
				new Point[] { new Point(cx + h * direction, cy), new Point(cx - h * direction, cy - h), new Point(cx - h * direction, cy + h) } :
				new Point[] { new Point(cx, cy + h * direction), new Point(cx - h, cy - h * direction), new Point(cx + h, cy - h * direction) };
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.ControlText))
				context.Graphics.Graphics.FillPolygon(brush, arrow);
		}

		/// <summary>
		/// Draws the time ruler: a label at each hour (or each cell when cells are an hour or
		/// longer, or when GroupHours is off), the current time mark.
		/// </summary>
		private void DrawTimeline(DrawContext context)
		{
			if (_timeline.Width <= 0 || _timeline.Height <= 0)
				return;
			Painter painter = context.Painter;
			Style style = _settings.TimelineStyle;
			painter.DrawFrame(_timeline, style);
			Region clip = context.Graphics.SetClip(_timeline);
			int timeline = TimelineSize;
			DateTime day = DateTime.Today;
			// The row after the last whole visible one is drawn too, so a partly visible last cell
			// still gets its label.
			for (int row = FirstRow; row < _rows && row <= FirstRow + _visibleRows; row++)
			{
				TimeSpan time = TimeSpan.FromMinutes(_settings.StartTime) + TimeSpan.FromTicks(CellTime.Ticks * row);
				bool hourStart = time.Minutes == 0 && time.Seconds == 0;
				// With GroupHours on, cells shorter than an hour and minutes not shown, only rows
				// that start an hour are labelled. Their label spans the whole hour: 15-minute
				// cells give a span of 60 / 15 = 4 rows.
				if (!hourStart && _settings.GroupHours != State.Disabled && CellTime < TimeSpan.FromHours(1) &&
					_settings.ShowMinutesInHourHeaders != State.Enabled)
					continue;
				int span = 1;
				if (hourStart && _settings.GroupHours != State.Disabled && CellTime < TimeSpan.FromHours(1) &&
					_settings.ShowMinutesInHourHeaders != State.Enabled)
					span = Math.Max(1, (int)(TimeSpan.FromHours(1).Ticks / CellTime.Ticks));
				Rectangle cell = Map(0, HeaderSize + (row - FirstRow) * CellSize, timeline, span * CellSize);
				// Today's date only gives the label a DateTime to format; only the time of day
				// reaches the text.
				string text = FormatTime(day + time);
				painter.DrawText(text, cell, style);
				painter.CustomDraw(CustomDrawElements.Timeline, cell, style, text, day + time, null, null, row);
				// A line runs across the ruler at the start of each labelled cell: horizontal in
				// the vertical orientation, vertical otherwise.
				context.Graphics.DrawLine(style.LineColor.IsEmpty ? System.Drawing.SystemColors.ControlDark : style.LineColor, 1,
					cell.Left, cell.Top, _vertical ? cell.Right : cell.Left, _vertical ? cell.Top : cell.Bottom);
			}
			context.Graphics.RestoreClip(clip);
		}

		/// <summary>The label of a time in the ruler, following the time format settings.</summary>
		internal string FormatTime(DateTime time)
		{
			System.Globalization.DateTimeFormatInfo format = Calendar.DateTimeFormat;
			bool twelve = _settings.TwelveHourFormat == State.Enabled;
			// Midnight and noon show as 12 in twelve-hour format.
			int hour = twelve ? (time.Hour % 12 == 0 ? 12 : time.Hour % 12) : time.Hour;
			string minutes = time.Minute.ToString("00");
			string hours = _settings.MinuteFormat == MinuteFormat.LeadingZero ? hour.ToString("00") : hour.ToString();
			// NoLeadingZero puts a space before the minutes instead of the culture's time
			// separator; the minutes always have two digits.
			minutes = (_settings.MinuteFormat == MinuteFormat.NoLeadingZero ? " " : format.TimeSeparator) + minutes;
			string suffix = twelve && _settings.ShowAM == State.Enabled ?
				" " + (time.Hour < 12 ? format.AMDesignator : format.PMDesignator) : "";
			// GeneralFormat combines the hour {0}, the minutes {1} and the AM/PM suffix {2}
			string general = string.IsNullOrEmpty(_settings.GeneralFormat) ? "{0}{1}{2}" : _settings.GeneralFormat;
			// Example: 13:05 in twelve-hour format with ShowAM on, no leading zero on the hour and
			// the default format gives "1", the separator, "05", a space and the culture's PM
			// designator.
			return string.Format(general, hours, minutes, suffix);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (_corner.Contains(point))
			{
				// A click in the corner outside the buttons returns without setting a cell.
				if (ShowButtons && PrevButton.Contains(point))
					info.SetCell(this, CalendarElement.PrevButton, Calendar.Date, Calendar.Date, PrevButton);
				else if (ShowButtons && NextButton.Contains(point))
					info.SetCell(this, CalendarElement.NextButton, Calendar.Date, Calendar.Date, NextButton);
				return;
			}
			if (_timeline.Contains(point))
			{
				// The pixel offset into the ruler divided by CellSize gives the row on screen;
				// adding FirstRow gives the row in the whole range.
				int row = (_vertical ? point.Y - _timeline.Top : point.X - _timeline.Left) / CellSize + FirstRow;
				// The time is counted from GetFirstDate at StartTime, so ruler hits fall on that
				// date rather than on any column's date.
				DateTime time = GetFirstDate() + TimeSpan.FromMinutes(_settings.StartTime) + TimeSpan.FromTicks(CellTime.Ticks * row);
				info.SetCell(this, CalendarElement.Timeline, time, time + CellTime, _timeline);
				info.Index = row;
				return;
			}
			if (_settings.AllowResizeColumns == State.Enabled && HeaderBounds.Contains(point))
			{
				// Only the interior borders 1 to _visibleColumns - 1 can be grabbed, within 2
				// pixels either side, so the body's outer edges stay fixed. The index becomes
				// ColumnTool's border, so its neighbours edges[k - 1] and edges[k + 1] always
				// exist.
				int across = _vertical ? point.X - _body.X : point.Y - _body.Y;
				for (int k = 1; k < _visibleColumns; k++)
				{
					if (Math.Abs(across - _edges[k]) <= 2)
					{
						info.SetCell(this, CalendarElement.ColumnBorder, Calendar.Date, Calendar.Date, HeaderBounds);
						info.Index = k;
						return;
					}
				}
			}
			base.HitTest(point, info);
		}

		/// <summary>
		/// A click on a column header selects its whole day when SelectWholeDayOnHeaderClick is on.
		/// </summary>
		internal override void OnClick(HitTestInfo info, MouseButtons button)
		{
			// A left click on a column's info header selects that column's day and reference,
			// which ScheduleColumnCell.HitTest put into the hit info.
			if (info.Element == CalendarElement.ColumnHeader && button == MouseButtons.Left &&
				_settings.SelectWholeDayOnHeaderClick == State.Enabled)
				Calendar.SelectRange(info.Date, info.EndDate, info.Resource);
		}

		internal override DateTime Navigate(DateTime date, int direction)
		{
			// Every date in TimetableSettings.Dates moves ScrollStep days in the given direction
			// (one day if ScrollStep is not positive), changing the collection in place. The given
			// date moves the same way and is returned.
			int step = _settings.ScrollStep > 0 ? _settings.ScrollStep : 1;
			TimeSpan offset = TimeSpan.FromDays(step * direction);
			DateCollection dates = _settings.Dates;
			for (int i = 0; i < dates.Count; i++)
				dates[i] = dates[i] + offset;
			return date + offset;
		}

		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			// The first column on the date matches when any of these holds: no resource is given,
			// the column has no reference, the reference is the resource, or the item belongs to
			// the column's reference.
			int column = -1;
			for (int i = 0; i < Children.Count; i++)
			{
				ScheduleColumnCell cell = (ScheduleColumnCell)Children[i];
				if (cell.Date == date.Date && (resource == null || cell.Reference == null || cell.Reference == resource ||
					item != null && ItemChecker.BelongsTo(item, Calendar.RealGroupType, cell.Reference)))
				{
					column = i;
					break;
				}
			}
			if (column < 0)
				return false;
			// The horizontal scroll moves only as far as needed: a column left of the view becomes
			// the first visible one, and a column right of it becomes the last.
			int h = ScrollPosition.X;
			if (column < h)
				h = column;
			else if (column >= h + _visibleColumns)
				h = column - _visibleColumns + 1;
			int v = ScrollPosition.Y;
			// Rows come from the minutes past StartTime. 10:15 with StartTime 480 and 30-minute
			// cells is 4.5, so row 4; an item ending at 11:00 gives ceil(6) - 1, so row 5 is its
			// last.
			double cells = (date.TimeOfDay.TotalMinutes - _settings.StartTime) / CellTime.TotalMinutes;
			int row = Math.Max(0, Math.Min(_rows - 1, (int)cells));
			int lastRow = row;
			if (item != null)
				lastRow = Math.Max(row, Math.Min(_rows - 1,
					(int)Math.Ceiling((item.EndTime.TimeOfDay.TotalMinutes - _settings.StartTime) / CellTime.TotalMinutes) - 1));
			// The end is brought into view first and the start second, so an item longer than the
			// view shows its start. With 3 visible rows at scroll 0, rows 4 to 5 give v = 3.
			if (lastRow >= v + _visibleRows)
				v = lastRow - _visibleRows + 1;
			if (row < v)
				v = row;
			Calendar.SetScrollPosition(h, v);
			return true;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitScheduleCell(this);
		}
	}

	/// <summary>
	/// A Timetable column: the headers of a date (and reference), the all-day items and the
	/// time cells with the items scheduled in them.
	/// </summary>
	internal class ScheduleColumnCell : Cell
	{
		private ScheduleCell _owner;
		private Resource _reference;
		/// <summary>
		/// Sorted by ItemPriorityComparer; SortedList.Add throws if the comparer finds a key equal
		/// to one already present.
		/// </summary>
		private SortedList _timed;
		private SortedList _wholeDay;
		/// <summary>
		/// Number of all-day items; the owner's Rebuild reads it to size the day header.
		/// </summary>
		private int _wholeDayCount;
		private Rectangle _referenceHeader;
		private Rectangle _infoHeader;
		private Rectangle _dayHeader;
		private Rectangle _body;
		/// <summary>
		/// Strip beside the column where ItemSpanPainter marks item spans. Like _items, it covers
		/// the whole time range, not just the visible rows.
		/// </summary>
		private Rectangle _band;
		private Rectangle _items;

		public ScheduleColumnCell(Calendar calendar, ScheduleCell owner, DateTime date, Resource reference)
			: base(calendar, owner)
		{
			_owner = owner;
			_date = date;
			// Each column covers exactly one day.
			_endDate = date.AddDays(1);
			_reference = reference;
		}

		public DateTime Date
		{
			get { return _date; }
		}

		public Resource Reference
		{
			get { return _reference; }
		}

		public int WholeDayCount
		{
			get { return _wholeDayCount; }
		}

		private TimetableSettings Settings
		{
			get { return _owner.Settings; }
		}

		private DateTime ViewStart
		{
			get { return _date + TimeSpan.FromMinutes(Settings.StartTime); }
		}

		private DateTime ViewEnd
		{
			// An EndTime before StartTime is raised to it, so ViewEnd is never before ViewStart.
			get { return _date + TimeSpan.FromMinutes(Math.Max(Settings.StartTime, Settings.EndTime)); }
		}

		/// <summary>The orientation of the all-day bars (time across the day header).</summary>
		private Orientation DayOrientation
		{
			get { return _owner.Vertical ? Orientation.Vertical : Orientation.Horizontal; }
		}

		/// <summary>The orientation of the timed items (time along the column).</summary>
		private Orientation TimeOrientation
		{
			// Timed items run along the column, so their orientation is the opposite of the
			// all-day bars'.
			get { return _owner.Vertical ? Orientation.Horizontal : Orientation.Vertical; }
		}

		public override void Rebuild()
		{
			IComparer comparer = new ItemPriorityComparer(Calendar, null);
			_timed = new SortedList(comparer);
			_wholeDay = new SortedList(comparer);
			bool dayItems = Settings.EnableDayItems == State.Enabled;
			// Each item goes into at most one list. All-day items go to _wholeDay when day items
			// are on; others, and all-day items when day items are off, go to _timed only if they
			// reach into StartTime..EndTime.
			foreach (Item item in Calendar.GetItems(_date, _endDate, _reference).Keys)
			{
				ScheduleItemPresence presence = ItemChecker.GetPresence(item, GroupType.None, _date, _endDate, null);
				if (presence == ScheduleItemPresence.WholeDay && dayItems)
					_wholeDay.Add(item, item);
				else if (ItemChecker.GetPresence(item, GroupType.None, ViewStart, ViewEnd, null) != ScheduleItemPresence.NotVisible)
					_timed.Add(item, item);
			}
			_wholeDayCount = _wholeDay.Count;
		}

		public override void UpdateBounds()
		{
			// The column's offset across from the owner's origin, so the owner's Map can place the
			// column's parts.
			int across = _owner.Vertical ? Bounds.X - _owner.Bounds.X : Bounds.Y - _owner.Bounds.Y;
			int size = _owner.Vertical ? Bounds.Width : Bounds.Height;
			int along = 0;
			_referenceHeader = _owner.Map(across, along, size, _owner.ReferenceHeaderSize);
			along += _owner.ReferenceHeaderSize;
			_infoHeader = _owner.Map(across, along, size, _owner.InfoHeaderSize);
			along += _owner.InfoHeaderSize;
			_dayHeader = _owner.Map(across, along, size, _owner.DayHeaderSize);
			along += _owner.DayHeaderSize;
			// The body takes whatever remains of the owner's length after the three headers.
			int bodyAlong = (_owner.Vertical ? _owner.Bounds.Height : _owner.Bounds.Width) - along;
			_body = _owner.Map(across, along, size, Math.Max(0, bodyAlong));
			// the whole time range, of which the body shows the rows from FirstRow on
			int full = _owner.RowCount * _owner.CellSize;
			// The band never takes more than half the column.
			int band = Math.Max(0, Math.Min(Settings.ColumnBandSize, size / 2));
			// start shifts the full range back by the rows scrolled past. A 40-pixel header with
			// FirstRow 4 and CellSize 20 gives -40, so row 4 begins at the body's top.
			int start = along - _owner.FirstRow * _owner.CellSize;
			_band = _owner.Map(across, start, band, full);
			// One pixel is left free at the far side of the items area.
			_items = _owner.Map(across + band, start, Math.Max(0, size - band - 1), full);
		}

		public override Rectangle ContentsBounds
		{
			get { return _body; }
		}

		public override Rectangle HeaderBounds
		{
			get { return Rectangle.Union(_referenceHeader, Rectangle.Union(_infoHeader, _dayHeader)); }
		}

		public override Orientation Orientation
		{
			get { return _owner.Orientation; }
		}

		private Rectangle RowRectangle(int row)
		{
			int across = _owner.Vertical ? Bounds.X - _owner.Bounds.X : Bounds.Y - _owner.Bounds.Y;
			int size = _owner.Vertical ? Bounds.Width : Bounds.Height;
			// Uses the same along-position formula as the owner's ruler, so cells line up with
			// their labels.
			int along = _owner.HeaderSize + (row - _owner.FirstRow) * _owner.CellSize;
			return _owner.Map(across, along, size, _owner.CellSize);
		}

		private bool IsWorkTime(DateTime time)
		{
			// Work time counts whole hours, from WorkTimeStartHour inclusive to WorkTimeEndHour
			// exclusive.
			return Settings.ShowWorkTime == State.Enabled &&
				time.Hour >= Settings.WorkTimeStartHour && time.Hour < Settings.WorkTimeEndHour;
		}

		/// <summary>The item that takes the whole column width while it is modified.</summary>
		private Item Expanded
		{
			get { return Calendar.GetExpandedItem(Settings.ExpandActiveItemOn); }
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			GraphicsEx graphics = context.Graphics;
			Style style = Settings.Style;
			string referenceName = Calendar.GetReferenceName(_reference);

			if (_referenceHeader.Height > 0 && _referenceHeader.Width > 0)
			{
				painter.DrawHeaderFrame(_referenceHeader, style);
				painter.DrawHeaderText(referenceName, _referenceHeader, style);
				painter.CustomDraw(CustomDrawElements.ReferenceHeader, _referenceHeader, style, referenceName,
					_date, null, _reference, Parent.Children.IndexOf(this));
			}
			if (_infoHeader.Height > 0 && _infoHeader.Width > 0)
			{
				string text = Calendar.FormatDate(_date, Settings.HeaderDateFormat);
				if (Settings.InfoHeaderBrush != null)
					graphics.FillRectangle(Settings.InfoHeaderBrush, _infoHeader);
				else
					painter.DrawHeaderFrame(_infoHeader, style);
				painter.DrawBorders(_infoHeader, Color.Empty, 0, Color.Empty, 0,
					System.Drawing.SystemColors.ControlDark, 1, System.Drawing.SystemColors.ControlDark, 1);
				painter.DrawHeaderText(text, _infoHeader, style);
				painter.CustomDraw(CustomDrawElements.CellHeader, _infoHeader, style, text, _date, null,
					_reference, Parent.Children.IndexOf(this));
			}
			if (_dayHeader.Height > 0 && _dayHeader.Width > 0)
			{
				if (Settings.DayHeaderBrush != null)
					graphics.FillRectangle(Settings.DayHeaderBrush, _dayHeader);
				else
					painter.DrawFrame(_dayHeader, style);
				// The day header is drawn as selected only when the selection covers the whole
				// day.
				if (Calendar.IsSelected(_date, _endDate, _reference) && Calendar.Selection.StartDate <= _date &&
					Calendar.Selection.EndDate >= _endDate)
					painter.DrawFrame(_dayHeader, Calendar.Selection.SelectedElementsStyle);
				Region headerClip = graphics.SetClip(_dayHeader);
				new ScheduleDayItemPainter(graphics, Calendar, _wholeDay, painter, _reference,
					Settings.MaxAllDayItems, DayOrientation).ProcessCells(
					new DateTime[] { _date }, new DateTime[] { _endDate }, new Rectangle[] { _dayHeader });
				graphics.RestoreClip(headerClip);
			}

			Region clip = graphics.SetClip(_body);
			bool allowSelect, allowItems;
			// Uses the same row range as the ruler, including the partly visible row after the
			// last whole one.
			for (int row = _owner.FirstRow; row < _owner.RowCount && row <= _owner.FirstRow + _owner.VisibleRows; row++)
			{
				DateTime time = ViewStart + TimeSpan.FromTicks(_owner.CellTime.Ticks * row);
				Rectangle cell = RowRectangle(row);
				Style cellStyle = IsWorkTime(time) ? Settings.WorkTimeCellStyle : Settings.CellStyle;
				// GetDayStyle may replace the cell style; the selection style is applied after it
				// and wins.
				cellStyle = Calendar.GetDayStyle(_date, cellStyle, false, out allowSelect, out allowItems);
				if (Calendar.IsSelected(time, time + _owner.CellTime, _reference))
					cellStyle = Calendar.Selection.SelectedElementsStyle;
				painter.DrawFrame(cell, cellStyle);
				painter.CustomDraw(CustomDrawElements.Cell, cell, cellStyle, null, time, null, _reference, row);
			}
			if (_band.Width > 0 && _band.Height > 0)
			{
				painter.DrawFrame(_band, Settings.TimelineStyle);
				if (Settings.ShowItemSpans == State.Enabled)
					new ItemSpanPainter(graphics, Calendar, _timed, TimeOrientation).ProcessColumn(
						ViewStart, ViewEnd, _band, 0, 1, false);
			}
			ItemPainter itemPainter = new ItemPainter(graphics, Calendar, _timed, painter, TimeOrientation, TimeUnit.Minute);
			itemPainter.ExpandedItem = Expanded;
			// Items are laid out over the full range in _items, which reaches beyond the body; the
			// clip set above hides the part scrolled out.
			itemPainter.ProcessColumn(ViewStart, ViewEnd, _items, Settings.ItemOffset, Settings.MinItemSize,
				Settings.EnableCollisions != State.Enabled);

			DateTime now = Calendar.CurrentTime;
			if (Settings.ShowCurrentTime == State.Enabled && now >= ViewStart && now < ViewEnd)
			{
				// The mark sits at the same fraction of the items area as now is of the view:
				// 13:00 in an 8:00 to 18:00 view falls halfway along.
				int offset = (int)Math.Round((_owner.Vertical ? _items.Height : _items.Width) *
					(now - ViewStart).Ticks / (double)(ViewEnd - ViewStart).Ticks);
				Color color = Settings.NowColor.IsEmpty ? Color.Red : Settings.NowColor;
				if (_owner.Vertical)
					graphics.DrawLine(color, 2, _body.Left, _items.Top + offset, _body.Right, _items.Top + offset);
				else
					graphics.DrawLine(color, 2, _items.Left + offset, _body.Top, _items.Left + offset, _body.Bottom);
			}
			graphics.RestoreClip(clip);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			// The reference is set before any branch, so every hit in the column carries it.
			info.Resource = _reference;
			int index = Parent.Children.IndexOf(this);
			if (_referenceHeader.Contains(point))
			{
				info.SetCell(this, CalendarElement.ReferenceHeader, _date, _endDate, _referenceHeader);
				info.Index = index;
				return;
			}
			if (_infoHeader.Contains(point))
			{
				info.SetCell(this, CalendarElement.ColumnHeader, _date, _endDate, _infoHeader);
				info.Index = index;
				return;
			}
			bool allowSelect, allowItems;
			// The day's select and item permissions are recorded for day-header and body hits;
			// hits on the upper headers have already returned.
			Calendar.GetDayStyle(_date, null, false, out allowSelect, out allowItems);
			info.AllowSelect = allowSelect;
			info.AllowItems = allowItems;
			if (_dayHeader.Contains(point))
			{
				info.SetCell(this, CalendarElement.CellHeader, _date, _endDate, _dayHeader);
				info.Index = index;
				new ScheduleDayItemTester(Calendar, _wholeDay, point, info, _reference,
					Settings.MaxAllDayItems, DayOrientation).ProcessCells(
					new DateTime[] { _date }, new DateTime[] { _endDate }, new Rectangle[] { _dayHeader });
				return;
			}
			if (!_body.Contains(point))
				return;
			int along = _owner.Vertical ? point.Y - _items.Top : point.X - _items.Left;
			int full = _owner.Vertical ? _items.Height : _items.Width;
			// The time comes from the point's share of the full range in _items, so scrolling is
			// taken into account.
			DateTime time = ViewStart + TimeSpan.FromTicks((long)((ViewEnd - ViewStart).Ticks * (double)along / Math.Max(1, full)));
			TimeSpan unit = Settings.EnableSnapping == State.Enabled && Settings.SnapInterval > TimeSpan.Zero ?
				Settings.SnapInterval : _owner.CellTime;
			// Snapping counts whole units from ViewStart, not from midnight: 10:17 with StartTime
			// 8:00 and 15-minute snapping gives 10:15 to 10:30.
			DateTime start = ViewStart + TimeSpan.FromTicks((time - ViewStart).Ticks / unit.Ticks * unit.Ticks);
			// The row is always counted in cells, even when snapping uses another unit.
			int row = (int)((time - ViewStart).Ticks / _owner.CellTime.Ticks);
			info.SetCell(this, CalendarElement.Cell, start, start + unit, RowRectangle(row));
			info.Index = row;
			// The tester gets the same arguments as the item painter in Draw, so hits follow the
			// drawn layout.
			ItemTester tester = new ItemTester(Calendar, _timed, TimeOrientation, point, info, TimeUnit.Minute);
			tester.ExpandedItem = Expanded;
			tester.ProcessColumn(ViewStart, ViewEnd, _items, Settings.ItemOffset, Settings.MinItemSize,
				Settings.EnableCollisions != State.Enabled);
		}

		public override Rectangle GetItemRectangle(Item item)
		{
			ItemBoundsRetriever retriever = new ItemBoundsRetriever(Calendar, _timed, TimeOrientation, item, TimeUnit.Minute);
			retriever.ExpandedItem = Expanded;
			retriever.ProcessColumn(ViewStart, ViewEnd, _items, Settings.ItemOffset, Settings.MinItemSize,
				Settings.EnableCollisions != State.Enabled);
			// Timed items are searched first and clipped to the body. All-day items are looked up
			// next in the day header, and Rectangle.Empty is returned when neither list has the
			// item.
			if (retriever.Found)
				return Rectangle.Intersect(retriever.Bounds, _body);
			retriever = new ItemBoundsRetriever(Calendar, _wholeDay, DayOrientation, item, TimeUnit.Day);
			retriever.ProcessCells(new DateTime[] { _date }, new DateTime[] { _endDate }, new Rectangle[] { _dayHeader });
			return retriever.Found ? retriever.Bounds : Rectangle.Empty;
		}

		public override void GetVisibleItems(ItemCollection result)
		{
			new ScheduleDayItemCollector(Calendar, _wholeDay, DayOrientation, result, _reference).ProcessCells(
				new DateTime[] { _date }, new DateTime[] { _endDate }, new Rectangle[] { _dayHeader });
			// Only the time range of the visible rows is collected from the timed items.
			DateTime first = ViewStart + TimeSpan.FromTicks(_owner.CellTime.Ticks * _owner.FirstRow);
			DateTime last = first + TimeSpan.FromTicks(_owner.CellTime.Ticks * _owner.VisibleRows);
			new ItemCollector(Calendar, _timed, TimeOrientation, result, TimeUnit.Minute).ProcessColumn(
				first, last, _body, 0, 0, false);
		}

		public override bool Contains(DateTime date)
		{
			// Half-open range: _endDate itself belongs to the next column.
			return _date <= date && date < _endDate;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitScheduleColumnCell(this);
		}
	}

	/// <summary>
	/// Moves the border between two timetable columns while the mouse is dragged: one neighbour
	/// widens and the other narrows, neither below MinColumnSize; Cancel puts the border back.
	/// </summary>
	internal class ColumnTool : ITool
	{
		private Calendar _calendar;
		private string _layout;
		private int[] _edges;
		/// <summary>
		/// Index in _edges of the dragged border.
		/// </summary>
		private int _border;
		/// <summary>
		/// Start of the body across, in view coordinates.
		/// </summary>
		private int _origin;
		private bool _vertical;

		public ColumnTool(Calendar calendar, string layout, int[] edges, int border, int origin, bool vertical)
		{
			_calendar = calendar;
			_layout = layout;
			_edges = edges;
			_border = border;
			_origin = origin;
			_vertical = vertical;
		}

		public void Update(ToolInfo info)
		{
			int min = _calendar.TimetableSettings.MinColumnSize;
			// The starting edges are copied on every move, so each move is measured from the start
			// of the drag and Cancel can restore them.
			int[] edges = (int[])_edges.Clone();
			// Example: edges 0, 150, 300, 450 with border 2, MinColumnSize 50 and the mouse 100
			// pixels into the body give max(200, min(400, 100)) = 200.
			edges[_border] = Math.Max(edges[_border - 1] + min, Math.Min(edges[_border + 1] - min,
				(_vertical ? info.Mouse.X : info.Mouse.Y) - _origin));
			// The layout is stored with the edges so ScheduleCell.UpdateBounds keeps them instead
			// of going back to the even split.
			_calendar.ColumnLayout = _layout;
			_calendar.ColumnEdges = edges;
		}

		public void Cancel()
		{
			// Restores the edges array the drag began with.
			_calendar.ColumnLayout = _layout;
			_calendar.ColumnEdges = _edges;
		}

		/// <summary>
		/// Nothing is left to do here: the last Update already left the new edges in the calendar.
		/// </summary>
		public void Complete(Point mouse)
		{
		}

		/// <summary>Nothing is drawn over the view: the columns take their new sizes as the mouse moves.</summary>
		public void Draw(GraphicsEx graphics)
		{
		}

		public bool RequiresRedraw
		{
			// Always true, so the view is redrawn on every move and the columns show their new
			// sizes.
			get { return true; }
		}
	}

	/// <summary>
	/// Marks the time span of each item in the band beside a timetable column.
	/// </summary>
	internal class ItemSpanPainter : ItemProcessor
	{
		private GraphicsEx _graphics;

		public ItemSpanPainter(GraphicsEx graphics, Calendar calendar, SortedList items, Orientation orientation) : base(calendar, items, orientation, TimeUnit.Minute)
		{
			_graphics = graphics;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect, bool startsHere, bool endsHere, int pass)
		{
			Style style = Calendar.GetItemStyle(item, Calendar.ItemSelection.Contains(item));
			// The item's left border colour fills its span, or the system highlight colour when
			// that colour is empty.
			Color color = style.BorderLeftColor.IsEmpty ? System.Drawing.SystemColors.Highlight : style.BorderLeftColor;
			_graphics.FillRectangle(color, itemRect);
			return true;
		}
	}
}
