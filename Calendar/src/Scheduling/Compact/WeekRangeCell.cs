// The WeekRange view: week rows of day cells with the schedule's items, one column of weeks
// per reference when the view is grouped.
using System;
using System.Collections;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The root of the WeekRange view: the title header and, for each reference (VisibleColumns
	/// at a time), a reference header, the day names and the weeks from the week of
	/// Calendar.Date to that of Calendar.EndDate, VisibleRows at a time (one week per page in the
	/// SingleWeek style, its days in two columns). The root draws and hit-tests the days itself.
	/// </summary>
	/// <remarks>
	/// A week row holds seven days in slots; with GroupWeekends the rows start on the day after
	/// the weekend, so the two weekend days end the row and share its last slot, one above the
	/// other.
	/// </remarks>
	internal class WeekRangeCell : Cell
	{
		private WeekRangeSettings _settings;
		/// <summary>
		/// True in the SingleWeek style, where only the row at FirstRow is shown.
		/// </summary>
		private bool _single;
		private bool _groupWeekends;
		/// <summary>
		/// One column per entry. Entries are cast to Resource and may be null, which EnsureVisible
		/// accepts as the target column.
		/// </summary>
		private IList _references;
		/// <summary>
		/// The first day of the first week row, on or before Calendar.Date.
		/// </summary>
		private DateTime _first;
		private int _rows;
		/// <summary>
		/// Item lists per reference column and week row. Items fills them when first needed, and
		/// Rebuild drops them all by allocating a new array.
		/// </summary>
		private SortedList[,] _items;
		private Rectangle _title;
		private Rectangle _body;

		public WeekRangeCell(Calendar calendar) : base(calendar, null)
		{
			_settings = calendar.WeekRangeSettings;
			_single = _settings.ViewStyle == WeekRangeViewStyle.SingleWeek;
			_groupWeekends = _settings.GroupWeekends == State.Enabled;
		}

		private int Slots
		{
			get { return _groupWeekends ? 6 : 7; }
		}

		private int SlotOf(int day)
		{
			// Days are offsets 0 to 6 from the row start. With GroupWeekends, days 5 and 6 are the
			// weekend and both map to slot 5.
			return _groupWeekends ? Math.Min(day, 5) : day;
		}

		private bool Has(WeekRangeHeaderStyle style)
		{
			// HeaderStyle is a set of flags, and each header is shown when its flag is set.
			return (_settings.HeaderStyle & style) != 0;
		}

		private int TitleHeight
		{
			get { return Has(WeekRangeHeaderStyle.Title) ? _settings.TimePeriodHeaderHeight : 0; }
		}

		private int ReferenceHeight
		{
			get { return Calendar.RealGroupType != GroupType.None && Has(WeekRangeHeaderStyle.Reference) ? _settings.ReferenceHeaderHeight : 0; }
		}

		private int DayNamesHeight
		{
			// SingleWeek has no day-name row; each day's header shows its name instead.
			get { return !_single && _settings.ShowDayOfWeek == State.Enabled ? _settings.DayNamesHeaderHeight : 0; }
		}

		private int FirstRow
		{
			// The vertical scroll position counts week rows, and the horizontal one counts
			// reference columns.
			get { return ScrollPosition.Y; }
		}

		/// <summary>The first day of the week row.</summary>
		internal DateTime RowStart(int row)
		{
			return _first.AddDays(7 * row);
		}

		public override void Rebuild()
		{
			_references = Calendar.GetViewReferences();
			DateTime date = Calendar.Date.Date;
			// The row starts two days after FirstWeekendDay, so the weekend becomes days 5 and 6;
			// e.g. Saturday (6) gives (6 + 2) % 7 = 1, Monday.
			DayOfWeek firstDay = _groupWeekends ? (DayOfWeek)(((int)Calendar.FirstWeekendDay + 2) % 7) :
				Calendar.DateTimeFormat.FirstDayOfWeek;
			// Steps back to the latest firstDay on or before date, and the + 7 keeps the remainder
			// non-negative; e.g. a Wednesday (3) with Monday (1) first gives (3 - 1 + 7) % 7 = 2
			// days back.
			_first = date.AddDays(-(((int)date.DayOfWeek - (int)firstDay + 7) % 7));
			// An EndDate before Date counts as Date, so at least one week is covered.
			DateTime end = Calendar.EndDate.Date < date ? date : Calendar.EndDate.Date;
			// Enough rows to reach the week of end, but never fewer than VisibleRows (one in
			// SingleWeek); e.g. _first on the 1st and end on the 20th gives 19 / 7 + 1 = 3 rows.
			_rows = Math.Max(_single ? 1 : _settings.VisibleRows, (end - _first).Days / 7 + 1);
			_items = new SortedList[_references.Count, _rows];
			_settings.SetNumberOfDays(7 * _rows);
		}

		public override void UpdateBounds()
		{
			Rectangle inner = Deflate(Bounds, _settings.Margin);
			// The title strip is clipped to the inner height, and the body takes everything below
			// it.
			_title = new Rectangle(inner.X, inner.Y, inner.Width, Math.Min(TitleHeight, inner.Height));
			_body = Rectangle.FromLTRB(inner.Left, _title.Bottom, inner.Right, inner.Bottom);
		}

		internal static Rectangle Deflate(Rectangle r, int margin)
		{
			// Width and height are clamped at zero, so a margin wider than the rectangle gives an
			// empty rectangle instead of a negative one.
			return new Rectangle(r.X + margin, r.Y + margin, Math.Max(0, r.Width - 2 * margin), Math.Max(0, r.Height - 2 * margin));
		}

		/// <summary>The position and size of part index of count parts of a length, gap apart.</summary>
		internal static void Split(int start, int length, int gap, int count, int index, out int pos, out int size)
		{
			// Cuts length plus one extra gap into count shares by integer division and takes a gap
			// off each share, so the parts tile the length with gaps between them. E.g. start 0,
			// length 100, gap 5, count 3: the parts start at 0, 35 and 70, each 30 wide, and the
			// last one ends at 100.
			pos = start + (length + gap) * index / count;
			size = Math.Max(0, start + (length + gap) * (index + 1) / count - gap - pos);
		}

		public override int RowCount
		{
			get { return _rows; }
		}

		public override int VisibleRowCount
		{
			get { return _single ? 1 : Math.Min(_settings.VisibleRows, _rows); }
		}

		public override int ColumnCount
		{
			get { return _references.Count; }
		}

		public override int VisibleColumnCount
		{
			// Kept at least 1 even with no references, so the Split calls that divide by it get a
			// nonzero count.
			get { return Math.Max(1, Math.Min(_settings.VisibleColumns, _references.Count)); }
		}

		public override Rectangle HeaderBounds
		{
			get { return _title; }
		}

		public override Rectangle ContentsBounds
		{
			get { return Rectangle.FromLTRB(_body.Left, _body.Top + ReferenceHeight + DayNamesHeight, _body.Right, _body.Bottom); }
		}

		/// <summary>The bounds of a reference's column, empty when it is scrolled out.</summary>
		private Rectangle Column(int col)
		{
			// index is the column's place among the visible columns after horizontal scrolling.
			int index = col - ScrollPosition.X, x, w;
			if (index < 0 || index >= VisibleColumnCount)
				return Rectangle.Empty;
			Split(_body.Left, _body.Width, _settings.DayDistance, VisibleColumnCount, index, out x, out w);
			return new Rectangle(x, _body.Top, w, _body.Height);
		}

		private Rectangle Grid(Rectangle column)
		{
			// The grid lies below the reference header and the day-name row. Its top is capped at
			// the column bottom, so a short column gives an empty grid instead of an inverted one.
			int top = Math.Min(column.Bottom, column.Top + ReferenceHeight + DayNamesHeight);
			return Rectangle.FromLTRB(column.Left, top, column.Right, column.Bottom);
		}

		/// <summary>
		/// The bounds of a day of a week row in a column, of its header and of its item area;
		/// false when the day is not shown.
		/// </summary>
		private bool GetDay(Rectangle grid, int row, int day, out Rectangle cell, out Rectangle header, out Rectangle items)
		{
			cell = header = items = Rectangle.Empty;
			int gap = _settings.DayDistance, slot = SlotOf(day), x, y, w, h;
			if (_single)
			{
				if (row != FirstRow)
					return false;
				// Slots run down the left column, then down the right. With 7 slots, half is 4, so
				// slots 0 to 3 go left and 4 to 6 go right; with 6 slots each column holds 3.
				int half = (Slots + 1) / 2;
				Split(grid.Left, grid.Width, gap, 2, slot / half, out x, out w);
				Split(grid.Top, grid.Height, gap, half, slot % half, out y, out h);
			}
			else
			{
				if (row < FirstRow || row >= FirstRow + VisibleRowCount)
					return false;
				Split(grid.Left, grid.Width, gap, Slots, slot, out x, out w);
				Split(grid.Top, grid.Height, gap, VisibleRowCount, row - FirstRow, out y, out h);
			}
			// The shared weekend slot is cut in height: day 5 takes the upper part and day 6 the
			// lower.
			if (_groupWeekends && slot == 5)
				Split(y, h, gap, 2, day - 5, out y, out h);
			cell = new Rectangle(x, y, w, h);
			CellSettings settings = _settings.DaySettings;
			Rectangle rest = cell;
			// The header size is capped at the cell's width or height, so it never overruns a
			// small cell. With any other HeaderPosition, the header stays empty and the whole cell
			// holds items.
			int size = Math.Max(0, settings.HeaderSize), hw = Math.Min(size, w), hh = Math.Min(size, h);
			switch (settings.HeaderPosition)
			{
				case Position.Top:
					header = new Rectangle(x, y, w, hh);
					rest = Rectangle.FromLTRB(x, y + hh, cell.Right, cell.Bottom);
					break;
				case Position.Bottom:
					header = new Rectangle(x, cell.Bottom - hh, w, hh);
					rest.Height -= hh;
					break;
				case Position.Left:
					header = new Rectangle(x, y, hw, h);
					rest = Rectangle.FromLTRB(x + hw, y, cell.Right, cell.Bottom);
					break;
				case Position.Right:
					header = new Rectangle(cell.Right - hw, y, hw, h);
					rest.Width -= hw;
					break;
			}
			items = Deflate(rest, settings.Margin);
			return true;
		}

		/// <summary>The items of a week row of a reference, collected when first needed.</summary>
		private SortedList Items(int col, int row)
		{
			// Covers the row start up to the next row start.
			if (_items[col, row] == null)
				_items[col, row] = Calendar.GetItems(RowStart(row), RowStart(row + 1), (Resource)_references[col]);
			return _items[col, row];
		}

		/// <summary>
		/// Lays the items of a week row out over its shown days, in runs of days that lie side
		/// by side; false if the processor stopped.
		/// </summary>
		private bool ProcessRow(Rectangle grid, int row, ItemProcessor processor)
		{
			// These lists gather a run of consecutive shown days whose item areas share a top and
			// move rightward, and each finished run goes to the processor in one call.
			ArrayList starts = new ArrayList(), ends = new ArrayList(), bounds = new ArrayList();
			Rectangle cell, header, items = Rectangle.Empty;
			// The loop goes on to 8; day 7 is never shown, and that last pass hands over the final
			// run.
			for (int day = 0; day <= 7; day++)
			{
				bool shown = day < 7 && GetDay(grid, row, day, out cell, out header, out items);
				// A run breaks at a hidden day, at a day on another line, or at one not to the
				// right of the last. Because of this, the stacked weekend days and each SingleWeek
				// day form runs of their own.
				if (bounds.Count > 0 && (!shown || items.Top != ((Rectangle)bounds[bounds.Count - 1]).Top ||
					items.Left <= ((Rectangle)bounds[bounds.Count - 1]).Left))
				{
					// When ProcessCells returns false, the rest of the row is abandoned.
					if (!processor.ProcessCells((DateTime[])starts.ToArray(typeof(DateTime)),
						(DateTime[])ends.ToArray(typeof(DateTime)), (Rectangle[])bounds.ToArray(typeof(Rectangle))))
						return false;
					starts.Clear();
					ends.Clear();
					bounds.Clear();
				}
				if (!shown)
					continue;
				starts.Add(RowStart(row).AddDays(day));
				ends.Add(RowStart(row).AddDays(day + 1));
				bounds.Add(items);
			}
			return true;
		}

		/// <summary>The name of a day in DayOfWeekFormat.</summary>
		internal static string DayName(Calendar calendar, DayOfWeek day, DayOfWeekFormat format)
		{
			System.Globalization.DateTimeFormatInfo info = calendar.DateTimeFormat;
			switch (format)
			{
				case DayOfWeekFormat.Full: return info.GetDayName(day);
				case DayOfWeekFormat.Shortest: return info.GetShortestDayName(day);
				case DayOfWeekFormat.FirstLetter: return info.GetDayName(day).Substring(0, 1);
			}
			// Any other format gives the abbreviated name.
			return info.GetAbbreviatedDayName(day);
		}

		private string SlotName(int slot)
		{
			// Slot numbers equal day offsets from _first. With GroupWeekends, slot 5 names the
			// first weekend day, followed by the separator and day 6's name.
			string name = DayName(Calendar, _first.AddDays(slot).DayOfWeek, _settings.DayOfWeekFormat);
			if (_groupWeekends && slot == 5)
				name += _settings.GroupWeekendsTitleSeparator + DayName(Calendar, _first.AddDays(6).DayOfWeek, _settings.DayOfWeekFormat);
			return name;
		}

		private string TitleText
		{
			get
			{
				string first = Calendar.FormatDate(GetFirstVisibleDate(), _settings.TitleFormat);
				// The last visible date is exclusive, so one day is taken off. When both ends
				// format alike, only one is shown.
				string last = Calendar.FormatDate(GetLastVisibleDate().AddDays(-1), _settings.TitleFormat);
				return first == last ? first : first + _settings.TitleSeparator + last;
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
				painter.CustomDraw(CustomDrawElements.Header, _title, style, text, GetFirstVisibleDate(), null, null, 0);
			}
			for (int col = 0; col < _references.Count; col++)
			{
				Rectangle column = Column(col);
				// Columns scrolled out of view have empty bounds and are skipped.
				if (column.Width <= 0 || column.Height <= 0)
					continue;
				Resource reference = (Resource)_references[col];
				Rectangle r = new Rectangle(column.X, column.Y, column.Width, Math.Min(ReferenceHeight, column.Height));
				if (r.Height > 0)
				{
					string name = Calendar.GetReferenceName(reference);
					painter.DrawHeaderFrame(r, style);
					painter.DrawHeaderText(name, r, style);
					painter.CustomDraw(CustomDrawElements.ReferenceHeader, r, style, name, GetFirstVisibleDate(), null, reference, col);
				}
				Rectangle grid = Grid(column);
				// Day names follow the slots of _first's week, because every row shares them.
				for (int slot = 0; slot < Slots && DayNamesHeight > 0; slot++)
				{
					Rectangle names = DayNamesRect(grid, slot);
					painter.DrawHeaderFrame(names, style);
					painter.DrawHeaderText(SlotName(slot), names, style);
				}
				// Clipping to the grid keeps days and items off the headers above.
				Region clip = context.Graphics.SetClip(grid);
				for (int row = FirstRow; row < Math.Min(_rows, FirstRow + VisibleRowCount); row++)
				{
					for (int day = 0; day < 7; day++)
						DrawDay(context, grid, row, day, reference);
					// Items are painted after all the days of the row, so they lie on top of the
					// day cells.
					ProcessRow(grid, row, new ItemPainter(context.Graphics, Calendar, Items(col, row), painter,
						Orientation.Vertical, TimeUnit.Day));
				}
				context.Graphics.RestoreClip(clip);
			}
		}

		private Rectangle DayNamesRect(Rectangle grid, int slot)
		{
			int x, w;
			Split(grid.Left, grid.Width, _settings.DayDistance, Slots, slot, out x, out w);
			return new Rectangle(x, grid.Top - DayNamesHeight, w, DayNamesHeight);
		}

		private void DrawDay(DrawContext context, Rectangle grid, int row, int day, Resource reference)
		{
			Rectangle cell, header, items;
			if (!GetDay(grid, row, day, out cell, out header, out items))
				return;
			Painter painter = context.Painter;
			CellSettings settings = _settings.DaySettings;
			DateTime date = RowStart(row).AddDays(day);
			bool allowSelect, allowItems;
			Style style = Calendar.GetDayStyle(date, settings.Style, true, out allowSelect, out allowItems);
			bool selected = Calendar.IsSelected(date, date.AddDays(1), reference);
			// Only an unselected day in the plain day style counts as plain, and only plain days
			// get the month brush.
			bool plain = style == settings.Style && !selected;
			if (selected)
				style = Calendar.Selection.SelectedElementsStyle;
			painter.DrawFrame(cell, style);
			// Brushes alternate by month number; e.g. January (1) takes OddMonthsBrush.
			MindFusion.Drawing.Brush month = date.Month % 2 == 1 ? _settings.OddMonthsBrush : _settings.EvenMonthsBrush;
			if (plain && month != null)
				context.Graphics.FillRectangle(month, Rectangle.FromLTRB(cell.Left + style.BorderLeftWidth,
					cell.Top + style.BorderTopWidth, cell.Right - style.BorderRightWidth, cell.Bottom - style.BorderBottomWidth));
			// Counts days from _first across all rows; e.g. row 2, day 3 gives 17.
			int index = row * 7 + day;
			painter.CustomDraw(CustomDrawElements.Cell, cell, style, null, date, null, reference, index);
			if (header.Width > 0 && header.Height > 0)
			{
				// The 1st of a month uses its own format, and 1 January uses the year format.
				string format = date.Day != 1 ? settings.GeneralFormat :
					date.Month == 1 ? settings.FirstDayOfYearFormat : settings.FirstDayOfMonthFormat;
				string text = Calendar.FormatDate(date, format);
				if (_single && _settings.ShowDayOfWeek == State.Enabled)
					text = DayName(Calendar, date.DayOfWeek, _settings.DayOfWeekFormat) + " " + text;
				painter.DrawHeaderFrame(header, style);
				painter.DrawHeaderText(text, header, style);
				painter.CustomDraw(CustomDrawElements.CellHeader, header, style, text, date, null, reference, index);
			}
			if (settings.ShowToday == State.Enabled && date == Calendar.CurrentTime.Date)
			{
				// Today is marked by a 2-pixel bar along the bottom of the header, or along the
				// bottom of the cell when there is no header.
				Rectangle mark = header.Height > 0 && header.Width > 0 ? header : cell;
				context.Graphics.FillRectangle(settings.TodayColor, new Rectangle(mark.Left, mark.Bottom - 2, mark.Width, 2));
			}
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (_title.Contains(point))
			{
				info.SetCell(this, CalendarElement.Header, GetFirstVisibleDate(), GetLastVisibleDate(), _title);
				return;
			}
			for (int col = 0; col < _references.Count; col++)
			{
				Rectangle column = Column(col);
				if (!column.Contains(point))
					continue;
				Resource reference = (Resource)_references[col];
				info.Resource = reference;
				info.Index = col;
				Rectangle grid = Grid(column);
				// Points above the day-name strip fall in the reference header.
				if (point.Y < grid.Top - DayNamesHeight)
				{
					info.SetCell(this, CalendarElement.ReferenceHeader, GetFirstVisibleDate(), GetFirstVisibleDate(),
						new Rectangle(column.X, column.Y, column.Width, ReferenceHeight));
					return;
				}
				// A day-name hit is recorded and the search goes on. No day cell lies above the
				// grid, so that result stands, with the slot's day in the first visible row as its
				// date.
				for (int slot = 0; slot < Slots && point.Y < grid.Top; slot++)
				{
					Rectangle names = DayNamesRect(grid, slot);
					if (names.Contains(point))
					{
						DateTime date = RowStart(FirstRow).AddDays(slot);
						info.SetCell(this, CalendarElement.DayOfWeekHeader, date, date, names);
						info.Index = slot;
					}
				}
				for (int row = FirstRow; row < Math.Min(_rows, FirstRow + VisibleRowCount); row++)
				{
					for (int day = 0; day < 7; day++)
					{
						Rectangle cell, header, items;
						// a day takes the gap after it, so that items across the gap are hit there too
						int gap = _settings.DayDistance;
						if (!GetDay(grid, row, day, out cell, out header, out items) ||
							!new Rectangle(cell.X, cell.Y, cell.Width + gap, cell.Height + gap).Contains(point))
							continue;
						DateTime date = RowStart(row).AddDays(day);
						bool allowSelect, allowItems;
						// Only the allow flags are needed here, so no style is passed.
						Calendar.GetDayStyle(date, null, true, out allowSelect, out allowItems);
						info.SetCell(this, header.Contains(point) ? CalendarElement.CellHeader : CalendarElement.Cell,
							date, date.AddDays(1), cell);
						info.Index = row * 7 + day;
						info.AllowSelect = allowSelect;
						info.AllowItems = allowItems;
						// The row's items are tested against the point through the same run layout
						// that painting uses.
						ProcessRow(grid, row, new ItemTester(Calendar, Items(col, row), Orientation.Vertical, point, info, TimeUnit.Day));
						return;
					}
				}
				// A point inside a column that hits none of its parts ends the search, since
				// columns do not overlap.
				return;
			}
		}

		public override Rectangle GetItemRectangle(Item item)
		{
			// Searches only the visible columns and rows and returns the first rectangle found, or
			// Empty when the item is not shown.
			for (int col = ScrollPosition.X; col < Math.Min(_references.Count, ScrollPosition.X + VisibleColumnCount); col++)
			{
				for (int row = FirstRow; row < Math.Min(_rows, FirstRow + VisibleRowCount); row++)
				{
					ItemBoundsRetriever retriever = new ItemBoundsRetriever(Calendar, Items(col, row), Orientation.Vertical, item, TimeUnit.Day);
					ProcessRow(Grid(Column(col)), row, retriever);
					if (retriever.Found)
						return retriever.Bounds;
				}
			}
			return Rectangle.Empty;
		}

		public override void GetVisibleItems(ItemCollection result)
		{
			for (int col = ScrollPosition.X; col < Math.Min(_references.Count, ScrollPosition.X + VisibleColumnCount); col++)
			{
				for (int row = FirstRow; row < Math.Min(_rows, FirstRow + VisibleRowCount); row++)
				{
					// An item spanning several rows or columns is found more than once, so it is
					// added to result only once.
					ItemCollection found = new ItemCollection(true);
					ProcessRow(Grid(Column(col)), row, new ItemCollector(Calendar, Items(col, row), Orientation.Vertical, found, TimeUnit.Day));
					foreach (Item item in found)
						if (!result.Contains(item))
							result.Add(item);
				}
			}
		}

		public override DateTime GetFirstDate()
		{
			return _first;
		}

		public override DateTime GetLastDate()
		{
			// Exclusive: the start of the week after the last row.
			return RowStart(_rows);
		}

		public override DateTime GetFirstVisibleDate()
		{
			return RowStart(FirstRow);
		}

		public override DateTime GetLastVisibleDate()
		{
			return RowStart(Math.Min(_rows, FirstRow + VisibleRowCount));
		}

		/// <summary>
		/// Scrolls to the week of the date (and the item's end) in the column of the reference
		/// (or of the first reference the item belongs to).
		/// </summary>
		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			if (!Contains(date))
				return false;
			// row is the week of date, and last is the week of the item's final instant. Taking
			// off one tick keeps an end at midnight in the earlier day, and last is capped at the
			// final row.
			int row = (date.Date - _first).Days / 7, last = row;
			if (item != null && item.EndTime > item.StartTime)
				last = Math.Min(_rows - 1, (item.EndTime.AddTicks(-1).Date - _first).Days / 7);
			int v = ScrollPosition.Y, visible = VisibleRowCount;
			// Scrolls just far enough to show last. If that hides row, row is brought to the top
			// instead, so the start wins when both cannot fit.
			if (last >= v + visible)
				v = last - visible + 1;
			if (row < v)
				v = row;
			int h = ScrollPosition.X;
			for (int col = 0; col < _references.Count; col++)
			{
				Resource reference = (Resource)_references[col];
				// Picks the first column that is null, is the given reference, or, with no
				// reference given, is one the item belongs to.
				if (reference == null || reference == resource ||
					resource == null && item != null && ItemChecker.BelongsTo(item, Calendar.RealGroupType, reference))
				{
					if (col < h || col >= h + VisibleColumnCount)
						h = col < h ? col : col - VisibleColumnCount + 1;
					break;
				}
			}
			Calendar.SetScrollPosition(h, v);
			return true;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitWeekRangeCell(this);
		}
	}
}
