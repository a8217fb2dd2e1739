/*
 * Checks the schedule data model without any UI: schedules and single items go to XML and back
 * into new objects, recurring appointments expand into occurrences that respect edited or removed
 * ones, and styles fall back to a parent style for values they do not set. RoundTrip saves to a
 * temporary file and loads into a new Schedule, so every assertion after it reads only what
 * survived serialization.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using MindFusion.Scheduling;
using Xunit;
using Brush = MindFusion.Drawing.Brush;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace Tests
{
	/// <summary>
	/// The schedule data model: XML persistence, recurrence and styles.
	/// </summary>
	public class ScheduleTests
	{
		/// <summary>
		/// Fixed day shared by the tests, so every time is an exact offset that assertions can
		/// compare with Equal.
		/// </summary>
		private static readonly DateTime Day = new DateTime(2024, 5, 6);

		/// <summary>
		/// Returns a different Schedule loaded from the file, never the input; the finally block
		/// deletes the temporary file even when saving or loading throws.
		/// </summary>
		private static Schedule RoundTrip(Schedule schedule)
		{
			string file = Path.GetTempFileName();
			try
			{
				schedule.SaveTo(file);
				Schedule loaded = new Schedule();
				loaded.LoadFrom(file);
				return loaded;
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ASavedScheduleLoadsWithItsReferencesRemindersAndStyles()
		{
			Schedule schedule = new Schedule();
			Contact contact = new Contact();
			contact.FirstName = "Jayna";
			contact.LastName = "Silversteed";
			schedule.Contacts.Add(contact);
			Location room = new Location();
			room.Name = "Room 4";
			Appointment item = new Appointment();
			item.HeaderText = "Review";
			item.StartTime = Day.AddHours(9);
			item.EndTime = Day.AddHours(10);
			item.Contacts.Add(contact);
			item.Location = room;
			item.Locked = true;
			item.Reminder = new Reminder();
			item.Reminder.TimeInterval = TimeSpan.FromMinutes(15);
			item.Style.Brush = new SolidBrush(Color.Green);
			item.Style.Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
			schedule.Items.Add(item);

			// The item is read from the reloaded schedule, so the asserts show that its contact
			// and location references are restored along with plain values, reminder and style.
			Item loaded = RoundTrip(schedule).Items[0];
			Assert.IsType<Appointment>(loaded);
			Assert.Equal("Review", loaded.HeaderText);
			Assert.Equal(Day.AddHours(9), loaded.StartTime);
			Assert.True(loaded.Locked);
			Assert.Equal("Silversteed", loaded.Contacts[0].LastName);
			Assert.Equal("Room 4", loaded.Location.Name);
			Assert.Equal(TimeSpan.FromMinutes(15), loaded.Reminder.TimeInterval);
			Assert.Equal(Color.Green.ToArgb(), ((SolidBrush)loaded.Style.Brush).Color.ToArgb());
			Assert.True(loaded.Style.Font.Bold);
		}

		[Fact]
		public void ItemsRoundTripThroughXmlWritersAndReaders()
		{
			Schedule schedule = new Schedule();
			Appointment item = new Appointment();
			item.HeaderText = "Stream";
			item.StartTime = Day.AddHours(1);
			item.EndTime = Day.AddHours(2);
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				writer.WriteStartElement("item");
				// The item writes its content inside an element that the test opens and closes
				// itself, so the reader must consume that start tag before the item's LoadFrom
				// reads.
				item.SaveTo(writer, new SerializationContext(schedule));
				writer.WriteEndElement();
			}
			Appointment copy = new Appointment();
			using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
			{
				reader.ReadStartElement("item");
				copy.LoadFrom(reader, new SerializationContext(schedule));
			}
			Assert.Equal("Stream", copy.HeaderText);
			Assert.Equal(Day.AddHours(2), copy.EndTime);
		}

		[Fact]
		public void RecurrenceGeneratesOccurrencesUntilItsEndAndHonoursExceptions()
		{
			Appointment master = new Appointment();
			master.StartTime = Day.AddHours(8);
			master.EndTime = Day.AddHours(9);
			Recurrence recurrence = new Recurrence();
			recurrence.Pattern = RecurrencePattern.Weekly;
			recurrence.Interval = 2;
			recurrence.RecurrenceEnd = RecurrenceEnd.NumOccurrences;
			recurrence.Occurrences = 3;
			master.Recurrence = recurrence;
			Assert.Equal(RecurrenceState.Master, master.RecurrenceState);

			// Weekly with Interval 2 gives every second week, so three occurrences start on days
			// 0, 14 and 28 at 8:00; the 60-day window is wide enough that only the count of 3
			// limits the result.
			ItemCollection items = recurrence.GenerateItems(Day, Day.AddDays(60));
			Assert.Equal(3, items.Count);
			Assert.Equal(Day.AddDays(28).AddHours(8), items[2].StartTime);
			Assert.Equal(RecurrenceState.Occurrence, items[1].RecurrenceState);

			recurrence.MarkException(items[0], true);
			items[1].StartTime = Day.AddDays(15).AddHours(8);
			// The marked first occurrence no longer appears, and the moved second one returns as
			// an Exception at its new start, leaving 2 items.
			ItemCollection changed = recurrence.GenerateItems(Day, Day.AddDays(60));
			Assert.Equal(2, changed.Count);
			Item moved = null;
			foreach (Item item in changed)
				if (item.RecurrenceState == RecurrenceState.Exception)
					moved = item;
			Assert.Equal(Day.AddDays(15).AddHours(8), moved.StartTime);

			Schedule schedule = new Schedule();
			schedule.Items.Add(master);
			Item loaded = RoundTrip(schedule).Items[0];
			// The reloaded recurrence still yields 2 items, so both changes are saved with the
			// master.
			Assert.Equal(2, loaded.Recurrence.GenerateItems(Day, Day.AddDays(60)).Count);
		}

		[Fact]
		public void AStyleReadsUnsetValuesFromItsCascadeAndStoresOnlyItsOwn()
		{
			Style theme = new Style();
			theme.TextColor = Color.Navy;
			theme.BorderTopWidth = 2;
			// Values not set on local are read from theme, and changes to theme show through
			// local.
			Style local = new Style(theme);
			int changes = 0;
			local.Changed += delegate { changes++; };
			local.BorderTopWidth = 3;
			Assert.Equal(Color.Navy, local.TextColor);
			Assert.Equal(3, local.BorderTopWidth);

			theme.TextColor = Color.Red;
			Assert.Equal(Color.Red, local.TextColor);
			// Two Changed events: one for local's own width and one when the parent's TextColor
			// changed.
			Assert.Equal(2, changes);

			// Store keeps only local's own values, so the restored style has width 3 but an empty
			// TextColor instead of the inherited colour; after Reset nothing is left to serialize
			// and the width falls back to the theme's 2.
			Style restored = new Style(local.Store());
			Assert.Equal(3, restored.BorderTopWidth);
			Assert.True(restored.TextColor.IsEmpty);
			local.Reset();
			Assert.False(local.ShouldSerialize());
			Assert.Equal(2, local.BorderTopWidth);
		}
	}
}
