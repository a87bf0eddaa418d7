/*
 * Client-side SOAP bindings for server administration: reading, deleting and updating settings,
 * listing sessions and reading system properties. One interface fixes the operation set, and two
 * internal classes implement it with the same calls and wire names but different array layouts in
 * XML. The first class wraps an array in a "return" element with named items. The second writes
 * each item as a repeated element. Each method passes its arguments to the inherited Invoke under
 * its C# name, takes element 0 of the reply, and turns a null reply into an empty array, so
 * callers never get a null array back.
 */
using System;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using ObteTo.Gdm.Base;
using Microsoft.Web.Services3.Messaging;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    #region Interfaces

    /// <summary>
    /// Operation set shared by both wire layouts, so a caller can hold either implementation
    /// through this type and make the same calls.
    /// </summary>
    public interface IServerAdminCompositeService : ICompositeService
    {
        ServerSetting[] GetServerSettings(String section);
        void DeleteServerSettings(Int32[] ids);
        ServerSetting[] UpdateServerSettings(ServerSetting[] settings);
        SessionInfo[] GetSessionInfos();
        PropertyItem[] GetSystemProperties();
    }

    #endregion

    /// <summary>
    /// Wrapped layout: with XmlArray("return"), a result of three settings arrives as one return
    /// element holding three child items, and integer arrays are sent as items named JavaLangint.
    /// </summary>
    internal class ServerCompositeService1 : ServiceAPI, IServerAdminCompositeService
    {
        #region IServerAdminCompositeService Members

        /// <summary>
        /// The SOAP action header is empty, so the operation is identified on the wire by the
        /// request and response element names rather than by the C# method name.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getServerSettings", ResponseElementName = "getServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public ServerSetting[] GetServerSettings(String section)
        {
            // If element 0 of the reply is null, for example because the response had no return
            // element, the ?? substitutes a zero-length array.
            return (ServerSetting[])Invoke("GetServerSettings", new Object[] { section })[0] ?? new ServerSetting[0];
        }

        [SoapDocumentMethod(Action = "", RequestElementName = "deleteServerSettings", ResponseElementName = "deleteServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteServerSettings([XmlArrayItem("JavaLangint")] Int32[] ids)
        {
            // The reply carries no payload, so only an exception from Invoke signals failure.
            Invoke("DeleteServerSettings", new Object[] { ids });
        }

        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "updateServerSettings", ResponseElementName = "updateServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public ServerSetting[] UpdateServerSettings(ServerSetting[] settings)
        {
            // The returned array is what the server sent back, not the array that was passed in.
            return (ServerSetting[])Invoke("UpdateServerSettings", new Object[] { settings })[0] ?? new ServerSetting[0];
        }

        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getSessionInfos", ResponseElementName = "getSessionInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public SessionInfo[] GetSessionInfos()
        {
            // The operation takes no arguments, so an empty object array is passed to Invoke.
            return (SessionInfo[])Invoke("GetSessionInfos", new Object[0])[0] ?? new SessionInfo[0];
        }

        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getSystemProperties", ResponseElementName = "getSystemPropertiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public PropertyItem[] GetSystemProperties()
        {
            return (PropertyItem[])Invoke("GetSystemProperties", new Object[0])[0] ?? new PropertyItem[0];
        }

        #endregion


        /// <summary>
        /// Forwards the existing service to the ServiceAPI base constructor and keeps no state of
        /// its own.
        /// </summary>
        public ServerCompositeService1(ServiceAPI service)
            : base(service)
        {
        }
    }

    /// <summary>
    /// Flat layout: XmlElement on results and parameters puts each array item directly under the
    /// request or response, for example three settings as three sibling return elements with no
    /// wrapper.
    /// </summary>
    internal class ServerCompositeService2 : ServiceAPI, IServerAdminCompositeService
    {
        #region IServerAdminCompositeService Members

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getServerSettings", ResponseElementName = "getServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public ServerSetting[] GetServerSettings(String section)
        {
            return (ServerSetting[])Invoke("GetServerSettings", new Object[] { section })[0] ?? new ServerSetting[0];
        }

        /// <summary>
        /// Because XmlElement() has no name, each id is written as a separate element named after
        /// the parameter, ids, instead of as JavaLangint items.
        /// </summary>
        [SoapDocumentMethod(Action = "", RequestElementName = "deleteServerSettings", ResponseElementName = "deleteServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteServerSettings([XmlElement()] Int32[] ids)
        {
            Invoke("DeleteServerSettings", new Object[] { ids });
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "updateServerSettings", ResponseElementName = "updateServerSettingsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public ServerSetting[] UpdateServerSettings([XmlElement()] ServerSetting[] settings)
        {
            return (ServerSetting[])Invoke("UpdateServerSettings", new Object[] { settings })[0] ?? new ServerSetting[0];
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getSessionInfos", ResponseElementName = "getSessionInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public SessionInfo[] GetSessionInfos()
        {
            return (SessionInfo[])Invoke("GetSessionInfos", new Object[0])[0] ?? new SessionInfo[0];
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getSystemProperties", ResponseElementName = "getSystemPropertiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public PropertyItem[] GetSystemProperties()
        {
            return (PropertyItem[])Invoke("GetSystemProperties", new Object[0])[0] ?? new PropertyItem[0];
        }

        #endregion


        /// <summary>
        /// Forwards the existing service to the base constructor, the same as in the wrapped
        /// variant.
        /// </summary>
        public ServerCompositeService2(ServiceAPI service)
            : base(service)
        {
        }
    }
}
