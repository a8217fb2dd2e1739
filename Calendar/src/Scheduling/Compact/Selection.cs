namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using MindFusion.Drawing;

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
}
