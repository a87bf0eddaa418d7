/*
 * Provides an abstract SOAP client base on WSE 3 that every generated call runs through. The
 * ServerUri-based constructors copy connection settings from a ServerUri into the protocol (URL,
 * timeout, proxy and the process-wide SSL callback), then keep a read-only ServerUri.Clone() that
 * the setters unlock, change and lock again. A policy holding one ServiceAssertion makes WSE use a
 * ClientOutputFilter, which adds a client header filled from a cached resource template and a
 * Kerberos or username token. Invoke wraps base.Invoke with before and after events, an optional
 * file cache for parameterless methods marked cacheable, and static completion and exception
 * events. A service passed to the protected copy constructor also receives invoke events, and
 * derived classes may expose a composite API that cancel, abort, dispose and setting changes
 * reach.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Tokens;
using Microsoft.Web.Services3.Xml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using static ObteTo.Gdm.Core.CoreGlobals;
using static ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.API
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[DesignerCategory("Generic")]
	[WebServiceBinding(Name = "ServiceAPI", Namespace = "http://www.lorvidex.com")]
	public abstract class ServiceAPI : WebServicesClientProtocol, ICompositeService
	{
		#region " Service Information"

		/// <summary>
		/// Sole policy assertion for this instance; the constructor wraps it in _Policy so WSE asks
		/// it for the client output filter.
		/// </summary>
		private readonly ServiceAssertion _Assertion;
		internal ServiceAssertion Assertion => _Assertion;

		private readonly Microsoft.Web.Services3.Design.Policy _Policy;
		internal Microsoft.Web.Services3.Design.Policy Policy
		{
			get { return this._Policy; }
		}

		internal string ClientName
		{
			get { return this.ServerUri.ClientName; }
		}
		internal string ClientVersion
		{
			get { return this.ServerUri.ClientVersion; }
		}

		/// <summary>
		/// Parsed header template from the SOAPHEADERS resource, static and so shared by all
		/// instances; GetClientHeader hands out deep clones so filling in values never changes it.
		/// </summary>
		private static XmlNode _ClientHeader;

		/// <summary>
		/// Computed once per instance from the local time zone id; sent both as an HTTP header and
		/// inside the SOAP client header.
		/// </summary>
		private readonly string _TimeZoneCode = ObteTo.Gdm.Base.TimeZone.GetCode(System.TimeZoneInfo.Local.Id);
		internal string TimeZoneCode
		{
			get { return _TimeZoneCode; }
		}

		/// <summary>
		/// Service given to the protected copy constructor; when set, its invoke events are raised
		/// before this instance's, and its handlers count toward HasInvokeHandlers.
		/// </summary>
		private readonly ServiceAPI _CompositeService;

		private ServiceInfo _ServiceInfo;
		public ServiceInfo ServiceInfo
		{
			// Created on first access and then reused.
			get { return _ServiceInfo ?? (_ServiceInfo = new ServiceInfo(this.ServerUri)); }
		}

		private readonly ServerUri _ServerUri;
		public ServerUri ServerUri
		{
			get { return this._ServerUri; }
		}

		public System.Version VersionInfo
		{
			get { return this.ServerUri.VersionInfo; }
		}

		public bool Is5X
		{
			get { return this.ServerUri.Is5X; }
		}
		public string Version
		{
			get { return this.ServerUri.Version; }
		}
		public string BuildVersion
		{
			get { return this.ServerUri.BuildVersion; }
		}
		public DateTime BuildDate
		{
			get { return this.ServerUri.BuildDate; }
		}

		[System.Web.Services.Protocols.SoapDocumentMethod("", RequestElementName = "getBuildVersion", ResponseElementName = "getBuildVersionResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElement("return")]
		public string GetBuildVersion()
		{
			// Runs through this class's Invoke, which looks the name up by reflection to attach
			// the method and its attributes to the event args.
			object[] results = this.Invoke("GetBuildVersion", new object[0]);
			return ((string)(results[0]));
		}

		/// <summary>
		/// The stored ServerUri stays read-only outside these setters, so each one unlocks it,
		/// writes, relocks it, then calls ResetCompositeAPI so a derived class can drop a composite
		/// API built with the old values.
		/// </summary>
		public void SetClient(string name, string version)
		{
			this._ServerUri.IsReadOnly = false;
			this._ServerUri.ClientName = name;
			this._ServerUri.ClientVersion = version;
			this._ServerUri.IsReadOnly = true;
			ResetCompositeAPI();
		}
		public void SetClient(ServerUri serverUri)
		{
			// Without a client on the given ServerUri, falls back to "GdmScripting" and the
			// resource module version.
			if (serverUri.IsClientSet) SetClient(serverUri.ClientName, serverUri.ClientVersion);
			else SetClient("GdmScripting", ResModule.Version);
			ResetCompositeAPI();
		}
		public void SetUser(string name, string password)
		{
			this._ServerUri.IsReadOnly = false;
			// Only the user name is passed through Trim; the password is stored as given.
			this._ServerUri.Username = Trim(name);
			this._ServerUri.Password = password;
			this._ServerUri.IsReadOnly = true;
			ResetCompositeAPI();
		}
		public void SetUser(ServerUri serverUri)
		{
			this.SetUser(serverUri.Username, serverUri.Password);
			ResetCompositeAPI();
		}
		public void SetPassword(string password)
		{
			this._ServerUri.IsReadOnly = false;
			this._ServerUri.Password = password;
			this._ServerUri.IsReadOnly = true;
			ResetCompositeAPI();
		}
		public void SetProxy(ServerUri serverUri)
		{
			this._ServerUri.IsReadOnly = false;
			this._ServerUri.ProxyServer = serverUri.ProxyServer;
			this._ServerUri.ProxyPort = serverUri.ProxyPort;
			this._ServerUri.BypassDefaultProxy = serverUri.BypassDefaultProxy;
			this._ServerUri.IsReadOnly = true;
			// Three outcomes: an explicit proxy when IsProxySet, an empty WebProxy (direct
			// connection) when the default proxy is bypassed, or null so the default proxy stays
			// in effect.
			if (this._ServerUri.IsProxySet)
				this.SetProxy(this._ServerUri.ProxyServer, this._ServerUri.ProxyPort);
			else if (this._ServerUri.BypassDefaultProxy)
				this.Proxy = new WebProxy();
			else
				this.Proxy = null;
			ResetCompositeAPI();
		}
		public void SetProxy(string server, int port)
		{
			this._ServerUri.IsReadOnly = false;
			this._ServerUri.ProxyServer = server;
			this._ServerUri.ProxyPort = port;
			this._ServerUri.BypassDefaultProxy = false;
			this._ServerUri.IsReadOnly = true;
			// Setting server and port always clears the bypass flag; if ServerUri then reports no
			// proxy set, Proxy becomes null, otherwise a WebProxy using the current user's default
			// credentials.
			this.Proxy = !this._ServerUri.IsProxySet ? null : new WebProxy(this._ServerUri.ProxyServer, this._ServerUri.ProxyPort) { Credentials = CredentialCache.DefaultCredentials };
			ResetCompositeAPI();
		}

		public void CancelAsync(object userState)
		{
			// The composite API is cancelled before this client.
			if (HasCompositeAPI)
				CompositeAPI.CancelAsync(userState);
			base.CancelAsync(userState);
		}
		public override void Abort()
		{
			if (HasCompositeAPI)
				CompositeAPI.Abort();
			base.Abort();
		}

		/// <summary>
		/// Reuses a Kerberos token already held by ServerUri, otherwise creates one for the
		/// principal "HTTP/" plus the host, e.g. HTTP/server01 for host server01, with the
		/// configured impersonation level.
		/// </summary>
		internal KerberosToken GetKerberosToken()
			=> this._ServerUri.GetSecurityToken() as KerberosToken ?? ServerUri.CreateKerberosToken("HTTP/" + this._ServerUri.HostName, this.ServerUri.ImpersonationLevel);

		internal UsernameToken GetUserToken()
		{
			// A username token already held by ServerUri is returned as is, without the
			// Authentication and Encrypted elements added below.
			if (this._ServerUri.GetSecurityToken() is UsernameToken usernameToken)
				return usernameToken;
			string authentication;
			UsernameToken token;
			switch (this._ServerUri.AuthenticationMethod)
			{
				// The label chosen in each case is sent as the text of the Authentication element.
				case AuthenticationMethod.Veldelia:
					authentication = "Basic";
					token = ServerUri.CreateUsernameToken(this._ServerUri.Username, this._ServerUri.Password);
					break;
				case AuthenticationMethod.IpAddress:
					authentication = "IpAddress";
					// An empty or null password is sent as "*", so the token always carries a
					// password.
					token = ServerUri.CreateUsernameToken(this._ServerUri.Username, string.IsNullOrEmpty(this._ServerUri.Password) ? "*" : this._ServerUri.Password);
					break;
				default:
					authentication = "Kerberos";
					// Any other method passes LoginId as the user name and LCase of LoginId as the
					// password.
					token = ServerUri.CreateUsernameToken(this._ServerUri.LoginId, LCase(this._ServerUri.LoginId));
					break;
			}
			// A throwaway XmlDocument only supplies an owner document for creating the extra
			// elements appended to AnyElements.
			XmlElement element = token.GetXml(new XmlDocument()).OwnerDocument.CreateElement("Authentication");
			element.InnerText = authentication;
			token.AnyElements.Add(element);
			element = token.GetXml(new XmlDocument()).OwnerDocument.CreateElement("Encrypted");
			element.InnerText = "True";
			token.AnyElements.Add(element);
			return token;
		}
		internal void AddSecurityFilter(Security security)
		{
			// With MustUnderstand false the server may ignore the security header; Kerberos is
			// used only when the machine is in a domain and the method is Windows, all other
			// combinations send the username token.
			security.MustUnderstand = false;
			if (CoreGlobals.IsInDomain()
				&& this._ServerUri.AuthenticationMethod == AuthenticationMethod.Windows)
				security.Tokens.Add(GetKerberosToken());
			else security.Tokens.Add(GetUserToken());
		}

		/// <summary>
		/// Static, so password-change handlers are shared by all instances.
		/// </summary>
		private static List<ExecutionEventHandler> e_OnPasswordChange;
		protected internal static event ExecutionEventHandler OnPasswordChange
		{
			add
			{
				if (e_OnPasswordChange == null)
					e_OnPasswordChange = [];
				e_OnPasswordChange.Add(value);
			}
			remove
			{
				e_OnPasswordChange?.Remove(value);
			}
		}
		protected internal void RaiseOnPasswordChange(
			object sender,
			ExecutionEventArgs e)
		{
			if (e_OnPasswordChange != null)
				e_OnPasswordChange.ForEach(h => { if (h != null) h(sender, e); });
		}
		protected internal void RaiseOnPasswordChange(ServerUri serverUri, string newPassword)
			=> this.RaiseOnPasswordChange(this, new ExecutionEventArgs(serverUri, newPassword, ExecutionMethod.ChangePassword));
		#endregion

		#region " SSL Functions"
		internal static XmlNode GetClientHeader()
		{
			// After the first load every call returns a deep clone of the cached node.
			if (_ClientHeader != null) return (XmlNode)_ClientHeader.CloneNode(true);
			var xml = new XmlDocument();
			xml.LoadXml(ResModule.LoadResData("SOAPHEADERS"));
			// The header is the first child of the resource document's first node.
			_ClientHeader = xml.ChildNodes[0].ChildNodes[0];
			return _ClientHeader?.CloneNode(true);
		}
		public static bool IsSslValidationOverriden
			=> _IsSslOverridden;
		public static void OverrideSslValidation()
		{
			// Repeated calls do nothing, so the saved callback is always the one in place before
			// the first override and RestoreSslValidation puts that back.
			if (_IsSslOverridden) return;
			_OldSslCallback = ServicePointManager.ServerCertificateValidationCallback;
			ServicePointManager.ServerCertificateValidationCallback =
				new RemoteCertificateValidationCallback(OnValidateCertificate);
			_IsSslOverridden = true;
		}
		public static void RestoreSslValidation()
		{
			if (_IsSslOverridden == false) return;
			// ServicePointManager settings and these flags are process-wide, so this affects every
			// instance.
			ServicePointManager.ServerCertificateValidationCallback =
				_OldSslCallback;
			_IsSslOverridden = false;
		}
		#endregion

		#region " Soap Wrapper"

		#region "Filters"
		/// <summary>
		/// Created by ServiceAssertion.CreateClientOutputFilter; keeps the owning service to read
		/// client name, time zone, version and tokens.
		/// </summary>
		private class ClientOutputFilter : SendSecurityFilter, IDisposable
		{
			private ServiceAPI _Service;
			public ClientOutputFilter(ServiceAPI service)
				: base(service.Assertion.ServiceActor, true, service.Assertion.ClientActor)
			{
				this._Service = service;
			}
			public void Dispose()
			{
				this._Service = null;
			}
			public override void SecureMessage(SoapEnvelope envelope,
				Security security)
			{
				XmlNode clientHeader = GetClientHeader();
				if (clientHeader != null)
				{
					// The template's child order is fixed: index 0 client name, 1 time zone code,
					// 2 client version; the node is imported into the envelope's document before
					// appending.
					clientHeader.ChildNodes[(0)].InnerText = this._Service.ClientName;
					clientHeader.ChildNodes[1].InnerText = this._Service.TimeZoneCode;
					clientHeader.ChildNodes[2].InnerText = this._Service.ClientVersion;
					envelope.Header.AppendChild(envelope.ImportNode(clientHeader, true));
				}
				// The token is added after the header, through AddSecurityFilter.
				this._Service.AddSecurityFilter(security);
			}
		}
		#endregion
		#region "Assertion"
		internal class ServiceAssertion : SecurityPolicyAssertion, IDisposable
		{
			private ServiceAPI _Service;
			public ServiceAssertion(ServiceAPI service) => this._Service = service;
			public void Dispose() => this._Service = null;
			/// <summary>
			/// Only outgoing client messages are filtered; returning null adds no filter for the
			/// other three directions.
			/// </summary>
			public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
				=> null;
			public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
				=> new ClientOutputFilter(this._Service);
			public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
				=> null;
			public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
				=> null;
		}
		#endregion

		#region "Invoke"
		protected override WebRequest GetWebRequest(Uri uri)
		{
			// Each request repeats the client name, version and time zone as HTTP headers and adds
			// the local IP.
			WebRequest webRequest = base.GetWebRequest(uri);
			webRequest.Headers.Add("Client-Name", this.ClientName);
			webRequest.Headers.Add("Client-Version", this.ClientVersion);
			webRequest.Headers.Add("Client-TimeZone", this.TimeZoneCode);
			webRequest.Headers.Add("Client-IP", CoreGlobals.GetLocalIP());
			return webRequest;
		}
		protected internal bool HasInvokeHandlers
			=> e_OnBeforeInvoke != null || e_OnAfterInvoke != null || (_CompositeService is not null && _CompositeService.HasInvokeHandlers);

		private List<InvokeEventHandler> e_OnBeforeInvoke;
		public event InvokeEventHandler OnBeforeInvoke
		{
			add
			{
				if (e_OnBeforeInvoke == null)
					e_OnBeforeInvoke = [];
				e_OnBeforeInvoke.Add(value);
			}
			remove
			{
				e_OnBeforeInvoke?.Remove(value);
			}
		}

		protected internal void RaiseOnBeforeInvoke(object sender, InvokeEventArgs e)
		{
			if (e_OnBeforeInvoke == null) return;
			e_OnBeforeInvoke.ForEach(e, h => { if (h != null) h(sender, e); });
		}

		private void FireOnBeforeInvoke(object sender, InvokeEventArgs e)
		{
			// The wrapped service is notified first through its virtual RaiseOnBeforeInvoke, then
			// this instance's handlers.
			_CompositeService?.RaiseOnBeforeInvoke(e);
			this.RaiseOnBeforeInvoke(sender, e);
		}
		protected internal virtual void RaiseOnBeforeInvoke(InvokeEventArgs e)
		{
			this.RaiseOnBeforeInvoke(this, e);
		}

		public event InvokeEventHandler OnAfterInvoke
		{
			add
			{
				if (e_OnAfterInvoke == null)
					e_OnAfterInvoke = [];
				e_OnAfterInvoke.Add(value);
			}
			remove
			{
				e_OnAfterInvoke?.Remove(value);
			}
		}
		private List<InvokeEventHandler> e_OnAfterInvoke;
		protected internal void RaiseOnAfterInvoke(
			object sender,
			InvokeEventArgs e)
		{
			if (e_OnAfterInvoke == null) return;
			e_OnAfterInvoke.ForEach(e, h => { if (h != null) h(sender, e); });
		}

		private void FireOnAfterInvoke(object sender, InvokeEventArgs e)
		{
			_CompositeService?.RaiseOnAfterInvoke(e);
			this.RaiseOnAfterInvoke(sender, e);
		}
		protected internal virtual void RaiseOnAfterInvoke(InvokeEventArgs e)
		{
			this.RaiseOnAfterInvoke(this, e);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public T PerformAfterInvoke<T>(string methodName, object[] parameters, T result)
		{
			// Raises only the after-invoke events for a result obtained elsewhere, not
			// OnInvokeComplete, and returns the result unchanged.
			FireOnAfterInvoke(this, new InvokeEventArgs(this.Url, methodName, parameters, result));
			return result;
		}

		/// <summary>
		/// Static event raised on every Invoke, on success and on failure.
		/// </summary>
		private static List<InvokeEventHandler> e_OnInvokeComplete;
		public static event InvokeEventHandler OnInvokeComplete
		{
			add
			{
				if (e_OnInvokeComplete == null)
					e_OnInvokeComplete = [];
				e_OnInvokeComplete.Add(value);
			}
			remove
			{
				e_OnInvokeComplete?.Remove(value);
			}
		}
		protected internal static void RaiseOnInvokeComplete(object sender, InvokeEventArgs e)
		{
			if (e_OnInvokeComplete != null)
			{
				e_OnInvokeComplete.ForEach(h => { if (h != null) h(sender, e); });
			}
		}
		#endregion

		#region "Exceptions"
		/// <summary>
		/// Static event raised from Invoke's catch block before the exception is rethrown.
		/// </summary>
		private static List<ExceptionEventHandler> e_OnException;
		public static event ExceptionEventHandler OnException
		{
			add
			{
				if (e_OnException == null)
					e_OnException = [];
				e_OnException.Add(value);
			}
			remove
			{
				e_OnException?.Remove(value);
			}
		}
		protected internal static void RaiseOnException(
			object sender,
			ExceptionEventArgs e)
		{
			if (e_OnException != null)
				e_OnException.ForEach(h => { if (h != null) h(sender, e); });
		}
		protected internal static void RaiseOnException(object sender, Exception e)
			=> RaiseOnException(sender, new ExceptionEventArgs(e));
		#endregion

		#region "Composite API"

		#region "Properties"
		ServiceAPI ICompositeService.CompositeAPI => this.CompositeAPI;
		/// <summary>
		/// Base returns null and HasCompositeAPI false; CancelAsync and Abort check HasCompositeAPI
		/// before using CompositeAPI, so a derived class overriding one needs to override the
		/// other.
		/// </summary>
		protected virtual ServiceAPI CompositeAPI
			=> null;

		bool ICompositeService.HasCompositeAPI => this.HasCompositeAPI;
		protected virtual bool HasCompositeAPI
			=> false;
		#endregion

		#region "Methods"
		void ICompositeService.ResetCompositeAPI()
			=> this.ResetCompositeAPI();
		protected virtual void ResetCompositeAPI() { }

		protected override void Dispose(bool disposing)
		{
			// Resets before base disposal so a derived class can release its composite API.
			this.ResetCompositeAPI();
			base.Dispose(disposing);
		}
		#endregion

		#endregion
		#endregion

		#region "Constructors"

		/// <summary>
		/// The async members go straight to the base protocol; only the synchronous Invoke goes
		/// through this class's events and cache.
		/// </summary>
		IAsyncResult ICompositeService.BeginInvoke(string methodName, object[] parameters, AsyncCallback callback, object asyncState)
			=> base.BeginInvoke(methodName, parameters, callback, asyncState);
		object[] ICompositeService.EndInvoke(IAsyncResult asyncResult)
			=> base.EndInvoke(asyncResult);
		void ICompositeService.InvokeAsync(string methodName, object[] parameters, System.Threading.SendOrPostCallback callback)
			=> base.InvokeAsync(methodName, parameters, callback);
		void ICompositeService.InvokeAsync(string methodName, object[] parameters, System.Threading.SendOrPostCallback callback, object userState)
			=> base.InvokeAsync(methodName, parameters, callback, userState);
		object[] ICompositeService.Invoke(string methodName, object[] parameters)
			=> Invoke(methodName, parameters);

		protected object[] Invoke(string methodName, object[] parameters)
		{
			// Created outside the try so the catch block can record end time and exception.
			var args = new InvokeEventArgs(Url, methodName);
			try
			{
				var hasHandlers = HasInvokeHandlers;
				object[] results = null;
				// Looks up the public method with this name on the runtime type; the cache uses
				// its attribute and return type.
				args.SetMethod(GetType().GetMethod(methodName));
				args.SetReqParameters(parameters);
				if (hasHandlers)
					FireOnBeforeInvoke(this, args);
				args.SetStartTime();
				bool isCached = false;
				// The cache is considered only when not disabled and parameters is a non-null
				// empty array.
				if (!ServerUri.DisableResponseCache && parameters is not null && parameters.Length==0)
				{
					var attribute = args.GetAttribute<GdmWebMethodAttribute>();
					if (attribute is not null && attribute.Cache)
					{
						// E.g. service "api/user" and method "GetInfo" give the store path
						// "api.user.GetInfo".
						var storePath = Strings.Replace(ServerUri.Service, '/', '.') + "." + methodName;
						var serviceStore = new ServiceStore(ServerUri);
						if (serviceStore.HasAccess && serviceStore.FileExists(storePath))
						{
							// A null value read from the store counts as a miss, so the server is
							// called.
							var cachedResult = serviceStore.ReadSerialized(storePath, args.Method.ReturnType);
							if (cachedResult is not null)
								results = new[] {cachedResult};
						}
						if (results is null)
						{
							results = base.Invoke(methodName, parameters);
							// Only the first result element is written, under the method's return
							// type.
							if (serviceStore.HasAccess && results is not null && results.Length >0)
								serviceStore.WriteSerialized(storePath, results[0], args.Method.ReturnType);
						}
						else
							isCached = true;
						serviceStore.Dispose();
					}
				}
				// Covers calls that skipped the cache block.
				if (results is null)
				    results = base.Invoke(methodName, parameters);
				args.SetEndTime();
				// isCached tells handlers whether the result came from the store.
				args.SetResParameters(results, isCached);
				if (hasHandlers)
					FireOnAfterInvoke(this, args);
				// The completion event follows the after-invoke handlers.
				RaiseOnInvokeComplete(this, args);
				return results;
			}
			catch (Exception ex)
			{
				args.SetEndTime();
				args.SetException(ex);
				// On failure the after-invoke handlers are not raised; completion then OnException
				// fire, and throw keeps the original stack trace.
				RaiseOnInvokeComplete(this, args);
				RaiseOnException(this, ex);
				throw;
			}
		}

		private static bool _IsSslOverridden = false;
		private static RemoteCertificateValidationCallback _OldSslCallback = null;

		private static bool OnValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Accepts a certificate only when there are no policy errors.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		/// <summary>
		/// Builds a client for the same ServerUri and service, and records the given service so its
		/// invoke events fire alongside this one's.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ServiceAPI(ServiceAPI service)
			: this(service.ServerUri, service.ServerUri.Service)
			=> _CompositeService = service;

		protected ServiceAPI()
		{
			// Placeholder so setters called during construction have an object to write to; the
			// ServerUri-based constructor replaces it with a clone afterwards.
			this._ServerUri = new ServerUri();
			_Assertion = new ServiceAssertion(this);
			this._Policy = new Microsoft.Web.Services3.Design.Policy(new PolicyAssertion[]{this._Assertion});
			this.Credentials = CredentialCache.DefaultCredentials;
			// Registers the policy so the WSE pipeline uses ServiceAssertion for outgoing calls.
			this.SetPolicy(this._Policy);
		}
		protected ServiceAPI(ServerUri serverUri) : this(serverUri, null)
		{ }
		protected ServiceAPI(ServerUri serverUri, string service)
			: this()
		{
			// A null, empty or blank service falls back to the ServerUri's own service.
			service = string.IsNullOrWhiteSpace(service) ? serverUri.Service : service;
			this.Url = serverUri.GetServiceUri(service);
			this.Timeout = serverUri.Timeout;
			this.EnableDecompression = serverUri.EnableDecompression;
			this.AllowAutoRedirect = serverUri.AllowAutoRedirect;
			this.PreAuthenticate = serverUri.PreAuthenticate;
			// Grouping connections by login id means that, with unsafe sharing on, authenticated
			// connections are reused only for the same login.
			this.ConnectionGroupName = serverUri.LoginId;
			this.UnsafeAuthenticatedConnectionSharing = true;
			this.SetProxy(serverUri);
			// Changes process-wide SSL validation, so creating a non-SSL client restores the
			// earlier callback for all clients.
			if (serverUri.SslEnabled)
				OverrideSslValidation();
			else RestoreSslValidation();
			// The stored ServerUri is the clone; the service and default client are set on it
			// before it is locked read-only.
			this._ServerUri = serverUri.Clone();
			this._ServerUri.Service = service;
			if (!this._ServerUri.IsClientSet)
				this._ServerUri.SetClient(AppInfo.IsGcbRT ? "GcbScripting" : "GdmScripting", ResModule.Version);
			this._ServerUri.IsReadOnly = true;
		}
		#endregion

	}
}
