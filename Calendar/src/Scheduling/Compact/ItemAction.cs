/*
 * Bitwise flags for the changes allowed on an item.
 */
using System;

namespace MindFusion.Scheduling.Compact
{
  [Flags]
  public enum ItemAction
  {
    /// <summary>
    /// -1 has every bit set, so a flag test such as (value &amp; Move) is true for Unspecified.
    /// </summary>
    Unspecified = -1,
    None = 0,
    ResizeStart = 1 << 0,
    ResizeEnd = 1 << 1,
    Move = 1 << 2
  }
}
