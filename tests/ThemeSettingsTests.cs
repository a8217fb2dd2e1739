/*
 * Verifies how themes combine with a calendar's own settings: switching the theme changes what is
 * rendered, values set locally survive theme changes while unset ones follow the theme, and view
 * settings persist through XML documents and files. Changed builds a calendar with local values
 * spread over many settings groups, and AssertSameSettings compares a saved and a reloaded
 * calendar both by their serialized XML and by single values, then switches the theme to show that
 * nothing unset was stored as local. ColorOf and Count read brush colours and count rendered
 * pixels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using MindFusion.Scheduling;
using MindFusion.Scheduling.Compact;
using Xunit;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace Tests
{
	/// <summary>
	/// Themes (L-8), view settings persistence (L-10) and the rule by which a local value wins
	/// over the theme's.
	/// </summary>
	public class ThemeSettingsTests
	{
		/// <summary>
		/// Only solid brushes are expected; any other brush type makes the cast throw and fails the
		/// test.
		/// </summary>
		private static Color ColorOf(MindFusion.Drawing.Brush brush)
		{
			return ((SolidBrush)brush).Color;
		}

		/// <summary>
		/// Matches by ARGB value, so alpha has to match too, not just the colour channels.
		/// </summary>
		private static int Count(Bitmap bitmap, Color color)
		{
			int count = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
						count++;
			return count;
		}

		/// <summary>
		/// Serializes only the view settings into a fresh document and returns its text, a string
		/// by which two calendars can be compared.
		/// </summary>
		private static string Saved(Calendar calendar)
		{
			XmlDocument document = new XmlDocument();
			calendar.SaveViewSettings(document, null);
			return document.OuterXml;
		}

		[Fact]
		public void EachThemeChangesWhatTheTimetableDraws()
		{
			// Parallel arrays: themes[i] is the theme object that setting types[i] must select.
			ThemeType[] types = { ThemeType.Standard, ThemeType.LightBlue, ThemeType.LightBrown, ThemeType.Green };
			Theme[] themes = { Theme.Standard, Theme.LightBlue, Theme.LightBrown, Theme.Green };
			int[] cells = new int[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				Calendar calendar = Ui.NewCalendar(CalendarView.Timetable, 300, 300);
				int raised = 0;
				calendar.ThemeChanged += delegate { raised++; };
				calendar.Theme = types[i];
				// Setting Theme raises ThemeChanged exactly once, and GetTheme returns the same
				// instance as the static Theme property.
				Assert.Equal(1, raised);
				Assert.Same(themes[i], calendar.GetTheme());
				Color cell = ColorOf(calendar.TimetableSettings.CellStyle.Brush);
				Assert.Equal(ColorOf(themes[i].TimetableSettings.CellStyle.Brush), cell);
				Color header = ColorOf(calendar.TimetableSettings.DayHeaderBrush);
				// A two-hour item is added and selected so the render also shows the theme's
				// selected-item style.
				Appointment item = new Appointment();
				item.StartTime = calendar.Date.AddHours(1);
				item.EndTime = calendar.Date.AddHours(3);
				calendar.Schedule.Items.Add(item);
				calendar.ItemSelection.Add(item);
				using (Bitmap bitmap = Ui.Render(calendar))
				{
					// The thresholds only require each colour to cover a large part of the 300 by
					// 300 render: over 10000 cell pixels, 200 header pixels and 2000 selected-item
					// pixels.
					Assert.True(Count(bitmap, cell) > 10000);
					Assert.True(Count(bitmap, header) > 200);
					Assert.True(Count(bitmap, ColorOf(themes[i].ItemSettings.SelectedItemStyle.Brush)) > 2000);
				}
				cells[i] = cell.ToArgb();
				calendar.Dispose();
			}
			// The HashSet drops duplicate values, so its size equals the array length only if all
			// four themes give different cell colours.
			Assert.Equal(cells.Length, new System.Collections.Generic.HashSet<int>(cells).Count);
			Color green = Color.FromArgb(cells[3]);
			// The Green theme's cell colour must be clearly green: G exceeds both R and B by more
			// than 10.
			Assert.True(green.G > green.R + 10 && green.G > green.B + 10);
		}

		[Fact]
		public void GreenKeepsTheLayoutOfAResourcesSetupWhileApplyThemeTakesTheWholeTheme()
		{
			Calendar calendar = Ui.NewCalendar(CalendarView.Resources, 240, 268);
			ResourceViewSettings settings = calendar.ResourceViewSettings;
			settings.LaneSize = 22;
			settings.MiddleTimelineSettings.Format = "d MMMM";
			settings.TopTimelineSettings.Unit = TimeUnit.Month;
			// Lane size and timeline format were set before the theme, so Green keeps them and
			// only supplies colours such as brushes and the now marker.
			calendar.Theme = ThemeType.Green;

			Assert.Equal(22, settings.LaneSize);
			Assert.Equal("d MMMM", settings.MiddleTimelineSettings.Format);
			ResourceViewSettings green = Theme.Green.ResourceViewSettings;
			Assert.Equal(ColorOf(green.Style.Brush), ColorOf(settings.Style.Brush));
			Assert.Equal(ColorOf(green.TopTimelineSettings.Style.Brush), ColorOf(settings.TopTimelineSettings.Style.Brush));
			Assert.Equal(green.TopTimelineSettings.NowColor, settings.TopTimelineSettings.NowColor);

			// With true the layout is kept and LaneSize stays 22; without it ApplyTheme overwrites
			// the layout as well, taking Green's lane size and format.
			calendar.ApplyTheme(Theme.LightBlue, true);
			Assert.Equal(ThemeType.LightBlue, calendar.Theme);
			Assert.Equal(22, settings.LaneSize);
			calendar.ApplyTheme(Theme.Green);
			Assert.Equal(ThemeType.Green, calendar.Theme);
			Assert.Equal(green.LaneSize, settings.LaneSize);
			Assert.Equal(green.MiddleTimelineSettings.Format, settings.MiddleTimelineSettings.Format);
			calendar.Dispose();
		}

		/// <summary>
		/// Every value here is set after the LightBrown theme, so each is local and must be written
		/// out; the day style covers a date range that disallows items, and the Monday style keeps
		/// its default values.
		/// </summary>
		private static Calendar Changed()
		{
			Calendar calendar = new Calendar();
			calendar.Theme = ThemeType.LightBrown;
			calendar.CurrentView = CalendarView.Timetable;
			calendar.Date = new DateTime(2006, 2, 1);
			calendar.MonthSettings.DaySpacing = 3;
			calendar.MonthSettings.Style.TextColor = Color.Red;
			calendar.WeekRangeSettings.EvenMonthsBrush = new SolidBrush(Color.Orange);
			calendar.TimetableSettings.CellSize = 25;
			calendar.TimetableSettings.SnapInterval = TimeSpan.FromMinutes(5);
			calendar.TimetableSettings.CellStyle.Font = new Font(FontFamily.GenericSansSerif, 9);
			calendar.TimetableSettings.Dates.Add(new DateTime(2006, 2, 3));
			calendar.ResourceViewSettings.HiddenDays = DaysOfWeek.Saturday | DaysOfWeek.Sunday;
			calendar.ResourceViewSettings.TopTimelineSettings.Format = "MMMM yyyy";
			calendar.Selection.AllowMultiple = State.Disabled;
			calendar.Selection.SelectedElementsStyle.Brush = new SolidBrush(Color.Navy);
			DateStyle day = new DateStyle();
			day.From = new DateTime(2006, 2, 6);
			day.To = new DateTime(2006, 2, 8);
			day.AllowItems = false;
			day.Style.Brush = new SolidBrush(Color.Gray);
			calendar.DayStyles.Add(day);
			DayOfWeekStyle monday = new DayOfWeekStyle();
			monday.DayOfWeek = DayOfWeek.Monday;
			calendar.DayOfWeekStyles.Add(monday);
			return calendar;
		}

		private static void AssertSameSettings(Calendar saved, Calendar loaded)
		{
			// The full XML comparison catches any difference; the single asserts after it show the
			// values really were set rather than both sides holding defaults.
			Assert.Equal(Saved(saved), Saved(loaded));
			Assert.Equal(ThemeType.LightBrown, loaded.Theme);
			Assert.Equal(3, loaded.MonthSettings.DaySpacing);
			Assert.Equal(Color.Orange, ColorOf(loaded.WeekRangeSettings.EvenMonthsBrush));
			Assert.Equal(25, loaded.TimetableSettings.CellSize);
			Assert.Equal(new DateTime(2006, 2, 3), loaded.TimetableSettings.Dates[0]);
			Assert.Equal(State.Disabled, loaded.Selection.AllowMultiple);
			Assert.Equal(Color.Navy, ColorOf(loaded.Selection.SelectedElementsStyle.Brush));
			Assert.False(loaded.DayStyles[0].AllowItems);
			Assert.Equal(DayOfWeek.Monday, loaded.DayOfWeekStyles[0].DayOfWeek);

			// What was not set locally stays unset: it follows the next theme.
			loaded.Theme = ThemeType.Green;
			// The month brush was never set locally, so it follows Green, while the locally set
			// red text colour stays.
			Assert.Equal(ColorOf(Theme.Green.MonthSettings.Style.Brush), ColorOf(loaded.MonthSettings.Style.Brush));
			Assert.Equal(Color.Red, loaded.MonthSettings.Style.TextColor);
			Assert.Equal(Theme.Green.SelectionContinuous, loaded.Selection.Continuous);
		}

		[Fact]
		public void SavedViewSettingsOfAChangedCalendarLoadIntoANewCalendar()
		{
			XmlDocument document = new XmlDocument();
			// The document already has an unrelated element; the assert after saving shows that
			// SaveViewSettings adds at the given path and keeps sibling content.
			document.LoadXml("<form><other/></form>");
			Calendar saved = Changed();
			saved.SaveViewSettings(document, "form/calendar1");
			Assert.NotNull(document.DocumentElement["other"]);

			Calendar loaded = new Calendar();
			// Loading must use the same path the settings were saved under.
			loaded.LoadViewSettings(document, "form/calendar1");
			AssertSameSettings(saved, loaded);
		}

		[Fact]
		public void SaveToAndLoadFromAFileRestoreTheSettings()
		{
			// The temporary file is deleted in finally whether or not the assertions pass.
			string file = Path.GetTempFileName();
			try
			{
				Calendar saved = Changed();
				saved.SaveTo(file);
				Calendar loaded = new Calendar();
				loaded.LoadFrom(file);
				AssertSameSettings(saved, loaded);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ALocalValueWinsOverTheTheme()
		{
			Calendar calendar = Ui.NewCalendar(CalendarView.Timetable, 300, 300);
			// The local values cover a brush, a colour, a nested style's text colour and a
			// selection state, each set before any theme, so the loop checks that every kind
			// survives two theme switches.
			calendar.TimetableSettings.CellStyle.Brush = new SolidBrush(Color.Pink);
			calendar.TimetableSettings.NowColor = Color.Purple;
			calendar.MonthSettings.Style.TextColor = Color.Red;
			calendar.Selection.AllowMultiple = State.Disabled;
			foreach (ThemeType type in new ThemeType[] { ThemeType.Green, ThemeType.LightBrown })
			{
				calendar.Theme = type;
				Theme theme = calendar.GetTheme();
				Assert.Equal(Color.Pink, ColorOf(calendar.TimetableSettings.CellStyle.Brush));
				Assert.Equal(Color.Purple, calendar.TimetableSettings.NowColor);
				Assert.Equal(Color.Red, calendar.MonthSettings.Style.TextColor);
				Assert.Equal(State.Disabled, calendar.Selection.AllowMultiple);
				// The values not set locally are the theme's.
				Assert.Equal(theme.TimetableSettings.CellStyle.TextColor, calendar.TimetableSettings.CellStyle.TextColor);
				Assert.Equal(ColorOf(theme.TimetableSettings.DayHeaderBrush), ColorOf(calendar.TimetableSettings.DayHeaderBrush));
				Assert.Equal(ColorOf(theme.MonthSettings.Style.Brush), ColorOf(calendar.MonthSettings.Style.Brush));
				using (Bitmap bitmap = Ui.Render(calendar))
					Assert.True(Count(bitmap, Color.Pink) > 10000);
			}

			// Applying a theme without keepLayout gives every value of the theme.
			calendar.ApplyTheme(Theme.Green);
			Assert.Equal(ColorOf(Theme.Green.TimetableSettings.CellStyle.Brush), ColorOf(calendar.TimetableSettings.CellStyle.Brush));
			Assert.Equal(Theme.Green.TimetableSettings.NowColor, calendar.TimetableSettings.NowColor);
			Assert.Equal(Theme.Green.MonthSettings.Style.TextColor, calendar.MonthSettings.Style.TextColor);
			Assert.Equal(Theme.Green.SelectionAllowMultiple, calendar.Selection.AllowMultiple);
			calendar.Dispose();
		}
	}
}
