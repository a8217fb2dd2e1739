// The Resource view: timelines over a strip of time cells and one row per reference of the
// grouping (contact, resource, location or task), its items laid out in lanes.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The root of the Resource view: up to three timelines above the cells (units of the bottom
	/// timeline from Date toward EndDate) and a ResourceRowCell per reference; it scrolls by
	/// ScrollStep horizontally and by rows vertically.
	/// </summary>
	/// <remarks>
	/// Item positions are kept in pixels relative to the left of the first cell (RelX), so the
	/// lanes of a row do not depend on the scroll position.
	/// </remarks>
	internal class ResourceViewCell : Cell
	{
		/// <summary>
		/// Caps both the cells built and the upper-timeline units walked, so a long range with
		/// short units cannot grow the lists without bound.
		/// </summary>
		private const int MaxCells = 100000;
		/// <summary>
		/// Indexed like the top, middle and bottom settings. Rebuild copies the last count of them,
		/// so with two timelines these are the middle and bottom elements.
		/// </summary>
		private static readonly CalendarElement[] TimelineElements =
			{ CalendarElement.TopTimeline, CalendarElement.MiddleTimeline, CalendarElement.BottomTimeline };
		private ResourceViewSettings _settings;
		private TimelineSettings[] _timelines;
		private CalendarElement[] _elements;
		private Rectangle[] _timelineBounds;
		/// <summary>
		/// Parallel arrays with one slot per cell. _starts and _ends hold the cell's full unit
		/// span. _shownStarts and _shownEnds hold the part left after VisibleStartTime and
		/// VisibleEndTime are applied.
		/// </summary>
		private DateTime[] _starts, _ends, _shownStarts, _shownEnds;
		private TimeUnit _unit;
		/// <summary>
		/// _step is how many cells one horizontal scroll position moves. _visibleCells and
		/// _visibleRows are how many cells and rows fit in the body.
		/// </summary>
		private int _cellWidth, _step, _visibleCells, _visibleRows, _headerWidth, _groupHeader, _timelineHeight;
		private Rectangle _corner, _rowsArea, _body;

		public ResourceViewCell(Calendar calendar) : base(calendar, null)
		{
			_settings = calendar.ResourceViewSettings;
		}

		internal ResourceViewSettings Settings { get { return _settings; } }
		internal int HeaderWidth { get { return _headerWidth; } }
		internal int GroupHeaderSize { get { return _groupHeader; } }
		internal Rectangle Body { get { return _body; } }
		internal int CellCount { get { return _starts.Length; } }
		/// <summary>
		/// A scroll position counts steps, so it is multiplied by _step to get a cell and then
		/// clamped to the last cell. Example: step 24 and scroll position 2 give cell 48.
		/// </summary>
		internal int FirstCell { get { return Math.Min(_starts.Length - 1, ScrollPosition.X * _step); } }
		internal int LastVisibleCell { get { return Math.Min(_starts.Length - 1, FirstCell + _visibleCells); } }
		internal DateTime RangeStart { get { return _starts[0]; } }
		internal DateTime RangeEnd { get { return _ends[_ends.Length - 1]; } }
		internal DateTime CellStart(int i) { return _starts[i]; }

		/// <summary>
		/// Unspecified falls back to Day wherever units are read.
		/// </summary>
		private static TimeUnit Unit(TimeUnit unit)
		{
			return unit == TimeUnit.Unspecified ? TimeUnit.Day : unit;
		}

		/// <summary>The start of the unit (a week starts on firstDay) that contains a time.</summary>
		internal static DateTime FloorUnit(DateTime t, TimeUnit unit, DayOfWeek firstDay)
		{
			switch (Unit(unit))
			{
				case TimeUnit.Year: return new DateTime(t.Year, 1, 1);
				case TimeUnit.Month: return new DateTime(t.Year, t.Month, 1);
				// The days to go back to the week's first day. Example: a Wednesday (3) with
				// Monday (1) first gives (3 - 1 + 7) % 7 = 2, the Monday two days earlier; a
				// Sunday (0) gives 6.
				case TimeUnit.Week: return t.Date.AddDays(-(((int)t.DayOfWeek - (int)firstDay + 7) % 7));
				case TimeUnit.Day: return t.Date;
				case TimeUnit.Hour: return t.Date.AddHours(t.Hour);
				case TimeUnit.Minute: return t.Date.AddMinutes((int)t.TimeOfDay.TotalMinutes);
			}
			// Other units floor to the whole second by dropping the sub-second ticks.
			return new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond);
		}

		internal static DateTime AddUnits(DateTime t, TimeUnit unit, int count)
		{
			return Utilities.Advance(t, count, Unit(unit));
		}

		/// <summary>The length of a unit; months and years approximately.</summary>
		private static TimeSpan UnitLength(TimeUnit unit)
		{
			// Measures one unit by advancing from a fixed origin. Months are then taken as 30
			// days, while the other units, years included, keep the measured length.
			DateTime origin = new DateTime(2001, 1, 1);
			TimeSpan length = AddUnits(origin, unit, 1) - origin;
			return Unit(unit) == TimeUnit.Month ? TimeSpan.FromDays(30) : length;
		}

		private DayOfWeek FirstDay
		{
			get { return Calendar.DateTimeFormat.FirstDayOfWeek; }
		}

		internal Font HeaderFont(Style style)
		{
			Font font = style == null ? null : style.HeaderFont != null ? style.HeaderFont : style.Font;
			return font != null ? font : ((Control)Calendar).Font;
		}

		internal bool IsHidden(DateTime day)
		{
			// HiddenDays is a DaysOfWeek mask with bit n for day n of DayOfWeek: Sunday is bit 1
			// and Saturday is bit 64.
			return (_settings.HiddenDays & (DaysOfWeek)(1 << (int)day.DayOfWeek)) != 0;
		}

		internal bool IsWeekend(int cell)
		{
			// The two days starting at FirstWeekendDay count as weekend, and only for cells whose
			// unit is at or below Day. Example: with Saturday first, Saturday gives 0 and Sunday
			// gives (0 - 6 + 7) % 7 = 1.
			int day = ((int)_starts[cell].DayOfWeek - (int)Calendar.FirstWeekendDay + 7) % 7;
			return _unit <= TimeUnit.Day && day < 2;
		}

		/// <summary>
		/// The cells: units of the bottom timeline from Date (extended to whole units of the top
		/// timeline with ShowPaddingDates) toward EndDate; hidden days get no cells, and of each day
		/// only the part from VisibleStartTime to VisibleEndTime is shown.
		/// </summary>
		private void BuildCells(TimelineSettings bottom)
		{
			_unit = Unit(bottom.Unit);
			int count = Math.Max(1, bottom.UnitCount);
			DateTime from = Calendar.Date, to = Calendar.EndDate;
			// Padding stretches the range to whole units of the topmost shown timeline. The start
			// is floored, and an end that is not already on a unit boundary moves to the next one.
			if (_settings.ShowPaddingDates == State.Enabled)
			{
				TimeUnit top = Unit(_timelines[0].Unit);
				from = FloorUnit(from, top, FirstDay);
				DateTime last = FloorUnit(to, top, FirstDay);
				to = last < to ? AddUnits(last, top, 1) : last;
			}
			DateTime start = FloorUnit(from, _unit, FirstDay);
			// For units up to a week, CellOffset shifts the first cell by that fraction of a cell.
			// Example: 2-hour cells with CellOffset 0.5 start one hour later.
			if (_unit <= TimeUnit.Week)
				start += TimeSpan.FromTicks((long)(UnitLength(_unit).Ticks * count * _settings.CellOffset));
			TimeSpan visibleStart = _settings.VisibleStartTime, visibleEnd = _settings.VisibleEndTime;
			// The visible times are clamped to one day. A negative start, or an end that is not
			// after the start, resets the window to the whole day.
			if (visibleEnd > TimeSpan.FromDays(1))
				visibleEnd = TimeSpan.FromDays(1);
			if (visibleStart < TimeSpan.Zero || visibleEnd <= visibleStart)
			{
				visibleStart = TimeSpan.Zero;
				visibleEnd = TimeSpan.FromDays(1);
			}
			ArrayList cells = new ArrayList();
			for (DateTime s = start; s < to && cells.Count < MaxCells; s = AddUnits(s, _unit, count))
			{
				DateTime e = AddUnits(s, _unit, count), shownStart = s, shownEnd = e;
				// Day cells are dropped only for hidden days, never for the time window. They show
				// from the start time on their first day to the end time on their last day.
				// Example: with a count of 2 and 8:00 to 18:00, a cell shows day one 8:00 through
				// day two 18:00.
				if (_unit == TimeUnit.Day)
				{
					if (IsHidden(s))
						continue;
					shownStart = s + visibleStart;
					shownEnd = e.AddDays(-1) + visibleEnd;
				}
				else if (_unit < TimeUnit.Day)
				{
					// Sub-day cells that lie wholly outside the window are skipped, and partly
					// covered ones are trimmed to it. Example: with 8:00 to 18:00, the 7:00 hour
					// ends at 8:00 and is skipped, the 18:00 hour starts at the end and is
					// skipped, and a 7:30-8:30 cell shows 8:00-8:30.
					TimeSpan time = s - s.Date;
					if (IsHidden(s) || time >= visibleEnd || time + (e - s) <= visibleStart)
						continue;
					shownStart = time < visibleStart ? s.Date + visibleStart : s;
					shownEnd = e > s.Date + visibleEnd ? s.Date + visibleEnd : e;
				}
				cells.Add(new DateTime[] { s, e, shownStart, shownEnd });
			}
			// An empty result, such as everything hidden or an end before the start, still yields
			// one untrimmed cell. The arrays are therefore never empty, and RangeStart and
			// RangeEnd stay valid.
			if (cells.Count == 0)
				cells.Add(new DateTime[] { start, AddUnits(start, _unit, count), start, AddUnits(start, _unit, count) });
			int n = cells.Count;
			_starts = new DateTime[n];
			_ends = new DateTime[n];
			_shownStarts = new DateTime[n];
			_shownEnds = new DateTime[n];
			for (int i = 0; i < n; i++)
			{
				DateTime[] c = (DateTime[])cells[i];
				_starts[i] = c[0];
				_ends[i] = c[1];
				_shownStarts[i] = c[2];
				_shownEnds[i] = c[3];
			}
			TimeSpan step = _settings.ScrollStep;
			// The scroll step is rounded to whole cells and is at least 1. Example: one-hour cells
			// with a one-day ScrollStep give 24. A zero or negative ScrollStep scrolls one cell at
			// a time.
			_step = step > TimeSpan.Zero ? Math.Max(1, (int)Math.Round(step.Ticks / (double)(UnitLength(_unit).Ticks * count))) : 1;

			// the cells are as wide as the widest bottom label (shared by SpanCellCount cells
			// when texts span cells), scaled by TimelineScale percent
			Font font = HeaderFont(bottom.Style);
			int label = 0;
			// Only the first 31 labels are measured, so the cost stays bounded on long ranges.
			for (int i = 0; i < Math.Min(31, n); i++)
				label = Math.Max(label, TextRenderer.MeasureText(Calendar.FormatDate(_starts[i], bottom.Format), font).Width);
			int span = bottom.SpanTexts == State.Enabled ? Math.Max(1, bottom.SpanCellCount) : 1;
			// Example: a 30-pixel label gives 36. With SpanCellCount 3 each cell gets 36 / 3 = 12,
			// and with TimelineScale 50 that becomes 12 * 50 / 100 = 6. The result is never below
			// 4.
			_cellWidth = Math.Max(4, Math.Max(16, label + 6) / span * _settings.TimelineScale / 100);
		}

		public override void Rebuild()
		{
			Children.Clear();
			// One to three timelines. Array.Copy keeps the last count of top, middle and bottom,
			// so the bottom timeline is always shown and fewer timelines drop the top ones first.
			int count = Math.Max(1, Math.Min(3, _settings.Timelines));
			TimelineSettings[] all = { _settings.TopTimelineSettings, _settings.MiddleTimelineSettings, _settings.BottomTimelineSettings };
			_timelines = new TimelineSettings[count];
			_elements = new CalendarElement[count];
			Array.Copy(all, 3 - count, _timelines, 0, count);
			Array.Copy(TimelineElements, 3 - count, _elements, 0, count);
			// The cells come from the bottom settings. _timelines must be set before this call
			// because padding reads its first entry.
			BuildCells(all[2]);
			_date = RangeStart;
			_endDate = RangeEnd;
			// One row per reference. The row's index is kept for its header's custom draw and hit
			// test.
			IList references = Calendar.GetViewReferences();
			for (int i = 0; i < references.Count; i++)
				Children.Add(new ResourceRowCell(Calendar, this, (Resource)references[i], i));
			base.Rebuild();

			_timelineHeight = 0;
			foreach (TimelineSettings timeline in _timelines)
				_timelineHeight += timeline.Size + _settings.HeaderSpacing;
			// rows of a grouped view show their reference in a header column, or in a band across
			// the row with GroupRowHeader
			bool grouped = Calendar.RealGroupType != GroupType.None, groupRowHeader = _settings.GroupRowHeader == State.Enabled;
			// A header column exists only in a grouped view without GroupRowHeader, and it never
			// takes more than half the width. With GroupRowHeader the header is a band one font
			// line plus 4 pixels high.
			_headerWidth = groupRowHeader || !grouped ? 0 : Math.Max(0, Math.Min(_settings.RowHeaderSize, Bounds.Width / 2));
			_groupHeader = groupRowHeader && grouped ? HeaderFont(_settings.Style).Height + 4 : 0;
			int bodyHeight = Math.Max(0, Bounds.Height - _timelineHeight);
			// Rows are at least one VisibleRows share of the body and never below MinRowSize, and
			// they grow to fit their lanes, which ResourceRowCell.Rebuild counts. Collapsed rows
			// keep only the band, or MinRowSize when there is no band.
			int baseHeight = Math.Max(_settings.MinRowSize, bodyHeight / Math.Max(1, _settings.VisibleRows));
			bool lanes = _settings.ViewStyle != ResourceViewStyle.General;
			foreach (ResourceRowCell row in Children)
			{
				if (row.Collapsed)
					row.Height = _groupHeader > 0 ? _groupHeader : _settings.MinRowSize;
				else
					row.Height = Math.Max(baseHeight, _groupHeader + (lanes ? row.Lanes * _settings.LaneSize + 2 : _settings.MinRowSize));
			}
			int used = 0;
			_visibleRows = 0;
			// Counts how many rows fit when scrolled to the end, walking back from the last row,
			// with at least one. Example: three rows of 40 in a 90-pixel body give 2.
			for (int i = Children.Count - 1; i >= 0; i--)
			{
				used += ((ResourceRowCell)Children[i]).Height;
				if (used > bodyHeight && _visibleRows > 0)
					break;
				_visibleRows++;
			}
			// The whole cells that fit to the right of the header column, at least one.
			_visibleCells = Math.Max(1, (Bounds.Width - _headerWidth) / _cellWidth);
		}

		public override void UpdateBounds()
		{
			int y = Bounds.Top;
			_timelineBounds = new Rectangle[_timelines.Length];
			for (int i = 0; i < _timelines.Length; i++)
			{
				// Timelines stack from the top, to the right of the header column, each followed
				// by HeaderSpacing. y is then clamped so a tall header cannot push the rows area
				// below the bounds.
				_timelineBounds[i] = new Rectangle(Bounds.Left + _headerWidth, y, Bounds.Width - _headerWidth, _timelines[i].Size);
				y += _timelines[i].Size + _settings.HeaderSpacing;
			}
			y = Math.Min(y, Bounds.Bottom);
			_corner = new Rectangle(Bounds.Left, Bounds.Top, _headerWidth, y - Bounds.Top);
			_rowsArea = Rectangle.FromLTRB(Bounds.Left, y, Bounds.Right, Bounds.Bottom);
			_body = Rectangle.FromLTRB(Bounds.Left + _headerWidth, y, Bounds.Right, Bounds.Bottom);
			// Rows scrolled past are moved up above the rows area by their heights. They keep
			// their bounds, but IsVisible and the clip hide them.
			for (int i = 0; i < ScrollPosition.Y; i++)
				y -= ((ResourceRowCell)Children[i]).Height;
			foreach (ResourceRowCell row in Children)
			{
				row.Bounds = new Rectangle(Bounds.Left, y, Bounds.Width, row.Height);
				y += row.Height;
			}
			base.UpdateBounds();
		}

		public override Rectangle ContentsBounds { get { return _body; } }

		public override Rectangle HeaderBounds
		{
			get { return new Rectangle(Bounds.Left, Bounds.Top, Bounds.Width, _rowsArea.Top - Bounds.Top); }
		}

		public override int RowCount { get { return Children.Count; } }

		public override int VisibleRowCount { get { return Math.Max(1, _visibleRows); } }

		/// <summary>
		/// Columns are scroll positions: the cell count divided by the step, rounded up. Example:
		/// 50 cells with step 24 give 3.
		/// </summary>
		public override int ColumnCount { get { return (_starts.Length + _step - 1) / _step; } }

		/// <summary>
		/// The visible cells in whole steps, rounded down, with at least 1.
		/// </summary>
		public override int VisibleColumnCount { get { return Math.Max(1, _visibleCells / _step); } }

		public override Orientation Orientation { get { return Orientation.Vertical; } }

		public override bool IsVisible(ICell child)
		{
			return child.Bounds.Height > 0 && child.Bounds.IntersectsWith(_rowsArea);
		}

		/// <summary>The pixel offset of a time from the left of the first cell.</summary>
		internal double RelX(DateTime t)
		{
			// A binary search finds the last cell whose start is at or before t. Times before the
			// first cell map to 0.
			int lo = 0, hi = _starts.Length - 1;
			if (t <= _starts[0])
				return 0;
			while (lo < hi)
			{
				int mid = (lo + hi + 1) / 2;
				if (_starts[mid] <= t)
					lo = mid;
				else
					hi = mid - 1;
			}
			// Within that cell, the shown part is spread linearly over the cell width. Times in
			// the cell's hidden part, or in a hidden gap after it, map to its right edge. Example:
			// width 40 and cell 2 shown from 8:00 to 18:00 turn 13:00 into 40 * (2 + 0.5) = 100.
			if (t >= _shownEnds[lo])
				return (lo + 1) * _cellWidth;
			if (t <= _shownStarts[lo])
				return lo * _cellWidth;
			return _cellWidth * (lo + (t - _shownStarts[lo]).Ticks / (double)(_shownEnds[lo] - _shownStarts[lo]).Ticks);
		}

		/// <summary>Whether a time lies in the shown part of a cell.</summary>
		internal bool Shows(DateTime t)
		{
			int cell = CellIndexOf(t);
			return cell >= 0 && _shownStarts[cell] <= t && t < _shownEnds[cell];
		}

		internal int ScreenX(double relX)
		{
			// Converts to screen pixels by subtracting the cells scrolled off. RelX values before
			// FirstCell land left of the body.
			return _body.Left + (int)Math.Round(relX) - FirstCell * _cellWidth;
		}

		internal Rectangle CellBounds(int cell, Rectangle area)
		{
			return new Rectangle(_body.Left + (cell - FirstCell) * _cellWidth, area.Top, _cellWidth, area.Height);
		}

		/// <summary>The index of the cell that contains a time, or of the next one after a hidden gap; -1 outside.</summary>
		internal int CellIndexOf(DateTime t)
		{
			// The division finds the cell by pixels. A time in the hidden end of cell i - 1 maps
			// to the left edge of cell i, so the check against _ends moves it back.
			if (t < _starts[0] || t >= RangeEnd)
				return -1;
			int i = Math.Max(0, Math.Min(_starts.Length - 1, (int)(RelX(t) / _cellWidth)));
			return i > 0 && t < _ends[i - 1] ? i - 1 : i;
		}

		internal int CellAt(int x)
		{
			// Points left of the body count as the cell before FirstCell. The result is clamped to
			// existing cells.
			int offset = x - _body.Left;
			int cell = FirstCell + (offset < 0 ? -1 : offset / _cellWidth);
			return Math.Max(0, Math.Min(_starts.Length - 1, cell));
		}

		internal DateTime TimeAt(int x, int cell)
		{
			// The position inside the cell, clamped to 0..1, is mapped onto the shown part.
			// Example: a click at the middle of an 8:00 to 18:00 cell gives 13:00.
			double fraction = Math.Max(0, Math.Min(1, (x - CellBounds(cell, _body).Left) / (double)_cellWidth));
			return _shownStarts[cell] + TimeSpan.FromTicks((long)((_shownEnds[cell] - _shownStarts[cell]).Ticks * fraction));
		}

		/// <summary>The snap unit (SnapUnit x SnapUnitCount, counted from the cell's unit) that contains a time.</summary>
		internal DateTime Snap(DateTime time, int cell, out DateTime end)
		{
			// Snapping is counted from the floor of the cell's start in the snap unit, not from
			// the range start.
			TimeUnit unit = Unit(_settings.SnapUnit);
			int count = Math.Max(1, _settings.SnapUnitCount);
			DateTime start = FloorUnit(_starts[cell], unit, FirstDay);
			// Fixed-length units floor by arithmetic. Example: 15-minute snapping in a cell that
			// starts at 9:00 maps 9:37 to 9:30 and sets end to 9:45. Months and years, whose
			// length varies, are stepped one at a time instead.
			if (unit <= TimeUnit.Week)
			{
				long length = UnitLength(unit).Ticks * count;
				start = start.AddTicks((time - start).Ticks / length * length);
			}
			else
			{
				while (AddUnits(start, unit, count) <= time)
					start = AddUnits(start, unit, count);
			}
			end = AddUnits(start, unit, count);
			return start;
		}

		public override DateTime GetFirstVisibleDate()
		{
			return _starts[FirstCell];
		}

		public override DateTime GetLastVisibleDate()
		{
			return _ends[LastVisibleCell];
		}

		/// <summary>
		/// The cells of a timeline that show: {start, end, left, right, index, label date, label left,
		/// label right};
		/// a text spans SpanCellCount cells when SpanTexts is on.
		/// </summary>
		private ArrayList TimelineCells(int timeline)
		{
			TimelineSettings settings = _timelines[timeline];
			// Labels are grouped by SpanCellCount: one label covers span consecutive units.
			int span = settings.SpanTexts == State.Enabled ? Math.Max(1, settings.SpanCellCount) : 1;
			ArrayList result = new ArrayList();
			// The bottom timeline is the cells themselves, so its entries are the visible cells,
			// each carrying its group's first cell for the label. The label's right edge is the
			// left edge of the cell after the group, clamped to the cell count.
			if (timeline == _timelines.Length - 1)
			{
				for (int i = FirstCell; i <= LastVisibleCell; i++)
				{
					int group = i - i % span, left = CellBounds(i, _body).Left;
					result.Add(new object[] { _starts[i], _ends[i], left, left + _cellWidth, i, _starts[group],
						CellBounds(group, _body).Left, CellBounds(Math.Min(group + span, _starts.Length), _body).Left });
				}
				return result;
			}
			// Upper timelines walk their own units from the floor of RangeStart, keeping those
			// that end after the first visible cell's start, until the last visible cell's end.
			// Positions go through RelX, so units over hidden days come out narrower. index counts
			// units from RangeStart, which keeps the span groups fixed while scrolling.
			TimeUnit unit = Unit(settings.Unit);
			int count = Math.Max(1, settings.UnitCount), index = 0;
			DateTime first = _starts[FirstCell], last = _ends[LastVisibleCell];
			for (DateTime s = FloorUnit(RangeStart, unit, FirstDay); s < last && index < MaxCells; index++)
			{
				DateTime e = AddUnits(s, unit, count);
				if (e > first)
				{
					// The group's first unit lies index % span units back. Example: span 3 and
					// index 7 go back one unit.
					DateTime groupStart = AddUnits(s, unit, -count * (index % span));
					result.Add(new object[] { s, e, ScreenX(RelX(s)), ScreenX(RelX(e)), index, groupStart,
						ScreenX(RelX(groupStart)), ScreenX(RelX(AddUnits(groupStart, unit, count * span))) });
				}
				s = e;
			}
			return result;
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Style style = _settings.Style;
			painter.DrawFrame(Bounds, style);
			// The corner above the header column gets a header frame only when that column exists.
			if (_corner.Width > 0 && _corner.Height > 0)
				painter.DrawHeaderFrame(_corner, style);
			for (int i = 0; i < _timelines.Length; i++)
				DrawTimeline(context, i);
			// Rows are clipped to the rows area so rows scrolled above it cannot paint over the
			// timelines.
			Region clip = context.Graphics.SetClip(_rowsArea);
			base.Draw(context);
			context.Graphics.RestoreClip(clip);
		}

		internal static Color LineColor(Style style)
		{
			return style == null || style.LineColor.IsEmpty ? System.Drawing.SystemColors.ControlDark : style.LineColor;
		}

		/// <summary>
		/// Draws a timeline: its labels (once per SpanCellCount cells when SpanTexts is on), ticks,
		/// sub ticks (bottom timeline) and the current time.
		/// </summary>
		private void DrawTimeline(DrawContext context, int timeline)
		{
			TimelineSettings settings = _timelines[timeline];
			Rectangle bounds = _timelineBounds[timeline];
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			Painter painter = context.Painter;
			GraphicsEx graphics = context.Graphics;
			Style style = settings.Style;
			Color line = LineColor(style);
			bool bottom = timeline == _timelines.Length - 1;
			painter.DrawFrame(bounds, style);
			Region clip = graphics.SetClip(bounds);
			ArrayList cells = TimelineCells(timeline);
			for (int i = 0; i < cells.Count; i++)
			{
				object[] c = (object[])cells[i];
				int left = (int)c[2], right = (int)c[3], index = (int)c[4];
				int span = settings.SpanTexts == State.Enabled ? Math.Max(1, settings.SpanCellCount) : 1;
				Rectangle cell = new Rectangle(left, bounds.Top, right - left, bounds.Height);
				DateTime start = (DateTime)c[0];
				string text = Calendar.FormatDate(start, settings.Format);
				// A label is drawn at each group start and also for the first visible entry. A
				// group that is partly scrolled off therefore still shows its label, clipped to
				// the timeline.
				if (i == 0 || index % span == 0)
				{
					Rectangle label = Rectangle.Intersect(Rectangle.FromLTRB((int)c[6], bounds.Top, (int)c[7], bounds.Bottom), bounds);
					painter.DrawHeaderText(Calendar.FormatDate((DateTime)c[5], settings.Format), label, style);
				}
				painter.CustomDraw(CustomDrawElements.Timeline, cell, style, text, start, null, null, index);
				if (settings.ShowTicks == State.Enabled)
					graphics.DrawLine(line, 1, left, bounds.Bottom - settings.TickSize, left, bounds.Bottom);
				if (bottom && _settings.ShowSubTicks == State.Enabled)
					DrawSubTicks(graphics, cell, index, line);
			}
			DateTime now = Calendar.CurrentTime;
			// The current-time line is drawn only when the time falls in a shown part of a cell.
			// An empty NowColor gives red.
			if (settings.ShowCurrentTime == State.Enabled && Shows(now))
			{
				int x = ScreenX(RelX(now));
				graphics.DrawLine(settings.NowColor.IsEmpty ? Color.Red : settings.NowColor, 2, x, bounds.Top, x, bounds.Bottom);
			}
			graphics.RestoreClip(clip);
		}

		/// <summary>Sub ticks at the snap positions inside a bottom cell, or at its middle when the snap unit is not shorter.</summary>
		private void DrawSubTicks(GraphicsEx graphics, Rectangle cell, int index, Color line)
		{
			int size = _settings.SubTickSize;
			// When one snap unit covers the whole shown part, a single tick marks the middle of
			// the cell.
			DateTime end, time = Snap(_shownStarts[index], index, out end);
			if (end >= _shownEnds[index])
			{
				int x = cell.Left + cell.Width / 2;
				graphics.DrawLine(line, 1, x, cell.Bottom - size, x, cell.Bottom);
				return;
			}
			// Otherwise a tick goes at every snap boundary after the first, up to the end of the
			// shown part; Snap of a boundary returns the next boundary in end. Example: a 9:00
			// hour with 15-minute snaps gets ticks at 9:15, 9:30 and 9:45.
			for (time = end; time < _shownEnds[index]; Snap(time, index, out end), time = end)
			{
				int x = ScreenX(RelX(time));
				graphics.DrawLine(line, 1, x, cell.Bottom - size, x, cell.Bottom);
			}
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			for (int i = 0; i < _timelines.Length; i++)
			{
				// A point in a timeline is handled by that timeline alone. The method returns
				// after it even when no unit contains the point.
				if (!_timelineBounds[i].Contains(point))
					continue;
				foreach (object[] c in TimelineCells(i))
				{
					Rectangle cell = Rectangle.FromLTRB((int)c[2], _timelineBounds[i].Top, (int)c[3], _timelineBounds[i].Bottom);
					if (cell.Contains(point))
					{
						info.SetCell(this, _elements[i], (DateTime)c[0], (DateTime)c[1], cell);
						info.Index = (int)c[4];
					}
				}
				return;
			}
			if (_rowsArea.Contains(point))
				base.HitTest(point, info);
		}

		public override Rectangle GetElementRectangle(CalendarElement element, int index)
		{
			int timeline = Array.IndexOf(_elements, element);
			return timeline >= 0 ? _timelineBounds[timeline] : base.GetElementRectangle(element, index);
		}

		/// <summary>A left click on a row header expands or collapses the row (ExpandableRows).</summary>
		internal override void OnClick(HitTestInfo info, MouseButtons button)
		{
			// Only a left click on a row header toggles the row, with ExpandableRows on and a
			// resource set by the row's hit test.
			if (info.Element != CalendarElement.RowHeader || button != MouseButtons.Left || info.Resource == null ||
				_settings.ExpandableRows != State.Enabled)
				return;
			if (Calendar.IsRowCollapsed(info.Resource))
				Calendar.ExpandResourceRow(info.Resource);
			else
				Calendar.CollapseResourceRow(info.Resource);
		}

		/// <summary>Scrolls to the cells of the date (to the item's end if it fits) and to the row of the resource or item.</summary>
		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			int cell = CellIndexOf(date);
			if (cell < 0)
				return false;
			// The item's last cell uses its end minus one tick, so an end exactly on a cell
			// boundary does not pull in the next cell. If the item is longer than the visible
			// cells, only its start is brought into view.
			int last = item != null ? CellIndexOf(item.EndTime > item.StartTime ? item.EndTime.AddTicks(-1) : item.EndTime) : cell;
			if (last < cell || last - cell >= _visibleCells)
				last = cell;
			// Scrolls right just far enough for the last cell, then left if the start cell is
			// before the view, in whole steps. Example: step 1, 10 visible cells, position 0 and
			// last cell 14 give (14 - 10 + 1) / 1 = 5.
			int h = ScrollPosition.X;
			if (last >= h * _step + _visibleCells)
				h = (last - _visibleCells + _step) / _step;
			if (cell < h * _step)
				h = cell / _step;
			int v = ScrollPosition.Y, row = -1;
			// Without a resource, the row is the first reference the item belongs to under the
			// calendar's grouping.
			for (int i = 0; i < Children.Count && row < 0; i++)
			{
				Resource reference = ((ResourceRowCell)Children[i]).Reference;
				if (resource != null ? reference == resource : item != null && ItemChecker.BelongsTo(item, Calendar.RealGroupType, reference))
					row = i;
			}
			if (row >= 0)
			{
				// A row above the view becomes the top row. For a row below, the top advances
				// until the rows from the top through that row fit in the body height, or until
				// the row itself is at the top.
				if (row < v)
					v = row;
				for (int used = int.MaxValue; v < row; v++)
				{
					used = 0;
					for (int i = v; i <= row; i++)
						used += ((ResourceRowCell)Children[i]).Height;
					if (used <= _body.Height)
						break;
				}
			}
			Calendar.SetScrollPosition(h, v);
			return true;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitResourceViewCell(this);
		}
	}

	/// <summary>
	/// A row of the Resource view: the header of its reference (a column on the left, or a band
	/// across the row with GroupRowHeader) and the cells with the reference's items in lanes.
	/// </summary>
	internal class ResourceRowCell : Cell
	{
		private ResourceViewCell _owner;
		private Resource _reference;
		/// <summary>
		/// _lanes is 0 for a collapsed row, and _height is set by the owner's Rebuild.
		/// </summary>
		private int _index, _lanes, _height;
		private SortedList _items;
		private Rectangle _header, _area;

		public ResourceRowCell(Calendar calendar, ResourceViewCell owner, Resource reference, int index)
			: base(calendar, owner)
		{
			_owner = owner;
			_reference = reference;
			_index = index;
			// Rows cover the view's whole cell range, not only the visible cells, so item lanes do
			// not change with scrolling.
			_date = owner.RangeStart;
			_endDate = owner.RangeEnd;
		}

		public Resource Reference { get { return _reference; } }
		public int Lanes { get { return _lanes; } }
		public int Height { get { return _height; } set { _height = value; } }

		public bool Collapsed
		{
			get { return _owner.Settings.ExpandableRows == State.Enabled && Calendar.IsRowCollapsed(_reference); }
		}

		public override void Rebuild()
		{
			// Counting lanes lays the items out the same way drawing does, so the height the owner
			// gives the row matches the lanes drawn.
			_items = Calendar.GetItems(_date, _endDate, _reference);
			_lanes = Collapsed ? 0 : new ResourceItemProcessor(Calendar, _items).CountLanes(_owner);
		}

		public override void UpdateBounds()
		{
			Rectangle b = Bounds;
			int group = _owner.GroupHeaderSize;
			// With a group band, the header runs across the top of the row, at most the row's
			// height. Otherwise it is the owner's header column, which may be 0 wide.
			// Math.Sign(group) moves the area below the band only when a band exists.
			_header = group > 0 ? new Rectangle(b.Left, b.Top, b.Width, Math.Min(group, b.Height)) :
				new Rectangle(b.Left, b.Top, _owner.HeaderWidth, b.Height);
			_area = Rectangle.FromLTRB(_owner.Body.Left, b.Top + _header.Height * Math.Sign(group), b.Right, b.Bottom);
		}

		public override Rectangle HeaderBounds { get { return _header; } }

		public override Rectangle ContentsBounds { get { return _area; } }

		public override Orientation Orientation { get { return Orientation.Vertical; } }

		private Rectangle ItemsArea
		{
			// A collapsed row has no items area, so drawing, hit testing and item lookup all skip
			// its items.
			get { return Collapsed ? Rectangle.Empty : _area; }
		}

		private static void Fill(GraphicsEx graphics, Rectangle r, Style style)
		{
			if (style.Brush != null)
				graphics.FillRectangle(style.Brush, r);
			else
				graphics.FillRectangle(style.FillColor, r);
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			GraphicsEx graphics = context.Graphics;
			ResourceViewSettings settings = _owner.Settings;
			Style style = settings.Style;
			Color line = ResourceViewCell.LineColor(style);
			// Cells and items are clipped to the part of the row inside the body, which leaves the
			// header column and the timelines untouched.
			Region clip = graphics.SetClip(Rectangle.Intersect(_area, _owner.Body));
			bool allowSelect, allowItems;
			for (int i = _owner.FirstCell; i <= _owner.LastVisibleCell && _area.Height > 0; i++)
			{
				Rectangle cell = _owner.CellBounds(i, _area);
				DateTime start = _owner.CellStart(i);
				// Each cell's style comes from GetDayStyle, starting from the weekend style for
				// weekend cells. The allow flags it returns are not used for drawing.
				Style cellStyle = Calendar.GetDayStyle(start, _owner.IsWeekend(i) ? settings.WeekendStyle : style,
					false, out allowSelect, out allowItems);
				Fill(graphics, cell, cellStyle);
				painter.CustomDraw(CustomDrawElements.Cell, cell, cellStyle, null, start, null, _reference, i);
				if (settings.InnerGridStyle == LineStyle.Solid)
					graphics.DrawLine(line, 1, cell.Left, cell.Top, cell.Left, cell.Bottom);
			}
			// This row's selected ranges are filled across their time span, after the cells and
			// under the items.
			foreach (DateRange range in Calendar.Selection.Ranges)
			{
				if (!Calendar.IsSelected(range.Start, range.End, _reference))
					continue;
				int left = _owner.ScreenX(_owner.RelX(range.Start)), right = _owner.ScreenX(_owner.RelX(range.End));
				Fill(graphics, new Rectangle(left, _area.Top, right - left, _area.Height), Calendar.Selection.SelectedElementsStyle);
			}
			if (!ItemsArea.IsEmpty)
				new ResourceItemPainter(graphics, Calendar, _items, painter, _owner).Process(_owner, ItemsArea);
			// The header is drawn after the clip is restored, since it lies outside the body.
			graphics.RestoreClip(clip);

			string name = Calendar.GetReferenceName(_reference);
			if (_header.Width > 0 && _header.Height > 0)
			{
				painter.DrawHeaderFrame(_header, style);
				Rectangle text = _header;
				if (settings.ExpandableRows == State.Enabled)
				{
					// The expand box is 9 pixels square, 3 pixels from the left, centred in the
					// top 40 pixels of the header. It shows a minus when expanded, and a vertical
					// stroke turns it into a plus when collapsed. The name moves to the right of
					// the box.
					Rectangle box = new Rectangle(_header.Left + 3, _header.Top + Math.Max(0, (Math.Min(_header.Height, 40) - 9) / 2), 9, 9);
					using (Pen pen = new Pen(GlyphColor(style)))
						graphics.DrawRectangle(pen, box);
					graphics.DrawLine(GlyphColor(style), 1, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
					if (Collapsed)
						graphics.DrawLine(GlyphColor(style), 1, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
					text = Rectangle.FromLTRB(box.Right + 2, _header.Top, _header.Right, _header.Bottom);
				}
				painter.DrawHeaderText(name, text, style);
				painter.CustomDraw(CustomDrawElements.ReferenceHeader, _header, style, name, _date, null, _reference, _index);
			}
			// The grid line is the row's last pixel row, across its full width.
			if (settings.GridStyle == LineStyle.Solid)
				graphics.DrawLine(line, 1, Bounds.Left, Bounds.Bottom - 1, Bounds.Right, Bounds.Bottom - 1);
		}

		private static Color GlyphColor(Style style)
		{
			Color color = style.HeaderTextColor.IsEmpty ? style.TextColor : style.HeaderTextColor;
			return color.IsEmpty ? System.Drawing.SystemColors.ControlText : color;
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			// The resource is set before any test, so a point anywhere in the row reports it, even
			// outside the header and the cells.
			info.Resource = _reference;
			if (_header.Contains(point))
			{
				DateTime date = _owner.GetFirstVisibleDate();
				info.SetCell(this, CalendarElement.RowHeader, date, date, _header);
				info.Index = _index;
				return;
			}
			if (!_area.Contains(point) || !_owner.Body.Contains(point))
				return;
			int cell = _owner.CellAt(point.X);
			// A cell hit reports the snap unit under the point rather than the whole cell.
			// AllowSelect and AllowItems come from GetDayStyle for that time, and the item tester
			// may then refine the info.
			DateTime end, start = _owner.Snap(_owner.TimeAt(point.X, cell), cell, out end);
			info.SetCell(this, CalendarElement.Cell, start, end, _owner.CellBounds(cell, _area));
			info.Index = cell;
			bool allowSelect, allowItems;
			Calendar.GetDayStyle(start, null, false, out allowSelect, out allowItems);
			info.AllowSelect = allowSelect;
			info.AllowItems = allowItems;
			if (!ItemsArea.IsEmpty)
				new ResourceItemTester(Calendar, _items, point, info).Process(_owner, ItemsArea);
		}

		public override Rectangle GetElementRectangle(CalendarElement element, int index)
		{
			return element == CalendarElement.RowHeader && index == _index ? _header : Rectangle.Empty;
		}

		public override Rectangle GetItemRectangle(Item item)
		{
			if (ItemsArea.IsEmpty)
				return Rectangle.Empty;
			// The collector stops at the item and keeps its rectangle; if the item is not laid
			// out, the bounds stay empty and so does the result. The rectangle is cut to the part
			// of the row inside the body.
			ResourceItemCollector finder = new ResourceItemCollector(Calendar, _items, null, item);
			finder.Process(_owner, ItemsArea);
			return Rectangle.Intersect(finder.Bounds, Rectangle.Intersect(_area, _owner.Body));
		}

		public override void GetVisibleItems(ItemCollection result)
		{
			if (!ItemsArea.IsEmpty)
				new ResourceItemCollector(Calendar, _items, result, null).Process(_owner, ItemsArea);
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitResourceRowCell(this);
		}
	}

	/// <summary>
	/// Lays out the items of a resource row proportionally to time, overlapping ones (after
	/// ResourceLengthMethod and MinItemSize widen them) in separate lanes, and hands each one to
	/// ProcessItem with the pixel length of its duration.
	/// </summary>
	internal class ResourceItemProcessor
	{
		private Calendar _calendar;
		private SortedList _items;

		public ResourceItemProcessor(Calendar calendar, SortedList items)
		{
			_calendar = calendar;
			_items = items;
		}

		public Calendar Calendar
		{
			get { return _calendar; }
		}

		/// <summary>Handles one laid-out item; returning false stops the processing.</summary>
		protected virtual bool ProcessItem(Item item, Rectangle itemRect, int lengthInPixels, int pass, int lane)
		{
			return true;
		}

		/// <summary>Whether selected items come after the others (drawing) or before them (hit testing).</summary>
		protected virtual bool ProcessSelectedLast
		{
			get { return true; }
		}

		/// <summary>
		/// The items in lanes: {item, left (RelX), width, duration length, lane}; the expanded item
		/// (ExpandActiveItemOn) keeps its lane, so the row keeps its height, but gets lane -1: the
		/// whole row.
		/// </summary>
		private ArrayList Arrange(ResourceViewCell view, out int lanes)
		{
			ResourceViewSettings settings = view.Settings;
			Item expanded = _calendar.GetExpandedItem(settings.ExpandActiveItemOn);
			ArrayList sorted = new ArrayList(_items.Keys), laneEnds = new ArrayList(), result = new ArrayList();
			// Sorting with ItemStartTimeComparer before packing lets each item take the first lane
			// that is free at its left edge.
			sorted.Sort(new ItemStartTimeComparer());
			foreach (Item item in sorted)
			{
				double x1 = view.RelX(item.StartTime), x2 = view.RelX(item.EndTime);
				// Hidden items and items with no width are skipped. The exception is a zero-length
				// item whose time lies in a shown part; it goes on and gets the minimum width.
				if (!item.Visible || x2 <= x1 && !(item.StartTime == item.EndTime && view.Shows(item.StartTime)))
					continue;
				// length is the pixel length of the duration. width may grow past it: to
				// MinResourceLength, or to the header text width plus 6, and in every case to
				// MinItemSize, which is at least 1.
				int left = (int)Math.Round(x1), length = (int)Math.Round(x2) - left, width = length;
				if (settings.ResourceLengthMethod == ResourceLengthMethod.MinimumFixed)
					width = Math.Max(width, settings.MinResourceLength);
				else if (settings.ResourceLengthMethod == ResourceLengthMethod.MinimumAuto)
					width = Math.Max(width, TextRenderer.MeasureText(item.HeaderText,
						view.HeaderFont(_calendar.GetItemStyle(item, false))).Width + 6);
				width = Math.Max(width, Math.Max(1, settings.MinItemSize));
				int lane = 0;
				// Greedy packing: laneEnds holds each lane's rightmost pixel, and the first lane
				// whose end is at or left of this item's left takes the item; otherwise a new lane
				// opens. Example: A at 0-50, B at 30-80 and C at 60-90 go to lanes 0, 1 and 0.
				while (lane < laneEnds.Count && (int)laneEnds[lane] > left)
					lane++;
				if (lane == laneEnds.Count)
					laneEnds.Add(left + width);
				else
					laneEnds[lane] = left + width;
				// The widened width is what occupies the lane, so widened items can push their
				// neighbours into new lanes. The expanded item still takes a lane here, which
				// keeps the lane count.
				result.Add(new object[] { item, left, width, length, item == expanded ? -1 : lane });
			}
			lanes = laneEnds.Count;
			return result;
		}

		internal int CountLanes(ResourceViewCell view)
		{
			int lanes;
			Arrange(view, out lanes);
			return lanes;
		}

		/// <summary>
		/// Hands the items that show in the area (the row's cells) to ProcessItem, in lanes of
		/// LaneSize (with ViewStyle General the lanes share the area); false if stopped.
		/// </summary>
		public bool Process(ResourceViewCell view, Rectangle area)
		{
			int lanes;
			ArrayList laid = Arrange(view, out lanes);
			// The General style divides the area among the lanes, while the others use the fixed
			// LaneSize; either way a lane is at least 3 pixels. Example: a 62-pixel area with 3
			// lanes gives 20.
			int laneSize = view.Settings.ViewStyle == ResourceViewStyle.General ?
				(area.Height - 2) / Math.Max(1, lanes) : view.Settings.LaneSize;
			laneSize = Math.Max(3, laneSize);
			// Two passes separate selected from unselected items. With ProcessSelectedLast true,
			// selected items come in pass 1 and are therefore drawn over the others.
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (object[] entry in laid)
				{
					Item item = (Item)entry[0];
					if (_calendar.ItemSelection.Contains(item) != (ProcessSelectedLast == (pass == 1)))
						continue;
					int lane = (int)entry[4];
					// Each item is inset 1 pixel at the top and 2 pixels in height within its
					// lane. The expanded item, at lane -1, spans the whole area height from the
					// area's top.
					Rectangle r = new Rectangle(view.ScreenX((int)entry[1]), area.Top + 1 + Math.Max(0, lane) * laneSize,
						(int)entry[2], (lane < 0 ? area.Height : laneSize) - 2);
					// Items lying wholly left or right of the area are not handed on.
					if (r.Right < area.Left || r.Left > area.Right)
						continue;
					if (!ProcessItem(item, r, (int)entry[3], pass, lane))
						return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Draws the items of a resource row; with ShowResourceDuration a bar under each item
	/// marks the length of its duration.
	/// </summary>
	internal class ResourceItemPainter : ResourceItemProcessor
	{
		private GraphicsEx _graphics;
		private Painter _painter;
		private ResourceViewCell _view;

		public ResourceItemPainter(GraphicsEx graphics, Calendar calendar, SortedList items, Painter painter,
			ResourceViewCell view) : base(calendar, items)
		{
			_graphics = graphics;
			_painter = painter;
			_view = view;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect, int lengthInPixels, int pass, int lane)
		{
			// Selected items are drawn with the selected item style.
			Style style = Calendar.GetItemStyle(item, Calendar.ItemSelection.Contains(item));
			Region clip = _graphics.SetClip(itemRect);
			// The two comparisons tell whether the item begins and ends inside the view's range.
			_painter.DrawItem(new ItemDrawContext(Calendar, item, _graphics, itemRect, style, item.AllDayEvent, true,
				item.StartTime >= _view.RangeStart, item.EndTime <= _view.RangeEnd, false));
			// The duration bar uses the item's true pixel length, so it shows how much of a
			// widened item the duration fills. It sits in the bottom 3 pixels and is at least 1
			// pixel wide.
			if (_view.Settings.ShowResourceDuration == State.Enabled)
				_graphics.FillRectangle(ResourceViewCell.LineColor(style), new Rectangle(itemRect.Left,
					itemRect.Bottom - 3, Math.Max(1, lengthInPixels), 3));
			_graphics.RestoreClip(clip);
			return true;
		}
	}

	/// <summary>
	/// Collects the items a resource row shows, and finds the bounds of one item.
	/// </summary>
	internal class ResourceItemCollector : ResourceItemProcessor
	{
		private ItemCollection _result;
		private Item _item;
		private Rectangle _bounds;

		public ResourceItemCollector(Calendar calendar, SortedList items, ItemCollection result, Item item)
			: base(calendar, items)
		{
			_result = result;
			_item = item;
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect, int lengthInPixels, int pass, int lane)
		{
			// When collecting, each item handed on is added to the result once.
			if (_result != null && !_result.Contains(item))
				_result.Add(item);
			// Returning false on the target item stops Process, so its rectangle is the one kept.
			// With no target, processing always runs to the end.
			if (item != _item)
				return true;
			_bounds = itemRect;
			return false;
		}
	}
}
