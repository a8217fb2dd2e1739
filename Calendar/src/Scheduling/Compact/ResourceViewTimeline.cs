/*
 * Internal placement of the resource view timeline; Top is 0 and is the default value.
 */
namespace MindFusion.Scheduling.Compact
{
  internal enum ResourceViewTimeline
  {
    Top,
    Middle,
    Bottom
  }
}
