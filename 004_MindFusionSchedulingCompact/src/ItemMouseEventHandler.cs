namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for mouse events that land on an item.
  /// </summary>
  public delegate void ItemMouseEventHandler(object sender, ItemMouseEventArgs e);
}
