namespace MindFusion.Scheduling.Compact
{
  /// <summary>
  /// Handler raised when settings change.
  /// </summary>
  internal delegate void SettingsEventHandler(object sender, SettingsChangedArgs e);

  /// <summary>
  /// Tells what kind of update a settings change needs and which cells it concerns.
  /// </summary>
  internal class SettingsChangedArgs : System.EventArgs
  {
    private UpdateType _updateType;
    private CellTypes _cellTypes;

    public SettingsChangedArgs(UpdateType updateType, CellTypes cellTypes)
    {
      _updateType = updateType;
      _cellTypes = cellTypes;
    }

    public UpdateType UpdateType
    {
      get { return _updateType; }
    }

    public CellTypes CellTypes
    {
      get { return _cellTypes; }
    }
  }
}
