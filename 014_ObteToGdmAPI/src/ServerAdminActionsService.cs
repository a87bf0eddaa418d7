/*
 * Client proxy for server administration calls: settings looked up by section or by section and
 * key, session and system property lists, license and time zone lookups, a database liveness check
 * and runtime logger levels. Each blocking method reaches the server by one of two routes. Some
 * forward to CompositeService, a helper built on first use according to Is5X and cached in
 * _CompositeAPI. The rest call Invoke directly with the method's own name and its arguments. Every
 * Async method runs the matching blocking method on the thread pool, and the constructors fix the
 * endpoint either as a full URL or as a ServerUri plus a service path.
 */
#pragma warning disable 1591

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using ObteTo.Gdm.Base;
using Microsoft.Web.Services3;
using System.Threading.Tasks;
using System.Xml;

namespace ObteTo.Gdm.API
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ServerAdminActionsService : ServiceAPI, IServerAdminCompositeService, ICompositeService
	{
		/// <summary>
		/// Relative service path handed to the base constructor when only a ServerUri is given; the
		/// constructor taking an explicit service path uses that path instead.
		/// </summary>
		protected internal const string CONTEXT_PATH = "config-ws/ServerAdminActionsService";

		/// <summary>
		/// Cached helper behind CompositeAPI; null until first use, and null again after
		/// ResetCompositeAPI disposes it.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		#region Async methods

		/// <summary>	
		/// <para>
		/// Get settings for the given section.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ServerSetting[]> GetServerSettingsAsync(string section)
		{
			// Task.Run moves the blocking call onto a thread pool thread. Exceptions from the call
			// surface when the returned task is awaited, and with no cancellation token a started
			// request runs to completion.
			return Task.Run(() => GetServerSettings(section));
		}

		/// <summary>	
		/// <para>
		/// Delete the settings with the given identifiers.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteServerSettingsAsync(int[] ids)
		{
			return Task.Run(() => DeleteServerSettings(ids));
		}		

		/// <summary>	
		/// <para>
		/// Persist the specified settings.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ServerSetting[]> UpdateServerSettingsAsync(ServerSetting[] settings)
		{
			return Task.Run(() => UpdateServerSettings(settings));
		}

		/// <summary>	
		/// <para>
		/// Returns the setting with the given section id and key
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ServerSetting> GetServerSettingAsync(string section, string key)
		{
			return Task.Run(() => GetServerSetting(section, key));
		}

		/// <summary>	
		/// <para>
		/// Delete the setting with the given identifier.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteServerSettingAsync(int id)
		{
			return Task.Run(() => DeleteServerSetting(id));
		}

		/// <summary>	
		/// <para>
		/// Persist the specified setting.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ServerSetting> UpdateServerSettingAsync(ServerSetting setting)
		{
			return Task.Run(() => UpdateServerSetting(setting));
		}

		/// <summary>	
		/// <para>
		/// Get information about all currently active sessions.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<SessionInfo[]> GetSessionInfosAsync()
		{
			return Task.Run(() => GetSessionInfos());
		}

		/// <summary>	
		/// <para>
		/// Retrieve system property settings.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ObteTo.Gdm.Base.PropertyItem[]> GetSystemPropertiesAsync()
		{
			return Task.Run(() => GetSystemProperties());
		}
		
		/// <summary>
		/// Runs GetLicenseInfo in the background; that method calls the server through Invoke
		/// rather than through the composite helper.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<LicenseInfo> GetLicenseInfoAsync()
		{
			return Task.Run(() => GetLicenseInfo());
		}

		/// <summary>	
		/// <para>
		/// Get the server time zone id.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetServerTimeZoneAsync()
		{
			return Task.Run(() => GetServerTimeZone());
		}

		/// <summary>	
		/// <para>
		/// Returns true if database is alive and can process queries.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<bool> IsDatabaseAliveAsync()
		{
			return Task.Run(() => IsDatabaseAlive());
		}

		/// <summary>	
		/// <para>
		/// Set the logging level at runtime
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task SetLoggerLevelAsync(string logger, string logLevel)
		{
			return Task.Run(() => SetLoggerLevel(logger, logLevel));
		}

		/// <summary>	
		/// <para>
		/// Get the logging level at runtime
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetLoggerLevelAsync(string logger)
		{
			return Task.Run(() => GetLoggerLevel(logger));
		}
		#endregion	
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ServerSetting[] GetServerSettings(string section)
		{
		
			// Forwarded to the helper chosen by CompositeAPI, so the first such call decides and
			// caches the Is5X branch.
			return CompositeService.GetServerSettings(section);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteServerSettings(int[] ids)
		{
		
			CompositeService.DeleteServerSettings(ids);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ServerSetting[] UpdateServerSettings(ServerSetting[] settings)
		{
		
			return CompositeService.UpdateServerSettings(settings);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getServerSetting", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getServerSettingResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ServerSetting GetServerSetting(string section, string key)
		{
			// Invoke gets this method's own name and an argument array in parameter order, section
			// then key; the element names in the attribute above shape the request and response
			// bodies.
			object[] results = this.Invoke("GetServerSetting", new object[] {
						section,
						key});
			// The single return value is the first element of the result array, as named by the
			// return attribute above.
			return ((ServerSetting)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteServerSetting", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteServerSettingResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteServerSetting(int id)
		{
			// The result array is ignored because the method returns nothing.
			this.Invoke("DeleteServerSetting", new object[] {
						id});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateServerSetting", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateServerSettingResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ServerSetting UpdateServerSetting(ServerSetting setting)
		{
			object[] results = this.Invoke("UpdateServerSetting", new object[] {
						setting});
			return ((ServerSetting)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public SessionInfo[] GetSessionInfos()
		{
		
			return CompositeService.GetSessionInfos();			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.Base.PropertyItem[] GetSystemProperties()
		{
		
			return CompositeService.GetSystemProperties();			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getLicenseInfo", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getLicenseInfoResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public LicenseInfo GetLicenseInfo()
		{
			// Empty argument array because the request carries no parameters.
			object[] results = this.Invoke("GetLicenseInfo", new object[0]);
			return ((LicenseInfo)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getServerTimeZone", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getServerTimeZoneResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetServerTimeZone()
		{
			object[] results = this.Invoke("GetServerTimeZone", new object[0]);
			return ((string)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="isDatabaseAlive", RequestNamespace="http://www.lorvidex.com", ResponseElementName="isDatabaseAliveResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public bool IsDatabaseAlive()
		{
			object[] results = this.Invoke("IsDatabaseAlive", new object[0]);
			// Unboxing cast: the first element must be a boxed bool, since a null there makes the
			// cast throw rather than yield false.
			return ((bool)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setLoggerLevel", RequestNamespace="http://www.lorvidex.com", ResponseElementName="setLoggerLevelResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void SetLoggerLevel(string logger, string logLevel)
		{
			// Both strings are sent as given, logger before level, with no validation on this
			// side.
			this.Invoke("SetLoggerLevel", new object[] {
						logger,
						logLevel});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getLoggerLevel", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getLoggerLevelResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetLoggerLevel(string logger)
		{
			object[] results = this.Invoke("GetLoggerLevel", new object[] {
						logger});
			return ((string)(results[0]));
		}
		
		#region Service Composite
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IServerAdminCompositeService CompositeService
		{
			// Casts the lazily built helper to the settings interface; each helper class created
			// in CompositeAPI must implement IServerAdminCompositeService, or this cast throws
			// InvalidCastException.
			get { return (IServerAdminCompositeService) CompositeAPI; }
		}
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get
			{
				// Returns the cached helper, so Is5X is read only when no helper exists yet.
				if (_CompositeAPI != null) return _CompositeAPI;
		
				// Is5X selects ServerCompositeService2, otherwise ServerCompositeService1; either
				// one receives this proxy instance.
				if (Is5X)
				{
					_CompositeAPI = new ServerCompositeService2(this);
				}
				else
				{
					_CompositeAPI = new ServerCompositeService1(this);
				}
				return _CompositeAPI; 
			}
		}	
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI
		{
			// Reports whether a helper exists without creating one, unlike a read of CompositeAPI.
			get { return _CompositeAPI != null; }
		}
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			// Nothing to release when no helper was built; otherwise it is disposed and then
			// cleared, so the next CompositeAPI read builds a new one and reads Is5X again.
			if (_CompositeAPI == null) return;
			_CompositeAPI.Dispose();
			_CompositeAPI = null;
		}
		#endregion

		#region constructors
			
		public ServerAdminActionsService()
		{
			// Default endpoint on the local host at port 80, using the same path as CONTEXT_PATH.
			this.Url = "http://localhost:80/config-ws/ServerAdminActionsService";
		}
		
		public ServerAdminActionsService(string serverUrl)
		{
			// The full endpoint URL is taken as is; neither ServerUri nor CONTEXT_PATH is
			// involved.
			this.Url = serverUrl;
		}
		
		public ServerAdminActionsService(ServerUri serverUri)
			: base(serverUri, CONTEXT_PATH)
		{
		}
		
		/// <summary>
		/// Lets the caller replace CONTEXT_PATH with another service path on the same server.
		/// </summary>
		public ServerAdminActionsService(ServerUri serverUri, string service)
			: base(serverUri, service)
		{
		}	
		#endregion
	}	
}
#pragma warning restore 1591
