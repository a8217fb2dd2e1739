/*
 * Exercises the Timetable view through simulated mouse and keyboard input: selecting, moving,
 * resizing, deleting, creating and renaming items, moving the cell selection, scrolling and custom
 * drawing. Each test starts from Timetable, which shows one day with one item from 2:00 to 4:00,
 * and derives screen points from the view's item rectangles and the cell size, so pointer moves
 * map to whole cells. Confirm handlers refuse actions, and the tests check that a refusal leaves
 * the schedule unchanged. Rectangles are read again after each change because the layout moves
 * with the item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using ItemEventArgs = MindFusion.Scheduling.Compact.ItemEventArgs;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Items by mouse and keyboard, scrolling and custom drawing in the Timetable view.
	/// </summary>
	public class TimetableTests
	{
		/// <summary>
		/// The only column shown unless a test adds more dates.
		/// </summary>
		private static readonly DateTime Day = new DateTime(2024, 5, 6);

		/// <summary>
		/// The item is handed back through out so tests can compare it by reference with event
		/// arguments and recompute its rectangle after each change.
		/// </summary>
		private static Calendar Timetable(out Appointment item)
		{
			Calendar calendar = Ui.NewCalendar(CalendarView.Timetable, 240, 400);
			calendar.TimetableSettings.Dates.Add(Day);
			item = new Appointment();
			item.HeaderText = "Meeting";
			item.StartTime = Day.AddHours(2);
			item.EndTime = Day.AddHours(4);
			calendar.Schedule.Items.Add(item);
			return calendar;
		}

		/// <summary>
		/// Pixel height of one cell; the drag and arrow-key tests show a cell spans 30 minutes, so
		/// a move of 2 cells shifts an item by one hour.
		/// </summary>
		private static int Cell(Calendar calendar)
		{
			return calendar.TimetableSettings.CellSize;
		}

		[Fact]
		public void ClickSelectsTheItemAndReportsTheButton()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			MouseButtons clicked = MouseButtons.None;
			int changes = 0;
			// The assert inside the handler checks that the event reports the clicked item.
			calendar.ItemClick += delegate(object s, ItemMouseEventArgs e) { clicked = e.Button; Assert.Same(item, e.Item); };
			calendar.ItemSelectionChanged += delegate(object s, ItemSelectionEventArgs e) { changes++; };
			Point center = Ui.Center(calendar.View.GetItemRectangle(item));

			Ui.Down(calendar, center, MouseButtons.Right);
			Ui.Up(calendar, center, MouseButtons.Right);
			Assert.Equal(MouseButtons.Right, clicked);
			Assert.True(calendar.ItemSelection.Contains(item));

			// clicking an empty cell deselects; a refused selection keeps the item unselected
			Point empty = new Point(center.X, calendar.View.GetItemRectangle(item).Bottom + 2 * Cell(calendar));
			Ui.Down(calendar, empty);
			Ui.Up(calendar, empty);
			Assert.Equal(0, calendar.ItemSelection.Count);
			calendar.ItemSelecting += delegate(object s, ItemConfirmEventArgs e) { e.Confirm = false; };
			Ui.Down(calendar, center);
			Ui.Up(calendar, center);
			Assert.Equal(0, calendar.ItemSelection.Count);
			// Two selection changes: selecting on the right click and clearing on the empty cell;
			// the refused selection raises none.
			Assert.Equal(2, changes);
		}

		[Fact]
		public void DraggingMovesAndResizesTheItemUnlessRefused()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			DateTime oldStart = DateTime.MinValue;
			calendar.ItemModified += delegate(object s, ItemModifiedEventArgs e) { oldStart = e.OldStartTime; };
			Rectangle bounds = calendar.View.GetItemRectangle(item);

			// Moving the centre down two cells shifts the whole item by one hour and keeps its
			// length: 2:00 to 4:00 becomes 3:00 to 5:00, and ItemModified reports the old start.
			Ui.Drag(calendar, Ui.Center(bounds), new Point(Ui.Center(bounds).X, Ui.Center(bounds).Y + 2 * Cell(calendar)));
			Assert.Equal(Day.AddHours(3), item.StartTime);
			Assert.Equal(Day.AddHours(5), item.EndTime);
			Assert.Equal(Day.AddHours(2), oldStart);

			bounds = calendar.View.GetItemRectangle(item);
			// Grabbing 2 pixels above the bottom edge resizes instead of moving: a two-cell drag
			// moves only the end, from 5:00 to 6:00.
			Ui.Drag(calendar, new Point(bounds.X + 10, bounds.Bottom - 2), new Point(bounds.X + 10, bounds.Bottom + 2 * Cell(calendar) - 2));
			Assert.Equal(Day.AddHours(3), item.StartTime);
			Assert.Equal(Day.AddHours(6), item.EndTime);

			calendar.ItemModifying += delegate(object s, ItemModifyConfirmEventArgs e) { e.Confirm = false; };
			bounds = calendar.View.GetItemRectangle(item);
			// With the modification refused, a four-cell drag leaves the item at 3:00.
			Ui.Drag(calendar, Ui.Center(bounds), new Point(Ui.Center(bounds).X, Ui.Center(bounds).Y + 4 * Cell(calendar)));
			Assert.Equal(Day.AddHours(3), item.StartTime);
		}

		[Fact]
		public void OverlappingItemsShareTheColumnUntilTheActiveOneExpands()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			Appointment other = new Appointment();
			other.StartTime = Day.AddHours(3);
			other.EndTime = Day.AddHours(5);
			calendar.Schedule.Items.Add(other);
			Rectangle first = calendar.View.GetItemRectangle(item), second = calendar.View.GetItemRectangle(other);
			// The second item overlaps from 3:00 to 4:00, so both share the column side by side
			// with nearly equal widths, one pixel of rounding allowed.
			Assert.False(first.IntersectsWith(second));
			Assert.InRange(second.Width, first.Width - 1, first.Width + 1);

			// With ItemAction.Move the item being dragged widens over its neighbour; more than one
			// and a half times the shared width shows this, and after release it goes back to the
			// shared width.
			calendar.TimetableSettings.ExpandActiveItemOn = ItemAction.Move;
			Point center = Ui.Center(first);
			Ui.Down(calendar, center);
			Ui.Move(calendar, new Point(center.X, center.Y + Cell(calendar)));
			Assert.True(calendar.View.GetItemRectangle(item).Width > first.Width * 3 / 2);
			Ui.Up(calendar, new Point(center.X, center.Y + Cell(calendar)));
			Assert.InRange(calendar.View.GetItemRectangle(item).Width, first.Width - 1, first.Width + 1);
		}

		[Fact]
		public void DraggingTheBorderBetweenColumnHeadersResizesBothNeighbours()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			calendar.TimetableSettings.Dates.Add(Day.AddDays(1));
			calendar.TimetableSettings.Dates.Add(Day.AddDays(2));
			calendar.TimetableSettings.VisibleColumns = 3;
			calendar.TimetableSettings.AllowResizeColumns = State.Enabled;
			// The view's children are the day columns in date order, and Bounds is each one's
			// current rectangle.
			Func<int, Rectangle> column = i => ((ICell)calendar.View.Children[i]).Bounds;
			Rectangle first = column(0), second = column(1);
			// On the left edge of the second column, halfway down the header.
			Point border = new Point(second.Left, Ui.Center(calendar.View.HeaderBounds).Y);

			Ui.Move(calendar, border, MouseButtons.None);
			// Hovering over the border with no button held shows the horizontal resize cursor.
			Assert.Equal(Cursors.SizeWE, calendar.Cursor);
			// 200 pixels is more than the second column can give, so it stops at MinColumnSize:
			// the first column takes the rest of their combined width, and the second column's
			// right edge does not move.
			Ui.Drag(calendar, border, new Point(border.X + 200, border.Y));
			Assert.Equal(first.Width + second.Width - calendar.TimetableSettings.MinColumnSize, column(0).Width);
			Assert.Equal(calendar.TimetableSettings.MinColumnSize, column(1).Width);
			Assert.Equal(second.Right, column(1).Right);
		}

		[Fact]
		public void ResetDragRestoresTheItemAndSuspendDragStopsDragging()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			int canceled = 0;
			calendar.ItemModificationCanceled += delegate { canceled++; };
			Point center = Ui.Center(calendar.View.GetItemRectangle(item));

			Ui.Down(calendar, center);
			Ui.Move(calendar, new Point(center.X, center.Y + 2 * Cell(calendar)));
			// The item follows the pointer while the button is still down.
			Assert.Equal(Day.AddHours(3), item.StartTime);
			// ResetDrag during the drag returns the item to 2:00 on release and raises
			// ItemModificationCanceled once.
			calendar.ResetDrag();
			Ui.Up(calendar, new Point(center.X, center.Y + 2 * Cell(calendar)));
			Assert.Equal(Day.AddHours(2), item.StartTime);
			Assert.Equal(1, canceled);

			// While suspended a drag leaves the item in place; after ResumeDrag the same drag
			// moves it again.
			calendar.SuspendDrag();
			Ui.Drag(calendar, center, new Point(center.X, center.Y + 2 * Cell(calendar)));
			Assert.Equal(Day.AddHours(2), item.StartTime);
			calendar.ResumeDrag();
			Ui.Drag(calendar, center, new Point(center.X, center.Y + 2 * Cell(calendar)));
			Assert.Equal(Day.AddHours(3), item.StartTime);
		}

		[Fact]
		public void DeleteRemovesTheSelectedItemUnlessRefused()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			Item deleted = null;
			bool refuse = true;
			// The handler reads refuse each time, so one handler first refuses and later allows
			// the delete.
			calendar.ItemDeleting += delegate(object s, ItemConfirmEventArgs e) { e.Confirm = !refuse; };
			calendar.ItemDeleted += delegate(object s, ItemEventArgs e) { deleted = e.Item; };
			Point center = Ui.Center(calendar.View.GetItemRectangle(item));
			Ui.Down(calendar, center);
			Ui.Up(calendar, center);

			// Delete acts on the item selected by the click before it.
			Ui.Key(calendar, Keys.Delete);
			Assert.True(calendar.Schedule.Items.Contains(item));
			refuse = false;
			Ui.Key(calendar, Keys.Delete);
			Assert.False(calendar.Schedule.Items.Contains(item));
			Assert.Same(item, deleted);
		}

		[Fact]
		public void DeletingAnOccurrenceRemovesOnlyThatOccurrence()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			Recurrence recurrence = new Recurrence();
			// No end is set, so an occurrence shows on every day.
			recurrence.Pattern = RecurrencePattern.Daily;
			item.Recurrence = recurrence;
			bool asked = false;
			calendar.RecurringItemDeleting += delegate { asked = true; };
			// The view shows an occurrence, not the master, so the click point comes from the
			// first visible item.
			Point center = Ui.Center(calendar.View.GetItemRectangle(FindShown(calendar)));
			Ui.Down(calendar, center);
			Ui.Up(calendar, center);
			Ui.Key(calendar, Keys.Delete);

			// Deleting asks through RecurringItemDeleting and removes only the clicked day's
			// occurrence: the master stays in the schedule, the first day is empty and the next
			// day still has one item.
			Assert.True(asked);
			Assert.True(calendar.Schedule.Items.Contains(item));
			Assert.Empty(calendar.GetItems(Day, Day.AddDays(1), null));
			Assert.Single(calendar.GetItems(Day.AddDays(1), Day.AddDays(2), null));
		}

		private static Item FindShown(Calendar calendar)
		{
			ItemCollection shown = new ItemCollection(true);
			calendar.View.GetVisibleItems(shown);
			return shown[0];
		}

		[Fact]
		public void InplaceEditingAsksBeforeStartingAndBeforeAccepting()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			// Turned off so the editor is already open when the test checks Editor after a click.
			calendar.DelayInplaceEdit = false;
			bool refuseStart = true, refuseEnd = true;
			int edited = 0;
			calendar.ItemInplaceEditStarting += delegate(object s, ItemConfirmEventArgs e) { e.Confirm = !refuseStart; };
			// An empty text is refused as well, even once refuseEnd is false.
			calendar.ItemInplaceEditEnding += delegate(object s, ItemEditConfirmEventArgs e) { e.Confirm = !refuseEnd && e.NewText != ""; };
			calendar.ItemInplaceEdited += delegate { edited++; };
			Point center = Ui.Center(calendar.View.GetItemRectangle(item));

			// the first click selects; a click on the selected item starts editing
			Ui.Down(calendar, center); Ui.Up(calendar, center);
			// A click on the selected item asks ItemInplaceEditStarting, which still refuses, so
			// no editor opens.
			Ui.Down(calendar, center); Ui.Up(calendar, center);
			Assert.Null(calendar.Editor);
			refuseStart = false;
			Ui.Down(calendar, center); Ui.Up(calendar, center);
			Assert.NotNull(calendar.Editor);

			calendar.Editor.Text = "Renamed";
			// Enter is refused by ItemInplaceEditEnding, so the header stays Meeting and
			// ItemInplaceEdited is not raised.
			Ui.Key(calendar.Editor, Keys.Enter);
			Assert.Equal("Meeting", item.HeaderText);
			refuseEnd = false;
			// StartInplaceEdit opens the editor directly, without clicks.
			calendar.StartInplaceEdit(item);
			calendar.Editor.Text = "Renamed";
			Ui.Key(calendar.Editor, Keys.Enter);
			Assert.Equal("Renamed", item.HeaderText);
			Assert.Equal(1, edited);

			calendar.StartInplaceEdit(item);
			calendar.Editor.Text = "Discarded";
			// Escape discards the typed text without changing the header.
			Ui.Key(calendar.Editor, Keys.Escape);
			Assert.Equal("Renamed", item.HeaderText);
		}

		[Fact]
		public void CreationFollowsTheCreationSettings()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			// x of 120 lies inside the single column of the 240-wide calendar; top is just inside
			// the first cell of the day.
			Point top = new Point(120, calendar.View.ContentsBounds.Top + 2);
			Point below = new Point(120, top.Y + Cell(calendar));

			// EnableDragCreate creates without the editor; MinItemLength stretches short items
			calendar.EnableDragCreate = true;
			// A one-cell drag covers only 30 minutes, less than 120, so the created item is
			// stretched to 0:00 to 2:00.
			calendar.MinItemLength = 120;
			Ui.Drag(calendar, top, below);
			// The created item follows the original one in the collection.
			Item created = calendar.Schedule.Items[1];
			Assert.Null(calendar.Editor);
			Assert.Equal(Day, created.StartTime);
			Assert.Equal(Day.AddHours(2), created.EndTime);

			// a refused creation adds nothing; without AllowInplaceCreate a drag only selects
			calendar.ItemCreating += delegate(object s, ItemConfirmEventArgs e) { e.Confirm = false; };
			calendar.EnableDragCreate = false;
			Ui.Drag(calendar, new Point(120, calendar.View.GetItemRectangle(item).Bottom + 4), new Point(120, calendar.View.GetItemRectangle(item).Bottom + 4 + Cell(calendar)));
			Assert.Equal(2, calendar.Schedule.Items.Count);
			calendar.AllowInplaceCreate = false;
			Ui.Drag(calendar, new Point(120, calendar.View.GetItemRectangle(item).Bottom + 4), new Point(120, calendar.View.GetItemRectangle(item).Bottom + 4 + Cell(calendar)));
			Assert.Equal(2, calendar.Schedule.Items.Count);
			Assert.False(calendar.Selection.IsEmpty);
		}

		[Fact]
		public void TypingOverSelectedCellsCreatesAnItemWithThatText()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			// With cells 8:00 to 9:00 selected, typing a character creates an item at the
			// selection start and opens the editor holding that character; the last assert shows
			// the new item lies within the visible contents.
			calendar.Selection.Set(Day.AddHours(8), Day.AddHours(9));
			Ui.Type(calendar, 'L');
			Item created = calendar.Schedule.Items[1];
			Assert.Equal(Day.AddHours(8), created.StartTime);
			Assert.Equal("L", calendar.Editor.Text);
			Assert.True(calendar.View.GetItemRectangle(created).IntersectsWith(calendar.View.ContentsBounds));
		}

		[Fact]
		public void ArrowKeysMoveTheSelectionByACellAndByADay()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			calendar.TimetableSettings.Dates.Add(Day.AddDays(1));
			calendar.TimetableSettings.VisibleColumns = 2;
			// Down gives the cell from 0:30 to 1:00, Right keeps the time on the next day's
			// column, and Up goes back one cell to midnight.
			Ui.Key(calendar, Keys.Down);
			Assert.Equal(Day.AddMinutes(30), calendar.Selection.StartDate);
			Assert.Equal(Day.AddMinutes(60), calendar.Selection.EndDate);
			Ui.Key(calendar, Keys.Right);
			Assert.Equal(Day.AddDays(1).AddMinutes(30), calendar.Selection.StartDate);
			Ui.Key(calendar, Keys.Up);
			Assert.Equal(Day.AddDays(1), calendar.Selection.StartDate);
		}

		[Fact]
		public void ScrollingShowsLaterCellsAndRaisesTheScrollEvents()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			// Moved late in the day, below the first screen, so its rectangle is empty until
			// EnsureVisible scrolls to it.
			item.StartTime = Day.AddHours(20);
			item.EndTime = Day.AddHours(21);
			int scrolls = 0, vertical = 0;
			calendar.Scroll += delegate { scrolls++; };
			calendar.VScroll += delegate { vertical++; };

			Assert.True(calendar.View.GetItemRectangle(item).IsEmpty);
			calendar.EnsureVisible(item);
			Assert.False(calendar.View.GetItemRectangle(item).IsEmpty);
			Assert.True(calendar.VScrollPos > 0);
			// One scroll raises Scroll and VScroll exactly once each.
			Assert.Equal(1, scrolls);
			Assert.Equal(1, vertical);

			calendar.VScrollPos = 0;
			Assert.Equal(Day, calendar.HitTest(new Point(120, calendar.View.ContentsBounds.Top + 1)).Date);
			// Y counts cells: 4 cells of 30 minutes put 2:00 at the top.
			calendar.ScrollPosition = new Point(0, 4);
			Assert.Equal(Day.AddHours(2), calendar.HitTest(new Point(120, calendar.View.ContentsBounds.Top + 1)).Date);
		}

		[Fact]
		public void CustomDrawRaisesDrawForTheNamedElementsOnly()
		{
			Appointment item;
			Calendar calendar = Timetable(out item);
			int cells = 0, headers = 0, timeline = 0, items = 0;
			calendar.Draw += delegate(object s, CustomDrawArgs e)
			{
				if (e.Element == CustomDrawElements.Cell) cells++;
				if (e.Element == CustomDrawElements.CellHeader) headers++;
				if (e.Element == CustomDrawElements.Timeline) timeline++;
				if (e.Element == CustomDrawElements.Custom) { items++; Assert.Same(item, e.Item); }
			};
			// Only the flagged elements raise Draw: many cells, the one date's header once, and no
			// timeline or item.
			calendar.CustomDraw = CustomDrawElements.Cell | CustomDrawElements.CellHeader;
			Ui.Render(calendar).Dispose();
			Assert.True(cells > 10);
			Assert.Equal(1, headers);
			Assert.Equal(0, timeline + items);

			// The item raises Draw once, with e.Item set to it; timeline and items were still 0,
			// so only cells and headers need resetting.
			calendar.CustomDraw = CustomDrawElements.Timeline | CustomDrawElements.Custom;
			cells = headers = 0;
			Ui.Render(calendar).Dispose();
			Assert.True(timeline > 5);
			Assert.Equal(1, items);
			Assert.Equal(0, cells + headers);
		}
	}
}
