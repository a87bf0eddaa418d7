/*
 * Client proxy for a remote formula service. Each synchronous method packs its arguments into an
 * object array, calls the inherited Invoke under its own method name, and casts element 0 of the
 * reply to the declared return type. Calls that return arrays turn a null reply into an empty
 * array. Calls that return a single object pass null through unchanged. The Async methods only run
 * the matching synchronous call on a thread-pool thread through Task.Run, so they share its
 * endpoint and its results. The endpoint is fixed at construction, either as a full Url or as a
 * ServerUri plus a context path handed to the base class.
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
	public class FormulaActionsService: ServiceAPI
	{
		/// <summary>
		/// Path relative to a server root. The ServerUri constructor passes it to the base class,
		/// and the default Url ends with the same path.
		/// </summary>
		protected const string CONTEXT_PATH = "formula-ws/FormulaActionsService";
		
		/// <summary>
		/// The SOAP element name comes from this attribute, while the string passed to Invoke is
		/// this method's own name; keep that string in step with the method name if the method is
		/// renamed.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getFormulaVersionInfos", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getFormulaVersionInfosResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public FormulaVersion[] GetFormulaVersionInfos(string uri)
		{
			// A null reply becomes an empty array, so callers can iterate the result without a
			// null check.
			return (FormulaVersion[]) this.Invoke("GetFormulaVersionInfos", new object [] {
				uri})[0] ?? new FormulaVersion[0];
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getFormulaVersions", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getFormulaVersionsResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public FormulaVersion[] GetFormulaVersions([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
		{
			// The same null-to-empty rule applies here. The uris array travels as one argument and
			// is serialized as repeated uris elements.
			return (FormulaVersion[]) this.Invoke("GetFormulaVersions", new object[] {
				uris})[0] ?? new FormulaVersion[0];
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteFormulaVersions", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteFormulaVersionsResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteFormulaVersions([System.Xml.Serialization.XmlElementAttribute("uris")] string[] uris)
		{
			this.Invoke("DeleteFormulaVersions", new object[] {
				uris});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="revertFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="revertFormulaResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void RevertFormula(string uri)
		{
			this.Invoke("RevertFormula", new object[] {
				uri});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllFormulaInfos", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllFormulaInfosResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public FormulaInfo[] GetAllFormulaInfos()
		{
			return (FormulaInfo[]) this.Invoke("GetAllFormulaInfos", new object[0])[0] ?? new FormulaInfo[0];
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getFormulaResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Formula GetFormula(string uri)
		{
			// Unlike the array calls, this has no fallback: a null reply is returned as null.
			return ((Formula)(this.Invoke("GetFormula", new object[] {
				uri})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteFormulaResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteFormula(string uri)
		{
			this.Invoke("DeleteFormula", new object[] {
				uri});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateFormula", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateFormulaResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Formula UpdateFormula(Formula formula)
		{
			// Returns whatever object the reply carries at index 0, rather than the argument that
			// was sent.
			return ((Formula)(this.Invoke("UpdateFormula", new object[] {
				formula})[0]));
		}

		public FormulaActionsService()
		{
			// Default endpoint on localhost port 80, used when no address is given.
			this.Url = "http://localhost:80/formula-ws/FormulaActionsService";
		}

		public FormulaActionsService(string serverUrl)
		{
			// The full endpoint is taken as given, and no context path is appended.
			this.Url = serverUrl;
		}

		public FormulaActionsService(ServerUri serverUri) : base(serverUri, CONTEXT_PATH)
		{
		}
		
		/// <summary>
		/// Lets callers choose a different context path while still building the address from a
		/// ServerUri.
		/// </summary>
		public FormulaActionsService(ServerUri serverUri, String service) : base(serverUri, service)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<FormulaVersion[]> GetFormulaVersionInfosAsync(string uri)
		{
			// Runs the blocking call on a thread-pool thread; an exception from it surfaces when
			// the task is awaited.
			return Task.Run(() => GetFormulaVersionInfos(uri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<FormulaVersion[]> GetFormulaVersionsAsync(string[] uris)
		{
			return Task.Run(() => GetFormulaVersions(uris));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteFormulaVersionsAsync(string[] uris)
		{
			return Task.Run(() => DeleteFormulaVersions(uris));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task RevertFormulaAsync(string uri)
		{
			return Task.Run(() => RevertFormula(uri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<FormulaInfo[]> GetAllFormulaInfosAsync()
		{
			return Task.Run(() => GetAllFormulaInfos());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Formula> GetFormulaAsync(string uri)
		{
			return Task.Run(() => GetFormula(uri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteFormulaAsync(string uri)
		{
			return Task.Run(() => DeleteFormula(uri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Formula> UpdateFormulaAsync(Formula formula)
		{
			return Task.Run(() => UpdateFormula(formula));
		}
	}
}
