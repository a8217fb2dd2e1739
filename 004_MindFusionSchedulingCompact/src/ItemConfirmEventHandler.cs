namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that let a subscriber confirm or refuse an item operation.
  /// </summary>
  public delegate void ItemConfirmEventHandler(object sender, ItemConfirmEventArgs e);
}
