/*
 * Hit-tests resource-view items one at a time against a stored point. When the point lies inside
 * an item's rectangle, ProcessItem fills the shared HitTestInfo with the item, its bounds, its
 * bounds without bands, and resize or move flags. It then returns false and sets ShouldStop to end
 * the iteration; misses return true so the next item is tested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace MindFusion.Scheduling.Compact
{

internal class ResourceItemTester : ResourceItemProcessor
{

	// hit test point
	private Point _point;
	// hit test result
	private HitTestInfo _info;

	// constructor. Stores hit test parameters.
	public ResourceItemTester(Calendar calendar, SortedList items,
		Point point, HitTestInfo info) : base(calendar, items)
	{
		_point = point;
		_info = info;
	}

	// tests whether the hit test point is inside an item rectangle
	protected override bool ProcessItem(Item item, Rectangle itemRect,
		int lengthInPixels, int pass, int lane)
	{
		if(itemRect.Contains(_point.X, _point.Y))
		{
			// hit test point is inside the item
			// update the hit test result

			ItemSettings settings = Calendar.ItemSettings;

			_info.Item = item;
			_info.ItemBounds = itemRect;

			// Drops the top move band; selected items also lose a resize band on each side, e.g.
			// width 100 and band 4 give X+4, width 92.
			Rectangle noBands = itemRect;
			noBands.Y += settings.MoveBandSize;
			noBands.Height -= settings.MoveBandSize;
			if(Calendar.ItemSelection.Contains(item))
			{
				noBands.X += settings.ResizeBandSize;
				noBands.Width -= settings.ResizeBandSize;
				noBands.Width -= settings.ResizeBandSize;
			}
			_info.ItemBoundsNoBands = noBands;

			Rectangle rc = itemRect;
			// In DurationBounds mode the resize zone is the item's duration length (left-to-right
			// only), inset one pixel, and only move-band high.
			if(Calendar.ResourceViewSettings.ResourceResizeMethod == ResourceResizeMethod.DurationBounds)
			{
				if (!Calendar.IsRightToLeft)
				{
					rc.Width = lengthInPixels;
				}
				rc.Inflate(-1, -1);
				rc.Height = settings.MoveBandSize;
			}

			// The band is at least 5 px but capped at a quarter of the width, e.g. width 12 gives
			// 3.
			int resBand = Math.Max(settings.ResizeBandSize, 5);
			if(resBand > rc.Width/4) resBand = rc.Width/4;
			if(rc.Contains(_point.X, _point.Y))
			{
				if(rc.Left <= _point.X &&
					_point.X <= rc.Left + resBand &&
					!Calendar.IsRightToLeft && item.AllowChangeStart)
				{
					_info.Result |= HitTestResults.ItemResizeStart;
				}

				if(rc.Right - resBand <= _point.X &&
					_point.X <= rc.Right &&
					!Calendar.IsRightToLeft && item.AllowChangeEnd)
				{
					_info.Result |= HitTestResults.ItemResizeEnd;
				}
			}

			// Move flags apply only when no resize flag was set; a point in the top MoveBandSize+1
			// pixels means move-only.
			if((_info.Result & HitTestResults.ItemResizeStart) == 0 &&
				(_info.Result & HitTestResults.ItemResizeEnd) == 0)
			{
				Rectangle moveOnlyBand = itemRect;
				moveOnlyBand.Height = settings.MoveBandSize + 1;
				if(item.AllowMove)
				{
					if(moveOnlyBand.Contains(_point.X, _point.Y))
						_info.Result |= HitTestResults.ItemMoveOnly;
					else
						_info.Result |= HitTestResults.ItemMove;
				}
				else
					_info.Result |= HitTestResults.ItemNoMove;
			}

			// stop testing
			_info.ShouldStop = true;
			return false;
		}

		return true;
	}

	// indicates whether the hit test should start with selected
	// or with last deselected item
	protected override bool ProcessSelectedLast
	{
		get
		{
			return false;
		}
	}
}

}
