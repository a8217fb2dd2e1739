namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler for events that carry a resource together with a date.
  /// </summary>
  public delegate void ResourceDateEventHandler(object sender, ResourceDateEventArgs e);
}
