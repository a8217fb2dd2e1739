using System;
using System.Text;
using System.Drawing;
using Keys = System.Windows.Forms.Keys;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Defines the layout of monthly calendars.
	/// </summary>
	public sealed class MonthSettings : ViewSettings
	{
		/// <summary>
		/// Each setting below keeps a sentinel meaning "unset" and then falls back to the calendar
		/// theme, or to a fixed default when there is no calendar. The sentinel is -1 for most
		/// ints, -2 for HeaderSpacing, -3 for TrailingWeekCount, null for strings and Unspecified
		/// for enums.
		/// </summary>
		private CellSettings _daySettings;
		private Style _style;
		private Style _paddingDaysStyle;
		private MonthHeaderStyles _headerStyle;
		private State _showDayOfWeek;
		private MonthWeekHeaderStyle _weekHeaderStyle;
		private State _showPaddingDays;
		private int _daySpacing;
		private int _contentsMargin;
		private int _margin;
		private int _headerSpacing;
		private int _mainHeaderHeight;
		private int _subHeaderHeight;
		private int _weekNumbersHeaderWidth;
		private string _titleFormat;
		private DayOfWeekFormat _dayOfWeekFormat;
		private string _weekHeaderFormat;
		private int _leadingWeekCount;
		private int _trailingWeekCount;
		private MonthCellLayout _cellLayout;

		internal MonthSettings(Calendar calendar)
			: base(calendar)
		{
			_daySettings = new CellSettings(calendar, CellSettingsType.Month);
			_daySettings.InternalSettingsChanged += new SettingsEventHandler(OnDaySettingsChanged);
			_headerStyle = MonthHeaderStyles.Unspecified;
			_showDayOfWeek = State.Unspecified;
			_weekHeaderStyle = MonthWeekHeaderStyle.Unspecified;
			_showPaddingDays = State.Unspecified;
			_daySpacing = -1;
			_contentsMargin = -1;
			_margin = -1;
			// The sentinel is -2 here because -1 is a valid HeaderSpacing value and must stay
			// distinguishable from "unset".
			_headerSpacing= -2;
			_mainHeaderHeight = -1;
			_subHeaderHeight = -1;
			_weekNumbersHeaderWidth = -1;
			_titleFormat = null;
			_dayOfWeekFormat = DayOfWeekFormat.Unspecified;
			_weekHeaderFormat = null;
			_leadingWeekCount = -1;
			// The sentinel is -3 because -2 and -1 are valid TrailingWeekCount values.
			_trailingWeekCount = -3;
			_cellLayout = MonthCellLayout.Unspecified;

			// Without a calendar there is no theme to cascade from, so plain styles are created
			// and no ThemeChanged handler is attached.
			if (calendar != null)
			{
				// The local styles are built on the theme's styles, so a value not set locally
				// comes from the theme. Changes on them trigger a rebound of all cells.
				_style = new Style(calendar.GetTheme().MonthSettings.Style);
				_style.Changed += new EventHandler(OnStyleChanged);
				_paddingDaysStyle = new Style(calendar.GetTheme().MonthSettings.PaddingDaysStyle);
				_paddingDaysStyle.Changed += new EventHandler(OnStyleChanged);

				// The calendar now holds a reference to this instance through the event. Nothing
				// shown here detaches the handler.
				calendar.ThemeChanged += new EventHandler(OnThemeChanged);
			}
			else
			{
				_style = new Style();
				_paddingDaysStyle = new Style();
			}
		}

		/// <summary>
		/// This returns true if any single member differs from its unset state. One overridden
		/// value is enough to serialize the whole block.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return
				ShouldSerializeCellLayout() ||
				ShouldSerializeContentsMargin() ||
				ShouldSerializeDayOfWeekFormat() ||
				ShouldSerializeDaySettings() ||
				ShouldSerializeDaySpacing() ||
				ShouldSerializeHeaderSpacing() ||
				ShouldSerializeHeaderStyle() ||
				ShouldSerializeLeadingWeekCount() ||
				ShouldSerializeMainHeaderHeight() ||
				ShouldSerializeMargin() ||
				ShouldSerializePaddingDaysStyle() ||
				ShouldSerializeShowDayOfWeek() ||
				ShouldSerializeShowPaddingDays() ||
				ShouldSerializeStyle() ||
				ShouldSerializeSubHeaderHeight() ||
				ShouldSerializeTitleFormat() ||
				ShouldSerializeTrailingWeekCount() ||
				ShouldSerializeWeekHeaderFormat() ||
				ShouldSerializeWeekHeaderStyle() ||
				ShouldSerializeWeekNumbersHeaderWidth();
		}

		/// <summary>
		/// Each reset goes through its property setter with the sentinel. Every changed member
		/// therefore raises its own settings-changed notification.
		/// </summary>
		internal void Reset()
		{
			ResetCellLayout();
			ResetContentsMargin();
			ResetDayOfWeekFormat();
			ResetDaySettings();
			ResetDaySpacing();
			ResetHeaderSpacing();
			ResetHeaderStyle();
			ResetLeadingWeekCount();
			ResetMainHeaderHeight();
			ResetMargin();
			ResetPaddingDaysStyle();
			ResetShowDayOfWeek();
			ResetShowPaddingDays();
			ResetStyle();
			ResetSubHeaderHeight();
			ResetTitleFormat();
			ResetTrailingWeekCount();
			ResetWeekHeaderFormat();
			ResetWeekHeaderStyle();
			ResetWeekNumbersHeaderWidth();
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		/// <summary>
		/// Only the cascade source is refreshed. Values set explicitly on the local styles are left
		/// as they are.
		/// </summary>
		private void OnThemeChanged(object sender, EventArgs e)
		{
			if (Calendar != null)
			{
				_style.SetCascadeStyle(Calendar.GetTheme().MonthSettings.Style);
				_paddingDaysStyle.SetCascadeStyle(Calendar.GetTheme().MonthSettings.PaddingDaysStyle);
			}
		}

		/// <summary>
		/// Changes in the day cell settings are forwarded with the update type and cell types they
		/// originally carried.
		/// </summary>
		private void OnDaySettingsChanged(object sender, SettingsChangedArgs e)
		{
			OnInternalSettingsChanged(e.UpdateType, e.CellTypes);
		}

		#region Exposed members

		/// <summary>
		/// Returns the settings for the day cells of the calendar view.
		/// </summary>
		public CellSettings DaySettings
		{
			get { return _daySettings; }
		}

		private bool ShouldSerializeDaySettings()
		{
			return _daySettings.ShouldSerialize();
		}

		private void ResetDaySettings()
		{
			_daySettings.Reset();
		}

		/// <summary>
		/// Gets or sets style attributes for all cells, except the month headers, when not hovered or selected.
		/// </summary>
		/// <remarks>If not set, <see cref="MindFusion.Scheduling.Compact.Style.BackgroundColor"/> defaults to
		/// <see cref="Color.Empty"/>, <see cref="MindFusion.Scheduling.Compact.Style.Image"/> to null and
		/// <see cref="MindFusion.Scheduling.Compact.Style.Gradients"/> to null.</remarks>
		public override Style Style
		{
			get { return _style; }
			set
			{
				// Null is rejected because the field is dereferenced without checks when events
				// are rewired, serialized and reset.
				if (value == null)
				{
					object[] args = new object[]
					{
						"Style",
					};

					throw new ArgumentNullException("value", Resources.GetString("ExNullArgument", args));
				}

				// The old style is detached from both the change handler and the theme cascade, so
				// it no longer raises notifications here once replaced.
				_style.Changed -= new EventHandler(OnStyleChanged);
				_style.SetCascadeStyle(null);
				// The assigned instance itself is stored, so later edits to it through other
				// references also reach this view.
				_style = value;

				if (Calendar != null)
				{
					// Any style assigned here is always re-based on the current theme while a
					// calendar exists.
					_style.SetCascadeStyle(Calendar.GetTheme().MonthSettings.Style);
				}

				_style.Changed += new EventHandler(OnStyleChanged);
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
			}
		}

		private bool ShouldSerializeStyle()
		{
			return _style.ShouldSerialize();
		}

		private void ResetStyle()
		{
			_style.Reset();
		}

		/// <summary>
		/// Gets or sets style for the calendar's padding days.
		/// </summary>
		/// <remarks>If not set, <see cref="MindFusion.Scheduling.Compact.Style.BackgroundColor"/> defaults to
		/// <see cref="Color.Empty"/>, <see cref="MindFusion.Scheduling.Compact.Style.Image"/> to null and
		/// <see cref="MindFusion.Scheduling.Compact.Style.Gradients"/> to null.</remarks>
		public Style PaddingDaysStyle
		{
			get { return _paddingDaysStyle; }
			set
			{
				if (value == null)
				{
					object[] args = new object[]
					{
						"PaddingDaysStyle",
					};

					throw new ArgumentNullException("value", Resources.GetString("ExNullArgument", args));
				}

				_paddingDaysStyle.Changed -= new EventHandler(OnStyleChanged);
				_paddingDaysStyle.SetCascadeStyle(null);
				_paddingDaysStyle = value;

				if (Calendar != null)
				{
					_paddingDaysStyle.SetCascadeStyle(Calendar.GetTheme().MonthSettings.PaddingDaysStyle);
				}

				_paddingDaysStyle.Changed += new EventHandler(OnStyleChanged);
				// Unlike Style, which triggers a rebound, replacing the padding-days style
				// triggers a rebuild.
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
			}
		}

		private bool ShouldSerializePaddingDaysStyle()
		{
			return _paddingDaysStyle.ShouldSerialize();
		}

		private void ResetPaddingDaysStyle()
		{
			_paddingDaysStyle.Reset();
		}

		/// <summary>
		/// Indicates which month headers are shown on monthly calendars.
		/// </summary>
		public MonthHeaderStyles HeaderStyle
		{
			get
			{
				if (_headerStyle != MonthHeaderStyles.Unspecified)
				{
					return _headerStyle;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.HeaderStyle;
				}
				else
				{
					return MonthHeaderStyles.Title | MonthHeaderStyles.MonthButtons;
				}
			}
			set
			{
				// When the value is unchanged, the setter returns early and no layout update is
				// raised.
				if (_headerStyle == value) return;
				
				_headerStyle = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeHeaderStyle()
		{
			return (_headerStyle != MonthHeaderStyles.Unspecified);
		}

		private void ResetHeaderStyle()
		{
			HeaderStyle = MonthHeaderStyles.Unspecified;
		}

		/// <summary>
		/// Indicates whether day of the week headers are displayed.
		/// </summary>
		public State ShowDayOfWeek
		{
			get
			{
				if (_showDayOfWeek != State.Unspecified)
				{
					return _showDayOfWeek;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.ShowDayOfWeek;
				}
				else
				{
					return State.Enabled;
				}
			}
			set
			{
				if (_showDayOfWeek == value) return;

				_showDayOfWeek = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeShowDayOfWeek()
		{
			return (_showDayOfWeek != State.Unspecified);
		}

		private void ResetShowDayOfWeek()
		{
			ShowDayOfWeek = State.Unspecified;
		}

		/// <summary>
		/// Indicates how week headers are toggled.
		/// </summary>
		public MonthWeekHeaderStyle WeekHeaderStyle
		{
			get
			{
				if (_weekHeaderStyle != MonthWeekHeaderStyle.Unspecified)
				{
					return _weekHeaderStyle;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.WeekHeaderStyle;
				}
				else
				{
					return MonthWeekHeaderStyle.None;
				}
			}
			set
			{
				if (_weekHeaderStyle == value) return;
				
				_weekHeaderStyle = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeWeekHeaderStyle()
		{
			return (_weekHeaderStyle != MonthWeekHeaderStyle.Unspecified);
		}

		private void ResetWeekHeaderStyle()
		{
			WeekHeaderStyle = MonthWeekHeaderStyle.Unspecified;
		}

		/// <summary>
		/// Indicates whether padding days are displayed on monthly calendars.
		/// </summary>
		public State ShowPaddingDays
		{
			get
			{
				if (_showPaddingDays != State.Unspecified)
				{
					return _showPaddingDays;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.ShowPaddingDays;
				}
				else
				{
					return State.Enabled;
				}
			}
			set
			{
				if (_showPaddingDays == value) return;

				_showPaddingDays = value;
				// Padding days also affect the year view, so both cell types are rebuilt.
				OnInternalSettingsChanged(
					UpdateType.Rebuild,
					CellTypes.Month | CellTypes.Year);
			}
		}

		private bool ShouldSerializeShowPaddingDays()
		{
			return (_showPaddingDays != State.Unspecified);
		}

		private void ResetShowPaddingDays()
		{
			ShowPaddingDays = State.Unspecified;
		}

		/// <summary>
		/// Gets or sets the width of the vertical lines, separating day cells.
		/// </summary>
		public int DaySpacing
		{
			get
			{
				if (_daySpacing != -1)
				{
					return _daySpacing;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.DaySpacing;
				}
				else
				{
					return 1;
				}
			}
			set
			{
				// The -1 sentinel is accepted so a caller can return the value to theme control.
				// Any other negative value is rejected.
				if (value != -1 && value < 0)
				{
					object[] args = new object[]
					{
						value,
						"DaySpacing",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				// The range check runs before the equality check, so an invalid value throws even
				// if it matches the stored value.
				if (_daySpacing == value) return;

				_daySpacing = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeDaySpacing()
		{
			return (_daySpacing != -1);
		}

		private void ResetDaySpacing()
		{
			DaySpacing = -1;
		}

		/// <summary>
		/// Specifies area around the contents of the whole view (including all headers) with unused background space.
		/// </summary>
		/// <remarks>The margin is specified in pixels and sets equal space above, below, on the left and on the right
		/// of the day headers and all cells.</remarks>
		public int ContentsMargin
		{
			get
			{
				if (_contentsMargin != -1)
				{
					return _contentsMargin;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.ContentsMargin;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (value != -1 && value < 0)
				{
					object[] args = new object[]
					{
						value,
						"ContentsMargin",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_contentsMargin == value) return;

				_contentsMargin = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeContentsMargin()
		{
			return (_contentsMargin != -1);
		}

		private void ResetContentsMargin()
		{
			ContentsMargin = -1;
		}

		/// <summary>
		/// Specifies area around month grids in day cells with unused background space.
		/// </summary>
		/// <remarks>The margin is specified in pixels and sets equal space above, below, on the left and
		/// on the right of month grids in day cells.</remarks>
		public int Margin
		{
			get
			{
				if (_margin != -1)
				{
					return _margin;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.Margin;
				}
				else
				{
					return 1;
				}
			}
			set
			{
				if (value != -1 && value < 0)
				{
					object[] args = new object[]
					{
						value,
						"Margin",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_margin == value) return;

				_margin = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeMargin()
		{
			return (_margin != -1);
		}

		private void ResetMargin()
		{
			Margin = -1;
		}

		/// <summary>
		/// Gets or sets the space between the various month headers.
		/// </summary>
		/// <remarks>If this property is set to <i>-1</i>, the layout engine will attempt to use the entire width of the
		/// view grid when arranging the various month headers. If not, the month headers will be sized and positioned
		/// according to their preferred sizes. The vertical alignment of the month header is determined by the
		/// <see cref="MonthSettings.HeaderStyle"/> property.</remarks>
		public int HeaderSpacing
		{
			get
			{
				if (_headerSpacing != -2)
				{
					return _headerSpacing;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.HeaderSpacing;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// The valid range is -1 and up, plus the -2 sentinel. A value of -1 is a real
				// setting meaning "use the whole grid width", not "unset".
				if (value != -2 && value < -1)
				{
					object[] args = new object[]
					{
						value,
						"HeaderSpacing",
						-1,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_headerSpacing == value) return;

				_headerSpacing = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeHeaderSpacing()
		{
			return (_headerSpacing != -2);
		}

		private void ResetHeaderSpacing()
		{
			HeaderSpacing = -2;
		}

		/// <summary>
		/// Gets or sets the height of the main month header.
		/// </summary>
		/// <remarks>The main month header displays the month name and provides navigation between months and years
		/// in a calendar.</remarks>
		public int MainHeaderHeight
		{
			get
			{
				if (_mainHeaderHeight != -1)
				{
					return _mainHeaderHeight;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.MainHeaderHeight;
				}
				else
				{
					return 30;
				}
			}
			set
			{
				if (value != -1&& value < 0)
				{
					object[] args = new object[]
					{
						value,
						"MainHeaderHeight",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_mainHeaderHeight == value) return;

				_mainHeaderHeight = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeMainHeaderHeight()
		{
			return (_mainHeaderHeight != -1);
		}

		private void ResetMainHeaderHeight()
		{
			MainHeaderHeight = -1;
		}

		/// <summary>
		/// Gets or sets the height of the sub header.
		/// </summary>
		/// <remarks>The sub header displays the week header and the day of week headers of a calendar.</remarks>
		public int SubHeaderHeight
		{
			get
			{
				if (_subHeaderHeight != -1)
				{
					return _subHeaderHeight;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.SubHeaderHeight;
				}
				else
				{
					return 16;
				}
			}
			set
			{
				if (value != -1 && value < 0)
				{
					object[] args = new object[]
					{
						value,
						"SubHeaderHeight",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_subHeaderHeight == value) return;
				
				_subHeaderHeight = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeSubHeaderHeight()
		{
			return (_subHeaderHeight != -1);
		}

		private void ResetSubHeaderHeight()
		{
			SubHeaderHeight = -1;
		}

		/// <summary>
		/// Gets or sets the width of the week numbers header.
		/// </summary>
		public int WeekNumbersHeaderWidth
		{
			get
			{
				if (_weekNumbersHeaderWidth != -1)
				{
					return _weekNumbersHeaderWidth;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.WeekNumbersHeaderWidth;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if (value != -1 && value < 0)
				{
					object[] args = new object[]
					{
						value,
						"WeekNumbersHeaderWidth",
						0,
					};

					Utilities.RaiseArgumentOutOfRangeException(
						"value",
						Resources.GetString("ExBelowLowBound", args));
				}

				if (_weekNumbersHeaderWidth == value) return;
				
				_weekNumbersHeaderWidth = value;
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.Month);
			}
		}

		private bool ShouldSerializeWeekNumbersHeaderWidth()
		{
			return (_weekNumbersHeaderWidth != -1);
		}

		private void ResetWeekNumbersHeaderWidth()
		{
			WeekNumbersHeaderWidth = -1;
		}

		/// <summary>
		/// Gets or sets the title displayed in the month header.
		/// </summary>
		/// <remarks>Please refer to <see cref="System.DateTime.ToString()"/> for more information about the acceptable
		/// format values.</remarks>
		public string TitleFormat
		{
			get
			{
				if (_titleFormat != null)
				{
					return _titleFormat;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.TitleFormat;
				}
				else
				{
					return "MMMM, yyyy";
				}
			}
			set
			{
				if (value != null)
				{
					try
					{
						// Formatting the current time checks the pattern up front, so an invalid
						// format fails here instead of during painting. The formatted string
						// itself is discarded.
						DateTime.Now.ToString(value);
					}
					catch (Exception e)
					{
						// Rethrowing with "throw e" resets the exception's stack trace to this
						// line.
						throw e;
					}
				}

				if (_titleFormat == value) return;
				
				_titleFormat = value;
				// Only the text changes, so a repaint is enough and no relayout happens.
				OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.Month);
			}
		}

		private bool ShouldSerializeTitleFormat()
		{
			return (_titleFormat != null);
		}

		private void ResetTitleFormat()
		{
			TitleFormat = null;
		}

		/// <summary>
		/// Gets or sets the format for the day of week headers.
		/// </summary>
		public DayOfWeekFormat DayOfWeekFormat
		{
			get
			{
				if (_dayOfWeekFormat != DayOfWeekFormat.Unspecified)
				{
					return _dayOfWeekFormat;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.DayOfWeekFormat;
				}
				else
				{
					return DayOfWeekFormat.Abbreviated;
				}
			}
			set
			{
				if (_dayOfWeekFormat == value) return;
				
				_dayOfWeekFormat = value;
				OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.Month);
			}
		}

		private bool ShouldSerializeDayOfWeekFormat()
		{
			return (_dayOfWeekFormat != DayOfWeekFormat.Unspecified);
		}

		private void ResetDayOfWeekFormat()
		{
			DayOfWeekFormat = DayOfWeekFormat.Unspecified;
		}

		/// <summary>
		/// Gets or sets the format for the week number headers.
		/// </summary>
		/// <remarks>Please refer to <see cref="Calendar.WeekHeaderFormat"/> for more information about the acceptable
		/// format values.</remarks>
		public string WeekHeaderFormat
		{
			get
			{
				if (_weekHeaderFormat != null)
				{
					return _weekHeaderFormat;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.WeekHeaderFormat;
				}
				else
				{
					return "%w";
				}
			}
			set
			{
				// Unlike TitleFormat, this format is stored without checking it.
				if (_weekHeaderFormat == value) return;
				
				_weekHeaderFormat = value;
				OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.Month);
			}
		}

		private bool ShouldSerializeWeekHeaderFormat()
		{
			return (_weekHeaderFormat != null);
		}

		private void ResetWeekHeaderFormat()
		{
			WeekHeaderFormat = null;
		}

		/// <summary>
		/// Determines how many full weeks, preceding the first week with days from the currently shown month, are
		/// displayed.
		/// </summary>
		/// <remarks>The value of this property should be in the range of 0 to 5. If this property is not set, its
		/// value is specified by the <see cref="Theme.MonthSettings"/> property of the <see cref="Calendar"/> owner.
		/// </remarks>
		public int LeadingWeekCount
		{
			get
			{
				if (_leadingWeekCount != -1)
				{
					return _leadingWeekCount;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.LeadingWeekCount;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// The -1 sentinel is excluded from the 0..5 range check.
				if (value != -1)
				{
					if (value < 0 || value > 5)
					{
						object[] args = new object[]
						{
							value,
							"LeadingWeekCount",
							0,
							5,
						};

						Utilities.RaiseArgumentOutOfRangeException(
							"value",
							Resources.GetString("ExOutOfRange", args));
					}
				}

				if (_leadingWeekCount == value) return;
				
				_leadingWeekCount = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.Month);
			}
		}

		private bool ShouldSerializeLeadingWeekCount()
		{
			return (_leadingWeekCount != -1);
		}

		private void ResetLeadingWeekCount()
		{
			LeadingWeekCount = -1;
		}

		/// <summary>
		/// Determines how many full weeks, following the last week with days from the currently shown month, are
		/// displayed.
		/// </summary>
		/// <remarks>The following values are valid for this property -2, -1, 0, 1 through 5. A value of -2 will
		/// switch to using only the month rows required to display all days of the current month, no intermediate rows
		/// will be displayed for the padding days. A value of -1 will display all month rows required. A value of 0
		/// will display the last row of the month, followed by the first row of the next month. A value 1 through 5
		/// will display last row of the current month followed by the specified amount of rows. If this property is
		/// not set, its value is specified by the <see cref="Theme.MonthSettings"/> property of the
		/// <see cref="Calendar"/> owner.</remarks>
		public int TrailingWeekCount
		{
			get
			{
				if (_trailingWeekCount != -3)
				{
					return _trailingWeekCount;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.TrailingWeekCount;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// The accepted values are -2 to 5, plus -3 as the unset sentinel.
				if (value != -3)
				{
					if (value < -2 || value > 5)
					{
						object[] args = new object[]
						{
							value,
							"TrailingWeekCount",
							-2,
							5,
						};

						Utilities.RaiseArgumentOutOfRangeException(
							"value",
							Resources.GetString("ExOutOfRange", args));
					}
				}

				if (_trailingWeekCount == value) return;
				
				_trailingWeekCount = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.Month);
			}
		}

		private bool ShouldSerializeTrailingWeekCount()
		{
			return (_trailingWeekCount != -3);
		}

		private void ResetTrailingWeekCount()
		{
			TrailingWeekCount = -3;
		}

		/// <summary>
		/// Indicates whether the week and day numbers of a month calendar are offset from each other.
		/// </summary>
		public MonthCellLayout CellLayout
		{
			get
			{
				if (_cellLayout != MonthCellLayout.Unspecified)
				{
					return _cellLayout;
				}
				else if (Calendar != null)
				{
					return Calendar.GetTheme().MonthSettings.CellLayout;
				}
				else
				{
					return MonthCellLayout.Grid;
				}
			}
			set
			{
				if (_cellLayout == value) return;
				
				_cellLayout = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.Month);
			}
		}

		private bool ShouldSerializeCellLayout()
		{
			return (_cellLayout != MonthCellLayout.Unspecified);
		}

		private void ResetCellLayout()
		{
			CellLayout = MonthCellLayout.Unspecified;
		}

		#endregion

		internal override Orientation Layout
		{
			get { return Orientation.Horizontal; }
		}

		/// <summary>
		/// The arrow keys move by one day horizontally and one week vertically, matching a grid of
		/// seven columns per week. Any other key returns zero, meaning no movement. The direction
		/// is fixed regardless of rtl.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, Keys key, bool allowTurn, Rectangle contents, RightToLeft rtl)
		{
			switch (key)
			{
				case Keys.Left:
					return TimeSpans.MinusDay;
				case Keys.Up:
					return TimeSpans.MinusWeek;
				case Keys.Right:
					return TimeSpans.Day;
				case Keys.Down:
					return TimeSpans.Week;
			}

			return TimeSpan.Zero;
		}
	}
}
