/*
 * Sets up a calendar that shows only today, registers the MyEvent item class, and makes
 * interactively created items MyEvent instances. The constructor adds one sample MyEvent from
 * 03:00 to 05:00. The calendar's Draw handler paints each event's CustomField as a yellow note in
 * the item's bottom-right corner. The Save and Load menu items write and read the whole schedule
 * to a file chosen in a dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MindFusion.Scheduling;
using MindFusion.Drawing;
using Brush = MindFusion.Drawing.Brush;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace MindFusion.Scheduling.Compact.Samples.CS.CustomEvents
{
	public partial class MainForm : Form
	{
		public MainForm()
		{
			InitializeComponent();

			// register the custom event class
			Schedule.RegisterItemClass(typeof(MyEvent), "customEvent", 1);

			// set MyEvent as the class of newly interactively created events
			_schedule.InteractiveItemType = typeof(MyEvent);
			
			// display the current day
			DateTime today = DateTime.Today;

			// Clearing first leaves today as the only date in the timetable.
			_schedule.TimetableSettings.Dates.Clear();
			_schedule.TimetableSettings.Dates.Add(today);

			// add custom event
			MyEvent myEvent = new MyEvent();
			myEvent.HeaderText = "My Event";
			myEvent.DescriptionText = "This is the event's description.";
			myEvent.CustomField = "This is my event.\nCool, isn't it?";
			myEvent.StartTime = today + new TimeSpan(3, 0, 0); // 03:00 AM
			myEvent.EndTime = today + new TimeSpan(5, 0, 0); // 05:00 AM

			_schedule.Schedule.Items.Add(myEvent);
		}

		private void _schedule_Draw(object sender, CustomDrawArgs e)
		{
			if (e.Element == CustomDrawElements.Custom)
			{
				MyEvent myEvent = _schedule.Schedule.Items[e.Index] as MyEvent;
				string text = myEvent.CustomField;

				// The font falls back from the element's style, to the item style, to the
				// timetable style.
				Font font = e.Style.Font;
				if (font == null)
					font = _schedule.ItemSettings.Style.Font;
				if (font == null)
					font = _schedule.TimetableSettings.Style.Font; // default

				// determine size of the box containing the custom text
				Size size = e.Graphics.MeasureString(text, font);
				// The note is 6 pixels wider than the measured text, then capped at the item
				// bounds minus 4; for example, bounds 100 wide cap the width at 96.
				size.Width += 6;

				if (size.Width > e.Bounds.Width - 4)
					size.Width = e.Bounds.Width - 4;
				if (size.Height > e.Bounds.Height - 4)
					size.Height = e.Bounds.Height - 4;

				// draw the box with alignment to the bottom right corner
				Rectangle noteBounds = new Rectangle(
					e.Bounds.Right - size.Width - 3, e.Bounds.Bottom - size.Height - 3,
					size.Width, size.Height);

				Brush background = new SolidBrush(Color.Yellow);
				Brush foreground = new SolidBrush(Color.Black);
				Pen outline = new Pen(Color.Black);

				e.Graphics.FillRectangle(background, noteBounds);
				e.Graphics.DrawRectangle(outline, noteBounds);

				e.Graphics.DrawString(text, font, TextAlignment.MiddleCenter, foreground, noteBounds);

				// The brushes and pen are created on every draw call, so they are disposed here.
				outline.Dispose();
				foreground.Dispose();
				background.Dispose();
			}
		}

		private void _menuSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_schedule.Schedule.SaveTo(dlg.FileName);
			}
			dlg.Dispose();
		}

		private void _menuLoad_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_schedule.Schedule.LoadFrom(dlg.FileName);
			}
			dlg.Dispose();
		}

		private void _menuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
