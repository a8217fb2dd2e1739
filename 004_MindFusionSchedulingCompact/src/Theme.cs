using System;
using System.Drawing;
using MindFusion.Drawing;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Represents a theme.
	/// </summary>
	public sealed partial class Theme
	{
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
			_lightBrown._itemSettings.SelectedItemStyle.BorderTopColor = System.Drawing.Color.FromArgb(((System.Byte)(4)), ((System.Byte)(161)), ((System.Byte)(0)));
			_lightBrown._itemSettings.SelectedItemStyle.BorderTopWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((System.Byte)(4)), ((System.Byte)(161)), ((System.Byte)(0)));
			_lightBrown._itemSettings.SelectedItemStyle.BorderLeftWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((System.Byte)(4)), ((System.Byte)(161)), ((System.Byte)(0)));
			_lightBrown._itemSettings.SelectedItemStyle.BorderBottomWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.BorderRightColor = System.Drawing.Color.FromArgb(((System.Byte)(4)), ((System.Byte)(161)), ((System.Byte)(0)));
			_lightBrown._itemSettings.SelectedItemStyle.BorderRightWidth = 1;
			_lightBrown._itemSettings.SelectedItemStyle.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(4)), ((System.Byte)(161)), ((System.Byte)(0)));
			_lightBrown._itemSettings.SelectedItemStyle.FillColor = System.Drawing.Color.FromArgb(((System.Byte)(73)), ((System.Byte)(201)), ((System.Byte)(69)));
			_lightBrown._itemSettings.SelectedItemStyle.Brush = new SolidBrush(System.Drawing.Color.FromArgb(((System.Byte)(121)), ((System.Byte)(254)), ((System.Byte)(118))));
			_lightBrown._itemSettings.SelectedItemStyle.HeaderFont = new Font(_defaultFontName, 8, FontStyle.Bold);
			_lightBrown._itemSettings.SelectedItemStyle.HeaderTextColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(115)), ((System.Byte)(0)));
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
			_lightBrown._itemSettings.SelectedItemStyle.HeaderBrush = new SolidBrush(SystemColors.Window);
			_lightBrown._itemSettings.SelectedItemStyle.Image = null;
			// Both item styles use the same image index of -2 with no image, which keeps icon
			// handling identical for selected and unselected items.
			_lightBrown._itemSettings.SelectedItemStyle.ImageIndex = -2;
			_lightBrown._itemSettings.SelectedItemStyle.ImageAlignment = ImageAlignment.Center;
			_lightBrown._itemSettings.ShadowColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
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
			_lightBrown._itemSettings.Style.Font = new Font(_defaultFontName, 8);
			_lightBrown._itemSettings.Style.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(107)), ((System.Byte)(105)), ((System.Byte)(107)));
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
			_lightBrown._itemSettings.Style.BorderTopColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(160)), ((System.Byte)(0)));
			_lightBrown._itemSettings.Style.BorderTopWidth = 1;
			_lightBrown._itemSettings.Style.BorderLeftColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(160)), ((System.Byte)(0)));
			_lightBrown._itemSettings.Style.BorderLeftWidth = 1;
			_lightBrown._itemSettings.Style.BorderBottomColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(160)), ((System.Byte)(0)));
			_lightBrown._itemSettings.Style.BorderBottomWidth = 1;
			_lightBrown._itemSettings.Style.BorderRightColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(160)), ((System.Byte)(0)));
			_lightBrown._itemSettings.Style.BorderRightWidth = 1;
			_lightBrown._itemSettings.Style.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(160)), ((System.Byte)(0)));
			_lightBrown._itemSettings.Style.FillColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(220)), ((System.Byte)(40)));
			_lightBrown._itemSettings.Style.Brush = new SolidBrush(System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(253)), ((System.Byte)(96))));
			_lightBrown._itemSettings.Style.HeaderFont = new Font(_defaultFontName, 8, FontStyle.Bold);
			_lightBrown._itemSettings.Style.HeaderTextColor = System.Drawing.Color.FromArgb(((System.Byte)(133)), ((System.Byte)(131)), ((System.Byte)(0)));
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
			_lightBrown._selectionEnabled = State.Enabled;
			_lightBrown._selectionSelectedElementsStyle = new Style();
			{
				_lightBrown._selectionSelectedElementsStyle.BorderTopColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(185)), ((System.Byte)(105)));
				_lightBrown._selectionSelectedElementsStyle.BorderTopWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderLeftColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(185)), ((System.Byte)(105)));
				_lightBrown._selectionSelectedElementsStyle.BorderLeftWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(185)), ((System.Byte)(105)));
				_lightBrown._selectionSelectedElementsStyle.BorderBottomWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.BorderRightColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(185)), ((System.Byte)(105)));
				_lightBrown._selectionSelectedElementsStyle.BorderRightWidth = 1;
				_lightBrown._selectionSelectedElementsStyle.Brush = new SolidBrush(System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(222)), ((System.Byte)(153))));
				_lightBrown._selectionSelectedElementsStyle.FillColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(222)), ((System.Byte)(153)));
				_lightBrown._selectionSelectedElementsStyle.HeaderBrush = new SolidBrush(System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(196)), ((System.Byte)(117))));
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
			_lightBrown = new Theme();
			InitializeTheme_LightBrown_MonthSettings();
			InitializeTheme_LightBrown_MonthRangeSettings();
			// The month-range initializer runs twice; the second call sets the same settings again
			// on the same theme.
			InitializeTheme_LightBrown_MonthRangeSettings();
			InitializeTheme_LightBrown_ListViewSettings();
			InitializeTheme_LightBrown_WeekRangeSettings();
			InitializeTheme_LightBrown_TimetableSettings();
			InitializeTheme_LightBrown_ResourceViewSettings();
			InitializeTheme_LightBrown_ItemSettings();
			InitializeTheme_LightBrown_Selection();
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
		#endregion

		#region Internal Members
		internal MonthSettings MonthSettings
		{
			get
			{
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
			static Color _controlText, _controlLight, _controlDark,
				_windowFrame, _window, _grayText, _activeCaption,
				_highlightText, _activeCaptionText, _highlight;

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
