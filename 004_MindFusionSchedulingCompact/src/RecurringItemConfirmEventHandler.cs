namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that confirm an operation on a recurring item.
  /// </summary>
  public delegate void RecurringItemConfirmEventHandler(object sender, RecurringItemConfirmEventArgs e);
}
