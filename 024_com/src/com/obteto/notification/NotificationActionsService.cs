/*
 * Implements the NotificationActions contract for notifications, events, alerts, digests and
 * subscribers. init and every other member leave state untouched: lookups and updates return null,
 * deletes and enables do nothing, and the two count-style queries return 1. Neither the
 * constructor nor init sets a field, so calling init first changes no later result.
 */
namespace com.obteto.notification
{
	public class NotificationActionsService : NotificationActions
	{
		public NotificationActionsService()
		{
		}

		public virtual void init()
		{
		}
		/// <summary>
		/// userId is a long here and in deleteSubscriber, but an int in getNotificationAlerts and
		/// getSubsciptionStatus, so values above int.MaxValue cannot pass between them without
		/// overflow.
		/// </summary>
		public virtual Notification[] getNotifications(long userId)
		{
			return null;
		}
		/// <summary>
		/// limit comes before offset, in the same order as searchGroups in the group service.
		/// </summary>
		public virtual Notification[] searchNotifications(NotificationSearchCriteria criteria, int limit, int offset)
		{
			return null;
		}
		public virtual NotificationEvent updateNotificationEvent(NotificationEvent e)
		{
			return null;
		}
		public virtual NotificationEvent[] updateNotificationEvents(NotificationEvent[] e)
		{
			return null;
		}
		public virtual NotificationEvent[] getAllNotificationEvents()
		{
			return null;
		}
		public virtual NotificationEvent getNotificationEvent(int eventId)
		{
			return null;
		}
		public virtual void deleteNotificationEvent(int eventId)
		{
		}
		public virtual void deleteNotificationEvents(int?[] eventIds)
		{
		}
		public virtual int searchNotificationsCount(NotificationSearchCriteria criteria)
		{
			return 1;
		}
		public virtual NotificationDigest updateNotificationDigest(NotificationDigest d)
		{
			return null;
		}
		public virtual void dismissNotifications(int?[] notificationIds, string message)
		{
		}
		public virtual NotificationDigest getNotificationDigest(int id)
		{
			return null;
		}
		public virtual NotificationAlert updateNotificationAlert(NotificationAlert a)
		{
			return null;
		}
		public virtual NotificationAlert[] updateNotificationAlerts(NotificationAlert[] a)
		{
			return null;
		}
		public virtual NotificationAlert getNotificationAlert(int alertId)
		{
			return null;
		}
		public virtual NotificationAlert[] getNotificationAlerts(int userId)
		{
			return null;
		}
		public virtual void deleteNotificationAlert(int alertId)
		{
		}
		public virtual void deleteNotificationAlerts(int?[] alertIds)
		{
		}
		public virtual Subscriber updateSubscriber(Subscriber s)
		{
			return null;
		}
		public virtual void deleteSubscriber(long userId)
		{
		}
		public virtual void enableNotificationAlerts(int?[] alertIds, bool isEnabled)
		{
		}
		public virtual void updateNotificationAlertMethods(int?[] alertIds, int alertMethod)
		{
		}
		public virtual int getSubsciptionStatus(int userId)
		{
			return 1;
		}
	}
}
