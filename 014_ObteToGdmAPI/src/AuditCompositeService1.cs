/*
 * Client-side proxy for the audit operations of a SOAP service. Each method packs its arguments
 * into an object array in parameter order and passes it, with the method's own C# name, to the
 * inherited Invoke. Array-returning methods cast slot 0 of the result to the typed array and
 * replace a null with an empty array, so callers can loop without a null check. Arrays travel in
 * the wrapped form: one container element holding the items.
 */
using System;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Internal, so code outside this assembly reaches it only through the interfaces it
    /// implements.
    /// </summary>
    internal class AuditCompositeService1 : ServiceAPI, IAuditCompositeService, ICompositeService
    {
        #region Instantiables
        public AuditCompositeService1(ServiceAPI service) : base(service) { }
        #endregion Instantiables

        #region Methods
        /// <summary>
        /// Action is empty, so the request is identified by its searchAudit element in the given
        /// namespace. The string passed to Invoke below is the PascalCase C# name, not this element
        /// name, and it does not follow a rename of the method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="searchAudit", ResponseElementName="searchAuditResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public AuditInfo[] SearchAudit(AuditSearchCriteria criteria, int page, int pageSize)
        {
		   // Slot 0 of Invoke's result holds the return value; if it is null, a new empty
		   // AuditInfo array is returned instead.
		   return (AuditInfo[]) this.Invoke("SearchAudit", new object[] {
					criteria, page, pageSize})[0] ??
				new AuditInfo[0];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAllAuditEvents", ResponseElementName="getAllAuditEventsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public AuditEvent[] GetAllAuditEvents()
        {
		   // There are no arguments, so an empty object array is passed to keep the call shape the
		   // same.
		   return (AuditEvent[]) this.Invoke("GetAllAuditEvents", new object[0])[ 0] ??
				new AuditEvent [ 0 ];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="getAuditPolicies", ResponseElementName="getAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public AuditPolicy[] GetAuditPolicies(string uri)
        {
		   return (AuditPolicy[]) this.Invoke("GetAuditPolicies", new object[] {
					uri})[ 0] ??
				new AuditPolicy [ 0 ];
        }

        /// <summary>
        /// XmlArrayItem renames each int inside the wrapper: ids {3, 7} go out as
        /// &lt;ids&gt;&lt;JavaLangint&gt;3&lt;/JavaLangint&gt;&lt;JavaLangint&gt;7&lt;/JavaLangint&gt;&lt;/ids&gt;.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="deleteAuditPolicies", ResponseElementName="deleteAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteAuditPolicies([System.Xml.Serialization.XmlArrayItem("JavaLangint")] int[] ids)
        {
		   // The reply body is not read, so nothing from the response reaches the caller.
		   this.Invoke("DeleteAuditPolicies", new object[] {
					ids});
        }

        [System.Web.Services.Protocols.SoapDocumentMethod(Action="", RequestElementName="updateAuditPolicies", ResponseElementName="updateAuditPoliciesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArray("return")]
        public AuditPolicy[] UpdateAuditPolicies(AuditPolicy[] auditPolicies)
        {
		   // Same null-to-empty rule: the caller gets an empty array, never null, for the updated
		   // policies.
		   return (AuditPolicy[]) this.Invoke("UpdateAuditPolicies", new object[] {
					auditPolicies})[ 0] ??
				new AuditPolicy [ 0 ];
        }
        #endregion Methods
    }
}
