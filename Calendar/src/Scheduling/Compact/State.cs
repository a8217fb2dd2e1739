/*
 * Enabled or disabled, with -1 for Unspecified; Disabled is 0 and is the default value.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum State
  {
    Unspecified = -1,
    Disabled,
    Enabled
  }
}
