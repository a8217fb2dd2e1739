namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler raised when settings change.
  /// </summary>
  internal delegate void SettingsEventHandler(object sender, SettingsChangedArgs e);
}
