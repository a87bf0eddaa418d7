/*
 * SOAP client for identity records with the same four calls as IdentityCompositeService1, but with
 * flat arrays. Every array parameter is marked XmlElement, identities included, so it goes out as
 * repeated sibling elements. Each array result is read from repeated return elements with no
 * wrapper element. Calls pass their own name and arguments in parameter order to the inherited
 * Invoke. Null array results become empty arrays.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class IdentityCompositeService2 : ServiceAPI, IIdentityCompositeService, ICompositeService {
        public IdentityCompositeService2(ServiceAPI service) : base(service) {
        }
        
        /// <summary>
        /// refIds [1, 2] is written as two sibling refIds elements, not as one wrapper element with
        /// items inside.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getIdentitiesForRefIds", ResponseElementName = "getIdentitiesForRefIdsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Identity[] GetIdentitiesForRefIds([XmlElement] int[] refIds, int identityType) {
            var results = Invoke("GetIdentitiesForRefIds", new object[] {
                        refIds,
                        identityType});
            // A reply with no return elements leaves results[0] null, and this line turns that
            // into an empty Identity array.
            return ((Identity[])(results[0])) ?? new Identity[0];
        }
        
        [SoapDocumentMethodAttribute("", RequestElementName = "getIdentities", ResponseElementName = "getIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Identity[] GetIdentities(int refId, int identityType) {
            var results = Invoke("GetIdentities", new object[] {
                        refId,
                        identityType});
            return ((Identity[])(results[0])) ?? new Identity[0];
        }
        
        /// <summary>
        /// ids is also sent flat. Invoke's reply is ignored, so nothing comes back to the caller.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "deleteIdentities", ResponseElementName = "deleteIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteIdentities([XmlElement] int[] ids, int identityType) {
            Invoke("DeleteIdentities", new object[] {
                        ids,
                        identityType});
        }
        
        /// <summary>
        /// Unlike in IdentityCompositeService1, identities is flattened too, so each record becomes
        /// its own identities element.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "updateIdentities", ResponseElementName = "updateIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public Identity[] UpdateIdentities(int refId, [XmlElement] Identity[] identities, int identityType) {
            var results = Invoke("UpdateIdentities", new object[] {
                        refId,
                        identities,
                        identityType});
            return ((Identity[])(results[0])) ?? new Identity[0];
        }
    }
}
