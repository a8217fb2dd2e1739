/*
 * Tests drive a calendar control in its WeekRange and List views and check where items are drawn,
 * what hit tests return and which events fire. Open builds each calendar on Monday 13 May 2024 in
 * en-GB, so every test starts its first week on that Monday. Add and Group fill the schedule and
 * turn on contact grouping. Find and At turn dates and items back into points, which the Ui
 * helpers click, drag or key at. Every test builds its own calendar, so no state passes between
 * tests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CultureInfo = System.Globalization.CultureInfo;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The WeekRange and List views: items in their cells, header clicks, grouping by contacts,
	/// List lanes (CompactItemLanes, SetItemListLane, FreeDrag), and the rules they rest on.
	/// </summary>
	public class WeekRangeListTests
	{
		/// <summary>
		/// Builds a May 2024 date at a whole hour; the default hour of 0 gives midnight, which is
		/// the value hit tests report for a day cell.
		/// </summary>
		private static DateTime May(int day, int hour = 0)
		{
			return new DateTime(2024, 5, day, hour, 0, 0);
		}

		/// <summary>From Monday 13 May 2024 in en-GB (weeks from Monday).</summary>
		private static Calendar Open(CalendarView view)
		{
			Calendar calendar = Ui.NewCalendar(view, 700, 500);
			calendar.Culture = new CultureInfo("en-GB");
			calendar.Date = May(13);
			calendar.EndDate = new DateTime(2024, 7, 31);
			calendar.AllowInplaceCreate = false;
			return calendar;
		}

		private static Item Add(Calendar calendar, DateTime start, DateTime end, Contact contact = null)
		{
			// The contact is added before the item joins the schedule, so the item already has its
			// contact when it is first laid out.
			Appointment item = new Appointment();
			item.StartTime = start;
			item.EndTime = end;
			if (contact != null)
				item.Contacts.Add(contact);
			calendar.Schedule.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Each name becomes a contact in calendar.Contacts in the order given, so the returned
		/// array lines up with the grouped columns.
		/// </summary>
		private static Contact[] Group(Calendar calendar, params string[] names)
		{
			Contact[] contacts = new Contact[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				contacts[i] = new Contact();
				contacts[i].FirstName = names[i];
				calendar.Contacts.Add(contacts[i]);
			}
			calendar.GroupType = GroupType.Contacts;
			return contacts;
		}

		/// <summary>A point of the view whose hit test finds the element (of a date, a reference).</summary>
		private static Point Find(Calendar calendar, CalendarElement element, DateTime date, Resource reference = null)
		{
			// Scans from (2,2) in 6-pixel steps, row by row, and returns the first point that
			// matches. An element narrower than 6 pixels can be missed. Points over an item never
			// match because Item must be null. Resource must equal reference, and the default null
			// suits views without grouping. When nothing matches, an exception is thrown.
			for (int y = 2; y < calendar.Height; y += 6)
				for (int x = 2; x < calendar.Width; x += 6)
				{
					HitTestInfo info = calendar.HitTest(new Point(x, y));
					if (info.Element == element && info.Date == date && info.Item == null && info.Resource == reference)
						return new Point(x, y);
				}
			throw new Exception("not shown: " + element + " " + date);
		}

		private static HitTestInfo At(Calendar calendar, Item item)
		{
			return calendar.HitTest(Ui.Center(calendar.View.GetItemRectangle(item)));
		}

		[Fact]
		public void WeekRangeShowsItemsInTheirDaysAndWeeks()
		{
			Calendar calendar = Open(CalendarView.WeekRange);
			Item wednesday = Add(calendar, May(15, 9), May(15, 10));
			// Runs Tuesday 21 to Thursday 23 May, which is the second week of the range.
			Item nextWeek = Add(calendar, May(21, 9), May(23, 10));
			Assert.Equal(May(15), At(calendar, wednesday).Date);
			// Sunday 19 May still counts as the first week because en-GB weeks start on Monday.
			Assert.Equal(May(19), At(calendar, Add(calendar, May(19, 9), May(19, 10))).Date);
			Rectangle next = calendar.View.GetItemRectangle(nextWeek);
			// The item's left edge hits 21 May and its right edge hits 23 May, so it spans its
			// days within one row.
			Assert.Equal(May(21), calendar.HitTest(new Point(next.Left + 2, next.Top + 2)).Date);
			Assert.Equal(May(23), calendar.HitTest(new Point(next.Right - 2, next.Top + 2)).Date);
			Assert.True(next.Top > calendar.View.GetItemRectangle(wednesday).Bottom);
		}

		[Fact]
		public void HeaderClicksRaiseTheirViewsEvents()
		{
			foreach (CalendarView view in new CalendarView[] { CalendarView.WeekRange, CalendarView.List })
			{
				Calendar calendar = Open(view);
				DateTime clicked = DateTime.MinValue;
				// Each handler checks that it fires only in its own view. Both expect 13 May, the
				// calendar's Date.
				calendar.WeekRangeHeaderClick += delegate(object s, DateEventArgs e) { Assert.Equal(CalendarView.WeekRange, view); clicked = e.Date; };
				calendar.ListViewHeaderClick += delegate(object s, DateEventArgs e) { Assert.Equal(CalendarView.List, view); clicked = e.Date; };
				Point title = Ui.Center(calendar.View.HeaderBounds);
				Ui.Down(calendar, title);
				Ui.Up(calendar, title);
				Assert.Equal(May(13), clicked);
			}
		}

		[Fact]
		public void DayClickRaisesDateClickAndSelectsTheDay()
		{
			Calendar calendar = Open(CalendarView.WeekRange);
			DateTime clicked = DateTime.MinValue;
			calendar.DateClick += delegate(object s, ResourceDateEventArgs e) { clicked = e.Date; };
			// The cell for Thursday 16 May; Find skips points over items, so the click lands on
			// the bare cell.
			Point p = Find(calendar, CalendarElement.Cell, May(16));
			Ui.Down(calendar, p);
			Ui.Up(calendar, p);
			Assert.Equal(May(16), clicked);
			Assert.Equal(May(16), calendar.Selection.StartDate);
		}

		[Theory]
		[InlineData(CalendarView.WeekRange)]
		[InlineData(CalendarView.List)]
		public void GroupingByContactsGivesEachContactItsOwnColumnWithOnlyItsItems(CalendarView view)
		{
			Calendar calendar = Open(view);
			// Both views' settings are set so the same theory body works for either view.
			calendar.WeekRangeSettings.VisibleColumns = 2;
			calendar.ListViewSettings.VisibleColumns = 2;
			Contact[] people = Group(calendar, "Ann", "Bob");
			Item ann = Add(calendar, May(14, 9), May(14, 10), people[0]);
			Item bob = Add(calendar, May(14, 9), May(14, 10), people[1]);
			Assert.Same(people[0], calendar.GetContactAt(Ui.Center(calendar.View.GetItemRectangle(ann))));
			Assert.Same(people[1], calendar.GetContactAt(Ui.Center(calendar.View.GetItemRectangle(bob))));
			Assert.Same(ann, At(calendar, ann).Item);
			Assert.Same(bob, At(calendar, bob).Item);
		}

		[Fact]
		public void GroupedWeekendsShareOneSlotOneAboveTheOther()
		{
			Calendar calendar = Open(CalendarView.WeekRange);
			calendar.WeekRangeSettings.GroupWeekends = State.Enabled;
			// Saturday 18, Sunday 19 and Friday 17 May. Saturday's top equals Friday's, Sunday
			// lies below Saturday in the same column, and that column sits to the right of Friday.
			Rectangle saturday = calendar.View.GetItemRectangle(Add(calendar, May(18, 9), May(18, 10)));
			Rectangle sunday = calendar.View.GetItemRectangle(Add(calendar, May(19, 9), May(19, 10)));
			Rectangle friday = calendar.View.GetItemRectangle(Add(calendar, May(17, 9), May(17, 10)));
			Assert.Equal(saturday.Left, sunday.Left);
			Assert.True(sunday.Top > saturday.Bottom);
			Assert.Equal(friday.Top, saturday.Top);
			Assert.True(saturday.Left > friday.Right);
		}

		[Fact]
		public void WeekRangeArrowKeysMoveByDaysAndWeeksAndScrollWeeksIntoView()
		{
			Calendar calendar = Open(CalendarView.WeekRange);
			calendar.Selection.Set(May(14), May(15));
			// Right moves the selection one day, from 14 to 15 May. Each Down then moves it a
			// week: 15 → 22 → 29 May, which is in the third week, and the view scrolls by one row.
			Ui.Key(calendar, Keys.Right);
			Assert.Equal(May(15), calendar.Selection.StartDate);
			Ui.Key(calendar, Keys.Down);
			Ui.Key(calendar, Keys.Down);
			Assert.Equal(May(29), calendar.Selection.StartDate);
			Assert.Equal(1, calendar.VScrollPos);
		}

		[Fact]
		public void ListLaysItemsInCellsAndFirstFreeLanes()
		{
			Calendar calendar = Open(CalendarView.List);
			Item first = Add(calendar, May(14), May(16));
			Item second = Add(calendar, May(15, 9), May(15, 10));
			Item third = Add(calendar, May(16, 9), May(16, 10));
			Rectangle a = calendar.View.GetItemRectangle(first), b = calendar.View.GetItemRectangle(second),
				c = calendar.View.GetItemRectangle(third);
			// One lane is the item size plus the spacing. The first item ends at midnight on 16
			// May, so it covers 14 and 15 May. The second item, on the 15th, overlaps it and drops
			// to lane 1. The third, on the 16th, is clear of it and reuses lane 0.
			int lane = calendar.ItemSettings.Size + calendar.ItemSettings.Spacing;
			Assert.Equal(a.Top + lane, b.Top);
			Assert.Equal(a.Top, c.Top);
			Assert.Equal(May(14), calendar.HitTest(new Point(a.Left + 2, a.Top + 2)).Date);
			Assert.Equal(May(16), At(calendar, third).Date);
		}

		[Fact]
		public void SetItemListLaneMovesTheItemAndRaisesItemListLaneChanged()
		{
			Calendar calendar = Open(CalendarView.List);
			Item item = Add(calendar, May(14), May(15));
			Rectangle before = calendar.View.GetItemRectangle(item);
			int raised = 0;
			calendar.ItemListLaneChanged += delegate(object s, MindFusion.Scheduling.Compact.ItemEventArgs e) { Assert.Same(item, e.Item); raised++; };
			// Lane 2 puts the item two lane heights below its lane-0 position. The event fires
			// once, for this item.
			calendar.SetItemListLane(item, 2);
			Assert.Equal(1, raised);
			Assert.Equal(before.Top + 2 * (calendar.ItemSettings.Size + calendar.ItemSettings.Spacing),
				calendar.View.GetItemRectangle(item).Top);
			Assert.Equal(2, At(calendar, item).Lane);
		}

		[Fact]
		public void CompactItemLanesPacksLanesKeepingTheirOrder()
		{
			Calendar calendar = Open(CalendarView.List);
			Item low = Add(calendar, May(14), May(16));
			Item high = Add(calendar, May(15), May(17));
			Item alone = Add(calendar, May(18), May(19));
			Item kept = Add(calendar, May(20), May(21));
			// low (14–16) and high (15–17) overlap, while alone (18–19) and kept (20–21) overlap
			// nothing. Their lanes are set to kept 0, high 1, low 4 and alone 3.
			calendar.SetItemListLane(kept, 0);
			calendar.SetItemListLane(high, 1);
			calendar.SetItemListLane(low, 4);
			calendar.SetItemListLane(alone, 3);
			int raised = 0;
			// The handler is attached after the SetItemListLane calls, so it counts only changes
			// made by compaction.
			calendar.ItemListLaneChanged += delegate { raised++; };
			calendar.CompactItemLanes();
			// high falls to 0 and alone falls to 0. low falls to 1 and stays below high, so the
			// order of the lanes is kept. kept is already at 0 and raises no event, which leaves
			// three events.
			Assert.Equal(0, calendar.GetItemData(high).ListLane);
			Assert.Equal(0, calendar.GetItemData(alone).ListLane);
			Assert.Equal(1, calendar.GetItemData(low).ListLane);
			Assert.Equal(0, calendar.GetItemData(kept).ListLane);
			Assert.Equal(3, raised);
			Assert.True(calendar.View.GetItemRectangle(low).Top > calendar.View.GetItemRectangle(high).Top);
		}

		[Fact]
		public void FreeDragMovesTheItemToTheLaneUnderTheMouse()
		{
			Calendar calendar = Open(CalendarView.List);
			calendar.ListViewSettings.FreeDrag = State.Enabled;
			Item item = Add(calendar, May(14), May(15));
			int lanes = -1, newLane = -1;
			calendar.ItemListLaneChanged += delegate { lanes = calendar.GetItemData(item).ListLane; };
			calendar.ItemModifying += delegate(object s, ItemModifyConfirmEventArgs e) { newLane = e.NewListLane; };
			Point from = Ui.Center(calendar.View.GetItemRectangle(item));
			// The drag goes three lane heights down. With FreeDrag on, the item changes lane to 3
			// and keeps its start date.
			Ui.Drag(calendar, from, new Point(from.X, from.Y + 3 * (calendar.ItemSettings.Size + calendar.ItemSettings.Spacing)));
			Assert.Equal(3, newLane);
			Assert.Equal(3, lanes);
			Assert.Equal(May(14), item.StartTime);

			calendar.ListViewSettings.FreeDrag = State.Disabled;
			from = Ui.Center(calendar.View.GetItemRectangle(item));
			// With FreeDrag off, moving a seventh of the contents width to the right shifts the
			// item from 14 to 15 May. The 40 pixels of downward movement leave its lane at 3.
			Ui.Drag(calendar, from, new Point(from.X + calendar.View.ContentsBounds.Width / 7, from.Y + 40));
			Assert.Equal(3, calendar.GetItemData(item).ListLane);
			Assert.Equal(May(15), item.StartTime);
		}

		[Fact]
		public void ListSnappingGivesHitDatesInSnapUnits()
		{
			Calendar calendar = Open(CalendarView.List);
			Point p = Find(calendar, CalendarElement.Cell, May(15));
			Rectangle cell = calendar.HitTest(p).Bounds;
			// Just past three quarters of the cell's width. Without snapping the hit is still the
			// whole day. With hourly snapping, three quarters of 24 hours is 18, so the hit covers
			// 18:00 to 19:00. The extra pixel keeps the point past the boundary.
			Point late = new Point(cell.Left + cell.Width * 3 / 4 + 1, p.Y);
			Assert.Equal(May(15), calendar.HitTest(late).Date);
			calendar.ListViewSettings.EnableSnapping = State.Enabled;
			calendar.ListViewSettings.SnapUnit = TimeUnit.Hour;
			HitTestInfo info = calendar.HitTest(late);
			Assert.Equal(May(15, 18), info.Date);
			Assert.Equal(May(15, 19), info.EndDate);
		}

		[Fact]
		public void VirtualItemSpaceScrollsLanesWithItemScroll()
		{
			Calendar calendar = Open(CalendarView.List);
			calendar.ListViewSettings.EnableVirtualItemSpace = State.Enabled;
			// Thirty items fill lanes 0 to 29 out of 40.
			calendar.ListViewSettings.TotalLaneCount = 40;
			Item[] items = new Item[30];
			for (int i = 0; i < items.Length; i++)
				calendar.SetItemListLane(items[i] = Add(calendar, May(14), May(15)), i);
			Rectangle third = calendar.View.GetItemRectangle(items[3]);
			// Scrolling two lanes hides item 0, whose rectangle becomes empty, and moves item 5 to
			// where item 3 was. ItemScroll and VScrollPos follow each other both ways.
			calendar.ItemScroll = 2;
			Assert.Equal(2, calendar.VScrollPos);
			Assert.True(calendar.View.GetItemRectangle(items[0]).IsEmpty);
			Assert.Equal(third.Top, calendar.View.GetItemRectangle(items[5]).Top);
			calendar.VScrollPos = 5;
			Assert.Equal(5, calendar.ItemScroll);
			// EnsureVisible on the first item scrolls the lanes back to 0.
			calendar.EnsureVisible(items[0]);
			Assert.Equal(0, calendar.ItemScroll);
			Assert.False(calendar.View.GetItemRectangle(items[0]).IsEmpty);
		}

		[Fact]
		public void ListNavigatesAndScrollsByCells()
		{
			Calendar calendar = Open(CalendarView.List);
			calendar.ListViewSettings.NumberOfCells = 30;
			calendar.ListViewSettings.ScrollStep = 3;
			DateTime shown = DateTime.MinValue;
			calendar.VisibleDateChanged += delegate(object s, DateChangedEventArgs e) { shown = e.NewDate; };
			Rectangle title = calendar.View.HeaderBounds;
			// Near the right end of the header. The click moves the view forward by ScrollStep
			// cells, so 3 days: 13 → 16 May.
			Point next = new Point(title.Right - 6, title.Top + title.Height / 2);
			Ui.Down(calendar, next);
			Ui.Up(calendar, next);
			Assert.Equal(May(16), shown);
			// Starts 20 days after 16 May. EnsureVisible moves the horizontal scroll to 14.
			Item late = Add(calendar, May(16).AddDays(20), May(16).AddDays(21));
			calendar.EnsureVisible(late);
			Assert.Equal(20 - 6, calendar.HScrollPos);
			// Forty days out, which is past the 30 cells, so EnsureVisible moves Date to that day
			// at midnight.
			calendar.EnsureVisible(May(16, 9).AddDays(40));
			Assert.Equal(May(16).AddDays(40), calendar.Date);
			calendar.ListViewSettings.CellUnits = TimeUnit.Week;
			calendar.Selection.Set(May(16), May(17));
			// With week cells, Right moves the selection a whole week, from 16 to 23 May.
			Ui.Key(calendar, Keys.Right);
			Assert.Equal(May(23), calendar.Selection.StartDate);
			// whole years keep the time of day, as the other units do
			calendar.ListViewSettings.CellUnits = TimeUnit.Year;
			calendar.Date = May(16, 9);
			Ui.Down(calendar, next);
			Ui.Up(calendar, next);
			Assert.Equal(May(16, 9).AddYears(3), shown);
			// a day that the month lacks becomes its last day: 31 May less three months is 29 February
			calendar.ListViewSettings.CellUnits = TimeUnit.Month;
			calendar.Date = May(31);
			// Near the left end of the header. This click moves back by three cells.
			Point previous = new Point(title.Left + 6, next.Y);
			Ui.Down(calendar, previous);
			Ui.Up(calendar, previous);
			Assert.Equal(new DateTime(2024, 2, 29), shown);
		}
	}
}
