namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Globalization;
    using MindFusion.Drawing;
    using List = MindFusion.Scheduling.Compact.Calendar;

    /// <summary>
    /// Represents the visualization settings of a <see cref="WeekRange"/> view.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public partial class WeekRangeSettings : ViewSettings
    {
        /// <summary>
        /// Settings used to visualize days in a WeekRange view.
        /// </summary>
        [TypeConverter(
          "\r\n        System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
          "        Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n      "
        )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Settings used to visualize days in a WeekRange view.")]
        public CellSettings DaySettings
        {
            get { return daySettings; }
        }

        /// <summary>
        /// The default visual appearance of calendar elements.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            get { return style; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                BackgroundBrush = value.BackgroundBrush;
                HeaderBrush = value.HeaderBrush;
                TextBrush = value.TextBrush;
                FrameBrush = value.FrameBrush;
                TextFrameColor = value.TextFrameColor;
                TextFrame = value.TextFrame;
                TextAlignment = value.TextAlignment;
                DoubleFrame = value.DoubleFrame;
                Font = value.Font;
                Frame = value.Frame;
            }
        }

        /// <summary>
        /// The style of the time-period header, displayed above the day-names header.
        /// </summary>
        [Description("The style of the time-period header, displayed above the day-names header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public WeekRangeHeaderStyle HeaderStyle
        {
            get { return headerStyle; }
            set
            {
                headerStyle = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether the day names are displayed in the header area
        /// of the WeekRange view.
        /// </summary>
        [Description("Specifies whether the day names are displayed in the header area of the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowDayOfWeek
        {
            get { return showDayOfWeek; }
            set
            {
                showDayOfWeek = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The brush used to paint the background of cells representing days
        /// that belong to months that have odd indexes in a WeekRange view with
        /// the <b>ColorByMonths</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush OddMonthsBrush
        {
            get { return oddMonthsBrush; }
            set
            {
                oddMonthsBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The brush used to paint the background of cells representing days
        /// that belong to months that have even indexes in a WeekRange view with
        /// the <b>ColorByMonths</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush EvenMonthsBrush
        {
            get { return evenMonthsBrush; }
            set
            {
                evenMonthsBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The height of the time-period header in the WeekRange view.
        /// </summary>
        [Description("The height of the time-period header in the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int TimePeriodHeaderHeight
        {
            get { return headerHeight; }
            set
            {
                // Zero is allowed and hides the header; negative heights throw before anything is
                // stored.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                headerHeight = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The height of the reference header in the WeekRange view.
        /// </summary>
        [Description("The height of the reference header in the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ReferenceHeaderHeight
        {
            get { return referenceHeaderHeight; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                referenceHeaderHeight = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The height of the day-names header in the WeekRange view.
        /// </summary>
        [Description("The height of the day-names header in the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int DayNamesHeaderHeight
        {
            get { return dayNamesHeaderHeight; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                dayNamesHeaderHeight = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The total number of days displayed in the WeekRange view.
        /// </summary>
        [Description("The total number of days displayed in the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int NumberOfDays
        {
            get { return numberOfDays; }
        }

        /// <summary>
        /// The number of weeks visible at a time.
        /// </summary>
        [Description("The number of weeks visible at a time.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleRows
        {
            get { return visibleRows; }
            set
            {
                // At least one week row must be visible.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                visibleRows = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether weekend days are grouped in a single calendar cell.
        /// </summary>
        [Description("Specifies whether weekend days are grouped in a single calendar cell.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State GroupWeekends
        {
            get { return groupWeekends; }
            set
            {
                groupWeekends = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The style of the WeekRange view.
        /// </summary>
        [Description("The style of the WeekRange view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public WeekRangeViewStyle ViewStyle
        {
            get { return viewStyle; }
            set
            {
                viewStyle = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The distance between the outermost border and the rest of the calendar contents.
        /// </summary>
        [Description("The distance between the outermost border and the rest of the calendar contents.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Margin
        {
            get { return margin; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                margin = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The distance between adjacent days.
        /// </summary>
        [Description("The distance between adjacent days.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int DayDistance
        {
            get { return dayDistance; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                dayDistance = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The format of the calendar's title.
        /// </summary>
        [Description("The format of the calendar's title.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string TitleFormat
        {
            get { return titleFormat; }
            set
            {
                // Formatting a throwaway date validates the pattern at once, so a bad format
                // string throws here in the setter instead of later during painting, and the
                // field keeps its old value.
                new DateTime(1, 1, 1).ToString(value);
                titleFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used as a separator in the calendar's title.
        /// </summary>
        [Description("The string used as a separator in the calendar's title.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string TitleSeparator
        {
            get { return titleSeparator; }
            set
            {
                titleSeparator = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The separator string displayed between the weekend day names when GroupWeekends is enabled.
        /// </summary>
        [Description("The separator string displayed between the weekend day names when GroupWeekends is enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string GroupWeekendsTitleSeparator
        {
            get { return groupWeekendsTitleSeparator; }
            set
            {
                groupWeekendsTitleSeparator = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The display format of days of the week.
        /// </summary>
        [Description("The display format of days of the week.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public DayOfWeekFormat DayOfWeekFormat
        {
            get { return daysOfWeekFormat; }
            set
            {
                daysOfWeekFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The number of columns visible in a view displaying multiple references.
        /// </summary>
        [Description("The number of columns visible in a view displaying multiple references.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleColumns
        {
            get { return visibleColumns; }
            set
            {
                // At least one column must be visible.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                visibleColumns = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }
    }

    /// <summary>
    /// Represents the visualization settings of a calendar cell.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public sealed partial class CellSettings : ViewSettings
    {
        /// <summary>
        /// The default visual appearance of calendar elements.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            get { return style; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                BackgroundBrush = value.BackgroundBrush;
                HeaderBrush = value.HeaderBrush;
                TextBrush = value.TextBrush;
                FrameBrush = value.FrameBrush;
                TextFrameColor = value.TextFrameColor;
                TextFrame = value.TextFrame;
                TextAlignment = value.TextAlignment;
                DoubleFrame = value.DoubleFrame;
                Font = value.Font;
                Frame = value.Frame;
            }
        }

        /// <summary>
        /// The distance between the outermost border of the cell and the cell contents.
        /// </summary>
        [Description("The distance between the outermost border of the cell and the cell contents.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Margin
        {
            get { return margin; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                margin = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The position of the cell header.
        /// </summary>
        [Description("The position of the cell header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Position HeaderPosition
        {
            get { return headerPos; }
            set
            {
                headerPos = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the cell header in pixels.
        /// </summary>
        [Description("The size of the cell header in pixels.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int HeaderSize
        {
            get { return headerSize; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                headerSize = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether the calendar should mark the current cell by underlining the header area.
        /// </summary>
        [Description("Specifies whether the calendar should mark the current cell by underlining the header area.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowToday
        {
            get { return showToday; }
            set
            {
                showToday = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The color used to paint the line that marks the current cell.
        /// </summary>
        [Description("The color used to paint the line that marks the current cell.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color TodayColor
        {
            get { return todayColor; }
            set
            {
                todayColor = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format and display dates and times in the calendar.
        /// </summary>
        [Description("The string used to format and display dates and times in the calendar.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string GeneralFormat
        {
            get { return generalFormat; }
            set
            {
                DateTime now = DateTime.Now;
                // The result is discarded; formatting the current time only checks the pattern, so
                // an invalid format raises FormatException from the setter before it is stored.
                now.ToString(value);
                generalFormat = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format and display the first day of each month in the calendar.
        /// </summary>
        [Description("The string used to format and display the first day of each month in the calendar.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string FirstDayOfMonthFormat
        {
            get { return firstDayOfMonthFormat; }
            set
            {
                DateTime now = DateTime.Now;
                // Same check as GeneralFormat: the pattern is tried on the current time and the
                // output thrown away, so a bad pattern fails here rather than when a cell is
                // drawn.
                now.ToString(value);
                firstDayOfMonthFormat = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format and display the first day of each year in the calendar.
        /// </summary>
        [Description("The string used to format and display the first day of each year in the calendar.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string FirstDayOfYearFormat
        {
            get { return firstDayOfYearFormat; }
            set
            {
                DateTime now = DateTime.Now;
                // Formatting the current time and discarding the output checks the pattern while
                // the property is being set; the new value is not stored if this throws.
                now.ToString(value);
                firstDayOfYearFormat = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }
    }

    /// <summary>
    /// Represents the settings that define the current selection in a calendar.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public sealed partial class Selection
    {
        /// <summary>
        /// The visualization style to apply to selected elements.
        /// </summary>
        [Description("The visualization style to apply to selected elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style SelectedElementsStyle
        {
            get { return selectedElementsStyle; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                BackgroundBrush = value.BackgroundBrush;
                HeaderBrush = value.HeaderBrush;
                TextBrush = value.TextBrush;
                FrameBrush = value.FrameBrush;
                TextFrameColor = value.TextFrameColor;
                TextFrame = value.TextFrame;
                TextAlignment = value.TextAlignment;
                DoubleFrame = value.DoubleFrame;
                Font = value.Font;
                Frame = value.Frame;

                // Handlers run only after all ten members have been copied, so they see the
                // complete new style.
                if (SelectedElementsStyleChanged != null)
                    SelectedElementsStyleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Specifies whether there is no current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEmpty
        {
            // With no ranges the selection counts as empty; StartDate and EndDate then return
            // DateTime.MinValue.
            get { return ranges.Count < 1; }
        }

        /// <summary>
        /// The starting date in the current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDate
        {
            // Reads the start of the first range, which is the earliest date only if the ranges
            // are kept in order; MinValue when nothing is selected.
            get { return ranges.Count > 0 ? ((DateRange)ranges[0]).Start : DateTime.MinValue; }
        }

        /// <summary>
        /// The ending date in the current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime EndDate
        {
            get
            {
                // Reads the end of the last range in the list; MinValue when nothing is selected.
                return ranges.Count > 0 ?
                  ((DateRange)ranges[ranges.Count - 1]).End : DateTime.MinValue;
            }
        }

        /// <summary>
        /// The collection of DateRange objects that represent the current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList Ranges
        {
            // Returns the live list itself, so changes made through it bypass the Changed event.
            get { return ranges; }
        }

        /// <summary>
        /// The collection of DayRange objects that represent the current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList DayRanges
        {
            // The live list is returned, not a copy.
            get { return dayRanges; }
        }

        /// <summary>
        /// Specifies whether multiple elements can be selected at a time.
        /// </summary>
        [Description("Specifies whether multiple elements can be selected at a time.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State AllowMultiple
        {
            get { return Pick(allowMultiple, CurrentTheme != null ? CurrentTheme.SelectionAllowMultiple : State.Unspecified, State.Enabled); }
            set
            {
                // Stored and used by the next Add; the current selection is not changed.
                allowMultiple = value;
            }
        }

        /// <summary>
        /// Specifies whether users can select only one range of dates in the calendar.
        /// </summary>
        [Description("Specifies whether users can select only one range of dates in the calendar.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State Continuous
        {
            get { return Pick(continuous, CurrentTheme != null ? CurrentTheme.SelectionContinuous : State.Unspecified, State.Disabled); }
            set
            {
                continuous = value;
            }
        }

        /// <summary>
        /// Specifies whether the selection is enabled.
        /// </summary>
        [Description("Specifies whether the selection is enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State Enabled
        {
            get { return Pick(enabled, CurrentTheme != null ? CurrentTheme.SelectionEnabled : State.Unspecified, State.Enabled); }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// The style of the frame drawn around selected elements.
        /// </summary>
        [Description("The style of the frame drawn around selected elements.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public SelectionStyle Style
        {
            get { return selectionStyle != SelectionStyle.Unspecified ? selectionStyle : CurrentTheme != null && CurrentTheme.SelectionStyle != SelectionStyle.Unspecified ? CurrentTheme.SelectionStyle : SelectionStyle.None; }
            set
            {
                selectionStyle = value;

                if (calendar != null)
                    calendar.Invalidate();
            }
        }

        /// <summary>
        /// The selected contact.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Contact Contact
        {
            get { return contact; }
        }

        /// <summary>
        /// The selected resource.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Resource Resource
        {
            get { return resource; }
        }

        /// <summary>
        /// The selected location.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Location Location
        {
            get { return location; }
        }

        /// <summary>
        /// The selected task.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Task Task
        {
            get { return task; }
        }

        /// <summary>
        /// Occurs when the selection has changed.
        /// </summary>
        [Description("Occurs when the selection has changed.")]
        public event EventHandler Changed;

        /// <summary>
        /// Occurs when the SelectedElementsStyle property has changed.
        /// </summary>
        [Description("Occurs when the SelectedElementsStyle property has changed.")]
        public event EventHandler SelectedElementsStyleChanged;

        /// <summary>
        /// Releases resources.
        /// </summary>
        public void Dispose()
        {
            selectedElementsStyle.Changed -= new EventHandler(OnSelectedElementsStyleChanged);
            selectedElementsStyle.SetCascadeStyle(null);
            if (calendar != null)
                calendar.ThemeChanged -= new EventHandler(OnThemeChanged);
        }

        /// <summary>
        /// Returns a snapshot of the selection, which Restore can bring back.
        /// </summary>
        public SelectionState Copy()
        {
            return new SelectionState(ranges, contact, resource, location, task);
        }

        /// <summary>
        /// Restores the selection to a state obtained via a previous call to the Copy() method.
        /// </summary>
        /// <param name="state">A SelectionState object obtained from a copy of this Selection.</param>
        public void Restore(SelectionState state)
        {
            if (state == null)
                throw new ArgumentNullException("state");

            ranges.Clear();
            ranges.AddRange(state.ranges);
            contact = state.contact;
            resource = state.resource;
            location = state.location;
            task = state.task;
            OnChanged();
        }

        /// <summary>
        /// Selects a single calendar cell.
        /// </summary>
        /// <param name="date">The desired date.</param>
        public void Set(DateTime date)
        {
            SetCore(date.Date, date.Date.AddDays(1), null, null, null, null);
        }

        /// <summary>
        /// Selects a range of dates.
        /// </summary>
        /// <param name="start">The range's start.</param>
        /// <param name="end">The range's end.</param>
        public void Set(DateTime start, DateTime end)
        {
            SetCore(start, end, null, null, null, null);
        }

        /// <summary>
        /// Selects a date and/or time and one of the calendar's reference objects.
        /// </summary>
        /// <param name="start">The range's start.</param>
        /// <param name="end">The range's end.</param>
        /// <param name="contact">The contact to select.</param>
        /// <param name="resource">The resource to select.</param>
        /// <param name="location">The location to select.</param>
        /// <param name="task">The task to select.</param>
        public void Set(DateTime start, DateTime end,
        Contact contact, Resource resource, Location location, Task task)
        {
            SetCore(start, end, contact, resource, location, task);
        }

        /// <summary>
        /// Adds a day to the current selection.
        /// </summary>
        /// <param name="date">The date to add to the selection.</param>
        public void Add(DateTime date)
        {
            AddCore(date.Date, date.Date.AddDays(1), false, null, null, null, null);
        }

        /// <summary>
        /// Adds a range of dates to the current selection.
        /// </summary>
        /// <param name="start">The range's start.</param>
        /// <param name="end">The range's end.</param>
        public void Add(DateTime start, DateTime end)
        {
            AddCore(start, end, false, null, null, null, null);
        }

        /// <summary>
        /// Adds a date and/or time and one of the calendar's reference objects to the current selection.
        /// </summary>
        /// <param name="start">The range's start.</param>
        /// <param name="end">The range's end.</param>
        /// <param name="contact">The contact reference object.</param>
        /// <param name="resource">The resource reference object.</param>
        /// <param name="location">The location reference object.</param>
        /// <param name="task">The task reference object.</param>
        public void Add(DateTime start, DateTime end,
        Contact contact, Resource resource, Location location, Task task)
        {
            AddCore(start, end, true, contact, resource, location, task);
        }

        /// <summary>
        /// Removes a day from the current selection.
        /// </summary>
        /// <param name="date">The date to remove.</param>
        public void Remove(DateTime date)
        {
            RemoveCore(date.Date, date.Date.AddDays(1));
        }

        /// <summary>
        /// Removes a range of dates from the current selection.
        /// </summary>
        /// <param name="start">The range's start.</param>
        /// <param name="end">The range's end.</param>
        public void Remove(DateTime start, DateTime end)
        {
            RemoveCore(start, end);
        }

        /// <summary>
        /// Clears the selection and selects nothing.
        /// </summary>
        public void Reset()
        {
            ranges.Clear();
            contact = null;
            resource = null;
            location = null;
            task = null;
            OnChanged();
        }
    }

    /// <summary>
    /// Represents a snapshot of the calendar's current selection.
    /// </summary>
    public sealed class SelectionState
    {
        // A copy of the selected ranges (DateRange objects are never changed, so sharing them
        // is safe) and the selected reference objects.
        internal ArrayList ranges;
        internal Contact contact;
        internal Resource resource;
        internal Location location;
        internal Task task;

        internal SelectionState(ArrayList ranges, Contact contact, Resource resource,
            Location location, Task task)
        {
            this.ranges = new ArrayList(ranges);
            this.contact = contact;
            this.resource = resource;
            this.location = location;
            this.task = task;
        }
    }

    /// <summary>
    /// Arguments controlling the custom drawing process of calendar elements.
    /// </summary>
    public sealed partial class CustomDrawArgs : EventArgs
    {
        /// <summary>
        /// The element that is about to be drawn.
        /// </summary>
        public CustomDrawElements Element
        {
            get { return element; }
        }

        /// <summary>
        /// Gets the style used to draw the element.
        /// </summary>
        public Style Style
        {
            get { return style; }
        }

        /// <summary>
        /// The area occupied by the element.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// The string that represents the element on the screen.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Provides methods used to draw the element.
        /// </summary>
        public GraphicsEx Graphics
        {
            get { return graphics; }
        }

        /// <summary>
        /// An index to the element being drawn.
        /// </summary>
        public int Index
        {
            get { return index; }
        }

        /// <summary>
        /// The date associated with the element being drawn.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>
        /// The start of the time range associated with the element being drawn.
        /// </summary>
        public TimeSpan StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// The end of the time range associated with the element being drawn.
        /// </summary>
        public TimeSpan EndTime
        {
            get { return endTime; }
        }

        /// <summary>
        /// The item associated with the element being drawn.
        /// </summary>
        public Item Item
        {
            get { return item; }
        }

        /// <summary>
        /// The current resource.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }
    }

    /// <summary>
    /// Arguments for the double click event of a calendar view.
    /// </summary>
    public partial class DateEventArgs : EventArgs
    {
        /// <summary>
        /// The date represented by the calendar cell under the mouse.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>
        /// The mouse button used to double-click over the calendar.
        /// </summary>
        public MouseButtons Button
        {
            get { return button; }
        }

        /// <summary>
        /// The area occupied by the cell specified by Date.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// The index of the cell specified by Date.
        /// </summary>
        public int Index
        {
            get { return index; }
        }
    }

    /// <summary>
    /// Arguments for the double click event of a calendar view.
    /// </summary>
    public partial class ResourceDateEventArgs : DateEventArgs
    {
        /// <summary>
        /// The resource under the mouse.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }
    }

    /// <summary>
    /// Provides a convenient way to set multiple visualization settings
    /// of a calendar control.
    /// </summary>
    public sealed partial class Theme
    {
        /// <summary>
        /// Initializes a new instance of the Theme class.
        /// </summary>
        public Theme()
        {
        }
    }

    /// <summary>
    /// Arguments for the BeginItemCreate, BeginItemEdit, BeginItemResize,
    /// Click and Double-click events.
    /// </summary>
    public partial class ItemEventArgs : EventArgs
    {
        /// <summary>
        /// The item connected with the event.
        /// </summary>
        public Item Item
        {
            get { return item; }
        }
    }

    /// <summary>
    /// Arguments for the ItemSelect event.
    /// </summary>
    public partial class ItemSelectionEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether an new item has been selected.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
        }

        /// <summary>
        /// Specifies whether the currently selected item has been deselected.
        /// </summary>
        public bool IsDeselected
        {
            get { return isDeselected; }
        }
    }

    /// <summary>
    /// Arguments for the ItemMouseDown, ItemMouseUp and ItemMouseMove events.
    /// </summary>
    public partial class ItemMouseEventArgs : ItemEventArgs
    {
        /// <summary>
        /// The mouse button used to perform the appropriate mouse action.
        /// </summary>
        public global::System.Windows.Forms.MouseButtons Button
        {
            get { return button; }
        }

        /// <summary>
        /// The x-coordinate of the mouse pointer.
        /// </summary>
        public int X
        {
            get { return x; }
        }

        /// <summary>
        /// The y-coordinate of the mouse pointer.
        /// </summary>
        public int Y
        {
            get { return y; }
        }

        /// <summary>
        /// Specifies whether there is a resize-start action over the item under the mouse.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether there is a resize-end action over the item under the mouse.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for Item Delete and Item Drag confirmation events.
    /// </summary>
    public partial class ItemConfirmEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether to allow the operation to be performed.
        /// </summary>
        public bool Confirm
        {
            // Only set by handlers; the raiser reads the field afterwards to decide whether the
            // operation goes ahead.
            set { confirm = value; }
        }
    }

    /// <summary>
    /// Arguments for Delete confirmation of Recurring items.
    /// </summary>
    public partial class RecurringItemConfirmEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether the currently selected occurrence should be deleted.
        /// </summary>
        public bool ConfirmOccurrence
        {
            // Set by the handler to allow deleting only the occurrence; ConfirmAll covers the
            // whole recurring item.
            set { confirmOccurrence = value; }
        }

        /// <summary>
        /// Specifies whether the whole item should be deleted.
        /// </summary>
        public bool ConfirmAll
        {
            set { confirmAll = value; }
        }
    }

    /// <summary>
    /// Arguments for the ItemDrag and ItemResize confirmation events.
    /// </summary>
    public partial class ItemModifyConfirmEventArgs : ItemConfirmEventArgs
    {
        /// <summary>
        /// The new start time of the item during the move and resize operation.
        /// </summary>
        public DateTime NewStartTime
        {
            get { return newStartTime; }
            set { newStartTime = value; }
        }

        /// <summary>
        /// The new end time of the item during the move and resize operation.
        /// </summary>
        public DateTime NewEndTime
        {
            get { return newEndTime; }
            set { newEndTime = value; }
        }

        /// <summary>
        /// The new list-lane of the item during the move and resize operation.
        /// </summary>
        public int NewListLane
        {
            get { return newListLane; }
            set { newListLane = value; }
        }

        /// <summary>
        /// The resource the item occupies during the move and resize operation.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }

        /// <summary>
        /// Specifies whether the operation being confirmed is resizing, changing the start time of the item.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether the operation being confirmed is resizing, changing the end time of the item.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for the ItemModified event.
    /// </summary>
    public partial class ItemModifiedEventArgs : ItemEventArgs
    {
        /// <summary>
        /// The start time of the item before it was dragged or resized.
        /// </summary>
        public DateTime OldStartTime
        {
            get { return oldStartTime; }
        }

        /// <summary>
        /// The end time of the item before it was dragged or resized.
        /// </summary>
        public DateTime OldEndTime
        {
            get { return oldEndTime; }
        }

        /// <summary>
        /// The group of resource objects the Item occupied before it was dragged or dropped.
        /// </summary>
        public ResourceCollection OldResources
        {
            get { return oldResources; }
        }

        /// <summary>
        /// Specifies whether the operation performed on the item was resizing and changed the start time of the item.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether the operation performed on the item was resizing and changed the end time of the item.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for the ItemEdit confirmation event.
    /// </summary>
    public partial class ItemEditConfirmEventArgs : ItemConfirmEventArgs
    {
        /// <summary>
        /// The new text assigned to the item in its in-place editor.
        /// </summary>
        public string NewText
        {
            get { return newText; }
        }
    }

    /// <summary>
    /// Represents the visualization settings of a list view.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public sealed partial class ListViewSettings : ViewSettings
    {
        /// <summary>
        /// Settings used to visualize cells in the List view.
        /// </summary>
        [TypeConverter(
          "\r\n        System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
          "        Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n      "
        )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Settings used to visualize cells in the List view.")]
        public CellSettings CellSettings
        {
            get { return cellSettings; }
        }

        /// <summary>
        /// The default visual appearance of calendar elements.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            get { return style; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                BackgroundBrush = value.BackgroundBrush;
                HeaderBrush = value.HeaderBrush;
                TextBrush = value.TextBrush;
                FrameBrush = value.FrameBrush;
                TextFrameColor = value.TextFrameColor;
                TextFrame = value.TextFrame;
                TextAlignment = value.TextAlignment;
                DoubleFrame = value.DoubleFrame;
                Font = value.Font;
                Frame = value.Frame;
            }
        }

        /// <summary>
        /// The group header style.
        /// </summary>
        [Description("The group header style.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style GroupHeaderStyle
        {
            get { return groupHeaderStyle; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                groupHeaderStyle.BackgroundBrush = value.BackgroundBrush;
                groupHeaderStyle.HeaderBrush = value.HeaderBrush;
                groupHeaderStyle.TextBrush = value.TextBrush;
                groupHeaderStyle.FrameBrush = value.FrameBrush;
                groupHeaderStyle.TextFrameColor = value.TextFrameColor;
                groupHeaderStyle.TextFrame = value.TextFrame;
                groupHeaderStyle.TextAlignment = value.TextAlignment;
                groupHeaderStyle.DoubleFrame = value.DoubleFrame;
                groupHeaderStyle.Font = value.Font;
                groupHeaderStyle.Frame = value.Frame;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The resolution of the list view.
        /// </summary>
        [Description("The resolution of the list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeUnit CellUnits
        {
            get { return cellUnits; }
            set
            {
                cellUnits = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The total number of cells to be displayed in the list view.
        /// </summary>
        [Description("The total number of cells to be displayed in the list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int NumberOfCells
        {
            get { return ItemOrientation == Orientation.Vertical ? totalCellsHorizontal : totalCellsVertical; }
            set
            {
                // At least one cell is required; the check runs before the no-change test.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    // Setting the current value again returns early, so neither the content flags
                    // nor a repaint are triggered.
                    if (value == totalCellsHorizontal)
                        return;
                    totalCellsHorizontal = value;
                    totalCellsVertical = value;
                }
                else
                {
                    if (value == totalCellsVertical)
                        return;
                    totalCellsHorizontal = value;
                    totalCellsVertical = value;
                }

                if (Calendar != null)
                {
                    // Assignment rather than OR: any other pending invalidation flags are replaced
                    // by content and view.
                    Calendar.invalid = List.INVALID_CONTENT | List.INVALID_VIEW;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of cells to be visible at once.
        /// </summary>
        [Description("The number of cells to be visible at once.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleCells
        {
            get { return ItemOrientation == Orientation.Vertical ? visibleCellsHorizontal : visibleCellsVertical; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    visibleCellsHorizontal = value;
                    visibleCellsVertical = value;
                }
                else
                {
                    visibleCellsHorizontal = value;
                    visibleCellsVertical = value;
                }

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The style of the list view header.
        /// </summary>
        [Description("The style of the list view header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ListViewHeaderStyles HeaderStyle
        {
            get { return headerStyle; }
            set
            {
                headerStyle = value;

                if (Calendar != null)
                {
                    (Calendar as List).ArrangeScrollButtons();
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The size of the header (in pixels).
        /// </summary>
        [Description("The size of the header (in pixels).")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int HeaderSize
        {
            get { return headerNames; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                // The header size is stored in headerNames and the subheader size in headerTicks.
                headerNames = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the subheader (in pixels).
        /// </summary>
        [Description("The size of the subheader (in pixels).")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SubHeaderSize
        {
            get { return headerTicks; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                headerTicks = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The spacing between the contents border and the actual contents of the view.
        /// </summary>
        [Description("The spacing between the contents border and the actual contents of the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ContentsMargin
        {
            get { return margin; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                // ContentsMargin is stored in the margin field.
                margin = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The orientation of the view.
        /// </summary>
        [Description("The orientation of the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
            }
        }

        /// <summary>
        /// The orientation of the items in the view.
        /// </summary>
        [Description("The orientation of the items in the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Orientation ItemOrientation
        {
            get { return itemOrientation; }
            set
            {
                itemOrientation = value;

                if (Calendar != null)
                {
                    // Item orientation affects layout, content and header alike, so every part is
                    // marked for rebuild.
                    Calendar.invalid = List.INVALID_EVERYTHING;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The brush used to paint the cell backgrounds in odd weeks, when the grid has <b>HighlightWeeks</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush OddWeeksBrush
        {
            get { return oddWeeksBrush; }
            set
            {
                oddWeeksBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The brush used to paint the cell backgrounds in even weeks, when the grid has <b>HighlightWeeks</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush EvenWeeksBrush
        {
            get { return evenWeeksBrush; }
            set
            {
                evenWeeksBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The spacing between adjacent cells.
        /// </summary>
        [Description("The spacing between adjacent cells.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int CellSpacing
        {
            get { return cellSpacing; }
            set
            {
                // The int is compared against 0.0 after widening to double, which is equivalent to
                // value < 0.
                if (value < 0.0)
                    throw new ArgumentOutOfRangeException("value", "Cell spacing should be non-negative.");

                cellSpacing = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format the cell titles.
        /// </summary>
        [Description("The string used to format the cell titles.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string TitleFormat
        {
            get { return titleFormat; }
            set
            {
                // new DateTime() is the minimum date; formatting it only checks the pattern, so a
                // malformed title format throws from the setter before it is stored.
                new DateTime().ToString(value);
                titleFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format the cell subtitles.
        /// </summary>
        [Description("The string used to format the cell subtitles.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string SubTitleFormat
        {
            get { return subTitleFormat; }
            set
            {
                // The output of this call is discarded; it only checks the subtitle format against
                // a default date so errors surface when the property is assigned.
                new DateTime().ToString(value);
                subTitleFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The number of visible group columns in a list view.
        /// </summary>
        [Description("The number of visible group columns in a list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleColumns
        {
            get { return visibleColumns; }
            set
            {
                // At least one group column is required.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                visibleColumns = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether to display the reference grouping header.
        /// </summary>
        [Description("Specifies whether to display the reference grouping header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowGroupHeader
        {
            get { return showGroupHeader; }
            set
            {
                showGroupHeader = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the group header.
        /// </summary>
        [Description("The size of the group header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int GroupHeaderSize
        {
            get { return groupHeaderSize; }
            set
            {
                // Zero is rejected as well, so the group header size must be at least 1 even
                // though the message speaks of non-negative values.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                groupHeaderSize = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether whether custom snapping is enabled.
        /// </summary>
        [Description("Specifies whether whether custom snapping is enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State EnableSnapping
        {
            get { return enableSnapping; }
            set
            {
                enableSnapping = value;
            }
        }

        /// <summary>
        /// Specifies whether users can drag items anywhere in the view,
        /// not only in the first unoccupied row.
        /// </summary>
        [Description("Specifies whether users can drag items anywhere in the view, " +
          "not only in the first unoccupied row.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State FreeDrag
        {
            get { return freeDrag; }
            set
            {
                freeDrag = value;
            }
        }

        /// <summary>
        /// Specifies whether items in the list view can be scrolled through.
        /// </summary>
        [Description("Specifies whether items in the list view can be scrolled through.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State EnableVirtualItemSpace
        {
            get { return useVirtualItemSpace; }
            set
            {
                useVirtualItemSpace = value;

                if (Calendar != null)
                {
                    // Turning virtual item space on or off changes how items are laid out, so the
                    // content is marked for rebuild before the repaint.
                    Calendar.invalid = List.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of lanes in a List view whose EnableVirtualItemSpace is set to Enabled.
        /// </summary>
        [Description("The number of lanes in a List view whose EnableVirtualItemSpace is set to Enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int TotalLaneCount
        {
            get { return ItemOrientation == Orientation.Vertical ? totalLaneCountHorizontal : totalLaneCountVertical; }
            set
            {
                // At least one lane is required.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    if (value == totalLaneCountHorizontal)
                        return;
                    totalLaneCountHorizontal = value;
                    totalLaneCountVertical = value;
                }
                else
                {
                    if (value == totalLaneCountVertical)
                        return;
                    totalLaneCountHorizontal = value;
                    totalLaneCountVertical = value;
                }

                if (Calendar != null)
                {
                    // Changing the lane count only needs the content rebuilt, and this assignment
                    // clears any other pending flags.
                    Calendar.invalid = List.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// Specifies whether the List view displays navigation buttons.
        /// </summary>
        [Description("Specifies whether the List view displays navigation buttons.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowNavigationButtons
        {
            get { return showNavigationButtons; }
            set
            {
                showNavigationButtons = value;

                if (Calendar != null)
                {
                    // The navigation buttons take space from the content area, so the content is
                    // laid out again.
                    Calendar.invalid = List.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of units to scroll when the user clicks the navigation buttons.
        /// </summary>
        [Description("The number of units to scroll when the user clicks the navigation buttons.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ScrollStep
        {
            get { return scrollStep; }
            set
            {
                // No check and no repaint; the value is only read when the navigation buttons are
                // used, and zero or negative values are accepted as given.
                scrollStep = value;
            }
        }

        /// <summary>
        /// The number of divisions in the sub-header.
        /// </summary>
        [Description("The number of divisions in the sub-header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SubHeaderDivisions
        {
            get { return subHeaderDivisions; }
            set
            {
                // A sub-header needs at least one division.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                subHeaderDivisions = value;

                // Only the header flag is ORed into the pending set without repainting, so the
                // change shows on the next paint caused by something else.
                if (Calendar != null)
                    Calendar.invalid |= List.INVALID_HEADER;
            }
        }

        /// <summary>
        /// The time unit of the snap value.
        /// </summary>
        [Description("The time unit of the snap value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeUnit SnapUnit
        {
            get { return snapUnit; }
            set
            {
                snapUnit = value;
            }
        }
    }

    /// <summary>
    /// Arguments for events raised when a date has changed.
    /// </summary>
    public partial class DateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The new date.
        /// </summary>
        public DateTime NewDate
        {
            get { return newDate; }
        }

        /// <summary>
        /// The date before the change.
        /// </summary>
        public DateTime PreviousDate
        {
            get { return previousDate; }
        }
    }
}
