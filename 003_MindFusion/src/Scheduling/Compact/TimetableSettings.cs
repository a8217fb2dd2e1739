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
		/// <summary>
		/// Gets or sets the default visual appearance of calendar elements.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The default visual appearance of calendar elements.")]
        public override Style Style
		{
            // This getter satisfies the abstract Style member of ViewSettings; an override must
            // keep both accessors because the base declares get and set.
            get { return null; }
            set {}
		}

		/// <summary>
		///   Gets or sets the style of the timeline header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The style of the timeline header.")]
		public Style TimelineStyle
		{
            // Only a setter is declared, so code that reads TimelineStyle, or uses compound
            // assignment on it, does not compile.
            set {}
		}

		/// <summary>
		/// Provides access to the style settings of a time segment cell.
		/// </summary>
		[Description("The style of a time segment cell.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style CellStyle
		{
            set {}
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
            set {}
		}

		#region Sizes

		/// <summary>
		///   Gets or sets the size of the timeline header.
		/// </summary>
		[Description("The size of the timeline header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TimelineSize
		{
            // The size properties declare only setters, so an expression such as TimelineSize += 1
            // does not compile, because it needs a getter.
            set {}
		}

		/// <summary>
		///   Gets or sets the size of the main header.
		/// </summary>
		[Description("The size of the main header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MainHeaderSize
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the size of the secondary header.
		/// </summary>
		[Description("The size of the secondary header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int SubHeaderSize
		{
            set {}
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
            set {}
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
            set { }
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
            set { }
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set 
			{
			}
		}

		/// <summary>
		/// Gets or sets whether to show the AM or the PM suffix.
		/// </summary>
		[Description("Specifies whether the AM and PM suffixes are displayed.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowAM
		{
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets whether to use a 12 hour format.
		/// </summary>
		[Description("Specifies whether to use a 12-hour format.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State TwelveHourFormat
		{
            set {}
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
            set {}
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
            set {}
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
            set {}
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
				return null;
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
            set {}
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
            set {}
		}

		// ShowInfoHeader
		/// <summary>
		///   Gets or sets whether to show the info header.
		/// </summary>
		[Description("Specifies whether to show the info header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowInfoHeader
		{
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
		}

		// ShowMoreItemsCue
		/// <summary>
		///   Gets or sets whether to display a 'more items' icon in the header.
		/// </summary>
		[Description("Specifies whether to display a 'more items' icon in the timeline header when some items in a timetable column are not currently visible.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public State ShowMoreItemsCue
		{
            set {}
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
            set {}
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
			set
			{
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
		}

		/// <summary>
		/// Gets or sets the number of days to scroll when clicking the navigation
		/// buttons.
		/// </summary>
		[Description("The number of days to scroll when the user clicks the navigation buttons.")]
		public int ScrollStep
		{
			set
			{
				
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
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
		}

		#endregion
        
		#region StuffToBeMoved

		// ExpandActiveItemOn
		/// <summary>
		///  Gets or sets whether the active item will be resized in case
		///  of overlapping with the others items, when users select them.
		/// </summary>
		[Description("Specifies whether and when the active (selected) item should ignore collisions.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ItemAction ExpandActiveItemOn
		{
            set {}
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
            set {}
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
            set {}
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
            set {}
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
            set {}
		}
		#endregion
	}
}
