using ObteTo.Gdm.Base;

// In the ObteTo.Gdm namespace, where one caller names it (ObteTo.Gdm.IStoreBase) and where every
// ObteTo.Gdm.* part sees it without a using.
namespace ObteTo.Gdm
{
  /// <summary>
  /// Gives the settings stores of the application: the user's local store (AppStore) and the
  /// server's (ServerStore), either of which may be missing.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IStoreBase
  {
    StoreBase AppStore { get; }
    bool HasAppStore { get; }
    bool HasServerStore { get; }
    StoreBase ServerStore { get; }
  }

  /// <summary>
  /// An object that reads and writes its settings through stores handed to it by its host.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IStoreContext
  {
    bool HasStore { get; }
    IStoreBase Store { get; set; }
  }
}
