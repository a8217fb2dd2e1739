/*
 * Horizontal is 0, so it is the default value of this enum.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum Orientation
  {
    Unspecified = -1,
    Horizontal,
    Vertical
  }
}
