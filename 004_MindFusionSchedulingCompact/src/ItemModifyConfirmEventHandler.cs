namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler raised to confirm a modification before it is applied.
  /// </summary>
  public delegate void ItemModifyConfirmEventHandler(object sender, ItemModifyConfirmEventArgs e);
}
