namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler raised after an item has been modified.
  /// </summary>
  public delegate void ItemModifiedEventHandler(object sender, ItemModifiedEventArgs e);
}
