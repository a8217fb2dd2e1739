/*
 * Format choices for minutes; Unspecified is -1 and NoLeadingZero is 0.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum MinuteFormat
  {
    Unspecified = -1,
    NoLeadingZero,
    LeadingZero,
    Colons,
  }
}
