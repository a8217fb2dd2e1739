namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that carry a time range.
  /// </summary>
  internal delegate void TimeRangeEventHandler(object sender, TimeRangeArgs e);
}
