namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// An object (a workspace, a data chart, an IDE window) whose state is saved with the user's
  /// workspace and given back to it when the workspace is opened again.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IPersistence
  {
    /// <summary>
    /// Whether the object has a state to save now.
    /// </summary>
    bool Persistable { get; }

    /// <summary>
    /// The state to save; the object reads the same value back in SetPersistenceData.
    /// </summary>
    object GetPersistenceData();

    /// <summary>
    /// Restores the state saved from GetPersistenceData.
    /// </summary>
    void SetPersistenceData(object data);
  }
}
