// The arrow-key offsets of the Resource view.
namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class ResourceViewSettings
	{
		/// <summary>
		/// Left and Right move the selection by the snap unit (SnapUnit x SnapUnitCount), passing
		/// over hidden days; Up and Down do not move it, the rows being references, not dates.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, Keys key, bool allowTurn, Rectangle contents, RightToLeft rtl)
		{
			int direction = key == Keys.Left ? -1 : key == Keys.Right ? 1 : 0;
			if (direction == 0)
				return TimeSpan.Zero;
			DateTime target = ResourceViewCell.AddUnits(current, snapUnit, direction * Math.Max(1, snapUnitCount));
			for (int i = 0; i < 7 && snapUnit <= TimeUnit.Day && (hiddenDays & (DaysOfWeek)(1 << (int)target.DayOfWeek)) != 0; i++)
				target = target.AddDays(direction);
			return target - current;
		}
	}
}
