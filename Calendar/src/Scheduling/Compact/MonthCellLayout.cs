/*
 * Unspecified is 0 here, so default(MonthCellLayout) is Unspecified rather than Linear.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum MonthCellLayout
  {
    Unspecified = 0,
    Linear,
    Grid
  }
}
