/*
 * Units run 0 to 6 from Second up to Year, so comparing numeric values follows unit size.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum TimeUnit
  {
    Unspecified = -1,
    Second,
    Minute,
    Hour,
    Day,
    Week,
    Month,
    Year
  }
}
