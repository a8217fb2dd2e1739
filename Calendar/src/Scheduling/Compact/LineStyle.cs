/*
 * Invisible is 0 and Solid is set to 2, so the value 1 has no name.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum LineStyle
  {
    Unspecified = -1,
    Invisible,
    Solid = 2
  }
}
