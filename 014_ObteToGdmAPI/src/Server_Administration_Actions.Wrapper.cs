/*
 * Declares the COM contract for a server administration object. It repeats the connection, build
 * and exception members of the security actions contract. It adds calls for license information,
 * system properties, sessions, database liveness, the server time zone, logger levels and server
 * settings.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// Server Admin actions instantiate this back-end object to connect to the Notification or office server to check portal status,
	/// view log settings, get license information or retrieve system settings.
	/// </summary>
	[Guid("CB7D08A1-58B4-47D3-B8BC-57BBD85BAF2F")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ServerAdminActions : IServerConnection, IException, IDisposable
	{
		ServerUri ServerUri { get; }

		bool Connected { get; }

		string LoginId { get; }

		string Version { get; }

		string TimeZone { get; }

		string BuildVersion { get; }

		DateTime BuildDate { get; }

		bool TestConnection();

		bool HasException { get; }
	
		void ClearException();

		ExceptionEventArgs Exception { get; }
		
		void Reset();

		void Abort();

		void Disconnect();

		void Connect(ServerUri serverUri);
	
		void Reconnect(ServerUri serverUri);
	
		void CancelAsync(object userState);

		void Dispose();

		LicenseInfo GetLicenseInfo();

		PropertyItems GetSystemProperties();

		SessionInfos GetSessionInfos();
		
		bool IsDatabaseAlive();

		string GetServerTimeZone();

		/// <summary>
		/// The logger name and the level are both plain strings, and the bool result reports the
		/// outcome.
		/// </summary>
		bool SetLoggerLevel(string logger, string level);

		string GetLoggerLevel(string logger);

		bool CreateServerSetting(ref ServerSetting setting);

		/// <summary>
		/// Settings can be created or updated singly or as a collection, passed by ref so the
		/// caller's variable may be reassigned.
		/// </summary>
		bool CreateServerSettings(ref ServerSettings settings);

		bool UpdateServerSetting(ref ServerSetting setting);

		bool UpdateServerSettings(ref ServerSettings settings);

		bool DeleteServerSetting(int id);

		bool DeleteServerSettings(Int32Collection ids);

		/// <summary>
		/// Settings are addressed by section and key. defaultValue is optional and is null when
		/// omitted.
		/// </summary>
		ServerSetting GetServerSetting(string section, string key, string defaultValue = null);

		string GetServerSettingValue(string section, string key, string defaultValue = null);

		ServerSettings GetServerSettings(string section);
	}
}
