// The SingleMonth and MonthRange views: month grids of day cells under their title,
// day-of-week and week-number headers, with the schedule's items laid over each week,
// selected days and date styles.

using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The root of the SingleMonth view: the month of Calendar.Date inside ContentsMargin.
	/// </summary>
	internal class CalendarCell : Cell
	{
		public CalendarCell(Calendar calendar) : base(calendar, null)
		{
		}

		public MonthCell Month
		{
			get { return (MonthCell)Children[0]; }
		}

		public override void Rebuild()
		{
			Children.Clear();
			Children.Add(new MonthCell(Calendar, this, Calendar.Date, 0, 0));
			base.Rebuild();
		}

		public override void UpdateBounds()
		{
			Month.Bounds = MonthCell.Deflate(Bounds, Calendar.MonthSettings.ContentsMargin);
			base.UpdateBounds();
		}

		public override Rectangle ContentsBounds
		{
			get { return Month.ContentsBounds; }
		}

		public override Rectangle HeaderBounds
		{
			get { return Month.HeaderBounds; }
		}

		internal override DateTime Navigate(DateTime date, int direction)
		{
			return date.AddMonths(direction);
		}

		/// <summary>
		/// A date outside the shown month makes the view show the month of the date.
		/// </summary>
		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			if (!(DayCellFinder.Find(this, date) is UnitCell))
				Calendar.Date = new DateTime(date.Year, date.Month, 1);
			return true;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitCalendarCell(this);
		}
	}

	/// <summary>
	/// The root of the MonthRange view: a header with the title and navigation buttons over the
	/// months from Date to EndDate, MonthRangeSettings.Columns a row, grouped by year (each year
	/// starts a row and has a header band, HeaderHeight wide, at the left of its rows), scrolled
	/// by rows of months with MonthRangeSettings.Rows visible. The months show navigation
	/// buttons (first and last visible month) only when the view's header shows none.
	/// </summary>
	internal class MultiCalendarCell : Cell
	{
		private MonthRangeSettings _settings;
		private ArrayList _rows = new ArrayList();
		private ArrayList _buttons = new ArrayList();
		private int _visibleRows = 1;
		private Rectangle _header;
		private Rectangle _title;
		private Rectangle _body;

		public MultiCalendarCell(Calendar calendar) : base(calendar, null)
		{
			_settings = calendar.MonthRangeSettings;
		}

		internal MonthRangeSettings Settings
		{
			get { return _settings; }
		}

		private int Columns
		{
			get { return Math.Max(1, _settings.Columns); }
		}

		private MonthCell FirstVisible
		{
			get { return (MonthCell)((ArrayList)_rows[ScrollPosition.Y])[0]; }
		}

		private MonthCell LastVisible
		{
			get
			{
				ArrayList row = (ArrayList)_rows[Math.Min(_rows.Count, ScrollPosition.Y + _visibleRows) - 1];
				return (MonthCell)row[row.Count - 1];
			}
		}

		public override void Rebuild()
		{
			Children.Clear();
			_rows.Clear();
			DateTime month = new DateTime(Calendar.Date.Year, Calendar.Date.Month, 1);
			DateTime last = new DateTime(Calendar.EndDate.Year, Calendar.EndDate.Month, 1);
			YearCell year = null;
			for (int index = 0; month <= last || index == 0; month = month.AddMonths(1), index++)
			{
				if (year == null || year.Year != month.Year)
				{
					year = new YearCell(Calendar, this, month.Year, _rows.Count);
					Children.Add(year);
				}
				if (year.Children.Count % Columns == 0)
					_rows.Add(new ArrayList());
				MonthCell cell = new MonthCell(Calendar, year, month, index, _rows.Count - 1);
				year.Children.Add(cell);
				((ArrayList)_rows[_rows.Count - 1]).Add(cell);
			}
			base.Rebuild();
			_visibleRows = Math.Max(1, Math.Min(_settings.Rows, _rows.Count));
		}

		public override void UpdateBounds()
		{
			Rectangle r = MonthCell.Deflate(Bounds, Calendar.MonthSettings.ContentsMargin);
			int header = _settings.HeaderStyle != MonthRangeHeaderStyles.None ? Math.Max(0, Math.Min(_settings.HeaderHeight, r.Height)) : 0;
			_header = new Rectangle(r.X, r.Y, r.Width, header);
			_body = Rectangle.FromLTRB(r.X, _header.Bottom, r.Right, r.Bottom);
			int band = Math.Max(0, Math.Min(_settings.HeaderHeight, r.Width / 4));
			Rectangle grid = Rectangle.FromLTRB(r.X + band, _body.Y, r.Right, r.Bottom);
			bool headerButtons = header > 0 && (_settings.HeaderStyle & MonthRangeHeaderStyles.Buttons) != 0;
			int first = ScrollPosition.Y;
			MonthCell firstVisible = FirstVisible, lastVisible = LastVisible;
			for (int row = 0; row < _rows.Count; row++)
			{
				ArrayList cells = (ArrayList)_rows[row];
				int y0 = grid.Y + grid.Height * (row - first) / _visibleRows;
				int y1 = grid.Y + grid.Height * (row - first + 1) / _visibleRows;
				for (int c = 0; c < cells.Count; c++)
				{
					MonthCell cell = (MonthCell)cells[c];
					cell.Bounds = Rectangle.FromLTRB(grid.X + grid.Width * c / Columns, y0, grid.X + grid.Width * (c + 1) / Columns, y1);
					cell.SetButtons(!headerButtons && cell == firstVisible, !headerButtons && cell == lastVisible);
				}
			}
			foreach (YearCell year in Children)
				year.SetBand(new Rectangle(r.X, grid.Y + grid.Height * (year.FirstRow - first) / _visibleRows, band,
					grid.Height * year.RowSpan / _visibleRows));
			_title = MonthCell.LayoutButtons(Calendar, _buttons, _header, headerButtons ? new int[] { 12, 1 } : new int[0],
				true, true, -1, null, null);
			base.UpdateBounds();
		}

		private string Title
		{
			get
			{
				string first = Calendar.FormatDate(FirstVisible.Month, _settings.TitleFormat);
				string last = Calendar.FormatDate(LastVisible.Month, _settings.TitleFormat);
				return first == last ? first : first + " - " + last;
			}
		}

		public override Rectangle ContentsBounds
		{
			get { return _body; }
		}

		public override Rectangle HeaderBounds
		{
			get { return _header; }
		}

		public override int RowCount
		{
			get { return _rows.Count; }
		}

		public override int VisibleRowCount
		{
			get { return _visibleRows; }
		}

		public override bool IsVisible(ICell child)
		{
			return child.Bounds.Width > 0 && child.Bounds.Height > 0 && child.Bounds.IntersectsWith(_body);
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Style style = _settings.Style;
			painter.DrawFrame(Bounds, style);
			if (_header.Height > 0)
			{
				string title = Title;
				painter.DrawHeaderFrame(_header, style);
				if ((_settings.HeaderStyle & MonthRangeHeaderStyles.Title) != 0)
					painter.DrawHeaderText(title, _title, style);
				painter.CustomDraw(CustomDrawElements.Header, _header, style, title, FirstVisible.Month, null, null, -1);
				MonthCell.DrawButtons(context, _buttons, style);
			}
			Region clip = context.Graphics.SetClip(_body);
			base.Draw(context);
			context.Graphics.RestoreClip(clip);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (_header.Contains(point))
			{
				if (!MonthCell.HitButton(point, _buttons, info, this))
				{
					info.SetCell(this, CalendarElement.Header, FirstVisible.Month, FirstVisible.Month, _header);
					info.Index = -1;
				}
			}
			else if (_body.Contains(point))
				base.HitTest(point, info);
		}

		public override Rectangle GetElementRectangle(CalendarElement element, int index)
		{
			if (element == CalendarElement.Header && index < 0)
				return _header;
			Rectangle button = MonthCell.FindButton(_buttons, element, index);
			return button.IsEmpty ? base.GetElementRectangle(element, index) : button;
		}

		internal override DateTime Navigate(DateTime date, int direction)
		{
			return date.AddMonths(direction);
		}

		/// <summary>
		/// Scrolls the rows of months so that the row showing the date is visible.
		/// </summary>
		public override bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			DayCell cell = DayCellFinder.Find(this, date);
			if (cell == null)
				return false;
			int row = cell.Owner.Row, first = ScrollPosition.Y;
			if (row < first)
				first = row;
			else if (row >= first + _visibleRows)
				first = row - _visibleRows + 1;
			Calendar.SetScrollPosition(ScrollPosition.X, first);
			return true;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitMultiCalendarCell(this);
		}
	}

	/// <summary>
	/// The months of one year in the MonthRange view, with the year's header band beside their
	/// rows; a click on the band is a header click for the year's months.
	/// </summary>
	internal class YearCell : Cell
	{
		private int _year;
		private int _firstRow;
		private Rectangle _band;

		public YearCell(Calendar calendar, MultiCalendarCell parent, int year, int firstRow) : base(calendar, parent)
		{
			_year = year;
			_firstRow = firstRow;
		}

		public int Year
		{
			get { return _year; }
		}

		public int FirstRow
		{
			get { return _firstRow; }
		}

		/// <summary>The number of rows of months of the year.</summary>
		public int RowSpan
		{
			get { return ((MonthCell)Children[Children.Count - 1]).Row - _firstRow + 1; }
		}

		internal void SetBand(Rectangle band)
		{
			_band = band;
			Rectangle months = Rectangle.Empty;
			foreach (ICell cell in Children)
				months = months.IsEmpty ? cell.Bounds : Rectangle.Union(months, cell.Bounds);
			Bounds = Rectangle.Union(band, months);
		}

		public override bool IsVisible(ICell child)
		{
			return Parent.IsVisible(child);
		}

		public override void Draw(DrawContext context)
		{
			Rectangle visible = Rectangle.Intersect(_band, Parent.ContentsBounds);
			if (visible.Width > 0 && visible.Height > 0)
			{
				Style style = ((MultiCalendarCell)Parent).Settings.Style;
				string text = _year.ToString(Calendar.Culture);
				context.Painter.DrawHeaderFrame(_band, style);
				Graphics g = context.Graphics.Graphics;
				System.Drawing.Drawing2D.GraphicsState state = g.Save();
				g.TranslateTransform(visible.X + visible.Width / 2f, visible.Y + visible.Height / 2f);
				g.RotateTransform(-90);
				context.Painter.DrawHeaderText(text, new Rectangle(-visible.Height / 2, -visible.Width / 2, visible.Height, visible.Width), style);
				g.Restore(state);
				context.Painter.CustomDraw(CustomDrawElements.Header, _band, style, text, ((MonthCell)Children[0]).Month, null, null, _year);
			}
			base.Draw(context);
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (!_band.Contains(point))
			{
				base.HitTest(point, info);
				return;
			}
			info.SetCell(this, CalendarElement.Header, ((MonthCell)Children[0]).Month, ((MonthCell)Children[0]).Month, _band);
			info.Index = _year;
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitYearCell(this);
		}
	}

	/// <summary>
	/// One month: the title header with its navigation buttons, the day-of-week and week-number
	/// headers and a grid of day cells (UnitCell for the month's days, PaddingDayCell for those
	/// of the months around it), over which the items are laid out a week at a time.
	/// </summary>
	/// <remarks>
	/// Header hits report an empty date range (EndDate = Date), so dragging a selection or an
	/// item over a header changes nothing.
	/// </remarks>
	internal class MonthCell : Cell
	{
		private MonthSettings _settings;
		private DateTime _month;
		private int _index;
		private int _row;
		private int _rows;
		private bool _prevButtons = true;
		private bool _nextButtons = true;
		private SortedList _items;
		private ArrayList _buttons = new ArrayList();
		private Rectangle _header;
		private Rectangle _title;
		private Rectangle _subHeader;
		private Rectangle _weekHeader;
		private Rectangle _grid;

		public MonthCell(Calendar calendar, ICell parent, DateTime month, int index, int row) : base(calendar, parent)
		{
			_settings = calendar.MonthSettings;
			_month = new DateTime(month.Year, month.Month, 1);
			_index = index;
			_row = row;
		}

		/// <summary>The first day of the month.</summary>
		public DateTime Month
		{
			get { return _month; }
		}

		/// <summary>The row of months this month is in (MonthRange view).</summary>
		public int Row
		{
			get { return _row; }
		}

		internal MonthSettings Settings
		{
			get { return _settings; }
		}

		/// <summary>Whether the title shows the buttons that go back and those that go forward.</summary>
		internal void SetButtons(bool prev, bool next)
		{
			_prevButtons = prev;
			_nextButtons = next;
		}

		internal static Rectangle Deflate(Rectangle r, int margin)
		{
			return Rectangle.FromLTRB(r.Left + margin, r.Top + margin,
				Math.Max(r.Left + margin, r.Right - margin), Math.Max(r.Top + margin, r.Bottom - margin));
		}

		/// <summary>
		/// The first date of a month's grid: the start of the week (Culture's first day of week)
		/// that holds the 1st, or the 1st itself in the Linear layout; LeadingWeekCount weeks
		/// earlier.
		/// </summary>
		internal static DateTime GetGridStart(Calendar calendar, DateTime month)
		{
			MonthSettings settings = calendar.MonthSettings;
			DateTime first = new DateTime(month.Year, month.Month, 1);
			if (settings.CellLayout != MonthCellLayout.Linear)
				first = first.AddDays(-(((int)first.DayOfWeek - (int)calendar.DateTimeFormat.FirstDayOfWeek + 7) % 7));
			return first.AddDays(-7 * settings.LeadingWeekCount);
		}

		/// <summary>
		/// The number of week rows of a month's grid: the LeadingWeekCount rows, then the rows
		/// holding the month's days and, by TrailingWeekCount: -2 nothing more, -1 as many as
		/// make six rows, 0 the row holding the next month's 1st when the month fills its last
		/// row, 1 to 5 that many rows.
		/// </summary>
		internal static int GetGridRows(Calendar calendar, DateTime month)
		{
			MonthSettings settings = calendar.MonthSettings;
			DateTime next = new DateTime(month.Year, month.Month, 1).AddMonths(1);
			DateTime start = GetGridStart(calendar, month).AddDays(7 * settings.LeadingWeekCount);
			int days = (next - start).Days, rows = (days + 6) / 7, trailing = settings.TrailingWeekCount;
			if (trailing == -1)
				rows = Math.Max(6, rows);
			else if (trailing > 0)
				rows += trailing;
			else if (trailing == 0 && days % 7 == 0)
				rows++;
			return settings.LeadingWeekCount + rows;
		}

		public override void Rebuild()
		{
			Children.Clear();
			_date = GetGridStart(Calendar, _month);
			_rows = GetGridRows(Calendar, _month);
			_endDate = _date.AddDays(7 * _rows);
			DateTime next = _month.AddMonths(1);
			for (int i = 0; i < 7 * _rows; i++)
			{
				DateTime day = _date.AddDays(i);
				Children.Add(day >= _month && day < next ? (DayCell)new UnitCell(Calendar, this, day, i) :
					new PaddingDayCell(Calendar, this, day, i));
			}
			_items = Calendar.GetItems(_date, _endDate, null);
		}

		private int WeekHeaderWidth
		{
			get
			{
				if (_settings.WeekHeaderStyle != MonthWeekHeaderStyle.Left && _settings.WeekHeaderStyle != MonthWeekHeaderStyle.Right)
					return 0;
				if (_settings.WeekNumbersHeaderWidth > 0)
					return _settings.WeekNumbersHeaderWidth;
				return TextRenderer.MeasureText(WeekText(53), HeaderFont(_settings.DaySettings.Style)).Width + 6;
			}
		}

		public override void UpdateBounds()
		{
			Rectangle r = Deflate(Bounds, _settings.Margin);
			bool main = (_settings.HeaderStyle & (MonthHeaderStyles.Title | MonthHeaderStyles.MonthButtons | MonthHeaderStyles.YearButtons)) != 0;
			_header = new Rectangle(r.X, r.Y, r.Width, main ? Math.Max(0, Math.Min(_settings.MainHeaderHeight, r.Height)) : 0);
			int sub = _settings.ShowDayOfWeek == State.Enabled ? Math.Max(0, Math.Min(_settings.SubHeaderHeight, r.Bottom - _header.Bottom)) : 0;
			_subHeader = new Rectangle(r.X, _header.Bottom, r.Width, sub);
			int week = Math.Min(WeekHeaderWidth, r.Width / 2);
			bool right = _settings.WeekHeaderStyle == MonthWeekHeaderStyle.Right;
			_grid = Rectangle.FromLTRB(right ? r.X : r.X + week, _subHeader.Bottom, right ? r.Right - week : r.Right, r.Bottom);
			_weekHeader = new Rectangle(right ? _grid.Right : r.X, _grid.Y, week, _grid.Height);
			for (int i = 0; i < Children.Count; i++)
				((ICell)Children[i]).Bounds = DayRectangle(i / 7, i % 7);

			ArrayList steps = new ArrayList();
			if ((_settings.HeaderStyle & MonthHeaderStyles.YearButtons) != 0)
				steps.Add(12);
			if ((_settings.HeaderStyle & MonthHeaderStyles.MonthButtons) != 0)
				steps.Add(1);
			_title = LayoutButtons(Calendar, _buttons, _header, (int[])steps.ToArray(typeof(int)), _prevButtons, _nextButtons,
				_settings.HeaderSpacing, Title, HeaderFont(_settings.Style));
			base.UpdateBounds();
		}

		private Rectangle DayRectangle(int row, int column)
		{
			int spacing = _settings.DaySpacing;
			int x0 = _grid.X + (_grid.Width + spacing) * column / 7, x1 = _grid.X + (_grid.Width + spacing) * (column + 1) / 7 - spacing;
			int y0 = _grid.Y + (_grid.Height + spacing) * row / _rows, y1 = _grid.Y + (_grid.Height + spacing) * (row + 1) / _rows - spacing;
			return Rectangle.FromLTRB(x0, y0, Math.Max(x0, x1), Math.Max(y0, y1));
		}

		private Rectangle DayOfWeekRectangle(int column)
		{
			Rectangle day = DayRectangle(0, column);
			return new Rectangle(day.X, _subHeader.Y, day.Width, _subHeader.Height);
		}

		private Rectangle WeekRectangle(int row)
		{
			Rectangle day = DayRectangle(row, 0);
			return new Rectangle(_weekHeader.X, day.Y, _weekHeader.Width, day.Height);
		}

		private Font HeaderFont(Style style)
		{
			Font font = style.HeaderFont != null ? style.HeaderFont : style.Font;
			return font != null ? font : ((Control)Calendar).Font;
		}

		private string Title
		{
			get { return Calendar.FormatDate(_month, _settings.TitleFormat); }
		}

		private string DayName(DayOfWeek day)
		{
			DateTimeFormatInfo format = Calendar.DateTimeFormat;
			switch (_settings.DayOfWeekFormat)
			{
				case DayOfWeekFormat.Full: return format.GetDayName(day);
				case DayOfWeekFormat.Shortest: return format.GetShortestDayName(day);
				case DayOfWeekFormat.FirstLetter: return format.GetDayName(day).Substring(0, 1);
			}
			return format.GetAbbreviatedDayName(day);
		}

		/// <summary>The number of the week of a grid row, by the culture's week rule.</summary>
		private int WeekNumber(int row)
		{
			DateTimeFormatInfo format = Calendar.DateTimeFormat;
			DateTime day = _date.AddDays(7 * row + (format.CalendarWeekRule == CalendarWeekRule.FirstDay ? 6 : 3));
			return format.Calendar.GetWeekOfYear(day, format.CalendarWeekRule, format.FirstDayOfWeek);
		}

		/// <summary>The week header text of a week number: WeekHeaderFormat with %w replaced.</summary>
		private string WeekText(int week)
		{
			return (_settings.WeekHeaderFormat ?? "%w").Replace("%w", week.ToString(Calendar.Culture));
		}

		public override Rectangle ContentsBounds
		{
			get { return _grid; }
		}

		public override Rectangle HeaderBounds
		{
			get { return Rectangle.Union(_header, _subHeader); }
		}

		public override void Draw(DrawContext context)
		{
			Painter painter = context.Painter;
			Style style = _settings.Style, dayStyle = _settings.DaySettings.Style;
			painter.DrawFrame(Bounds, style);
			if (_header.Height > 0)
			{
				string title = Title;
				painter.DrawHeaderFrame(_header, style);
				if ((_settings.HeaderStyle & MonthHeaderStyles.Title) != 0)
					painter.DrawHeaderText(title, _title, style);
				painter.CustomDraw(CustomDrawElements.Header, _header, style, title, _month, null, null, _index);
				DrawButtons(context, _buttons, style);
			}
			if (_subHeader.Height > 0)
			{
				bool perDay = (_settings.HeaderStyle & MonthHeaderStyles.SubheaderPerDay) != 0;
				if (!perDay)
					painter.DrawHeaderFrame(_subHeader, dayStyle);
				for (int column = 0; column < 7; column++)
				{
					Rectangle r = DayOfWeekRectangle(column);
					if (perDay)
						painter.DrawHeaderFrame(r, dayStyle);
					painter.DrawHeaderText(DayName(_date.AddDays(column).DayOfWeek), r, dayStyle);
				}
			}
			for (int row = 0; _weekHeader.Width > 0 && row < _rows; row++)
			{
				Rectangle r = WeekRectangle(row);
				painter.DrawHeaderFrame(r, dayStyle);
				painter.DrawHeaderText(WeekText(WeekNumber(row)), r, dayStyle);
			}
			base.Draw(context);
			Region clip = context.Graphics.SetClip(_grid);
			ProcessItems(new ItemPainter(context.Graphics, Calendar, _items, painter, Orientation.Vertical, TimeUnit.Day));
			context.Graphics.RestoreClip(clip);
		}

		/// <summary>
		/// Lays the items out over each week row, in the row's shown day cells.
		/// </summary>
		private void ProcessItems(ItemProcessor processor)
		{
			for (int row = 0; row < _rows; row++)
			{
				ArrayList cells = new ArrayList();
				for (int i = 7 * row; i < 7 * row + 7; i++)
				{
					if (((DayCell)Children[i]).Shown)
						cells.Add(Children[i]);
				}
				DateTime[] starts = new DateTime[cells.Count], ends = new DateTime[cells.Count];
				Rectangle[] bounds = new Rectangle[cells.Count];
				for (int i = 0; i < cells.Count; i++)
				{
					DayCell cell = (DayCell)cells[i];
					starts[i] = cell.Date;
					ends[i] = cell.Date.AddDays(1);
					bounds[i] = cell.ItemsBounds;
				}
				processor.ProcessCells(starts, ends, bounds);
				ItemBoundsRetriever retriever = processor as ItemBoundsRetriever;
				if (retriever != null && retriever.Found)
					return;
			}
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (_header.Contains(point))
			{
				if (!HitButton(point, _buttons, info, this))
				{
					info.SetCell(this, CalendarElement.Header, _month, _month, _header);
					info.Index = _index;
				}
				return;
			}
			for (int column = 0; column < 7; column++)
			{
				Rectangle r = DayOfWeekRectangle(column);
				if (r.Contains(point))
				{
					info.SetCell(this, CalendarElement.DayOfWeekHeader, _date.AddDays(column), _date.AddDays(column), r);
					info.Index = (int)_date.AddDays(column).DayOfWeek;
					return;
				}
			}
			for (int row = 0; row < _rows; row++)
			{
				Rectangle r = WeekRectangle(row);
				if (r.Contains(point))
				{
					info.SetCell(this, CalendarElement.WeekHeader, _date.AddDays(7 * row), _date.AddDays(7 * row), r);
					info.Index = WeekNumber(row);
					return;
				}
			}
			foreach (DayCell cell in Children)
			{
				if (!cell.Bounds.Contains(point))
					continue;
				cell.HitTest(point, info);
				if (info.Cell == cell)
					ProcessItems(new ItemTester(Calendar, _items, Orientation.Vertical, point, info, TimeUnit.Day));
				return;
			}
		}

		public override void GetVisibleItems(ItemCollection result)
		{
			ProcessItems(new ItemCollector(Calendar, _items, Orientation.Vertical, result, TimeUnit.Day));
		}

		public override Rectangle GetItemRectangle(Item item)
		{
			ItemBoundsRetriever retriever = new ItemBoundsRetriever(Calendar, _items, Orientation.Vertical, item, TimeUnit.Day);
			ProcessItems(retriever);
			return retriever.Found ? retriever.Bounds : Rectangle.Empty;
		}

		/// <summary>
		/// Header: the title; Prev/NextButton: the button of the step (months) given by index;
		/// WeekHeader: a row's; DayOfWeekHeader: a column's; Cell, CellHeader: a day's by its
		/// index in the grid.
		/// </summary>
		public override Rectangle GetElementRectangle(CalendarElement element, int index)
		{
			switch (element)
			{
				case CalendarElement.Header:
					return index == _index ? _header : Rectangle.Empty;
				case CalendarElement.WeekHeader:
					return index >= 0 && index < _rows && _weekHeader.Width > 0 ? WeekRectangle(index) : Rectangle.Empty;
				case CalendarElement.DayOfWeekHeader:
					return index >= 0 && index < 7 && _subHeader.Height > 0 ? DayOfWeekRectangle(index) : Rectangle.Empty;
				case CalendarElement.Cell:
				case CalendarElement.CellHeader:
					if (index < 0 || index >= Children.Count)
						return Rectangle.Empty;
					DayCell cell = (DayCell)Children[index];
					return element == CalendarElement.Cell ? cell.Bounds : cell.HeaderBounds;
			}
			return FindButton(_buttons, element, index);
		}

		/// <summary>
		/// Places the navigation buttons of a header, for the steps (in months, outermost first),
		/// and returns the title's rectangle: the whole header with the buttons at its ends when
		/// spacing is -1, else the title's own width, centred, with the buttons beside it spacing
		/// pixels apart.
		/// </summary>
		internal static Rectangle LayoutButtons(Calendar calendar, ArrayList buttons, Rectangle header, int[] steps,
			bool prev, bool next, int spacing, string title, Font font)
		{
			buttons.Clear();
			Rectangle titleRect = header;
			if (spacing >= 0)
			{
				int width = Math.Min(header.Width, TextRenderer.MeasureText(title, font).Width + 4);
				titleRect = new Rectangle(header.X + (header.Width - width) / 2, header.Y, width, header.Height);
			}
			int offset = calendar.ButtonOffset;
			int size = calendar.ButtonSize > 0 ? calendar.ButtonSize : Math.Min(16, header.Height - 2 * offset);
			if (Math.Min(size, header.Height) < 4)
				return titleRect;
			int y = header.Y + (header.Height - size) / 2, n = steps.Length;
			for (int k = 0; k < n; k++)
			{
				int left = spacing < 0 ? header.Left + offset + k * (size + offset) : titleRect.Left - (n - k) * (size + spacing);
				int right = spacing < 0 ? header.Right - offset - size - k * (size + offset) :
					titleRect.Right + spacing + (n - 1 - k) * (size + spacing);
				if (prev)
					buttons.Add(new object[] { new Rectangle(left, y, size, size), -steps[k] });
				if (next)
					buttons.Add(new object[] { new Rectangle(right, y, size, size), steps[k] });
			}
			return titleRect;
		}

		/// <summary>Draws navigation buttons: one arrow for a month, two for a year.</summary>
		internal static void DrawButtons(DrawContext context, ArrayList buttons, Style style)
		{
			Color color = style.HeaderTextColor.IsEmpty ? SystemColors.ControlText : style.HeaderTextColor;
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				foreach (object[] button in buttons)
				{
					Rectangle r = (Rectangle)button[0];
					int step = (int)button[1], dir = Math.Sign(step), h = Math.Max(2, r.Height / 4);
					context.Painter.DrawFrame(r, style);
					int count = Math.Abs(step) > 1 ? 2 : 1;
					for (int k = 0; k < count; k++)
					{
						int x = r.X + r.Width / 2 + (count == 1 ? 0 : (2 * k - 1) * h / 2), cy = r.Y + r.Height / 2;
						context.Graphics.Graphics.FillPolygon(brush, new Point[] { new Point(x + dir * h / 2, cy),
							new Point(x - dir * h / 2, cy - h), new Point(x - dir * h / 2, cy + h) });
					}
				}
			}
		}

		/// <summary>Reports a navigation button at the point, with its step as the index.</summary>
		internal static bool HitButton(Point point, ArrayList buttons, HitTestInfo info, Cell cell)
		{
			foreach (object[] button in buttons)
			{
				Rectangle r = (Rectangle)button[0];
				if (!r.Contains(point))
					continue;
				int step = (int)button[1];
				info.SetCell(cell, step < 0 ? CalendarElement.PrevButton : CalendarElement.NextButton,
					cell.Calendar.Date, cell.Calendar.Date, r);
				info.Index = Math.Abs(step);
				return true;
			}
			return false;
		}

		internal static Rectangle FindButton(ArrayList buttons, CalendarElement element, int step)
		{
			if (element != CalendarElement.PrevButton && element != CalendarElement.NextButton)
				return Rectangle.Empty;
			foreach (object[] button in buttons)
			{
				if ((int)button[1] == (element == CalendarElement.PrevButton ? -step : step))
					return (Rectangle)button[0];
			}
			return Rectangle.Empty;
		}

		public override bool Contains(DateTime date)
		{
			return _month <= date && date < _month.AddMonths(1);
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitMonthCell(this);
		}
	}

	/// <summary>
	/// A day of a month grid: its header (the day's number in DaySettings' formats at
	/// HeaderPosition) and the area where the month lays its items; drawn with the date styles
	/// over its base style, or the selection style when selected.
	/// </summary>
	internal abstract class DayCell : Cell
	{
		private MonthCell _owner;
		private int _index;
		private Rectangle _header;
		private Rectangle _items;

		protected DayCell(Calendar calendar, MonthCell owner, DateTime date, int index) : base(calendar, owner)
		{
			_owner = owner;
			_date = date;
			_endDate = date.AddDays(1);
			_index = index;
		}

		public DateTime Date
		{
			get { return _date; }
		}

		public MonthCell Owner
		{
			get { return _owner; }
		}

		public Rectangle HeaderBounds
		{
			get { return _header; }
		}

		public Rectangle ItemsBounds
		{
			get { return _items; }
		}

		/// <summary>Whether the cell shows its day (padding days may be hidden).</summary>
		public virtual bool Shown
		{
			get { return true; }
		}

		/// <summary>The style of the day before date styles and selection.</summary>
		protected abstract Style BaseStyle { get; }

		protected CellSettings DaySettings
		{
			get { return _owner.Settings.DaySettings; }
		}

		public override void UpdateBounds()
		{
			Rectangle r = Bounds;
			int size = Math.Max(0, DaySettings.HeaderSize);
			int w = Math.Min(size, r.Width), h = Math.Min(size, r.Height);
			switch (DaySettings.HeaderPosition)
			{
				case Position.Top:
					_header = new Rectangle(r.X, r.Y, r.Width, h);
					r = Rectangle.FromLTRB(r.X, r.Y + h, r.Right, r.Bottom);
					break;
				case Position.Bottom:
					_header = new Rectangle(r.X, r.Bottom - h, r.Width, h);
					r.Height -= h;
					break;
				case Position.Left:
					_header = new Rectangle(r.X, r.Y, w, r.Height);
					r = Rectangle.FromLTRB(r.X + w, r.Y, r.Right, r.Bottom);
					break;
				case Position.Right:
					_header = new Rectangle(r.Right - w, r.Y, w, r.Height);
					r.Width -= w;
					break;
				default:
					_header = Rectangle.Empty;
					break;
			}
			_items = MonthCell.Deflate(r, DaySettings.Margin);
		}

		private string HeaderText
		{
			get
			{
				CellSettings settings = DaySettings;
				string format = _date.Day != 1 ? settings.GeneralFormat :
					_date.Month == 1 ? settings.FirstDayOfYearFormat : settings.FirstDayOfMonthFormat;
				return Calendar.FormatDate(_date, format);
			}
		}

		private bool IsWeekend
		{
			get
			{
				int first = (int)Calendar.FirstWeekendDay;
				return _date.DayOfWeek == (DayOfWeek)first || _date.DayOfWeek == (DayOfWeek)((first + 1) % 7);
			}
		}

		public override void Draw(DrawContext context)
		{
			if (!Shown)
				return;
			Painter painter = context.Painter;
			bool allowSelect, allowItems;
			Style style = Calendar.GetDayStyle(_date, BaseStyle, true, out allowSelect, out allowItems);
			bool selected = Calendar.IsSelected(_date, _endDate, null);
			bool weekend = style == DaySettings.Style && !selected && IsWeekend;
			if (selected)
				style = Calendar.Selection.SelectedElementsStyle;
			painter.DrawFrame(Bounds, style);
			if (weekend)
			{
				// weekends take the background of padding days, inside the day's borders
				Style padding = _owner.Settings.PaddingDaysStyle;
				Rectangle inner = Rectangle.FromLTRB(Bounds.Left + style.BorderLeftWidth, Bounds.Top + style.BorderTopWidth,
					Bounds.Right - style.BorderRightWidth, Bounds.Bottom - style.BorderBottomWidth);
				if (padding.Brush != null)
					context.Graphics.FillRectangle(padding.Brush, inner);
				else
					context.Graphics.FillRectangle(padding.FillColor, inner);
			}
			painter.CustomDraw(CustomDrawElements.Cell, Bounds, style, null, _date, null, null, _index);
			if (_header.Width > 0 && _header.Height > 0)
			{
				string text = HeaderText;
				painter.DrawHeaderFrame(_header, style);
				painter.DrawHeaderText(text, _header, style);
				painter.CustomDraw(CustomDrawElements.CellHeader, _header, style, text, _date, null, null, _index);
			}
			if (DaySettings.ShowToday == State.Enabled && _date == Calendar.CurrentTime.Date)
			{
				Color today = DaySettings.TodayColor;
				painter.DrawBorders(Bounds, today, 2, today, 2, today, 2, today, 2);
			}
			if (selected && Calendar.Selection.Style == SelectionStyle.FocusFrame)
				ControlPaint.DrawFocusRectangle(context.Graphics.Graphics, MonthCell.Deflate(Bounds, 1));
		}

		public override void HitTest(Point point, HitTestInfo info)
		{
			if (!Shown)
				return;
			bool allowSelect, allowItems;
			Calendar.GetDayStyle(_date, null, true, out allowSelect, out allowItems);
			info.SetCell(this, _header.Contains(point) ? CalendarElement.CellHeader : CalendarElement.Cell, _date, _endDate, Bounds);
			info.Index = _index;
			info.AllowSelect = allowSelect;
			info.AllowItems = allowItems;
		}

		public override bool Contains(DateTime date)
		{
			return _date <= date && date < _endDate;
		}
	}

	/// <summary>
	/// A day of the month a MonthCell shows, drawn with DaySettings.Style.
	/// </summary>
	internal class UnitCell : DayCell
	{
		public UnitCell(Calendar calendar, MonthCell owner, DateTime date, int index) : base(calendar, owner, date, index)
		{
		}

		protected override Style BaseStyle
		{
			get { return DaySettings.Style; }
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitUnitCell(this);
		}
	}

	/// <summary>
	/// A day of the month before or after the one a MonthCell shows: drawn with
	/// PaddingDaysStyle, or left empty when ShowPaddingDays is off.
	/// </summary>
	internal class PaddingDayCell : DayCell
	{
		public PaddingDayCell(Calendar calendar, MonthCell owner, DateTime date, int index) : base(calendar, owner, date, index)
		{
		}

		public override bool Shown
		{
			get { return Owner.Settings.ShowPaddingDays == State.Enabled; }
		}

		protected override Style BaseStyle
		{
			get { return Owner.Settings.PaddingDaysStyle; }
		}

		public override void Accept(ICellVisitor visitor)
		{
			visitor.VisitPaddingDayCell(this);
		}
	}

	/// <summary>
	/// Finds the day cell that shows a date: a cell of the date's own month if there is one,
	/// else a shown padding day.
	/// </summary>
	internal class DayCellFinder : ICellVisitor
	{
		private DateTime _date;
		private DayCell _found;

		private DayCellFinder(DateTime date)
		{
			_date = date.Date;
		}

		public static DayCell Find(ICell root, DateTime date)
		{
			DayCellFinder finder = new DayCellFinder(date);
			root.VisitHierarchy(finder);
			return finder._found;
		}

		public void VisitUnitCell(UnitCell cell)
		{
			if (cell.Date == _date && !(_found is UnitCell))
				_found = cell;
		}

		public void VisitPaddingDayCell(PaddingDayCell cell)
		{
			if (cell.Date == _date && cell.Shown && _found == null)
				_found = cell;
		}

		// the other cells hold no day of their own
		public void VisitMonthCell(MonthCell cell) { }
		public void VisitCalendarCell(CalendarCell cell) { }
		public void VisitMultiCalendarCell(MultiCalendarCell cell) { }
		public void VisitYearCell(YearCell cell) { }
		public void VisitListCell(ListCell cell) { }
		public void VisitScheduleCell(ScheduleCell cell) { }
		public void VisitScheduleColumnCell(ScheduleColumnCell cell) { }
		public void VisitResourceViewCell(ResourceViewCell cell) { }
		public void VisitResourceRowCell(ResourceRowCell cell) { }
		public void VisitListColumnCell(ListColumnCell cell) { }
		public void VisitWeekRangeCell(WeekRangeCell cell) { }
	}
}
