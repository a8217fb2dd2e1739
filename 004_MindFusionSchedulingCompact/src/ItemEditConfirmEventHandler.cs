namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that confirm an in-place edit of an item.
  /// </summary>
  public delegate void ItemEditConfirmEventHandler(object sender, ItemEditConfirmEventArgs e);
}
