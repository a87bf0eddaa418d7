/*
 * Abstract base for a server connection that keeps a connection descriptor (ServerUri) and lazily
 * fetches and caches the server version and time zone. It raises connect, disconnect and exception
 * events. Connect stores a read-only clone of the given uri, and Disconnect drops the cached time
 * zone before raising OnDisconnect. Objects built with a host forward all exception reads, writes
 * and clears up the host chain, so the outermost object holds the error state and decides whether
 * to throw or raise OnException. Each instance subscribes to the static
 * ServiceAPI.OnPasswordChange in its constructor and unsubscribes in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ExceptionEventArgs = ObteTo.Gdm.Base.ExceptionEventArgs;

namespace ObteTo.Gdm.API
{
    [ComVisible(false)]
    public abstract class ServiceActions : IServerConnection, ObteTo.Gdm.Core.IException, IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every subclass; null means ServerAdminActionsService is used.
        /// </summary>
        private static Type _DefaultServiceType;

        /// <summary>
        /// Set only when the host implements IGdmBaseAPI; otherwise the four control properties
        /// below return null.
        /// </summary>
        private readonly IGdmBaseAPI _BaseAPI;
        /// <summary>
        /// When non-null, exception state lives on the host instead of in _Exception.
        /// </summary>
        private readonly ServiceActions _Host;
        private ExceptionEventArgs _Exception;
        /// <summary>
        /// Cache for TimeZone; cleared by Disconnect, so the next read queries the server again.
        /// </summary>
        private string _ServerTimeZone;
        private ServerUri _ServerUri;

        public virtual PolicyControl PolicyControl => _BaseAPI?.PolicyControl;
        public virtual LicenseControl LicenseControl => _BaseAPI?.LicenseControl;
        public virtual FeatureControl FeatureControl => _BaseAPI?.FeatureControl;
        public virtual ObteTo.Gdm.Base.ReadOnlyPropertyItems ServerInfo => _BaseAPI?.ServerInfo;

        public T NewInstance<T>(int timeout) where T : IServerConnection => NewInstance<T>(ServerUri.NewInstance(timeout));
        public T NewInstance<T>(string username, string password) where T : IServerConnection => NewInstance<T>(ServerUri.NewInstance(username, password));
        public T NewInstance<T>(ServerOption options) where T : IServerConnection => NewInstance<T>(ServerUri.NewInstance(options));
        public T NewInstance<T>() where T : IServerConnection => NewInstance<T>(ServerUri);
        public T NewInstance<T>(string uri) where T : IServerConnection => NewInstance<T>(new ServerUri(uri));
        /// <summary>
        /// Every overload ends here; T needs a constructor taking (host, ServerUri), and it
        /// receives this object's host rather than this object itself.
        /// </summary>
        public virtual T NewInstance<T>(ServerUri uri) where T : IServerConnection => (T)Activator.CreateInstance(typeof(T), _Host, uri);

        public static bool TestConnection(string uri, out Exception exception) => TestConnection(new ServerUri(uri), out exception);

        /// <summary>
        /// Probes the server by opening a ServerAdminActions on uri; success means it reports a
        /// non-empty Version. On success the caller's uri object is updated in place with the
        /// resolved URL (only when it differs), headers and version. An empty version with no
        /// recorded error returns false with exception left null.
        /// </summary>
        public static bool TestConnection(ServerUri uri, out Exception exception)
        {
            exception = null;
            try
            {
                using (var context = new ServerAdminActions(uri))
                    if (!String.IsNullOrEmpty(context.Version))
                    {
                        if (!uri.GetServerUrl().Equals(context.ServerUri.GetServerUrl()))
                            uri.SetUri(context.ServerUri.GetUri());
                        uri.Headers = context.ServerUri.Headers;
                        uri.Version = context.ServerUri.Version;
                        return true;
                    }
                    else if (context.HasException)
                        exception = context.Exception.Exception;
            }
            catch (Exception exc)
            {
                exception = exc;
            }

            return false;
        }

        /// <summary>
        /// Reading Version may query the server on first use; Connected calls this on every access.
        /// </summary>
        public virtual bool TestConnection() => !String.IsNullOrEmpty(ObteTo.Gdm.Core.Strings.Trim(Version));

        public virtual string LoginId => ServerUri.LoginId;
        public virtual bool Connected => TestConnection();

        public virtual string TimeZone
        {
            get
            {
                ClearException();
                try
                {
                    // Only a successful result is cached; on failure empty is returned, the error
                    // recorded, and the next read retries.
                    return _ServerTimeZone ?? (_ServerTimeZone = new ServerAdminActionsService(ServerUri).GetServerTimeZone());
                }
                catch (Exception exc)
                {
                    Exception = new ExceptionEventArgs(exc);
                    return String.Empty;
                }
            }
        }

        [ComVisible(false)]
        public virtual Version VersionInfo
        {
            // Without a stored version, reading Version first fetches and stores it, then parses
            // the string.
            get { return !_ServerUri.HasVersion ? ServerUri.GetBuildVersion(Version) : _ServerUri.VersionInfo; }
        }

        public virtual string Version
        {
            // Lazy: the first read calls GetBuildVersion and stores the result on the connection
            // descriptor for later reads.
            get { if (!_ServerUri.HasVersion) _ServerUri.Version = GetBuildVersion(); return _ServerUri.Version; }
        }

        public virtual string GetBuildVersion()
        {
            ClearException();
            try
            {
                // The service type is built with ServerUri as its only constructor argument and
                // must derive from ServiceAPI for the cast.
                return ((ServiceAPI)Activator.CreateInstance(DefaultServiceType, ServerUri)).GetBuildVersion();
            }
            catch (Exception exc)
            {
                Exception = new ExceptionEventArgs(exc);
                return String.Empty;
            }
        }

        /// <summary>
        /// The setter silently ignores null or any type not derived from ServiceAPI, keeping the
        /// previous value.
        /// </summary>
        protected static Type DefaultServiceType { get => _DefaultServiceType ?? typeof(ServerAdminActionsService); set { if (typeof(ServiceAPI).IsAssignableFrom(value)) _DefaultServiceType = value; } }

        public virtual string BuildVersion => VersionInfo.ToString();

        public virtual DateTime BuildDate
        {
            get { return !_ServerUri.HasVersion ? ServerUri.GetBuildDate(Version) : _ServerUri.BuildDate; }
        }

        [ComVisible(false)]
        public virtual ServiceInfo ServiceInfo => null;

        public virtual ServerUri ServerUri => _ServerUri;

        protected virtual void SetPassword(string password)
        {
            _ServerUri.SetPassword(password);
        }

        /// <summary>
        /// A password change reported for the same server URL (case-insensitive) is copied into
        /// this connection, but only for Veldelia authentication and only when the password actually
        /// differs.
        /// </summary>
        private void ServiceAPI_OnPasswordChange(object sender, ObteTo.Gdm.Base.ExecutionEventArgs e)
        {
            if ((_ServerUri.AuthenticationMethod != AuthenticationMethod.Veldelia) || !(e.Item is ServerUri item) || !(e.Data is string password))
                return;
            if (_ServerUri.GetServerUrl().Equals(item.GetServerUrl(), StringComparison.OrdinalIgnoreCase) && !_ServerUri.Password.Equals(password))
                SetPassword(password);
        }

        public virtual void Reset()
        {
            Disconnect();
        }

        public virtual void Abort()
        {
        }

        public virtual void CancelAsync(object userState)
        {
        }

        /// <summary>
        /// Only the time zone cache is dropped; the descriptor and its stored version remain. Reset
        /// and Dispose both come through here, so OnDisconnect handlers run for each.
        /// </summary>
        public virtual void Disconnect()
        {
            _ServerTimeZone = null;
            RaiseOnDisconnect(this, EventArgs.Empty);
        }

        [ComVisible(false)]
        public virtual void Reconnect(string uri) => Reconnect(new ServerUri(uri));

        public virtual void Reconnect(ServerUri uri)
        {
            Disconnect();
            Connect(uri);
        }

        [ComVisible(false)]
        public virtual void Connect() => Connect(ServerUri);

        [ComVisible(false)]
        public virtual void Connect(string uri) => Connect(new ServerUri(uri));

        public virtual void Connect(ServerUri uri)
        {
            // A clone is kept instead of the caller's object, so later edits to the argument don't
            // reach this connection.
            _ServerUri = uri.Clone();
            _ServerUri.IsReadOnly = true;
            RaiseOnConnect(this, EventArgs.Empty);
        }

        //
        // Connection Events
        //
        private List<EventHandler> e_OnDisconnect;
        /// <summary>
        /// Handlers are kept in a list: adding the same handler twice makes it run twice, and
        /// remove takes out one occurrence. If a handler throws, ForEach stops and later handlers
        /// are skipped.
        /// </summary>
        public event EventHandler OnDisconnect { add { (e_OnDisconnect ?? (e_OnDisconnect = new List<EventHandler>())).Add(value); } remove => e_OnDisconnect?.Remove(value); }
        protected internal void RaiseOnDisconnect(object sender, EventArgs e) => e_OnDisconnect?.ForEach(h => h?.Invoke(sender, e));

        private List<EventHandler> e_OnConnect;
        public event EventHandler OnConnect { add { (e_OnConnect ?? (e_OnConnect = new List<EventHandler>())).Add(value); } remove => e_OnConnect?.Remove(value); }
        protected internal void RaiseOnConnect(object sender, EventArgs e) => e_OnConnect?.ForEach(h => h?.Invoke(sender, e));

        //
        // Error while working w/ the server
        //
        public virtual bool HasException => Exception != null;
        /// <summary>
        /// Clears this level and then every host above it, since reads come from the root.
        /// </summary>
        public virtual void ClearException()
        {
            _Exception = null;
            _Host?.ClearException();
        }

        /// <summary>
        /// Exceptions that aren't already ExceptionEventArgs are wrapped before going through the
        /// public setter.
        /// </summary>
        Exception ObteTo.Gdm.Core.IException.Exception { get => Exception; set => Exception = value is ExceptionEventArgs args ? args : new ExceptionEventArgs(value); }

        public virtual ExceptionEventArgs Exception
        {
            get => _Host == null ? _Exception : _Host.Exception;
            // With a host, the value is passed up, so only the root stores it, throws or raises
            // events. At the root _Host is null, so ServerUri.RaiseExceptions alone decides: when
            // true the inner exception is thrown and OnException is not raised. Setting null only
            // clears the state and raises nothing.
            protected internal set
            {
                if (_Host != null)
                    _Host.Exception = value;
                else
                {
                    _Exception = value;
                    if (_Exception == null)
                        return;
                    if (ServerUri.RaiseExceptions && (_Host == null || _Host.ServerUri.SuppressExceptions))
                        throw _Exception.Exception;
                    RaiseOnException(this, _Exception);
                }
            }
        }

        private List<ObteTo.Gdm.Base.ExceptionEventHandler> e_OnException;
        public event ObteTo.Gdm.Base.ExceptionEventHandler OnException { add { (e_OnException ?? (e_OnException = new List<ObteTo.Gdm.Base.ExceptionEventHandler>())).Add(value); } remove => e_OnException?.Remove(value); }
        protected internal void RaiseOnException(object sender, ExceptionEventArgs e) => e_OnException?.ForEach(h => h?.Invoke(sender, e));

        /// <summary>
        /// Unsubscribing from the static event matters because the static subscription would
        /// otherwise keep this instance reachable and still receive password changes.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            ServiceAPI.OnPasswordChange -= ServiceAPI_OnPasswordChange;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the descriptor is created and the password
        /// subscription made before the host is stored.
        /// </summary>
        protected ServiceActions(ServiceActions host)
            : this()
        {
            _Host = host;
            if (_Host is IGdmBaseAPI API)
                _BaseAPI = API;
        }

        protected ServiceActions()
        {
            _ServerUri = new ServerUri();
            ServiceAPI.OnPasswordChange += ServiceAPI_OnPasswordChange;
        }

        static ServiceActions()
        {
            // Runs once, before first use of the type, and changes process-wide
            // ServicePointManager settings that affect all other connections in the process.
            System.Net.ServicePointManager.Expect100Continue = true;
            ObteTo.Gdm.Base.AppLogger.Add($@"SecurityProtocol.Sys: {System.Net.ServicePointManager.SecurityProtocol}");
            // Removes SSL 3.0 and TLS 1.0 from the protocols the system had, then adds TLS 1.1,
            // 1.2 and 1.3; the log lines record the value before and after.
            System.Net.ServicePointManager.SecurityProtocol &= ~(System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls);
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
            ObteTo.Gdm.Base.AppLogger.Add($@"SecurityProtocol.App: {System.Net.ServicePointManager.SecurityProtocol}");
        }
    }
}
