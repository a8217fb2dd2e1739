/*
 * Not flags: WeekPerRow is 0, so it is the default, and SingleWeek is 1.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum WeekRangeViewStyle
  {
    Unspecified = -1,
    WeekPerRow,
    SingleWeek
  }
}
