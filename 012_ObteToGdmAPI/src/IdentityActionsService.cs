/*
 * Exposes identity lookups, updates and deletes as SOAP client calls, each with an Async variant
 * that wraps the synchronous method in Task.Run. Four synchronous methods forward to a delegate
 * that CompositeAPI builds lazily, choosing IdentityCompositeService2 when Is5X is true and
 * IdentityCompositeService1 otherwise, and caches until ResetCompositeAPI disposes it.
 * DeleteIdentity and UpdateIdentity bypass that delegate and send their requests directly through
 * Invoke. As a result, calling only those two never creates the delegate.
 */
using System.Web.Services;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Threading.Tasks;


namespace ObteTo.Gdm.API
{
	#region IdentityActionsService

	[ComVisible(false)]
	public class IdentityActionsService : ServiceAPI, IIdentityCompositeService, ICompositeService
	{
		#region Consts

		/// <summary>
		/// Passed to the base constructor as the service path when only a ServerUri is supplied.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/IdentityActionsService";

		#endregion

		#region WebService methods

		#region Async methods

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Identity[]> GetIdentitiesForRefIdsAsync(int[] refIds, int identityType)
		{
			// Task.Run moves the blocking call to a thread-pool thread; any exception from the
			// synchronous call surfaces when the returned task is awaited.
			return Task.Run(() => GetIdentitiesForRefIds(refIds, identityType));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Identity[]> GetIdentitiesAsync(int refId, int identityType)
		{
			return Task.Run(() => GetIdentities(refId, identityType));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteIdentitiesAsync(int[] ids, int identityType)
		{
			// The returned Task carries no value; it only signals completion or holds the
			// exception thrown by DeleteIdentities.
			return Task.Run(() => DeleteIdentities(ids, identityType));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Identity[]> UpdateIdentitiesAsync(int refId, Identity[] identities, int identityType)
		{
			return Task.Run(() => UpdateIdentities(refId, identities, identityType));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task DeleteIdentityAsync(int id, int identityType)
		{
			// Runs DeleteIdentity, which calls Invoke directly, so this path never creates the
			// composite delegate.
			return Task.Run(() => DeleteIdentity(id, identityType));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<Identity> UpdateIdentityAsync(int refId, Identity identity, int identityType)
		{
			return Task.Run(() => UpdateIdentity(refId, identity, identityType));
		}
		#endregion

		#region Versioned methods

		[SoapDocumentMethod]
		public Identity[] GetIdentitiesForRefIds(int[] refIds, int identityType)
		{
					// Going through CompositeService means the first forwarding call creates and
					// caches the delegate.
					return CompositeService.GetIdentitiesForRefIds( refIds,identityType );
		}

		[SoapDocumentMethod]
		public Identity[] GetIdentities(int refId, int identityType)
		{
					return CompositeService.GetIdentities( refId,identityType );
		}

		[SoapDocumentMethod]
		public void DeleteIdentities(int[] ids, int identityType)
		{
					CompositeService.DeleteIdentities( ids,identityType );
		}

		[SoapDocumentMethod]
		public Identity[] UpdateIdentities(int refId, Identity[] identities, int identityType)
		{
					return CompositeService.UpdateIdentities( refId,identities,identityType );
		}

		/// <summary>
		/// Request and response element names are fixed here, so renaming the C# method does not
		/// change the message; the empty first argument is the SOAP action.
		/// </summary>
		[SoapDocumentMethod("", RequestElementName = "deleteIdentity",
			ResponseElementName = "deleteIdentityResponse", RequestNamespace = "http://www.lorvidex.com",
			ResponseNamespace = "http://www.lorvidex.com")]
		public void DeleteIdentity(int id, int identityType)
		{
			// Invoke matches the array to the method's parameters by position, so id must come
			// before identityType; as the method is void, no return value is read.
			Invoke("DeleteIdentity", new object[]
			{
				id, identityType
			});
		}

		/// <summary>
		/// XmlElement("return") tells the serializer which response element holds the result.
		/// </summary>
		[SoapDocumentMethod("", RequestElementName = "updateIdentity",
			ResponseElementName = "updateIdentityResponse", RequestNamespace = "http://www.lorvidex.com",
			ResponseNamespace = "http://www.lorvidex.com")]
		[return: XmlElement("return")]
		public Identity UpdateIdentity(int refId, Identity identity, int identityType)
		{
			// Invoke returns the output values as an array whose element 0 is the return value;
			// the cast throws InvalidCastException if that element is of another type, while null
			// passes through.
			return (Identity) Invoke("UpdateIdentity", new object[]
			{
				refId, identity, identityType
			})[0];
		}


		#endregion
		#endregion

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IIdentityCompositeService CompositeService {
			// Hard cast, so both delegate types built in CompositeAPI must implement
			// IIdentityCompositeService.
			get {return (IIdentityCompositeService) CompositeAPI; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		private ServiceAPI _CompositeAPI;

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get {
				// Is5X is read only while nothing is cached, so changing it later has no effect
				// until ResetCompositeAPI runs.
				if (null != _CompositeAPI) { return _CompositeAPI; }
				if (Is5X) {
				    _CompositeAPI = new IdentityCompositeService2(this);
				}
				else {
				    _CompositeAPI = new IdentityCompositeService1(this);
				}
				return _CompositeAPI; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI {
			// Reports whether a delegate exists without creating one, unlike reading CompositeAPI.
			get {return _CompositeAPI != null; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			// Returns early when nothing is cached, so repeated resets do nothing.
			if (null == _CompositeAPI) { return; }
			_CompositeAPI.Dispose();
			// Clearing after Dispose makes the next CompositeAPI read build a new delegate rather
			// than return the disposed one.
			_CompositeAPI = null;
		}

		#region Constructors
		public IdentityActionsService()
		{
			Url = "http://localhost:80/gdm-ws/IdentityActionsService";
		}

		public IdentityActionsService(string serverUrl)
		{
			// The string is used as the full endpoint unchanged; CONTEXT_PATH is not appended.
			Url = serverUrl;
		}


        /// <summary>
        /// Constructor for IdentityActionsService.
        /// </summary>
        /// <param name="serverUri">URI of GDM server to connect to.</param>
        public IdentityActionsService(ServerUri serverUri)
            : base(serverUri, CONTEXT_PATH)
        { }


        /// <summary>
        /// Constructor for IdentityActionsService.
        /// </summary>
        /// <param name="serverUri">URI of GDM server to connect to.</param>
        /// <param name="service">Module of GDM server to connect to.</param>
        public IdentityActionsService(ServerUri serverUri, string service)
            : base(serverUri, service)
        { }
        #endregion
    }
	#endregion

}
