/*
 * A side or no side; Unspecified is -1, and None, Left, Top, Right and Bottom run from 0 to 4.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum Position
  {
    Unspecified = -1,
    None,
    Left,
    Top,
    Right,
    Bottom
  }
}
