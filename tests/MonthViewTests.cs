/*
 * Tests the SingleMonth and MonthRange views on a bare calendar fixed at May 2024 in the en-US
 * culture, so week rows and cell positions are predictable. Items go in through the schedule;
 * clicks and drags target the centres of day cells found by DayCellFinder; date styles are checked
 * by reading a pixel from a new bitmap. The last tests call the static MonthCell grid arithmetic
 * and Selection directly, with no view involved. Dates in the expected values are exclusive at the
 * end, so a one-day selection of May 22 ends on May 23.
 */
using System;
using System.Drawing;
using CultureInfo = System.Globalization.CultureInfo;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The SingleMonth and MonthRange views: items in day cells, clicks, navigation, date
	/// selection and date styles, and the rules they rest on.
	/// </summary>
	public class MonthViewTests
	{
		/// <summary>
		/// May 1, 2024 is a Wednesday, which sets where the grid starts and which dates the week
		/// headers report below.
		/// </summary>
		private static DateTime May(int day)
		{
			return new DateTime(2024, 5, day);
		}

		/// <summary>May 2024 in en-US (weeks from Sunday); MonthRange: May to September, 2 x 2.</summary>
		private static Calendar Open(CalendarView view)
		{
			Calendar calendar = Ui.NewCalendar(view, 700, 560);
			calendar.Culture = new CultureInfo("en-US");
			// May 15 sets the month shown; EndDate stops MonthRange at September, so its 2 x 2
			// page holds May to August and September needs one row of scrolling.
			calendar.Date = May(15);
			calendar.EndDate = new DateTime(2024, 9, 30);
			// Turned off so the click and drag tests see plain selection; the date-style test
			// turns on EnableDragCreate where it wants items created.
			calendar.AllowInplaceCreate = false;
			return calendar;
		}

		private static Item Add(Calendar calendar, DateTime start, DateTime end)
		{
			Appointment item = new Appointment();
			item.StartTime = start;
			item.EndTime = end;
			calendar.Schedule.Items.Add(item);
			return item;
		}

		/// <summary>
		/// DayCellFinder.Find returns null for a date that has no cell (see the padding-day test),
		/// so this helper suits only dates the view shows.
		/// </summary>
		private static Rectangle Day(Calendar calendar, DateTime date)
		{
			return DayCellFinder.Find(calendar.View, date).Bounds;
		}

		/// <summary>
		/// Down and up at the same point with no move between, so the calendar sees a click and not
		/// a drag.
		/// </summary>
		private static void Click(Calendar calendar, Point p)
		{
			Ui.Down(calendar, p);
			Ui.Up(calendar, p);
		}

		/// <summary>
		/// A new bitmap is built on every call, so each read reflects any style or priority change
		/// made since the previous one.
		/// </summary>
		private static int Pixel(Calendar calendar, Point p)
		{
			using (Bitmap bitmap = Ui.Render(calendar))
				return bitmap.GetPixel(p.X, p.Y).ToArgb();
		}

		[Theory]
		[InlineData(CalendarView.SingleMonth)]
		[InlineData(CalendarView.MonthRange)]
		public void ItemsShowInTheDayCellsOfTheirDatesAndEnsureVisibleBringsThemIn(CalendarView view)
		{
			Calendar calendar = Open(view);
			Item meeting = Add(calendar, May(10).AddHours(9), May(10).AddHours(11));
			// The end is midnight of May 23, so the bar covers May 20, 21 and 22 and its right
			// edge falls in the May 22 cell.
			Item trip = Add(calendar, May(20), May(23));
			Item later = Add(calendar, new DateTime(2024, 9, 12, 9, 0, 0), new DateTime(2024, 9, 12, 10, 0, 0));

			Assert.True(Day(calendar, May(10)).Contains(calendar.View.GetItemRectangle(meeting)));
			Rectangle r = calendar.View.GetItemRectangle(trip);
			Assert.True(Day(calendar, May(20)).Contains(r.Left, r.Top));
			Assert.True(Day(calendar, May(22)).Contains(r.Right - 1, r.Top));
			// The hit point is the centre of the part of the bar inside the May 21 cell, so the
			// result carries both the item and that cell's date.
			HitTestInfo info = calendar.HitTest(Ui.Center(Rectangle.Intersect(r, Day(calendar, May(21)))));
			Assert.Same(trip, info.Item);
			Assert.Equal(May(21), info.Date);

			// September 12 is outside both first pages, so the item has no rectangle until
			// EnsureVisible.
			Assert.True(calendar.View.GetItemRectangle(later).IsEmpty);
			calendar.EnsureVisible(later);
			Assert.True(Day(calendar, new DateTime(2024, 9, 12)).Contains(calendar.View.GetItemRectangle(later)));
			// SingleMonth switches Date to September 1, while MonthRange keeps its dates and
			// scrolls down one row of months.
			if (view == CalendarView.SingleMonth)
				Assert.Equal(new DateTime(2024, 9, 1), calendar.Date);
			else
				Assert.Equal(1, calendar.VScrollPos);
		}

		[Fact]
		public void ClickingADayRaisesDateClickAndMonthCellClickAndSelectsIt()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			DateTime clicked = DateTime.MinValue, cell = DateTime.MinValue;
			calendar.DateClick += delegate(object sender, ResourceDateEventArgs e) { clicked = e.Date; };
			calendar.MonthCellClick += delegate(object sender, DateEventArgs e) { cell = e.Date; };
			Click(calendar, Ui.Center(Day(calendar, May(22))));
			Assert.Equal(May(22), clicked);
			Assert.Equal(May(22), cell);
			Assert.Equal(May(22), calendar.Selection.StartDate);
			// The end is exclusive: a click on May 22 selects May 22 up to May 23.
			Assert.Equal(May(23), calendar.Selection.EndDate);
		}

		[Fact]
		public void HeaderClicksRaiseMonthHeaderWeekHeaderAndMonthRangeHeaderClick()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			calendar.MonthSettings.WeekHeaderStyle = MonthWeekHeaderStyle.Left;
			DateTime month = DateTime.MinValue, week = DateTime.MinValue, range = DateTime.MinValue;
			calendar.MonthHeaderClick += delegate(object sender, DateEventArgs e) { month = e.Date; };
			calendar.MonthWeekHeaderClick += delegate(object sender, DateEventArgs e) { week = e.Date; };
			calendar.MonthRangeHeaderClick += delegate(object sender, DateEventArgs e) { range = e.Date; };
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.Header, 0)));
			// Index 1 is the second week row; with Sunday-first weeks the grid starts April 28, so
			// that row starts May 5.
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.WeekHeader, 1)));
			Assert.Equal(May(1), month);
			Assert.Equal(May(5), week);

			calendar.CurrentView = CalendarView.MonthRange;
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.Header, -1)));
			Assert.Equal(May(1), range);
			// In MonthRange the header at index 1 belongs to the second month of the range and
			// reports June 1.
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.Header, 1)));
			Assert.Equal(new DateTime(2024, 6, 1), range);
		}

		[Fact]
		public void NavigationButtonsMoveByAMonthOrAYearAndRaiseVisibleDateChanged()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			// Both month and year buttons must be on, or the NextButton and PrevButton rectangles
			// asked for below would not exist.
			calendar.MonthSettings.HeaderStyle = MonthHeaderStyles.Title | MonthHeaderStyles.MonthButtons | MonthHeaderStyles.YearButtons;
			DateTime shown = DateTime.MinValue;
			calendar.VisibleDateChanged += delegate(object sender, DateChangedEventArgs e) { shown = e.NewDate; };
			// Index 1 moves one month and index 12 moves twelve months, keeping the day: May 15
			// goes to June 15, 2024, then back to June 15, 2023, and in MonthRange forward again
			// to June 15, 2024.
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.NextButton, 1)));
			Assert.Equal(new DateTime(2024, 6, 15), shown);
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.PrevButton, 12)));
			Assert.Equal(new DateTime(2023, 6, 15), calendar.Date);
			Assert.Equal(calendar.Date, shown);

			calendar.CurrentView = CalendarView.MonthRange;
			Click(calendar, Ui.Center(calendar.View.GetElementRectangle(CalendarElement.NextButton, 12)));
			Assert.Equal(new DateTime(2024, 6, 15), shown);
		}

		[Fact]
		public void TheMoreItemsCueRaisesHiddenItemClick()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			// Eight one-hour items on May 14 are more than the cell can draw, so the cell shows
			// the more-items cue.
			for (int i = 0; i < 8; i++)
				Add(calendar, May(14).AddHours(8 + i), May(14).AddHours(9 + i));
			DateTime hidden = DateTime.MinValue;
			calendar.HiddenItemClick += delegate(object sender, DateEventArgs e) { hidden = e.Date; };
			Rectangle cell = Day(calendar, May(14));
			// Scans upward from the cell's bottom, 6 px in from its right edge, until a hit test
			// reports MoreIcon, clicks there, and stops once the event has set the date; if no cue
			// is found, hidden stays MinValue and the assert fails.
			for (int y = cell.Bottom - 1; y > cell.Top && hidden == DateTime.MinValue; y--)
			{
				Point p = new Point(cell.Right - 6, y);
				if ((calendar.HitTest(p).Result & HitTestResults.MoreIcon) != 0)
					Click(calendar, p);
			}
			Assert.Equal(May(14), hidden);
		}

		[Fact]
		public void DaysAreSelectedByDraggingAndMovedByTheArrowKeys()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			Ui.Drag(calendar, Ui.Center(Day(calendar, May(6))), Ui.Center(Day(calendar, May(8))));
			Assert.Equal(May(6), calendar.Selection.StartDate);
			// Dragging from May 6 to May 8 selects May 6 up to May 9; no item is created because
			// in-place creation is off.
			Assert.Equal(May(9), calendar.Selection.EndDate);
			Assert.Empty(calendar.Schedule.Items);
			// Right shifts the three-day selection by a day (7 to 10), then Down by a week, giving
			// May 14 to 17.
			Ui.Key(calendar, System.Windows.Forms.Keys.Right);
			Ui.Key(calendar, System.Windows.Forms.Keys.Down);
			Assert.Equal(May(14), calendar.Selection.StartDate);
			Assert.Equal(May(17), calendar.Selection.EndDate);
			for (int i = 0; i < 3; i++)
				Ui.Key(calendar, System.Windows.Forms.Keys.Down);
			// Three more weeks go from May 14 to June 4; the selection has left May, so Date
			// follows it to June 1.
			Assert.Equal(new DateTime(2024, 6, 4), calendar.Selection.StartDate);
			Assert.Equal(new DateTime(2024, 6, 1), calendar.Date);

			calendar.CurrentView = CalendarView.MonthRange;
			calendar.Date = May(15);
			calendar.Selection.Set(new DateTime(2024, 8, 27));
			// August 27 plus a week is September 3, which is past the first 2 x 2 page, so the
			// view scrolls down one row.
			Ui.Key(calendar, System.Windows.Forms.Keys.Down);
			Assert.Equal(new DateTime(2024, 9, 3), calendar.Selection.StartDate);
			Assert.Equal(1, calendar.VScrollPos);
		}

		[Fact]
		public void DateStylesRestyleTheirCellsByPriorityAndApplyAllowSelectAndAllowItems()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			DayOfWeekStyle wednesdays = new DayOfWeekStyle();
			wednesdays.DayOfWeek = DayOfWeek.Wednesday;
			wednesdays.Priority = 2;
			wednesdays.Style.Brush = new MindFusion.Drawing.SolidBrush(Color.Blue);
			DateStyle day = new DateStyle();
			day.From = day.To = May(22);
			day.Priority = 1;
			day.AllowSelect = false;
			day.Style.Brush = new MindFusion.Drawing.SolidBrush(Color.Red);
			DateStyle month = new DateStyle();
			month.From = May(1);
			month.To = May(31);
			month.Style.Brush = new MindFusion.Drawing.SolidBrush(Color.Green);
			calendar.DayOfWeekStyles.Add(wednesdays);
			calendar.DayStyles.Add(day);
			calendar.MonthStyles.Add(month);

			Point p = Ui.Center(Day(calendar, May(22)));
			// May 22 is a Wednesday: the weekday style at priority 2 beats the day style at 1, so
			// the cell is blue; May 23 is covered only by the month style, so it is green.
			Assert.Equal(Color.Blue.ToArgb(), Pixel(calendar, p));
			Assert.Equal(Color.Green.ToArgb(), Pixel(calendar, Ui.Center(Day(calendar, May(23)))));
			day.Priority = 3;
			// At priority 3 the day style wins on May 22, while May 15, another Wednesday outside
			// that style, stays blue.
			Assert.Equal(Color.Red.ToArgb(), Pixel(calendar, p));
			Assert.Equal(Color.Blue.ToArgb(), Pixel(calendar, Ui.Center(Day(calendar, May(15)))));

			// AllowSelect false on May 22 makes this click leave the selection empty.
			Click(calendar, p);
			Assert.True(calendar.Selection.IsEmpty);
			day.AllowSelect = true;
			day.AllowItems = false;
			calendar.EnableDragCreate = true;
			// With items disallowed on May 22, a drag that includes that day selects it but
			// creates nothing; the drag from May 23 to 24 creates exactly one item.
			Ui.Drag(calendar, p, Ui.Center(Day(calendar, May(23))));
			Assert.Equal(May(22), calendar.Selection.StartDate);
			Assert.Empty(calendar.Schedule.Items);
			Ui.Drag(calendar, Ui.Center(Day(calendar, May(23))), Ui.Center(Day(calendar, May(24))));
			Assert.Single(calendar.Schedule.Items);
		}

		[Fact]
		public void TheGridStartsOnTheFirstDayOfTheWeekOfTheFirstLessTheLeadingWeeks()
		{
			Calendar calendar = new Calendar();
			calendar.Culture = new CultureInfo("en-US");
			// en-US weeks start on Sunday, so the grid for May starts on the Sunday on or before
			// May 1: April 28. de-DE starts on Monday: April 29.
			Assert.Equal(new DateTime(2024, 4, 28), MonthCell.GetGridStart(calendar, May(15)));
			calendar.Culture = new CultureInfo("de-DE");
			Assert.Equal(new DateTime(2024, 4, 29), MonthCell.GetGridStart(calendar, May(15)));
			calendar.MonthSettings.LeadingWeekCount = 1;
			// One leading week moves the start back seven more days, to April 22.
			Assert.Equal(new DateTime(2024, 4, 22), MonthCell.GetGridStart(calendar, May(15)));
			calendar.MonthSettings.CellLayout = MonthCellLayout.Linear;
			// In Linear layout the grid starts seven days (one leading week) before May 1, April
			// 24, with no alignment to a weekday.
			Assert.Equal(new DateTime(2024, 4, 24), MonthCell.GetGridStart(calendar, May(15)));
		}

		[Fact]
		public void TrailingWeekCountDecidesTheRowsAfterTheMonth()
		{
			Calendar calendar = new Calendar();
			calendar.Culture = new CultureInfo("en-US");
			DateTime august = new DateTime(2024, 8, 1); // fills its last row (Jul 28 - Aug 31)
			// May fits in 5 rows (April 28 to June 1); August fills exactly 5 (July 28 to August
			// 31). By these pairs, -2 adds no row, -1 always adds one, 0 adds one only when the
			// month fills its last row (May 5, August 6), and 2 adds two.
			int[] trailing = { -2, -1, 0, 2 };
			int[] mayRows = { 5, 6, 5, 7 }, augustRows = { 5, 6, 6, 7 };
			for (int i = 0; i < trailing.Length; i++)
			{
				calendar.MonthSettings.TrailingWeekCount = trailing[i];
				Assert.Equal(mayRows[i], MonthCell.GetGridRows(calendar, May(1)));
				Assert.Equal(augustRows[i], MonthCell.GetGridRows(calendar, august));
			}
			calendar.MonthSettings.LeadingWeekCount = 2;
			// Two leading and two trailing weeks around August's 5 rows give 9.
			Assert.Equal(9, MonthCell.GetGridRows(calendar, august));
		}

		[Fact]
		public void HiddenPaddingDaysAreNeitherDrawnNorHit()
		{
			Calendar calendar = Open(CalendarView.SingleMonth);
			Add(calendar, new DateTime(2024, 4, 29, 9, 0, 0), new DateTime(2024, 4, 29, 10, 0, 0));
			DayCell padding = DayCellFinder.Find(calendar.View, new DateTime(2024, 4, 29));
			// April 29 sits in the first row before May, so by default its cell is a
			// PaddingDayCell that is hit-tested as a cell and whose items count as visible.
			Assert.IsType<PaddingDayCell>(padding);
			Point p = Ui.Center(padding.Bounds);
			Assert.Equal(CalendarElement.Cell, calendar.HitTest(p).Element);
			ItemCollection items = new ItemCollection();
			calendar.View.GetVisibleItems(items);
			Assert.Single(items);

			// With padding days off the same date has no cell, the point hits nothing, its item is
			// not visible and the spot shows the window background colour.
			calendar.MonthSettings.ShowPaddingDays = State.Disabled;
			Assert.Null(DayCellFinder.Find(calendar.View, new DateTime(2024, 4, 29)));
			Assert.Equal(CalendarElement.None, calendar.HitTest(p).Element);
			items = new ItemCollection();
			calendar.View.GetVisibleItems(items);
			Assert.Empty(items);
			Assert.Equal(SystemColors.Window.ToArgb(), Pixel(calendar, p));
		}

		[Fact]
		public void SelectionFollowsAllowMultipleContinuousAndEnabled()
		{
			Selection selection = new Calendar().Selection;
			selection.Set(May(6));
			// May 6 and May 8 are not adjacent, so they stay two ranges; adding May 7 joins them
			// into one.
			selection.Add(May(8));
			Assert.Equal(2, selection.Ranges.Count);
			selection.Add(May(7));
			Assert.Single(selection.Ranges);
			selection.Remove(May(7));
			Assert.Equal(2, selection.Ranges.Count);
			// Removing May 7 splits them again, and the first range now ends at May 7, exclusive.
			Assert.Equal(May(7), ((DateRange)selection.Ranges[0]).End);

			selection.Continuous = State.Enabled;
			// With Continuous on, adding May 12 fills the gap, so one range covers May 6 up to May
			// 13.
			selection.Add(May(12));
			Assert.Single(selection.Ranges);
			Assert.Equal(May(6), selection.StartDate);
			Assert.Equal(May(13), selection.EndDate);

			selection.AllowMultiple = State.Disabled;
			// With AllowMultiple off, Add replaces the selection with May 20 alone.
			selection.Add(May(20));
			Assert.Equal(May(20), selection.StartDate);
			Assert.Equal(May(21), selection.EndDate);

			selection.Enabled = State.Disabled;
			// With the selection disabled, Set is ignored and May 20 stays selected.
			selection.Set(May(1));
			Assert.Equal(May(20), selection.StartDate);
		}

		[Fact]
		public void TheCoveringDateStyleOfHighestPriorityDecidesAndEqualPrioritiesFollowTheCollections()
		{
			Calendar calendar = new Calendar();
			DateStyle month = new DateStyle(), day = new DateStyle();
			month.From = May(1);
			month.To = May(31);
			month.AllowItems = false;
			month.Style.TextColor = Color.Green;
			day.From = day.To = May(22);
			day.Style.TextColor = Color.Red;
			calendar.MonthStyles.Add(month);
			calendar.DayStyles.Add(day);
			bool allowSelect, allowItems;
			Style style = calendar.GetDayStyle(May(22), null, true, out allowSelect, out allowItems);
			// At equal priority the day style wins over the month style, so red is returned and
			// the day style's default AllowItems applies.
			Assert.Equal(Color.Red, style.TextColor);
			Assert.True(allowItems);

			month.Priority = 1;
			style = calendar.GetDayStyle(May(22), null, true, out allowSelect, out allowItems);
			// Priority 1 makes the month style win, bringing its green and its AllowItems false.
			Assert.Equal(Color.Green, style.TextColor);
			Assert.False(allowItems);
			style = calendar.GetDayStyle(May(22), null, false, out allowSelect, out allowItems);
			// With the third argument false the month style no longer decides for May 22, and the
			// day style's red is returned.
			Assert.Equal(Color.Red, style.TextColor);
		}
	}
}
