/*
 * Exposes server administration to .NET and COM clients through calls that report failure by
 * storing an exception instead of throwing. Each operation clears the last error and forwards to a
 * proxy that is created lazily for the current server URI. On any exception it records the error
 * in the Exception property and returns a fallback: an empty collection, an empty string, false or
 * null. Connect, Disconnect, Abort, CancelAsync and SetPassword act on that proxy first and then
 * call the base class. Callers read Exception after a call to tell a genuinely empty result from a
 * failed one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Web.Services3.Messaging;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// COM clients see this class only through _ServerAdminActions, because ClassInterfaceType.None
    /// stops an automatic class interface from being generated.
    /// </summary>
    [Guid("A44D267A-89F4-40ab-8340-01F3ED919496")]
    [ComDefaultInterface(typeof(_ServerAdminActions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerAdminActions : ServiceActions, _ServerAdminActions
    {
        #region Constructor

        /// <summary>
        /// Parameterless constructor, needed for COM activation; it targets a local default URI and
        /// connects through the chained constructors.
        /// </summary>
        public ServerAdminActions()
            : this("http://localhost:80/")
        {
        }
        public ServerAdminActions(String uri)
            : this(new ServerUri(uri))
        {
        }
        public ServerAdminActions(ServerUri uri)
            : this(null, uri)
        {
        }
        /// <summary>
        /// Every constructor ends here: the base is set up with the optional host, and then Connect
        /// prepares the proxy for the URI.
        /// </summary>
        public ServerAdminActions(ServiceActions host, ServerUri uri)
            : base(host)
        {
            Connect(uri);
        }

        #endregion

        #region Get/Set

        public ServerSettings GetAllServerSettings()
        {
            // Passes "%" as the section argument; the result and the failure handling are those of
            // GetServerSettings.
            return GetServerSettings("%");
        }

        public ServerSettings GetServerSettings(String section)
        {
            // On failure the returned collection is empty and Exception holds the error, so an
            // empty result alone does not prove that no settings exist.
            ClearException();
            try
            {
                return new ServerSettings(Service.GetServerSettings(section));
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return new ServerSettings();
            }
        }

        /// <summary>
        /// Returns the trimmed value when the setting reports HasValue; otherwise, or if anything
        /// throws, it returns defaultValue. When HasValue is true but Value is null, the result is
        /// null rather than the default.
        /// </summary>
        public string GetServerSettingValue(string section, string key, string defaultValue = null)
        {
            try
            {
                ServerSetting setting = GetServerSetting(section, key, defaultValue);
                if (setting.HasValue)
                    return setting.Value?.Trim();
            }
            catch { /*Empty Implementation*/}

            return defaultValue;
        }

        public ServerSetting GetServerSetting(String section, String key, string defaultValue = null)
        {
            ClearException();
            try
            {
                return Service.GetServerSetting(section, key);
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                // Instead of null, the caller gets a new setting built from the requested section,
                // key and default.
                return new ServerSetting(section, key, defaultValue);
            }
        }
        public Boolean DeleteServerSettings(IEnumerable<ServerSetting> settings)
        {
            // Reduces the settings to their ids and deletes by id, so only Id matters for each
            // element.
            return DeleteServerSettings(settings.GetIds());
        }
        /// <summary>
        /// Explicit implementation for COM callers, which pass an Int32Collection; it forwards to
        /// the IEnumerable&lt;int&gt; overload.
        /// </summary>
        bool _ServerAdminActions.DeleteServerSettings(Int32Collection ids)
        {
            return DeleteServerSettings(ids);
        }
        public Boolean DeleteServerSettings(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // The ids are turned into an array for the proxy; a true result only means the
                // call completed without an exception.
                Service.DeleteServerSettings(ids.AsArray());
                return true;
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }
        public Boolean DeleteServerSetting(ServerSetting setting)
        {
            return DeleteServerSetting(setting.Id);
        }
        public Boolean DeleteServerSetting(int id)
        {
            ClearException();
            try
            {
                Service.DeleteServerSetting(id);
                return true;
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }
        /// <summary>
        /// Creation and update go through one server call, and the server's returned settings
        /// replace the argument.
        /// </summary>
        public Boolean CreateServerSettings(ref ServerSettings settings)
        {
            return UpdateServerSettings(ref settings);
        }
        public Boolean UpdateServerSettings(ref ServerSettings settings)
        {
            ClearException();
            try
            {
                // settings is reassigned only after the call succeeds, so on failure the caller
                // keeps its original collection.
                settings = new ServerSettings(Service.UpdateServerSettings(settings.AsArray()));
                return true;
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        public Boolean CreateServerSetting(ref ServerSetting setting)
        {
            return UpdateServerSetting(ref setting);
        }
        public Boolean UpdateServerSetting(ref ServerSetting setting)
        {
            ClearException();
            try
            {
                // On failure the ref argument is left unchanged, because the assignment never
                // happens.
                setting = Service.UpdateServerSetting(setting);
                return true;
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        public SessionInfos GetSessionInfos()
        {
            ClearException();
            try
            {
                return new SessionInfos(Service.GetSessionInfos());
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return new SessionInfos();
            }
        }

        public LicenseInfo GetLicenseInfo()
        {
            ClearException();
            try
            {
                return Service.GetLicenseInfo();
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                // Unlike the collection calls, this one yields null on failure, so callers must
                // check for null before use.
                return null;
            }
        }

        public PropertyItems GetSystemProperties()
        {
            ClearException();
            try
            {
                return new PropertyItems(Service.GetSystemProperties());
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return new PropertyItems();
            }
        }

        public String GetServerTimeZone()
        {
            ClearException();
            try
            {
                return Service.GetServerTimeZone();
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                // An empty string here cannot be told apart from an empty server reply without
                // checking Exception.
                return String.Empty;
            }
        }

        public Boolean IsDatabaseAlive()
        {
            ClearException();
            try
            {
                return Service.IsDatabaseAlive();
            }
            catch (Exception e)
            {
                // false covers both a database reported as down and a call that failed; Exception
                // tells the two apart.
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        public Boolean SetLoggerLevel(String logger, String level)
        {
            ClearException();
            try
            {
                Service.SetLoggerLevel(logger, level);
                return true;
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                return false;
            }
        }

        public String GetLoggerLevel(String logger)
        {
            ClearException();
            try
            {
                return Service.GetLoggerLevel(logger);
            }
            catch (Exception e)
            {
                Exception = new ExceptionEventArgs(e);
                // An empty string also signals failure here, as in GetServerTimeZone.
                return String.Empty;
            }
        }

        #endregion

        #region Instance

        /// <summary>
        /// These hide the base NewInstance overloads that take the same arguments, and return the
        /// generic result typed as ServerAdminActions.
        /// </summary>
        public new ServerAdminActions NewInstance()
        {
            return NewInstance<ServerAdminActions>();
        }
        public new ServerAdminActions NewInstance(int timeout)
        {
            return NewInstance<ServerAdminActions>(timeout);
        }
        public new ServerAdminActions NewInstance(String username, String password)
        {
            return NewInstance<ServerAdminActions>(username, password);
        }
        public new ServerAdminActions NewInstance(ServerOption options)
        {
            return NewInstance<ServerAdminActions>(options);
        }

        #endregion

        #region Service

        /// <summary>
        /// Proxy for the current URI; it is null before first use, after a Connect without early
        /// binding, and after Disconnect.
        /// </summary>
        private ServerAdminActionsService _Service;
        public ServerAdminActionsService Service
        {
            get
            {
                // Builds the proxy from the ServerUri property on first access and reuses it
                // afterwards.
                return _Service ?? (_Service = new ServerAdminActionsService(ServerUri));
            }
        }

        #endregion

        #region Connection

        public override ServiceInfo ServiceInfo
        {
            // Reading this goes through Service, so it creates the proxy if none exists yet.
            get { return Service.ServiceInfo; }
        }

        public override void Connect(ServerUri uri)
        {
            // With early binding the proxy is created now for the new URI; otherwise the previous
            // one is dropped and the lazy getter creates a new one on first use.
            if (uri.EarlyBinding)
                _Service = new ServerAdminActionsService(uri);
            else
                _Service = null;
            // Base connection handling runs only after the proxy field has been replaced or
            // cleared.
            base.Connect(uri);
        }

        /// <summary>
        /// Disposes the proxy through its Component base, if one exists, and clears the field so
        /// the next Service access builds a fresh one.
        /// </summary>
        public override void Disconnect()
        {
            ((Component)_Service)?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        /// <summary>
        /// Aborts a pending request on the proxy, if one was created, before the base abort runs.
        /// </summary>
        public override void Abort()
        {
            ((WebClientProtocol)_Service)?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            // Cancels the matching asynchronous call on the proxy, if one exists, then in the
            // base.
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Applies the password to the proxy when one exists, then to the base.
        /// </summary>
        protected override void SetPassword(string password)
        {
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        #endregion

        #region Type
        /// <summary>
        /// Hides object.GetType only for calls made through a ServerAdminActions-typed reference,
        /// and returns typeof(ServerAdminActions) whatever the runtime type is.
        /// </summary>
        public new Type GetType()
        {
            return typeof(ServerAdminActions);
        }

        #endregion
    }
}
