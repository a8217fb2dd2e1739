/*
 * Finds the rectangle that the inherited item layout assigns to one specific item instance. A
 * calendar, item list, orientation and cell unit go to the base processor, which hands each
 * laid-out item rectangle to ProcessItem. The retriever records the first rectangle given for the
 * target and returns false at that point. Callers read Found and Bounds after processing; Bounds
 * stays empty until a match.
 */
using System;
using System.Drawing;
using System.Collections;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Used to find an item bounds.
	/// </summary>
	internal class ItemBoundsRetriever:ItemProcessor
	{
		private Item _item;
		private bool _found;
		private Rectangle _bounds;

		public ItemBoundsRetriever(
			Calendar calendar,
			SortedList items, 
			Orientation orientation, 
			Item item,
			TimeUnit cellUnit):
			base(calendar,items,orientation,cellUnit)
		{
			_item = item;
			_found = false;
			_bounds = Rectangle.Empty;
		}

		public bool Found
		{
			get{return _found;}
		}

		/// <summary>
		/// Gets the found item bounds.
		/// </summary>
		public Rectangle Bounds
		{
			get{return _bounds;}
		}

		protected override bool ShouldProcessItem(Item item, ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
			// A zero-length item has an inclusive start bound. For a range of 9:00–10:00, an
			// instant item at 9:00 is accepted, while one at 10:00 is not.
			if (item.StartTime == item.EndTime)
			{
				return item.StartTime < endTime && startTime <= item.EndTime;
			}
			return item.StartTime < endTime && startTime < item.EndTime;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect, bool startsHere, bool endsHere, int pass)
		{
			// Reference identity is used, so a distinct item with equal values never matches.
			if (object.ReferenceEquals(item,_item))
			{
				_found = true;
				_bounds = itemRect;
				return false;
			}
			return true;
		}

		protected override bool ProcessMark(DateTime day, Rectangle markRect, bool more)
		{
			// Day marks have no bearing on item bounds and are all declined.
			return false;
		}
	}
}
