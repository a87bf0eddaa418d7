/*
 * A SOAP client for searching, reading, deleting and updating events identified by reference ids
 * and an event type. Search, lookup and the batch delete and update go through a composite helper,
 * which is chosen once by the Is5X flag and cached in _CompositeAPI until ResetCompositeAPI
 * disposes it. The single-event DeleteEvent and UpdateEvent instead call Invoke directly with
 * their own SOAP element names. Each Async method wraps its synchronous twin in Task.Run.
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
	public class EventActionsService : ServiceAPI, IEventCompositeService
	{
		/// <summary>
		/// The ServerUri-only constructor passes this path to the base together with the server
		/// address.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/EventActionsService";

		/// <summary>
		/// Lazily built helper; it is null until the first CompositeAPI read and again after a
		/// reset.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		/// <summary>
		/// page and pageSize are not checked here; they pass to the helper unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Event[]> SearchEventsAsync(EventSearchCriteria criteria, int page, int pageSize) =>
			Task.Run(() => SearchEvents(criteria, page, pageSize));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Event[]> GetEventsForRefIdsAsync(int[] refIds, int eventType) =>
			Task.Run(() => GetEventsForRefIds(refIds, eventType));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Event[]> GetEventsAsync(int refId, int eventType) =>
			Task.Run(() => GetEvents(refId, eventType));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteEventsAsync(int[] ids, int eventType) =>
			Task.Run(() => DeleteEvents(ids, eventType));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Event[]> UpdateEventsAsync(int refId, Event[] events, int eventType) =>
			Task.Run(() => UpdateEvents(refId, events, eventType));

		/// <summary>
		/// The criteria object goes to the helper as given; a null criteria value is not rejected
		/// here.
		/// </summary>
		[SoapDocumentMethod]
		public Event[] SearchEvents(EventSearchCriteria criteria, int page, int pageSize) {
			return CompositeService.SearchEvents(criteria, page, pageSize);
		}

		[SoapDocumentMethod]
		public Event[] GetEventsForRefIds(int[] refIds, int eventType) {
			return CompositeService.GetEventsForRefIds(refIds, eventType);
		}

		[SoapDocumentMethod]
		public Event[] GetEvents(int refId, int eventType) {
			return CompositeService.GetEvents(refId, eventType);
		}

		[SoapDocumentMethod]
		public void DeleteEvents(int[] ids, int eventType) {
			CompositeService.DeleteEvents(ids, eventType);
		}

		[SoapDocumentMethod]
		public Event[] UpdateEvents(int refId, Event[] events, int eventType) {
			return CompositeService.UpdateEvents(refId, events, eventType);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteEventAsync(int id, int eventType) =>
			Task.Run(() => DeleteEvent(id, eventType));

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Event> UpdateEventAsync(int refId, Event @event, int eventType) =>
			Task.Run(() => UpdateEvent(refId, @event, eventType));

		[SoapDocumentMethod("",RequestElementName="deleteEvent",ResponseElementName="deleteEventResponse",RequestNamespace="http://www.servicegroup.example",ResponseNamespace="http://www.servicegroup.example")]
		public void DeleteEvent(int id, int eventType) {
			// Arguments are boxed in the SOAP method's parameter order, id then eventType, and the
			// reply carries no value.
			Invoke("DeleteEvent", new object[] {
						id,
						eventType});
		}

		[SoapDocumentMethod("",RequestElementName="updateEvent",ResponseElementName="updateEventResponse",RequestNamespace="http://www.servicegroup.example",ResponseNamespace="http://www.servicegroup.example")]
		[return: XmlElement("return")]
		public Event UpdateEvent(int refId, Event @event, int eventType) {
			// The order refId, event, eventType must match the SOAP parameters, and element 0 of
			// the reply is cast to Event.
			return ((Event)(Invoke("UpdateEvent", new object[] {
						refId,
						@event,
						eventType})[0]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IEventCompositeService CompositeService
		{
			get
			{
				// Throws InvalidCastException if the helper does not implement the event
				// interface.
				return (IEventCompositeService)CompositeAPI;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI
		{
			get
			{
				if(_CompositeAPI != null)
					return _CompositeAPI;
				
				// When Is5X is true this builds EventCompositeService2, otherwise
				// EventCompositeService1; the choice sticks until ResetCompositeAPI clears the
				// cache.
				if(Is5X)
					_CompositeAPI = new EventCompositeService2(this);
				else
					_CompositeAPI = new EventCompositeService1(this);
				return _CompositeAPI;
			}
		}

		/// <summary>
		/// Lets callers test for a helper without creating one as a side effect.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI => _CompositeAPI != null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI() {
			if(_CompositeAPI == null)
				return;
			
			// Dispose first, then null the field, so the next CompositeAPI read builds and
			// reselects a new helper.
			_CompositeAPI.Dispose();
			_CompositeAPI = null;
		}

		public EventActionsService() {
			// The default endpoint is port 80 on localhost.
			this.Url = "http://localhost:80/gdm-ws/EventActionsService";
		}

		public EventActionsService(string serverUrl) {
			this.Url = serverUrl;
		}

		public EventActionsService(ServerUri serverUri) : 
				base(serverUri, CONTEXT_PATH) {
		}

		/// <summary>
		/// The caller supplies the service path in place of CONTEXT_PATH.
		/// </summary>
		public EventActionsService(ServerUri serverUri, string service) : 
				base(serverUri, service) {
		}
	}
}
