/*
 * Client proxy for transform records. It lists transforms by category, URI or identifier, fetches
 * lighter TransformInfo summaries and version history, deletes and persists transforms, and
 * applies a transform to content on the server. List and batch operations pass through
 * CompositeService, a helper built on first use according to Is5X and kept in _CompositeAPI.
 * Lookups, updates and deletes of a single transform, the TransformInfo update and both apply
 * calls go straight to Invoke under their own method names. Each Async method runs its blocking
 * counterpart through Task.Run, and endpoints come from a direct URL or from a ServerUri combined
 * with CONTEXT_PATH or a caller-supplied path.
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
	public class TransformActionsService : ServiceAPI, ITransformCompositeService, ICompositeService
	{
		/// <summary>
		/// Path the base constructor combines with a ServerUri. It is protected only, so unlike the
		/// settings proxy's constant it cannot be reached from other classes in the assembly.
		/// </summary>
		protected const string CONTEXT_PATH = "gad-ws/TransformActionsService";

		/// <summary>
		/// Cached helper behind CompositeAPI; null before first use and after ResetCompositeAPI.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		#region Async methods

		/// <summary>	
		/// <para>
		/// Get the transform versions for a given URI.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo[]> GetTransformVersionsAsync(string uri)
		{
			// The blocking GetTransformVersions call runs on a thread pool thread; its exceptions
			// surface when the task is awaited, and the call cannot be cancelled once started.
			return Task.Run(() => GetTransformVersions(uri));
		}

		/// <summary>	
		/// <para>
		/// Get all the categories currently present in the system.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAllTransformCategoriesAsync()
		{
			return Task.Run(() => GetAllTransformCategories());
		}

		/// <summary>	
		/// <para>
		/// Get all transforms for a given category.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform[]> GetTransformsForCategoryAsync(string category)
		{
			return Task.Run(() => GetTransformsForCategory(category));
		}

		/// <summary>	
		/// <para>
		/// Get all the transforms in the system.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform[]> GetAllTransformsAsync()
		{
			return Task.Run(() => GetAllTransforms());
		}

		/// <summary>	
		/// <para>
		/// Get "lightweight" TransformInfo objects representing all transforms in the system.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo[]> GetAllTransformInfosAsync()
		{
			return Task.Run(() => GetAllTransformInfos());
		}

		/// <summary>
		/// Batch summary lookup by URI; runs GetTransformInfosForUris in the background, which
		/// forwards the array to the composite helper.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo[]> GetTransformInfosForUrisAsync(string[] uris)
		{
			return Task.Run(() => GetTransformInfosForUris(uris));
		}

		/// <summary>
		/// Same as the URI form, but keyed by numeric identifiers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo[]> GetTransformInfosAsync(int[] ids)
		{
			return Task.Run(() => GetTransformInfos(ids));
		}

		/// <summary>
		/// Full Transform objects rather than summaries, looked up by a list of URIs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform[]> GetTransformsForUrisAsync(string[] uris)
		{
			return Task.Run(() => GetTransformsForUris(uris));
		}

		/// <summary>	
		/// <para>
		/// Get the transforms with the given identifiers.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform[]> GetTransformsAsync(int[] ids)
		{
			return Task.Run(() => GetTransforms(ids));
		}

		/// <summary>
		/// Removal keyed by URI, the counterpart of DeleteTransformsAsync, which takes identifiers;
		/// the task carries no result.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteTransformsForUrisAsync(string[] uris)
		{
			return Task.Run(() => DeleteTransformsForUris(uris));
		}

		/// <summary>	
		/// <para>
		/// Delete the transforms with the given identifiers.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteTransformsAsync(int[] ids)
		{
			return Task.Run(() => DeleteTransforms(ids));
		}

		/// <summary>	
		/// <para>
		/// Persist a list of transforms.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform[]> UpdateTransformsAsync(Transform[] transforms)
		{
			return Task.Run(() => UpdateTransforms(transforms));
		}

		/// <summary>	
		/// <para>
		/// Apply the active transform for a given URI.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> ApplyTransformForUriAsync(string uri, string content)
		{
			// The blocking call sends the URI and content and yields the transformed string, all
			// on the thread pool.
			return Task.Run(() => ApplyTransformForUri(uri, content));
		}

		/// <summary>	
		/// <para>
		/// Apply the specified transform.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> ApplyTransformAsync(Transform transform, string content)
		{
			// The whole Transform object travels with the content, so no identifier or URI is
			// needed for this call.
			return Task.Run(() => ApplyTransform(transform, content));
		}

		/// <summary>
		/// Single summary by URI; unlike the batch URI lookups, the blocking method reaches the
		/// server through Invoke rather than the composite helper.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo> GetTransformInfoForUriAsync(string uri)
		{
			return Task.Run(() => GetTransformInfoForUri(uri));
		}

		/// <summary>	
		/// <para>
		/// Get the transform with the given identifier.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo> GetTransformInfoAsync(int id)
		{
			return Task.Run(() => GetTransformInfo(id));
		}

		/// <summary>
		/// Single full transform by URI, also sent through Invoke.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform> GetTransformForUriAsync(string uri)
		{
			return Task.Run(() => GetTransformForUri(uri));
		}

		/// <summary>	
		/// <para>
		/// Get the transform with the given identifier.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform> GetTransformAsync(int id)
		{
			return Task.Run(() => GetTransform(id));
		}

		/// <summary>	
		/// <para>
		/// Delete the transform with the given identifier.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteTransformAsync(int id)
		{
			return Task.Run(() => DeleteTransform(id));
		}

		/// <summary>	
		/// <para>
		/// Persist the given transform object.
		/// </para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Transform> UpdateTransformAsync(Transform transform)
		{
			return Task.Run(() => UpdateTransform(transform));
		}

		/// <summary>
		/// Persists a summary object through UpdateTransformInfo and yields the TransformInfo read
		/// back from the response.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<TransformInfo> UpdateTransformInfoAsync(TransformInfo transformInfo)
		{
			return Task.Run(() => UpdateTransformInfo(transformInfo));
		}
		#endregion	
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public TransformInfo[] GetTransformVersions(string uri)
		{
		
			// The first access to CompositeService may build the helper here, fixing the Is5X
			// choice for later calls until ResetCompositeAPI.
			return CompositeService.GetTransformVersions(uri);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public string[] GetAllTransformCategories()
		{
		
			return CompositeService.GetAllTransformCategories();			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public Transform[] GetTransformsForCategory(string category)
		{
		
			return CompositeService.GetTransformsForCategory(category);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public Transform[] GetAllTransforms()
		{
		
			return CompositeService.GetAllTransforms();			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public TransformInfo[] GetAllTransformInfos()
		{
		
			return CompositeService.GetAllTransformInfos();			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public TransformInfo[] GetTransformInfosForUris(string[] uris)
		{
		
			// The array is passed to the helper unchanged; how empty or null arrays are treated
			// depends on that helper.
			return CompositeService.GetTransformInfosForUris(uris);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public TransformInfo[] GetTransformInfos(int[] ids)
		{
		
			return CompositeService.GetTransformInfos(ids);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public Transform[] GetTransformsForUris(string[] uris)
		{
		
			return CompositeService.GetTransformsForUris(uris);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public Transform[] GetTransforms(int[] ids)
		{
		
			// Identifier-keyed batch fetch; like the other batch members, it goes through the
			// helper rather than Invoke.
			return CompositeService.GetTransforms(ids);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteTransformsForUris(string[] uris)
		{
		
			// Returns nothing, so the caller learns neither which URIs matched nor how many
			// entries were removed.
			CompositeService.DeleteTransformsForUris(uris);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteTransforms(int[] ids)
		{
		
			CompositeService.DeleteTransforms(ids);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public Transform[] UpdateTransforms(Transform[] transforms)
		{
		
			// Returns whatever array the helper produces rather than the input array.
			return CompositeService.UpdateTransforms(transforms);			
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="applyTransformForURI", RequestNamespace="http://www.lorvidex.com", ResponseElementName="applyTransformForURIResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string ApplyTransformForUri(string uri, string content)
		{
			// Invoke gets this method's own name and the arguments in parameter order, URI first
			// and content second.
			object[] results = this.Invoke("ApplyTransformForUri", new object[] {
						uri,
						content});
			// The transformed content is the first result element.
			return ((string)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="applyTransform", RequestNamespace="http://www.lorvidex.com", ResponseElementName="applyTransformResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string ApplyTransform(Transform transform, string content)
		{
			// The transform is sent in full as the first argument and the content second.
			object[] results = this.Invoke("ApplyTransform", new object[] {
						transform,
						content});
			return ((string)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTransformInfoForURI", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getTransformInfoForURIResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public TransformInfo GetTransformInfoForUri(string uri)
		{
			// The request element spells URI in upper case, as set in the attribute above, while
			// the C# method spells Uri; the Invoke name follows the C# method.
			object[] results = this.Invoke("GetTransformInfoForUri", new object[] {
						uri});
			return ((TransformInfo)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTransformInfo", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getTransformInfoResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public TransformInfo GetTransformInfo(int id)
		{
			object[] results = this.Invoke("GetTransformInfo", new object[] {
						id});
			return ((TransformInfo)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTransformForURI", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getTransformForURIResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Transform GetTransformForUri(string uri)
		{
			object[] results = this.Invoke("GetTransformForUri", new object[] {
						uri});
			return ((Transform)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTransform", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getTransformResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Transform GetTransform(int id)
		{
			// The identifier is boxed into the argument array, and the response's first element is
			// cast back to Transform.
			object[] results = this.Invoke("GetTransform", new object[] {
						id});
			return ((Transform)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteTransform", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteTransformResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteTransform(int id)
		{
			// The result array is ignored because the method returns nothing.
			this.Invoke("DeleteTransform", new object[] {
						id});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateTransform", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateTransformResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Transform UpdateTransform(Transform transform)
		{
			object[] results = this.Invoke("UpdateTransform", new object[] {
						transform});
			// The returned Transform is read from the response, not taken from the argument passed
			// in.
			return ((Transform)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateTransformInfo", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateTransformInfoResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public TransformInfo UpdateTransformInfo(TransformInfo transformInfo)
		{
			// Same pattern as UpdateTransform, but for the summary type, with its own request and
			// response element names.
			object[] results = this.Invoke("UpdateTransformInfo", new object[] {
						transformInfo});
			return ((TransformInfo)(results[0]));
		}
		
		#region Service Composite
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ITransformCompositeService CompositeService
		{
			// Casts the helper to the transform interface; both helper classes created in
			// CompositeAPI must implement ITransformCompositeService, or this throws
			// InvalidCastException.
			get { return (ITransformCompositeService) CompositeAPI; }
		}
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get
			{
				// The cached helper is returned as is, so Is5X is read only when building a new
				// one.
				if (_CompositeAPI != null) return _CompositeAPI;
		
				// Is5X selects TransformCompositeService2, otherwise TransformCompositeService1;
				// either receives this proxy instance.
				if (Is5X)
				{
					_CompositeAPI = new TransformCompositeService2(this);
				}
				else
				{
					_CompositeAPI = new TransformCompositeService1(this);
				}
				return _CompositeAPI; 
			}
		}	
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI
		{
			// True only while a helper is cached; reading it never triggers creation.
			get { return _CompositeAPI != null; }
		}
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			// Returns early when there is nothing to dispose; otherwise it disposes and then
			// clears the helper, so the next CompositeAPI read builds it again and re-evaluates
			// Is5X.
			if (_CompositeAPI == null) return;
			_CompositeAPI.Dispose();
			_CompositeAPI = null;
		}
		#endregion

		#region constructors
			
		public TransformActionsService() {
			// Default endpoint on the local host at port 80, with the same path as CONTEXT_PATH.
			this.Url = "http://localhost:80/gad-ws/TransformActionsService";
		}
		
		public TransformActionsService(string serverUrl) {
			// The caller's full URL is used as is, bypassing ServerUri and CONTEXT_PATH.
			this.Url = serverUrl;
		}
		
		public TransformActionsService(ServerUri serverUri)
			: base(serverUri, CONTEXT_PATH)
		{
		}
		
		/// <summary>
		/// Lets the caller supply a service path other than CONTEXT_PATH for the same ServerUri.
		/// </summary>
		public TransformActionsService(ServerUri serverUri, string service)
			: base(serverUri, service)
		{
		}	
		#endregion
	}	
}
#pragma warning restore 1591
