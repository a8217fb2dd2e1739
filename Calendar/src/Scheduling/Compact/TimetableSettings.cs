using System;
using System.ComponentModel;
using System.Drawing;

using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Customizes the appearance and behavior of the Day and Work Week views. 
	/// </summary>
	/// <remarks>
	/// The TimetableSettings object can be accessed through the DayView.Settings
	/// and WorkWeekView.Settings member.
	/// </remarks>
	/// <seealso cref="DayView.Settings"/>
	/// <seealso cref="WorkWeekView.Settings"/>
	[TypeConverter("\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    ")]
	public sealed class TimetableSettings : ViewSettings
	{
		private Style style;
		private Style timelineStyle;
		private Style cellStyle;
		private Style workTimeCellStyle;
		private int timelineSize = 40;
		private int mainHeaderSize = 20;
		private int subHeaderSize = 18;
		private int cellSize = 18;
		private MindFusion.Drawing.Brush dayHeaderBrush = new MindFusion.Drawing.SolidBrush(Color.FromArgb(240, 240, 240));
		private MindFusion.Drawing.Brush infoHeaderBrush = new MindFusion.Drawing.SolidBrush(Color.FromArgb(240, 240, 240));
		private int startTime = 0;
		private int endTime = 1440;
		private TimeSpan cellTime = TimeSpan.FromMinutes(30);
		private int workTimeStartHour = 8;
		private int workTimeEndHour = 17;
		private MinuteFormat minuteFormat = MinuteFormat.Colons;
		private State showAM = State.Enabled;
		private State twelveHourFormat = State.Disabled;
		private State showMinutesInHourHeaders = State.Enabled;
		private State showCurrentTime = State.Enabled;
		private Color nowColor = Color.Red;
		private DateCollection dates;
		private int visibleColumns = 1;
		private State showDayHeader = State.Enabled;
		private State showInfoHeader = State.Enabled;
		private int dayHeaderMinSize = 16;
		private int infoHeaderSize = 18;
		private int maxAllDayItems = 3;
		private State allowResizeColumns = State.Disabled;
		private string headerDateFormat = "dddd, MMMM d";
		private int minColumnSize = 40;
		private int minItemSize = 10;
		private int columnBandSize = 5;
		private State showNavigationButtons = State.Enabled;
		private State showMoreItemsCue = State.Enabled;
		private Orientation orientation = Orientation.Vertical;
		private State useZoom = State.Disabled;
		private int zoomFactor = 100;
		private string generalFormat = "{0}{1}{2}";
		private State groupHours = State.Disabled;
		private State showWorkTime = State.Enabled;
		private State selectWholeDayOnHeaderClick = State.Enabled;
		private int scrollStep = 1;
		private State reverseGrouping = State.Disabled;
		private State showPadding = State.Disabled;
		private State enableSnapping = State.Disabled;
		private TimeSpan snapInterval = TimeSpan.FromMinutes(15);
		private State enableCollisions = State.Disabled;
		private ItemAction expandActiveItemOn = ItemAction.None;
		private State enableDayItems = State.Enabled;
		private State showItemSpans = State.Enabled;
		private int itemOffset = 0;
		private State enableAutoDayChange = State.Disabled;

		/// <summary>
		/// Creates the settings of a calendar, or of a theme when calendar is null. The unset
		/// members of the styles of a calendar's settings come from its theme.
		/// </summary>
		internal TimetableSettings(Calendar calendar)
			: base(calendar)
		{
			style = new Style();
			timelineStyle = new Style();
			cellStyle = new Style();
			workTimeCellStyle = new Style();
			style.Changed += new EventHandler(OnStyleChanged);
			timelineStyle.Changed += new EventHandler(OnStyleChanged);
			cellStyle.Changed += new EventHandler(OnStyleChanged);
			workTimeCellStyle.Changed += new EventHandler(OnStyleChanged);
			dates = new DateCollection();
			dates.Changed += new EventHandler(OnDatesChanged);

			FollowTheme();
		}

		internal override void SetCascadeStyles()
		{
			if (Calendar == null)
				return;

			TimetableSettings theme = Calendar.GetTheme().TimetableSettings;
			style.SetCascadeStyle(theme != null ? theme.Style : null);
			timelineStyle.SetCascadeStyle(theme != null ? theme.TimelineStyle : null);
			cellStyle.SetCascadeStyle(theme != null ? theme.CellStyle : null);
			workTimeCellStyle.SetCascadeStyle(theme != null ? theme.WorkTimeCellStyle : null);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.None);
		}

		private void OnDatesChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		/// <summary>
		/// Raises the settings-changed events and repaints the calendar.
		/// </summary>
		private void OnChanged()
		{
			OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.None);
		}

		/// <summary>
		/// Gets or sets the default visual appearance of calendar elements.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The default visual appearance of calendar elements.")]
        public override Style Style
		{
            // This getter satisfies the abstract Style member of ViewSettings; an override must
            // keep both accessors because the base declares get and set.
            get { return style; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                style.Changed -= new EventHandler(OnStyleChanged);
                style.SetCascadeStyle(null);
                style = value;
                SetCascadeStyles();
                style.Changed += new EventHandler(OnStyleChanged);
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the style of the timeline header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The style of the timeline header.")]
		public Style TimelineStyle
		{
            get { return timelineStyle; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                timelineStyle.Changed -= new EventHandler(OnStyleChanged);
                timelineStyle.SetCascadeStyle(null);
                timelineStyle = value;
                SetCascadeStyles();
                timelineStyle.Changed += new EventHandler(OnStyleChanged);
                OnChanged();
            }
		}

		/// <summary>
		/// Provides access to the style settings of a time segment cell.
		/// </summary>
		[Description("The style of a time segment cell.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style CellStyle
		{
            get { return cellStyle; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                cellStyle.Changed -= new EventHandler(OnStyleChanged);
                cellStyle.SetCascadeStyle(null);
                cellStyle = value;
                SetCascadeStyles();
                cellStyle.Changed += new EventHandler(OnStyleChanged);
                OnChanged();
            }
		}

		/// <summary>
		/// Provides access to the style settings of the timetable cells when in
		/// the work time. A value of -1 in any of the margin properties implies
		/// using the corresponding margin of the TimetableCellStyle property.
		/// </summary>
		[Description("The style of cells in the work time interval.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style WorkTimeCellStyle
		{
            get { return workTimeCellStyle; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                workTimeCellStyle.Changed -= new EventHandler(OnStyleChanged);
                workTimeCellStyle.SetCascadeStyle(null);
                workTimeCellStyle = value;
                SetCascadeStyles();
                workTimeCellStyle.Changed += new EventHandler(OnStyleChanged);
                OnChanged();
            }
		}

		#region Sizes

		/// <summary>
		///   Gets or sets the size of the timeline header.
		/// </summary>
		[Description("The size of the timeline header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TimelineSize
		{
            get { return timelineSize; }
            set
            {
                timelineSize = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the size of the main header.
		/// </summary>
		[Description("The size of the main header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MainHeaderSize
		{
            get { return mainHeaderSize; }
            set
            {
                mainHeaderSize = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the size of the secondary header.
		/// </summary>
		[Description("The size of the secondary header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int SubHeaderSize
		{
            get { return subHeaderSize; }
            set
            {
                subHeaderSize = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the size of time cells.
		/// </summary>
		/// <remarks>
		///   The CellSize property defines the distance a timetable cell
		///   spans in the direction it follows from left to right. Keep 
		///   in mind that when the timetable switches into vertical mode, 
		///   CellSize is the height of the timetable cell.
		/// </remarks>
		/// <seealso cref="TimetableSettings.Orientation"/>
		[Description("The size of time cells.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int CellSize
		{
            get { return cellSize; }
            set
            {
                cellSize = value;
                OnChanged();
            }
		}

		#endregion

		#region Header Brushes

		/// <summary>
		///   Gets or sets the brush used to fill the main header area
		///   in the Timetable view.
		/// </summary>
		/// <remarks>
		///   Use DayHeaderBrush to change the visual appearance of the upper part 
		///   of the timetable columns headers, where all-day items are displayed
		///   or just to indicate there aren't any.
		/// </remarks>
		/// <seealso cref="MindFusion.Drawing.Brush"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush DayHeaderBrush
		{
            get { return dayHeaderBrush; }
            set
            {
                dayHeaderBrush = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the brush used to fill the secondary header area
		///   in the Timetable view.
		/// </summary>
		/// <remarks>
		///   Use InfoHeaderBrush to change the visual appearance of the lower part
		///   of the timetable columns headers, where the dates and resource names 
		///   are displayed.
		/// </remarks>
		/// <seealso cref="MindFusion.Drawing.Brush"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush InfoHeaderBrush
		{
            get { return infoHeaderBrush; }
            set
            {
                infoHeaderBrush = value;
                OnChanged();
            }
		}

		#endregion

		#region Timetable Layout

		// StartTime
		/// <summary>
		///   Gets or sets the start time of the timetable.
		/// </summary>
		/// <remarks>
		///   The start time is expressed in minutes since the beginning of the day. A value of 60 for
		///   example means that the timetable will start at 01:00. The end time should not be less 
		///   than or equal to the start time, otherwise it gets adjusted accordingly by the control.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		///   The StartTime property is less than 0 or greater than 1410.
		/// </exception>
		/// <seealso cref="TimetableSettings.EndTime"/>
		[Description("The start time of the timetable, expressed in minutes since the beginning of the day.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int StartTime
		{
            get { return startTime; }
            set
            {
                if (value < 0 || value > 1410)
                    throw new ArgumentOutOfRangeException("value", "StartTime should be between 0 and 1410.");

                startTime = value;
                OnChanged();
            }
		}

		// EndTime
		/// <summary>
		///   Gets or sets the end time of the timetable.
		/// </summary>
		/// <remarks>
		///   The end time is expressed in minutes since the beginning of the day. An end time equal to 
		///   1440 (={24h}*{60min}) means midnight of the following day (or midnight, in this case). 
		///   The end time should not be less than or equal to the start time, otherwise it gets adjusted 
		///   accordingly by the control.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		///   The EndTime property is less than 70 or greater than 1440.
		/// </exception>
		/// <seealso cref="TimetableSettings.StartTime"/>
		[Description("The end time of the timetable, expressed in minutes since the beginning of the day.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int EndTime
		{
            get { return endTime; }
            set
            {
                if (value < 70 || value > 1440)
                    throw new ArgumentOutOfRangeException("value", "EndTime should be between 70 and 1440.");

                endTime = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets how much an individual time segment spans.
		/// </summary>
		/// <remarks>
		///   The CellTime property specifies the range of time that individual time segments 
		///   span in a timetable view. The time span can be between 10 and 60 minutes. If a
		///   larger value is specified, it will be replaced by 10 and if the specified value
		///   is not a multiple of 10, it will be adjusted to match the 10 minutes resolution.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		///   The CellTime property is less than 0 or greater than 60.
		/// </exception>
		[Description("The time length of a single cell in a timetable view, accurate to the nearest second.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TimeSpan CellTime
		{
            get { return cellTime; }
            set
            {
                if (value < TimeSpan.Zero || value > TimeSpan.FromMinutes(60))
                    throw new ArgumentOutOfRangeException("value", "CellTime should be between 0 and 60 minutes.");

                // The cell time is kept at a 10 minutes resolution, at least 10 minutes.
                int minutes = (int)Math.Round(value.TotalMinutes / 10, MidpointRounding.AwayFromZero) * 10;
                value = TimeSpan.FromMinutes(Math.Max(minutes, 10));

                cellTime = value;
                OnChanged();
            }
		}

		// WorkTimeStartHour
		/// <summary>
		///   Gets or sets the start hour of the timetable work time.
		/// </summary>
		/// <remarks>
		///   If the WorkTimeCellStyle is set, the work time start hour specifies the time the styled area begins with. 
		///   Making the work day visually distinguishable from the rest of the day is usually important when  manually 
		///   editing a calendar.
		/// </remarks>
		/// <seealso cref="TimetableSettings.WorkTimeCellStyle"/>
		[Description("The start hour of the work time interval.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int WorkTimeStartHour
		{
            get { return workTimeStartHour; }
            set
            {
                workTimeStartHour = value;
                OnChanged();
            }
		}

		//WorkTimeEndHour
		/// <summary>
		///   Gets or sets the end hour of the work time.
		/// </summary>
		/// <remarks>
		///   If the WorkTimeCellStyle is set, the work time end hour specifies the time the styled are ends with. 
		///   Making the work day visually distinguishable from the rest of the day is usually important when  manually 
		///   editing a calendar.
		///   The end hour is expected to be greater than the TimetableSettings.WorkTimeStartHour property's value. 
		///   Otherwise it is overridden by the timetable.
		/// </remarks>
		/// <seealso cref="TimetableSettings.WorkTimeCellStyle"/>
		[Description("The end hour of the work time interval.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int WorkTimeEndHour
		{
            get { return workTimeEndHour; }
            set
            {
                workTimeEndHour = value;
                OnChanged();
            }
		}

		#endregion

		#region Time Formats

		/// <summary>
		///   Gets or sets the mode for formatting minutes.
		/// </summary>
		/// <remarks>
		///   Use MinuteFormat to control whether the minutes in the timetable 
		///   viewer are to be displayed and which form of notation to use.
		/// </remarks>
		[Description("Specifies how to format and display minutes.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public MinuteFormat MinuteFormat
		{
            get { return minuteFormat; }
            set
            {
                minuteFormat = value;
                OnChanged();
            }
		}

		/// <summary>
		/// Gets or sets whether to show the AM or the PM suffix.
		/// </summary>
		[Description("Specifies whether the AM and PM suffixes are displayed.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowAM
		{
			get { return showAM; }
			set
			{
				showAM = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether to use a 12 hour format.
		/// </summary>
		[Description("Specifies whether to use a 12-hour format.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State TwelveHourFormat
		{
            get { return twelveHourFormat; }
            set
            {
                twelveHourFormat = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets whether to display the minutes of each hour
		///   in the timeline header.
		/// </summary>
		/// <remarks>
		///   Use ShowMinutesInHourHeaders to control whether the minutes
		///   of each hour should be displayed when the timetable displays 
		///   whole hours. If the time segment is less than 60 minutes, then
		///   minutes are always displayed.
		/// </remarks>
		/// <seealso cref="TimetableSettings.MinuteFormat"/>
		[Description("Specifies whether to display the minutes of each hour in the timeline header when it displays whole hour cells.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowMinutesInHourHeaders
		{
            get { return showMinutesInHourHeaders; }
            set
            {
                showMinutesInHourHeaders = value;
                OnChanged();
            }
		}

		#endregion

		// ShowCurrentTime
		/// <summary>
		///   Gets or sets whether to indicate the current time in the
		///   timetable.
		/// </summary>
		/// <remarks>
		///   Set the ShowCurrentTime property to true to indicate the 
		///   current time in the timetable. For simplicity the change 
		///   occurs only when the first column of the timetable is 
		///   scheduled for today.
		/// </remarks>
		/// <seealso cref="TimetableSettings.NowColor"/>
		[Description("Specifies whether to indicate the current time in the timeline.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowCurrentTime
		{
            get { return showCurrentTime; }
            set
            {
                showCurrentTime = value;
                OnChanged();
            }
		}

		// NowColor
		/// <summary>
		///   Gets or sets the color used to mark the current time in the timetable.
		/// </summary>
		/// <remarks>
		///   Set ShowCurrentTime to true to make the timetable indicate the current 
		///   time. The NowColor property specifies the color of the line used to
		///   show the current time in the timetable. 
		/// </remarks>
		/// <seealso cref="TimetableSettings.ShowCurrentTime"/>
		[Description("The color used to mark the current time in the timeline.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color NowColor
		{
            get { return nowColor; }
            set
            {
                nowColor = value;
                OnChanged();
            }
		}

		#region Timetable Columns and Navigation

		// Dates
		/// <summary>
		///   Gets the collection of dates displayed in the timetable.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("A collection of all dates visualized in the timetable.")]
		public DateCollection Dates
		{
			// Dates declares only a getter, so callers change the displayed dates through the
			// returned collection rather than by assigning a new one.
			get 
			{
				return dates;
			}
		}

		// VisibleColumns
		/// <summary>
		///   Gets or sets the number of columns visible in the view.
		/// </summary>
		/// <remarks>
		///   Use VisibleColumns to specify how many dates' timetable should be 
		///   displayed. The control always tries to fit all columns in its client 
		///   area. If the columns take too much space, they will be scaled down 
		///   to fit properly.
		/// </remarks>
		[Description("The number of columns visible in the view.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int VisibleColumns
		{
            get { return visibleColumns; }
            set
            {
                visibleColumns = value;
                OnChanged();
            }
		}

		// ShowDayHeader
		/// <summary>
		///   Gets or sets whether to display the header displaying all-day items.
		/// </summary>
		/// <remarks>
		///   Use ShowDayHeader to enable or disable the header showing all-day
		///   items. The header is displayed in the upper part of each column
		///   header.
		///   <para/>The default value is DefaultFalse.
		/// </remarks>
		[Description("Specifies whether to show the header displaying all-day items.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowDayHeader
		{
            get { return showDayHeader; }
            set
            {
                showDayHeader = value;
                OnChanged();
            }
		}

		// ShowInfoHeader
		/// <summary>
		///   Gets or sets whether to show the info header.
		/// </summary>
		[Description("Specifies whether to show the info header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowInfoHeader
		{
            get { return showInfoHeader; }
            set
            {
                showInfoHeader = value;
                OnChanged();
            }
		}

		// DayHeaderMinSize
		/// <summary>
		///   Gets or sets the minimum size of the header displaying all-day items.
		/// </summary>
		/// <remarks>
		///   Use DayHeaderMinSize to specify the minimum height of the header area 
		///   displaying all-day items. The header may be extended beyond the specified 
		///   size if it is not sufficient for the current number of items.
		///   When the items cannot be accommodated, by default the up and down buttons
		///   will appear, but you can also change the default behavior by setting the 
		///   MaxAllDayItems property.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		///   The DayHeaderMinSize property is less than 0.
		/// </exception>
		/// <seealso cref="TimetableSettings.ShowDayHeader"/>
		/// <seealso cref="TimetableSettings.MaxAllDayItems"/>
		[Description("The minimum size of the header displaying all-day items.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int DayHeaderMinSize
		{
            get { return dayHeaderMinSize; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", "DayHeaderMinSize should be non-negative.");

                dayHeaderMinSize = value;
                OnChanged();
            }
		}

		// InfoHeaderSize
		/// <summary>
		///   Gets or sets the size of the info header.
		/// </summary>
		/// <remarks>
		///   The InfoHeaderSize specifies the height of the lower 
		///   part of the timetable column headers.
		/// </remarks>
		[Description("The size of the info header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int InfoHeaderSize
		{
            get { return infoHeaderSize; }
            set
            {
                infoHeaderSize = value;
                OnChanged();
            }
		}

		// MaxAllDayItems
		/// <summary>
		///   Gets or sets the maximum number of all day items visible in the 
		///   columns header at a time.
		/// </summary>
		/// <remarks>
		///   When there are more all day items in a given column, the view will
		///   display navigation buttons in the upper right corner of the header
		///   and allow the user to scroll the number of visible items 1 at a time.
		///   The drawback is that this usually means the user can view only the items
		///   which begin visible in the header. The navigation buttons are always 
		///   shown, even if all items in a column can be shown -- this is to avoid
		///   unexpected headers geometry change.
		/// </remarks>
		[Description("The maximum number of all day items visible in the columns header at a time.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MaxAllDayItems
		{
            get { return maxAllDayItems; }
            set
            {
                maxAllDayItems = value;
                OnChanged();
            }
		}

		// AllowResizeColumns	
		/// <summary>
		///   Gets or sets whether users can resize timetable columns.
		/// </summary>
		/// <seealso cref="TimetableSettings.Orientation"/>
		[Description("Specifies whether the users can resize timetable columns.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State AllowResizeColumns
		{
            get { return allowResizeColumns; }
            set
            {
                allowResizeColumns = value;
                OnChanged();
            }
		}

		// HeaderDateFormat
		/// <summary>
		///   Gets or sets the format for dates displayed in the formed fashion.
		/// </summary>
		/// <seealso cref="DateTime.ToString(string)"/>
		/// <seealso cref="System.Globalization.DateTimeFormatInfo"/>
		[Description("Specifies how to format and display dates in the timetable header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string HeaderDateFormat
		{
            get { return headerDateFormat; }
            set
            {
                headerDateFormat = value;
                OnChanged();
            }
		}

		// MinColumnSize		
		/// <summary>
		///   Gets of sets the smallest size allowed for the timetable columns.
		/// </summary>
		/// <remarks>
		///   When the timetable switches into horizontal mode, the MinColumnSize 
		///   would specify the width of the column in pixels. Otherwise it would 
		///   specify the height of the column.
		/// </remarks>
		[Description("The smallest size allowed for timetable columns.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MinColumnSize
		{
            get { return minColumnSize; }
            set
            {
                minColumnSize = value;
                OnChanged();
            }
		}

		// MinItemSize
		/// <summary>
		///   Gets or sets the smallest size allowed for the schedule items.
		/// </summary>
		/// <remarks>
		///   The MinItemSize property specifies the height and the width of the smallest 
		///   schedule item that can be rendered in the Timetable view. Items scheduled for
		///   shorter time spans are rendered with the MinItemSize height/width.
		/// </remarks>
		[Description("The smallest size allowed for schedule items.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MinItemSize
		{
            get { return minItemSize; }
            set
            {
                minItemSize = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the size of the bands displayed on the left/top side of each scheduling column.
		/// </summary>
		/// <remarks>
		///   If you want the schedule items' time spans to be marked in the bands you can
		///   use the ShowItemSpans property to specify whether to show the bands. Note that
		///   the ColumnBandSize is expected to be non-negative and is set to 0 when smaller
		///   than 0.
		/// </remarks>
		/// <seealso cref="TimetableSettings.ShowItemSpans"/>
		[Description("The size of the bands displayed on the left/top side of each schedule column.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ColumnBandSize
		{
            get { return columnBandSize; }
            set
            {
                // A negative band size is taken as 0.
                if (value < 0)
                    value = 0;

                columnBandSize = value;
                OnChanged();
            }
		}

		// ShowNavigationButtons
		/// <summary>
		///   Specifies whether the Timetable view has navigation buttons
		///   displayed.
		/// </summary>
		[Description("Specifies whether the Timetable view displays navigation buttons.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowNavigationButtons
		{
            get { return showNavigationButtons; }
            set
            {
                showNavigationButtons = value;
                OnChanged();
            }
		}

		// ShowMoreItemsCue
		/// <summary>
		///   Gets or sets whether to display a 'more items' icon in the header.
		/// </summary>
		[Description("Specifies whether to display a 'more items' icon in the timeline header when some items in a timetable column are not currently visible.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowMoreItemsCue
		{
            get { return showMoreItemsCue; }
            set
            {
                showMoreItemsCue = value;
                OnChanged();
            }
		}

		// Orientation
		/// <summary>
		///   Gets or sets the orientation of the Timetable view.
		/// </summary>
		/// <seealso cref="Orientation"/>
		[Description("The orientation of the Timetable view.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Orientation Orientation
		{
            get { return orientation; }
            set
            {
                orientation = value;
                OnChanged();
            }
		}

		// UseZoom
		/// <summary>
		///   Gets or sets a value whether to use the zoom factor to calculate
		///   the column header size.
		/// </summary>
		[Description("Specifies whether to use the associated zoom factor or the fixed cell height when displaying cells.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State UseZoom
		{
			get { return useZoom; }
			set
			{
				useZoom = value;
				OnChanged();
			}
		}

		// ZoomFactor
		/// <summary>
		///   Gets or sets a value specifying the zoom factor for columns
		///   header (sub-header).
		/// </summary>
		/// <remarks>
		///   The value specifies width of the calendar in percent. 
		///   If you set a zoom factor which is equal to 200 then the calendar
		///   with 4 columns will display only 2 and it's width will be
		///   the double of the Calendar's width (which contains it). You enable
		///   or disable zoom for the calendar using the UseZoom property which 
		///   is a State property. If zoom is disabled - then the ZoomFactor
		///   property value is ignored and the column's header dimensions will 
		///   be calculated (respectively to view's orientation) out of the 
		///   MainHeaderHeight and InfoHeaderHeight or MainHeaderWidth and 
		///   InfoHeaderWidth properties.
		/// </remarks>
		/// <seealso cref="TimetableSettings.MainHeaderSize"/>
		/// <seealso cref="TimetableSettings.SubHeaderSize"/>
		/// <seealso cref="TimetableSettings.Orientation"/>
		/// <seealso cref="TimetableSettings.UseZoom"/>
		[Description("Specifies the zoom factor when zoom is enabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ZoomFactor
		{
            get { return zoomFactor; }
            set
            {
                zoomFactor = value;
                OnChanged();
            }
		}

		// GeneralFormat
		/// <summary>
		///   Gets or sets the string to use when formatting times.
		/// </summary>
		/// <remarks>
		///   The GeneralFormat is a string that contains special placeholders 
		///   specifying how to combine the HourFormat and MinuteFormat properties 
		///   choices with additional delimiters if any.
		/// </remarks>
		/// <seealso cref="TimetableSettings.MinuteFormat"/>
		[Description("The string to use when formatting times in the timeline.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string GeneralFormat
		{
            get { return generalFormat; }
            set
            {
                generalFormat = value;
                OnChanged();
            }
		}

		// GroupHours
		/// <summary>
		///   Gets or sets whether displayed hours are properly grouped.
		/// </summary>
		/// <remarks>
		///   In the event that the timescale will not display an entire hour,
		///   the text to display will be grouped across the hour if GroupHours 
		///   is enabled. When GroupHours is disabled each hour will have the same 
		///   text to display. Set GroupByType to DontGroup to prevent own implementation.
		/// </remarks>
		[Description("Specifies whether hours displayed in the timeline are grouped.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State GroupHours
		{
            get { return groupHours; }
            set
            {
                groupHours = value;
                OnChanged();
            }
		}

		// ShowWorkTime
		/// <summary>
		///   Gets or sets whether the work time will have different style.
		/// </summary>
		/// <remarks>
		///   The timetable can display the cells in the work day time interval drawn with
		///   different style and thus the off work time to be visually distinguished. 
		///   The reason for giving more attention to the work day interval only is that
		///   the usual calendar edit operations are performed mostly in this period. 
		///   The style to use is taken from the WorkTimeCellStyle property.
		/// </remarks>
		/// <seealso cref="TimetableSettings.WorkTimeCellStyle"/>
		[Description("Specifies whether the work time should be displayed with different style.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowWorkTime
		{
            get { return showWorkTime; }
            set
            {
                showWorkTime = value;
                OnChanged();
            }
		}

		// SelectWholeDayOnHeaderClick
		/// <summary>
		///   Gets or sets whether the whole day is selected when the mouse is
		///   clicked in the column header.
		/// </summary>
		[Description("Specifies whether the whole day is selected when the user clicks in the column's header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State SelectWholeDayOnHeaderClick
		{
            get { return selectWholeDayOnHeaderClick; }
            set
            {
                selectWholeDayOnHeaderClick = value;
                OnChanged();
            }
		}

		/// <summary>
		/// Gets or sets the number of days to scroll when clicking the navigation
		/// buttons.
		/// </summary>
		[Description("The number of days to scroll when the user clicks the navigation buttons.")]
		public int ScrollStep
		{
			get { return scrollStep; }
			set
			{
				scrollStep = value;
				OnChanged();
			}
		}

		// ReverseGrouping
		/// <summary>
		///   Gets or sets whether grouping (if enabled) will be performed first by
		///   the resource and then by the date.
		/// </summary>
		/// <remarks>
		///   To display the date by the outer level and the resources by the inner level
		///   set the property to DefaultFalse. IF this property is not set and the resources's headers are shown
		///   the date (if enabled too) will be shown by the outer level and the resource by the inner.
		/// </remarks>
		[Description("Specifies whether grouping (if enabled) will be performed first by the resource, and then by the date.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ReverseGrouping
		{
            get { return reverseGrouping; }
            set
            {
                reverseGrouping = value;
                OnChanged();
            }
		}

		#endregion

		#region Padding

		/// <summary>
		///   Specifies whether padding should be enabled.
		/// </summary>
		[Description("Specifies whether padding should be enabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowPadding
		{
            get { return showPadding; }
            set
            {
                showPadding = value;
                OnChanged();
            }
		}

		#endregion

		#region SnapInterval
        
		// EnableSnapping
		/// <summary>
		///   Gets or sets whether to use custom snapping.
		/// </summary>
		/// <remarks>
		///   Enable or disable snapping by setting SnapToCustomInterval to true/false.
		///   The SnapInterval property specifies the time interval that an item
		///   begins at when the user moves it over a timetable. 
		/// </remarks>
		/// <seealso cref="TimetableSettings.SnapInterval"/>
		[Description("Specifies whether custom snapping is enabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State EnableSnapping
		{
            get { return enableSnapping; }
            set
            {
                enableSnapping = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the snapping interval used when snap is enabled.
		/// </summary>
		/// <remarks>
		///   Set SnapToCustomInterval to true to enable the SnapInterval. Use this
		///   property to control how far the item can be away (back or forth) from its pre-move
		///   positions and how much time the item should be moved with. For example, if 
		///   SnapToCustomInterval is true and the SnapInterval value is 13 minutes long, 
		///   the item begins either at 06:13, or at 06:26, etc. if it was scheduled for 06:00. Acceptable 
		///   positions are also 05:47, 05:34, etc. 
		/// </remarks>
		/// <seealso cref="TimetableSettings.EnableSnapping"/>
		[Description("The custom snap interval.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TimeSpan SnapInterval
		{
            get { return snapInterval; }
            set
            {
                snapInterval = value;
                OnChanged();
            }
		}

		#endregion

		#region EnableCollisions
		
		// EnableCollisions
		/// <summary>
		///   Gets or sets a value whether item collisions are enabled.
		/// </summary>
		/// <remarks>
		///   If you want some of the schedule items to render
		///   when overlapping other schedule items, set ShowOverlappingItems
		///   to true. Setting the property to false forces the items to be 
		///   arranged so that no two items overlap.
		/// </remarks>
		[Description("Specifies whether item collisions processing is enabled.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State EnableCollisions
		{
            get { return enableCollisions; }
            set
            {
                enableCollisions = value;
                OnChanged();
            }
		}

		#endregion
        
		#region Items and Day Change

		// ExpandActiveItemOn
		/// <summary>
		///  Gets or sets whether the active item will be resized in case
		///  of overlapping with the others items, when users select them.
		/// </summary>
		[Description("Specifies whether and when the active (selected) item should ignore collisions.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ItemAction ExpandActiveItemOn
		{
            get { return expandActiveItemOn; }
            set
            {
                expandActiveItemOn = value;
                OnChanged();
            }
		}

		// EnableDayItems
		/// <summary>
		///   Gets or sets whether the day headers can display long items.
		/// </summary>
		/// <remarks>
		///   Items which are longer than 24 hours (displayed with a different
		///   style than other items) are called day items and are by default displayed
		///   in the day headers. If EnableDayItems is set to false, day items are
		///   displayed the same as short items.
		/// </remarks>
		[Description("Specifies whether items longer than 24 hours are displayed in the day header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State EnableDayItems
		{
            get { return enableDayItems; }
            set
            {
                enableDayItems = value;
                OnChanged();
            }
		}

		// ShowItemSpans
		/// <summary>
		///   Gets or sets if the items spans are to be painted as part of 
		///   the column scalesa.
		/// </summary>
		/// <remarks>
		///   Set this property to true to indicate the span of each item inside 
		///   its column's scale.
		/// </remarks>
		[Description("Specifies whether item time spans are also drawn in the left band of the corresponding column.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowItemSpans
		{
            get { return showItemSpans; }
            set
            {
                showItemSpans = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets the distance between the item adjoining cell side.
		/// </summary>
		/// <remarks>
		///   Set this property to specify how much empty space you want between
		///   the start of an item and the cell it adjoins.
		/// </remarks>
		[Description("The distance between the first item and its adjoining cell side.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ItemOffset
		{
            get { return itemOffset; }
            set
            {
                itemOffset = value;
                OnChanged();
            }
		}

		/// <summary>
		///   Gets or sets whether the Timetable view will automatically change
		///   from one day to another when one moves the mouse at the top or the
		///   bottom of the view.
		/// </summary>
		/// <remarks>
		///   Set this property to true to make the Timetable control scroll one day
		///   backward and forward when the user moves the mouse at the top or at the
		///   bottom of the timetable area.
		///   The timetable in Day view is available only in vertical orientation.
		/// </remarks>
		/// <seealso cref="TimetableSettings.Orientation"/>
		[Description("Specifies whether the Timetable view will automatically scroll one day forth and back when the user moves the mouse at the top or at the bottom of the view.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State EnableAutoDayChange
		{
            get { return enableAutoDayChange; }
            set
            {
                enableAutoDayChange = value;
                OnChanged();
            }
		}
		#endregion

		/// <summary>
		///   The arrow keys move along the time by a cell and across the columns by a day.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, System.Windows.Forms.Keys key,
			bool allowTurn, Rectangle contents, RightToLeft rtl)
		{
			bool vertical = Orientation != Orientation.Horizontal;
			switch (key)
			{
				case System.Windows.Forms.Keys.Up:
					return vertical ? -CellTime : TimeSpans.MinusDay;
				case System.Windows.Forms.Keys.Down:
					return vertical ? CellTime : TimeSpans.Day;
				case System.Windows.Forms.Keys.Left:
					return vertical ? TimeSpans.MinusDay : -CellTime;
				case System.Windows.Forms.Keys.Right:
					return vertical ? TimeSpans.Day : CellTime;
			}
			return TimeSpan.Zero;
		}
	}
}
