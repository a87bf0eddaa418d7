using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.OpenID;

namespace ObteTo.Gdm.API {
	/// <summary>
	/// Access TELVINO Notification api
	/// </summary>
	[Guid("C1283188-C9AB-43C2-B4FA-A715832F58C2"),
	ComDefaultInterface(typeof(_NotificationActions)),
	ClassInterface(ClassInterfaceType.None)]
	public class NotificationActions : ServiceActions, _NotificationActions {
		/// <summary>
		/// Follows the same lifetime rules as in AuditActions. It is built lazily by Service or
		/// eagerly by Connect with early binding, and Disconnect clears it.
		/// </summary>
		private NotificationActionsService _Service;
		public const string WS_CLIENT_URL = "WEBSOCKET_CLIENT_URL";
		public NotificationActions() : this("http://localhost:80/") { }
		public NotificationActions(string uri) : this(new ServerUri(uri)) { }
		public NotificationActions(ServerUri uri) : this(null, uri) { }
		public NotificationActions(ServiceActions host, ServerUri uri) : base(host) {
			Connect(uri);
		}
		/// <summary>
		/// Search notifications matching criteria.
		/// </summary>
		/// <para>Result includes all open message that match search criteria, unless specific message ids are provided in criteria.</para>
		/// <param name="criteria">Search criteria.</param>
		public SearchResult<Notifications> SearchNotifications(SearchCriteria<NotificationSearchCriteria> criteria) {
			ClearException();
			try {
				// The total is fetched only when FetchSize is set or Page is 1. Other pages reuse
				// the caller's known count.
				return SearchResult<Notifications>.Execute(() => { return Service.SearchNotificationsCount(criteria.Criteria); },
														   () => { Notifications n = new Notifications(Service.SearchNotifications(criteria.Criteria, criteria.Page, criteria.PageSize)); n.EnforceStatuses(); return n; },
														   criteria.FetchSize || criteria.Page == 1);
			} catch (Exception e) {
				// Errors are recorded in Exception, and an empty result is returned instead of
				// throwing.
				Exception = new ExceptionEventArgs(e);
				return new SearchResult<Notifications>(new Notifications());
			}
		}
		public Notifications SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize)  {
			ClearException();
			try {
				Notifications n = new Notifications(Service.SearchNotifications(criteria, page, pageSize));
				// The page is normalised with EnforceStatuses before it is returned. Results
				// fetched through this client therefore always pass through it.
				n.EnforceStatuses();
				return n;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new Notifications();
			}
		}
		public int SearchNotificationsCount(NotificationSearchCriteria criteria) {
			ClearException();
			try {
				return Service.SearchNotificationsCount(criteria);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// An error also returns 0, so check Exception before reading it as "no
				// notifications".
				return 0;
			}
		}
		/// <summary>
		/// Dismiss notification.
		/// </summary>
		/// <param name="id">Notification id to acknowledge.</param>
		/// <param name="message">Message to associated with dismissal.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method acknowlegdes/closes a notification.</remarks>
		public bool DismissNotification(int id, string message) {
			// A single dismissal is sent as a one-element batch, so both paths share the same
			// server call and error handling.
			return DismissNotifications(new Int32Collection(new int[] { id }), message);
		}
		bool _NotificationActions.DismissNotifications(Int32Collection ids, string message) { return DismissNotifications(ids, message); }
		/// <summary>
		/// Dismiss notification(s).
		/// </summary>
		/// <param name="ids">Notification id(s) to acknowledge.</param>
		/// <param name="message">Message to associated with dismissal.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method acknowlegdes/closes a notification.</remarks>
		public bool DismissNotifications(IEnumerable<int> ids, string message) {
			ClearException();
			try {
				// The message is applied to every id in the batch.
				Service.DismissNotifications(ids.AsArray(), message);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Retrieve all notification alerts configured for given user.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <returns></returns>
		public NotificationAlerts GetNotificationAlerts(int userId) {
			ClearException();
			try {
				return new NotificationAlerts(Service.GetNotificationAlerts(userId));
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new NotificationAlerts();
			}
		}
		/// <summary>
		/// Retrieve notification alert.
		/// </summary>
		/// <param name="id">Notification alert id.</param>
		/// <returns></returns>
		public NotificationAlert GetNotificationAlert(int id) {
			ClearException();
			try {
				return Service.GetNotificationAlert(id);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// Null means either that the lookup failed or that the server returned null.
				// Exception distinguishes the two.
				return null;
			}
		}
		/// <summary>
		/// Update alert communication methods
		/// </summary>
		/// <param name="alerts">Alerts to update.</param>
		/// <param name="options">Method options</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require Alert objects to be fully populated. Only ids are required.</remarks>
		public bool UpdateNotificationAlertMethods(IEnumerable<NotificationAlert> alerts, AlertOption options) {
			// Only the alert ids are sent, so partly populated alerts are enough.
			return UpdateNotificationAlertMethods(alerts.GetIds(), options);
		}
		bool _NotificationActions.UpdateNotificationAlertMethods(Int32Collection ids, AlertOption options) { return UpdateNotificationAlertMethods(ids, options); }
		/// <summary>
		/// Update alert communication methods
		/// </summary>
		/// <param name="ids">Alert ids to update</param>
		/// <param name="options">Method options</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require Alert objects to be fully populated. Only ids are required.</remarks>
		public bool UpdateNotificationAlertMethods(IEnumerable<int> ids, AlertOption options) {
			ClearException();
			try {
				// The AlertOption flags cross the wire as their integer value.
				Service.UpdateNotificationAlertMethods(ids.AsArray(), (int)options);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Enable notification alerts
		/// </summary>
		/// <param name="alerts">Alerts to enable.</param>
		/// <param name="enable">Enable / Disable</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require Alert objects to be fully populated. Only ids are required.</remarks>
		public bool EnableNotificationAlerts(IEnumerable<NotificationAlert> alerts, bool enable) {
			return EnableNotificationAlerts(alerts.GetIds(), enable);
		}
		bool _NotificationActions.EnableNotificationAlerts(Int32Collection ids, bool enable) { return EnableNotificationAlerts(ids, enable); }
		/// <summary>
		/// Enable notification alerts
		/// </summary>
		/// <param name="ids">Alerts (ids) to enable.</param>
		/// <param name="enable">Enable / Disable</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require Alert objects to be fully populated. Only ids are required.</remarks>
		public bool EnableNotificationAlerts(IEnumerable<int> ids, bool enable) {
			ClearException();
			try {
				Service.EnableNotificationAlerts(ids.AsArray(), enable);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		bool _NotificationActions.DeleteNotificationAlerts(Int32Collection ids) { return DeleteNotificationAlerts(ids); }
		public bool DeleteNotificationAlerts(IEnumerable<int> ids) {
			ClearException();
			try {
				Service.DeleteNotificationAlerts(ids.AsArray());
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public bool DeleteNotificationAlert(NotificationAlert alert) {
			// Only Id is read, so alert must not be null.
			return DeleteNotificationAlert(alert.Id);
		}
		public bool DeleteNotificationAlert(int id) {
			ClearException();
			try {
				Service.DeleteNotificationAlert(id);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Retrieve notification digest schedule for given user.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <returns></returns>
		public NotificationDigest GetNotificationDigest(int userId) {
			ClearException();
			try {
				return Service.GetNotificationDigest(userId);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				// Null on failure. Check Exception to see why.
				return null;
			}
		}
		/// <summary>
		/// Update notification digest schedule
		/// </summary>
		/// <param name="digest">Reference to digest to be updated.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method uses <paramref name="digest"/>. When object is return, all changes are reflected in <paramref name="digest"/>.</remarks>
		public bool UpdateNotificationDigest(ref NotificationDigest digest) {
			ClearException();
			try {
				// On success the ref argument is replaced with the server's copy. On failure it
				// keeps the caller's original.
				digest = Service.UpdateNotificationDigest(digest);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Update notification alerts
		/// </summary>
		/// <param name="alerts">Reference to alert collection to be updated.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method uses <paramref name="alerts"/>. When object is return, all changes are reflected in <paramref name="alerts"/>.</remarks>
		public bool UpdateNotificationAlerts(ref NotificationAlerts alerts) {
			ClearException();
			try {
				// The caller's collection is swapped for the server's returned alerts, so ids and
				// server-set fields come back. It is unchanged if the call throws.
				alerts = new NotificationAlerts(Service.UpdateNotificationAlerts(((IEnumerable<NotificationAlert>)alerts).AsArray()));
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creating goes through the same server update call. The server tells insert from update.
		/// </summary>
		public bool CreateNotificationAlert(ref NotificationAlert alert) { return UpdateNotificationAlert(ref alert); }
		public bool UpdateNotificationAlert(ref NotificationAlert alert) {
			ClearException();
			try {
				// The server's copy of the alert replaces the caller's object.
				alert = Service.UpdateNotificationAlert(alert);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Retrieve all notification events available for notification actions.
		/// </summary>
		/// <returns></returns>
		public NotificationEvents GetAllNotificationEvents() {
			ClearException();
			try {
				return new NotificationEvents(Service.GetAllNotificationEvents());
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return new NotificationEvents();
			}
		}
		/// <summary>
		/// Retrieve notification event matching the given id.
		/// </summary>
		/// <param name="id">Notification event id</param>
		/// <returns></returns>
		public NotificationEvent GetNotificationEvent(int id) {
			ClearException();
			try {
				return Service.GetNotificationEvent(id);
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return null;
			}
		}
		/// <summary>
		/// Delete notification event(s) from the database.
		/// </summary>
		/// <param name="events">Notification events to delete.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require event objects to be fully populated. Only ids are required</remarks>
		public bool DeleteNotificationEvents(IEnumerable<NotificationEvent> events) {
			return DeleteNotificationEvents(events.GetIds());
		}
		bool _NotificationActions.DeleteNotificationEvents(Int32Collection ids) { return DeleteNotificationEvents(ids); }
		/// <summary>
		/// Delete notification event(s) from the database.
		/// </summary>
		/// <param name="ids">Notification event ids to delete.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require event objects to be fully populated. Only ids are required</remarks>
		public bool DeleteNotificationEvents(IEnumerable<int> ids) {
			ClearException();
			try {
				Service.DeleteNotificationEvents(ids.AsArray());
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Delete notification event from the database.
		/// </summary>
		/// <param name="event">Notification event to delete.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		/// <remarks>This method does not require event object to be fully populated. Only id is required</remarks>
		public bool DeleteNotificationEvent(NotificationEvent @event) {
			// Only Id is used, so the event may be a stub carrying just its id.
			return DeleteNotificationEvent(@event.Id);
		}
		/// <summary>
		/// Delete notification event from the database.
		/// </summary>
		/// <param name="id">Notification event id to delete.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		public bool DeleteNotificationEvent(int id) {
			ClearException();
			try {
				Service.DeleteNotificationEvent(id);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Update notification event(s) in notification event table.
		/// </summary>
		/// <para>Set notification event information before calling this method.</para>
		/// <param name="events">Reference to notification event(ss) to update.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		public bool UpdateNotificationEvents(ref NotificationEvents events) {
			ClearException();
			try {
				// The returned events replace the caller's collection only after the call
				// succeeds.
				events = new NotificationEvents(Service.UpdateNotificationEvents(((IEnumerable<NotificationEvent>)events).AsArray()));
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		/// <summary>
		/// Creation reuses the update path.
		/// </summary>
		public bool CreateNotificationEvent(ref NotificationEvent @event) { return UpdateNotificationEvent(ref @event); }
		/// <summary>
		/// Update notification event.
		/// </summary>
		/// <param name="event">Reference to notification event to update.</param>
		/// <returns><c>true</c> if success, otherwise <c>false</c></returns>
		public bool UpdateNotificationEvent(ref NotificationEvent @event) {
			ClearException();
			try {
				@event = Service.UpdateNotificationEvent(@event);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public bool GetSubscriptionStatus(Subscriber subscriber) { return GetSubscriptionStatus(subscriber.Id); }
		public bool GetSubscriptionStatus(int id) {
			ClearException();
			try {
				// The server reports the status as an integer, and only 1 counts as subscribed.
				// Any other value, or an error, gives false, so check Exception to tell them
				// apart.
				return Service.GetSubscriptionStatus(id) == 1;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public bool DeleteSubscriber(Subscriber subscriber) { return DeleteSubscriber(subscriber.Id); }
		public bool DeleteSubscriber(int id) {
			ClearException();
			try {
				Service.DeleteSubscriber(id);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public bool UpdateSubscriber(ref Subscriber subscriber) {
			ClearException();
			try {
				// The subscriber returned by the server replaces the caller's object.
				subscriber = Service.UpdateSubscriber(subscriber);
				return true;
			} catch (Exception e) {
				Exception = new ExceptionEventArgs(e);
				return false;
			}
		}
		public NotificationActions NewInstance() { return NewInstance<NotificationActions>(); }
		public NotificationActions NewInstance(int timeout) { return NewInstance<NotificationActions>(timeout); }
		public NotificationActions NewInstance(string username, string password) { return NewInstance<NotificationActions>(username, password); }
		public NotificationActions NewInstance(ServerOption options) { return NewInstance<NotificationActions>(options); }
		public override ServiceInfo ServiceInfo {
			get {
				return Service.ServiceInfo;
			}
		}
		/// <summary>
		/// This hides object.GetType so that it reports NotificationActions to COM callers.
		/// </summary>
		public new Type GetType() { return typeof(NotificationActions); }
		public NotificationActionsService Service { get { return _Service ?? (_Service = new NotificationActionsService(ServerUri)); } }
		public override void Connect(ServerUri uri) {
			// Early binding builds the proxy immediately. Otherwise the old one is dropped and
			// Service creates one on first use.
			if (uri.EarlyBinding) _Service = new NotificationActionsService(uri);
			else _Service = null;
			base.Connect(uri);
		}
		public override void Disconnect() {
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}
		public override void Abort() {
			_Service?.Abort();
			base.Abort();
		}
		public override void CancelAsync(object userState) {
			_Service?.CancelAsync(userState);
			base.CancelAsync(userState);
		}
		protected override void SetPassword(string password) {
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}
	}
}
