/*
 * Second proxy for the same audit operations, with the same request elements, namespace and call
 * path as the wrapped variant; it differs only in XML shape, because arrays are unwrapped and each
 * item is a repeated element. Each method passes its name and arguments to the inherited Invoke,
 * casts slot 0 of the result to the typed array and swaps a null for an empty array.
 */
using System;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Implements the same interfaces as AuditCompositeService1, so either one can stand behind an
    /// IAuditCompositeService reference.
    /// </summary>
    internal class AuditCompositeService2 : ServiceAPI, IAuditCompositeService, ICompositeService
    {
        #region Instantiables
        public AuditCompositeService2(ServiceAPI service) : base(service) { }
        #endregion Instantiables

        #region Methods
        /// <summary>
        /// XmlElement on the return makes every AuditInfo a sibling &lt;return&gt; element, instead
        /// of a child of one &lt;return&gt; wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="searchAudit", ResponseElementName="searchAuditResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public AuditInfo[] SearchAudit(AuditSearchCriteria criteria, int page, int pageSize)
        {
		   // criteria, page and pageSize keep their plain single-element form; only the result
		   // array is unwrapped.
		   return (AuditInfo[]) this.Invoke("SearchAudit", new object[] {
					criteria, page, pageSize})[0] ??
				new AuditInfo[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAllAuditEvents", ResponseElementName="getAllAuditEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public AuditEvent[] GetAllAuditEvents()
        {
		   return (AuditEvent[]) this.Invoke("GetAllAuditEvents", new object[0])[ 0] ??
				new AuditEvent [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAuditPolicies", ResponseElementName="getAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public AuditPolicy[] GetAuditPolicies(string uri)
        {
		   return (AuditPolicy[]) this.Invoke("GetAuditPolicies", new object[] {
					uri})[ 0] ??
				new AuditPolicy [ 0 ];
        }

        /// <summary>
        /// With XmlElement the ids are unwrapped and take the parameter name: {3, 7} is sent as
        /// &lt;ids&gt;3&lt;/ids&gt;&lt;ids&gt;7&lt;/ids&gt;.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteAuditPolicies", ResponseElementName="deleteAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteAuditPolicies([System.Xml.Serialization.XmlElement] int[] ids)
        {
		   this.Invoke("DeleteAuditPolicies", new object[] {
					ids});
        }

        /// <summary>
        /// Both the outgoing policies and the returned ones are unwrapped, so each policy becomes
        /// its own auditPolicies or return element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateAuditPolicies", ResponseElementName="updateAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElement("return")]
        public AuditPolicy[] UpdateAuditPolicies([System.Xml.Serialization.XmlElement] AuditPolicy[] auditPolicies)
        {
		   // A null in slot 0 becomes an empty array and is not passed on to the caller.
		   return (AuditPolicy[]) this.Invoke("UpdateAuditPolicies", new object[] {
					auditPolicies})[ 0] ??
				new AuditPolicy [ 0 ];
        }
        #endregion Methods
    }
}
