using System;
using System.Collections;

using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// DateCollection is a collection class that stores the dates displayed
	/// in the timetable.
	/// </summary>
	/// <seealso cref="DayView"/>
	/// <seealso cref="WorkWeekView"/>
    public sealed class DateCollection : System.Collections.CollectionBase
    {
		/// <summary>
		/// Gets or sets the date at the given index; the time of day of a date set is dropped.
		/// </summary>
		public DateTime this[int index]
		{
            // The index is passed as given; the assignment goes through the IList of
            // CollectionBase, which raises its OnSet and OnSetComplete hooks.
            get { return (DateTime)List[index]; }
            set { List[index] = value.Date; }
		}

		/// <summary>
		///  Removes all dates from the collection.
		/// </summary>
		public void Clear ()
		{
			List.Clear();
		}

		/// <summary>
		///  Appends date at the end of the collection.
		/// </summary>
		public void Add (DateTime date)
		{
			List.Add(date.Date);
		}
        
		/// <summary>
		///  Removes the specified date from the collection.
		/// </summary>
		public void Remove (DateTime date)
		{
			if (List.Contains(date.Date))
				List.Remove(date.Date);
		}

		/// <summary>
		///  Removes the date on a given index.
		/// </summary>
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}

		/// <summary>
		///  Inserts date on a given index.
		/// </summary>
		public void Insert(int index, DateTime date)
		{
			List.Insert(index, date.Date);
		}
        
		/// <summary>
		///  Copies one collection to another.
		/// </summary>
		public void CopyTo (DateCollection destination, int offset)
		{
			object[] dates = InnerList.ToArray();
			for (int i = 0; i < dates.Length; i++)
				destination.Insert(offset + i, (DateTime)dates[i]);
		}

		/// <summary>
		///  Raised after every change of the collection; the owning settings repaint the calendar.
		/// </summary>
		internal event EventHandler Changed;

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		///  Accepts only dates.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if (!(value is DateTime))
				throw new ArgumentException("The value must be a DateTime.", "value");
		}

		/// <summary>
		///  Clean up after clearing.
		/// </summary>
		protected override void OnClearComplete()
		{
			OnChanged();
		}

		/// <summary>
		///  Clean up after insertion.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			OnChanged();
		}

		/// <summary>
		///  Clean up after removal.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			OnChanged();
		}

		/// <summary>
		///  Clean up after setting a value.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnChanged();
		}

    }
}
