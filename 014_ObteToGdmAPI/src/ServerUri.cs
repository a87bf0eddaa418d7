/*
 * Describes one server endpoint as a parsable URI string plus cached knowledge about that server,
 * and wraps it with registry storage, reachability probes and service path resolution. Connection
 * settings live in private fields: GetUri writes them into the base class's fragments and query
 * parameters, and SetUri parses a string back through the property setters. Clone, Merge, CopyFrom
 * and FromXml all depend on this round trip. Version, login id, host name and HTTP headers are
 * fetched or derived lazily and cached, and the setters for server, port, proxy, user and
 * authentication options clear those caches when the value really changes. Lookup errors are
 * recorded in Exception, which rethrows unless the SuppressExceptions option is set, and a
 * read-only flag makes most setters and SetUri silently do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Microsoft.Web.Services3.Security.Tokens;
using Microsoft.Win32;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Exposes the class to COM only through the _ServerUri interface, because
  /// ClassInterfaceType.None suppresses the generated class interface. Most public setters and
  /// SetUri return without effect when base.IsReadOnly is set. The protected internal Reset helpers
  /// and the cache setters ignore that flag.
  /// </summary>
  [Serializable]
  [DataContract( Name = "ServerUri" )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComDefaultInterface( typeof( _ServerUri ) )]
  [Guid( "D91A9767-C74B-49db-B093-4F8852495892" )]
  public class ServerUri : UriBase, IEntity<ServerUri>, IReadOnlyEntity<ServerUri>, ICloneable<ServerUri>, ICopyable<ServerUri>, IReplicable, _ServerUri
  {
    private string _Name;
    private string _Server;
    private Int32 _Port;
    private string _Service;
    private string _Context;
    private Int32 _Timeout;
    private string _ProxyServer;
    private Int32 _ProxyPort;
    private string _Username;
    /// <summary>
    /// Holds whatever the Password setter produced through Encrypt, or the raw text given to
    /// SetUser or SetPassword. GetUri writes this stored form into the URI, and CreateUsernameToken
    /// reads this field rather than the decrypted Password property.
    /// </summary>
    private string _Password;
    private ServerOption _Options;
    /// <summary>
    /// Raw version text reported by the server. Null or empty means not yet fetched, and
    /// InitializeVersion fills it on demand.
    /// </summary>
    private string _Version;
    /// <summary>
    /// Parsed form of _Version, built lazily by VersionInfo and cleared together with it.
    /// </summary>
    private System.Version _VersionInfo;
    /// <summary>
    /// Cached build date. default(DateTime) equals DateTime.MinValue, which BuildDate treats as not
    /// yet computed.
    /// </summary>
    private DateTime _BuildDate;
    private string _LoginId;
    private string _HostName;
    private string _ClientName;
    private string _ClientVersion;
    private string _Color;
    /// <summary>
    /// Last recorded error. Methods clear it on entry and set it on failure, usually through the
    /// Exception property, which may rethrow.
    /// </summary>
    private ExceptionEventArgs _Exception;
    private OnSecurityToken _SecurityTokenProvider;
    private OnSecurityTokenAsync _SecurityTokenProviderAsync;
    /// <summary>
    /// Cached response headers from a HEAD request to the server URL. Null means not fetched, and
    /// the cache is dropped when Server or Port really changes.
    /// </summary>
    private System.Collections.Specialized.NameValueCollection _Headers;

    /// <summary>
    /// Shared by all instances and built once, on first use, from a resource pattern; see
    /// VersionParser.
    /// </summary>
    private static Regex _VersionParser;

    /// <summary>
    /// Builds an instance holding the defaults from Reset: name Local, host localhost, port 80,
    /// timeout 100000 and no options. Every other constructor chains here first, so parsing always
    /// starts from these defaults, and any URI parameter that is absent keeps its default.
    /// </summary>
    public ServerUri() : base( "http", 34, new string[ 2 ] )
    {
      Reset();
    }

    public ServerUri( string uri ) : this()
    {
      SetUri( uri );
    }

    public ServerUri( string uri, ServerOption options ) : this()
    {
      SetUri( uri, options );
    }

    public ServerUri( string uri, OnSecurityToken securityTokenProvider, OnSecurityTokenAsync securityTokenProviderAsync ) : this()
    {
      SetUri( uri, securityTokenProvider, securityTokenProviderAsync );
    }

    public ServerUri( string uri, OnSecurityToken securityTokenProvider, OnSecurityTokenAsync securityTokenProviderAsync, ServerOption options ) : this()
    {
      SetUri( uri, securityTokenProvider, securityTokenProviderAsync, options );
    }

    public ServerUri( string server, Int32 port ) : this()
    {
      SetUri( server, port );
    }

    public ServerUri( string server, Int32 port, ServerOption options ) : this()
    {
      SetUri( server, port, options );
    }

    public ServerUri( string server, Int32 port, Int32 timeout ) : this()
    {
      SetUri( server, port, timeout );
    }

    public ServerUri( string server, Int32 port, Int32 timeout, ServerOption options ) : this()
    {
      SetUri( server, port, timeout, options );
    }

    /// <summary>
    /// Parses first and sets the read-only flag only afterwards, because SetUri and the property
    /// setters do nothing once the flag is set.
    /// </summary>
    public ServerUri( string uri, Boolean readOnly ) : this()
    {
      SetUri( uri );
      base.IsReadOnly = readOnly;
    }

    /// <summary>
    /// Deserializes into a temporary instance and re-parses its URI string, so only the state that
    /// GetUri writes is adopted. Login id, version, headers and token providers of the serialized
    /// object are not carried over.
    /// </summary>
    public override void FromXml( string xml )
    {
      SetUri( ( (ServerUri)BaseGlobals.ConvertFromXml( xml, typeof( ServerUri ) ) ).GetUri() );
    }

    public override string ToXml()
    {
      return BaseGlobals.ConvertToXml( this, typeof( ServerUri ) );
    }

    public override string ToJson()
    {
      return BaseGlobals.ConvertToJson( this, typeof( ServerUri ) );
    }

    /// <summary>
    /// Same round trip as FromXml, starting from JSON.
    /// </summary>
    public override void FromJson( string json )
    {
      SetUri( ( (ServerUri)BaseGlobals.ConvertFromJson( json, typeof( ServerUri ) ) ).GetUri() );
    }

    public ServerUri Clone()
    {
      return Clone( ServerCloneOption.None );
    }

    /// <summary>
    /// Builds the copy by parsing this instance's full URI, which carries name, credentials,
    /// context, timeout, proxy, client, options and color. The cached login id, host name, version
    /// string and header collection are not part of the URI, so the initializer copies them from
    /// the fields. The header collection is shared by reference, not duplicated.
    /// </summary>
    public ServerUri Clone( ServerCloneOption options )
    {
      var cloneUri = new ServerUri( GetUri() )
      {
        LoginId = _LoginId,
                             HostName = _HostName,
                             Version = _Version,
                             Headers = _Headers
      };

      // Each Skip flag clears one group on the fully built copy, so flags combine freely. For
      // example, SkipUser | SkipProxy yields a copy with no credentials and no proxy but the same
      // server, service and options.
      if( options.HasFlag( ServerCloneOption.SkipProxy ) )
      {
        cloneUri.ResetProxyInfo();
      }

      if( options.HasFlag( ServerCloneOption.SkipUser ) )
      {
        cloneUri.ResetUserInfo();
      }

      if( options.HasFlag( ServerCloneOption.SkipClient ) )
      {
        cloneUri.ResetClientInfo();
      }

      if( options.HasFlag( ServerCloneOption.SkipLogin ) )
      {
        cloneUri.ResetLoginInfo();
      }

      if( options.HasFlag( ServerCloneOption.SkipVersion ) )
      {
        cloneUri.ResetVersionInfo();
      }

      if( options.HasFlag( ServerCloneOption.SkipHeaders ) )
      {
        cloneUri.ResetHeaderInfo();
      }

      // Token providers are copied last and bypass the URI round trip, so the copy holds the same
      // delegate instances as this object.
      cloneUri.SetSecurityTokenProvider( _SecurityTokenProvider );
      cloneUri.SetSecurityTokenProviderAsync( _SecurityTokenProviderAsync );

      return cloneUri;
    }

    /// <summary>
    /// Re-parses the source URI into this instance, then takes the cached login id, host name,
    /// headers and version only where the source has them. Where the source lacks a value, this
    /// instance keeps whatever it holds after SetUri. Reading uri.Version here makes no server
    /// call, because HasVersion guarantees the string is set, but it does clear the source's
    /// recorded exception.
    /// </summary>
    public virtual void CopyFrom( ServerUri uri )
    {
      SetUri( uri.GetUri() );

      if( uri.HasLoginId )
      {
        _LoginId = uri.LoginId;
      }

      if( uri.HasHostName )
      {
        _HostName = uri.HostName;
      }

      if( uri.HasHeaders )
      {
        _Headers = uri.Headers;
      }

      if( uri.HasVersion )
      {
        _Version = uri.Version;
        _VersionInfo = uri.VersionInfo;
      }

      SetSecurityTokenProvider( uri.SecurityTokenProvider );
      SetSecurityTokenProviderAsync( uri.SecurityTokenProviderAsync );
    }

    /// <summary>
    /// Overwrites the target unconditionally, including with null caches, unlike CopyFrom, which
    /// copies only what is present.
    /// </summary>
    public virtual void CopyTo( ServerUri uri )
    {
      uri.SetUri( GetUri() );

      uri.LoginId = _LoginId;
      uri.HostName = _HostName;
      uri.Version = _Version;
      // Must follow the Version assignment, because the Version setter clears VersionInfo on the
      // target.
      uri.VersionInfo = _VersionInfo;
      uri.Headers = _Headers;

      uri.SetSecurityTokenProvider( _SecurityTokenProvider );
      uri.SetSecurityTokenProviderAsync( _SecurityTokenProviderAsync );
    }

    /// <summary>
    /// The NewInstance overloads clone and then change one setting through its property setter. New
    /// credentials therefore also clear the copy's cached version and login id when they differ
    /// from the cloned values.
    /// </summary>
    public ServerUri NewInstance()
    {
      return Clone();
    }

    public ServerUri NewInstance( int timeout )
    {
      ServerUri newUri = Clone();
      newUri.Timeout = timeout;
      return newUri;
    }

    public ServerUri NewInstance( string username, string password )
    {
      ServerUri newUri = Clone();
      newUri.Username = username;
      newUri.Password = password;
      return newUri;
    }

    public ServerUri NewInstance( ServerOption options )
    {
      ServerUri newUri = Clone();
      newUri.Options = options;
      return newUri;
    }

    /// <summary>
    /// Defaults to ServerMergeOption.Server, which takes only the other URI's scheme and host.
    /// </summary>
    public ServerUri Merge( string uri )
    {
      return Merge( uri: uri, options: ServerMergeOption.Server );
    }

    public ServerUri Merge( string uri, ServerMergeOption options )
    {
      return Merge( uri: new ServerUri( uri ), options: options );
    }

    public ServerUri Merge( ServerUri uri )
    {
      return Merge( uri: uri, options: ServerMergeOption.Server );
    }

    /// <summary>
    /// Works on a clone and copies from uri only the groups named in options; this instance's
    /// fields stay as they are. When the value differs, the Server and Port setters on the clone
    /// clear login id, host name, version and headers. Merging a different host therefore drops
    /// those caches unless the ServerAndPort block below restores them.
    /// </summary>
    public ServerUri Merge( ServerUri uri, ServerMergeOption options )
    {
      ServerUri mergedUri = Clone();

      if( options.HasFlag( ServerMergeOption.Server ) )
      {
        mergedUri.SslEnabled = uri.SslEnabled;
        mergedUri.Server = uri.Server;
      }

      if( options.HasFlag( ServerMergeOption.Port ) )
      {
        mergedUri.Port = uri.Port;
      }

      if( options.HasFlag( ServerMergeOption.Service ) )
      {
        mergedUri.Service = uri.Service;
      }

      if( options.HasFlag( ServerMergeOption.Proxy ) )
      {
        mergedUri.ProxyServer = uri.ProxyServer;
        mergedUri.ProxyPort = uri.ProxyPort;
      }

      if( options.HasFlag( ServerMergeOption.User ) )
      {
        mergedUri.Username = uri.Username;
        mergedUri.Password = uri.Password;
      }

      if( options.HasFlag( ServerMergeOption.Client ) )
      {
        mergedUri.ClientName = uri.ClientName;
        mergedUri.ClientVersion = uri.ClientVersion;
      }

      if( options.HasFlag( ServerMergeOption.Options ) )
      {
        mergedUri.Options = uri.Options;
        mergedUri.Color = uri.Color;
      }

      if( options.HasFlag( ServerMergeOption.Context ) )
      {
        mergedUri.Context = uri.Context;
      }

      // Requires every bit of ServerAndPort, not just one. When both host and port come from uri,
      // its login id and host name are adopted if present, and the version is cleared so it is
      // fetched again for the new endpoint.
      if( ( options & ServerMergeOption.ServerAndPort ) == ServerMergeOption.ServerAndPort )
      {
        if( uri.HasLoginId )
        {
          mergedUri.LoginId = uri.LoginId;
        }

        if( uri.HasHostName )
        {
          mergedUri.HostName = uri.HostName;
        }

        mergedUri.ResetVersionInfo();
      }

      // Headers are adopted only when uri has already fetched them and both objects point at the
      // same scheme, host and port, ignoring case. The comparison uses this instance's original
      // URL, not the merged one.
      if( string.Compare( GetServerUrl(), uri.GetServerUrl(), StringComparison.OrdinalIgnoreCase ) == 0 && uri.HasHeaders )
      {
        mergedUri.Headers = uri.Headers;
      }

      return mergedUri;
    }

    /// <summary>
    /// Reading this may contact the server: VersionInfo parses Version, which triggers
    /// InitializeVersion when no version is cached. If the lookup fails, the comparison is made
    /// against version 0.0.
    /// </summary>
    public Boolean Is5X
    {
      get
      {
        return VersionInfo.IsGreaterThanEqualTo( "5.0.0" );
      }
    }

    /// <summary>
    /// Same lazy version lookup as Is5X, with a lower threshold.
    /// </summary>
    public Boolean SupportsAgreements
    {
      get
      {
        return VersionInfo.IsGreaterThanEqualTo( "4.4.9" );
      }
    }

    /// <summary>
    /// Reading any header fetches the whole header set on first use through Headers. The
    /// NameValueCollection indexer returns null for a missing name.
    /// </summary>
    public string GetHeader( string name )
    {
      return Headers[ name ];
    }

    protected internal Boolean HasHeaders
    {
      get
      {
        return _Headers != null;
      }
    }

    /// <summary>
    /// Fetched once with a HEAD request. GetServerHeaders never returns null, so even a failed
    /// request caches an empty collection, and later reads do not retry until ResetHeaderInfo runs.
    /// HasHeaders tests the field without triggering the request.
    /// </summary>
    protected internal System.Collections.Specialized.NameValueCollection Headers
    {
      get
      {
        return _Headers ?? ( _Headers = this.GetServerHeaders() );
      }
      set
      {
        _Headers = value;
      }
    }

    public Boolean HasVersion
    {
      get
      {
        return !string.IsNullOrWhiteSpace( _Version );
      }
    }

    [XmlIgnore]
    public string Version
    {
      get
      {
        InitializeVersion();
        return _Version;
      }
      // Clears the parsed version and the build date before storing the new text, so both are
      // derived again from it.
      protected internal set
      {
        ResetVersionInfo();
        _Version = value;
      }
    }

    /// <summary>
    /// Parsed lazily from Version, which may fetch it from the server. A missing or unparsable
    /// version yields 0.0, and that value stays cached, so this getter does not retry the server.
    /// </summary>
    [XmlIgnore]
    public Version VersionInfo
    {
      get
      {
        return _VersionInfo ?? ( _VersionInfo = GetBuildVersion( Version ) );
      }
      protected internal set { _VersionInfo = value; }
    }

    /// <summary>
    /// Returns the parsed version in Version.ToString form, for example 0.0 when nothing could be
    /// read.
    /// </summary>
    public string BuildVersion
    {
      get
      {
        return VersionInfo.ToString();
      }
    }

    [XmlIgnore]
    public string ShortBuildVersion
    {
      get
      {
        var regex = new Regex( pattern: @"^(\d+\.)?(\d+)?(\*|\.\d+)$", options: RegexOptions.Compiled );

        Match match = regex.Match( BuildVersion );
        return match.Success ? match.Groups[ 1 ].Value + match.Groups[ 2 ].Value : BuildVersion;
      }
    }

    /// <summary>
    /// A version string with no recognizable date leaves the value at MinValue, so every later read
    /// parses again. IsMinOrMax treats MaxValue the same way.
    /// </summary>
    public DateTime BuildDate
    {
      get
      {
        if( _BuildDate.IsMinOrMax() )
        {
          _BuildDate = GetBuildDate( Version );
        }

        return _BuildDate;
      }
    }

    /// <summary>
    /// Clears the recorded exception, then asks the server for its build version unless one is
    /// already cached. A failure stores an empty string, which the null-or-empty check treats as
    /// missing, so the next call tries the server again. The assignment to Exception rethrows when
    /// SuppressExceptions is off.
    /// </summary>
    protected internal void InitializeVersion()
    {
      ClearException();

      if( !String.IsNullOrEmpty( _Version ) )
      {
        return;
      }

      try
      {
        _Version = new ServerAdminActionsService( this ).GetBuildVersion();
      }
      catch( Exception exception )
      {
        _Version = String.Empty;
        Exception = new ExceptionEventArgs( exception );
      }
    }

    /// <summary>
    /// Walks every match of the shared version pattern and returns from the first match whose
    /// build_version, component_version or version group is non-empty, checked in that order within
    /// each match. If a group's text is not a valid version, the Version constructor throws, the
    /// loop ends and 0.0 is returned. Empty input and no match also give 0.0.
    /// </summary>
    public static Version GetBuildVersion( string version )
    {
      if( string.IsNullOrEmpty( version ) )
      {
        return new Version();
      }

      try
      {
        for( Match match = VersionParser.Match( version ); match.Success; match = match.NextMatch() )
        {
          if( match.Groups[ @"build_version" ].Value.Length > 0 )
          {
            return new Version( match.Groups[ @"build_version" ].Value );
          }

          if( match.Groups[ @"component_version" ].Value.Length > 0 )
          {
            return new Version( match.Groups[ @"component_version" ].Value );
          }

          if( match.Groups[ @"version" ].Value.Length > 0 )
          {
            return new Version( match.Groups[ @"version" ].Value );
          }
        }
      }
      catch {}

      return new Version();
    }

    /// <summary>
    /// Same walk as GetBuildVersion, but looks only at the build_date group and parses it with
    /// CoreGlobals.ParseDateTime. Empty input, a missing group or any failure yields
    /// DateTime.MinValue.
    /// </summary>
    public static DateTime GetBuildDate( string version )
    {
      if( string.IsNullOrEmpty( version ) )
      {
        return DateTime.MinValue;
      }

      try
      {
        for( Match match = VersionParser.Match( version ); match.Success; match = match.NextMatch() )
        {
          if( match.Groups[ @"build_date" ].Value.Length > 0 )
          {
            return CoreGlobals.ParseDateTime( match.Groups[ @"build_date" ].Value );
          }
        }
      }
      catch {}

      return DateTime.MinValue;
    }

    /// <summary>
    /// The pattern text comes from the resource table, not from code. Singleline lets . also match
    /// line breaks, and IgnoreCase relaxes letter case.
    /// </summary>
    private static Regex VersionParser
    {
      get
      {
        return _VersionParser ?? ( _VersionParser = new Regex( ResModule.LoadResString( "REGEX_VERSION" ), RegexOptions.IgnoreCase | RegexOptions.Singleline ) );
      }
    }

    public virtual Boolean HasException
    {
      get
      {
        return _Exception != null;
      }
    }

    public virtual void ClearException()
    {
      _Exception = null;
    }

    /// <summary>
    /// Assigning a non-null value throws it at once unless SuppressExceptions is set, so with
    /// default options it throws. GetSecurityToken and GetSecurityTokenAsync write the field
    /// directly, so their failures are recorded but never thrown.
    /// </summary>
    [XmlIgnore]
    public virtual ExceptionEventArgs Exception
    {
      get
      {
        return _Exception;
      }
      protected internal set
      {
        _Exception = value;

        if( _Exception != null && RaiseExceptions )
        {
          throw _Exception;
        }
      }
    }

    /// <summary>
    /// The value is in milliseconds, matching HttpWebRequest.Timeout, which receives Timeout
    /// directly in the status and header checks.
    /// </summary>
    public static Int32 DefaultTimeout
    {
      get
      {
        return DEF_TIMEOUT;
      }
    }

    /// <summary>
    /// Converts seconds to milliseconds: 30 gives 30000. Inputs above 2147483 seconds overflow
    /// Int32.
    /// </summary>
    public static Int32 GetTimeout( Int32 seconds )
    {
      return seconds * 1000;
    }

    /// <summary>
    /// Resolves the host through DNS and prefers an IPv4 address, falling back to the first address
    /// of any family. An empty result or a lookup error goes to Exception and the method returns
    /// null, unless the setter rethrows.
    /// </summary>
    public string GetServerIPAddress()
    {
      ClearException();

      try
      {
        IPAddress[] addresses = Dns.GetHostAddresses( _Server );

        IPAddress address = Array.Find( array: addresses, match: p => p.AddressFamily == AddressFamily.InterNetwork ) ?? addresses[ 0 ];

        return address?.ToString();
      }
      catch( Exception exception )
      {
        Exception = new ExceptionEventArgs( exception );
      }

      return null;
    }

    /// <summary>
    /// Uses DNS to get the canonical host name for Server. Errors behave as in GetServerIPAddress.
    /// </summary>
    public string GetServerName()
    {
      ClearException();

      try
      {
        return Dns.GetHostEntry( _Server ).HostName;
      }
      catch( Exception exception )
      {
        Exception = new ExceptionEventArgs( exception );
      }

      return null;
    }

    /// <summary>
    /// This and the other plain string setters silently ignore writes on a read-only instance. No
    /// caches depend on these values.
    /// </summary>
    [XmlIgnore]
    public string ClientName
    {
      get
      {
        return _ClientName;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _ClientName = value;
        }
      }
    }

    [XmlIgnore]
    public string ClientVersion
    {
      get
      {
        return _ClientVersion;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _ClientVersion = value;
        }
      }
    }

    [XmlIgnore]
    public string Color
    {
      get
      {
        return _Color;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _Color = value;
        }
      }
    }

    [XmlIgnore]
    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _Name = value;
        }
      }
    }

    [XmlIgnore]
    public string Server
    {
      get
      {
        return _Server;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // Only a real change away from a non-empty host clears cached headers, version and login.
        // The first assignment and a change of letter case keep them.
        if( !string.IsNullOrEmpty( _Server ) && string.Compare( _Server, value, StringComparison.OrdinalIgnoreCase ) != 0 )
        {
          ResetHeaderInfo();
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _Server = value;
      }
    }

    [XmlIgnore]
    public Int32 Port
    {
      get
      {
        return _Port;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // The first assignment, while _Port is still 0, keeps the caches. Later changes clear
        // headers, version and login, just like Server.
        if( _Port > 0 && _Port != value )
        {
          ResetHeaderInfo();
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _Port = value;
      }
    }

    [XmlIgnore]
    public string Service
    {
      get
      {
        return _Service;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _Service = value;
        }
      }
    }

    /// <summary>
    /// Context is also read by ResolveService, the service probe in CheckServerStatus and
    /// GetWebSocketUrl as the service context path.
    /// </summary>
    [XmlIgnore]
    public string Context
    {
      get
      {
        return _Context;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _Context = value;
        }
      }
    }

    [XmlIgnore]
    public Int32 Timeout
    {
      get
      {
        return _Timeout;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          _Timeout = value;
        }
      }
    }

    [XmlIgnore]
    public string ProxyServer
    {
      get
      {
        return _ProxyServer;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // Changing the proxy clears version and login but keeps the cached headers.
        if( !String.IsNullOrEmpty( _ProxyServer ) && _ProxyServer.Length > 0 && string.Compare( _ProxyServer, value, StringComparison.OrdinalIgnoreCase ) != 0 )
        {
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _ProxyServer = value;
      }
    }

    [XmlIgnore]
    public Int32 ProxyPort
    {
      get
      {
        return _ProxyPort;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        if( _ProxyPort > 0 && _ProxyPort != value )
        {
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _ProxyPort = value;
      }
    }

    [XmlIgnore]
    public string Username
    {
      get
      {
        return _Username;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // The comparison ignores case, so changing only the letter case of the user name keeps the
        // cached version and login id.
        if( !string.IsNullOrEmpty( _Username ) && string.Compare( _Username, value, StringComparison.OrdinalIgnoreCase ) != 0 )
        {
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _Username = value;
      }
    }

    [XmlIgnore]
    public string Password
    {
      get
      {
        // The field always holds the stored form; only this getter decrypts it.
        return Decrypt( _Password );
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        if( !string.IsNullOrEmpty( _Password ) && string.Compare( _Password, value, StringComparison.OrdinalIgnoreCase ) != 0 )
        {
          ResetVersionInfo();
          ResetLoginInfo();
        }

        _Password = Encrypt( value );
      }
    }

    [XmlIgnore]
    public ServerOption Options
    {
      get
      {
        return _Options;
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // The UseWindowsAuthentication flag is folded into the authentication method bits before
        // the comparison, so setting it counts as choosing Windows authentication.
        if( value.HasFlag( ServerOption.UseWindowsAuthentication ) )
        {
          value = value.SetAuthenticationMethod( AuthenticationMethod.Windows );
        }

        // Compares the new method, proxy bypass and impersonation level with the current ones. The
        // current method comes from the AuthenticationMethod property, which may be derived from
        // credentials rather than from stored bits.
        if( value.GetAuthenticationMethod() != AuthenticationMethod ||
            value.HasFlag( ServerOption.BypassDefaultProxy ) != BypassDefaultProxy ||
            value.GetImpersonationLevel() != ImpersonationLevel )
        {
          ResetVersionInfo();
          ResetLoginInfo();
        }

        // ApplyPolicies or AutoSyncPolicies always brings UsePolicies with it, so UsePolicies is
        // never off while either of them is on.
        if( value.HasFlag( ServerOption.ApplyPolicies ) || value.HasFlag( ServerOption.AutoSyncPolicies ) )
        {
          value |= ServerOption.UsePolicies;
        }

        _Options = value;
      }
    }

    /// <summary>
    /// Each single-flag property below rewrites the whole value through Options, so that setter's
    /// implication and reset rules apply to single-flag changes too.
    /// </summary>
    [XmlIgnore]
    public Boolean EarlyBinding
    {
      get
      {
        return _Options.HasFlag( ServerOption.EarlyBinding );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.EarlyBinding : (Int32)_Options & ~(Int32)ServerOption.EarlyBinding );
        }
      }
    }

    /// <summary>
    /// Inverse of SuppressExceptions. Options None leaves this true, so failures assigned to
    /// Exception are thrown by default.
    /// </summary>
    public Boolean RaiseExceptions
    {
      get
      {
        return !SuppressExceptions;
      }
    }

    [XmlIgnore]
    public Boolean SuppressExceptions
    {
      get
      {
        return _Options.HasFlag( ServerOption.SuppressExceptions );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.SuppressExceptions : (Int32)_Options & ~(Int32)ServerOption.SuppressExceptions );
        }
      }
    }

    [XmlIgnore]
    public Boolean EnforceValidations
    {
      get
      {
        return _Options.HasFlag( ServerOption.EnforceValidations );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.EnforceValidations : (Int32)_Options & ~(Int32)ServerOption.EnforceValidations );
        }
      }
    }

    [XmlIgnore]
    public Boolean EnforceRelations
    {
      get
      {
        return _Options.HasFlag( ServerOption.EnforceRelations );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.EnforceRelations : (Int32)_Options & ~(Int32)ServerOption.EnforceRelations );
        }
      }
    }

    [XmlIgnore]
    public Boolean EnforceRanking
    {
      get
      {
        return _Options.HasFlag( ServerOption.EnforceRanking );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.EnforceRanking : (Int32)_Options & ~(Int32)ServerOption.EnforceRanking );
        }
      }
    }

    [XmlIgnore]
    public Boolean EnableDecompression
    {
      get
      {
        return _Options.HasFlag( ServerOption.EnableDecompression );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.EnableDecompression : (Int32)_Options & ~(Int32)ServerOption.EnableDecompression );
        }
      }
    }

    /// <summary>
    /// Stored inside the option bits. A change resets version and login id through the Options
    /// setter.
    /// </summary>
    [XmlIgnore]
    public ImpersonationLevel ImpersonationLevel
    {
      get
      {
        return _Options.GetImpersonationLevel();
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = Options.SetImpersonationLevel( value );
        }
      }
    }

    /// <summary>
    /// Also steers proxy choice in GetServerState and GetServerHeaders. With no explicit proxy,
    /// true sends requests through an empty WebProxy instead of the default system proxy.
    /// </summary>
    [XmlIgnore]
    public Boolean BypassDefaultProxy
    {
      get
      {
        return _Options.HasFlag( ServerOption.BypassDefaultProxy );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.BypassDefaultProxy : (Int32)_Options & ~(Int32)ServerOption.BypassDefaultProxy );
        }
      }
    }

    [XmlIgnore]
    public Boolean PreAuthenticate
    {
      get
      {
        return _Options.HasFlag( ServerOption.PreAuthenticate );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.PreAuthenticate : (Int32)_Options & ~(Int32)ServerOption.PreAuthenticate );
        }
      }
    }

    [XmlIgnore]
    public Boolean AllowAutoRedirect
    {
      get
      {
        return _Options.HasFlag( ServerOption.AllowAutoRedirect );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.AllowAutoRedirect : (Int32)_Options & ~(Int32)ServerOption.AllowAutoRedirect );
        }
      }
    }

    [XmlIgnore]
    public Boolean AutoSyncCalendars
    {
      get
      {
        return _Options.HasFlag( ServerOption.AutoSyncCalendars );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.AutoSyncCalendars : (Int32)_Options & ~(Int32)ServerOption.AutoSyncCalendars );
        }
      }
    }

    [XmlIgnore]
    public Boolean AutoSyncFunctions
    {
      get
      {
        return _Options.HasFlag( ServerOption.AutoSyncFunctions );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.AutoSyncFunctions : (Int32)_Options & ~(Int32)ServerOption.AutoSyncFunctions );
        }
      }
    }

    [XmlIgnore]
    public Boolean AutoSyncPolicies
    {
      get
      {
        return _Options.HasFlag( ServerOption.AutoSyncPolicies );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.AutoSyncPolicies : (Int32)_Options & ~(Int32)ServerOption.AutoSyncPolicies );
        }
      }
    }

    [XmlIgnore]
    public Boolean ApplyPolicies
    {
      get
      {
        return _Options.HasFlag( ServerOption.ApplyPolicies );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.ApplyPolicies : (Int32)_Options & ~(Int32)ServerOption.ApplyPolicies );
        }
      }
    }

    [XmlIgnore]
    public Boolean UsePolicies
    {
      get
      {
        return _Options.HasFlag( ServerOption.UsePolicies );
      }
      set
      {
        if( base.IsReadOnly )
        {
          return;
        }

        // All three policy flags move together, because the Options setter re-adds UsePolicies
        // while ApplyPolicies or AutoSyncPolicies stays set. Clearing only UsePolicies would
        // therefore not stick.
        const Int32 policyFlags = (Int32)ServerOption.UsePolicies | (Int32)ServerOption.ApplyPolicies | (Int32)ServerOption.AutoSyncPolicies;

        Options = (ServerOption)( value ? (Int32)_Options | policyFlags : (Int32)_Options & ~policyFlags );
      }
    }

    [XmlIgnore]
    public AuthenticationMethod AuthenticationMethod
    {
      // With no explicit UseAuthenticationMethod flag, the method follows the credentials: no user
      // gives Windows, a user without a password gives IpAddress, and a user with a password gives
      // Veldelia.
      get
      {
        if( _Options.HasFlag( ServerOption.UseAuthenticationMethod ) )
        {
          return _Options.GetAuthenticationMethod();
        }

        if( !IsUserSet )
        {
          return AuthenticationMethod.Windows;
        }

        if( IsUserSet && !IsPasswordSet )
        {
          return AuthenticationMethod.IpAddress;
        }

        return AuthenticationMethod.Veldelia;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = _Options.SetAuthenticationMethod( value );
        }
      }
    }

    /// <summary>
    /// Reads only the stored method bits, not the derived AuthenticationMethod property. Setting
    /// false selects IpAddress, not the previous method.
    /// </summary>
    [XmlIgnore]
    public Boolean UseWindowsAuthentication
    {
      get
      {
        return _Options.GetAuthenticationMethod() == AuthenticationMethod.Windows;
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = _Options.SetAuthenticationMethod( value ? AuthenticationMethod.Windows : AuthenticationMethod.IpAddress );
        }
      }
    }

    [XmlIgnore]
    public Boolean DisableResponseCache
    {
      get
      {
        return _Options.HasFlag( ServerOption.DisableResponseCache );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.DisableResponseCache : (Int32)_Options & ~(Int32)ServerOption.DisableResponseCache );
        }
      }
    }

    [XmlIgnore]
    public Boolean DisableServiceCache
    {
      get
      {
        return _Options.HasFlag( ServerOption.DisableServiceCache );
      }
      set
      {
        if( !base.IsReadOnly )
        {
          Options = (ServerOption)( value ? (Int32)_Options | (Int32)ServerOption.DisableServiceCache : (Int32)_Options & ~(Int32)ServerOption.DisableServiceCache );
        }
      }
    }

    /// <summary>
    /// Tests the cached field only and never triggers the derivation in LoginId.
    /// </summary>
    [XmlIgnore]
    public Boolean HasLoginId
    {
      get
      {
        return !string.IsNullOrEmpty( _LoginId ) && _LoginId.Length > 0;
      }
    }

    /// <summary>
    /// Derived once and cached until ResetLoginInfo runs. A set user name wins. Without one,
    /// Windows authentication takes the Kerberos path, and any other method uses the domain user
    /// id.
    /// </summary>
    [XmlIgnore]
    public string LoginId
    {
      get
      {
        if( !String.IsNullOrEmpty( _LoginId ) )
        {
          return _LoginId;
        }

        if( IsUserSet )
        {
          // Federated methods keep the user name as typed; the others pass it through
          // Strings.UCase.
          _LoginId = AuthenticationMethod.IsFederated() ? Username : Strings.UCase( Username );
        }
        else if( ( AuthenticationMethod ) == AuthenticationMethod.Windows )
        {
          _LoginId = GetKerberosUserId();
        }
        else
        {
          _LoginId = CoreGlobals.GetDomainUserId();
        }

        return _LoginId;
      }
      protected internal set { _LoginId = value; }
    }

    [XmlIgnore]
    public Boolean HasHostName
    {
      get
      {
        return !string.IsNullOrEmpty( _HostName ) && _HostName.Length > 0;
      }
    }

    /// <summary>
    /// Cached host used in Kerberos service names, built from Server in lower case. For localhost
    /// it uses CoreGlobals.GetHostId() in lower case instead of the literal name.
    /// </summary>
    [XmlIgnore]
    public string HostName
    {
      get
      {
        return _HostName ?? ( _HostName = Server.Equals( DEF_HOST, StringComparison.OrdinalIgnoreCase ) ? CoreGlobals.GetHostId().ToLower() : Server.ToLower() );
      }
      protected internal set { _HostName = value; }
    }

    [XmlIgnore]
    public Boolean IsClientSet
    {
      get
      {
        return !string.IsNullOrWhiteSpace( ClientName );
      }
    }

    [XmlIgnore]
    public Boolean IsUserSet
    {
      get
      {
        return !string.IsNullOrWhiteSpace( Username );
      }
    }

    [XmlIgnore]
    public Boolean IsPasswordSet
    {
      get
      {
        return !String.IsNullOrEmpty( Password );
      }
    }

    /// <summary>
    /// A proxy counts only with both a non-blank server and a positive port. Either one alone is
    /// ignored by the HTTP checks.
    /// </summary>
    [XmlIgnore]
    public Boolean IsProxySet
    {
      get
      {
        return !string.IsNullOrWhiteSpace( ProxyServer ) && ProxyPort > 0;
      }
    }

    /// <summary>
    /// Assigns both fields in one step without the per-field setters. The read-only check still
    /// applies.
    /// </summary>
    public void SetClient( string name, string version )
    {
      if( base.IsReadOnly )
      {
        return;
      }

      _ClientName = name;
      _ClientVersion = version;
    }

    /// <summary>
    /// Writes both fields directly, so the Username and Password setters' cache resets and their
    /// Encrypt step do not run. GetRegisteredServer and GetRecentServer use this path.
    /// </summary>
    public void SetUser( string name, string password )
    {
      if( base.IsReadOnly )
      {
        return;
      }

      _Username = name;
      _Password = password;
    }

    public void SetProxy( string server, Int32 port )
    {
      if( base.IsReadOnly )
      {
        return;
      }

      _ProxyServer = server;
      _ProxyPort = port;
    }

    /// <summary>
    /// Internal counterpart that ignores the read-only flag and stores the text as given.
    /// </summary>
    internal void SetPassword( string password )
    {
      _Password = password;
    }

    [XmlIgnore]
    public Boolean SslEnabled
    {
      get
      {
        return Strings.InStr( Strings.Trim( base.Uri ), "https://", false ) == 1;
      }
      set
      {
        base.Prefix = value ? @"https://" : @"http://";
      }
    }

    /// <summary>
    /// Returns Default without doing anything when a token provider is already installed or the
    /// authentication method is not federated. Otherwise it logs in through the federated client
    /// and waits for that login to finish. On success it installs providers that ask that client
    /// for the user token.
    /// </summary>
    public TriState Authenticate()
    {
      if( HasSecurityTokenProvider || !AuthenticationMethod.IsFederated() )
      {
        return TriState.Default;
      }

      try
      {
        var authenticationClient = new OpenID.OpenIDClient( OpenID.OpenIDConfig.GetConfig( GetServerUri(), OpenID.OpenIDConfigKind.UserToken ) );

        AppLogger.Add( "GdmBaseApiUris -> CoreGlobals.RunSync(LoginAsync)" );
        CoreGlobals.RunSync( () => authenticationClient.LoginAsync() );

        // A failure the client reports, rather than throws, still returns False. The Exception
        // assignment rethrows when SuppressExceptions is off, so callers then see an exception
        // instead of False.
        if( authenticationClient.HasException )
        {
          Exception = new ExceptionEventArgs( authenticationClient.Exception );
          return TriState.False;
        }

        // Assigning Username goes through its setter, which clears version and login id when the
        // name changes, before the providers are installed.
        Username = authenticationClient.Username;
        // Both providers capture the client, so every later GetSecurityToken call gets its token
        // from it. The async provider runs the same synchronous call on the thread pool.
        SetSecurityTokenProvider( u => authenticationClient.GetUserToken() );
        SetSecurityTokenProviderAsync( u => Task.Run<SecurityToken>( () => authenticationClient.GetUserToken() ) );

        return TriState.True;
      }
      catch( Exception exception )
      {
        Exception = new ExceptionEventArgs( exception );
      }

      return TriState.False;
    }

    /// <summary>
    /// Passes default(ImpersonationLevel), the enum's zero value.
    /// </summary>
    public static KerberosToken CreateKerberosToken( string hostName )
    {
      return new KerberosToken( hostName, default( ImpersonationLevel ) );
    }

    public static KerberosToken CreateKerberosToken( string hostName, ImpersonationLevel level )
    {
      return new KerberosToken( hostName, level );
    }

    public static KerberosToken CreateKerberosToken( string machineName, string domain, ImpersonationLevel level )
    {
      return new KerberosToken( machineName, domain, level );
    }

    public static UsernameToken CreateUsernameToken( string username, string password )
    {
      return CreateUsernameToken( username, password, PasswordOption.SendPlainText );
    }

    /// <summary>
    /// The password passes through CoreGlobals.EncryptPassword before it enters the token. The
    /// two-argument overload uses PasswordOption.SendPlainText.
    /// </summary>
    public static UsernameToken CreateUsernameToken( string username, string password, PasswordOption options )
    {
      return new UsernameToken( username, CoreGlobals.EncryptPassword( password ), options );
    }

    /// <summary>
    /// Builds a service principal name of the form HTTP/host from HostName; server srv01 gives
    /// HTTP/srv01.
    /// </summary>
    public KerberosToken CreateKerberosToken()
    {
      return CreateKerberosToken( $"{"http".ToUpper()}{'/'}{HostName}" );
    }

    /// <summary>
    /// Without a user name, the token pairs LoginId with Strings.LCase of LoginId as the password.
    /// With a user name, it uses LoginId and the stored _Password field rather than the decrypted
    /// Password property.
    /// </summary>
    public UsernameToken CreateUsernameToken()
    {
      if( !IsUserSet )
      {
        return CreateUsernameToken( LoginId, Strings.LCase( LoginId ) );
      }

      return CreateUsernameToken( LoginId, string.IsNullOrEmpty( _Password ) ? string.Empty : _Password );
    }

    /// <summary>
    /// Yields a default pair, with null key and value, unless the provider returns an OpenID user
    /// token. A failing provider also leads to that default pair, since GetSecurityToken then
    /// returns null.
    /// </summary>
    public KeyValuePair<string, string> GetAccessKey()
    {
      var token = GetSecurityToken() as OpenID.OpenIDUserToken;

      if( token == null )
      {
        return new KeyValuePair<string, string>();
      }

      return new KeyValuePair<string, string>( token.Username, token.Password );
    }

    /// <summary>
    /// Calls the provider with this instance. Failures are stored in _Exception without going
    /// through the Exception setter, so they are never rethrown here, and the result is null.
    /// </summary>
    public SecurityToken GetSecurityToken()
    {
      if( !HasSecurityTokenProvider )
      {
        return null;
      }

      try
      {
        return _SecurityTokenProvider( this );
      }
      catch( Exception exception )
      {
        _Exception = new ExceptionEventArgs( exception );
      }

      return null;
    }

    /// <summary>
    /// Asynchronous twin of GetSecurityToken with the same null-on-failure rule. Only the async
    /// provider is consulted.
    /// </summary>
    public async Task<SecurityToken> GetSecurityTokenAsync()
    {
      if( !HasSecurityTokenProviderAsync )
      {
        return null;
      }

      try
      {
        return await _SecurityTokenProviderAsync( this );
      }
      catch( Exception exception )
      {
        _Exception = new ExceptionEventArgs( exception );
      }

      return null;
    }

    public void SetSecurityTokenProvider( OnSecurityToken securityTokenProvider )
    {
      if( !base.IsReadOnly )
      {
        _SecurityTokenProvider = securityTokenProvider;
      }
    }

    public void SetSecurityTokenProviderAsync( OnSecurityTokenAsync securityTokenProviderAsync )
    {
      if( !base.IsReadOnly )
      {
        _SecurityTokenProviderAsync = securityTokenProviderAsync;
      }
    }

    [XmlIgnore]
    public bool HasSecurityTokenProvider
    {
      get
      {
        return _SecurityTokenProvider != null;
      }
    }

    [XmlIgnore]
    public bool HasSecurityTokenProviderAsync
    {
      get
      {
        return _SecurityTokenProviderAsync != null;
      }
    }

    [XmlIgnore]
    public OnSecurityToken SecurityTokenProvider
    {
      get
      {
        return _SecurityTokenProvider;
      }
    }

    [XmlIgnore]
    public OnSecurityTokenAsync SecurityTokenProviderAsync
    {
      get
      {
        return _SecurityTokenProviderAsync;
      }
    }

    /// <summary>
    /// Providers receive the ServerUri that asks for a token, so one delegate can serve several
    /// endpoints.
    /// </summary>
    [ComVisible( false )]
    public delegate SecurityToken OnSecurityToken( ServerUri uri );

    [ComVisible( false )]
    public delegate Task<SecurityToken> OnSecurityTokenAsync( ServerUri uri );

    /// <summary>
    /// Uses the installed provider's token when it is a Kerberos token; otherwise it builds one for
    /// HTTP/HostName at the current impersonation level. It returns that token's client principal.
    /// Any exception while building or reading the token falls back to CoreGlobals.GetDomainUserId.
    /// </summary>
    protected internal string GetKerberosUserId()
    {
      try
      {
        var token = GetSecurityToken() as KerberosToken ?? CreateKerberosToken( $"{"http".ToUpper()}{'/'}{HostName}", ImpersonationLevel );

        if( token != null )
        {
          return token.ClientPrincipal;
        }
      }
      catch {}

      return CoreGlobals.GetDomainUserId();
    }

    /// <summary>
    /// A timeout of 0 keeps the request's own default timeout, because the private GetServerState
    /// applies only positive values.
    /// </summary>
    public Boolean IsActive( Int32 timeout = 0 )
    {
      return GetServerState( timeout ) == HttpStatusCode.OK;
    }

    /// <summary>
    /// Overloads without a timeout use Timeout. All instance and static overloads end in the
    /// private HEAD request below.
    /// </summary>
    public HttpStatusCode GetServerState()
    {
      return GetServerState( Timeout );
    }

    public HttpStatusCode GetServerState( Int32 timeout )
    {
      Exception exception = null;
      return GetServerState( this, timeout, ref exception );
    }

    public HttpStatusCode GetServerState( Int32 timeout,  ref Exception exception )
    {
      return GetServerState( this, timeout, ref exception );
    }

    public static Boolean IsServerActive( string url )
    {
      return GetServerState( url, 0 ) == HttpStatusCode.OK;
    }

    public static Boolean IsServerActive( string url, ref Exception exception )
    {
      return GetServerState( url, 0, ref exception ) == HttpStatusCode.OK;
    }

    public static Boolean IsServerActive( string url, Int32 timeout )
    {
      return GetServerState( url, timeout ) == HttpStatusCode.OK;
    }

    public static Boolean IsServerActive( string url, Int32 timeout, ref Exception exception )
    {
      return GetServerState( url, timeout, ref exception ) == HttpStatusCode.OK;
    }

    public static Boolean IsServerActive( ServerUri uri )
    {
      return GetServerState( uri ) == HttpStatusCode.OK;
    }

    public static HttpStatusCode GetServerState( ServerUri uri )
    {
      Exception exception = null;
      return GetServerState( uri, uri.Timeout, ref exception );
    }

    public static HttpStatusCode GetServerState( ServerUri uri, ref Exception exception )
    {
      return GetServerState( uri, uri.Timeout, ref exception );
    }

    public static HttpStatusCode GetServerState( string url, Int32 timeout )
    {
      Exception exception = null;
      return GetServerState( url, timeout, ref exception );
    }

    public static HttpStatusCode GetServerState( string url, Int32 timeout, ref Exception exception )
    {
      return GetServerState( url, timeout, (WebProxy)null, ref exception );
    }

    /// <summary>
    /// Returns 0 for a null uri; 0 is not a named HttpStatusCode, and callers compare the result
    /// against OK.
    /// </summary>
    public static HttpStatusCode GetServerState( ServerUri uri, Int32 timeout, ref Exception exception )
    {
      if( uri == null )
      {
        return 0;
      }

      // Proxy choice: the URI's own proxy when IsProxySet. Otherwise an empty WebProxy when
      // BypassDefaultProxy is on, which sends the request directly. Otherwise null, which keeps
      // the request's default proxy.
      WebProxy proxy = null;

      if( uri.IsProxySet )
      {
        proxy = new WebProxy( uri.ProxyServer, uri.ProxyPort );
      }
      else
      {
        if( uri.BypassDefaultProxy )
        {
          proxy = new WebProxy();
        }
      }

      return GetServerState( url: uri.GetServerUrl(), timeout: timeout, proxy: proxy, exception: ref exception );
    }

    /// <summary>
    /// Sends a HEAD request to the server root with the process's default credentials and returns
    /// its status code. GetResponse throws for error statuses such as 404 or 500, so those arrive
    /// in exception, and the result is 0 rather than the status.
    /// </summary>
    private static HttpStatusCode GetServerState( string url, Int32 timeout, WebProxy proxy, ref Exception exception )
    {
      if( url == null )
      {
        return 0;
      }

      HttpWebResponse webResponse = null;

      try
      {
        var webRequest = (HttpWebRequest)WebRequest.Create( url );
        webRequest.Method = "HEAD";
        webRequest.Credentials = CredentialCache.DefaultCredentials;

        if( proxy != null )
        {
          webRequest.Proxy = proxy;
        }

        if( timeout > 0 )
        {
          webRequest.Timeout = timeout;
        }

        // SSL validation is restored here only for https addresses, whereas the header fetch does
        // it for every URL.
        if( url.StartsWith( @"https://", StringComparison.OrdinalIgnoreCase ) )
        {
          ServiceAPI.RestoreSslValidation();
        }

        webResponse = (HttpWebResponse)webRequest.GetResponse();
        return webResponse.StatusCode;
      }
      catch( Exception webException )
      {
        exception = webException;
        return 0;
      }
      finally
      {
        // Closing in finally releases the connection whether the call returned a status or failed.
        webResponse?.Close();
      }
    }

    /// <summary>
    /// These overloads default to no timeout override and to non-blocking behavior.
    /// </summary>
    public static void CheckServerStatus( ServerUri uri, Action<ConnectionStatus, Exception> callback )
    {
      CheckServerStatus( uri: uri, options: ServerCheckOption.None, callback: callback );
    }

    public static void CheckServerStatus( ServerUri uri, ServerCheckOption options, Action<ConnectionStatus, Exception> callback )
    {
      CheckServerStatus( uri: uri, timeout: 0, options: options, callback: callback );
    }

    /// <summary>
    /// A null or invalid uri returns without ever calling the callback. With Blocking, the check
    /// and the callback run on the caller's thread. Otherwise both run in a thread-pool task while
    /// this method returns at once, so the callback runs on another thread.
    /// </summary>
    public static void CheckServerStatus( ServerUri uri, Int32 timeout, ServerCheckOption options, Action<ConnectionStatus, Exception> callback )
    {
      if( uri == null || !uri.IsValid )
      {
        return;
      }

      if( options.HasFlag( ServerCheckOption.Blocking ) )
      {
        CheckServerStatus( uri: uri, timeout: timeout, options: options, status: out ConnectionStatus status, exception: out Exception exception );
        callback( status, exception );
      }
      else
      {
        Task.Run( () =>
        {
          CheckServerStatus( uri: uri, timeout: timeout, options: options, status: out ConnectionStatus status, exception: out Exception exception );
          callback( status, exception );
        } );
      }
    }

    /// <summary>
    /// Fills status and exception. Status stays None for any failure not classified below.
    /// </summary>
    private static void CheckServerStatus( ServerUri uri, Int32 timeout, ServerCheckOption options, out ConnectionStatus status, out Exception exception )
    {
      exception = null;
      status = ConnectionStatus.None;

      // Fail if no url is supplied or no host is supplied.
      if( uri == null || !uri.IsValid )
      {
        return;
      }

      // Set the minimum timeout
      if( timeout < 1 )
      {
        // Values below 1 become 15000 ms, so this check always has a bound, unlike GetServerState.
        timeout = 15000;
      }

      // HTTP is used when requested or when a proxy or SSL is involved. The socket path below
      // connects directly and sends plain text, so it could use neither the proxy nor TLS.
      if( options.HasFlag( ServerCheckOption.WebRequest ) || ( uri.IsProxySet || uri.SslEnabled ) )
      {
        HttpWebResponse webResponse = null;

        try
        {
          HttpWebRequest webRequest;

          if( options.HasFlag( ServerCheckOption.Service ) )
          {
            // With Service, the probe targets the service path: Context when it is set, otherwise
            // the resolved default admin service.
            webRequest = (HttpWebRequest)WebRequest.Create( $"{uri.GetServerUrl()}{'/'}{(uri.Context ?? uri.GetDefaultService())}" );
          }
          else
          {
            webRequest = (HttpWebRequest)WebRequest.Create( uri.GetServerUrl() );
          }

          webRequest.Method = "HEAD";
          webRequest.Credentials = CredentialCache.DefaultCredentials;
          webRequest.Timeout = timeout;

          if( uri.IsProxySet )
          {
            webRequest.Proxy = new WebProxy( uri.ProxyServer, uri.ProxyPort );
          }

          if( uri.SslEnabled )
          {
            ServiceAPI.RestoreSslValidation();
          }

          webResponse = (HttpWebResponse)webRequest.GetResponse();
          // A success status other than 200, such as 204, leaves status at None.
          if( webResponse.StatusCode != HttpStatusCode.OK )
          {
            return;
          }

          status = ConnectionStatus.Online;

          if( options.HasFlag( ServerCheckOption.Service ) )
          {
            status = ConnectionStatus.OnlineAndReady;
          }
        }
        catch( Exception thisException )
        {
          // Classifies failures. A web timeout gives Timeout. A protocol error gives Online,
          // because the server answered. If a service is being probed and the message mentions
          // 405, the HTTP method-not-allowed status, Ready is added as well. Other errors leave
          // None.
          WebExceptionStatus? exceptionStatus = ( thisException as WebException )?.Status;

          if( exceptionStatus == WebExceptionStatus.Timeout )
          {
            status = ConnectionStatus.Timeout;
          }
          else
          {
            if( exceptionStatus == WebExceptionStatus.ProtocolError )
            {
              status = ConnectionStatus.Online;

              if( options.HasFlag( ServerCheckOption.Service ) &&
                  thisException.Message.IndexOf( "405", StringComparison.OrdinalIgnoreCase ) > -1 )
              {
                status |= ConnectionStatus.Ready;
              }
            }
          }

          exception = thisException;
        }
        finally
        {
          webResponse?.Close();
        }
      }
      else
      {
        // Raw TCP path: a successful connect alone marks the host Online. With Service, it then
        // sends a minimal GET for the service path and reads one reply chunk.
        Socket socket = null;

        try
        {
          socket = new Socket( SocketType.Stream, ProtocolType.Tcp )
          {
            ReceiveTimeout = timeout,
            SendTimeout = timeout
          };

          socket.Connect( uri.Server, uri.Port );

          if( !socket.Connected )
          {
            return;
          }

          status = ConnectionStatus.Online;

          if( !options.HasFlag( ServerCheckOption.Service ) )
          {
            return;
          }

          // Build Request
          string message = $"GET /{uri.Context ?? uri.GetDefaultService()} HTTP/1.1\r\nHost: {uri.Server}:{uri.Port}\r\nConnection: Close\r\n\r\n";

          // The request is ASCII and ends with a blank line. It carries Connection: Close, so the
          // server ends the exchange after one reply.
          Byte[] bytesSent = Encoding.ASCII.GetBytes( message );
          socket.Send( bytesSent, bytesSent.Length, SocketFlags.None );

          // Get Response 
          bytesSent = new Byte[ 256 ];

          // One Receive of at most 256 bytes. The 404 test and the status line below look only at
          // this chunk.
          Int32 bytesRead = socket.Receive( bytesSent, bytesSent.Length, SocketFlags.None );

          string responseMessage = Encoding.ASCII.GetString( bytesSent, 0, bytesRead );
          // Any non-empty reply without 404 anywhere in the chunk counts as Ready, for example a
          // 200 or a 401 status line.
          if( !string.IsNullOrEmpty( responseMessage ) && responseMessage.IndexOf( "404", StringComparison.OrdinalIgnoreCase ) == -1 )
          {
            status |= ConnectionStatus.Ready;
          }

          // Keeps only the first line, cut at the first carriage return, or at a line feed when
          // there is no carriage return or it sits at index 0. For HTTP/1.1 200 OK followed by
          // CRLF the cut is at index 15.
          Int32 eolIndex = responseMessage.IndexOf( '\r' );

          if( eolIndex < 1 )
          {
            eolIndex = responseMessage.IndexOf( '\n' );
          }

          if( eolIndex > 0 )
          {
            responseMessage = responseMessage.Substring( 0, eolIndex );
          }

          // Even when no error occurred, this path returns an exception object whose message is
          // the server's status line, or empty when nothing was read.
          exception = new Exception( responseMessage );
        }
        catch( Exception socketException )
        {
          // A socket timeout, including one during Receive after a successful connect, replaces
          // any Online status with Timeout. Other socket errors keep whatever status was reached.
          if( ( socketException as SocketException )?.SocketErrorCode == SocketError.TimedOut )
          {
            status = ConnectionStatus.Timeout;
          }

          exception = socketException;
        }
        finally
        {
          socket?.Close();
        }
      }
    }

    /// <summary>
    /// The header overloads mirror GetServerState and use the same proxy choice. On failure the
    /// result is an empty collection, never null.
    /// </summary>
    public System.Collections.Specialized.NameValueCollection GetServerHeaders()
    {
      return GetServerHeaders( Timeout );
    }

    public System.Collections.Specialized.NameValueCollection GetServerHeaders( Int32 timeout )
    {
      Exception exception = null;
      return GetServerHeaders( this, timeout, ref exception );
    }

    public System.Collections.Specialized.NameValueCollection GetServerHeaders( Int32 timeout, ref Exception exception )
    {
      return GetServerHeaders( this, timeout, ref exception );
    }

    public static System.Collections.Specialized.NameValueCollection GetServerHeaders( ServerUri uri )
    {
      Exception exception = null;
      return GetServerHeaders( uri, uri.Timeout, ref exception );
    }

    public static System.Collections.Specialized.NameValueCollection GetServerHeaders( ServerUri uri, ref Exception exception )
    {
      return GetServerHeaders( uri, uri.Timeout, ref exception );
    }

    public static System.Collections.Specialized.NameValueCollection GetServerHeaders( string url, Int32 timeout )
    {
      Exception exception = null;
      return GetServerHeaders( url, timeout, ref exception );
    }

    public static System.Collections.Specialized.NameValueCollection GetServerHeaders( string url, Int32 timeout, ref Exception exception )
    {
      return GetServerHeaders( url, timeout, (WebProxy)null, ref exception );
    }

    public static System.Collections.Specialized.NameValueCollection GetServerHeaders( ServerUri uri, Int32 timeout, ref Exception exception )
    {
      if( uri == null )
      {
        return new System.Collections.Specialized.NameValueCollection();
      }

      WebProxy proxy = null;

      if( uri.IsProxySet )
      {
        proxy = new WebProxy( uri.ProxyServer, uri.ProxyPort );
      }
      else
      {
        if( uri.BypassDefaultProxy )
        {
          proxy = new WebProxy();
        }
      }

      return GetServerHeaders( uri.GetServerUrl(), timeout, proxy, ref exception );
    }

    private static System.Collections.Specialized.NameValueCollection GetServerHeaders( string url, Int32 timeout, WebProxy proxy, ref Exception exception )
    {
      if( url == null )
      {
        return new System.Collections.Specialized.NameValueCollection();
      }

      HttpWebResponse webResponse = null;

      try
      {
        var webRequest = (HttpWebRequest)WebRequest.Create( url );
        webRequest.Method = "HEAD";
        webRequest.Credentials = CredentialCache.DefaultCredentials;

        if( proxy != null )
        {
          webRequest.Proxy = proxy;
        }

        if( timeout > 0 )
        {
          webRequest.Timeout = timeout;
        }

        // Called for every URL, http or https alike.
        ServiceAPI.RestoreSslValidation();

        webResponse = (HttpWebResponse)webRequest.GetResponse();

        // Only a 200 response returns headers. Other successes and all failures give an empty
        // collection.
        if( webResponse.StatusCode == HttpStatusCode.OK )
        {
          return webResponse.Headers;
        }
      }
      catch( Exception webException )
      {
        exception = webException;
      }
      finally
      {
        webResponse?.Close();
      }

      return new System.Collections.Specialized.NameValueCollection();
    }

    public string GetDefaultServiceUri()
    {
      return GetDefaultServiceUri( false );
    }

    /// <summary>
    /// Resolves the fixed admin service path against this server and returns a full URI for it.
    /// </summary>
    public string GetDefaultServiceUri( Boolean includeParameters )
    {
      return GetServiceUri( "config-ws/ServerAdminActionsService", includeParameters );
    }

    /// <summary>
    /// A blank or null argument falls back to the current Service.
    /// </summary>
    public string GetServiceUri( string service = null )
    {
      return GetServiceUri( string.IsNullOrWhiteSpace( service ) ? Service : service, false );
    }

    /// <summary>
    /// Works on a clone, so this instance's Service stays unchanged. ResolveService still runs on
    /// this instance and may fetch its headers.
    /// </summary>
    public string GetServiceUri( string service, Boolean includeParameters )
    {
      ServerUri replica = Clone();
      replica.Service = ResolveService( service );
      return replica.GetUri( includeParameters );
    }

    public string GetDefaultService()
    {
      return ResolveService( "config-ws/ServerAdminActionsService" );
    }

    /// <summary>
    /// Maps a context/path service name to the context this server expects. Precedence:
    /// AppInfo.ServiceContext first, then this URI's Context, then header checks that keep the name
    /// unchanged, and finally a fixed rename table.
    /// </summary>
    private string ResolveService( string service )
    {
      // InStr here is 1-based, as the Substring length wsIndex - 1 shows. A name without a slash
      // therefore returns unchanged.
      var wsIndex = Strings.InStr( service, '/'.ToString(), false );

      if( wsIndex < 1 )
      {
        return service;
      }

      // Takes the text before the first slash. For config-ws/ServerAdminActionsService the slash
      // is at position 10, and the context is config-ws.
      string context = service.Substring( 0, wsIndex - 1 );

      // An application-wide context replaces the leading context of the name and takes priority
      // even over this URI's own Context.
      if( !string.IsNullOrEmpty( AppInfo.ServiceContext ) )
      {
        if( string.Compare( context, AppInfo.ServiceContext, StringComparison.OrdinalIgnoreCase ) != 0 )
        {
          service = Strings.Replace( service, context, AppInfo.ServiceContext, 1, 1, true );
        }
      }
      else
      {
        if( !string.IsNullOrEmpty( Context ) )
        {
          if( string.Compare( context, Context, StringComparison.OrdinalIgnoreCase ) != 0 )
          {
            service = Strings.Replace( service, context, Context, 1, 1, true );
          }
        }
        else
        {
          // These header checks read Headers, which performs a HEAD request the first time. A
          // GDMVersion of 6 or more keeps the name as given.
          if( int.TryParse( GetHeader( "GDMVersion" ), out int gdmVersion ) && gdmVersion >= 6 )
          {
            return service;
          }

          string gcbServer = GetHeader( "GcbServer" );

          // Only the part before the first dot must parse as a number, so 6.2.1 counts as 6.
          if( !string.IsNullOrWhiteSpace( gcbServer ) && int.TryParse( gcbServer.Split( '.' )[ 0 ], out int gcbVersion ) && gcbVersion >= 6 )
          {
            return service;
          }

          string serverName = GetHeader( "Server" );

          if( !string.IsNullOrEmpty( serverName ) )
          {
            // Certain application-server names in the Server header, matched ignoring case, also
            // keep the name unchanged.
            if( serverName.IndexOf( "Wildfly", StringComparison.OrdinalIgnoreCase ) != -1 || serverName.IndexOf( "JBoss-EAP", StringComparison.OrdinalIgnoreCase ) != -1 )
            {
              return service;
            }
          }

          // Rename table: five known contexts map to gdm, gcb-ws and gmb-ws get their own names,
          // and any other -ws context loses the suffix. With no qualifying headers,
          // config-ws/ServerAdminActionsService becomes gdm/ServerAdminActionsService and
          // report-ws/x becomes report/x.
          if( context.EqualsAny( new[] { "config-ws", "license-ws", "security-ws", "gad-ws", "formula-ws" }, true ) )
          {
            service = Strings.Replace( service, context, "gdm", 1, 1, true );
          }
          else if( context.Equals( "gcb-ws", StringComparison.OrdinalIgnoreCase ) )
          {
            service = Strings.Replace( service, context, "gCB", 1, 1, true );
          }
          else if( context.Equals( "gmb-ws", StringComparison.OrdinalIgnoreCase ) )
          {
            service = Strings.Replace( service, context, "gMB", 1, 1, true );
          }
          else if( context.EndsWith( "-ws", StringComparison.OrdinalIgnoreCase ) )
          {
            service = Strings.Replace( service, context, context.Substring( 0, context.Length - 3 ), 1, 1, true );
          }
        }
      }

      return service;
    }

    public string GetWebSocketUrl()
    {
      return GetWebSocketUrl( (string)null, ServerSocketOption.None );
    }

    public string GetWebSocketUrl( ServerSocketOption options )
    {
      return GetWebSocketUrl( (string)null, options );
    }

    public string GetWebSocketUrl( string url )
    {
      return GetWebSocketUrl( url, this, ServerSocketOption.None );
    }

    public string GetWebSocketUrl( string url, ServerSocketOption options )
    {
      return GetWebSocketUrl( url, this, options );
    }

    public static string GetWebSocketUrl( string url, ServerUri uri )
    {
      return GetWebSocketUrl( url, uri, ServerSocketOption.None );
    }

    /// <summary>
    /// Builds a websocket address from url or, when url is blank, from uri's server URL with its
    /// scheme switched to ws or wss. A url listing several addresses separated by comma, semicolon
    /// or pipe is reduced to the first. Its scheme is switched unless it is already ws or wss. A
    /// url that is not a URI falls back to the default host with ws. The path then ends in
    /// /websocket, or in /stomp with IsStomp.
    /// </summary>
    public static string GetWebSocketUrl( string url, ServerUri uri, ServerSocketOption options )
    {
      if( string.IsNullOrWhiteSpace( url ) && uri != null )
      {
        url = ReplacePrefix( uri.GetServerUrl(), GetPrefix( uri.GetServerUrl() ) == "https" ? "wss" : "ws" ).Trim();

        // Is5X reads the server version and may therefore make a request. The appended context is
        // Context or CONTEXT_PATH.
        if( !options.HasFlag( ServerSocketOption.IgnoreContext ) && uri.Is5X )
        {
          url += "/" + ( string.IsNullOrWhiteSpace( uri.Context ) ? CONTEXT_PATH : uri.Context );
        }
      }
      else
      {
        if( IsUri( url ) )
        {
          // Splits only when a separator appears after position 0.
          if( url.IndexOfAny( new[] { ',', ';', '|' } ) > 0 )
          {
            url = url.Split( new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries )[ 0 ];
          }

          if( GetPrefix( url ).EqualsNone( true, new[] { "ws", "wss" } ) )
          {
            url = ReplacePrefix( url, GetPrefix( url ) == "https" ? "wss" : "ws" ).Trim();
          }
        }
        else
        {
          url = GetUri( "ws", new[] { DEF_URL } );
        }
      }

      // Appends the context only when the URL has a single fragment, so an address that already
      // carries a path, including one extended above, is not extended twice.
      if( !options.HasFlag( ServerSocketOption.IgnoreContext ) && GetFragments( url ).Length == 1 && uri.Is5X )
      {
        url += "/" + ( string.IsNullOrWhiteSpace( uri.Context ) ? CONTEXT_PATH : uri.Context );
      }

      if( !url.EndsWith( "/websocket", StringComparison.OrdinalIgnoreCase ) )
      {
        url += "/websocket";
      }

      if( options.HasFlag( ServerSocketOption.IsStomp ) )
      {
        url = url.Replace( "/websocket", "/stomp" );
      }

      return url;
    }

    /// <summary>
    /// All GetDefaultServer overloads pass a null name to GetRegisteredServer, which then uses the
    /// registry's default server name.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer()
    {
      return GetDefaultServer( ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( string context )
    {
      return GetDefaultServer( context, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( ServerOption options )
    {
      return GetDefaultServer( (string)null, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( string username, string password )
    {
      return GetRegisteredServer( (string)null, (string)null, username, password, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( string context, ServerOption options )
    {
      return GetRegisteredServer( (string)null, context, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( string username, string password, ServerOption options )
    {
      return GetRegisteredServer( (string)null, (string)null, username, password, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetDefaultServer( string context, string username, string password, ServerOption options )
    {
      return GetRegisteredServer( (string)null, context, username, password, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name )
    {
      return GetRegisteredServer( name, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, string username, string password )
    {
      return GetRegisteredServer( name, username, password, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, string context )
    {
      return GetRegisteredServer( name, context, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, ServerOption options )
    {
      return GetRegisteredServer( name, (string)null, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, string context, ServerOption options )
    {
      return GetRegisteredServer( name, context, (string)null, (string)null, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, string username, string password, ServerOption options )
    {
      return GetRegisteredServer( name, (string)null, username, password, options );
    }

    /// <summary>
    /// Looks up a registered server by name, ignoring case. When none matches, it falls back to a
    /// fresh instance with localhost defaults.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRegisteredServer( string name, string context, string username, string password, ServerOption options )
    {
      // A null or empty name, or the %DEFAULT% macro, stands for the name stored as the default
      // server.
      if( string.IsNullOrEmpty( name ) || ( string.Compare( name, DEF_SERVER_MACRO, StringComparison.OrdinalIgnoreCase ) == 0 ) )
      {
        name = GetDefaultServerName();
      }

      ServerUri server = GetRegisteredServers( options ).FirstOrDefault( p => string.Compare( p.Name, name, StringComparison.OrdinalIgnoreCase ) == 0 ) ?? new ServerUri();

      // Context is always overwritten, even with null, so a stored context is replaced by the
      // caller's.
      server.Context = context;

      // Credentials are applied only when both user name and password are non-empty. If either is
      // missing, the stored credentials stay.
      if( !( string.IsNullOrEmpty( username ) || string.IsNullOrEmpty( password ) ) )
      {
        server.SetUser( username, password );
      }

      return server;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( string context )
    {
      return GetRecentServer( context, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( string username, string password )
    {
      return GetRecentServer( (string)null, username, password, ServerOption.None );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( ServerOption options )
    {
      return GetRecentServer( (string)null, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( string username, string password, ServerOption options )
    {
      return GetRecentServer( (string)null, username, password, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( string context, ServerOption options )
    {
      return GetRecentServer( context, (string)null, (string)null, options );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static ServerUri GetRecentServer( string context, string username, string password, ServerOption options )
    {
      // Only the first name of the recent list is used. An empty list yields a fresh instance
      // carrying only the context.
      string[] names = GetRecentList().AsArray();

      if( names.Length == 0 )
      {
        return new ServerUri() { Context = context };
      }

      ServerUri server = GetRegisteredServers( options ).FirstOrDefault( p => string.Compare( p.Name, names[ 0 ], StringComparison.OrdinalIgnoreCase ) == 0 ) ?? new ServerUri();

      server.Context = context;

      if( !( string.IsNullOrEmpty( username ) || string.IsNullOrEmpty( password ) ) )
      {
        server.SetUser( username, password );
      }

      return server;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static IEnumerable<ServerUri> GetRecentServers()
    {
      return GetRecentServers( ServerOption.None );
    }

    /// <summary>
    /// Results keep the registered-list order, not the recent-list order. Names match ignoring
    /// case.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static IEnumerable<ServerUri> GetRecentServers( ServerOption options )
    {
      var recentNames = new HashSet<string>( GetRecentList(), StringComparer.OrdinalIgnoreCase );

      return GetRegisteredServers( options ).Where( p => recentNames.Contains( p.Name ) );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static IEnumerable<string> GetRecentList()
    {
      try
      {
        // CreateSubKey creates the key when it is missing, so even this read may create an empty
        // key. The value is one string split on the middle-dot character, with empty entries
        // dropped. Any error yields an empty array.
        RegistryKey registry = Registry.CurrentUser.CreateSubKey( REG_SERVERS, RegistryKeyPermissionCheck.ReadSubTree );

        if( registry != null )
        {
          string[] recentList = registry.GetValueAsString( REG_RECENT_LIST, string.Empty ).Split( new[] { "·" }, StringSplitOptions.RemoveEmptyEntries );
          registry.Close();

          return recentList;
        }
      }
      catch {}

      return new string[ 0 ];
    }

    /// <summary>
    /// Returns false without throwing only when registration fails with no error recorded, for
    /// example a missing registry key. Recorded errors are thrown.
    /// </summary>
    public Boolean Register()
    {
      if( RegisterServer( uri: this, exception: out Exception exception ) )
      {
        return true;
      }

      if( exception != null )
      {
        throw exception;
      }

      return false;
    }

    /// <summary>
    /// Stores the server list as base64 of an XML string collection, written as the UTF-8 bytes of
    /// that base64 text. An entry whose parsed Name matches, ignoring case, is replaced in place;
    /// otherwise the URI is appended. A missing Servers key returns false with no exception.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static Boolean RegisterServer( ServerUri uri, out Exception exception )
    {
      exception = null;

      if( uri == null )
      {
        return false;
      }

      // A nameless or invalid uri fails with a message from the resource table.
      if( string.IsNullOrEmpty( uri.Name ) || !uri.IsValid )
      {
        exception = new Exception( ResModule.LoadResString( 401 ) );
        return false;
      }

      try
      {
        RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: true );

        if( registry != null )
        {
          var servers = new StringCollection();

          string serverList = registry.GetValueAsString( REG_SERVER_LIST, string.Empty );
          if( !string.IsNullOrEmpty( Strings.Trim( serverList ) ) )
          {
            serverList = Encoding.UTF8.GetString( Convert.FromBase64String( serverList ) );
            servers.FromXml( serverList );
          }

          // Each stored string is parsed into a ServerUri only to read its Name.
          string serverValue = servers.FirstOrDefault( sv => string.Compare( new ServerUri( sv ).Name, uri.Name, StringComparison.OrdinalIgnoreCase ) == 0 );

          if( serverValue != null )
          {
            int serverIndex = servers.IndexOf( serverValue );
            // GetUri() includes the parameters, so the stored entry carries the name, credentials
            // in stored form, proxy and options.
            servers[ serverIndex ] = uri.GetUri();
          }
          else
          {
            servers.Add( uri.GetUri() );
          }

          registry.SetValue( REG_SERVER_LIST, Encoding.UTF8.GetBytes( Convert.ToBase64String( Encoding.UTF8.GetBytes( servers.ToXml() ) ) ) );
          registry.Close();

          return true;
        }
      }
      catch( Exception registryException )
      {
        exception = registryException;
      }

      return false;
    }

    public Boolean Unregister()
    {
      if( UnregisterServer( Name, out Exception exception ) )
      {
        return true;
      }

      if( exception != null )
      {
        throw exception;
      }

      return false;
    }

    /// <summary>
    /// Removes the first entry whose name matches, rewrites the list and, when that name was the
    /// default, clears the default. Returns false when the name is empty, the key is missing or
    /// nothing matched.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static Boolean UnregisterServer( string name, out Exception exception )
    {
      exception = null;

      if( string.IsNullOrEmpty( name ) )
      {
        return false;
      }

      try
      {
        RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: true );

        if( registry != null )
        {
          var servers = new StringCollection();
          var removed = false;

          string serverList = registry.GetValueAsString( REG_SERVER_LIST, string.Empty );
          if( !string.IsNullOrEmpty( Strings.Trim( serverList ) ) )
          {
            serverList = Encoding.UTF8.GetString( Convert.FromBase64String( serverList ) );
            servers.FromXml( serverList );

            string serverValue = servers.FirstOrDefault( sv => string.Compare( new ServerUri( sv ).Name, name, StringComparison.OrdinalIgnoreCase ) == 0 );

            if( serverValue != null )
            {
              int serverIndex = servers.IndexOf( serverValue );
              servers.RemoveAt( serverIndex );

              registry.SetValue( REG_SERVER_LIST, Encoding.UTF8.GetBytes( Convert.ToBase64String( Encoding.UTF8.GetBytes( servers.ToXml() ) ) ) );

              if( string.Compare( name, GetDefaultServerName(), StringComparison.OrdinalIgnoreCase ) == 0 )
              {
                // SetValue with a null name writes the key's default value, which holds the
                // default server name.
                registry.SetValue( null, string.Empty );
              }

              removed = true;
            }
          }

          registry.Close();

          return removed;
        }
      }
      catch( Exception registryException )
      {
        exception = registryException;
      }

      return false;
    }

    public Boolean SetDefault( Boolean state )
    {
      return SetDefaultServer( Name, state );
    }

    /// <summary>
    /// true makes name the default only if it is registered. false clears the default only if name
    /// is the current default. Every failure, including registry errors, returns false.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static Boolean SetDefaultServer( string name, Boolean state )
    {
      try
      {
        if( state )
        {
          if( GetRegisteredServers().FirstOrDefault( p => string.Compare( p.Name, name, StringComparison.OrdinalIgnoreCase ) == 0 ) != null )
          {
            RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: true );

            if( registry != null )
            {
              registry.SetValue( null, name );
              registry.Close();

              return true;
            }
          }
        }
        else
        {
          if( string.Compare( name, GetDefaultServerName(), StringComparison.OrdinalIgnoreCase ) == 0 )
          {
            RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: true );

            if( registry != null )
            {
              registry.SetValue( null, string.Empty );
              registry.Close();

              return true;
            }
          }
        }
      }
      catch {}

      return false;
    }

    /// <summary>
    /// Returns null when the key is missing or unreadable.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static string GetDefaultServerName()
    {
      string name = null;

      try
      {
        RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: false );

        if( registry != null )
        {
          name = registry.GetValueAsString( null, string.Empty );
          registry.Close();
        }
      }
      catch {}

      return name;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public static IEnumerable<ServerUri> GetRegisteredServers()
    {
      return GetRegisteredServers( ServerOption.None );
    }

    /// <summary>
    /// Decodes the stored list and applies the shared settings from the same key to each entry,
    /// then adds the caller's option bits. Returns an empty array when nothing is stored. A failure
    /// part way returns the entries parsed so far.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public static IEnumerable<ServerUri> GetRegisteredServers( ServerOption options )
    {
      var serverList = new List<ServerUri>();

      try
      {
        RegistryKey registry = Registry.CurrentUser.OpenSubKey( REG_SERVERS, writable: false );

        if( registry != null )
        {
          string serverData = registry.GetValueAsString( REG_SERVER_LIST, string.Empty );

          if( !string.IsNullOrEmpty( Strings.Trim( serverData ) ) )
          {
            // Stored in seconds; multiplied by 1000 below, so 100 becomes 100000 ms, the default
            // Timeout.
            var timeOut = registry.GetValueAsInteger( SUP_TIMEOUT, 100, 1800, 100 );

            string proxyServer = registry.GetValueAsString( SUP_PROXY_SERVER, string.Empty );
            var proxyPort = registry.GetValueAsInteger( SUP_PROXY_PORT, 0 );

            var enableCompression = registry.GetValueAsBoolean( REG_ENABLE_COMPRESSION, true );
            var bypassProxy = registry.GetValueAsBoolean( REG_BYPASS_PROXY, false );

            var servers = new StringCollection();

            serverData = Encoding.UTF8.GetString( Convert.FromBase64String( serverData ) );

            servers.FromXml( serverData );

            foreach( string uriString in servers )
            {
              var replicaUri = new ServerUri( uriString );

              // The shared proxy fills in only entries that lack a complete proxy of their own.
              if( !replicaUri.IsProxySet )
              {
                replicaUri.ProxyServer = proxyServer;
                replicaUri.ProxyPort = proxyPort;
              }

              replicaUri.Timeout = timeOut * 1000;
              // The compression and proxy-bypass settings from the registry overwrite those bits
              // from the stored URI.
              replicaUri.Options = enableCompression ? replicaUri.Options | ServerOption.EnableDecompression : replicaUri.Options & ~ServerOption.EnableDecompression;
              replicaUri.Options = bypassProxy ? replicaUri.Options | ServerOption.BypassDefaultProxy : replicaUri.Options & ~ServerOption.BypassDefaultProxy;

              // Caller options can only add bits, never remove stored ones. They go through the
              // Options setter, so its implications apply.
              replicaUri.Options |= options;

              serverList.Add( replicaUri );
            }
          }

          registry.Close();
        }
      }
      catch {}

      return serverList.ToArray();
    }

    /// <summary>
    /// Per-application registry path under the current user's hive, built from AppInfo.Acronym.
    /// Every registry helper here reads or writes this key.
    /// </summary>
    protected static string REG_SERVERS
    {
      get
      {
        return @"Software\ObteTo\" + AppInfo.Acronym + @"\Servers";
      }
    }

    /// <summary>
    /// Scheme, host and port only; service and parameters are left out.
    /// </summary>
    public string GetServerUrl()
    {
      return UriBase.GetUri( base.Prefix, new[] { $"{_Server}{':'}{_Port}" } );
    }

    /// <summary>
    /// Returns the base's stored URI without parameters and without first copying the fields into
    /// it, unlike GetUri(Boolean).
    /// </summary>
    public string GetServerUri()
    {
      return base.GetUri( false );
    }

    public override string GetUri()
    {
      return GetUri( true );
    }

    /// <summary>
    /// Copies every field into the base fragments and query parameters, then lets the base render
    /// the string. Fields at their default are passed as null instead of a value: name Local,
    /// timeout 100000, proxy port 0, options None and blank strings.
    /// </summary>
    public override string GetUri( Boolean includeParameters )
    {
      // The read-only flag is lifted only while the base is updated, so GetUri also works on
      // read-only instances. The flag is restored before rendering.
      Boolean readOnly = base.IsReadOnly;
      base.IsReadOnly = false;

      base.SetFragment( UF_SERVER, $"{_Server}{':'}{_Port}" );
      base.SetFragment( UF_SERVICE, _Service );
      base.Validate();

      base.SetParameter( SUP_NAME, !string.IsNullOrWhiteSpace( _Name ) && string.Compare( _Name, DEF_NAME, StringComparison.Ordinal ) != 0 ? Strings.Trim( _Name ) : null );
      base.SetParameter( SUP_USERNAME, !string.IsNullOrWhiteSpace( _Username ) ? Strings.Trim( _Username ) : null );
      // The password is written in its stored form, not decrypted.
      base.SetParameter( SUP_PASSWORD, !string.IsNullOrWhiteSpace( _Password ) ? _Password : null );
      base.SetParameter( SUP_CONTEXT, !string.IsNullOrWhiteSpace( _Context ) ? Strings.Trim( _Context ) : null );
      base.SetParameter( SUP_TIMEOUT, _Timeout != DEF_TIMEOUT ? _Timeout.ToString() : null );
      base.SetParameter( SUP_PROXY_SERVER, !string.IsNullOrWhiteSpace( _ProxyServer ) ? Strings.Trim( _ProxyServer ) : null );
      base.SetParameter( SUP_PROXY_PORT, _ProxyPort != 0 ? _ProxyPort.ToString() : null );
      base.SetParameter( SUP_CLIENT_NAME, !string.IsNullOrWhiteSpace( _ClientName ) ? Strings.Trim( _ClientName ) : null );
      base.SetParameter( SUP_CLIENT_VERSION, !string.IsNullOrWhiteSpace( _ClientVersion ) ? Strings.Trim( _ClientVersion ) : null );
      // Options are written as their integer value, which SetUri reads back with
      // GetParameterAsInteger.
      base.SetParameter( SUP_OPTIONS, _Options != ServerOption.None ? Convert.ToString( (Int32)_Options ) : null );
      base.SetParameter( SUP_COLOR, !string.IsNullOrWhiteSpace( _Color ) ? Strings.Trim( _Color ) : null );

      base.IsReadOnly = readOnly;

      return base.GetUri( includeParameters );
    }

    /// <summary>
    /// Parses a URI, or a registered server name when the text is not a URI, into the fields.
    /// Values go through the property setters, so the read-only, reset and option rules apply.
    /// Parameters absent from the text keep their current values, and Validate then fills in the
    /// defaults.
    /// </summary>
    public override void SetUri( string uri )
    {
      if( base.IsReadOnly )
      {
        return;
      }

      if( !IsUri( uri ) )
      {
        // The name is resolved through the registry, and that server's stored URI is parsed
        // instead.
        uri = GetRegisteredServer( uri ).GetUri();
      }

      base.Prefix = Strings.InStr( uri, "https://", true ) == 1 ? @"https://" : @"http://";
      base.SetUri( uri );

      // Splits host and port at the first colon of the server fragment. For srv01:8443 the colon
      // is at position 6, giving host srv01 and port 8443. Without a colon the port becomes
      // DEF_PORT, 80; a port that converts below 1 is set to 80 by Validate.
      Int32 portIndex = Strings.InStr( base.GetFragment( UF_SERVER ), ':'.ToString(), false );

      if( portIndex > 0 )
      {
        Server = Strings.Mid( base.GetFragment( UF_SERVER ), 1, portIndex - 1 );
        Port = Convert.ToInt32( Conversion.Val( Strings.Mid( base.GetFragment( UF_SERVER ), portIndex + 1 ) ) );
      }
      else
      {
        Server = base.GetFragment( UF_SERVER );
        Port = DEF_PORT;
      }

      Service = base.GetFragment( UF_SERVICE );

      if( base.HasParameters() )
      {
        if( base.HasParameter( SUP_NAME ) )
        {
          Name = base.GetParameter( SUP_NAME );
        }

        if( base.HasParameter( SUP_USERNAME ) )
        {
          Username = base.GetParameter( SUP_USERNAME );
        }

        if( base.HasParameter( SUP_PASSWORD ) )
        {
          Password = base.GetParameter( SUP_PASSWORD );
        }

        if( base.HasParameter( SUP_CONTEXT ) )
        {
          Context = base.GetParameter( SUP_CONTEXT );
        }

        if( base.HasParameter( SUP_TIMEOUT ) )
        {
          Timeout = base.GetParameterAsInteger( SUP_TIMEOUT );
        }

        if( base.HasParameter( SUP_PROXY_SERVER ) )
        {
          ProxyServer = base.GetParameter( SUP_PROXY_SERVER );
        }

        if( base.HasParameter( SUP_PROXY_PORT ) )
        {
          ProxyPort = base.GetParameterAsInteger( SUP_PROXY_PORT );
        }

        if( base.HasParameter( SUP_CLIENT_NAME ) )
        {
          ClientName = base.GetParameter( SUP_CLIENT_NAME );
        }

        if( base.HasParameter( SUP_CLIENT_VERSION ) )
        {
          ClientVersion = base.GetParameter( SUP_CLIENT_VERSION );
        }

        if( base.HasParameter( SUP_OPTIONS ) )
        {
          Options = (ServerOption)base.GetParameterAsInteger( SUP_OPTIONS );
        }

        if( base.HasParameter( SUP_COLOR ) )
        {
          Color = base.GetParameter( SUP_COLOR );
        }
      }

      Validate();
    }

    /// <summary>
    /// The options given here replace any Options parameter parsed from the URI.
    /// </summary>
    public void SetUri( string uri, ServerOption options )
    {
      if( IsReadOnly )
      {
        return;
      }

      SetUri( uri );
      Options = options;
    }

    public void SetUri( string uri, OnSecurityToken securityTokenProvider, OnSecurityTokenAsync securityTokenProviderAsync )
    {
      if( IsReadOnly )
      {
        return;
      }

      SetUri( uri );
      SetSecurityTokenProvider( securityTokenProvider );
      SetSecurityTokenProviderAsync( securityTokenProviderAsync );
    }

    public void SetUri( string uri, OnSecurityToken securityTokenProvider, OnSecurityTokenAsync securityTokenProviderAsync, ServerOption options )
    {
      if( IsReadOnly )
      {
        return;
      }

      SetUri( uri );
      Options = options;
      SetSecurityTokenProvider( securityTokenProvider );
      SetSecurityTokenProviderAsync( securityTokenProviderAsync );
    }

    public void SetUri( string server, Int32 port )
    {
      SetUri( server, port, DEF_TIMEOUT, ServerOption.None );
    }

    public void SetUri( string server, Int32 port, ServerOption options )
    {
      SetUri( server, port, DEF_TIMEOUT, options );
    }

    public void SetUri( string server, Int32 port, Int32 timeout )
    {
      SetUri( server, port, timeout, ServerOption.None );
    }

    /// <summary>
    /// Only host, port, timeout and options change; name, service and credentials keep their values
    /// before Validate runs.
    /// </summary>
    public void SetUri( string server, Int32 port, Int32 timeout, ServerOption options )
    {
      if( base.IsReadOnly )
      {
        return;
      }

      Server = server;
      Port = port;
      Timeout = timeout;
      Options = options;

      Validate();
    }

    /// <summary>
    /// Public read of the base flag. Only code in this assembly or in derived classes can set it.
    /// </summary>
    [XmlIgnore]
    public new Boolean IsReadOnly
    {
      get
      {
        return base.IsReadOnly;
      }
      protected internal set
      {
        base.IsReadOnly = value;
      }
    }

    /// <summary>
    /// Runs base validation, then requires a non-blank host and a port above 0.
    /// </summary>
    public override Boolean IsValid
    {
      get
      {
        base.Validate();
        return !string.IsNullOrWhiteSpace( Server ) && Port > 0;
      }
    }

    /// <summary>
    /// Normalizes the fields in place. It trims names, gives a blank host localhost and an empty
    /// name Strings.LCase of the host. It sets ports below 1 to 80 or, for the proxy, 0, and
    /// timeouts below 1 to 100000.
    /// </summary>
    public override void Validate()
    {
      if( base.IsReadOnly )
      {
        return;
      }

      // Saved because the setters below clear these caches when trimming changes a value. They are
      // restored at the end, while VersionInfo, BuildDate and any headers cleared by the Server
      // setter are not, so those are derived or fetched again.
      string loginId = _LoginId;
      string hostName = _HostName;
      string version = _Version;

      ResetVersionInfo();
      ResetLoginInfo();

      base.Validate();

      Name = Strings.Trim( Name );
      Server = Strings.Trim( Server );
      ProxyServer = Strings.Trim( ProxyServer );
      Service = Strings.Trim( Service );

      if( string.IsNullOrWhiteSpace( Server ) )
      {
        Server = DEF_HOST;
      }

      if( string.IsNullOrEmpty( Name ) )
      {
        Name = Strings.LCase( Server );
      }

      if( Port < 1 )
      {
        Port = DEF_PORT;
      }

      if( ProxyPort < 1 )
      {
        ProxyPort = 0;
      }

      if( Timeout < 1 )
      {
        Timeout = DEF_TIMEOUT;
      }

      _LoginId = loginId;
      _HostName = hostName;
      _Version = version;
    }

    /// <summary>
    /// Restores the defaults through the setters when the instance is writable. Context,
    /// ClientVersion and Color are not part of this reset. The recorded exception is cleared even
    /// on a read-only instance.
    /// </summary>
    public override void Reset()
    {
      if( !base.IsReadOnly )
      {
        base.Reset();

        Name = DEF_NAME;
        Server = DEF_HOST;
        Port = DEF_PORT;
        Service = null;
        Timeout = DEF_TIMEOUT;
        ProxyServer = null;
        ProxyPort = 0;
        Username = null;
        Password = null;
        ClientName = null;
        Options = ServerOption.None;

        ResetVersionInfo();
        ResetLoginInfo();
      }

      _Exception = null;
    }

    /// <summary>
    /// These helpers write fields directly and ignore the read-only flag; Clone, Merge, Validate
    /// and the setters rely on that.
    /// </summary>
    protected internal void ResetUserInfo()
    {
      _Username = null;
      _Password = null;
    }

    protected internal void ResetProxyInfo()
    {
      _ProxyServer = null;
      _ProxyPort = 0;
    }

    protected internal void ResetVersionInfo()
    {
      _Version = null;
      _VersionInfo = null;
      // default(DateTime) is MinValue, which makes BuildDate parse again.
      _BuildDate = default( DateTime );
    }

    protected internal void ResetHeaderInfo()
    {
      _Headers = null;
    }

    protected internal void ResetLoginInfo()
    {
      _LoginId = null;
      _HostName = null;
    }

    protected internal void ResetClientInfo()
    {
      _ClientName = null;
      _ClientVersion = null;
    }

    public static Boolean IsServerUri( string uri )
    {
      return IsHttpUri( uri ) || IsHttpsUri( uri );
    }

    /// <summary>
    /// Checks the http or https form first, so the constructor here never falls back to a registry
    /// lookup.
    /// </summary>
    public static Boolean IsValidUri( string uri )
    {
      return IsServerUri( uri ) && new ServerUri( uri ).IsValid;
    }

    #region Protected

    /// <summary>
    /// Default name, which GetUri leaves out of the URI.
    /// </summary>
    protected internal const string DEF_NAME = "Local";
    protected internal const string DEF_HOST = "localhost";
    protected internal const string DEF_URL = DEF_HOST + ":80";
    /// <summary>
    /// 100000 milliseconds. GetUri omits it, and a registry timeout of 100 seconds maps to it.
    /// </summary>
    protected internal const Int32 DEF_TIMEOUT = 100000;
    protected internal const Int32 DEF_PORT = 80;
    /// <summary>
    /// Name macro that GetRegisteredServer replaces with the stored default server name.
    /// </summary>
    protected internal const string DEF_SERVER_MACRO = @"%DEFAULT%";

    protected internal const string REG_SERVER_LIST = @"ServerList";
    protected internal const string REG_RECENT_LIST = @"RecentList";
    protected internal const string REG_ENABLE_COMPRESSION = @"EnableCompression";
    protected internal const string REG_BYPASS_PROXY = @"BypassProxy";

    protected internal const string SUP_NAME = @"Name";
    protected internal const string SUP_USERNAME = @"Username";
    protected internal const string SUP_PASSWORD = @"Password";
    protected internal const string SUP_CONTEXT = @"Context";
    protected internal const string SUP_TIMEOUT = @"Timeout";
    protected internal const string SUP_PROXY_SERVER = @"ProxyServer";
    protected internal const string SUP_PROXY_PORT = @"ProxyPort";
    protected internal const string SUP_CLIENT_NAME = @"ClientName";
    protected internal const string SUP_CLIENT_VERSION = @"ClientVersion";
    protected internal const string SUP_OPTIONS = @"Options";
    protected internal const string SUP_COLOR = @"Color";

    /// <summary>
    /// Context used in websocket URLs for 5.x servers that have no Context of their own.
    /// </summary>
    protected internal const string CONTEXT_PATH = @"gdm-ws";

    /// <summary>
    /// Fragment indexes in the base: 0 holds host:port and 1 holds the service path.
    /// </summary>
    private const Int32 UF_SERVER = 0;
    private const Int32 UF_SERVICE = 1;

    #endregion
  }
}
