namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for item selection events.
  /// </summary>
  public delegate void ItemSelectionEventHandler(object sender, ItemSelectionEventArgs e);
}
