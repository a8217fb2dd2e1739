using System;
using System.ComponentModel;
using System.Collections;

using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Represents a collection of DateStyle objects.
	/// </summary>
	public class DateStyleCollection : CollectionBase
	{
		/// <summary>
		/// Returns the DateStyle object at the specified index.
		/// </summary>
		public DateStyle this[int index]
		{
			// Elements are kept in the CollectionBase list.
			get { return (DateStyle)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds the specified DateStyle object at the end 
		/// of the DateStyleCollection.
		/// </summary>
		public void Add(DateStyle value)
		{
			List.Add(value);
		}

		/// <summary>
		/// Removes a DateStyle object from the DateStyleCollection.
		/// </summary>
		public void Remove(DateStyle value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Adds the specified DateStyle object to the DateStyleCollection 
		/// at the position specified by the index parameter.
		/// </summary>
		public void Insert(int index, DateStyle value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Copies the contents of this DateStyleCollection to the specified 
		/// DateStyleCollection, starting at the specified index.
		/// </summary>
		public void CopyTo(DateStyleCollection toArray, int index)
		{
			object[] styles = InnerList.ToArray();
			for (int i = 0; i < styles.Length; i++)
				toArray.Insert(index + i, (DateStyle)styles[i]);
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
			if (!(value is DateStyle))
				throw new ArgumentException("The value must be a DateStyle.", "value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((DateStyle)value).Changed += new EventHandler(OnStyleChanged);
			OnStyleChanged(this, EventArgs.Empty);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((DateStyle)value).Changed -= new EventHandler(OnStyleChanged);
			OnStyleChanged(this, EventArgs.Empty);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((DateStyle)oldValue).Changed -= new EventHandler(OnStyleChanged);
			((DateStyle)newValue).Changed += new EventHandler(OnStyleChanged);
			OnStyleChanged(this, EventArgs.Empty);
		}

		protected override void OnClear()
		{
			foreach (DateStyle style in InnerList)
				style.Changed -= new EventHandler(OnStyleChanged);
		}

		protected override void OnClearComplete()
		{
			OnStyleChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Represents a visual style applied to a range of cells.
	/// </summary>
	public class DateStyle
	{
		/// <summary>
		/// Creates a new instance of the DateStyle class.
		/// </summary>
		public DateStyle()
		{
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);
		}

		private DateTime from = DateTime.MinValue;
		private DateTime to = DateTime.MinValue;
		private Style style;
		private int priority = 0;
		private bool allowSelect = true;
		private bool allowItems = true;

		/// <summary>
		/// Raised when a value or the style has changed; the owning collection repaints its
		/// calendar.
		/// </summary>
		internal event EventHandler Changed;

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		/// <summary>
		/// The start date of the formatted range.
		/// </summary>
		[Description("The start date of the formatted range.")]
		[Category("Format")]
		public DateTime From
		{
			get { return from; }
			set { from = value; OnChanged(); }
		}

		/// <summary>
		/// The end date of the formatted range.
		/// </summary>
		[Category("Format")]
		[Description("The end date of the formatted range.")]
		public DateTime To
		{
			get { return to; }
			set { to = value; OnChanged(); }
		}

		/// <summary>
		/// The visualization style of the date cells 
		/// included in the formatted range.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Format")]
		[Description("The visualization style of the date cells included in the formatted range.")]
		public Style Style
		{
			get { return style; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				style.Changed -= new EventHandler(OnStyleChanged);
				style = value;
				style.Changed += new EventHandler(OnStyleChanged);
				OnChanged();
			}
		}

		/// <summary>
		/// The format priority.
		/// </summary>
		[Description("The format priority.")]
		[Category("Format"), DefaultValue(typeof(int), "0")]
		public int Priority
		{
			// DefaultValue(0) lets the designer skip writing Priority when it is 0. A designer
			// writes only the values that differ from the default.
			get { return priority; }
			set { priority = value; OnChanged(); }
		}

		/// <summary>
		/// Specifies whether the date cells in this range can be selected.
		/// </summary>
		[DefaultValue(typeof(bool), "true")]
		[Category("Format")]
		[Description("Specifies whether the date cells in this range can be selected.")]
		public bool AllowSelect
		{
			// DefaultValue(true) means the designer writes AllowSelect only when it is false.
			get { return allowSelect; }
			set { allowSelect = value; OnChanged(); }
		}

		/// <summary>
		/// Specifies whether the date cells in this range allow items to be 
		/// placed or created in them interactively.
		/// </summary>
		[Description("Specifies whether the date cells in this range allow items to be placed or created in them interactively.")]
		[Category("Format")]
		[DefaultValue(typeof(bool), "true")]
		public bool AllowItems
		{
			// The same applies to AllowItems: the designer writes it only when it is false.
			get { return allowItems; }
			set { allowItems = value; OnChanged(); }
		}
	}
}
