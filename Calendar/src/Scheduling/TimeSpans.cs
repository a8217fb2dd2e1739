using System;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Frequently used time spans.
	/// </summary>
	internal static class TimeSpans
	{
		public static readonly TimeSpan Day = TimeSpan.FromDays(1);
		public static readonly TimeSpan Week = TimeSpan.FromDays(7);
		public static readonly TimeSpan MinusDay = TimeSpan.FromDays(-1);
		public static readonly TimeSpan MinusWeek = TimeSpan.FromDays(-7);

		/// <summary>
		/// A span of whole days, exact in ticks.
		/// </summary>
		public static TimeSpan FromDays(int days)
		{
			return new TimeSpan(days * TimeSpan.TicksPerDay);
		}
	}
}
