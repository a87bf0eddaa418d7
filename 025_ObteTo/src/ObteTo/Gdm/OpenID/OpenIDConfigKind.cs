namespace ObteTo.Gdm.OpenID
{
  /// <summary>
  /// Which identity provider realm an <see cref="OpenIDConfig"/> signs in to. Automatic reads the
  /// kind from the service address (see <see cref="OpenIDConfig.ParseConfigKind"/>); UserToken is
  /// asked for by the API's own sign-in and leaves the realm unset.
  /// </summary>
  public enum OpenIDConfigKind
  {
    Automatic,
    Development,
    Testing,
    Production,
    UserToken
  }
}
