/*
 * Styles of resource view; General is 0 and Lanes is 1, with Unspecified as -1.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum ResourceViewStyle
  {
    Unspecified = -1,
    General,
    Lanes
  }
}
