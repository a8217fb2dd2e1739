namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using MindFusion.Drawing;

    /// <summary>
    /// Represents the visualization settings of a calendar version of Gantt chart.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public sealed partial class TimelineSettings
    {
        /// <summary>
        /// The style of the timeline.
        /// </summary>
        [Description("The style of the timeline.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style Style
        {
            get { return style; }
            set
            {
                // The style object is created by the constructor; the check keeps the copy below
                // from ever lacking a target.
                if (style == null)
                    style = new Style();

                // copy fields that are unlikely to be changed individually anyway
                style.BackgroundBrush = value.BackgroundBrush;
                style.HeaderBrush = value.HeaderBrush;
                style.TextBrush = value.TextBrush;
                style.FrameBrush = value.FrameBrush;
                style.TextFrameColor = value.TextFrameColor;
                style.TextFrame = value.TextFrame;
                style.TextAlignment = value.TextAlignment;
                style.DoubleFrame = value.DoubleFrame;
                style.Font = value.Font;
                style.Frame = value.Frame;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The time unit of the timeline.
        /// </summary>
        [Description("The time unit of the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeUnit Unit
        {
            get { return unit; }
            set
            {
                unit = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The number of units between adjacent ticks in the timeline.
        /// </summary>
        [Description("The number of units between adjacent ticks in the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int UnitCount
        {
            get { return unitCount; }
            set
            {
                // Zero is rejected along with negatives; a tick spacing of zero units would not
                // advance.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Value should be a positive number");

                unitCount = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The format of the displayed dates in the timeline.
        /// </summary>
        [Description("The format of the displayed dates in the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Format
        {
            get { return dateFormat; }
            set
            {
                // The string produced here is not used; the call only checks that the timeline
                // format is a valid date pattern before it is stored.
                DateTime.Now.ToString(value);
                dateFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the timeline.
        /// </summary>
        [Description("The size of the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Size
        {
            get { return size; }
            set
            {
                // Zero is accepted; only negative sizes throw.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                size = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether the timeline displays tick lines.
        /// </summary>
        [Description("Specifies whether the timeline displays tick lines.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowTicks
        {
            get { return showTicks; }
            set
            {
                showTicks = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the ticks displayed in the timeline.
        /// </summary>
        [Description("The size of the ticks displayed in the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int TickSize
        {
            get { return tickSize; }
            set
            {
                // Tick size must be at least 1 pixel.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Value should be a positive number");

                tickSize = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether some cell texts will span more than one cell.
        /// </summary>
        [Description("Specifies whether some cell texts will span more than one cell.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State SpanTexts
        {
            get { return spanTexts; }
            set
            {
                spanTexts = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The number of cells to span.
        /// </summary>
        [Description("The number of cells to span.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SpanCellCount
        {
            get { return spanCellCount; }
            set
            {
                // At least one cell must be spanned.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Value should be a positive number");

                spanCellCount = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether to indicate the current time in the timeline.
        /// </summary>
        [Description("Specifies whether to indicate the current time in the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowCurrentTime
        {
            get { return showCurrentTime; }
            set
            {
                showCurrentTime = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The color used to mark the current time in the timeline.
        /// </summary>
        [Description("The color used to mark the current time in the timeline.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color NowColor
        {
            get { return nowColor; }
            set
            {
                nowColor = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }
    }
}
