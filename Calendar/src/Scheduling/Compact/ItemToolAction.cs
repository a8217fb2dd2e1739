/*
 * Single action a tool applies to an item; unlike ItemAction, these values are not flags.
 */
namespace MindFusion.Scheduling.Compact
{
  internal enum ItemToolAction
  {
    None,
    Move,
    MoveOnly,
    ResizeStart,
    ResizeEnd
  }
}
