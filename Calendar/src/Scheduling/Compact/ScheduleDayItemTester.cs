/*
 * Hit-tests whole-day items for one resource with a day cell unit. It applies the same WholeDay
 * and EnableDayItems filter as ScheduleDayItemCollector.
 */
using System;
using System.Collections;
using System.Drawing;

namespace MindFusion.Scheduling.Compact
{
	internal class ScheduleDayItemTester : ItemTester
	{
		private Resource _reference;
		private int _maxItems;

		public ScheduleDayItemTester(Calendar calendar, SortedList items,
			Point point, HitTestInfo info, Resource reference,
			int maxItems, Orientation orientation) :
			base(calendar, items, orientation, point, info, TimeUnit.Day)
		{
			_reference = reference;
			_maxItems = maxItems;
		}

		protected override bool ShouldProcessItem(Item item,
			ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
			ScheduleItemPresence presence = ItemChecker.GetPresence(item,
				Calendar.RealGroupType,
				startTime, endTime, _reference);

			return (presence == ScheduleItemPresence.WholeDay &&
				Calendar.TimetableSettings.EnableDayItems == State.Enabled);
		}

		/// <summary>
		/// Limits the visible item count to the maximum passed to the constructor. For example, 7
		/// items with a limit of 3 yields 3. Counts within the limit go to the base class to
		/// refine.
		/// </summary>
		protected override int RefineVisibleItems(int currentVisualItems)
		{
			if (currentVisualItems > _maxItems)
				return _maxItems;
			else return base.RefineVisibleItems(currentVisualItems);
		}
	}
}
