namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for general item events carrying ItemEventArgs.
  /// </summary>
  public delegate void ItemEventHandler(
    object sender,
    ItemEventArgs e);
}
