namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using MindFusion.Drawing;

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
                // The result is discarded; formatting the current time only checks the pattern, so
                // an invalid format raises FormatException from the setter before it is stored.
                DateTime.Now.ToString(value);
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
                // Same check as GeneralFormat: the pattern is tried on the current time and the
                // output thrown away, so a bad pattern fails here rather than when a cell is
                // drawn.
                DateTime.Now.ToString(value);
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
                // Formatting the current time and discarding the output checks the pattern while
                // the property is being set; the new value is not stored if this throws.
                DateTime.Now.ToString(value);
                firstDayOfYearFormat = value;
                OnChanged();

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }
    }
}
