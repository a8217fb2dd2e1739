namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Declared in this namespace rather than taken from System.ComponentModel, so callers bracket
  /// bulk setup with BeginInit and EndInit.
  /// </summary>
  public interface ISupportInitialize
  {
    void BeginInit();

    void EndInit();
  }
}
