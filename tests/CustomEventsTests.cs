/*
 * Drives the Custom Events sample's MainForm end to end. Each test opens and shows a new form,
 * takes its Calendar, and checks what the form sets up at start: one MyEvent in the timetable, a
 * Draw handler that paints a yellow mark for that item, XML save and reload of the custom field,
 * the exit menu handler, and drag-creating further MyEvent items that go straight into in-place
 * editing. Every test disposes its form in finally, and tests that write a temporary file delete
 * it there too.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using MindFusion.Scheduling.Compact.Samples.CS.CustomEvents;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The "Custom Events" program through its own form.
	/// </summary>
	public class CustomEventsTests
	{
		/// <summary>
		/// Shows the form before returning its Calendar and hands the form back through out, so the
		/// caller owns disposing it; item rectangles and hit tests below are read only after this
		/// Show.
		/// </summary>
		private static Calendar Open(out MainForm form)
		{
			form = new MainForm();
			form.Show();
			return Ui.Field<Calendar>(form, "_schedule");
		}

		[Fact]
		public void StartShowsMyEventWithTheNoteItsDrawHandlerPaints()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				Assert.Equal(CalendarView.Timetable, calendar.CurrentView);
				// Items[0] is the event the form adds at start; the later tests cast this same
				// entry to MyEvent.
				Item item = calendar.Schedule.Items[0];
				Rectangle bounds = calendar.View.GetItemRectangle(item);
				// A non-empty rectangle means the timetable is showing the item now; the pixel
				// read below depends on that.
				Assert.False(bounds.IsEmpty);

				int draws = 0;
				// Each call must be for the custom element, and e.Index must lead back to the
				// start item through Schedule.Items, so the index counts positions in that
				// collection.
				calendar.Draw += delegate(object sender, CustomDrawArgs e)
				{
					Assert.Equal(CustomDrawElements.Custom, e.Element);
					Assert.Same(item, calendar.Schedule.Items[e.Index]);
					draws++;
				};
				using (Bitmap bitmap = Ui.Render(calendar))
				{
					// The point is 6 px in from the right and 5 px up from the bottom of the
					// item's bounds, where the form's handler paints yellow.
					Color yellow = bitmap.GetPixel(bounds.Right - 6, bounds.Bottom - 5);
					Assert.Equal(Color.Yellow.ToArgb(), yellow.ToArgb());
				}
				// One call only: the schedule holds one item, so one custom element is drawn per
				// pass.
				Assert.Equal(1, draws);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void SaveWritesTheCustomItemUnderItsRegisteredElement()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			// GetTempFileName creates an empty file, and SaveTo writes over it.
			string file = Path.GetTempFileName();
			try
			{
				calendar.Schedule.SaveTo(file);
				XmlDocument document = new XmlDocument();
				document.Load(file);
				// The // query searches the whole document, so the check holds wherever the
				// customEvent element sits in the tree.
				XmlElement element = (XmlElement)document.SelectSingleNode("//customEvent");
				Assert.NotNull(element);
				Assert.Equal("This is my event.\nCool, isn't it?", element.SelectSingleNode("customField").InnerText);
				Assert.Equal("My Event", element.SelectSingleNode("headerText").InnerText);
				Assert.Equal("This is the event's description.", element.SelectSingleNode("descriptionText").InnerText);
				// Both times are parsed back from text and must equal 3:00 and 5:00 today, the
				// span the form gives its start item.
				Assert.Equal(DateTime.Today.AddHours(3), DateTime.Parse(element.SelectSingleNode("startTime").InnerText));
				Assert.Equal(DateTime.Today.AddHours(5), DateTime.Parse(element.SelectSingleNode("endTime").InnerText));
			}
			finally
			{
				File.Delete(file);
				form.Dispose();
			}
		}

		[Fact]
		public void LoadBringsTheCustomItemBackAndTheViewShowsIt()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			string file = Path.GetTempFileName();
			try
			{
				MyEvent saved = (MyEvent)calendar.Schedule.Items[0];
				// The note is changed before saving, so a matching value after LoadFrom can only
				// have come from the file and not from start-up data.
				saved.CustomField = "Saved note";
				calendar.Schedule.SaveTo(file);
				// After removal the item's rectangle is empty, so a non-empty rectangle after
				// LoadFrom shows that the view picked up the reloaded item.
				calendar.Schedule.Items.Remove(saved);
				Assert.True(calendar.View.GetItemRectangle(saved).IsEmpty);

				calendar.Schedule.LoadFrom(file);
				// IsType checks that loading rebuilt a MyEvent and not only a plain Item, which is
				// what makes CustomField readable.
				MyEvent loaded = Assert.IsType<MyEvent>(calendar.Schedule.Items[0]);
				Assert.Equal("Saved note", loaded.CustomField);
				Assert.Equal("My Event", loaded.HeaderText);
				Assert.Equal(saved.StartTime, loaded.StartTime);
				Assert.False(calendar.View.GetItemRectangle(loaded).IsEmpty);
			}
			finally
			{
				File.Delete(file);
				form.Dispose();
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			MainForm form;
			Open(out form);
			// The menu handler is invoked directly; the form is disposed afterwards, which is why
			// this test has no finally.
			Ui.Invoke(form, "_menuExit_Click", form, EventArgs.Empty);
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void DraggingOverEmptyCellsCreatesAMyEventAndEditsItsText()
		{
			MainForm form;
			Calendar calendar = Open(out form);
			try
			{
				int created = 0;
				calendar.ItemCreated += delegate { created++; };
				Rectangle existing = calendar.View.GetItemRectangle(calendar.Schedule.Items[0]);
				// from the first visible time cell down two cells, above My Event
				Point from = new Point(existing.Left + 20, calendar.View.ContentsBounds.Top + 3);
				// The end point lands 3 px into the third cell, and the new item covers that whole
				// cell: 0:00 to 1:30 today, so three 30-minute cells.
				Ui.Drag(calendar, from, new Point(from.X, from.Y + 2 * calendar.TimetableSettings.CellSize));

				Assert.Equal(1, created);
				MyEvent item = Assert.IsType<MyEvent>(calendar.Schedule.Items[1]);
				Assert.Equal(DateTime.Today, item.StartTime);
				Assert.Equal(DateTime.Today.AddMinutes(90), item.EndTime);
				// A new MyEvent starts with a non-empty note.
				Assert.False(string.IsNullOrEmpty(item.CustomField));
				// Creating the item starts an in-place editor on it at once.
				Assert.Same(item, calendar.EditedItem);

				calendar.Editor.Text = "Lunch";
				// Enter copies the editor text into HeaderText, closes the editor so Editor
				// becomes null, and leaves the new item selected.
				Ui.Key(calendar.Editor, Keys.Enter);
				Assert.Equal("Lunch", item.HeaderText);
				Assert.Null(calendar.Editor);
				Assert.Same(item, calendar.ItemSelection.Items[0]);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
