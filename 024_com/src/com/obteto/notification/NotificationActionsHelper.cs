/*
 * Notification operations: sending, fetching, alert and delivery bookkeeping, digest and mail
 * runs, policy handling and building GDMX text. Every virtual member ignores its arguments. Void
 * members return at once, counts and alert methods return 1, and object or array results are null.
 * There are no fields, so no cache or counter is kept between calls, and the send, update and mail
 * methods need no set order.
 */
using System;
namespace com.obteto.notification
{
	public class NotificationActionsHelper
	{
		public virtual void sendNotification(Notification n, string jsession)
		{
		}
		public virtual Notification getNotification(int id)
		{
			return null;
		}
		public virtual Notification[] getNotifications(int?[] ids)
		{
			return null;
		}
		/// <summary>
		/// Returns 1 for every notification, as getAlertMethodForUser does for every username, so
		/// both paths give the same method value.
		/// </summary>
		public virtual int getAlertMethod(Notification notification)
		{
			return 1;
		}
		public virtual int searchNotificationCount(NotificationSearchCriteria criteria)
		{
			return 1;
		}
		public virtual NotificationAlert[] getNotificationAlerts(int id)
		{
			return null;
		}
		public virtual void checkForAlertPolicies(NotificationAlert alert, NotificationPolicy[] allPolicies)
		{
		}
		public virtual void checkForAlertEvents(NotificationAlert alert, NotificationEvent[] allEvents)
		{
		}

		public virtual void updateAlertCache(int userId)
		{
		}
		public virtual void updateSubscriberAlerts(NotificationAlert[] alerts)
		{
		}
		public virtual void updateAlertsCache(int?[] alertIds)
		{
		}
		public virtual void enableAlerts(int?[] alertIds, bool isEnabled)
		{
		}
		public virtual string[] getWebsocketURLs()
		{
			return null;
		}
		public virtual NotificationDelivery getNotificationDelivery(int id)
		{
			return null;
		}

		public virtual NotificationDigest[] updateNotificationDigests(NotificationDigest[] digests)
		{
			return null;
		}
		public virtual NotificationAlert[] getNotificationAlertsForEvent(int eventId)
		{
			return null;
		}
		public virtual void deleteNotificationDigest(int alertId)
		{
		}
		public virtual Notification updateNotification(Notification e)
		{
			return null;
		}
		public virtual NotificationPolicy getNotificationPolicy(int policyId)
		{
			return null;
		}
		public virtual void deleteNotificationPolicy(int policyId)
		{
		}

		/// <summary>
		/// One overload takes a single notification and the other an array plus a gdmxFor string;
		/// start and end are nullable DateTime values, and both overloads return null.
		/// </summary>
		public virtual string buildNotificationGDMX(Notification n, DateTime? start, DateTime? end)
		{
			return null;
		}
		public virtual string buildNotificationGDMX(Notification[] n, DateTime? start, DateTime? end, string gdmxFor)
		{
			return null;
		}
		public virtual NotificationEvent[] createOrUpdateNotificationEvents(NotificationEvent[] notificationEvents)
		{
			return null;
		}

		public virtual NotificationEvent createOrUpdateNotificationEvent(NotificationEvent e)
		{
			return null;
		}
		public virtual Notification saveNotification(Notification e)
		{
			return null;
		}

		public virtual Notification[] saveNotifications(Notification[] n)
		{
			return null;
		}
		public virtual void sendDirectMail(Subscriber s, Notification n)
		{
		}
		public virtual void sendNotificationsHourlyMail()
		{
		}
		/// <summary>
		/// time is a plain int; like the hourly run, this method sends nothing.
		/// </summary>
		public virtual void sendNotificationsDailyMail(int time)
		{
		}
		public virtual void disableExpiredAlerts()
		{
		}
		public virtual int getAlertMethodForUser(Notification n, string username)
		{
			return 1;
		}
		public virtual void resetDirectMailCounter()
		{
		}

		/// <summary>
		/// The single and array overloads both take an id and an alertMethod and leave delivery
		/// state unchanged.
		/// </summary>
		public virtual void addToDelivery(int id, int alertMethod, Notification n)
		{
		}
		public virtual void addToDelivery(int id, int alertMethod, Notification[] n)
		{

		}
		/// <summary>
		/// Both websocket overloads, with and without a session id, return without sending
		/// anything.
		/// </summary>
		public virtual void sendNotificationsToWebSockets(Notification[] notifications)
		{
		}

		public virtual void sendNotificationsToWebSockets(Notification[] notifications, string jsessionId)
		{
		}

		public virtual void sendNotifications(Notification[] notifications, string jsessionId)
		{
		}
		public virtual void sendMultipleNotification(string jsessionId, Notification n)
		{
		}

		/// <summary>
		/// userId is nullable, so null is accepted by type; nothing is deleted either way.
		/// </summary>
		public virtual void deleteNotificationAlertFromUserId(int? userId)
		{
		}
	}
}
