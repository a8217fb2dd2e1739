/*
 * Selection drawing choice; None is 0, so the default draws no focus frame.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum SelectionStyle
  {
    Unspecified = -1,
    None,
    FocusFrame
  }
}
