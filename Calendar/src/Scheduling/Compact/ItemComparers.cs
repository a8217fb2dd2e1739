/*
 * Three IComparer orderings for calendar items. They differ in which of force priority, priority,
 * start and end time, Id and occurrence index they compare, and in what order. Each ends with a
 * hash-code tie-break, so distinct items seldom compare as equal.
 */
using System;
using System.Collections;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Orders items by ascending ForcePriority from the calendar's attached item data, then by Id
	/// and occurrence index.
	/// </summary>
	internal class ItemForcePriorityComparer : IComparer
	{
        Calendar calendar;

        public ItemForcePriorityComparer(Calendar calendar)
        {
            this.calendar = calendar;
        }

		public virtual int Compare(object x, object y)
		{
			Item i1 = x as Item;
			Item i2 = y as Item;

			int f1 = calendar.GetItemData(i1).ForcePriority;
			int f2 = calendar.GetItemData(i2).ForcePriority;

			if (f1 != f2)
				return f1.CompareTo(f2);
			
			int res = i1.Id.CompareTo(i2.Id);
			if (res != 0)
				return res;

			res = i1.OccurrenceIndex.CompareTo(i2.OccurrenceIndex);
			if (res != 0)
				return res;

			return i1.GetHashCode().CompareTo(i2.GetHashCode());
		}
	}

	/// <summary>
	/// Orders items for drawing priority. Items that are always on top sort last, and higher
	/// Priority sorts first.
	/// </summary>
	internal class ItemPriorityComparer : IComparer
	{
        Calendar calendar;

        public ItemPriorityComparer(Calendar calendar, ArrayList items)
        {
            this.calendar = calendar;
        }
                                                               
		public virtual int Compare(object x, object y)
		{
			Item i1 = x as Item;
			Item i2 = y as Item;

            // The AlwaysOnTop flag outranks every other key, including lanes and priorities.
            if (i1.AlwaysOnTop && !i2.AlwaysOnTop)
                return 1;
            if (!i1.AlwaysOnTop && i2.AlwaysOnTop)
                return -1;

            // In list view with free drag, the lane comes first. Force priority then sorts
            // descending here, the reverse of ItemForcePriorityComparer.
            if (calendar.CurrentView == CalendarView.List &&
                calendar.ListViewSettings.FreeDrag == State.Enabled)
            {
                ItemAttachedData d1 = calendar.GetItemData(i1);
                ItemAttachedData d2 = calendar.GetItemData(i2);
                int l1 = d1.ListLane;
                int l2 = d2.ListLane;
                if (l1 != l2)
                    return l1.CompareTo(l2);

                int f1 = d1.ForcePriority;
                int f2 = d2.ForcePriority;
                if (f1 != f2)
                    return -f1.CompareTo(f2);
            }

			int p1 = i1.Priority;
			int p2 = i2.Priority;

			// Negated so that higher priority comes first: with priorities 5 and 2, the item with
			// priority 5 precedes.
			if (p1 != p2)
				return -p1.CompareTo(p2);
			
			DateTime start1 = i1.StartTime;
			DateTime start2 = i2.StartTime;

			if (start1 > start2)
				return 1;
			else if (start2 > start1)
				return -1;

			DateTime end1 = i1.EndTime;
			DateTime end2 = i2.EndTime;

			// Among items with equal start, the one that ends later sorts first. For example,
			// 9:00–11:00 precedes 9:00–10:00.
			if (end1 > end2)
				return -1;
			else if (end2 > end1)
				return 1;

			return i1.GetHashCode().CompareTo(i2.GetHashCode());
		}
	}


	/// <summary>
	/// Orders items chronologically by start time. Ties go to higher priority, then Id, then
	/// occurrence index.
	/// </summary>
	internal class ItemStartTimeComparer : IComparer
	{
		public virtual int Compare(object x, object y)
		{
			Item i1 = x as Item;
			Item i2 = y as Item;

			DateTime start1 = i1.StartTime;
			DateTime start2 = i2.StartTime;

			if (start1 > start2)
				return 1;
			else if (start2 > start1)
				return -1;

			int p1 = i1.Priority;
			int p2 = i2.Priority;

			if (p1 != p2)
				return -p1.CompareTo(p2);

			int res = i1.Id.CompareTo(i2.Id);
			if (res != 0)
				return res;

			res = i1.OccurrenceIndex.CompareTo(i2.OccurrenceIndex);
			if (res != 0)
				return res;

			return i1.GetHashCode().CompareTo(i2.GetHashCode());
		}
	}
}
