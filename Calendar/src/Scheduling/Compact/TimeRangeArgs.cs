namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that carry a time range.
  /// </summary>
  internal delegate void TimeRangeEventHandler(object sender, TimeRangeArgs e);

  /// <summary>
  /// Arguments of a TimeRangeEventHandler; no handler reads a member of them.
  /// </summary>
  internal class TimeRangeArgs : System.EventArgs
  {
  }
}
