namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using MindFusion.Drawing;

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
            get { return timePeriodHeaderHeight; }
            set
            {
                // Zero is allowed and hides the header; negative heights throw before anything is
                // stored.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                timePeriodHeaderHeight = value;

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
            get { return dayOfWeekFormat; }
            set
            {
                dayOfWeekFormat = value;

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
}
