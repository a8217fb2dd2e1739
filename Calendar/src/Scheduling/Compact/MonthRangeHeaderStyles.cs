/*
 * Month range header flags; Buttons covers bits 4 to 7, giving the value 240.
 */
using System;

namespace MindFusion.Scheduling.Compact
{
  [Flags]
  public enum MonthRangeHeaderStyles
  {
    Unspecified = -1,
    None = 0,
    Title = 1 << 0,
    Buttons = 1 << 4 | 1 << 5 | 1 << 6 | 1 << 7
  }
}
