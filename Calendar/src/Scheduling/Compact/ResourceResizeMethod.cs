/*
 * Chooses whether resizing goes by item bounds or by duration bounds; ItemBounds is 0.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum ResourceResizeMethod
  {
    Unspecified = -1,
    ItemBounds,
    DurationBounds
  }
}
