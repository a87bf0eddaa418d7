/*
 * Builds the OpenID Connect client settings for the web service URL. GetConfig sets the shared
 * defaults, derives the identity provider hint and, unless a kind is given, the environment kind,
 * each by matching a pattern loaded from resources. It then picks the client id by application and
 * the authority and client secret by kind. ToString renders every field that is set.
 */
namespace ObteTo.Gdm.OpenID
{
  using ObteTo.Gdm.Core;
  using System;
  using System.Diagnostics;
  using System.Runtime.InteropServices;
  using System.Text.RegularExpressions;
  using IdentityModel.OidcClient;

  /// <summary>
  /// Fields are laid out in declaration order.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  [DebuggerStepThrough]
  public struct OpenIDConfig
  {
    public OpenIDConfigKind Kind;
    public bool AutoLogin;
    public string Authority;
    public string Scope;
    public string ClientId;
    public string ClientSecret;
    public string RedirectUri;
    public string IdpHint;

    /// <summary>
    /// Automatic means the kind is parsed from the URL; any other value is used as passed.
    /// </summary>
    public static OpenIDConfig GetConfig(string url, OpenIDConfigKind kind = OpenIDConfigKind.Automatic)
    {
      // The redirect URI joins the lower-cased starting letters of the acronym and AppName, which
      // is a lower-cased file or process name, so each executable gets its own path.
      var config = new OpenIDConfig
      {
        AutoLogin = true,
        Scope = "openid profile email",
        RedirectUri = "http://localhost/" + AppInfo.Acronym.GetStartingLetters().ToLower() + "/" + ResModule.AppName,
        IdpHint = ParseIdpHint(url),
        Kind = kind == OpenIDConfigKind.Automatic ? ParseConfigKind(url) : kind,
      };
      // http://localhost/gdm/apiv3_gdm_office
      // http://localhost/gcb/apiv3_gcb_desktop
      if(AppInfo.IsGdm)
      {
        config.ClientId = "<gdm-client-id>";
        // Kind is resolved before this switch, but a value with no case here leaves Authority and
        // ClientSecret null; if neither application test is true, ClientId stays null as well.
        switch(config.Kind)
        {
          case OpenIDConfigKind.Development: // Development
            config.Authority = @"https://login.dev.idp.example/auth/realms/dev";
            config.ClientSecret = @"<gdm-dev-client-secret>"; // dev
            break;
          case OpenIDConfigKind.Testing: // Testing
            config.Authority = @"https://login.preprod.idp.example/auth/realms/preprod";
            config.ClientSecret = @"<gdm-preprod-client-secret>"; // preprod
            break;
          case OpenIDConfigKind.Production: // Production
            config.Authority = @"https://login.idp.example/auth/realms/prod";
            config.ClientSecret = @"<gdm-prod-client-secret>";
            break;
        }
      }
      else if (AppInfo.IsGcbRT)
      {
        config.ClientId = "<gcb-client-id>";
        switch (config.Kind)
        {
          case OpenIDConfigKind.Development: // Development
            config.Authority = @"https://login.dev.idp.example/auth/realms/dev";
            config.ClientSecret = @"<gcb-dev-client-secret>"; // dev
            break;
          case OpenIDConfigKind.Testing: // Testing
            config.Authority = @"https://login.preprod.idp.example/auth/realms/preprod";
            config.ClientSecret = @"<gcb-preprod-client-secret>"; // preprod
            break;
          case OpenIDConfigKind.Production: // Production
            config.Authority = @"https://login.idp.example/auth/realms/prod";
            config.ClientSecret = @"<gcb-prod-client-secret>";
            break;
        }
      }
      return config;
    }

    /// <summary>Parse OpenID authentication kind from the URL</summary>
    /// <param name="url">API Version3 web service URL</param>
    /// <returns>Alpha/QA = development, Staging = testing, Beta/DEV/UAT = production</returns>
    public static OpenIDConfigKind ParseConfigKind(string url)
    {
      // Null or empty input falls back to Production, the same default as a failed match.
      if(string.IsNullOrEmpty(url))
        return OpenIDConfigKind.Production;
      if(url.IndexOf("://", StringComparison.Ordinal) == -1)
        url = "http://" + url;
      // The resource pattern must define a group named "kind"; if that group took no part in the
      // match, its Value is empty and the switch falls through to Production.
      var match = Regex.Match(url, ResModule.LoadResString("REGEX_URL_KIND"), RegexOptions.IgnoreCase | RegexOptions.Singleline);
      if(!match.Success)
        return OpenIDConfigKind.Production;
      var value = match.Groups["kind"].Value;
      // The kind is lower-cased before the switch, so a group captured in upper case under IgnoreCase
      // still matches its case.
      switch (value.ToLowerInvariant())
      {
        case "alpha":
        case "qa":
          return OpenIDConfigKind.Development;
        case "staging":
          return OpenIDConfigKind.Testing;
        case "beta":
        case "dev":
        case "uat":
          return OpenIDConfigKind.Production;
      }
      // Any captured value not listed above also yields Production.
      return OpenIDConfigKind.Production;
    }

    /// <summary>Parse identity provider hint from the URL</summary>
    /// <param name="url">API Version3 web service URL</param>
    /// <returns>Hint value or null</returns>
    public static string ParseIdpHint(string url)
    {
      // Unlike ParseConfigKind, whitespace-only input is rejected here too.
      if(string.IsNullOrWhiteSpace(url))
        return null;
      if(url.IndexOf("://", StringComparison.Ordinal) == -1)
        url = "http://" + url;
      var match = Regex.Match(url, ResModule.LoadResString("REGEX_URL_HINT"), RegexOptions.IgnoreCase | RegexOptions.Singleline);
      // A successful match whose "hint" group captured nothing returns an empty string, not null.
      return !match.Success ? null : match.Groups["hint"].Value;
    }

    public override string ToString()
    {
      // Each part ends with CRLF, and a field that is not set adds an empty string, so only set
      // fields get a line; for example, Kind Production with only Authority set gives two lines.
      // The client secret is printed like every other field.
      return new[]
      {
        string.Format("Kind: {0}\r\n", Kind),
        !string.IsNullOrEmpty(Authority) ? "Authority: " + Authority + "\r\n" : string.Empty,
        !string.IsNullOrEmpty(ClientId) ? "ClientId: " + ClientId + "\r\n" : string.Empty,
        !string.IsNullOrEmpty(ClientSecret) ? "ClientSecret: " + ClientSecret + "\r\n" : string.Empty,
        !string.IsNullOrEmpty(Scope) ? "Scope: " + Scope + "\r\n" : string.Empty,
        !string.IsNullOrEmpty(RedirectUri) ? "RedirectUri: " + RedirectUri + "\r\n" : string.Empty,
        !string.IsNullOrEmpty(IdpHint) ? "IdpHint: " + IdpHint + "\r\n" : string.Empty,
      }.Join(string.Empty, StringSplitOptions.RemoveEmptyEntries);
    }
  }
}
