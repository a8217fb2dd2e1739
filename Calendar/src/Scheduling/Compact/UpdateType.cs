/*
 * Carried by SettingsChangedArgs; Rebuild is 0, so it is the default value and None is 4.
 */
namespace MindFusion.Scheduling.Compact
{
  internal enum UpdateType
  {
    Rebuild,
    ForceRebuild,
    Rebound,
    Repaint,
    None
  }
}
