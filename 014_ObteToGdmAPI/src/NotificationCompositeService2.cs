/*
 * Unwrapped-array proxy for the same notification operations as NotificationCompositeService1,
 * with identical request elements, namespace and argument order. Each method passes its C# name
 * and an object array of arguments to the inherited Invoke. Array-returning calls cast slot 0 of
 * the result and swap a null for an empty array, while void calls ignore the reply. Every array
 * parameter and return is marked XmlElement, so items are sent and read as repeated sibling
 * elements rather than inside a wrapper.
 */
using System;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Shares both interfaces with NotificationCompositeService1, so the two are interchangeable
    /// behind INotificationCompositeService and differ only in message shape.
    /// </summary>
    internal class NotificationCompositeService2 : ServiceAPI, INotificationCompositeService, ICompositeService
    {
        #region Instantiables
        public NotificationCompositeService2(ServiceAPI service) : base(service) { }
        #endregion Instantiables

        #region Methods
        /// <summary>
        /// Only the return is unwrapped here; criteria, page and pageSize keep their single-element
        /// form.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="searchNotifications", ResponseElementName="searchNotificationsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public Notification[] SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize)
        {
		   // A null in slot 0 gives an empty Notification array rather than null.
		   return (Notification[]) this.Invoke("SearchNotifications", new object[] {
					criteria, page, pageSize})[ 0] ??
				new Notification [ 0 ];
        }

        /// <summary>
        /// notificationIds {5, 9} goes out as
        /// &lt;notificationIds&gt;5&lt;/notificationIds&gt;&lt;notificationIds&gt;9&lt;/notificationIds&gt;,
        /// followed by the message element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="dismissNotifications", ResponseElementName="dismissNotificationsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DismissNotifications([System.Xml.Serialization.XmlElement] int[] notificationIds, string message)
        {
		   this.Invoke("DismissNotifications", new object[] {
					notificationIds, message});
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getNotificationAlerts", ResponseElementName="getNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public NotificationAlert[] GetNotificationAlerts(int userId)
        {
		   // A null in slot 0 gives an empty NotificationAlert array, so the caller never receives
		   // null.
		   return (NotificationAlert[]) this.Invoke("GetNotificationAlerts", new object[] {
					userId})[ 0] ??
				new NotificationAlert [ 0 ];
        }

        /// <summary>
        /// ids are sent as repeated &lt;ids&gt; elements, followed by one alertMethod element; the
        /// reply is discarded.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationAlertMethods", ResponseElementName="updateNotificationAlertMethodsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void UpdateNotificationAlertMethods([System.Xml.Serialization.XmlElement] int[] ids, int alertMethod)
        {
		   this.Invoke("UpdateNotificationAlertMethods", new object[] {
					ids, alertMethod});
        }

        /// <summary>
        /// ids are sent as repeated &lt;ids&gt; elements, followed by a single enable element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="enableNotificationAlerts", ResponseElementName="enableNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void EnableNotificationAlerts([System.Xml.Serialization.XmlElement] int[] ids, bool enable)
        {
		   this.Invoke("EnableNotificationAlerts", new object[] {
					ids, enable});
        }

        /// <summary>
        /// An empty ids array sends no &lt;ids&gt; elements at all, because unwrapped arrays have
        /// no container to mark them, so on the wire it looks the same as a null array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteNotificationAlerts", ResponseElementName="deleteNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteNotificationAlerts([System.Xml.Serialization.XmlElement] int[] ids)
        {
		   this.Invoke("DeleteNotificationAlerts", new object[] {
					ids});
        }

        /// <summary>
        /// Both directions are unwrapped: each alert is its own alerts element going out and its
        /// own return element coming back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationAlerts", ResponseElementName="updateNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public NotificationAlert[] UpdateNotificationAlerts([System.Xml.Serialization.XmlElement] NotificationAlert[] alerts)
        {
		   return (NotificationAlert[]) this.Invoke("UpdateNotificationAlerts", new object[] {
					alerts})[ 0] ??
				new NotificationAlert [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAllNotificationEvents", ResponseElementName="getAllNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public NotificationEvent[] GetAllNotificationEvents()
        {
		   // An empty object array stands in for the missing arguments, and a null result becomes
		   // an empty NotificationEvent array.
		   return (NotificationEvent[]) this.Invoke("GetAllNotificationEvents", new object[0])[ 0] ??
				new NotificationEvent [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteNotificationEvents", ResponseElementName="deleteNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteNotificationEvents([System.Xml.Serialization.XmlElement] int[] ids)
        {
		   // Unwrapped like the other delete calls, and the reply is not read.
		   this.Invoke("DeleteNotificationEvents", new object[] {
					ids});
        }

        /// <summary>
        /// Events are sent and returned as repeated elements; slot 0 of the result is cast, and a
        /// null becomes an empty array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationEvents", ResponseElementName="updateNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public NotificationEvent[] UpdateNotificationEvents([System.Xml.Serialization.XmlElement] NotificationEvent[] events)
        {
		   return (NotificationEvent[]) this.Invoke("UpdateNotificationEvents", new object[] {
					events})[ 0] ??
				new NotificationEvent [ 0 ];
        }
        #endregion Methods
    }
}
