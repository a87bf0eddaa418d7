namespace ObteTo.Gdm.OpenID
{
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// The host of an <see cref="OpenIDClient"/> (the IDE): owns the sign-in window, runs calls on
  /// its UI thread and hears of sign-in, token refresh and sign-out.
  /// </summary>
  public interface IOpenIDSyncProvider : ISynchronizeInvoke
  {
    IWin32Window GetOwner();
    void OnLogin(OpenIDClient client);
    void OnRefresh();
    void OnLogout();
  }
}
