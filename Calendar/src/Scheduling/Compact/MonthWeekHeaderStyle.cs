/*
 * Not flags: None is 0, Left is 1 and Right is 2, so only one position applies.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum MonthWeekHeaderStyle
  {
    Unspecified = -1,
    None = 0,
    Left,
    Right
  }
}
