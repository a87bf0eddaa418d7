/*
 * Client proxy for a remote license service with two read calls, built the same way as the other
 * service proxies here. The synchronous call packs its arguments, calls the inherited Invoke by
 * its own method name and casts reply element 0. Each Async method wraps that call in Task.Run.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class LicenseActionsService: ServiceAPI
	{
		protected const string CONTEXT_PATH = "license-ws/LicenseActionsService";
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getSessionInfos", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getSessionInfosResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public SessionInfo[] GetSessionInfos()
		{
			// A null session list comes back as an empty array, so callers can iterate it
			// directly.
			return (SessionInfo[]) this.Invoke("GetSessionInfos", new object[0])[0] ?? new SessionInfo[0];
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getLicenseInfo", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getLicenseInfoResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public LicenseInfo GetLicenseInfo()
		{
			// A null reply is returned as null, with no fallback object.
			return ((LicenseInfo)(this.Invoke("GetLicenseInfo", new object[0])[0]));
		}

		public LicenseActionsService()
		{
			this.Url = "http://localhost:80/license-ws/LicenseActionsService";
		}

		public LicenseActionsService(string serverUrl)
		{
			this.Url = serverUrl;
		}

		/// <summary>
		/// The base class builds the endpoint from the server and CONTEXT_PATH.
		/// </summary>
		public LicenseActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH)
		{
		}
		
		public LicenseActionsService(ServerUri serverUri, String service) : base(serverUri, service)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<SessionInfo[]> GetSessionInfosAsync()
		{
			return Task.Run(() => GetSessionInfos());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<LicenseInfo> GetLicenseInfoAsync()
		{
			return Task.Run(() => GetLicenseInfo());
		}
	}
}
