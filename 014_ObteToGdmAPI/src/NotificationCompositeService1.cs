/*
 * Client-side proxy for the notification operations of a SOAP service: it searches and dismisses
 * notifications, and reads, updates, enables and deletes alerts and events. Each method packs its
 * arguments into an object array in parameter order, hands it with the C# method name to the
 * inherited Invoke, and reads slot 0 of the result. Array-returning methods cast that slot to the
 * typed array and replace a null with an empty array, while void methods ignore the reply. Arrays
 * travel in wrapped form, and int lists are itemised as JavaLangint elements.
 */
using System;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Internal, so outside code sees it only as INotificationCompositeService or
    /// ICompositeService.
    /// </summary>
    internal class NotificationCompositeService1 : ServiceAPI, INotificationCompositeService, ICompositeService
    {
        #region Instantiables
        public NotificationCompositeService1(ServiceAPI service) : base(service) { }
        #endregion Instantiables

        #region Methods
        /// <summary>
        /// The request element is searchNotifications, but Invoke is given the literal
        /// SearchNotifications. That literal matches the C# name and is not derived from it, so it
        /// does not follow a rename.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="searchNotifications", ResponseElementName="searchNotificationsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public Notification[] SearchNotifications(NotificationSearchCriteria criteria, int page, int pageSize)
        {
		   // criteria, page and pageSize are sent in that order; a null in slot 0 becomes an empty
		   // Notification array.
		   return (Notification[]) this.Invoke("SearchNotifications", new object[] {
					criteria, page, pageSize})[ 0] ??
				new Notification [ 0 ];
        }

        /// <summary>
        /// notificationIds is wrapped with JavaLangint items, for example {5} as
        /// &lt;notificationIds&gt;&lt;JavaLangint&gt;5&lt;/JavaLangint&gt;&lt;/notificationIds&gt;,
        /// followed by the message element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="dismissNotifications", ResponseElementName="dismissNotificationsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DismissNotifications([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] notificationIds, string message)
        {
		   this.Invoke("DismissNotifications", new object[] {
					notificationIds, message});
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getNotificationAlerts", ResponseElementName="getNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public NotificationAlert[] GetNotificationAlerts(int userId)
        {
		   // userId is sent as a single int element; a null result yields an empty
		   // NotificationAlert array.
		   return (NotificationAlert[]) this.Invoke("GetNotificationAlerts", new object[] {
					userId})[ 0] ??
				new NotificationAlert [ 0 ];
        }

        /// <summary>
        /// ids and alertMethod go out in that order, with ids wrapped in JavaLangint items; the
        /// reply is not read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationAlertMethods", ResponseElementName="updateNotificationAlertMethodsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void UpdateNotificationAlertMethods([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] ids, int alertMethod)
        {
		   this.Invoke("UpdateNotificationAlertMethods", new object[] {
					ids, alertMethod});
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="enableNotificationAlerts", ResponseElementName="enableNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void EnableNotificationAlerts([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] ids, bool enable)
        {
		   // One bool, enable, is sent alongside the whole id list; the reply is discarded.
		   this.Invoke("EnableNotificationAlerts", new object[] {
					ids, enable});
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteNotificationAlerts", ResponseElementName="deleteNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteNotificationAlerts([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] ids)
        {
		   this.Invoke("DeleteNotificationAlerts", new object[] {
					ids});
        }

        /// <summary>
        /// alerts has no XmlArrayItem, so inside the wrapper its items use the serializer's default
        /// element names. The returned alerts come back inside one &lt;return&gt; element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationAlerts", ResponseElementName="updateNotificationAlertsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public NotificationAlert[] UpdateNotificationAlerts(NotificationAlert[] alerts)
        {
		   return (NotificationAlert[]) this.Invoke("UpdateNotificationAlerts", new object[] {
					alerts})[ 0] ??
				new NotificationAlert [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAllNotificationEvents", ResponseElementName="getAllNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public NotificationEvent[] GetAllNotificationEvents()
        {
		   // There are no arguments, so an empty object array is passed and Invoke still gets an
		   // argument list.
		   return (NotificationEvent[]) this.Invoke("GetAllNotificationEvents", new object[0])[ 0] ??
				new NotificationEvent [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteNotificationEvents", ResponseElementName="deleteNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteNotificationEvents([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] ids)
        {
		   // Like the other delete calls, it sends the wrapped id list and discards the reply.
		   this.Invoke("DeleteNotificationEvents", new object[] {
					ids});
        }

        /// <summary>
        /// This is the event counterpart of UpdateNotificationAlerts: input and output are both
        /// wrapped, and a null result becomes an empty array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateNotificationEvents", ResponseElementName="updateNotificationEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public NotificationEvent[] UpdateNotificationEvents(NotificationEvent[] events)
        {
		   return (NotificationEvent[]) this.Invoke("UpdateNotificationEvents", new object[] {
					events})[ 0] ??
				new NotificationEvent [ 0 ];
        }
        #endregion Methods
    }
}
