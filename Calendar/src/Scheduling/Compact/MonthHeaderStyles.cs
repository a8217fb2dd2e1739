/*
 * Month header flags on bits 0, 4, 5 and 8; Unspecified (-1) matches every flag.
 */
using System;

namespace MindFusion.Scheduling.Compact
{
  [Flags]
  public enum MonthHeaderStyles
  {
    Unspecified = -1,
    None = 0,
    Title = 1 << 0,
    MonthButtons = 1 << 4,
    YearButtons = 1 << 5,
    SubheaderPerDay = 1 << 8
  }
}
