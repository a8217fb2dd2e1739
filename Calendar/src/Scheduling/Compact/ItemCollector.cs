/*
 * Collects into a collection supplied by the caller each item that the base ItemProcessor hands to
 * ProcessItem, after ShouldProcessItem accepts it. Overflow marks are never added.
 */
using System;
using System.Collections;
using System.Drawing;

namespace MindFusion.Scheduling.Compact
{
	internal class ItemCollector : ItemProcessor
	{
		private ItemCollection _result;

		public ItemCollector(Calendar calendar, SortedList items,
			Orientation orientation, ItemCollection result, TimeUnit cellUnit) :
			base(calendar, items, orientation, cellUnit)
		{
			_result = result;
		}

		protected override bool ShouldProcessItem(Item item,
			ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
			// A zero-length item is kept when its instant falls in [startTime, endTime), so an
			// item at exactly startTime counts. A nonzero item that ends exactly at startTime does
			// not.
			if (item.StartTime == item.EndTime)
				return (item.StartTime < endTime && startTime <= item.EndTime);
			else
				return item.StartTime < endTime && startTime < item.EndTime;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect,
			bool startsHere, bool endsHere, int pass)
		{
			_result.Add(item);
			return true;
		}

		protected override bool ProcessMark(DateTime day, Rectangle markRect, bool more)
		{
			// Overflow item - do not add
			return false;
		}

	}
}
