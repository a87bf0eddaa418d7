/*
 * Exposes a remote store of options, matrices, curves, tenors, versions, profiles, models, model
 * properties and model links as typed SOAP document-style calls. Each method after the constructor
 * follows one path: it packs its arguments into an object array in parameter order and hands that
 * array, with its own C# method name, to the inherited Invoke. Query methods then cast the reply
 * to an object array and cast element 0 to the declared result type. Array results fall back to a
 * zero-length array when element 0 is null, but the three single-object table results do not. Most
 * entity kinds get paired lookups by integer id and by URI string, plus delete calls that return
 * nothing.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Internal, so only code in this assembly can construct it directly. It meets
    /// IModelCompositeService and ICompositeService purely through the pass-through members below
    /// and declares no fields of its own, so it holds no state beyond what ServiceAPI holds.
    /// </summary>
    internal class ModelCompositeService1 : ServiceAPI, IModelCompositeService, ICompositeService
    {
        /// <summary>
        /// Passes an existing ServiceAPI straight to the base constructor and does nothing else.
        /// Any setup the remote calls depend on therefore has to reach this object through the base
        /// class from the instance supplied here.
        /// </summary>
        public ModelCompositeService1(ServiceAPI service) : base(service)
        {
        }

        /// <summary>
        /// The attribute gives the wire element names in camelCase, while the string handed to
        /// Invoke is the PascalCase C# method name; the two differ on purpose in every member of
        /// this class. Each URI is written as its own item element inside the array parameter, and
        /// the reply array is read from the element named return. A null element 0 and a truly
        /// empty list both reach the caller as a zero-length array, so the result alone cannot tell
        /// them apart.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionTenorVersionsForURIs", ResponseElementName = "getOptionTenorVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionTenorVersion[] GetOptionTenorVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (OptionTenorVersion[])((object[])this.Invoke("GetOptionTenorVersionsForUris", new object[1] { uris }))[0] ?? new OptionTenorVersion[0];

        /// <summary>
        /// The whole int array travels as a single argument, so the outer object array has length 1
        /// whatever the number of ids. For example, ids {4, 9} becomes new object[] { new int[] {
        /// 4, 9 } }, and each id is written as its own item element.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionTenorVersions", ResponseElementName = "getOptionTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionTenorVersion[] GetOptionTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => (OptionTenorVersion[])((object[])Invoke("GetOptionTenorVersions", new object[1] { ids }))[0] ?? new OptionTenorVersion[0];

        /// <summary>
        /// The value Invoke returns is discarded, and the method returns nothing. The caller
        /// therefore learns neither how many option tenor versions were removed nor which ids
        /// matched nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteOptionTenorVersions", ResponseElementName = "deleteOptionTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteOptionTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteOptionTenorVersions", new object[1] { ids });

        /// <summary>
        /// The null-coalescing fallback covers only a null element 0. If element 0 holds some other
        /// runtime type, the cast throws InvalidCastException instead of producing an empty array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionTenorsForURIs", ResponseElementName = "getOptionTenorsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionTenor[] GetOptionTenorsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (OptionTenor[])((object[])this.Invoke("GetOptionTenorsForUris", new object[1] { uris }))[0] ?? new OptionTenor[0];

        /// <summary>
        /// Keyed by integer id rather than URI. The result length is whatever the reply holds and
        /// is never compared with ids.Length, so callers must not assume that position i answers
        /// ids[i].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionTenors", ResponseElementName = "getOptionTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionTenor[] GetOptionTenors([XmlArrayItem("JavaLangint")] int[] ids) => (OptionTenor[])((object[])Invoke("GetOptionTenors", new object[1] { ids }))[0] ?? new OptionTenor[0];

        /// <summary>
        /// Option tenors are removed by id only. No URI-keyed delete for this kind exists in this
        /// class.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteOptionTenors", ResponseElementName = "deleteOptionTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteOptionTenors([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteOptionTenors", new object[1] { ids });

        /// <summary>
        /// This batch form and the single-URI form below are separate remote operations; neither
        /// wraps the other. Both share the same empty-array fallback.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionVersionsForURIs", ResponseElementName = "getOptionVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionVersion[] GetOptionVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (OptionVersion[])((object[])this.Invoke("GetOptionVersionsForUris", new object[1] { uris }))[0] ?? new OptionVersion[0];

        /// <summary>
        /// Takes one URI as a plain string, so unlike the plural form there is no item element
        /// naming on the parameter. A null uri is placed into the argument array unchanged.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionVersionsForURI", ResponseElementName = "getOptionVersionsForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionVersion[] GetOptionVersionsForUri(string uri) => (OptionVersion[])((object[])this.Invoke("GetOptionVersionsForUri", new object[1] { uri }))[0] ?? new OptionVersion[0];

        /// <summary>
        /// Id-based lookup of option versions. An empty ids array is still sent in one request, and
        /// a null element 0 in the reply becomes OptionVersion[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionVersions", ResponseElementName = "getOptionVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionVersion[] GetOptionVersions([XmlArrayItem("JavaLangint")] int[] ids) => (OptionVersion[])((object[])Invoke("GetOptionVersions", new object[1] { ids }))[0] ?? new OptionVersion[0];

        /// <summary>
        /// Deletes option versions by id and discards the reply. No URI-keyed delete for option
        /// versions appears in this class.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteOptionVersions", ResponseElementName = "deleteOptionVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteOptionVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteOptionVersions", new object[1] { ids });

        /// <summary>
        /// The result is a string array, so both the wrapper element (return) and each item element
        /// are named by return attributes. A null element 0 gives an empty string array rather than
        /// null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionOndates", ResponseElementName = "getOptionOndatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetOptionOnDates(string uri) => (string[])((object[])this.Invoke("GetOptionOnDates", new object[1] { uri }))[0] ?? new string[0];

        /// <summary>
        /// Batch lookup of option dates by URI. As with the other URI lookups, result order and
        /// count are not checked against uris.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionDatesForURIs", ResponseElementName = "getOptionDatesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionDate[] GetOptionDatesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (OptionDate[])((object[])this.Invoke("GetOptionDatesForUris", new object[1] { uris }))[0] ?? new OptionDate[0];

        /// <summary>
        /// Id-keyed counterpart of the URI lookup above. The cast to OptionDate[] happens before
        /// the fallback, so a wrongly typed reply throws rather than returning empty.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionDates", ResponseElementName = "getOptionDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionDate[] GetOptionDates([XmlArrayItem("JavaLangint")] int[] ids) => (OptionDate[])((object[])Invoke("GetOptionDates", new object[1] { ids }))[0] ?? new OptionDate[0];

        /// <summary>
        /// Deletes option dates by id in one request. The reply is ignored.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteOptionDates", ResponseElementName = "deleteOptionDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteOptionDates([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteOptionDates", new object[1] { ids });

        /// <summary>
        /// Returns full option records for the URIs given, with a zero-length array when element 0
        /// is null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionsForURIs", ResponseElementName = "getOptionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Option[] GetOptionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Option[])((object[])this.Invoke("GetOptionsForUris", new object[1] { uris }))[0] ?? new Option[0];

        /// <summary>
        /// Id-keyed option lookup. It shares its shape with every other id lookup in this class:
        /// one slot holding the int array, then a cast of element 0.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptions", ResponseElementName = "getOptionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Option[] GetOptions([XmlArrayItem("JavaLangint")] int[] ids) => (Option[])((object[])Invoke("GetOptions", new object[1] { ids }))[0] ?? new Option[0];

        /// <summary>
        /// Returns OptionInfo records rather than Option records for the same URI keys. This is a
        /// different result type from GetOptionsForUris and is fetched through its own remote
        /// operation.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionInfosForURIs", ResponseElementName = "getOptionInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionInfo[] GetOptionInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (OptionInfo[])((object[])this.Invoke("GetOptionInfosForUris", new object[1] { uris }))[0] ?? new OptionInfo[0];

        /// <summary>
        /// Id-keyed OptionInfo lookup, with the same empty-array fallback when element 0 is null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOptionInfos", ResponseElementName = "getOptionInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public OptionInfo[] GetOptionInfos([XmlArrayItem("JavaLangint")] int[] ids) => (OptionInfo[])((object[])Invoke("GetOptionInfos", new object[1] { ids }))[0] ?? new OptionInfo[0];

        /// <summary>
        /// Deletes options by id. There is no URI-keyed option delete in this class, and nothing is
        /// returned to confirm the outcome.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteOptions", ResponseElementName = "deleteOptionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteOptions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteOptions", new object[1] { ids });

        /// <summary>
        /// Matrix tenor versions by URI. Each URI becomes one item element, and a null reply
        /// element 0 yields MatrixTenorVersion[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixTenorVersionsForURIs", ResponseElementName = "getMatrixTenorVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixTenorVersion[] GetMatrixTenorVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (MatrixTenorVersion[])((object[])this.Invoke("GetMatrixTenorVersionsForUris", new object[1] { uris }))[0] ?? new MatrixTenorVersion[0];

        /// <summary>
        /// Id-keyed matrix tenor version lookup. The ids array itself is passed through unchanged;
        /// a null ids is sent as null inside the one-slot argument array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixTenorVersions", ResponseElementName = "getMatrixTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixTenorVersion[] GetMatrixTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => (MatrixTenorVersion[])((object[])this.Invoke("GetMatrixTenorVersions", new object[1] { ids }))[0] ?? new MatrixTenorVersion[0];

        /// <summary>
        /// Deletes matrix tenor versions by id and discards the reply.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteMatrixTenorVersions", ResponseElementName = "deleteMatrixTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteMatrixTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteMatrixTenorVersions", new object[1] { ids });

        /// <summary>
        /// Takes a single URI string, not an array, and returns MatrixTenorInfo records. No
        /// id-keyed or multi-URI info lookup for matrix tenors is defined here.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixTenorInfosForURI", ResponseElementName = "getMatrixTenorInfosForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixTenorInfo[] GetMatrixTenorInfosForUri(string uri) => (MatrixTenorInfo[])((object[])this.Invoke("GetMatrixTenorInfosForUri", new object[1] { uri }))[0] ?? new MatrixTenorInfo[0];

        /// <summary>
        /// Batch lookup of matrix tenors by URI, falling back to an empty array on a null element
        /// 0.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixTenorsForURIs", ResponseElementName = "getMatrixTenorsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixTenor[] GetMatrixTenorsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (MatrixTenor[])((object[])this.Invoke("GetMatrixTenorsForUris", new object[1] { uris }))[0] ?? new MatrixTenor[0];

        /// <summary>
        /// Id-keyed matrix tenor lookup. Callers should match results by their content rather than
        /// by position.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixTenors", ResponseElementName = "getMatrixTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixTenor[] GetMatrixTenors([XmlArrayItem("JavaLangint")] int[] ids) => (MatrixTenor[])((object[])this.Invoke("GetMatrixTenors", new object[1] { ids }))[0] ?? new MatrixTenor[0];

        /// <summary>
        /// Deletes matrix tenors by id. The method gives no feedback beyond returning normally.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteMatrixTenors", ResponseElementName = "deleteMatrixTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteMatrixTenors([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteMatrixTenors", new object[1] { ids });

        /// <summary>
        /// Two arguments go in parameter order, the URI array in slot 0 and the status in slot 1 as
        /// a boxed int. For example, uris {"u1"} with status 2 becomes new object[] { uris, 2 }. No
        /// range check on status happens here, and nothing is returned.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "setMatrixVersionsStatus", ResponseElementName = "setMatrixVersionsStatusResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetMatrixVersionsStatus([XmlArrayItem("JavaLangstring")] string[] uris, int status) => Invoke("SetMatrixVersionsStatus", new object[2] { uris, status });

        /// <summary>
        /// Matrix versions for several URIs in one request. A null element 0 gives
        /// MatrixVersion[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixVersionsForURIs", ResponseElementName = "getMatrixVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixVersion[] GetMatrixVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (MatrixVersion[])((object[])this.Invoke("GetMatrixVersionsForUris", new object[1] { uris }))[0] ?? new MatrixVersion[0];

        /// <summary>
        /// Single-URI form of the lookup above. It is a distinct remote operation with a plain
        /// string parameter.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixVersionsForURI", ResponseElementName = "getMatrixVersionsForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixVersion[] GetMatrixVersionsForUri(string uri) => (MatrixVersion[])((object[])this.Invoke("GetMatrixVersionsForUri", new object[1] { uri }))[0] ?? new MatrixVersion[0];

        /// <summary>
        /// Id-keyed matrix version lookup with the standard cast-then-fallback step.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixVersions", ResponseElementName = "getMatrixVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixVersion[] GetMatrixVersions([XmlArrayItem("JavaLangint")] int[] ids) => (MatrixVersion[])((object[])this.Invoke("GetMatrixVersions", new object[1] { ids }))[0] ?? new MatrixVersion[0];

        /// <summary>
        /// Deletes matrix versions by id. To change their status instead, callers use
        /// SetMatrixVersionsStatus, which is keyed by URI rather than id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteMatrixVersions", ResponseElementName = "deleteMatrixVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteMatrixVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteMatrixVersions", new object[1] { ids });

        /// <summary>
        /// Matrix dates take their status keyed by URI, with the int in slot 1 forwarded untouched.
        /// Like the other status setters it returns nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "setMatrixDatesStatus", ResponseElementName = "setMatrixDatesStatusResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetMatrixDatesStatus([XmlArrayItem("JavaLangstring")] string[] uris, int status) => Invoke("SetMatrixDatesStatus", new object[2] { uris, status });

        /// <summary>
        /// Returns a string array for one URI, with item elements named by the return attribute. A
        /// null element 0 becomes an empty string array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixOndates", ResponseElementName = "getMatrixOndatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetMatrixOnDates(string uri) => (string[])((object[])this.Invoke("GetMatrixOnDates", new object[1] { uri }))[0] ?? new string[0];

        /// <summary>
        /// Matrix dates for several URIs. The method does not sort, deduplicate or align the result
        /// with the input.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixDatesForURIs", ResponseElementName = "getMatrixDatesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixDate[] GetMatrixDatesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (MatrixDate[])((object[])this.Invoke("GetMatrixDatesForUris", new object[1] { uris }))[0] ?? new MatrixDate[0];

        /// <summary>
        /// Id-keyed matrix date lookup. A reply of the wrong element type throws
        /// InvalidCastException at the cast.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixDates", ResponseElementName = "getMatrixDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixDate[] GetMatrixDates([XmlArrayItem("JavaLangint")] int[] ids) => (MatrixDate[])((object[])Invoke("GetMatrixDates", new object[1] { ids }))[0] ?? new MatrixDate[0];

        /// <summary>
        /// Deletes matrix dates by id and ignores the reply.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteMatrixDates", ResponseElementName = "deleteMatrixDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteMatrixDates([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteMatrixDates", new object[1] { ids });

        /// <summary>
        /// Full matrix records by URI, with the empty-array fallback.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatricesForURIs", ResponseElementName = "getMatricesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Matrix[] GetMatricesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Matrix[])((object[])this.Invoke("GetMatricesForUris", new object[1] { uris }))[0] ?? new Matrix[0];

        /// <summary>
        /// Full matrix records by id. Passing an empty ids array still makes a remote call.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrices", ResponseElementName = "getMatricesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Matrix[] GetMatrices([XmlArrayItem("JavaLangint")] int[] ids) => (Matrix[])((object[])Invoke("GetMatrices", new object[1] { ids }))[0] ?? new Matrix[0];

        /// <summary>
        /// MatrixInfo records by URI. This is a separate result type and remote operation from
        /// GetMatricesForUris.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixInfosForURIs", ResponseElementName = "getMatrixInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixInfo[] GetMatrixInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (MatrixInfo[])((object[])this.Invoke("GetMatrixInfosForUris", new object[1] { uris }))[0] ?? new MatrixInfo[0];

        /// <summary>
        /// MatrixInfo records by id, with the standard one-slot argument array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getMatrixInfos", ResponseElementName = "getMatrixInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public MatrixInfo[] GetMatrixInfos([XmlArrayItem("JavaLangint")] int[] ids) => (MatrixInfo[])((object[])Invoke("GetMatrixInfos", new object[1] { ids }))[0] ?? new MatrixInfo[0];

        /// <summary>
        /// Deletes matrices by id. No URI-keyed matrix delete is defined in this class.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteMatrices", ResponseElementName = "deleteMatricesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteMatrices([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteMatrices", new object[1] { ids });

        /// <summary>
        /// Tenor versions for one URI, passed as a plain string. The multi-URI form follows
        /// immediately.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenorVersionsForURI", ResponseElementName = "getTenorVersionsForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public TenorVersion[] GetTenorVersionsForUri(string uri) => (TenorVersion[])((object[])this.Invoke("GetTenorVersionsForUri", new object[1] { uri }))[0] ?? new TenorVersion[0];

        /// <summary>
        /// Tenor versions for several URIs. Each URI is written as its own item element.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenorVersionsForURIs", ResponseElementName = "getTenorVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public TenorVersion[] GetTenorVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (TenorVersion[])((object[])this.Invoke("GetTenorVersionsForUris", new object[1] { uris }))[0] ?? new TenorVersion[0];

        /// <summary>
        /// Id-keyed tenor version lookup. A null element 0 gives TenorVersion[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenorVersions", ResponseElementName = "getTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public TenorVersion[] GetTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => (TenorVersion[])((object[])this.Invoke("GetTenorVersions", new object[1] { ids }))[0] ?? new TenorVersion[0];

        /// <summary>
        /// Deletes tenor versions by id and returns nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteTenorVersions", ResponseElementName = "deleteTenorVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTenorVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteTenorVersions", new object[1] { ids });

        /// <summary>
        /// TenorInfo records for a single URI. As with matrix tenors, no multi-URI or id-keyed info
        /// lookup exists for tenors here.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenorInfosForURI", ResponseElementName = "getTenorInfosForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public TenorInfo[] GetTenorInfosForUri(string uri) => (TenorInfo[])((object[])this.Invoke("GetTenorInfosForUri", new object[1] { uri }))[0] ?? new TenorInfo[0];

        /// <summary>
        /// Tenors by URI, using the same cast-then-fallback step as the other array lookups.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenorsForURIs", ResponseElementName = "getTenorsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Tenor[] GetTenorsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Tenor[])((object[])this.Invoke("GetTenorsForUris", new object[1] { uris }))[0] ?? new Tenor[0];

        /// <summary>
        /// Tenors by id. The result count is not checked against ids.Length.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getTenors", ResponseElementName = "getTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Tenor[] GetTenors([XmlArrayItem("JavaLangint")] int[] ids) => (Tenor[])((object[])Invoke("GetTenors", new object[1] { ids }))[0] ?? new Tenor[0];

        /// <summary>
        /// Deletes tenors by id, with no confirmation returned.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteTenors", ResponseElementName = "deleteTenorsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteTenors([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteTenors", new object[1] { ids });

        /// <summary>
        /// Sets curve version status by URI: the URI array in slot 0 and the boxed int in slot 1.
        /// For example, status 0 is sent as-is, since zero gets no special handling here.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "setCurveVersionsStatus", ResponseElementName = "setCurveVersionsStatusResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetCurveVersionsStatus([XmlArrayItem("JavaLangstring")] string[] uris, int status) => Invoke("SetCurveVersionsStatus", new object[2] { uris, status });

        /// <summary>
        /// Curve versions for several URIs, falling back to CurveVersion[0] when element 0 is null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveVersionsForURIs", ResponseElementName = "getCurveVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveVersion[] GetCurveVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (CurveVersion[])((object[])this.Invoke("GetCurveVersionsForUris", new object[1] { uris }))[0] ?? new CurveVersion[0];

        /// <summary>
        /// Single-URI curve version lookup, a separate remote operation from the batch form above.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveVersionsForURI", ResponseElementName = "getCurveVersionsForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveVersion[] GetCurveVersionsForUri(string uri) => (CurveVersion[])((object[])this.Invoke("GetCurveVersionsForUri", new object[1] { uri }))[0] ?? new CurveVersion[0];

        /// <summary>
        /// Id-keyed curve version lookup.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveVersions", ResponseElementName = "getCurveVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveVersion[] GetCurveVersions([XmlArrayItem("JavaLangint")] int[] ids) => (CurveVersion[])((object[])Invoke("GetCurveVersions", new object[1] { ids }))[0] ?? new CurveVersion[0];

        /// <summary>
        /// Deletes curve versions by id and discards the reply.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteCurveVersions", ResponseElementName = "deleteCurveVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteCurveVersions([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteCurveVersions", new object[1] { ids });

        /// <summary>
        /// Sets curve date status by URI in the same two-slot layout as the other status setters.
        /// It returns nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "setCurveDatesStatus", ResponseElementName = "setCurveDatesStatusResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void SetCurveDatesStatus([XmlArrayItem("JavaLangstring")] string[] uris, int status) => Invoke("SetCurveDatesStatus", new object[2] { uris, status });

        /// <summary>
        /// Curve dates as strings for one URI. Both the wrapper element and the item elements are
        /// named on the return value.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveOndates", ResponseElementName = "getCurveOndatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetCurveOnDates(string uri) => (string[])((object[])this.Invoke("GetCurveOnDates", new object[1] { uri }))[0] ?? new string[0];

        /// <summary>
        /// Typed CurveDate records for several URIs, unlike the string list returned by
        /// GetCurveOnDates.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveDatesForURIs", ResponseElementName = "getCurveDatesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveDate[] GetCurveDatesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (CurveDate[])((object[])this.Invoke("GetCurveDatesForUris", new object[1] { uris }))[0] ?? new CurveDate[0];

        /// <summary>
        /// Id-keyed CurveDate lookup with the empty-array fallback.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveDates", ResponseElementName = "getCurveDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveDate[] GetCurveDates([XmlArrayItem("JavaLangint")] int[] ids) => (CurveDate[])((object[])Invoke("GetCurveDates", new object[1] { ids }))[0] ?? new CurveDate[0];

        /// <summary>
        /// Single-URI CurveDate lookup. Curves are the only kind here with date lookups by id, by
        /// many URIs and by one URI.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveDatesForURI", ResponseElementName = "getCurveDatesForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveDate[] GetCurveDatesForUri(string uri) => (CurveDate[])((object[])this.Invoke("GetCurveDatesForUri", new object[1] { uri }))[0] ?? new CurveDate[0];

        /// <summary>
        /// Deletes curve dates by id, with no result.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteCurveDates", ResponseElementName = "deleteCurveDatesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteCurveDates([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteCurveDates", new object[1] { ids });

        /// <summary>
        /// Full curve records by URI.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurvesForURIs", ResponseElementName = "getCurvesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Curve[] GetCurvesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Curve[])((object[])this.Invoke("GetCurvesForUris", new object[1] { uris }))[0] ?? new Curve[0];

        /// <summary>
        /// Full curve records by id. Element 0 must be a Curve array or be null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurves", ResponseElementName = "getCurvesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Curve[] GetCurves([XmlArrayItem("JavaLangint")] int[] ids) => (Curve[])((object[])Invoke("GetCurves", new object[1] { ids }))[0] ?? new Curve[0];

        /// <summary>
        /// CurveInfo records by URI, a different result type from GetCurvesForUris.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveInfosForURIs", ResponseElementName = "getCurveInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveInfo[] GetCurveInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (CurveInfo[])((object[])this.Invoke("GetCurveInfosForUris", new object[1] { uris }))[0] ?? new CurveInfo[0];

        /// <summary>
        /// CurveInfo records by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCurveInfos", ResponseElementName = "getCurveInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public CurveInfo[] GetCurveInfos([XmlArrayItem("JavaLangint")] int[] ids) => (CurveInfo[])((object[])Invoke("GetCurveInfos", new object[1] { ids }))[0] ?? new CurveInfo[0];

        /// <summary>
        /// Deletes curves by id. No URI-keyed curve delete exists in this class.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteCurves", ResponseElementName = "deleteCurvesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteCurves([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteCurves", new object[1] { ids });

        /// <summary>
        /// VersionInfo records by URI, falling back to an empty array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getVersionInfosForURIs", ResponseElementName = "getVersionInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public VersionInfo[] GetVersionInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (VersionInfo[])((object[])this.Invoke("GetVersionInfosForUris", new object[1] { uris }))[0] ?? new VersionInfo[0];

        /// <summary>
        /// VersionInfo records by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getVersionInfos", ResponseElementName = "getVersionInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public VersionInfo[] GetVersionInfos([XmlArrayItem("JavaLangint")] int[] ids) => (VersionInfo[])((object[])Invoke("GetVersionInfos", new object[1] { ids }))[0] ?? new VersionInfo[0];

        /// <summary>
        /// The fully qualified name points at the model's own Version type; inside this namespace
        /// the short name would reach the same type, since System is not imported. A null element 0
        /// yields an empty Version array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getVersionsForURIs", ResponseElementName = "getVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ObteTo.Gdm.API.Version[] GetVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (ObteTo.Gdm.API.Version[])((object[])this.Invoke("GetVersionsForUris", new object[1] { uris }))[0] ?? new ObteTo.Gdm.API.Version[0];

        /// <summary>
        /// Id-keyed Version lookup with the same fully qualified result type.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getVersions", ResponseElementName = "getVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ObteTo.Gdm.API.Version[] GetVersions([XmlArrayItem("JavaLangint")] int[] ids) => (ObteTo.Gdm.API.Version[])((object[])Invoke("GetVersions", new object[1] { ids }))[0] ?? new ObteTo.Gdm.API.Version[0];

        /// <summary>
        /// The URI array goes in slot 0 and deleteData in slot 1 as a boxed bool. This class does
        /// not interpret the flag; both true and false are forwarded unchanged.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteVersionsForURIs", ResponseElementName = "deleteVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris, bool deleteData) => Invoke("DeleteVersionsForUris", new object[2] { uris, deleteData });

        /// <summary>
        /// Id-keyed version delete with the same deleteData flag in slot 1. Like every delete in
        /// this class, it returns nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteVersions", ResponseElementName = "deleteVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteVersions([XmlArrayItem("JavaLangint")] int[] ids, bool deleteData) => Invoke("DeleteVersions", new object[2] { ids, deleteData });

        /// <summary>
        /// Sends versions and normeZas as two parallel arrays in one request. Any pairing between
        /// them by position is up to the service. The returned versions replace nothing locally, so
        /// callers must use the returned array to see values the server assigned.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateVersions", ResponseElementName = "updateVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ObteTo.Gdm.API.Version[] UpdateVersions(ObteTo.Gdm.API.Version[] versions, NormeZa[] normeZas) => (ObteTo.Gdm.API.Version[])((object[])this.Invoke("UpdateVersions", new object[2] { versions, normeZas }))[0] ?? new ObteTo.Gdm.API.Version[0];

        /// <summary>
        /// Takes three parallel arrays: uris, versions and normeZas. Unlike UpdateVersions, it
        /// returns nothing.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "createVersionsForURIs", ResponseElementName = "createVersionsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void CreateVersionsForUris([XmlArrayItem("JavaLangstring")] string[] uris, ObteTo.Gdm.API.Version[] versions, NormeZa[] normeZas) => Invoke("CreateVersionsForUris", new object[3] { uris, versions, normeZas });

        /// <summary>
        /// ProfileInfo records by URI, with the empty-array fallback.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getProfileInfosForURIs", ResponseElementName = "getProfileInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ProfileInfo[] GetProfileInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (ProfileInfo[])((object[])this.Invoke("GetProfileInfosForUris", new object[1] { uris }))[0] ?? new ProfileInfo[0];

        /// <summary>
        /// ProfileInfo records by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getProfileInfos", ResponseElementName = "getProfileInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ProfileInfo[] GetProfileInfos([XmlArrayItem("JavaLangint")] int[] ids) => (ProfileInfo[])((object[])Invoke("GetProfileInfos", new object[1] { ids }))[0] ?? new ProfileInfo[0];

        /// <summary>
        /// Full Profile records by URI.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getProfilesForURIs", ResponseElementName = "getProfilesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Profile[] GetProfilesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Profile[])((object[])this.Invoke("GetProfilesForUris", new object[1] { uris }))[0] ?? new Profile[0];

        /// <summary>
        /// Full Profile records by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getProfiles", ResponseElementName = "getProfilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Profile[] GetProfiles([XmlArrayItem("JavaLangint")] int[] ids) => (Profile[])((object[])Invoke("GetProfiles", new object[1] { ids }))[0] ?? new Profile[0];

        /// <summary>
        /// Unlike most delete calls here, profiles can also be deleted by URI. The reply is
        /// discarded.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteProfilesForURIs", ResponseElementName = "deleteProfilesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteProfilesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => Invoke("DeleteProfilesForUris", new object[1] { uris });

        /// <summary>
        /// Deletes profiles by id, the id-keyed twin of the URI delete above.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteProfiles", ResponseElementName = "deleteProfilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteProfiles([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteProfiles", new object[1] { ids });

        /// <summary>
        /// Sends the profiles and returns the reply's Profile array. This method does not write
        /// anything back into the objects passed in, so callers need the returned array to see the
        /// service's version.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateProfiles", ResponseElementName = "updateProfilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Profile[] UpdateProfiles(Profile[] profiles) => (Profile[])((object[])this.Invoke("UpdateProfiles", new object[1] { profiles }))[0] ?? new Profile[0];

        /// <summary>
        /// Looks up models by a single code string rather than by URI or id. A null element 0 gives
        /// Model[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelsForTemplate", ResponseElementName = "getModelsForTemplateResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Model[] GetModelsForTemplate(string code) => (Model[])((object[])this.Invoke("GetModelsForTemplate", new object[1] { code }))[0] ?? new Model[0];

        /// <summary>
        /// Models by URI, with the standard one-slot argument array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelsForURIs", ResponseElementName = "getModelsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Model[] GetModelsForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (Model[])((object[])this.Invoke("GetModelsForUris", new object[1] { uris }))[0] ?? new Model[0];

        /// <summary>
        /// Models by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModels", ResponseElementName = "getModelsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Model[] GetModels([XmlArrayItem("JavaLangint")] int[] ids) => (Model[])((object[])Invoke("GetModels", new object[1] { ids }))[0] ?? new Model[0];

        /// <summary>
        /// Sends two string arrays, uris in slot 0 and templateUris in slot 1, each with its own
        /// item element naming. No check that their lengths match happens here.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getOrUpdateModelsForURIs", ResponseElementName = "getOrUpdateModelsForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Model[] GetOrUpdateModelsForUris([XmlArrayItem("JavaLangstring")] string[] uris, [XmlArrayItem("JavaLangstring")] string[] templateUris) => (Model[])((object[])this.Invoke("GetOrUpdateModelsForUris", new object[2] { uris, templateUris }))[0] ?? new Model[0];

        /// <summary>
        /// Returns the reply's Model array. The input models are not modified by this method.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModels", ResponseElementName = "updateModelsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public Model[] UpdateModels(Model[] models) => (Model[])((object[])this.Invoke("UpdateModels", new object[1] { models }))[0] ?? new Model[0];

        /// <summary>
        /// Criteria, page and pageSize go in slots 0, 1 and 2. The two ints are forwarded without
        /// any check for zero or negative values, and an empty page arrives as ModelProperty[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchModelProperties", ResponseElementName = "searchModelPropertiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelProperty[] SearchModelProperties(PropertySearchCriteria criteria, int page, int pageSize) => (ModelProperty[])((object[])this.Invoke("SearchModelProperties", new object[3] { criteria, page, pageSize }))[0] ?? new ModelProperty[0];

        /// <summary>
        /// Sends the URI array and a single property name as two slots and returns
        /// ModelPropertyValue records.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelPropertyForURIs", ResponseElementName = "getModelPropertyForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] GetModelPropertyForUris([XmlArrayItem("JavaLangstring")] string[] uris, string propertyName) => (ModelPropertyValue[])((object[])this.Invoke("GetModelPropertyForUris", new object[2] { uris, propertyName }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// The result is a single object, so the return uses XmlElement and there is no ??
        /// fallback. A null element 0 reaches the caller as null, and callers must check before
        /// use.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getAllModelPropertiesForURIs", ResponseElementName = "getAllModelPropertiesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public PropertyTable GetAllModelPropertiesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (PropertyTable)((object[])this.Invoke("GetAllModelPropertiesForUris", new object[1] { uris }))[0];

        /// <summary>
        /// Sends three slots in order: the model id array, one property name, and an array of
        /// property names, each array with its own item naming. Like the other table results, a
        /// null element 0 is returned as null, not replaced.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCollectionPropertiesTable", ResponseElementName = "getCollectionPropertiesTableResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public ViewPropertyTable GetCollectionPropertiesTable([XmlArrayItem("JavaLangint")] int[] modelIds, string propertyName, [XmlArrayItem("JavaLangstring")] string[] propertyNames) => (ViewPropertyTable)((object[])this.Invoke("GetCollectionPropertiesTable", new object[3] { modelIds, propertyName, propertyNames }))[0];

        /// <summary>
        /// URI-keyed twin of GetCollectionPropertiesTable with the same three-slot order, the uris
        /// array replacing modelIds. It returns null when element 0 is null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getCollectionPropertyTableForURIs", ResponseElementName = "getCollectionPropertyTableForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public ViewPropertyTable GetCollectionPropertyTableForUris([XmlArrayItem("JavaLangstring")] string[] uris, string propertyName, [XmlArrayItem("JavaLangstring")] string[] propertyNames) => (ViewPropertyTable)((object[])this.Invoke("GetCollectionPropertyTableForUris", new object[3] { uris, propertyName, propertyNames }))[0];

        /// <summary>
        /// Two scalar ints, modelId then propertyId, are boxed into slots 0 and 1. Swapping them at
        /// the call site would not be caught here, since both are plain ints.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelPropertyVersions", ResponseElementName = "getModelPropertyVersionsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyVersion[] GetModelPropertyVersions(int modelId, int propertyId) => (ModelPropertyVersion[])((object[])this.Invoke("GetModelPropertyVersions", new object[2] { modelId, propertyId }))[0] ?? new ModelPropertyVersion[0];

        /// <summary>
        /// Sends URIs plus one property name and returns ModelPropertyTable records, falling back
        /// to an empty array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelPropertyTablesForURIs", ResponseElementName = "getModelPropertyTablesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyTable[] GetModelPropertyTablesForUris([XmlArrayItem("JavaLangstring")] string[] uris, string propertyName) => (ModelPropertyTable[])((object[])this.Invoke("GetModelPropertyTablesForUris", new object[2] { uris, propertyName }))[0] ?? new ModelPropertyTable[0];

        /// <summary>
        /// All property values for several URIs in one request.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelPropertiesForURIs", ResponseElementName = "getModelPropertiesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] GetModelPropertiesForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (ModelPropertyValue[])((object[])this.Invoke("GetModelPropertiesForUris", new object[1] { uris }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// Single-URI form of the property-value lookup, taking a plain string.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelPropertiesForURI", ResponseElementName = "getModelPropertiesForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] GetModelPropertiesForUri(string uri) => (ModelPropertyValue[])((object[])this.Invoke("GetModelPropertiesForUri", new object[1] { uri }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// Takes one integer model id, not an array, boxed into the single argument slot.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelProperties", ResponseElementName = "getModelPropertiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] GetModelProperties(int id) => (ModelPropertyValue[])((object[])this.Invoke("GetModelProperties", new object[1] { id }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// The uris and tables arrays go in separate slots. No length match between them is checked
        /// here, so any pairing by position is left to the remote side.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelPropertyTablesForURIs", ResponseElementName = "updateModelPropertyTablesForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyTable[] UpdateModelPropertyTablesForUris([XmlArrayItem("JavaLangstring")] string[] uris, ModelPropertyTable[] tables) => (ModelPropertyTable[])((object[])this.Invoke("UpdateModelPropertyTablesForUris", new object[2] { uris, tables }))[0] ?? new ModelPropertyTable[0];

        /// <summary>
        /// Id-keyed twin of the URI table update above, with the same two separate arrays and no
        /// length check.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelPropertyTables", ResponseElementName = "updateModelPropertyTablesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyTable[] UpdateModelPropertyTables([XmlArrayItem("JavaLangint")] int[] ids, ModelPropertyTable[] tables) => (ModelPropertyTable[])((object[])this.Invoke("UpdateModelPropertyTables", new object[2] { ids, tables }))[0] ?? new ModelPropertyTable[0];

        /// <summary>
        /// Sends one URI and an array of values and returns the reply's value array. The values
        /// passed in are not updated by this method.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelPropertiesForURI", ResponseElementName = "updateModelPropertiesForURIResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] UpdateModelPropertiesForUri(string uri, ModelPropertyValue[] values) => (ModelPropertyValue[])((object[])this.Invoke("UpdateModelPropertiesForUri", new object[2] { uri, values }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// Same as the URI form above, but keyed by one boxed int id in slot 0.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelProperties", ResponseElementName = "updateModelPropertiesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelPropertyValue[] UpdateModelProperties(int id, ModelPropertyValue[] values) => (ModelPropertyValue[])((object[])this.Invoke("UpdateModelProperties", new object[2] { id, values }))[0] ?? new ModelPropertyValue[0];

        /// <summary>
        /// Takes one model id and returns its links. The three link queries on a single id are
        /// separate remote operations.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getAllModelLinks", ResponseElementName = "getAllModelLinksResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelLink[] GetAllModelLinks(int id) => (ModelLink[])((object[])this.Invoke("GetAllModelLinks", new object[1] { id }))[0] ?? new ModelLink[0];

        /// <summary>
        /// Links from one model, keyed by a single int. A null element 0 gives ModelLink[0].
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getLinksFromModel", ResponseElementName = "getLinksFromModelResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelLink[] GetLinksFromModel(int id) => (ModelLink[])((object[])this.Invoke("GetLinksFromModel", new object[1] { id }))[0] ?? new ModelLink[0];

        /// <summary>
        /// Links to one model, the counterpart of GetLinksFromModel.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getLinksToModel", ResponseElementName = "getLinksToModelResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelLink[] GetLinksToModel(int id) => (ModelLink[])((object[])this.Invoke("GetLinksToModel", new object[1] { id }))[0] ?? new ModelLink[0];

        /// <summary>
        /// Takes an array of link ids, unlike the three single-id queries above.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelLinks", ResponseElementName = "getModelLinksResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelLink[] GetModelLinks([XmlArrayItem("JavaLangint")] int[] ids) => (ModelLink[])((object[])this.Invoke("GetModelLinks", new object[1] { ids }))[0] ?? new ModelLink[0];

        /// <summary>
        /// Deletes model links by id and discards the reply.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteModelLinks", ResponseElementName = "deleteModelLinksResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteModelLinks([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteModelLinks", new object[1] { ids });

        /// <summary>
        /// Returns the reply's link array. Callers should use it rather than the input to see what
        /// the service stored.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelLinks", ResponseElementName = "updateModelLinksResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelLink[] UpdateModelLinks(ModelLink[] modelLinks) => (ModelLink[])((object[])this.Invoke("UpdateModelLinks", new object[1] { modelLinks }))[0] ?? new ModelLink[0];

        /// <summary>
        /// Returns matching URIs as strings, with item elements named on the return value.
        /// Criteria, page and pageSize are forwarded unchecked in that order.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchModelURIs", ResponseElementName = "searchModelURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] SearchModelUris(ModelSearchCriteria criteria, int page, int pageSize) => (string[])((object[])this.Invoke("SearchModelUris", new object[3] { criteria, page, pageSize }))[0] ?? new string[0];

        /// <summary>
        /// Uses EventSearchCriteria rather than ModelSearchCriteria, but has the same three-slot
        /// paging layout and returns ModelInfo records.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchModelsForEvents", ResponseElementName = "searchModelsForEventsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelInfo[] SearchModelsForEvents(EventSearchCriteria criteria, int page, int pageSize) => (ModelInfo[])((object[])this.Invoke("SearchModelsForEvents", new object[3] { criteria, page, pageSize }))[0] ?? new ModelInfo[0];

        /// <summary>
        /// Same criteria type and paging as SearchModels, but the result is cast to FormulaModel[].
        /// An element 0 of another array type would throw at the cast.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchFormulaModels", ResponseElementName = "searchFormulaModelsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public FormulaModel[] SearchFormulaModels(ModelSearchCriteria criteria, int page, int pageSize) => (FormulaModel[])((object[])this.Invoke("SearchFormulaModels", new object[3] { criteria, page, pageSize }))[0] ?? new FormulaModel[0];

        /// <summary>
        /// Paged model search returning ModelInfo records, with an empty array when element 0 is
        /// null.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "searchModels", ResponseElementName = "searchModelsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelInfo[] SearchModels(ModelSearchCriteria criteria, int page, int pageSize) => (ModelInfo[])((object[])this.Invoke("SearchModels", new object[3] { criteria, page, pageSize }))[0] ?? new ModelInfo[0];

        /// <summary>
        /// Sends the URIs with validation criteria and returns a string array; a null element 0
        /// becomes an empty array. This class does not say what the returned strings mean, so
        /// callers must not read an empty result as all URIs being valid or invalid on that basis
        /// alone.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "validateUris", ResponseElementName = "validateUrisResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] ValidateUris([XmlArrayItem("JavaLangstring")] string[] uris, ValidationCriteria criteria) => (string[])((object[])this.Invoke("ValidateUris", new object[2] { uris, criteria }))[0] ?? new string[0];

        /// <summary>
        /// Deletes models by URI, and the reply is discarded. Note the singular "Model" in the name
        /// compared with DeleteModels.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteModelForURIs", ResponseElementName = "deleteModelForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteModelForUris([XmlArrayItem("JavaLangstring")] string[] uris) => Invoke("DeleteModelForUris", new object[1] { uris });

        /// <summary>
        /// Deletes models by id, the id-keyed twin of the URI delete above.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "deleteModels", ResponseElementName = "deleteModelsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        public void DeleteModels([XmlArrayItem("JavaLangint")] int[] ids) => Invoke("DeleteModels", new object[1] { ids });

        /// <summary>
        /// ModelInfo records by URI, with the empty-array fallback.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelInfosForURIs", ResponseElementName = "getModelInfosForURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelInfo[] GetModelInfosForUris([XmlArrayItem("JavaLangstring")] string[] uris) => (ModelInfo[])((object[])this.Invoke("GetModelInfosForUris", new object[1] { uris }))[0] ?? new ModelInfo[0];

        /// <summary>
        /// ModelInfo records by id.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "getModelInfos", ResponseElementName = "getModelInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelInfo[] GetModelInfos([XmlArrayItem("JavaLangint")] int[] ids) => (ModelInfo[])((object[])Invoke("GetModelInfos", new object[1] { ids }))[0] ?? new ModelInfo[0];

        /// <summary>
        /// Sends ModelInfo records and returns the reply's array. As with the other update calls,
        /// the objects passed in are not changed here.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName = "updateModelInfos", ResponseElementName = "updateModelInfosResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlArray("return")]
        public ModelInfo[] UpdateModelInfos(ModelInfo[] models) => (ModelInfo[])((object[])this.Invoke("UpdateModelInfos", new object[1] { models }))[0] ?? new ModelInfo[0];
    }
}
