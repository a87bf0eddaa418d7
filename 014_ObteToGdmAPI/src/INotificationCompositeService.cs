/*
 * Internal contract for notification operations on a composite service: paged search, dismissal
 * with a message, and per-user alert and event management. Bulk calls take arrays of integer ids,
 * and the Update calls take and return arrays of whole entities.
 */
namespace ObteTo.Gdm.API {
    internal interface INotificationCompositeService : ICompositeService {
        Notification[] SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize);
        void DismissNotifications(int[] notificationIds, string message);
        NotificationAlert[] GetNotificationAlerts(int userId);
        void UpdateNotificationAlertMethods(int[] ids, int alertMethod);
        void EnableNotificationAlerts(int[] ids, bool enable);
        void DeleteNotificationAlerts(int[] ids);
        NotificationAlert[] UpdateNotificationAlerts(NotificationAlert[] alerts);
        NotificationEvent[] GetAllNotificationEvents();
        void DeleteNotificationEvents(int[] ids);
        NotificationEvent[] UpdateNotificationEvents(NotificationEvent[] events);
    }
}
