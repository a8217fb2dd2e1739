/*
 * Hit-tests a point against the items and marks that the base ItemProcessor lays out, and writes
 * the result into a shared HitTestInfo. Item hits set the item, its bounds and resize or move
 * flags. A hit on a more or less mark records the day and bounds and sets ShouldStop.
 */
using System;
using System.Collections;
using System.Drawing;

namespace MindFusion.Scheduling.Compact
{
	internal class ItemTester : ItemProcessor
	{
		private Point _point;
		private HitTestInfo _info;

		public ItemTester(Calendar calendar, SortedList items, Orientation orientation,
			Point point, HitTestInfo info, TimeUnit cellUnit) : base(calendar, items, orientation, cellUnit)
		{
			_point = point;
			_info = info;
		}

		protected override bool ShouldProcessItem(Item item,
			ArrayList dayBounds, DateTime startTime, DateTime endTime)
		{
			// Zero-length items match when their instant lies in [startTime, endTime); other items
			// must overlap the range strictly.
			if (item.StartTime == item.EndTime)
				return (item.StartTime < endTime && startTime <= item.EndTime);
			else
				return item.StartTime < endTime && startTime < item.EndTime;
		}

		protected override bool ProcessItem(Item item, Rectangle itemRect,
			bool startsHere, bool endsHere, int pass)
		{
			if (itemRect.Contains(_point.X, _point.Y))
			{
				_info.Item = item;
				_info.ItemBounds = itemRect;
				_info.ItemBoundsNoBands = itemRect;

				// The band is at least 10 px, and never more than a quarter of the item's width
				// (vertical) or height (horizontal). For example, ResizeBandSize 3 gives 10, which
				// drops to 8 for an item 32 px wide.
				int resizeBand = 2 * Math.Max(Calendar.ItemSettings.ResizeBandSize, 5);
				if (Orientation == Orientation.Vertical)
				{
					if (resizeBand > itemRect.Width / 4)
						resizeBand = itemRect.Width / 4;
				}
				else
				{
					if (resizeBand > itemRect.Height / 4)
						resizeBand = itemRect.Height / 4;
				}

				// Start and end bands exist only on the segment where the item actually begins or
				// ends. In vertical orientation they sit at the left and right edges and are
				// turned off for right-to-left layout. In horizontal orientation they sit at the
				// top and bottom edges.
				if (startsHere)
				{
					if (Orientation == Orientation.Vertical)
					{
						if (itemRect.Left <= _point.X && _point.X <= itemRect.Left + resizeBand &&
							!Calendar.IsRightToLeft && item.AllowChangeStart)
							_info.Result |= HitTestResults.ItemResizeStart;
					}
					else
					{
						if (itemRect.Top <= _point.Y && _point.Y <= itemRect.Top + resizeBand && item.AllowChangeStart)
							_info.Result |= HitTestResults.ItemResizeStart;
					}
				}

				if (endsHere)
				{
					if (Orientation == Orientation.Vertical)
					{
						if (itemRect.Right - resizeBand <= _point.X && _point.X <= itemRect.Right &&
							!Calendar.IsRightToLeft && item.AllowChangeEnd)
							_info.Result |= HitTestResults.ItemResizeEnd;
					}
					else
					{
						if (itemRect.Bottom - resizeBand <= _point.Y && _point.Y <= itemRect.Bottom && item.AllowChangeEnd)
							_info.Result |= HitTestResults.ItemResizeEnd;
					}
				}

				// Move or no-move is set only when the accumulated Result holds neither resize
				// flag, so a resize band takes precedence over dragging.
				if ((_info.Result & HitTestResults.ItemResizeStart) == 0 &&
					(_info.Result & HitTestResults.ItemResizeEnd) == 0)
				{
					if (item.AllowMove)
						_info.Result |= HitTestResults.ItemMove;
					else
						_info.Result |= HitTestResults.ItemNoMove;
				}

				return true;
			}

			return true;
		}

		protected override bool ProcessMark(DateTime day, Rectangle markRect, bool more)
		{
			// Returning false stops mark processing once the point lands on a mark; other marks
			// return true.
			if (markRect.Contains(_point.X, _point.Y))
			{
				if (more)
					_info.Result |= HitTestResults.MoreIcon;
				else
					_info.Result |= HitTestResults.LessIcon;

				_info.Date = day;
				_info.Bounds = markRect;
				_info.ShouldStop = true;

				return false;
			}

			return true;
		}

	}
}
