/*
 * Holds one member, WhoCares, whose value is 0, so it is also the default value.
 */
namespace MindFusion.Scheduling.Compact
{
  internal enum RightToLeft
  {
    WhoCares,
  }
}
