// The arrow-key offsets of the WeekRange and List views, and the day count the WeekRange view
// reports.

namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class WeekRangeSettings
	{
		/// <summary>
		/// Left and right move a day and up and down a week in week rows; in the SingleWeek
		/// style, whose days stand in two columns, up and down move a day and left and right
		/// to the other column.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, Keys key, bool allowTurn, Rectangle contents, RightToLeft rtl)
		{
			int side = viewStyle == WeekRangeViewStyle.SingleWeek ? (groupWeekends == State.Enabled ? 3 : 4) : 1;
			int updown = viewStyle == WeekRangeViewStyle.SingleWeek ? 1 : 7;
			switch (key)
			{
				case Keys.Left: return TimeSpan.FromDays(-side);
				case Keys.Right: return TimeSpan.FromDays(side);
				case Keys.Up: return TimeSpan.FromDays(-updown);
				case Keys.Down: return TimeSpan.FromDays(updown);
			}
			return TimeSpan.Zero;
		}

		/// <summary>Records the number of days the view displays (NumberOfDays).</summary>
		internal void SetNumberOfDays(int days)
		{
			numberOfDays = days;
		}
	}

	public sealed partial class ListViewSettings
	{
		/// <summary>
		/// The arrow keys along the time (left and right for horizontal items, up and down for
		/// vertical ones) move one cell of CellUnits.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, Keys key, bool allowTurn, Rectangle contents, RightToLeft rtl)
		{
			bool horizontal = itemOrientation != Orientation.Vertical;
			int direction = key == (horizontal ? Keys.Left : Keys.Up) ? -1 : key == (horizontal ? Keys.Right : Keys.Down) ? 1 : 0;
			return direction == 0 ? TimeSpan.Zero : ResourceViewCell.AddUnits(current, cellUnits, direction) - current;
		}
	}
}
