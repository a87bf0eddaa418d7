/*
 * Sends the OpenID access token as a plain-text username token, with user name "BEARER" and the
 * refresh result's access token if there is one, else the login result's. An Authentication
 * element with the text "OpenID" is added to the base XML.
 */
namespace ObteTo.Gdm.OpenID
{
  using IdentityModel.OidcClient;
  using System.Diagnostics;
  using System.Xml;
  using Microsoft.Web.Services3.Security.Tokens;

  [DebuggerStepThrough]
  public class OpenIDUserToken : UsernameToken
  {
    private readonly OpenIDClient _Client;

    /// <summary>
    /// Expiry follows the client.
    /// </summary>
    public override bool IsExpired { get { return _Client.IsExpired; } }

    public override XmlElement GetXml(XmlDocument document)
    {
      var element = base.GetXml(document);
      var elementAuth = element.OwnerDocument.CreateElement("Authentication");
      elementAuth.InnerText = "OpenID";
      element.AppendChild(elementAuth);
      return element;
    }

    public OpenIDUserToken(OpenIDClient client)
      : base("BEARER", client.RefreshResult?.AccessToken ?? client.LoginResult.AccessToken, PasswordOption.SendPlainText)
    {
      _Client = client;
    }
  }
}
