/*
 * Builds four shared, ready-made sets of calendar appearance settings (standard, light blue, light
 * brown and green) once, in the static constructor, and hands them out through static properties.
 * Three of them are described as a Palette of colours that InitializeTheme spreads over every
 * view's settings through the Create*Settings helpers, each of which paints its styles with
 * SetStyle. The light-brown theme takes its view settings from a palette too, but sets its item
 * and selection settings property by property. Inside Theme, the bare name SystemColors means a
 * nested snapshot class that hides System.Drawing.SystemColors. The internal getters return the
 * stored settings objects themselves, so every reader of a theme sees the same instances.
 */
using System;
using System.Drawing;
using MindFusion.Drawing;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Provides a convenient way to set multiple visualization settings
	/// of a calendar control.
	/// </summary>
	public sealed class Theme
	{
		#region Fields
		/// <summary>
		/// A static field initializer, so it is assigned before the static constructor body runs,
		/// and the font-building methods called from there already see it; every Font built from it
		/// here is 8 points.
		/// </summary>
		private static string _defaultFontName = "Tahoma";

		/// <summary>
		/// Each of these four fields is assigned once by its own initializer method in the static
		/// constructor and is not reassigned anywhere else in this class; the public static
		/// properties read them.
		/// </summary>
		private static Theme _standard;
		private static Theme _lightBlue;
		private static Theme _lightBrown;
		private static Theme _green;

		// The settings objects of a theme are created with a null calendar. A theme created with
		// the public constructor has none of them, and its selection values are unspecified.
		private MonthSettings _monthSettings;
		private MonthRangeSettings _monthRangeSettings;
		private ListViewSettings _listViewSettings;
		private WeekRangeSettings _weekRangeSettings;
		private TimetableSettings _timetableSettings;
		private ResourceViewSettings _resourceViewSettings;
		private ItemSettings _itemSettings;
		/// <summary>
		/// Every predefined theme overwrites these four values with SelectionStyle.None, selection
		/// enabled, multiple selection enabled and continuous selection disabled.
		/// </summary>
		private SelectionStyle _selectionStyle = SelectionStyle.Unspecified;
		private State _selectionEnabled = State.Unspecified;
		/// <summary>
		/// Null until a predefined theme builds it; unlike the other selection members, it is held
		/// by reference, so a theme that has one shares that Style object with every reader.
		/// </summary>
		private Style _selectionSelectedElementsStyle;
		private State _selectionAllowMultiple = State.Unspecified;
		private State _selectionContinuous = State.Unspecified;
		#endregion

		#region Theme construction
		/// <summary>
		/// Initializes a new instance of the Theme class.
		/// </summary>
		public Theme()
		{
		}

		/// <summary>
		/// Builds every predefined theme once, before the first use of the class.
		/// </summary>
		static Theme()
		{
			// None of these methods reads another theme's field, so their order does not change
			// the result. If any of them throws, the type initializer fails and every later use of
			// Theme throws TypeInitializationException.
			InitializeTheme_Standard();
			InitializeTheme_LightBlue();
			InitializeTheme_LightBrown();
			InitializeTheme_Green();
		}

		/// <summary>
		/// The colours that make a theme look like itself.
		/// </summary>
		private sealed class Palette
		{
			/// <summary>Background of cells and views.</summary>
			public Color Back;
			/// <summary>Background of padding days, weekends and every other month or week.</summary>
			public Color Alternate;
			/// <summary>Background of cell, column and timeline headers.</summary>
			public Color Header;
			/// <summary>Background of the main (title) headers.</summary>
			public Color Title;
			/// <summary>Borders and grid lines.</summary>
			public Color Frame;
			/// <summary>
			/// SetStyle's last two arguments show the split: Text colours the body text of cells
			/// and views, HeaderText the cell headers and TitleText the title headers.
			/// </summary>
			public Color Text;
			public Color HeaderText;
			public Color TitleText;
			/// <summary>Text of padding days.</summary>
			public Color GrayText;
			/// <summary>Marks of the current day and time.</summary>
			public Color Today;
			/// <summary>
			/// Item colours are read only by CreateItemSettings and selection colours only by
			/// InitializeTheme. LightBrownPalette leaves all of them at Color.Empty, because that
			/// theme sets its items and selection directly.
			/// </summary>
			public Color ItemBack;
			public Color ItemFrame;
			public Color ItemHeaderText;
			public Color SelectedItemBack;
			public Color SelectedItemFrame;
			public Color SelectedItemHeaderText;
			/// <summary>
			/// These feed the selected-elements style: SelectionBack is its body, SelectionHeader
			/// its header brush, SelectionFrame every border and SelectionText both of its text
			/// colours.
			/// </summary>
			public Color SelectionBack;
			public Color SelectionHeader;
			public Color SelectionFrame;
			public Color SelectionText;
		}

		/// <summary>
		/// Gives a style the background, header, frame and text colours and the default fonts.
		/// </summary>
		private static void SetStyle(Style style, Color back, Color header, Color frame, Color text, Color headerText)
		{
			// Brush and FillColor receive the same colour. A new brush and two new fonts are made
			// on every call, so no two styles share these objects.
			style.Brush = new SolidBrush(back);
			style.FillColor = back;
			style.HeaderBrush = new SolidBrush(header);
			style.TextColor = text;
			style.HeaderTextColor = headerText;
			style.Font = new Font(_defaultFontName, 8);
			style.HeaderFont = new Font(_defaultFontName, 8, FontStyle.Bold);
			// SetStyle sets only the header alignment and leaves the body TextAlignment as the
			// style had it, which is why the timeline and item styles set it separately.
			style.HeaderTextAlignment = TextAlignment.MiddleCenter;
			// All eight borders, body and header, get the frame colour at width 1. A caller that
			// wants other header widths must change them after this call, since calling SetStyle
			// again puts them back to 1.
			style.LineColor = frame;
			style.BorderTopColor = frame;
			style.BorderTopWidth = 1;
			style.BorderLeftColor = frame;
			style.BorderLeftWidth = 1;
			style.BorderBottomColor = frame;
			style.BorderBottomWidth = 1;
			style.BorderRightColor = frame;
			style.BorderRightWidth = 1;
			style.HeaderBorderTopColor = frame;
			style.HeaderBorderTopWidth = 1;
			style.HeaderBorderLeftColor = frame;
			style.HeaderBorderLeftWidth = 1;
			style.HeaderBorderBottomColor = frame;
			style.HeaderBorderBottomWidth = 1;
			style.HeaderBorderRightColor = frame;
			style.HeaderBorderRightWidth = 1;
		}

		/// <summary>
		/// The main month style takes title colours for its header. Padding days take the alternate
		/// background and GrayText for both text colours. Each day cell takes header colours, and
		/// the current day is marked with Today.
		/// </summary>
		private static MonthSettings CreateMonthSettings(Palette p)
		{
			MonthSettings settings = new MonthSettings(null);
			SetStyle(settings.Style, p.Back, p.Title, p.Frame, p.Text, p.TitleText);
			SetStyle(settings.PaddingDaysStyle, p.Alternate, p.Header, p.Frame, p.GrayText, p.GrayText);
			SetStyle(settings.DaySettings.Style, p.Back, p.Header, p.Frame, p.Text, p.HeaderText);
			settings.DaySettings.TodayColor = p.Today;
			return settings;
		}

		/// <summary>
		/// Only the outer style of the month range is themed; every other property keeps the value
		/// a new MonthRangeSettings holds.
		/// </summary>
		private static MonthRangeSettings CreateMonthRangeSettings(Palette p)
		{
			MonthRangeSettings settings = new MonthRangeSettings(null);
			SetStyle(settings.Style, p.Back, p.Title, p.Frame, p.Text, p.TitleText);
			return settings;
		}

		/// <summary>
		/// Group headers use the header colour for both body and header, so the two fill alike. Odd
		/// weeks get Back and even weeks Alternate; in the standard theme, for example, that is the
		/// snapshot window colour against (245,245,245).
		/// </summary>
		private static ListViewSettings CreateListViewSettings(Palette p)
		{
			ListViewSettings settings = new ListViewSettings(null);
			SetStyle(settings.Style, p.Back, p.Title, p.Frame, p.Text, p.TitleText);
			SetStyle(settings.GroupHeaderStyle, p.Header, p.Header, p.Frame, p.HeaderText, p.HeaderText);
			SetStyle(settings.CellSettings.Style, p.Back, p.Header, p.Frame, p.Text, p.HeaderText);
			settings.CellSettings.TodayColor = p.Today;
			settings.OddWeeksBrush = new SolidBrush(p.Back);
			settings.EvenWeeksBrush = new SolidBrush(p.Alternate);
			return settings;
		}

		/// <summary>
		/// The same banding as the list view, but by month: OddMonthsBrush takes Back and
		/// EvenMonthsBrush takes Alternate, and day cells are painted like those of the month view.
		/// </summary>
		private static WeekRangeSettings CreateWeekRangeSettings(Palette p)
		{
			WeekRangeSettings settings = new WeekRangeSettings(null);
			SetStyle(settings.Style, p.Back, p.Title, p.Frame, p.Text, p.TitleText);
			SetStyle(settings.DaySettings.Style, p.Back, p.Header, p.Frame, p.Text, p.HeaderText);
			settings.DaySettings.TodayColor = p.Today;
			settings.OddMonthsBrush = new SolidBrush(p.Back);
			settings.EvenMonthsBrush = new SolidBrush(p.Alternate);
			return settings;
		}

		private static TimetableSettings CreateTimetableSettings(Palette p)
		{
			TimetableSettings settings = new TimetableSettings(null);
			SetStyle(settings.Style, p.Back, p.Title, p.Frame, p.Text, p.TitleText);
			SetStyle(settings.TimelineStyle, p.Header, p.Header, p.Frame, p.HeaderText, p.HeaderText);
			// SetStyle does not touch TextAlignment, so this value survives the call above. The
			// timeline's body and header share the header colour.
			settings.TimelineStyle.TextAlignment = TextAlignment.TopRight;
			// Ordinary cells take the alternate colour and working-time cells the plain back
			// colour, so the two kinds of cell differ in every theme built from a palette.
			SetStyle(settings.CellStyle, p.Alternate, p.Header, p.Frame, p.Text, p.HeaderText);
			SetStyle(settings.WorkTimeCellStyle, p.Back, p.Header, p.Frame, p.Text, p.HeaderText);
			// These two brushes sit outside any style: the day header uses Header and the info
			// header Title; the current-time mark uses Today.
			settings.DayHeaderBrush = new SolidBrush(p.Header);
			settings.InfoHeaderBrush = new SolidBrush(p.Title);
			settings.NowColor = p.Today;
			return settings;
		}

		private static ResourceViewSettings CreateResourceViewSettings(Palette p)
		{
			ResourceViewSettings settings = new ResourceViewSettings(null);
			// Here the main style uses Header rather than Title for its header, unlike the other
			// views. The top timeline is painted in title colours, the middle and bottom ones in
			// header colours, and all three mark the current time with Today.
			SetStyle(settings.Style, p.Back, p.Header, p.Frame, p.Text, p.HeaderText);
			SetStyle(settings.WeekendStyle, p.Alternate, p.Header, p.Frame, p.Text, p.HeaderText);
			SetStyle(settings.TopTimelineSettings.Style, p.Title, p.Title, p.Frame, p.TitleText, p.TitleText);
			SetStyle(settings.MiddleTimelineSettings.Style, p.Header, p.Header, p.Frame, p.HeaderText, p.HeaderText);
			SetStyle(settings.BottomTimelineSettings.Style, p.Header, p.Header, p.Frame, p.HeaderText, p.HeaderText);
			settings.TopTimelineSettings.NowColor = p.Today;
			settings.MiddleTimelineSettings.NowColor = p.Today;
			settings.BottomTimelineSettings.NowColor = p.Today;
			return settings;
		}

		private static ItemSettings CreateItemSettings(Palette p)
		{
			ItemSettings settings = new ItemSettings(null);
			// The header brush equals the item back colour, so the header and body of an item fill
			// alike. Body text uses the palette's Text and header text uses ItemHeaderText.
			SetStyle(settings.Style, p.ItemBack, p.ItemBack, p.ItemFrame, p.Text, p.ItemHeaderText);
			settings.Style.TextAlignment = TextAlignment.TopLeft;
			// These four lines must follow SetStyle, which set every header border width to 1;
			// afterwards only the body borders keep width 1.
			settings.Style.HeaderBorderTopWidth = 0;
			settings.Style.HeaderBorderLeftWidth = 0;
			settings.Style.HeaderBorderBottomWidth = 0;
			settings.Style.HeaderBorderRightWidth = 0;
			// Selected items repeat the same steps with the selected colours, including the
			// TopLeft alignment and the zeroed header borders that follow.
			SetStyle(settings.SelectedItemStyle, p.SelectedItemBack, p.SelectedItemBack, p.SelectedItemFrame, p.Text, p.SelectedItemHeaderText);
			settings.SelectedItemStyle.TextAlignment = TextAlignment.TopLeft;
			settings.SelectedItemStyle.HeaderBorderTopWidth = 0;
			settings.SelectedItemStyle.HeaderBorderLeftWidth = 0;
			settings.SelectedItemStyle.HeaderBorderBottomWidth = 0;
			settings.SelectedItemStyle.HeaderBorderRightWidth = 0;
			return settings;
		}

		/// <summary>
		/// Fills every settings group of a theme from a palette.
		/// </summary>
		private static void InitializeTheme(Theme theme, Palette p)
		{
			theme._monthSettings = CreateMonthSettings(p);
			theme._monthRangeSettings = CreateMonthRangeSettings(p);
			theme._listViewSettings = CreateListViewSettings(p);
			theme._weekRangeSettings = CreateWeekRangeSettings(p);
			theme._timetableSettings = CreateTimetableSettings(p);
			theme._resourceViewSettings = CreateResourceViewSettings(p);
			theme._itemSettings = CreateItemSettings(p);
			theme._selectionStyle = SelectionStyle.None;
			theme._selectionEnabled = State.Enabled;
			// A new Style is created and then painted; the selected elements use SelectionText for
			// both body and header text.
			theme._selectionSelectedElementsStyle = new Style();
			SetStyle(theme._selectionSelectedElementsStyle, p.SelectionBack, p.SelectionHeader, p.SelectionFrame, p.SelectionText, p.SelectionText);
			theme._selectionAllowMultiple = State.Enabled;
			theme._selectionContinuous = State.Disabled;
		}

		/// <summary>
		/// The standard theme: the greys and whites of the system colours.
		/// </summary>
		private static void InitializeTheme_Standard()
		{
			Palette p = new Palette();
			p.Back = SystemColors.Window;
			// The fixed greys step down from alternate (245) to header (240) to title (224), so
			// title bars are the darkest of the three backgrounds.
			p.Alternate = Color.FromArgb(245, 245, 245);
			p.Header = Color.FromArgb(240, 240, 240);
			p.Title = Color.FromArgb(224, 224, 224);
			p.Frame = SystemColors.ControlDark;
			p.Text = SystemColors.ControlText;
			p.HeaderText = SystemColors.ControlText;
			p.TitleText = SystemColors.ControlText;
			p.GrayText = SystemColors.GrayText;
			p.Today = SystemColors.Highlight;
			p.ItemBack = SystemColors.Window;
			p.ItemFrame = SystemColors.WindowFrame;
			p.ItemHeaderText = SystemColors.ControlText;
			// The only fixed ARGB value among the item colours. The selected item's frame uses the
			// snapshot highlight colour, the same one that marks the current day.
			p.SelectedItemBack = Color.FromArgb(204, 232, 255);
			p.SelectedItemFrame = SystemColors.Highlight;
			p.SelectedItemHeaderText = SystemColors.ControlText;
			p.SelectionBack = SystemColors.Highlight;
			p.SelectionHeader = SystemColors.Highlight;
			p.SelectionFrame = SystemColors.Highlight;
			p.SelectionText = SystemColors.HighlightText;

			// The instance is created and stored before InitializeTheme fills it, so the field is
			// non-null from here on.
			_standard = new Theme();
			InitializeTheme(_standard, p);
		}

		/// <summary>
		/// The light-blue theme.
		/// </summary>
		private static void InitializeTheme_LightBlue()
		{
			Palette p = new Palette();
			// Every colour of this theme is a fixed value, so unlike the standard theme it does
			// not depend on the system colour snapshot.
			p.Back = Color.FromArgb(250, 252, 255);
			p.Alternate = Color.FromArgb(230, 238, 250);
			p.Header = Color.FromArgb(205, 222, 245);
			p.Title = Color.FromArgb(165, 195, 235);
			p.Frame = Color.FromArgb(122, 160, 210);
			// Color.Black is a known colour, while the other values are plain ARGB colours; the
			// two kinds compare unequal even when their ARGB values match.
			p.Text = Color.Black;
			p.HeaderText = Color.FromArgb(21, 66, 139);
			p.TitleText = Color.FromArgb(21, 66, 139);
			p.GrayText = Color.FromArgb(140, 150, 170);
			p.Today = Color.FromArgb(235, 137, 0);
			p.ItemBack = Color.FromArgb(225, 236, 252);
			p.ItemFrame = Color.FromArgb(90, 130, 190);
			p.ItemHeaderText = Color.FromArgb(21, 66, 139);
			p.SelectedItemBack = Color.FromArgb(255, 239, 175);
			p.SelectedItemFrame = Color.FromArgb(230, 160, 40);
			p.SelectedItemHeaderText = Color.FromArgb(120, 80, 0);
			p.SelectionBack = Color.FromArgb(255, 226, 140);
			p.SelectionHeader = Color.FromArgb(255, 210, 110);
			p.SelectionFrame = Color.FromArgb(230, 180, 70);
			p.SelectionText = Color.Black;

			_lightBlue = new Theme();
			InitializeTheme(_lightBlue, p);
		}

		/// <summary>
		/// The green theme: green headers over light-green backgrounds.
		/// </summary>
		private static void InitializeTheme_Green()
		{
			Palette p = new Palette();
			p.Back = Color.FromArgb(242, 250, 238);
			p.Alternate = Color.FromArgb(222, 240, 214);
			p.Header = Color.FromArgb(160, 214, 138);
			p.Title = Color.FromArgb(84, 160, 60);
			// Frame, ItemFrame and SelectionFrame all use (70,140,50), so item and selection
			// outlines share the colour of the grid lines.
			p.Frame = Color.FromArgb(70, 140, 50);
			p.Text = Color.FromArgb(20, 50, 10);
			p.HeaderText = Color.FromArgb(16, 64, 8);
			// Dark, so the text and the arrows of buttons drawn on the light background read too.
			p.TitleText = Color.FromArgb(10, 44, 4);
			p.GrayText = Color.FromArgb(130, 160, 120);
			p.Today = Color.FromArgb(200, 60, 30);
			p.ItemBack = Color.FromArgb(212, 240, 195);
			p.ItemFrame = Color.FromArgb(70, 140, 50);
			p.ItemHeaderText = Color.FromArgb(20, 70, 10);
			p.SelectedItemBack = Color.FromArgb(255, 240, 150);
			p.SelectedItemFrame = Color.FromArgb(200, 150, 0);
			p.SelectedItemHeaderText = Color.FromArgb(100, 70, 0);
			p.SelectionBack = Color.FromArgb(196, 232, 170);
			p.SelectionHeader = Color.FromArgb(140, 200, 110);
			p.SelectionFrame = Color.FromArgb(70, 140, 50);
			p.SelectionText = Color.Black;

			// Built last in the static constructor, though nothing here depends on the other
			// themes.
			_green = new Theme();
			InitializeTheme(_green, p);
		}
		#endregion

#region LightBrown Theme
		/// <summary>
		/// Builds the item settings of the light-brown theme; it runs after _lightBrown has been
		/// created, so the theme instance must already exist.
		/// </summary>
		private static void InitializeTheme_LightBrown_ItemSettings()
		{
			// The settings are created with a null owner, so they belong to the shared theme
			// object rather than to any one calendar.
			_lightBrown._itemSettings = new ItemSettings(null);
			// Unlike CreateItemSettings, this method also sets item geometry and flags such as
			// header size, band sizes, padding, spacing and icon visibility. The other themes
			// leave these at the values a new ItemSettings holds.
			_lightBrown._itemSettings.CapIncompleteSegments = State.Disabled;
			_lightBrown._itemSettings.EnableDefaultRendering = State.Enabled;
			_lightBrown._itemSettings.HeaderSize = 16;
			_lightBrown._itemSettings.ItemsVisible = State.Enabled;
			_lightBrown._itemSettings.MoveBandSize = 3;
			_lightBrown._itemSettings.Padding = 2;
			_lightBrown._itemSettings.ResizeBandSize = 3;
			// Selected items use the same 8-point regular body font and 8-point bold header font
			// as unselected items, so selecting an item never changes its text layout.
			_lightBrown._itemSettings.SelectedItemStyle.Font = new Font(_defaultFontName, 8);
			// Black here is a known colour, whereas most other colours in this method are plain
			// ARGB values.
			_lightBrown._itemSettings.SelectedItemStyle.TextColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.TextShadowStyle = ShadowStyle.None;
			_lightBrown._itemSettings.SelectedItemStyle.TextShadowColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.TextShadowOffset = 1;
			_lightBrown._itemSettings.SelectedItemStyle.TextAlignment = TextAlignment.TopLeft;
			_lightBrown._itemSettings.SelectedItemStyle.TextLeftMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.TextTopMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.TextRightMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.TextBottomMargin = 0;
			// All four borders and the line colour of a selected item share one green so that the
			// selected outline reads as a single frame.
			_lightBrown._itemSettings.SelectedItemStyle.BorderTopColor = System.Drawing.Color.FromArgb(4, 161, 0);
			_lightBrown._itemSettings.SelectedItemStyle.BorderTopWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderLeftColor = System.Drawing.Color.FromArgb(4, 161, 0);
			_lightBrown._itemSettings.SelectedItemStyle.BorderLeftWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderBottomColor = System.Drawing.Color.FromArgb(4, 161, 0);
			_lightBrown._itemSettings.SelectedItemStyle.BorderBottomWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderRightColor = System.Drawing.Color.FromArgb(4, 161, 0);
			_lightBrown._itemSettings.SelectedItemStyle.BorderRightWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.LineColor = System.Drawing.Color.FromArgb(4, 161, 0);
			// Every property is set directly rather than through SetStyle, so FillColor and Brush
			// can take different colours here, which SetStyle never produces.
			_lightBrown._itemSettings.SelectedItemStyle.FillColor = System.Drawing.Color.FromArgb(73, 201, 69);
			_lightBrown._itemSettings.SelectedItemStyle.Brush = new SolidBrush(System.Drawing.Color.FromArgb(121, 254, 118));
			_lightBrown._itemSettings.SelectedItemStyle.HeaderFont = new Font(_defaultFontName, 8, FontStyle.Bold);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextColor = System.Drawing.Color.FromArgb(3, 115, 0);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextShadowStyle = ShadowStyle.None;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextShadowColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextShadowOffset = 1;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextLeftMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextTopMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextRightMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextBottomMargin = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderTopColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			// Header border widths of zero draw no header frame, so the header colours set
			// alongside them have no visible effect.
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderTopWidth = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderLeftColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderLeftWidth = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderBottomColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderBottomWidth = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderRightColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBorderRightWidth = 0;
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextAlignment = TextAlignment.MiddleCenter;
			// Window resolves to the nested snapshot class, so this header brush keeps the system
			// window colour captured when that class was first used.
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBrush = new SolidBrush(SystemColors.Window);
			_lightBrown._itemSettings.SelectedItemStyle.Image = null;
			// Both item styles use the same image index of -2 with no image, which keeps icon
			// handling identical for selected and unselected items.
			_lightBrown._itemSettings.SelectedItemStyle.ImageIndex = -2;
			_lightBrown._itemSettings.SelectedItemStyle.ImageAlignment = ImageAlignment.Center;
			_lightBrown._itemSettings.ShadowColor = System.Drawing.Color.FromArgb(0, 0, 0);
			// The shadow offset and colour are kept even though ShadowStyle is None, so switching
			// the style on later shows a 3-pixel black shadow.
			_lightBrown._itemSettings.ShadowOffset = 3;
			_lightBrown._itemSettings.ShadowStyle = ShadowStyle.None;
			_lightBrown._itemSettings.ShowContinuationArrows = State.Enabled;
			_lightBrown._itemSettings.ShowMoreItemsCue = State.Enabled;
			_lightBrown._itemSettings.ShowRecurrenceExceptionIcons = State.Enabled;
			_lightBrown._itemSettings.ShowRecurrenceIcons = State.Enabled;
			_lightBrown._itemSettings.ShowReminderIcons = State.Enabled;
			// Size and HeaderSize are both 16, so an item header fills the whole item height.
			_lightBrown._itemSettings.Size = 16;
			_lightBrown._itemSettings.Spacing = 2;
			// The unselected style sets the same properties, in the same order, as the selected
			// one, and its layout values match; only the colours differ between the two.
			_lightBrown._itemSettings.Style.Font = new Font(_defaultFontName, 8);
			_lightBrown._itemSettings.Style.TextColor = System.Drawing.Color.FromArgb(107, 105, 107);
			_lightBrown._itemSettings.Style.TextShadowStyle = ShadowStyle.None;
			_lightBrown._itemSettings.Style.TextShadowColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.TextShadowOffset = 1;
			_lightBrown._itemSettings.Style.TextAlignment = TextAlignment.TopLeft;
			_lightBrown._itemSettings.Style.TextLeftMargin = 0;
			_lightBrown._itemSettings.Style.TextTopMargin = 0;
			_lightBrown._itemSettings.Style.TextRightMargin = 0;
			_lightBrown._itemSettings.Style.TextBottomMargin = 0;
			// Unselected items share one border and line colour on all four sides, mirroring the
			// selected style.
			_lightBrown._itemSettings.Style.BorderTopColor = System.Drawing.Color.FromArgb(162, 160, 0);
			_lightBrown._itemSettings.Style.BorderTopWidth = 1;
			_lightBrown._itemSettings.Style.BorderLeftColor = System.Drawing.Color.FromArgb(162, 160, 0);
			_lightBrown._itemSettings.Style.BorderLeftWidth = 1;
			_lightBrown._itemSettings.Style.BorderBottomColor = System.Drawing.Color.FromArgb(162, 160, 0);
			_lightBrown._itemSettings.Style.BorderBottomWidth = 1;
			_lightBrown._itemSettings.Style.BorderRightColor = System.Drawing.Color.FromArgb(162, 160, 0);
			_lightBrown._itemSettings.Style.BorderRightWidth = 1;
			_lightBrown._itemSettings.Style.LineColor = System.Drawing.Color.FromArgb(162, 160, 0);
			_lightBrown._itemSettings.Style.FillColor = System.Drawing.Color.FromArgb(222, 220, 40);
			// As with the selected style, the fill colour and the brush colour differ.
			_lightBrown._itemSettings.Style.Brush = new SolidBrush(System.Drawing.Color.FromArgb(255, 253, 96));
			_lightBrown._itemSettings.Style.HeaderFont = new Font(_defaultFontName, 8, FontStyle.Bold);
			_lightBrown._itemSettings.Style.HeaderTextColor = System.Drawing.Color.FromArgb(133, 131, 0);
			_lightBrown._itemSettings.Style.HeaderTextShadowStyle = ShadowStyle.None;
			_lightBrown._itemSettings.Style.HeaderTextShadowColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.HeaderTextShadowOffset = 1;
			_lightBrown._itemSettings.Style.HeaderTextLeftMargin = 0;
			_lightBrown._itemSettings.Style.HeaderTextTopMargin = 0;
			_lightBrown._itemSettings.Style.HeaderTextRightMargin = 0;
			_lightBrown._itemSettings.Style.HeaderTextBottomMargin = 0;
			_lightBrown._itemSettings.Style.HeaderBorderTopColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.HeaderBorderTopWidth = 0;
			_lightBrown._itemSettings.Style.HeaderBorderLeftColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.HeaderBorderLeftWidth = 0;
			_lightBrown._itemSettings.Style.HeaderBorderBottomColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.HeaderBorderBottomWidth = 0;
			_lightBrown._itemSettings.Style.HeaderBorderRightColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			_lightBrown._itemSettings.Style.HeaderBorderRightWidth = 0;
			_lightBrown._itemSettings.Style.HeaderTextAlignment = TextAlignment.MiddleCenter;
			// Again the snapshot window colour, the same one the selected style's header brush
			// uses.
			_lightBrown._itemSettings.Style.HeaderBrush = new SolidBrush(SystemColors.Window);
			_lightBrown._itemSettings.Style.Image = null;
			_lightBrown._itemSettings.Style.ImageIndex = -2;
			_lightBrown._itemSettings.Style.ImageAlignment = ImageAlignment.Center;
		}

		/// <summary>
		/// Sets the selection behaviour of the light-brown theme; multiple, non-continuous
		/// selection is allowed.
		/// </summary>
		private static void InitializeTheme_LightBrown_Selection()
		{
			// SelectionStyle is None while selection stays enabled, so selected elements are
			// marked through the style built below.
			_lightBrown._selectionStyle = SelectionStyle.None;
			// These are the same flag values that InitializeTheme gives the other three themes, so
			// all four predefined themes share one selection behaviour.
			_lightBrown._selectionEnabled = State.Enabled;
			// Only borders, fill, brushes and header text colour are set. Fonts, body text colour
			// and line colour stay at whatever a new Style holds, unlike the other themes, whose
			// selection style goes through SetStyle.
			_lightBrown._selectionSelectedElementsStyle = new Style();
			{
				_lightBrown._selectionSelectedElementsStyle.BorderTopColor = System.Drawing.Color.FromArgb(211, 185, 105);
				_lightBrown._selectionSelectedElementsStyle.BorderTopWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderLeftColor = System.Drawing.Color.FromArgb(211, 185, 105);
				_lightBrown._selectionSelectedElementsStyle.BorderLeftWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderBottomColor = System.Drawing.Color.FromArgb(211, 185, 105);
				_lightBrown._selectionSelectedElementsStyle.BorderBottomWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderRightColor = System.Drawing.Color.FromArgb(211, 185, 105);
				_lightBrown._selectionSelectedElementsStyle.BorderRightWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.Brush = new SolidBrush(System.Drawing.Color.FromArgb(244, 222, 153));
				_lightBrown._selectionSelectedElementsStyle.FillColor = System.Drawing.Color.FromArgb(244, 222, 153);
				// (221,196,117) equals the Title colour of LightBrownPalette, so selected headers
				// share the colour of the theme's title headers.
				_lightBrown._selectionSelectedElementsStyle.HeaderBrush = new SolidBrush(System.Drawing.Color.FromArgb(221, 196, 117));
				_lightBrown._selectionSelectedElementsStyle.HeaderTextColor = System.Drawing.Color.FromKnownColor(KnownColor.Black);
			}
			_lightBrown._selectionAllowMultiple = State.Enabled;
			_lightBrown._selectionContinuous = State.Disabled;
		}

		/// <summary>
		/// Creates the light-brown theme and fills every settings group; the item and selection
		/// settings are set last.
		/// </summary>
		private static void InitializeTheme_LightBrown()
		{
			// Must come first: every helper below dereferences _lightBrown, and a null field would
			// throw inside the static constructor and leave the whole Theme type unusable.
			_lightBrown = new Theme();
			InitializeTheme_LightBrown_MonthSettings();
			InitializeTheme_LightBrown_MonthRangeSettings();
			InitializeTheme_LightBrown_ListViewSettings();
			InitializeTheme_LightBrown_WeekRangeSettings();
			InitializeTheme_LightBrown_TimetableSettings();
			InitializeTheme_LightBrown_ResourceViewSettings();
			// Each helper writes a different field, so after the first line the order of these
			// calls does not change the result.
			InitializeTheme_LightBrown_ItemSettings();
			InitializeTheme_LightBrown_Selection();
		}

		/// <summary>
		/// The warm light-brown colours of the views, matching the item and selection settings
		/// above.
		/// </summary>
		private static Palette LightBrownPalette()
		{
			// Builds a new palette on every call, so each of the six view helpers gets its own.
			// Its item and selection fields stay at Color.Empty; that has no effect, because the
			// shown code passes this palette only to the view-settings creators.
			Palette p = new Palette();
			p.Back = Color.FromArgb(255, 252, 242);
			p.Alternate = Color.FromArgb(246, 238, 214);
			p.Header = Color.FromArgb(236, 222, 180);
			p.Title = Color.FromArgb(221, 196, 117);
			p.Frame = Color.FromArgb(190, 160, 90);
			p.Text = Color.FromArgb(64, 48, 16);
			p.HeaderText = Color.FromArgb(96, 72, 24);
			p.TitleText = Color.FromArgb(64, 48, 16);
			p.GrayText = Color.FromArgb(170, 150, 110);
			p.Today = Color.FromArgb(200, 100, 0);
			return p;
		}

		private static void InitializeTheme_LightBrown_MonthSettings()
		{
			// The palette is rebuilt for every settings group, with the same colours each time, so
			// the groups match as if one palette were shared.
			_lightBrown._monthSettings = CreateMonthSettings(LightBrownPalette());
		}

		private static void InitializeTheme_LightBrown_MonthRangeSettings()
		{
			_lightBrown._monthRangeSettings = CreateMonthRangeSettings(LightBrownPalette());
		}

		private static void InitializeTheme_LightBrown_ListViewSettings()
		{
			_lightBrown._listViewSettings = CreateListViewSettings(LightBrownPalette());
		}

		private static void InitializeTheme_LightBrown_WeekRangeSettings()
		{
			_lightBrown._weekRangeSettings = CreateWeekRangeSettings(LightBrownPalette());
		}

		private static void InitializeTheme_LightBrown_TimetableSettings()
		{
			_lightBrown._timetableSettings = CreateTimetableSettings(LightBrownPalette());
		}

		private static void InitializeTheme_LightBrown_ResourceViewSettings()
		{
			_lightBrown._resourceViewSettings = CreateResourceViewSettings(LightBrownPalette());
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Gets the standard theme.
		/// </summary>
		public static Theme Standard
		{
			get
			{
				// The static constructor has run before this getter, so the built theme is
				// returned; every call yields the same instance, and changes made to its settings
				// reach every user.
				return _standard;
			}
		}

		/// <summary>
		/// Gets the lightblue theme.
		/// </summary>
		public static Theme LightBlue
		{
			get
			{
				return _lightBlue;
			}
		}

		/// <summary>
		/// Gets the lightbrown theme.
		/// </summary>
		public static Theme LightBrown
		{
			get
			{
				return _lightBrown;
			}
		}

		/// <summary>
		/// Gets the green theme.
		/// </summary>
		public static Theme Green
		{
			get
			{
				return _green;
			}
		}
		#endregion

		#region Internal Members
		internal MonthSettings MonthSettings
		{
			get
			{
				// Returns the stored object, not a copy; for a theme made with the public
				// constructor it is null, as are the other settings getters below.
				return _monthSettings;
			}
		}

		internal MonthRangeSettings MonthRangeSettings
		{
			get
			{
				return _monthRangeSettings;
			}
		}

		internal ListViewSettings ListViewSettings
		{
			get
			{
				return _listViewSettings;
			}
		}

		internal WeekRangeSettings WeekRangeSettings
		{
			get
			{
				return _weekRangeSettings;
			}
		}

		internal TimetableSettings TimetableSettings
		{
			get
			{
				return _timetableSettings;
			}
		}

		internal ResourceViewSettings ResourceViewSettings
		{
			get
			{
				return _resourceViewSettings;
			}
		}

		internal ItemSettings ItemSettings
		{
			get
			{
				return _itemSettings;
			}
		}

		internal SelectionStyle SelectionStyle
		{
			get
			{
				// For a theme made with the public constructor this is SelectionStyle.Unspecified;
				// the predefined themes give None.
				return _selectionStyle;
			}
		}

		internal State SelectionEnabled
		{
			get
			{
				return _selectionEnabled;
			}
		}

		internal Style SelectionSelectedElementsStyle
		{
			get
			{
				// Null for a theme made with the public constructor; for the predefined themes it
				// is the one shared Style built at start-up.
				return _selectionSelectedElementsStyle;
			}
		}

		internal State SelectionAllowMultiple
		{
			get
			{
				return _selectionAllowMultiple;
			}
		}

		internal State SelectionContinuous
		{
			get
			{
				return _selectionContinuous;
			}
		}

		#endregion

		/// <summary>
		/// Keeps a copy of the system colours taken when the class is first used; later changes to
		/// the system colours are not picked up.
		/// </summary>
		sealed class SystemColors
		{
			/// <summary>
			/// Ten colours are read once, in the static constructor below; the properties only
			/// return these stored values.
			/// </summary>
			static Color _controlText, _controlLight, _controlDark,
				_windowFrame, _window, _grayText, _activeCaption,
				_highlightText, _activeCaptionText, _highlight;

			/// <summary>
			/// Runs on first access to any property of this class, which in the shown code happens
			/// while the standard palette is built. The System.Drawing values are read with their
			/// full name, because inside this class the bare name SystemColors means this class
			/// itself.
			/// </summary>
			static SystemColors()
			{
				Color c;
				c = System.Drawing.SystemColors.ControlText;
				// Rebuilding from the ARGB value yields a plain colour with no known-colour name,
				// so comparisons and serialization use the value alone.
				_controlText = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.ControlLight;
				_controlLight = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.ControlDark;
				_controlDark = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.WindowFrame;
				_windowFrame = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.Window;
				_window = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.GrayText;
				_grayText = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.ActiveCaption;
				_activeCaption = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.HighlightText;
				_highlightText = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.ActiveCaptionText;
				_activeCaptionText = Color.FromArgb(c.ToArgb());
				c = System.Drawing.SystemColors.Highlight;
				_highlight = Color.FromArgb(c.ToArgb());
			}

			public static Color ControlText
			{
				get
				{
					// Like every property below, returns the value captured at start-up; a later
					// change of the system colours leaves it as it was.
					return _controlText;
				}
			}

			public static Color ControlLight
			{
				get
				{
					return _controlLight;
				}
			}

			public static Color ControlDark
			{
				get
				{
					return _controlDark;
				}
			}

			public static Color WindowFrame
			{
				get
				{
					return _windowFrame;
				}
			}

			public static Color Window
			{
				get
				{
					return _window;
				}
			}

			public static Color GrayText
			{
				get
				{
					return _grayText;
				}
			}

			public static Color ActiveCaption
			{
				get
				{
					return _activeCaption;
				}
			}

			public static Color HighlightText
			{
				get
				{
					return _highlightText;
				}
			}

			public static Color ActiveCaptionText
			{
				get
				{
					return _activeCaptionText;
				}
			}

			public static Color Highlight
			{
				get
				{
					return _highlight;
				}
			}
		}
	}
}
