/*
 * A SOAP client for getting, deleting and updating documents. Batch calls on DocumentInfo arrays
 * are forwarded to a composite helper that is built on first use, chosen by the Is5X flag and
 * cached until ResetCompositeAPI disposes it. Single-document calls go straight through Invoke
 * with explicit request and response element names. Every Async method wraps its synchronous twin
 * in Task.Run, so it occupies a thread-pool thread rather than doing non-blocking I/O.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Win32;
using ObteTo.Gdm.Base;
using System.Threading.Tasks;

namespace ObteTo.Gdm.API
{
	[ComVisible(false)]
	public class DocumentActionsService : ServiceAPI, IDocumentCompositeService
	{
		/// <summary>
		/// The ServerUri-only constructor passes this service path to the base, which combines it
		/// with the server address.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/DocumentActionsService";

		/// <summary>
		/// Cached helper behind CompositeAPI; null means none has been built yet or it was reset.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		/// <summary>
		/// Runs GetDocuments on a thread-pool thread; any exception it throws surfaces when the
		/// task is awaited.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DocumentInfo[]> GetDocumentsAsync(DocumentInfo[] documents) =>
			Task.Run(() => GetDocuments(documents));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteDocumentsAsync(DocumentInfo[] documents) =>
			Task.Run(() => DeleteDocuments(documents));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DocumentInfo[]> UpdateDocumentsAsync(DocumentInfo[] documents) =>
			Task.Run(() => UpdateDocuments(documents));

		/// <summary>
		/// Batch calls build no SOAP request here; they delegate to the composite helper, which is
		/// created on first access.
		/// </summary>
		[SoapDocumentMethod]
		public DocumentInfo[] GetDocuments(DocumentInfo[] documents) {
			return CompositeService.GetDocuments(documents);
		}

		[SoapDocumentMethod]
		public void DeleteDocuments(DocumentInfo[] documents) {
			CompositeService.DeleteDocuments(documents);
		}

		[SoapDocumentMethod]
		public DocumentInfo[] UpdateDocuments(DocumentInfo[] documents) {
			return CompositeService.UpdateDocuments(documents);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DocumentInfo> GetDocumentAsync(DocumentInfo document) =>
			Task.Run(() => GetDocument(document));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteDocumentAsync(DocumentInfo document) =>
			Task.Run(() => DeleteDocument(document));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DocumentInfo> UpdateDocumentAsync(DocumentInfo document) =>
			Task.Run(() => UpdateDocument(document));

		[SoapDocumentMethod("",RequestElementName="getDocument",ResponseElementName="getDocumentResponse",RequestNamespace="http://www.servicegroup.example",ResponseNamespace="http://www.servicegroup.example")]
		[return: XmlElement("return")]
		public DocumentInfo GetDocument(DocumentInfo document) {
			// The argument array order must match the SOAP method's parameters, and element 0 of
			// the returned array is cast to DocumentInfo as the result.
			return ((DocumentInfo)(Invoke("GetDocument", new object[] {
						document})[0]));
		}

		[SoapDocumentMethod("",RequestElementName="deleteDocument",ResponseElementName="deleteDocumentResponse",RequestNamespace="http://www.servicegroup.example",ResponseNamespace="http://www.servicegroup.example")]
		public void DeleteDocument(DocumentInfo document) {
			Invoke("DeleteDocument", new object[] {
						document});
		}

		[SoapDocumentMethod("",RequestElementName="updateDocument",ResponseElementName="updateDocumentResponse",RequestNamespace="http://www.servicegroup.example",ResponseNamespace="http://www.servicegroup.example")]
		[return: XmlElement("return")]
		public DocumentInfo UpdateDocument(DocumentInfo document) {
			return ((DocumentInfo)(Invoke("UpdateDocument", new object[] {
						document})[0]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IDocumentCompositeService CompositeService
		{
			get
			{
				// The cast succeeds only if the helper built by CompositeAPI implements the
				// document interface; otherwise it throws InvalidCastException.
				return (IDocumentCompositeService)CompositeAPI;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get
			{
				if(_CompositeAPI != null)
					return _CompositeAPI;
				
				// Is5X is read only while the cache is empty, so a later change to it takes effect
				// only after ResetCompositeAPI. Either helper receives this client.
				if(Is5X)
					_CompositeAPI = new DocumentCompositeService2(this);
				else
					_CompositeAPI = new DocumentCompositeService1(this);
				return _CompositeAPI;
			}
		}

		/// <summary>
		/// Reports whether a helper exists without forcing one to be built, as reading CompositeAPI
		/// would.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI => _CompositeAPI != null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI() {
			if(_CompositeAPI == null)
				return;
			
			// Dispose first so the old helper's resources are released; clearing the field then
			// makes the next CompositeAPI read build and reselect a fresh one.
			_CompositeAPI.Dispose();
			_CompositeAPI = null;
		}

		public DocumentActionsService() {
			// The default endpoint is port 80 on the local machine; assign Url or use another
			// constructor to reach a different server.
			this.Url = "http://localhost:80/gdm-ws/DocumentActionsService";
		}

		public DocumentActionsService(string serverUrl) {
			this.Url = serverUrl;
		}

		public DocumentActionsService(ServerUri serverUri) : 
				base(serverUri, CONTEXT_PATH) {
		}

		public DocumentActionsService(ServerUri serverUri, string service) : 
				base(serverUri, service) {
		}
	}
}
