/*
 * Client-side SOAP bindings for transform operations: listing categories and versions, fetching
 * transforms or their info records by category, URI or id, deleting by URI or id, and saving
 * changes. One interface defines the operations, and two internal classes implement them with the
 * same calls and wire names but different array layouts. The first class wraps arrays in a
 * "return" element with named items. The second writes each item as a repeated element. In every
 * method the arguments go to the inherited Invoke under the C# method name, element 0 of the reply
 * is cast to the expected array, and a null reply becomes an empty array.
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
    /// Lookups come in pairs, keyed by URI or by numeric id and returning full Transform objects or
    /// TransformInfo records; deletion follows the same split between URI and id.
    /// </summary>
    public interface ITransformCompositeService : ICompositeService
    {
        TransformInfo[] GetTransformVersions(String uri);
        String[] GetAllTransformCategories();
        Transform[] GetTransformsForCategory(String category);
        Transform[] GetAllTransforms();
        TransformInfo[] GetAllTransformInfos();
        TransformInfo[] GetTransformInfosForUris(String[] uris);
        TransformInfo[] GetTransformInfos(Int32[] ids);
        Transform[] GetTransformsForUris(String[] uris);
        Transform[] GetTransforms(Int32[] ids);
        void DeleteTransformsForUris(String[] uris);
        void DeleteTransforms(Int32[] ids);
        Transform[] UpdateTransforms(Transform[] transforms);
    }

    #endregion

    /// <summary>
    /// Wrapped layout: results arrive inside one return element, and string or integer array
    /// parameters are sent as items named JavaLangstring or JavaLangint inside the parameter
    /// element.
    /// </summary>
    internal class TransformCompositeService1 : ServiceAPI, ITransformCompositeService
    {
        #region ITransformCompositeService Members

        /// <summary>
        /// Sends a single URI and gets back a TransformInfo array; a missing result becomes a
        /// zero-length array.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformVersions", ResponseElementName = "getTransformVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformVersions(String uri)
        {
            return (TransformInfo[])Invoke("GetTransformVersions", new Object[] { uri })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// Two return attributes combine here: XmlArray names the wrapper "return" and XmlArrayItem
        /// names each item JavaLangstring, so two categories arrive as one return element with two
        /// JavaLangstring children.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransformCategories", ResponseElementName = "getAllTransformCategoriesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArrayItem("JavaLangstring")]
        public String[] GetAllTransformCategories()
        {
            return (String[])Invoke("GetAllTransformCategories", new Object[0])[0] ?? new String[0];
        }

        /// <summary>
        /// The category string is the only request argument, and it is passed through unchanged.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformsForCategory", ResponseElementName = "getTransformsForCategoryResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransformsForCategory(String category)
        {
            return (Transform[])Invoke("GetTransformsForCategory", new Object[] { category })[0] ?? new Transform[0];
        }

        /// <summary>
        /// Returns every transform in one reply; the operation has no filter or paging argument.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransforms", ResponseElementName = "getAllTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetAllTransforms()
        {
            return (Transform[])Invoke("GetAllTransforms", new Object[0])[0] ?? new Transform[0];
        }

        /// <summary>
        /// Returns info records rather than full transforms, and takes no arguments.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransformInfos", ResponseElementName = "getAllTransformInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetAllTransformInfos()
        {
            return (TransformInfo[])Invoke("GetAllTransformInfos", new Object[0])[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// The wire operation is getTransformInfosForURIs, while Invoke receives the C# name
        /// GetTransformInfosForUris; the attribute supplies the wire spelling.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformInfosForURIs", ResponseElementName = "getTransformInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformInfosForUris([XmlArrayItem("JavaLangstring")] String[] uris)
        {
            return (TransformInfo[])Invoke("GetTransformInfosForUris", new Object[] { uris })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// The ids go out as JavaLangint items inside the ids element.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformInfos", ResponseElementName = "getTransformInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformInfos([XmlArrayItem("JavaLangint")] Int32[] ids)
        {
            return (TransformInfo[])Invoke("GetTransformInfos", new Object[] { ids })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// Like GetTransformInfosForUris, but it returns full Transform objects; the wire name
        /// again uses the URIs spelling from the attribute.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformsForURIs", ResponseElementName = "getTransformsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransformsForUris([XmlArrayItem("JavaLangstring")] String[] uris)
        {
            return (Transform[])Invoke("GetTransformsForUris", new Object[] { uris })[0] ?? new Transform[0];
        }

        /// <summary>
        /// Fetches full transforms by id, with ids sent as JavaLangint items.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransforms", ResponseElementName = "getTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransforms([XmlArrayItem("JavaLangint")] Int32[] ids)
        {
            return (Transform[])Invoke("GetTransforms", new Object[] { ids })[0] ?? new Transform[0];
        }

        /// <summary>
        /// Deletion returns nothing, so an exception from Invoke is the only failure signal.
        /// </summary>
        [SoapDocumentMethod(Action = "", RequestElementName = "deleteTransformsForURIs", ResponseElementName = "deleteTransformsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTransformsForUris([XmlArrayItem("JavaLangstring")] String[] uris)
        {
            Invoke("DeleteTransformsForUris", new Object[] { uris });
        }

        /// <summary>
        /// Same as the URI delete but keyed by id, with JavaLangint items.
        /// </summary>
        [SoapDocumentMethod(Action = "", RequestElementName = "deleteTransforms", ResponseElementName = "deleteTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTransforms([XmlArrayItem("JavaLangint")] Int32[] ids)
        {
            Invoke("DeleteTransforms", new Object[] { ids });
        }

        /// <summary>
        /// The returned transforms are the server's reply, not the array passed in; if there is no
        /// reply, the caller receives an empty array.
        /// </summary>
        [return: XmlArray("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "updateTransforms", ResponseElementName = "updateTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] UpdateTransforms(Transform[] transforms)
        {
            return (Transform[])Invoke("UpdateTransforms", new Object[] { transforms })[0] ?? new Transform[0];
        }

        #endregion


        /// <summary>
        /// Only forwards the service to the base constructor.
        /// </summary>
        public TransformCompositeService1(ServiceAPI service)
            : base(service)
        {
        }
    }

    /// <summary>
    /// Flat layout: XmlElement on results and parameters drops the wrapper elements, so three URIs
    /// are sent as three sibling uris elements and results arrive as repeated return elements.
    /// </summary>
    internal class TransformCompositeService2 : ServiceAPI, ITransformCompositeService
    {
        #region ITransformCompositeService Members

        /// <summary>
        /// Same call as in the wrapped class; only the layout of the returned array differs.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformVersions", ResponseElementName = "getTransformVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformVersions(String uri)
        {
            return (TransformInfo[])Invoke("GetTransformVersions", new Object[] { uri })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// No item name is set here, unlike in the wrapped class, so each category string is its
        /// own return element.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransformCategories", ResponseElementName = "getAllTransformCategoriesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public String[] GetAllTransformCategories()
        {
            return (String[])Invoke("GetAllTransformCategories", new Object[0])[0] ?? new String[0];
        }

        /// <summary>
        /// The category string is passed unchanged, and each resulting transform is a separate
        /// return element.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformsForCategory", ResponseElementName = "getTransformsForCategoryResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransformsForCategory(String category)
        {
            return (Transform[])Invoke("GetTransformsForCategory", new Object[] { category })[0] ?? new Transform[0];
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransforms", ResponseElementName = "getAllTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetAllTransforms()
        {
            return (Transform[])Invoke("GetAllTransforms", new Object[0])[0] ?? new Transform[0];
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getAllTransformInfos", ResponseElementName = "getAllTransformInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetAllTransformInfos()
        {
            return (TransformInfo[])Invoke("GetAllTransformInfos", new Object[0])[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// Same wire operation name as in the wrapped variant; only the element layout of uris
        /// differs.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformInfosForURIs", ResponseElementName = "getTransformInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformInfosForUris([XmlElement()] String[] uris)
        {
            return (TransformInfo[])Invoke("GetTransformInfosForUris", new Object[] { uris })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// Each id is written as its own element named ids.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformInfos", ResponseElementName = "getTransformInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public TransformInfo[] GetTransformInfos([XmlElement()] Int32[] ids)
        {
            return (TransformInfo[])Invoke("GetTransformInfos", new Object[] { ids })[0] ?? new TransformInfo[0];
        }

        /// <summary>
        /// Same pattern as the info lookup by URI, but it returns full Transform objects.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransformsForURIs", ResponseElementName = "getTransformsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransformsForUris([XmlElement()] String[] uris)
        {
            return (Transform[])Invoke("GetTransformsForUris", new Object[] { uris })[0] ?? new Transform[0];
        }

        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "getTransforms", ResponseElementName = "getTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] GetTransforms([XmlElement()] Int32[] ids)
        {
            return (Transform[])Invoke("GetTransforms", new Object[] { ids })[0] ?? new Transform[0];
        }

        /// <summary>
        /// No payload is returned, so failure surfaces only as an exception from Invoke.
        /// </summary>
        [SoapDocumentMethod(Action = "", RequestElementName = "deleteTransformsForURIs", ResponseElementName = "deleteTransformsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTransformsForUris([XmlElement()] String[] uris)
        {
            Invoke("DeleteTransformsForUris", new Object[] { uris });
        }

        /// <summary>
        /// Each id is a separate ids element, and nothing is returned.
        /// </summary>
        [SoapDocumentMethod(Action = "", RequestElementName = "deleteTransforms", ResponseElementName = "deleteTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTransforms([XmlElement()] Int32[] ids)
        {
            Invoke("DeleteTransforms", new Object[] { ids });
        }

        /// <summary>
        /// Here the transforms parameter also uses XmlElement, whereas the wrapped class leaves its
        /// Transform array parameter in the serializer's default array form.
        /// </summary>
        [return: XmlElement("return")]
        [SoapDocumentMethod(Action = "", RequestElementName = "updateTransforms", ResponseElementName = "updateTransformsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public Transform[] UpdateTransforms([XmlElement()] Transform[] transforms)
        {
            return (Transform[])Invoke("UpdateTransforms", new Object[] { transforms })[0] ?? new Transform[0];
        }

        #endregion


        /// <summary>
        /// Only forwards the service to the base constructor, as in the wrapped variant.
        /// </summary>
        public TransformCompositeService2(ServiceAPI service)
            : base(service)
        {
        }
    }
}
