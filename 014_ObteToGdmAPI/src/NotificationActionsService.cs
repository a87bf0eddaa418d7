/*
 * Client proxy for a remote notification service that sends calls by two routes. Single-item calls
 * and counts go straight through the inherited Invoke, named after the method, and element 0 of
 * the reply is cast to the return type. Bulk and search calls go to CompositeService, a helper
 * built lazily from this proxy and cached in _CompositeAPI; the inherited Is5X flag picks the
 * helper's class. ResetCompositeAPI disposes the cached helper, so the next forwarded call builds
 * a fresh one. Every Async method runs its synchronous twin on a thread-pool thread through
 * Task.Run.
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
	public class NotificationActionsService: ServiceAPI, INotificationCompositeService
	{
		/// <summary>
		/// Relative service path. The one-argument ServerUri constructor uses a literal with the
		/// same text instead of this constant, so editing one does not change the other.
		/// </summary>
		protected const string CONTEXT_PATH = "gad-ws/NotificationActionsService";
		public const string WS_CLIENT_URL = "WEBSOCKET_CLIENT_URL";
		
		/// <summary>
		/// Cached composite helper. It stays null until CompositeAPI is first read, and becomes
		/// null again after ResetCompositeAPI.
		/// </summary>
		private ServiceAPI _CompositeAPI;
		
		/// <summary>
		/// This call is forwarded to the composite helper rather than sent with Invoke, so the
		/// helper class that Is5X selected decides how the request is made. page and pageSize are
		/// passed through unchanged.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.API.Notification[] SearchNotifications(ObteTo.Gdm.API.NotificationSearchCriteria criteria, int page, int pageSize)
		{
			return CompositeService.SearchNotifications(criteria, page, pageSize);
		}
		
		/// <summary>
		/// Like every forwarded call, reaching CompositeService may create the helper on first use.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DismissNotifications(int[] notificationIds, string message)
		{
			CompositeService.DismissNotifications(notificationIds, message);
		}
		
		/// <summary>
		/// Sent directly. The reply is unboxed to int, so element 0 must hold a boxed int.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchNotificationsCount", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchNotificationsCountResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public int SearchNotificationsCount(ObteTo.Gdm.API.NotificationSearchCriteria criteria)
		{
			return ((int)(this.Invoke("SearchNotificationsCount", new object[] {
				criteria})[0]));
		}
		
		/// <summary>
		/// Alert lists, bulk updates and bulk deletes all go through the helper. Only the
		/// single-alert get, update and delete use Invoke directly.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.API.NotificationAlert[] GetNotificationAlerts(int userId)
		{
			return CompositeService.GetNotificationAlerts(userId);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void UpdateNotificationAlertMethods(int[] ids, int alertMethod)
		{
			// alertMethod is not range-checked here; it is passed on as given.
			CompositeService.UpdateNotificationAlertMethods(ids, alertMethod);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void EnableNotificationAlerts(int[] ids, bool enable)
		{
			CompositeService.EnableNotificationAlerts(ids, enable);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteNotificationAlerts(int[] ids)
		{
			CompositeService.DeleteNotificationAlerts(ids);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.API.NotificationAlert[] UpdateNotificationAlerts(ObteTo.Gdm.API.NotificationAlert[] alerts)
		{
			// Returns the helper's array as is. Unlike the formula and license list calls, this
			// class applies no null-to-empty fallback.
			return CompositeService.UpdateNotificationAlerts(alerts);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getNotificationAlert", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNotificationAlertResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationAlert GetNotificationAlert(int id)
		{
			// Single-alert fetch; a null reply is returned as null.
			return ((ObteTo.Gdm.API.NotificationAlert)(this.Invoke("GetNotificationAlert", new object[] {
				id})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteNotificationAlert", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteNotificationAlertResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteNotificationAlert(int id)
		{
			// The reply array is discarded, so the only sign of failure is an exception thrown by
			// Invoke.
			this.Invoke("DeleteNotificationAlert", new object[] {
				id});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getNotificationDigest", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNotificationDigestResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationDigest GetNotificationDigest(int userId)
		{
			// Both digest calls are keyed through Invoke and never touch the composite helper.
			return ((ObteTo.Gdm.API.NotificationDigest)(this.Invoke("GetNotificationDigest", new object[] {
				userId})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateNotificationDigest", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateNotificationDigestResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationDigest UpdateNotificationDigest(ObteTo.Gdm.API.NotificationDigest digest)
		{
			return ((ObteTo.Gdm.API.NotificationDigest)(this.Invoke("UpdateNotificationDigest", new object[] {
				digest})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateNotificationAlert", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateNotificationAlertResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationAlert UpdateNotificationAlert(ObteTo.Gdm.API.NotificationAlert alert)
		{
			// Returns the alert carried by the reply, not the argument that was sent.
			return ((ObteTo.Gdm.API.NotificationAlert)(this.Invoke("UpdateNotificationAlert", new object[] {
				alert})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.API.NotificationEvent[] GetAllNotificationEvents()
		{
			// Event lists and bulk edits are forwarded to the helper. The single-event get, update
			// and delete below use Invoke directly.
			return CompositeService.GetAllNotificationEvents();
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public void DeleteNotificationEvents(int[] ids)
		{
			CompositeService.DeleteNotificationEvents(ids);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
		public ObteTo.Gdm.API.NotificationEvent[] UpdateNotificationEvents(ObteTo.Gdm.API.NotificationEvent[] events)
		{
			return CompositeService.UpdateNotificationEvents(events);
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getNotificationEvent", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getNotificationEventResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationEvent GetNotificationEvent(int id)
		{
			return ((ObteTo.Gdm.API.NotificationEvent)(this.Invoke("GetNotificationEvent", new object[] {
				id})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteNotificationEvent", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteNotificationEventResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteNotificationEvent(int id)
		{
			this.Invoke("DeleteNotificationEvent", new object[] {
				id});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateNotificationEvent", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateNotificationEventResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.Gdm.API.NotificationEvent UpdateNotificationEvent(ObteTo.Gdm.API.NotificationEvent @event)
		{
			// @event escapes the C# keyword so the parameter can keep that name.
			return ((ObteTo.Gdm.API.NotificationEvent)(this.Invoke("UpdateNotificationEvent", new object[] {
				@event})[0]));
		}
		
		/// <summary>
		/// The request element name in this attribute is spelled differently from the method name.
		/// The attribute's spelling is what goes on the wire, so keep it as written.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getSubsciptionStatus", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getSubsciptionStatusResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public int GetSubscriptionStatus(int id)
		{
			// Unboxed to int, in the same way as the notification count.
			return ((int)(this.Invoke("GetSubscriptionStatus", new object[] {
				id})[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteSubscriber", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteSubscriberResponse", ResponseNamespace="http://www.lorvidex.com")]
		public void DeleteSubscriber(int subscriberId)
		{
			// The reply is discarded, as with the other delete calls.
			this.Invoke("DeleteSubscriber", new object[] {
				subscriberId});
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateSubscriber", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateSubscriberResponse", ResponseNamespace="http://www.lorvidex.com")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public Subscriber UpdateSubscriber(Subscriber subscriber)
		{
			return ((Subscriber)(this.Invoke("UpdateSubscriber", new object[] {
				subscriber})[0]));
		}
		
		/// <summary>
		/// Typed view of CompositeAPI. The direct cast requires whichever helper is built to
		/// implement INotificationCompositeService.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal INotificationCompositeService CompositeService
		{
			get { return (INotificationCompositeService) CompositeAPI; }
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override ServiceAPI CompositeAPI {
			get {
				// Returning the cached helper means Is5X is read once per helper lifetime, not on
				// every call.
				if (_CompositeAPI != null) { return _CompositeAPI; }
				// Is5X selects NotificationCompositeService2, otherwise
				// NotificationCompositeService1. Each is constructed with this proxy.
				if (Is5X) { _CompositeAPI = new NotificationCompositeService2(this); }
				else _CompositeAPI = new NotificationCompositeService1(this);
				return _CompositeAPI;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI {
			// Reads the field rather than the property, so checking never creates the helper.
			get { return (_CompositeAPI != null); }
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI() {
			// Nothing to release when no helper has been built.
			if (_CompositeAPI == null) return;
			_CompositeAPI.Dispose();
			// Clearing the field after Dispose makes the next CompositeAPI read build a new helper
			// and read Is5X again.
			_CompositeAPI = null;
		}
		
		public NotificationActionsService()
		{
			// Default endpoint on localhost port 80, used when no address is given.
			this.Url = "http://localhost:80/gad-ws/NotificationActionsService";
		}

		public NotificationActionsService(string serverUrl)
		{
			// The full endpoint is taken as given, and no context path is appended.
			this.Url = serverUrl;
		}

		/// <summary>
		/// Passes the path as a literal instead of CONTEXT_PATH.
		/// </summary>
		public NotificationActionsService(ServerUri serverUri) : base(serverUri, "gad-ws/NotificationActionsService")
		{
		}
		
		public NotificationActionsService(ServerUri serverUri, String service) : base(serverUri, service)
		{
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Notification[]> SearchNotificationsAsync(NotificationSearchCriteria criteria, int page, int pageSize)
		{
			// Runs the synchronous call on a thread-pool thread, so the first forwarded call may
			// build the helper on that thread. Exceptions surface through the task.
			return Task.Run(() => SearchNotifications(criteria, page, pageSize));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DismissNotificationsAsync(int[] notificationIds, string message)
		{
			return Task.Run(() => DismissNotifications(notificationIds, message));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<int> SearchNotificationsCountAsync(NotificationSearchCriteria criteria)
		{
			// Like the other wrappers, this adds nothing beyond Task.Run around the synchronous
			// call.
			return Task.Run(() => SearchNotificationsCount(criteria));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationAlert[]> GetNotificationAlertsAsync(int userId)
		{
			return Task.Run(() => GetNotificationAlerts(userId));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task UpdateNotificationAlertMethodsAsync(int[] ids, int alertMethod)
		{
			return Task.Run(() => UpdateNotificationAlertMethods(ids, alertMethod));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task EnableNotificationAlertsAsync(int[] ids, bool enable)
		{
			return Task.Run(() => EnableNotificationAlerts(ids, enable));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteNotificationAlertsAsync(int[] ids)
		{
			return Task.Run(() => DeleteNotificationAlerts(ids));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationAlert[]> UpdateNotificationAlertsAsync(NotificationAlert[] alerts)
		{
			return Task.Run(() => UpdateNotificationAlerts(alerts));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationAlert> GetNotificationAlertAsync(int id)
		{
			return Task.Run(() => GetNotificationAlert(id));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteNotificationAlertAsync(int id)
		{
			return Task.Run(() => DeleteNotificationAlert(id));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationDigest> GetNotificationDigestAsync(int userId)
		{
			return Task.Run(() => GetNotificationDigest(userId));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationDigest> UpdateNotificationDigestAsync(NotificationDigest digest)
		{
			return Task.Run(() => UpdateNotificationDigest(digest));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationAlert> UpdateNotificationAlertAsync(NotificationAlert alert)
		{
			return Task.Run(() => UpdateNotificationAlert(alert));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationEvent[]> GetAllNotificationEventsAsync()
		{
			return Task.Run(() => GetAllNotificationEvents());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteNotificationEventsAsync(int[] ids)
		{
			return Task.Run(() => DeleteNotificationEvents(ids));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationEvent[]> UpdateNotificationEventsAsync(NotificationEvent[] events)
		{
			return Task.Run(() => UpdateNotificationEvents(events));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationEvent> GetNotificationEventAsync(int id)
		{
			return Task.Run(() => GetNotificationEvent(id));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteNotificationEventAsync(int id)
		{
			return Task.Run(() => DeleteNotificationEvent(id));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NotificationEvent> UpdateNotificationEventAsync(NotificationEvent @event)
		{
			return Task.Run(() => UpdateNotificationEvent(@event));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<int> GetSubscriptionStatusAsync(int id)
		{
			return Task.Run(() => GetSubscriptionStatus(id));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteSubscriberAsync(int subscriberId)
		{
			return Task.Run(() => DeleteSubscriber(subscriberId));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Subscriber> UpdateSubscriberAsync(Subscriber subscriber)
		{
			return Task.Run(() => UpdateSubscriber(subscriber));
		}
	}
}
