namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using MindFusion.Drawing;

    /// <summary>
    /// Provides various settings that control the visual appearance of a particular day in the calendar.
    /// </summary>
    public partial class DayOfWeekStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekStyle"/> class. 
        /// </summary>
        public DayOfWeekStyle()
        {
            style.Changed += new EventHandler(OnStyleChanged);
        }

        /// <summary>
        /// The day of the week to which this DayOfWeekStyle object is assigned.
        /// </summary>
        [Category("Format"),
        DefaultValue(typeof(DayOfWeek), "Sunday"),
        Description("The day of the week to which this DayOfWeekStyle object is assigned.")]
        public DayOfWeek DayOfWeek
        {
            get { return dayOfWeek; }
            set
            {
                // Stored; the owning collection repaints its calendar.
                dayOfWeek = value;
                OnChanged();
            }
        }

        /// <summary>
        /// The visualization style of the specified day.
        /// </summary>
        [Category("Format"),
        Description("The visualization style of the specified day."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style Style
        {
            get { return style; }
            set
            {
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
                OnChanged();
            }
        }

        /// <summary>
        /// The format priority.
        /// </summary>
        [Category("Format"),
        DefaultValue(typeof(int), "0"),
        Description("The format priority.")]
        public int Priority
        {
            get { return priority; }
            set
            {
                // Only stored; its value is not checked here.
                priority = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Indicates whether the specified day of the week can be selected.
        /// </summary>
        [Category("Format"),
        DefaultValue(typeof(bool), "true"),
        Description("Indicates whether the specified day of the week can be selected.")]
        public bool AllowSelect
        {
            get { return allowSelect; }
            set
            {
                allowSelect = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Specifies whether the calendar cell for the specified day allows items
        /// to be placed or created in it interactively.
        /// </summary>
        [Category("Format"),
        DefaultValue(typeof(bool), "true"),
        Description("Specifies whether the calendar cell for the specified day allows items " +
          "to be placed or created in it interactively.")]
        public bool AllowItems
        {
            get { return allowItems; }
            set
            {
                allowItems = value;
                OnChanged();
            }
        }
    }

    /// <summary>
    /// Represents a collection of DayOfWeekStyle objects.
    /// </summary>
    public class DayOfWeekStyleCollection : CollectionBase
    {
        /// <summary>
        /// Gets or sets the day of week style at the specified index.
        /// </summary>
        public DayOfWeekStyle this[int index]
        {
            get { return (DayOfWeekStyle)List[index]; }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Adds a day of week style to the end of the collection.
        /// </summary>
        public void Add(DayOfWeekStyle style)
        {
            List.Add(style);
        }

        /// <summary>
        /// Removes the specified day of week style.
        /// </summary>
        public void Remove(DayOfWeekStyle style)
        {
            List.Remove(style);
        }

        /// <summary>
        /// Inserts a day of week style in the collection at the specified position.
        /// </summary>
        public void Insert(int index, DayOfWeekStyle style)
        {
            List.Insert(index, style);
        }

        /// <summary>
        /// Copies the collection contents into another collection at the specified position.
        /// </summary>
        public void CopyTo(DayOfWeekStyleCollection array, int index)
        {
            object[] styles = InnerList.ToArray();
            for (int i = 0; i < styles.Length; i++)
                array.Insert(index + i, (DayOfWeekStyle)styles[i]);
        }

        /// <summary>
        /// The calendar that shows the styles; it is repainted when the collection or a style
        /// in it changes.
        /// </summary>
        internal Calendar Calendar { get; set; }

        private void OnStyleChanged(object sender, EventArgs e)
        {
            if (Calendar != null)
                Calendar.Invalidate();
        }

        protected override void OnValidate(object value)
        {
            if (!(value is DayOfWeekStyle))
                throw new ArgumentException("The value must be a DayOfWeekStyle.", "value");
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((DayOfWeekStyle)value).Changed += new EventHandler(OnStyleChanged);
            OnStyleChanged(this, EventArgs.Empty);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((DayOfWeekStyle)value).Changed -= new EventHandler(OnStyleChanged);
            OnStyleChanged(this, EventArgs.Empty);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            ((DayOfWeekStyle)oldValue).Changed -= new EventHandler(OnStyleChanged);
            ((DayOfWeekStyle)newValue).Changed += new EventHandler(OnStyleChanged);
            OnStyleChanged(this, EventArgs.Empty);
        }

        protected override void OnClear()
        {
            foreach (DayOfWeekStyle style in InnerList)
                style.Changed -= new EventHandler(OnStyleChanged);
        }

        protected override void OnClearComplete()
        {
            OnStyleChanged(this, EventArgs.Empty);
        }
    }
}
