/*
 * Ways of setting a resource's length; Exact is 0, so it is the default value.
 */
namespace MindFusion.Scheduling.Compact
{
  public enum ResourceLengthMethod
  {
    Unspecified = -1,
    Exact,
    MinimumFixed,
    MinimumAuto
  }
}
