using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using MindFusion.Scheduling.Compact.Samples.CS.CustomEvents;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The "Custom Events" program (part 001) through its own form.
	/// </summary>
	public class CustomEventsTests
	{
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
				Item item = calendar.Schedule.Items[0];
				Rectangle bounds = calendar.View.GetItemRectangle(item);
				Assert.False(bounds.IsEmpty);

				int draws = 0;
				calendar.Draw += delegate(object sender, CustomDrawArgs e)
				{
					Assert.Equal(CustomDrawElements.Custom, e.Element);
					Assert.Same(item, calendar.Schedule.Items[e.Index]);
					draws++;
				};
				using (Bitmap bitmap = Ui.Render(calendar))
				{
					Color yellow = bitmap.GetPixel(bounds.Right - 6, bounds.Bottom - 5);
					Assert.Equal(Color.Yellow.ToArgb(), yellow.ToArgb());
				}
				Assert.Equal(1, draws);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
