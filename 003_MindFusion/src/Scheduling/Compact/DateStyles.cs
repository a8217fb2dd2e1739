using System;
using System.ComponentModel;
using System.Collections;

using MindFusion.Drawing;
using MindFusion.Scheduling.Compact.WmCalendar;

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
			// The indexer has only a setter, so elements are read back through the CollectionBase
			// list.
			set { }
		}

		/// <summary>
		/// Adds the specified DateStyle object at the end 
		/// of the DateStyleCollection.
		/// </summary>
		public void Add(DateStyle value)
		{
		}

		/// <summary>
		/// Removes a DateStyle object from the DateStyleCollection.
		/// </summary>
		public void Remove(DateStyle value)
		{
		}

		/// <summary>
		/// Adds the specified DateStyle object to the DateStyleCollection 
		/// at the position specified by the index parameter.
		/// </summary>
		public void Insert(int index, DateStyle value)
		{
		}

		/// <summary>
		/// Copies the contents of this DateStyleCollection to the specified 
		/// DateStyleCollection, starting at the specified index.
		/// </summary>
		public void CopyTo(DateStyleCollection toArray, int index)
		{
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
		}

		/// <summary>
		/// The start date of the formatted range.
		/// </summary>
		[Description("The start date of the formatted range.")]
		[Category("Format")]
		public DateTime From
		{
			set { }
		}

		/// <summary>
		/// The end date of the formatted range.
		/// </summary>
		[Category("Format")]
		[Description("The end date of the formatted range.")]
		public DateTime To
		{
			set { }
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
			set { }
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
			set { }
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
			set { }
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
			set { }
		}
	}
}
