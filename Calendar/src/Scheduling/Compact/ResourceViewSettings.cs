/*
 * Holds the resource view's settings for a calendar, or for a theme when no calendar is given.
 * Each public setter stores its value and then calls OnChanged, which asks the base class for a
 * Rebuild. The constructor creates two Style objects and three TimelineSettings objects. Changed
 * events from the two styles go to OnStyleChanged, which asks only for a Repaint. SetCascadeStyles
 * links each of the five styles to the matching style in the calendar's theme, and the Style and
 * WeekendStyle setters run it again after swapping an instance. Only Timelines checks its range;
 * every other setter stores whatever it is given.
 */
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
    public partial class ResourceViewSettings : ViewSettings
    {
        /// <summary>
        /// Neither style field is ever null: the constructor creates both, and the setters throw on
        /// null before replacing anything. OnStyleChanged is attached to whichever instance is
        /// current.
        /// </summary>
        private Style style;
        private Style weekendStyle;
        /// <summary>
        /// The three timeline objects are created once in the constructor and have no setters, so
        /// the same instances live as long as this object.
        /// </summary>
        private TimelineSettings bottomTimeline;
        private TimelineSettings middleTimeline;
        private TimelineSettings topTimeline;
        private ResourceViewStyle viewStyle = ResourceViewStyle.Lanes;
        /// <summary>
        /// The default of 3 matches the three timeline objects and lies within the 1 to 3 range the
        /// Timelines setter enforces.
        /// </summary>
        private int timelines = 3;
        private int timelineScale = 100;
        /// <summary>
        /// One day per scroll by default, the same length as the default snap interval below.
        /// </summary>
        private TimeSpan scrollStep = TimeSpan.FromDays(1);
        private int headerSpacing = 0;
        private int laneSize = 20;
        private State groupRowHeader = State.Disabled;
        private int rowHeaderSize = 60;
        private State expandableRows = State.Disabled;
        private ItemAction expandActiveItemOn = ItemAction.None;
        private LineStyle gridStyle = LineStyle.Solid;
        private LineStyle innerGridStyle = LineStyle.Solid;
        private ResourceLengthMethod resourceLengthMethod = ResourceLengthMethod.Exact;
        private int minResourceLength = 10;
        private int visibleRows = 3;
        private int minRowSize = 20;
        private int minItemSize = 5;
        /// <summary>
        /// With Day as the unit and a count of 1, one snap interval is one day by default.
        /// </summary>
        private TimeUnit snapUnit = TimeUnit.Day;
        private int snapUnitCount = 1;
        private State showSubTicks = State.Disabled;
        private int subTickSize = 3;
        private State showResourceDuration = State.Disabled;
        private ResourceResizeMethod resourceResizeMethod = ResourceResizeMethod.ItemBounds;
        private State showPaddingDates = State.Disabled;
        private DaysOfWeek hiddenDays = DaysOfWeek.None;
        /// <summary>
        /// The default window runs from zero to one full day, so by default the whole of each day
        /// is shown.
        /// </summary>
        private TimeSpan visibleStartTime = TimeSpan.Zero;
        private TimeSpan visibleEndTime = TimeSpan.FromDays(1);
        private float cellOffset = 0;

        /// <summary>
        /// Creates the settings of a calendar, or of a theme when calendar is null. The view
        /// has three timelines: months at the top, weeks in the middle and days at the bottom.
        /// </summary>
        internal ResourceViewSettings(Calendar calendar)
            : base(calendar)
        {
            // Both styles are created before their handlers are attached, so the handlers never
            // see a null field.
            style = new Style();
            weekendStyle = new Style();
            style.Changed += new EventHandler(OnStyleChanged);
            weekendStyle.Changed += new EventHandler(OnStyleChanged);
            // Each timeline receives the calendar, which may be null for a theme, plus a time
            // unit, a format string and the value 18.
            topTimeline = new TimelineSettings(calendar, TimeUnit.Month, "MMMM yyyy", 18);
            middleTimeline = new TimelineSettings(calendar, TimeUnit.Week, "d MMM", 18);
            // The "%" prefix makes "d" a custom day-of-month specifier; a bare "d" would be read
            // as the standard short date pattern.
            bottomTimeline = new TimelineSettings(calendar, TimeUnit.Day, "%d", 18);

            // It is called last, after all five style objects exist and both style handlers are
            // attached.
            FollowTheme();
        }

        internal override void SetCascadeStyles()
        {
            // Settings without a calendar have no theme to look up, so each style keeps whatever
            // cascade it already had.
            if (Calendar == null)
                return;

            // If the theme has no resource-view settings, every call below passes null, which
            // clears each cascade instead of leaving a stale link.
            ResourceViewSettings theme = Calendar.GetTheme().ResourceViewSettings;
            style.SetCascadeStyle(theme != null ? theme.Style : null);
            weekendStyle.SetCascadeStyle(theme != null ? theme.WeekendStyle : null);
            // Each timeline's style is linked to the style of the theme timeline in the same
            // position: top to top, middle to middle, bottom to bottom.
            topTimeline.SetCascadeStyle(theme != null ? theme.TopTimelineSettings.Style : null);
            middleTimeline.SetCascadeStyle(theme != null ? theme.MiddleTimelineSettings.Style : null);
            bottomTimeline.SetCascadeStyle(theme != null ? theme.BottomTimelineSettings.Style : null);
        }

        /// <summary>
        /// Shared by both styles. A style edit made in place asks only for a Repaint and names no
        /// cell types.
        /// </summary>
        private void OnStyleChanged(object sender, EventArgs e)
        {
            OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.None);
        }

        /// <summary>
        /// Raises the settings-changed events and repaints the calendar.
        /// </summary>
        private void OnChanged()
        {
            // Every property setter below comes here, so any change to a setting asks for a
            // Rebuild, which is heavier than the Repaint sent for style edits.
            OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.None);
        }

        /// <summary>
        /// Content serialization makes the designer write out the members of the style object
        /// rather than assigning a new instance, so the style's own values are what persist.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            get { return style; }
            set
            {
                // The check runs before the old style is detached, so a rejected null leaves the
                // current style and its handler untouched.
                if (value == null)
                    throw new ArgumentNullException("value");

                // The handler is detached so that later edits to the old instance no longer reach
                // this view. Removal works because the new delegate has the same target and
                // method.
                style.Changed -= new EventHandler(OnStyleChanged);
                // Clearing the cascade unlinks the old instance from the theme.
                style.SetCascadeStyle(null);
                style = value;
                // This relinks all five styles, including the new one. Without a calendar it
                // returns at once, and the new style keeps whatever cascade it carried in.
                SetCascadeStyles();
                style.Changed += new EventHandler(OnStyleChanged);
                // No equality check is made, so assigning the current instance again still
                // detaches and reattaches the handler and triggers a Rebuild.
                OnChanged();
            }
        }

        /// <summary>
        /// Serialized by content, like Style, so each member of the weekend style is written out
        /// separately.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("The style of the weekend cells.")]
        public Style WeekendStyle
        {
            get { return weekendStyle; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                // Same steps as the Style setter: detach and unlink the old instance, relink
                // through SetCascadeStyles, subscribe the new one, then rebuild.
                weekendStyle.Changed -= new EventHandler(OnStyleChanged);
                weekendStyle.SetCascadeStyle(null);
                weekendStyle = value;
                SetCascadeStyles();
                weekendStyle.Changed += new EventHandler(OnStyleChanged);
                OnChanged();
            }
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
            get { return viewStyle; }
            set
            {
                // Any value is stored without validation, and assigning the same value still
                // triggers a Rebuild.
                viewStyle = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The number of timelines displayed in the view.")]
        public int Timelines
        {
            get { return timelines; }
            set
            {
                // The view has three timelines: bottom, middle and top.
                if (value < 1 || value > 3)
                    throw new ArgumentOutOfRangeException("value", "Timelines should be between 1 and 3.");

                // Only reached after the check passes. Setting 4, for example, throws before this
                // line runs, so the stored count and the view are left unchanged.
                timelines = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The scale factor of the timeline.")]
        public int TimelineScale
        {
            get { return timelineScale; }
            set
            {
                // No range check is made, so zero or a negative scale is stored as given.
                timelineScale = value;
                OnChanged();
            }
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
            // The getter returns the live instance made in the constructor, so callers edit it in
            // place rather than replacing it.
            get { return bottomTimeline; }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Description("The middle timeline settings.")]
        public TimelineSettings MiddleTimelineSettings
        {
            get { return middleTimeline; }
        }

        [Description("The top timeline settings.")]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TimelineSettings TopTimelineSettings
        {
            get { return topTimeline; }
        }

        [Description("The time modification interval when the user scrolls the view.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public TimeSpan ScrollStep
        {
            get { return scrollStep; }
            set
            {
                // A zero or negative TimeSpan is accepted here unchanged.
                scrollStep = value;
                OnChanged();
            }
        }

        [Description("The amount of space between headers.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int HeaderSpacing
        {
            get { return headerSpacing; }
            set
            {
                headerSpacing = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The size of a single lane.")]
        public int LaneSize
        {
            get { return laneSize; }
            set
            {
                // The lane size is stored as given, with no lower bound.
                laneSize = value;
                OnChanged();
            }
        }

        [Description("Specifies whether the rows display the header as a group header.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State GroupRowHeader
        {
            get { return groupRowHeader; }
            set
            {
                groupRowHeader = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The size of a row header.")]
        public int RowHeaderSize
        {
            get { return rowHeaderSize; }
            set
            {
                // The header size is stored as given; a zero or negative value is not rejected.
                rowHeaderSize = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("Specifies whether the rows in the resource view can be collapsed.")]
        public State ExpandableRows
        {
            get { return expandableRows; }
            set
            {
                expandableRows = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("Specifies whether and when the active (selected) item should ignore collisions.")]
        public ItemAction ExpandActiveItemOn
        {
            get { return expandActiveItemOn; }
            set
            {
                expandActiveItemOn = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The style of the grid lines.")]
        public LineStyle GridStyle
        {
            get { return gridStyle; }
            set
            {
                gridStyle = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The style of the internal grid lines.")]
        public LineStyle InnerGridStyle
        {
            get { return innerGridStyle; }
            set
            {
                innerGridStyle = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The method used to calculate the length of the resources.")]
        public ResourceLengthMethod ResourceLengthMethod
        {
            get { return resourceLengthMethod; }
            set
            {
                resourceLengthMethod = value;
                OnChanged();
            }
        }

        /// <summary>
        /// This value is described as applying only when ResourceLengthMethod is MinimumFixed, so a
        /// change here may have no visible effect under other methods.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The minimum length for resources when the ResourceLengthMethod is set to MinimumFixed.")]
        public int MinResourceLength
        {
            get { return minResourceLength; }
            set
            {
                // The value is stored and a Rebuild is requested whatever the current
                // ResourceLengthMethod is.
                minResourceLength = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The number of rows visible in the view.")]
        public int VisibleRows
        {
            get { return visibleRows; }
            set
            {
                // No minimum is enforced, so zero rows can be stored.
                visibleRows = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The smallest size allowed for resource rows.")]
        public int MinRowSize
        {
            get { return minRowSize; }
            set
            {
                // The setter does not compare this minimum with LaneSize or VisibleRows.
                minRowSize = value;
                OnChanged();
            }
        }

        [Description("The smallest size allowed for resource items.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int MinItemSize
        {
            get { return minItemSize; }
            set
            {
                // The minimum item size is stored without comparing it to MinRowSize.
                minItemSize = value;
                OnChanged();
            }
        }

        /// <summary>
        /// SnapUnit and SnapUnitCount describe one snap interval together, so both should be
        /// changed as a pair.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The time unit of the snap value.")]
        public TimeUnit SnapUnit
        {
            get { return snapUnit; }
            set
            {
                snapUnit = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The snap unit count.")]
        public int SnapUnitCount
        {
            get { return snapUnitCount; }
            set
            {
                // The two snap setters each trigger their own Rebuild, so changing the unit and
                // the count one after the other rebuilds the view twice.
                snapUnitCount = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Sub ticks belong to the bottom timeline only. SubTickSize matters only while
        /// ShowSubTicks is on.
        /// </summary>
        [Description("Specifies whether the view displays sub ticks in the bottom timeline.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowSubTicks
        {
            get { return showSubTicks; }
            set
            {
                showSubTicks = value;
                OnChanged();
            }
        }

        [Description("The size of the sub ticks displayed in the bottom timeline.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public int SubTickSize
        {
            get { return subTickSize; }
            set
            {
                // The size is stored even while ShowSubTicks is disabled.
                subTickSize = value;
                OnChanged();
            }
        }

        [Description("Specifies whether to display the duration of individual resources.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowResourceDuration
        {
            get { return showResourceDuration; }
            set
            {
                showResourceDuration = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The method to be used when resizing resources in the view.")]
        public ResourceResizeMethod ResourceResizeMethod
        {
            get { return resourceResizeMethod; }
            set
            {
                resourceResizeMethod = value;
                OnChanged();
            }
        }

        [Description("Specifies whether to display padding days.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public State ShowPaddingDates
        {
            get { return showPaddingDates; }
            set
            {
                showPaddingDates = value;
                OnChanged();
            }
        }

        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The days of the week that should not be displayed in the view.")]
        public DaysOfWeek HiddenDays
        {
            get { return hiddenDays; }
            set
            {
                // The set of hidden days is stored as given; the setter does not check whether
                // every day would end up hidden.
                hiddenDays = value;
                OnChanged();
            }
        }

        /// <summary>
        /// VisibleStartTime and VisibleEndTime together bound the shown part of each day, so the
        /// start is expected to come before the end.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The first visible time of displayed days.")]
        public TimeSpan VisibleStartTime
        {
            get { return visibleStartTime; }
            set
            {
                // The setter does not compare the start with VisibleEndTime, so a start later than
                // the end is stored as given.
                visibleStartTime = value;
                OnChanged();
            }
        }

        [Description("The last visible time of displayed days.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        public TimeSpan VisibleEndTime
        {
            get { return visibleEndTime; }
            set
            {
                // Like the start time, the end is not validated. Changing both values rebuilds the
                // view twice, once for each setter.
                visibleEndTime = value;
                OnChanged();
            }
        }

        /// <summary>
        /// This offset is a float measured from the view origin, so fractional cell positions are
        /// possible.
        /// </summary>
        [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The time offset of the first cell from the origin of the resource view.")]
        public float CellOffset
        {
            get { return cellOffset; }
            set
            {
                // Any float is stored, including negative and fractional offsets.
                cellOffset = value;
                OnChanged();
            }
        }
    }
}
