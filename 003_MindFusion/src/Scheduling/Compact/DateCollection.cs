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
		/// The indexer declares only a setter, so reading an element by index does not compile;
		/// enumerate the collection to read the dates.
		/// </summary>
		public DateTime this[int index]
		{
            // The index is passed as given; CollectionBase raises its OnSet and OnSetComplete
            // hooks only when an assignment goes through its IList members.
            set {}
		}

		/// <summary>
		///  Removes all dates from the collection.
		/// </summary>
		public void Clear ()
		{
		}

		/// <summary>
		///  Appends date at the end of the collection.
		/// </summary>
		public void Add (DateTime rect)
		{
		}
        
		/// <summary>
		///  Removes the specified date from the collection.
		/// </summary>
		public void Remove (DateTime rect)
		{
		}

		/// <summary>
		///  Removes the date on a given index.
		/// </summary>
		public void RemoveAt(int index)
		{
		}

		/// <summary>
		///  Inserts date on a given index.
		/// </summary>
		public void Insert(int index, DateTime rect)
		{
		}
        
		/// <summary>
		///  Copies one collection to another.
		/// </summary>
		public void CopyTo (DateCollection destination, int offset)
		{
		}

		/// <summary>
		///  Clean up after clearing.
		/// </summary>
		protected override void OnClearComplete()
		{
		}

		/// <summary>
		///  Clean up after insertion.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
		}

		/// <summary>
		///  Clean up after removal.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
		}

		/// <summary>
		///  Clean up after setting a value.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
		}

    }
}
