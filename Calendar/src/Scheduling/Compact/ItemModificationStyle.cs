/*
 * Lists five ways of showing an item while it is being modified.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum ItemModificationStyle
  {
    InPlace,
    Transparent,
    SolidOutline,
    DashOutline,
    Black
  }
}
