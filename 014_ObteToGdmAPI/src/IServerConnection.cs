/*
 * Base contract that the import/export, audit and formula action interfaces extend. It holds
 * connection state and server metadata, connect, reconnect, disconnect and abort calls, connect
 * and disconnect events, and exception reporting through Core.IException and OnException. Because
 * it extends IDisposable, holders should dispose of connections. The NewInstance<T> overloads
 * create another connection of type T from a timeout, credentials, options or a URI.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public interface IServerConnection : Core.IException, IDisposable {
        #region Properties

        ServerUri ServerUri { get; }

        bool Connected { get; }

        string LoginId { get; }

        string TimeZone { get; }

        ServiceInfo ServiceInfo { get;}

        string Version { get; }

        string BuildVersion { get; }

        DateTime BuildDate { get; }
        
        Version VersionInfo { get; }

        #endregion Properties

        #region Methods

        bool TestConnection();

        string GetBuildVersion();

        void Reset();

        void Abort();

        void Disconnect();
        /// <summary>
        /// Connect() and the string-URI overloads are hidden from COM; the ServerUri overloads are
        /// the ones _AuditActions and _FormulaActions re-declare.
        /// </summary>
        [ComVisible(false)]
        void Connect();
        [ComVisible(false)]
        void Connect(string uri);
        void Connect(ServerUri serverUri);
        [ComVisible(false)]
        void Reconnect(string uri);
        void Reconnect(ServerUri serverUri);

        void CancelAsync(object userState);
        /// <summary>
        /// T is constrained to IServerConnection, so every overload yields another connection of
        /// the caller's chosen interface.
        /// </summary>
        T NewInstance<T>(int timeout) where T : IServerConnection;
        T NewInstance<T>(string username, string password) where T : IServerConnection;
        T NewInstance<T>(ServerOption options) where T : IServerConnection;
        T NewInstance<T>() where T : IServerConnection;
        T NewInstance<T>(string uri) where T : IServerConnection;
        T NewInstance<T>(ServerUri uri) where T : IServerConnection;

        #endregion Methods

        #region Events

        event EventHandler OnConnect;

        event EventHandler OnDisconnect;

        event ExceptionEventHandler OnException;

        #endregion Events
    }
}
