/*
 * Narrows ItemCollector to whole-day items for a single reference resource, with the cell unit
 * fixed to a day.
 */
using System;
using System.Collections;

namespace MindFusion.Scheduling.Compact
{
	internal class ScheduleDayItemCollector : ItemCollector
	{
		private Resource _reference;

		public ScheduleDayItemCollector(Calendar calendar,
			SortedList items, Orientation orientation,
			ItemCollection result, Resource reference) : 
			base(calendar, items, orientation, result, TimeUnit.Day)
		{
			_reference = reference;
		}

        protected override bool ShouldProcessItem(Item item,
            ArrayList dayBounds, DateTime startTime, DateTime endTime)
        {
            ScheduleItemPresence presence = ItemChecker.GetPresence(item,
                Calendar.RealGroupType,
                startTime, endTime, _reference);

            // An item is accepted only when ItemChecker reports WholeDay presence for this range,
            // grouping and resource, and timetable day items are enabled.
            return (presence == ScheduleItemPresence.WholeDay &&
                Calendar.TimetableSettings.EnableDayItems == State.Enabled);
        }

	}
}
