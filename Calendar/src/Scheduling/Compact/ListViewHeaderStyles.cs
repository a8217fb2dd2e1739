/*
 * Header flags for the list view, whose values can be combined bitwise.
 */
using System;

namespace MindFusion.Scheduling.Compact
{
  [Flags]
  public enum ListViewHeaderStyles
  {
    Unspecified = -1,
    None = 0,
    Title = 1 << 0,
    /// <summary>
    /// Covers bits 4 to 7 (16+32+64+128 = 240), so a full match needs all four bits set.
    /// </summary>
    SubheaderPerCell = 1 << 4 | 1 << 5 | 1 << 6 | 1 << 7,
    Subheader = 1 << 8
  }
}
