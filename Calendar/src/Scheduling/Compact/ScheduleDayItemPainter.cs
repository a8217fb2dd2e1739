/*
 * Pairs each item with its drawn rectangle and start/end flags, and defines a day-unit painter for
 * the schedule view. The painter keeps the base painter's flow and overrides two hooks. One admits
 * only whole-day items, and only while day items are enabled. The other caps the visible count at
 * the constructor's maximum.
 */
using System;
using System.Collections;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Read-only after construction; the start and end flags are stored as given and never checked
	/// against the rectangle.
	/// </summary>
	class ItemInfo
	{
		Item _item;
		System.Drawing.Rectangle _itemRect;

		bool _startsHere;
		bool _endsHere;

		public ItemInfo(Item item, 
			System.Drawing.Rectangle itemRect,
			bool startsHere, bool endsHere)
		{
			_item = item;
			_itemRect = itemRect;
			_startsHere = startsHere;
			_endsHere = endsHere;
		}

		public Item Item
		{
			get { return _item; }
		}

		public System.Drawing.Rectangle ItemRect
		{
			get { return _itemRect; }
		}

		public bool StartsHere
		{
			get { return _startsHere; }
		}

		public bool EndsHere
		{
			get { return _endsHere; }
		}
	}

	/// <summary>
	/// Implements ItemPainter for the Schedule view.
	/// </summary>
	internal class ScheduleDayItemPainter : ItemPainter
	{
        Resource _reference;
		int _maxItems;
		
		public ScheduleDayItemPainter(
			GraphicsEx graphics,
            Calendar calendar,
            SortedList items,
            Painter painter,
            Resource reference,
			int maxItems,
			Orientation orientation)
			: base(graphics, calendar, items, painter, orientation, TimeUnit.Day)
		{
            _reference = reference;
			_maxItems = maxItems;
        }

		/// <summary>
		/// Both tests must hold: a whole-day item is still skipped when day items are disabled in
		/// the timetable settings.
		/// </summary>
		protected override bool ShouldProcessItem(Item item, ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
            ScheduleItemPresence presence = ItemChecker.GetPresence(item,
                Calendar.RealGroupType, startTime, endTime, _reference);

			return (presence == ScheduleItemPresence.WholeDay && 
                    Calendar.TimetableSettings.EnableDayItems == State.Enabled);
		}

		/// <summary>
		/// Example: with a maximum of 3, a count of 5 returns 3, while a count of 2 is left to the
		/// base rule.
		/// </summary>
		protected override int RefineVisibleItems(int currentVisualItems)
		{
			if (currentVisualItems > _maxItems)
				return _maxItems;

			return base.RefineVisibleItems (currentVisualItems);
		}
	}
}
