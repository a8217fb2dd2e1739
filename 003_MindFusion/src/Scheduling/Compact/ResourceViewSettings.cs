using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace MindFusion.Scheduling.Compact
{
    /// <summary>
    /// The converter is named by an assembly-qualified string rather than a typeof reference, so
    /// the property grid shows this settings object as an expandable node whose members can be
    /// edited in place.
    /// </summary>
    [TypeConverter("\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    ")]
    public class ResourceViewSettings : ViewSettings
    {
        /// <summary>
        /// Content serialization makes the designer write out the members of the style object
        /// rather than assigning a new instance, so the style's own values are what persist.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            set { }
        }

        /// <summary>
        /// Serialized by content, like Style, so each member of the weekend style is written out
        /// separately.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("The style of the weekend cells.")]
        public Style WeekendStyle
        {
            set { }
        }

        /// <summary>
        /// Repaint tells the property grid to redraw after this value changes, because other
        /// displayed values may depend on it. The same attribute has the same purpose on the
        /// properties below.
        /// </summary>
        [Description("The style of the view.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public ResourceViewStyle ViewStyle
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The number of timelines displayed in the view.")]
        public int Timelines
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The scale factor of the timeline.")]
        public int TimelineScale
        {
            set { }
        }

        /// <summary>
        /// These three timeline properties are get-only. Content serialization is what lets the
        /// designer persist them: it writes the members of the returned object instead of trying to
        /// call a setter that does not exist.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("The bottom timeline settings.")]
        public TimelineSettings BottomTimelineSettings
        {
            get { return default(TimelineSettings); }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("The middle timeline settings.")]
        public TimelineSettings MiddleTimelineSettings
        {
            get { return default(TimelineSettings); }
        }

        [Description("The top timeline settings.")]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TimelineSettings TopTimelineSettings
        {
            get { return default(TimelineSettings); }
        }

        [Description("The time modification interval when the user scrolls the view.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public TimeSpan ScrollStep
        {
            set { }
        }

        [Description("The amount of space between headers.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int HeaderSpacing
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The size of a single lane.")]
        public int LaneSize
        {
            set { }
        }

        [Description("Specifies whether the rows display the header as a group header.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State GroupRowHeader
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The size of a row header.")]
        public int RowHeaderSize
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("Specifies whether the rows in the resource view can be collapsed.")]
        public State ExpandableRows
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("Specifies whether and when the active (selected) item should ignore collisions.")]
        public ItemAction ExpandActiveItemOn
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The style of the grid lines.")]
        public LineStyle GridStyle
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The style of the internal grid lines.")]
        public LineStyle InnerGridStyle
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The method used to calculate the length of the resources.")]
        public ResourceLengthMethod ResourceLengthMethod
        {
            set { }
        }

        /// <summary>
        /// This value is described as applying only when ResourceLengthMethod is MinimumFixed, so a
        /// change here may have no visible effect under other methods.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The minimum length for resources when the ResourceLengthMethod is set to MinimumFixed.")]
        public int MinResourceLength
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The number of rows visible in the view.")]
        public int VisibleRows
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The smallest size allowed for resource rows.")]
        public int MinRowSize
        {
            set { }
        }

        [Description("The smallest size allowed for resource items.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int MinItemSize
        {
            set { }
        }

        /// <summary>
        /// SnapUnit and SnapUnitCount describe one snap interval together, so both should be
        /// changed as a pair.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The time unit of the snap value.")]
        public TimeUnit SnapUnit
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The snap unit count.")]
        public int SnapUnitCount
        {
            set { }
        }

        /// <summary>
        /// Sub ticks belong to the bottom timeline only. SubTickSize matters only while
        /// ShowSubTicks is on.
        /// </summary>
        [Description("Specifies whether the view displays sub ticks in the bottom timeline.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowSubTicks
        {
            set { }
        }

        [Description("The size of the sub ticks displayed in the bottom timeline.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int SubTickSize
        {
            set { }
        }

        [Description("Specifies whether to display the duration of individual resources.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowResourceDuration
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The method to be used when resizing resources in the view.")]
        public ResourceResizeMethod ResourceResizeMethod
        {
            set { }
        }

        [Description("Specifies whether to display padding days.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowPaddingDates
        {
            set { }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The days of the week that should not be displayed in the view.")]
        public DaysOfWeek HiddenDays
        {
            set { }
        }

        /// <summary>
        /// VisibleStartTime and VisibleEndTime together bound the shown part of each day, so the
        /// start is expected to come before the end.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The first visible time of displayed days.")]
        public TimeSpan VisibleStartTime
        {
            set { }
        }

        [Description("The last visible time of displayed days.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public TimeSpan VisibleEndTime
        {
            set { }
        }

        /// <summary>
        /// This offset is a float measured from the view origin, so fractional cell positions are
        /// possible.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The time offset of the first cell from the origin of the resource view.")]
        public float CellOffset
        {
            set { }
        }
    }
}
