/*
 * Drives the Resources sample's MainForm and its ResourceForm dialog, then checks Resource-view
 * rules on bare calendars. The dialogs are modal, so a test first arms OnDialog's timer and then
 * makes the click that opens the dialog; the timer's ticks run inside the modal loop, act on the
 * dialog and close it, and leaving the using block disposes the timer. PointAt is called before
 * right-clicks that open the dialog. The later tests build a one-contact calendar over February
 * 2006 and check lanes, drag expansion, snapping and hit tests.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using MindFusion.Scheduling.Compact.Samples.CS.Resources;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The "Resources" program through its own forms, and the Resource view rules that
	/// the program rests on.
	/// </summary>
	public class ResourcesTests
	{
		private static Calendar Open(out MainForm form)
		{
			form = new MainForm();
			form.Show();
			return Ui.Field<Calendar>(form, "_calendar");
		}

		/// <summary>
		/// The cast throws InvalidCastException if the current view is not the Resource view.
		/// </summary>
		private static ResourceViewCell View(Calendar calendar)
		{
			return (ResourceViewCell)calendar.View;
		}

		/// <summary>
		/// The view's children are the rows, one per contact, in the order the start test checks.
		/// </summary>
		private static ResourceRowCell Row(Calendar calendar, int index)
		{
			return (ResourceRowCell)calendar.View.Children[index];
		}

		/// <summary>
		/// Runs an action on a modal form (ResourceForm, or Mono's MessageBoxForm) once it shows:
		/// a timer ticks inside the form's modal loop. Dispose stops the timer.
		/// </summary>
		private static Timer OnDialog(string typeName, Action<Form> action)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Iterates over a copy of OpenForms, because the action may close a form, and that
				// would change the live collection during the loop.
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					// Only a visible form of the given type name counts, so a tick that comes
					// before the dialog is shown does nothing.
					if (form.GetType().Name == typeName && form.Visible)
					{
						// The timer stops before the action runs, so a slow action or a dialog it
						// opens is never acted on twice.
						timer.Stop();
						action(form);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		private static string MessageText(Form box)
		{
			// Reads the private msgbox_text field by reflection when the form's type has one, and
			// otherwise falls back to the form's Text.
			FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return text != null ? (string)text.GetValue(box) : box.Text;
		}

		/// <summary>Puts the mouse pointer over a point of a control (the program reads MousePosition).</summary>
		private static void PointAt(Control control, Point p)
		{
			Point screen = control.PointToScreen(p);
			Cursor.Position = screen;
			// Polls for at most 100 rounds of 10 ms, about one second, pumping messages until
			// MousePosition reports the target point; after that it goes on without error.
			for (int i = 0; i < 100 && Control.MousePosition != screen; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>The booking that starts first, scrolled into view.</summary>
		private static Item Earliest(Calendar calendar)
		{
			// OrderBy is stable, so among equal start times the earlier item in the schedule wins;
			// First throws on an empty schedule.
			Item item = calendar.Schedule.Items.Cast<Item>().OrderBy(i => i.StartTime).First();
			calendar.EnsureVisible(item);
			return item;
		}

		[Fact]
		public void StartShowsTheContactRowsTimelinesAndBookingsInLanes()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				ResourceViewCell view = View(calendar);
				Assert.Equal(CalendarView.Resources, calendar.CurrentView);
				Assert.Equal(new[] { "Douglas Clark", "Jayna Silversteed", "Joe Timberwood" },
					view.Children.Cast<ResourceRowCell>().Select(r => calendar.GetReferenceName(r.Reference)));
				// The view starts at February 1, 2006 and ends at April 20, 2008, with more
				// columns than fit, so it scrolls sideways.
				Assert.Equal(new DateTime(2006, 2, 1), view.GetFirstVisibleDate());
				Assert.Equal(new DateTime(2008, 4, 20), view.RangeEnd);
				Assert.True(view.ColumnCount > view.VisibleColumnCount);

				// x sits just inside the body's left edge; y = 2, 20 and 38 fall in the top
				// (months), middle (weeks) and bottom (days) timeline bands.
				int x = view.Body.Left + 2;
				HitTestInfo top = calendar.HitTest(new Point(x, 2)), middle = calendar.HitTest(new Point(x, 20)),
					bottom = calendar.HitTest(new Point(x, 38));
				Assert.Equal(CalendarElement.TopTimeline, top.Element);
				Assert.Equal(new DateTime(2006, 3, 1), top.EndDate);
				Assert.Equal(CalendarElement.MiddleTimeline, middle.Element);
				Assert.Equal(TimeSpan.FromDays(7), middle.EndDate - middle.Date);
				Assert.Equal(CalendarElement.BottomTimeline, bottom.Element);
				Assert.Equal(new DateTime(2006, 2, 2), bottom.EndDate);
				Assert.Equal(18, bottom.Bounds.Height);
				// a pattern that is not a date pattern is refused and the old one kept
				TimelineSettings months = calendar.ResourceViewSettings.TopTimelineSettings;
				Assert.Throws<FormatException>(() => months.Format = "%");
				Assert.Equal("MMMM yyyy", months.Format);

				using (Bitmap bitmap = Ui.Render(calendar))
				{
					// The point is 5 px in from the left and 5 px up from the bottom of the first
					// cell of row 0, where the Green theme's fill shows.
					Rectangle cell = view.CellBounds(0, Row(calendar, 0).ContentsBounds);
					Color green = Theme.Green.ResourceViewSettings.Style.FillColor;
					Assert.Equal(green.ToArgb(), bitmap.GetPixel(cell.Left + 5, cell.Bottom - 5).ToArgb());
				}

				Assert.Equal(20, calendar.Schedule.Items.Count);
				foreach (Item item in calendar.Schedule.Items)
				{
					// Each booking is scrolled into view first, because bookings outside the
					// visible columns have empty rectangles.
					calendar.EnsureVisible(item);
					HitTestInfo hit = calendar.HitTest(Ui.Center(calendar.View.GetItemRectangle(item)));
					Assert.Same(item, hit.Item);
					// The row a booking sits in is the one for its first contact.
					Assert.Same(item.Contacts[0], hit.Resource);
				}
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void RightClickOnABookingEditsItInTheDialog()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				Item item = Earliest(calendar);
				Rectangle before = calendar.View.GetItemRectangle(item);
				Point p = Ui.Center(before);
				// The new end is three days after the start, longer than the current span, so the
				// bar must widen.
				DateTime end = item.StartTime.AddDays(3);
				string name = null, from = null;
				Contact person = null;
				// The handler reads the dialog's fields before changing them, so the asserts below
				// check what the dialog was filled with.
				using (OnDialog("ResourceForm", delegate(Form f)
				{
					name = Ui.Field<TextBox>(f, "_name").Text;
					from = Ui.Field<TextBox>(f, "_from").Text;
					person = calendar.Contacts[Ui.Field<ComboBox>(f, "_person").SelectedIndex];
					Ui.Field<TextBox>(f, "_name").Text = "Changed";
					Ui.Field<TextBox>(f, "_to").Text = end.ToString();
					Ui.Invoke(f, "_btnOK_Click", f, EventArgs.Empty);
				}))
					Ui.Down(calendar, p, MouseButtons.Right);
				Assert.StartsWith("Resource ", name);
				// The dialog shows the start in DateTime's default text form, so comparing against
				// ToString matches it.
				Assert.Equal(item.StartTime.ToString(), from);
				Assert.Same(item.Contacts[0], person);
				Assert.Equal("Changed", item.HeaderText);
				Assert.Equal(end, item.EndTime);
				Assert.True(calendar.View.GetItemRectangle(item).Width > before.Width);

				// Cancel must leave the booking unchanged even though its name was edited.
				using (OnDialog("ResourceForm", delegate(Form f)
				{
					Ui.Field<TextBox>(f, "_name").Text = "Cancelled";
					Ui.Invoke(f, "_btnCancel_Click", f, EventArgs.Empty);
				}))
					Ui.Down(calendar, Ui.Center(calendar.View.GetItemRectangle(item)), MouseButtons.Right);
				Assert.Equal("Changed", item.HeaderText);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void RightClickOnAnEmptyPlaceAddsABookingToThatRow()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				Rectangle area = Row(calendar, 1).ContentsBounds;
				// The point is 3 px inside the top-left of row 1's contents, in the first visible
				// day.
				Point p = new Point(area.Left + 3, area.Top + 3);
				PointAt(calendar, p);
				string from = null, to = null;
				int person = -1;
				using (OnDialog("ResourceForm", delegate(Form f)
				{
					from = Ui.Field<TextBox>(f, "_from").Text;
					to = Ui.Field<TextBox>(f, "_to").Text;
					person = Ui.Field<ComboBox>(f, "_person").SelectedIndex;
					Ui.Field<TextBox>(f, "_name").Text = "Booked";
					Ui.Invoke(f, "_btnOK_Click", f, EventArgs.Empty);
				}))
					Ui.Down(calendar, p, MouseButtons.Right);
				// The dialog is filled with the day under the pointer, February 1 to 2, 2006, and
				// the person of row 1.
				Assert.Equal(new DateTime(2006, 2, 1).ToString(), from);
				Assert.Equal(new DateTime(2006, 2, 2).ToString(), to);
				Assert.Equal(1, person);
				// The new booking is appended after the 20 start bookings, at index 20.
				Item added = calendar.Schedule.Items[20];
				Assert.Equal("Booked", added.HeaderText);
				Assert.Same(calendar.Contacts[1], calendar.HitTest(Ui.Center(calendar.View.GetItemRectangle(added))).Resource);

				bool opened = false;
				// y = 5 lies in the top timeline, which belongs to no row, so a right-click there
				// opens no dialog and adds nothing.
				Point timeline = new Point(p.X, 5);
				PointAt(calendar, timeline);
				using (OnDialog("ResourceForm", delegate(Form f) { opened = true; f.Close(); }))
					Ui.Down(calendar, timeline, MouseButtons.Right);
				Assert.False(opened);
				Assert.Null(calendar.GetContactAt(timeline));
				Assert.Equal(21, calendar.Schedule.Items.Count);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TheDialogAsksForAPersonAndResetsAWrongDate()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				// The dialog is built directly with a null item and never shown; the OK handler is
				// invoked with no person chosen.
				ResourceForm dialog = new ResourceForm(calendar, null);
				string message = null;
				using (OnDialog("MessageBoxForm", delegate(Form box) { message = MessageText(box); box.Close(); }))
					Ui.Invoke(dialog, "_btnOK_Click", dialog, EventArgs.Empty);
				Assert.Equal("Select person!", message);
				Assert.Equal(20, calendar.Schedule.Items.Count);

				TextBox from = Ui.Field<TextBox>(dialog, "_from");
				// Text that is not a date is refused when focus leaves: the handler shows a
				// message and resets the field to the current time, checked to within one minute.
				from.Text = "no date";
				message = null;
				using (OnDialog("MessageBoxForm", delegate(Form box) { message = MessageText(box); box.Close(); }))
					Ui.Invoke(dialog, "_from_LostFocus", from, EventArgs.Empty);
				Assert.NotNull(message);
				Assert.True(Math.Abs((DateTime.Parse(from.Text) - DateTime.Now).TotalMinutes) < 1);
				dialog.Dispose();
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void DragsMoveAndResizeBookingsByWholeDaysUntilResetDrag()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				Item item = Earliest(calendar);
				DateTime start = item.StartTime, end = item.EndTime;
				// Asking for cell 0 of an empty row rectangle yields the width of one day column.
				int width = View(calendar).CellBounds(0, Rectangle.Empty).Width;
				Point p = Ui.Center(calendar.View.GetItemRectangle(item));
				// Dragging the middle of the bar left by one column moves both ends back one day.
				Ui.Drag(calendar, p, new Point(p.X - width, p.Y));
				Assert.Equal(start.AddDays(-1), item.StartTime);
				Assert.Equal(end.AddDays(-1), item.EndTime);

				Rectangle r = calendar.View.GetItemRectangle(item);
				p = Ui.Center(r);
				// Dragging the right edge by one column snaps the end to whole days: an end of Feb
				// 5 00:00 becomes Feb 4 after the move; one tick less is Feb 3, plus two days
				// gives Feb 5.
				Ui.Drag(calendar, new Point(r.Right - 1, p.Y), new Point(r.Right - 1 + width, p.Y));
				Assert.Equal(end.AddDays(-1).AddTicks(-1).Date.AddDays(2), item.EndTime);

				start = item.StartTime;
				p = Ui.Center(calendar.View.GetItemRectangle(item));
				Ui.Down(calendar, p);
				for (int i = 1; i <= 4; i++)
					Ui.Move(calendar, new Point(p.X - width * i / 4, p.Y));
				Assert.Equal(start.AddDays(-1), item.StartTime);
				// ResetDrag restores the start at once, and the following mouse up applies
				// nothing.
				calendar.ResetDrag();
				Assert.Equal(start, item.StartTime);
				Ui.Up(calendar, new Point(p.X - width, p.Y));
				Assert.Equal(start, item.StartTime);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void ClickingARowHeaderCollapsesAndExpandsTheRow()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				// Expandable rows are off in the form, so they are turned on here before the
				// header click.
				calendar.ResourceViewSettings.ExpandableRows = State.Enabled;
				ResourceRowCell row = Row(calendar, 0);
				Item item = calendar.Schedule.Items.Cast<Item>().First(i => i.Contacts[0] == row.Reference);
				int height = row.Height;
				Ui.Down(calendar, Ui.Center(row.HeaderBounds));
				// Collapsing shrinks row 0 and hides its bookings, so their rectangles become
				// empty; a second click restores the original height.
				Assert.True(calendar.IsRowCollapsed(row.Reference));
				Assert.True(Row(calendar, 0).Height < height);
				Assert.True(calendar.View.GetItemRectangle(item).IsEmpty);
				Ui.Down(calendar, Ui.Center(Row(calendar, 0).HeaderBounds));
				Assert.False(calendar.IsRowCollapsed(row.Reference));
				Assert.Equal(height, Row(calendar, 0).Height);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void HiddenDaysGetNoCellsAndCellsShowTheVisibleHours()
		{
			Calendar calendar = Ui.NewCalendar(CalendarView.Resources, 400, 300);
			calendar.Date = new DateTime(2006, 2, 1);
			calendar.EndDate = new DateTime(2006, 3, 1);
			ResourceViewSettings settings = calendar.ResourceViewSettings;
			settings.HiddenDays = DaysOfWeek.Saturday | DaysOfWeek.Sunday;
			settings.VisibleStartTime = TimeSpan.FromHours(8);
			settings.VisibleEndTime = TimeSpan.FromHours(18);
			settings.SnapUnit = TimeUnit.Hour;
			ResourceViewCell view = View(calendar);
			// February 1 to March 1, 2006 is 28 days; without its eight weekend days (4, 5, 11,
			// 12, 18, 19, 25, 26), 20 cells remain.
			Assert.Equal(20, view.CellCount);
			for (int i = 0; i < view.CellCount; i++)
				Assert.True(view.CellStart(i).DayOfWeek != DayOfWeek.Saturday && view.CellStart(i).DayOfWeek != DayOfWeek.Sunday);
			Rectangle cell = view.CellBounds(2, view.Body);
			// Cell 2 is Friday, February 3; with hourly snapping inside 8:00 to 18:00, its left
			// edge hits 8:00 and its right edge the last hour, 17:00.
			Assert.Equal(new DateTime(2006, 2, 3, 8, 0, 0), calendar.HitTest(new Point(cell.Left, cell.Top + 5)).Date);
			Assert.Equal(new DateTime(2006, 2, 3, 17, 0, 0), calendar.HitTest(new Point(cell.Right - 1, cell.Top + 5)).Date);

			calendar.Selection.Set(new DateTime(2006, 2, 3), new DateTime(2006, 2, 4));
			settings.SnapUnit = TimeUnit.Day;
			Ui.Key(calendar, Keys.Right);
			// With day snapping, Right from Friday skips the hidden weekend and lands on Monday,
			// February 6.
			Assert.Equal(new DateTime(2006, 2, 6), calendar.Selection.StartDate);
		}

		private static Calendar ContactCalendar(out Contact contact)
		{
			// One contact with grouping by contacts gives a single row, over February 2006.
			Calendar calendar = Ui.NewCalendar(CalendarView.Resources, 400, 300);
			contact = new Contact();
			contact.FirstName = "Ann";
			calendar.Contacts.Add(contact);
			calendar.GroupType = GroupType.Contacts;
			calendar.Date = new DateTime(2006, 2, 1);
			calendar.EndDate = new DateTime(2006, 3, 1);
			return calendar;
		}

		/// <summary>
		/// Days are midnights in February 2006 and the end is exclusive, so Add(.., 2, 5) covers
		/// February 2, 3 and 4.
		/// </summary>
		private static Item Add(Calendar calendar, Contact contact, int fromDay, int toDay)
		{
			Appointment item = new Appointment();
			item.StartTime = new DateTime(2006, 2, fromDay);
			item.EndTime = new DateTime(2006, 2, toDay);
			item.Contacts.Add(contact);
			calendar.Schedule.Items.Add(item);
			return item;
		}

		[Fact]
		public void OverlappingItemsTakeSeparateLanesAndTheRowGrowsWithThem()
		{
			Contact contact;
			Calendar calendar = ContactCalendar(out contact);
			calendar.ResourceViewSettings.LaneSize = 50;
			Item a = Add(calendar, contact, 2, 5), b = Add(calendar, contact, 3, 4), c = Add(calendar, contact, 5, 6);
			Rectangle ra = calendar.View.GetItemRectangle(a), rb = calendar.View.GetItemRectangle(b),
				rc = calendar.View.GetItemRectangle(c);
			// b overlaps a and goes to the second lane, 50 px lower; c starts exactly where a
			// ends, so it shares a's lane and starts at a's right edge.
			Assert.Equal(ra.Top + 50, rb.Top);
			Assert.Equal(ra.Top, rc.Top);
			Assert.Equal(ra.Right, rc.Left);
			Assert.Equal(rb.Width * 3, ra.Width);
			// Two lanes of 50 px plus 2 px make the row's height.
			Assert.Equal(2 * 50 + 2, Row(calendar, 0).Height);
		}

		[Fact]
		public void TheDraggedBookingCoversItsRowWhenExpandActiveItemOnNamesTheAction()
		{
			Contact contact;
			Calendar calendar = ContactCalendar(out contact);
			calendar.ResourceViewSettings.LaneSize = 30;
			calendar.ResourceViewSettings.ExpandActiveItemOn = ItemAction.Move;
			Item a = Add(calendar, contact, 2, 5), b = Add(calendar, contact, 3, 6);
			Rectangle lane = calendar.View.GetItemRectangle(b), row = Row(calendar, 0).ContentsBounds;
			Point center = Ui.Center(lane);

			Ui.Down(calendar, center);
			// Moving one column right moves b's start from February 3 to 4.
			Ui.Move(calendar, new Point(center.X + View(calendar).CellBounds(0, row).Width, center.Y));
			Rectangle dragged = calendar.View.GetItemRectangle(b);
			Assert.Equal(new DateTime(2006, 2, 4), b.StartTime);
			// During the move the booking fills the row's height less 2 px and may overlap a;
			// ResetDrag returns it to its old lane rectangle.
			Assert.Equal(row.Height - 2, dragged.Height);
			Assert.True(dragged.IntersectsWith(calendar.View.GetItemRectangle(a)));
			calendar.ResetDrag();
			Assert.Equal(lane, calendar.View.GetItemRectangle(b));
		}

		[Fact]
		public void HitTestsSnapCellsAndNameTimelinesAndRowHeaders()
		{
			Contact contact;
			Calendar calendar = ContactCalendar(out contact);
			ResourceViewCell view = View(calendar);
			Rectangle cell = view.CellBounds(1, Row(calendar, 0).ContentsBounds);
			// The point is three fifths across cell 1, February 2; with day snapping the hit
			// covers February 2 up to February 3.
			Point p = new Point(cell.Left + cell.Width * 3 / 5, cell.Top + 5);
			HitTestInfo hit = calendar.HitTest(p);
			Assert.Equal(CalendarElement.Cell, hit.Element);
			Assert.Equal(new DateTime(2006, 2, 2), hit.Date);
			Assert.Equal(new DateTime(2006, 2, 3), hit.EndDate);
			Assert.Same(contact, calendar.GetContactAt(p));
			calendar.ResourceViewSettings.SnapUnit = TimeUnit.Hour;
			calendar.ResourceViewSettings.SnapUnitCount = 6;
			// With a six-hour snap, three fifths of a day is 14:24, which snaps down to 12:00.
			Assert.Equal(new DateTime(2006, 2, 2, 12, 0, 0), calendar.HitTest(p).Date);

			Resource clicked = null;
			DateTime timelineDate = DateTime.MinValue;
			calendar.ResourceViewRowHeaderClick += delegate(object sender, ResourceDateEventArgs e) { clicked = e.Resource; };
			calendar.ResourceViewBottomTimelineClick += delegate(object sender, DateEventArgs e) { timelineDate = e.Date; };
			Ui.Down(calendar, Ui.Center(Row(calendar, 0).HeaderBounds));
			// y = 40 is in the bottom timeline, over the column of February 2, which raises the
			// timeline click and belongs to no contact.
			Ui.Down(calendar, new Point(p.X, 40));
			Assert.Same(contact, clicked);
			Assert.Equal(new DateTime(2006, 2, 2), timelineDate);
			Assert.Null(calendar.GetContactAt(new Point(p.X, 40)));
		}
	}
}
