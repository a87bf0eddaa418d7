/*
 * Wraps an OpenIDClient as a WSE security token. Expiry, equality, hashing and the XML form all
 * read the client's current access token, so a refreshed client changes them. LoadXml does
 * nothing, so the token can't be rebuilt from XML. The key algorithm is created on first use and
 * cached.
 */
namespace ObteTo.Gdm.OpenID
{
  using IdentityModel.OidcClient;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml;
  using Microsoft.Web.Services3.Security.Cryptography;
  using Microsoft.Web.Services3.Security.Tokens;

  [DebuggerStepThrough]
  public class OpenIDToken : SecurityToken
  {
    private const string TokenType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-openid-token-profile-1.0#OpenIDToken";

    private readonly OpenIDClient _Client;
    private SymmetricKeyAlgorithm _Key;

    /// <summary>
    /// Expiry is read from the client on each access, never stored.
    /// </summary>
    public override bool IsExpired { get { return _Client.IsExpired; } }

    public override bool Equals(SecurityToken token)
    {
      if(token == null || token.GetType() != GetType())
        return false;
      return string.CompareOrdinal(((OpenIDToken)token)._Client.AccessToken, _Client.AccessToken) == 0; // "xxx" != "yyy" - 5 times faster!
    }

    public override int GetHashCode()
    {
      // Matches Equals: tokens with the same access token get the same hash, and a null token
      // hashes to 0.
      return _Client.AccessToken != null ? _Client.AccessToken.GetHashCode() : 0;
    }

    public override XmlElement GetXml(XmlDocument document)
    {
      // The access token is read when the element is written, so the newest token is sent.
      var element = document.CreateElement("wsse", "OpenIDUserToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
      element.InnerText = _Client.AccessToken;
      return element;
    }

    public override void LoadXml(XmlElement element)
    {
    } // ignore

    /// <summary>
    /// Always current, so only IsExpired decides whether the token may be used.
    /// </summary>
    public override bool IsCurrent { get { return true; } }

    public override KeyAlgorithm Key
    {
      // If the manager returns something that is not a SymmetricKeyAlgorithm, the cast gives null,
      // nothing is cached, and creation is tried again on the next read.
      get { return _Key ?? (_Key = SecurityTokenManager.CreateTokenKeyAlgorithm(TokenType, typeof(SymmetricKeyAlgorithm)) as SymmetricKeyAlgorithm); }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    public override bool SupportsDataEncryption { get { return true; } }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    public override bool SupportsDigitalSignature { get { return true; } }

    public OpenIDToken(OpenIDClient client)
      : base(TokenType)
    {
      _Client = client;
    }
  }
}
