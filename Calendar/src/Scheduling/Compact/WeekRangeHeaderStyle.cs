/*
 * Week range header flags on bits 0 and 1; Unspecified (-1) matches both of them.
 */
using System;

namespace MindFusion.Scheduling.Compact
{
  [Flags]
  public enum WeekRangeHeaderStyle
  {
    Unspecified = -1,
    None = 0,
    Title = 1 << 0,
    Reference = 1 << 1,
  }
}
