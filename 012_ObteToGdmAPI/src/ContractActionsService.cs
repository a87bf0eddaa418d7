/*
 * Exposes contract lookups as SOAP client calls whose synchronous methods each forward to a
 * delegate picked by server version. Each Async variant runs the same synchronous method on the
 * thread pool. CompositeAPI builds the delegate on first use, choosing ContractActionsService2
 * when Is5X is true and ContractActionsService1 otherwise, and caches it in _CompositeAPI.
 * ResetCompositeAPI disposes and clears that cache, so the next call builds a fresh delegate and
 * reads Is5X again.
 */
using System.Web.Services;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Threading.Tasks;


namespace ObteTo.Gdm.API
{
	#region ContractActionsService
	
	[ComVisible(false)]
	public class ContractActionsService : ServiceAPI, IContractActionsService, ICompositeService
	{
		#region Consts
		
		/// <summary>
		/// Passed to the base constructor as the service path when only a ServerUri is supplied.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/ContractActionsService";
		
		#endregion

		#region WebService methods
		
		#region Async methods
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<FuturesContract[]> GetAvailableAbsoluteContractsAsync(FuturesContract[] contracts)
		{
			// Task.Run moves the blocking call to a thread-pool thread; any exception from the
			// synchronous call surfaces when the returned task is awaited, not here.
			return Task.Run(() => GetAvailableAbsoluteContracts(contracts));
		}

	    [EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<CurveOnDate[]> GetCurveDataForOnDatesAsync(CurveOnDate[] curveOnDates, int range)
		{
			return Task.Run(() => GetCurveDataForOnDates(curveOnDates, range));
		}

	    [EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<FuturesContract[]> GetExpiryDatesAsync(FuturesContract[] contracts)
		{
			return Task.Run(() => GetExpiryDates(contracts));
		}

	    [EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<FuturesContract[]> GetContractExpiryDatesAsync(FuturesContract[] contracts)
		{
			return Task.Run(() => GetContractExpiryDates(contracts));
		}

	    [EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Threading.Tasks.Task<FuturesContract[]> GetAbsoluteContractsAsync(FuturesContract[] contracts)
		{
			return Task.Run(() => GetAbsoluteContracts(contracts));
		}
		#endregion

		#region Versioned methods
		
		[SoapDocumentMethod]
		public FuturesContract[] GetAvailableAbsoluteContracts(FuturesContract[] contracts)
		{
					// Going through CompositeService means the first call of any forwarding method
					// here creates and caches the delegate.
					return CompositeService.GetAvailableAbsoluteContracts( contracts );
		}
		
		[SoapDocumentMethod]
		public CurveOnDate[] GetCurveDataForOnDates(CurveOnDate[] curveOnDates, int range)
		{
					return CompositeService.GetCurveDataForOnDates( curveOnDates,range );
		}
		
		[SoapDocumentMethod]
		public FuturesContract[] GetExpiryDates(FuturesContract[] contracts)
		{
					return CompositeService.GetExpiryDates( contracts );
		}
		
		[SoapDocumentMethod]
		public FuturesContract[] GetContractExpiryDates(FuturesContract[] contracts)
		{
					return CompositeService.GetContractExpiryDates( contracts );
		}
		
		[SoapDocumentMethod]
		public FuturesContract[] GetAbsoluteContracts(FuturesContract[] contracts)
		{
					return CompositeService.GetAbsoluteContracts( contracts );
		}
		#endregion
		#endregion
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IContractActionsService CompositeService {
			// Hard cast, so both delegate types created in CompositeAPI must implement
			// IContractActionsService or this throws InvalidCastException on first use.
			get {return (IContractActionsService) CompositeAPI; }
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private ServiceAPI _CompositeAPI;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get {
				// Is5X is read only while nothing is cached, so a later change to it has no effect
				// until ResetCompositeAPI clears the cache.
				if (null != _CompositeAPI) { return _CompositeAPI; }
				if (Is5X) {
				    _CompositeAPI = new ContractActionsService2(this); 
				}
				else { 
				    _CompositeAPI = new ContractActionsService1(this);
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
			// Clearing after Dispose makes the next CompositeAPI read build a new delegate instead
			// of handing back the disposed one.
			_CompositeAPI = null;
		}

		#region Constructors
		public ContractActionsService() 
		{
			Url = "http://localhost:80/gdm-ws/ContractActionsService";
		}

		public ContractActionsService(string serverUrl)
		{
			// The string is used as the full endpoint unchanged; CONTEXT_PATH is not appended.
			Url = serverUrl;
		}

		
        /// <summary>
        /// Constructor for ContractActionsService.
        /// </summary>
        /// <param name="serverUri">URI of GDM server to connect to.</param>
        public ContractActionsService(ServerUri serverUri)
            : base(serverUri, CONTEXT_PATH)
        { }

				
        /// <summary>
        /// Constructor for ContractActionsService.
        /// </summary>
        /// <param name="serverUri">URI of GDM server to connect to.</param>
        /// <param name="service">Module of GDM server to connect to.</param>
        public ContractActionsService(ServerUri serverUri, string service)
            : base(serverUri, service)
        { }
        #endregion
	}
	#endregion
}
