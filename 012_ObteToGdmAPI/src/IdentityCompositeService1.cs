/*
 * SOAP client for identity records that sends and reads int arrays in wrapped form. Each array
 * result is read from one return element that holds its items. Each int array parameter goes out
 * as one element, named after the parameter, with JavaLangint items inside. Every call passes its
 * own name and its arguments, in order, to the inherited Invoke. Array results turn null into an
 * empty array.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class IdentityCompositeService1 : ServiceAPI, IIdentityCompositeService, ICompositeService {
        public IdentityCompositeService1(ServiceAPI service) : base(service) {
        }

        /// <summary>
        /// For refIds [1, 2], the request holds one refIds element containing two JavaLangint
        /// children. The reply is read as one return element whose children form the array.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "getIdentitiesForRefIds", ResponseElementName = "getIdentitiesForRefIdsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Identity[] GetIdentitiesForRefIds([XmlArrayItem("JavaLangint")] int[] refIds, int identityType) {
            var results = Invoke("GetIdentitiesForRefIds", new object[] {
                        refIds,
                        identityType});
            // A null results[0] becomes a zero-length Identity array, so callers can iterate
            // without a null check.
            return ((Identity[])(results[0])) ?? new Identity[0];
        }
        
        [SoapDocumentMethodAttribute("", RequestElementName = "getIdentities", ResponseElementName = "getIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Identity[] GetIdentities(int refId, int identityType) {
            var results = Invoke("GetIdentities", new object[] {
                        refId,
                        identityType});
            return ((Identity[])(results[0])) ?? new Identity[0];
        }

        /// <summary>
        /// ids uses the same wrapped JavaLangint layout, and the reply is not read.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "deleteIdentities", ResponseElementName = "deleteIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteIdentities([XmlArrayItem("JavaLangint")] int[] ids, int identityType) {
            Invoke("DeleteIdentities", new object[] {
                        ids,
                        identityType});
        }

        /// <summary>
        /// identities carries no XML attribute here. It therefore uses the serializer's default
        /// array layout, not the JavaLangint item naming used for the int arrays.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "updateIdentities", ResponseElementName = "updateIdentitiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Identity[] UpdateIdentities(int refId, Identity[] identities, int identityType) {
            var results = Invoke("UpdateIdentities", new object[] {
                        refId,
                        identities,
                        identityType});
            return ((Identity[])(results[0])) ?? new Identity[0];
        }
    }
}
