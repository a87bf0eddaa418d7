/*
 * Serves matrix, matrix version, matrix date, matrix tenor, tenor, tenor version, curve, curve
 * version and curve date operations through two routes. Every method that takes or returns an
 * array hands its arguments unchanged to the CompositeService member and returns that member's
 * result directly. Every other method has a SoapDocumentMethodAttribute with explicit element
 * names and namespace. It packs its arguments into an object array, passes them to the inherited
 * Invoke under its own method name, and casts the first element of the returned array to the
 * declared type. This partial class holds no state of its own, and its code requires no order of
 * calls.
 */
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace ObteTo.Gdm.API {
    public partial class ModelActionsService : ServiceAPI, IModelCompositeService, ICompositeService {
        /// <summary>
        /// The request and response element names are fixed here in lower camel case with URI in
        /// capitals, so the wire names differ from the C# name, which spells it Uri. The same
        /// namespace applies to both wrappers.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createMatrixTenorForURI", ResponseElementName="createMatrixTenorForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixTenor CreateMatrixTenorForUri(string matrixUri, MatrixTenor tenor) {
            // Invoke receives this method's own name and the arguments in parameter order. The
            // reply is an object array whose first slot holds the element the attribute above
            // names return, cast here to MatrixTenor.
            return (MatrixTenor)((object[])Invoke("CreateMatrixTenorForUri",new object[] { matrixUri, tenor})) [0];
        }
        
        /// <summary>
        /// This attribute takes no arguments, and the method never calls Invoke; CompositeService
        /// does the work instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void SetMatrixVersionsStatus(string[] uris, int status) {
            // One status value is applied to every URI in the array. The int is forwarded as is
            // and is not checked or interpreted here.
            CompositeService.SetMatrixVersionsStatus(uris, status);
        }
        
        /// <summary>
        /// Bulk lookup by URI, served by CompositeService rather than by a SOAP request built in
        /// this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixVersion[] GetMatrixVersionsForUris(string[] uris) {
            // Returns whatever array CompositeService yields, with no filtering, sorting or
            // copying in between.
            return CompositeService.GetMatrixVersionsForUris(uris);
        }
        
        /// <summary>
        /// Takes a single URI but returns an array, which is why it goes through CompositeService
        /// like the other array-returning members.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixVersion[] GetMatrixVersionsForUri(string uri) {
            // The singular URI is passed straight on; how many versions come back is decided
            // entirely by CompositeService.
            return CompositeService.GetMatrixVersionsForUri(uri);
        }
        
        /// <summary>
        /// Counterpart of GetMatrixVersionsForUris that selects by numeric ids instead of URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixVersion[] GetMatrixVersions(int[] ids) {
            // The ids array is forwarded unchanged, so any duplicates or empty input are handled
            // by CompositeService.
            return CompositeService.GetMatrixVersions(ids);
        }
        
        /// <summary>
        /// Bulk delete with no result. Nothing here catches exceptions, so a failure inside
        /// CompositeService reaches the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteMatrixVersions(int[] ids) {
            // All ids in the array go to CompositeService in one call.
            CompositeService.DeleteMatrixVersions(ids);
        }
        
        /// <summary>
        /// Single-URI counterpart of SetMatrixVersionsStatus, sent as its own request under the
        /// element name setMatrixVersionStatus.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setMatrixVersionStatus", ResponseElementName="setMatrixVersionStatusResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void SetMatrixVersionStatus(string uri, int status) {
            // The object array returned by Invoke is ignored because the method is void. The
            // status int is boxed into the argument array beside the URI.
            Invoke("SetMatrixVersionStatus",new object[] { uri, status});
        }
        
        /// <summary>
        /// URI-based fetch of one matrix version; GetMatrixVersion below is the id-based twin.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixVersionForURI", ResponseElementName="getMatrixVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion GetMatrixVersionForUri(string uri) {
            // The first element of the reply array is cast to MatrixVersion, so a reply of another
            // type raises an InvalidCastException here.
            return (MatrixVersion)((object[])Invoke("GetMatrixVersionForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based lookup; the int is boxed into the single-slot argument array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixVersion", ResponseElementName="getMatrixVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion GetMatrixVersion(int id) {
            // Only slot 0 of the reply is read, matching the single return element declared in the
            // attributes.
            return (MatrixVersion)((object[])Invoke("GetMatrixVersion",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Single-id delete sent through Invoke, unlike DeleteMatrixVersions, which uses
        /// CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteMatrixVersion", ResponseElementName="deleteMatrixVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteMatrixVersion(int id) {
            // Nothing from the reply is read; completion without an exception is the only outcome
            // the caller sees.
            Invoke("DeleteMatrixVersion",new object[] { id});
        }
        
        /// <summary>
        /// The whole MatrixVersion travels in the request. Callers should take the updated state
        /// from the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateMatrixVersion", ResponseElementName="updateMatrixVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion UpdateMatrixVersion(MatrixVersion matrixVersion) {
            // The cast result is what the caller gets back; the argument object is passed in but
            // is not returned by this code.
            return (MatrixVersion)((object[])Invoke("UpdateMatrixVersion",new object[] { matrixVersion})) [0];
        }
        
        /// <summary>
        /// Creates a version under the given URI; the URI comes first in the argument array and the
        /// new version second.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createMatrixVersionForURI", ResponseElementName="createMatrixVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixVersion CreateMatrixVersionForUri(string uri, MatrixVersion matrixVersion) {
            // The order uri, matrixVersion in the array follows the parameter order of this
            // method.
            return (MatrixVersion)((object[])Invoke("CreateMatrixVersionForUri",new object[] { uri, matrixVersion})) [0];
        }
        
        /// <summary>
        /// Bulk status change for matrix dates, shaped like SetMatrixVersionsStatus: many URIs, one
        /// status.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void SetMatrixDatesStatus(string[] uris, int status) {
            // Forwarded unchanged; the status int is not checked here.
            CompositeService.SetMatrixDatesStatus(uris, status);
        }
        
        /// <summary>
        /// Returns strings rather than MatrixDate objects, and goes through CompositeService
        /// because the result is an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetMatrixOnDates(string uri) {
            // The array from CompositeService is returned unchanged.
            return CompositeService.GetMatrixOnDates(uri);
        }
        
        /// <summary>
        /// URI-based bulk fetch of matrix dates.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixDate[] GetMatrixDatesForUris(string[] uris) {
            // Input and output pass through without change.
            return CompositeService.GetMatrixDatesForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk fetch, pairing with GetMatrixDatesForUris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixDate[] GetMatrixDates(int[] ids) {
            // Forwarded unchanged.
            return CompositeService.GetMatrixDates(ids);
        }
        
        /// <summary>
        /// Bulk delete of matrix dates by id through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteMatrixDates(int[] ids) {
            // All ids go to CompositeService in one call, with no result.
            CompositeService.DeleteMatrixDates(ids);
        }
        
        /// <summary>
        /// Single-URI status change, sent with its own request element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setMatrixDateStatus", ResponseElementName="setMatrixDateStatusResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void SetMatrixDateStatus(string uri, int status) {
            // The reply is discarded; uri and the boxed status are sent in that order.
            Invoke("SetMatrixDateStatus",new object[] { uri, status});
        }
        
        /// <summary>
        /// Fetches one matrix date by URI; the reply element is named return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixDateForURI", ResponseElementName="getMatrixDateForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate GetMatrixDateForUri(string uri) {
            // The first reply element is cast to MatrixDate.
            return (MatrixDate)((object[])Invoke("GetMatrixDateForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based twin of GetMatrixDateForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixDate", ResponseElementName="getMatrixDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate GetMatrixDate(int id) {
            // Reads slot 0 of the reply only.
            return (MatrixDate)((object[])Invoke("GetMatrixDate",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Deletes one matrix date through Invoke rather than CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteMatrixDate", ResponseElementName="deleteMatrixDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteMatrixDate(int id) {
            // The void method ignores what Invoke returns.
            Invoke("DeleteMatrixDate",new object[] { id});
        }
        
        /// <summary>
        /// Sends the full MatrixDate and returns the object from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateMatrixDate", ResponseElementName="updateMatrixDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate UpdateMatrixDate(MatrixDate matrixDate) {
            // The caller should use this return value for the updated state.
            return (MatrixDate)((object[])Invoke("UpdateMatrixDate",new object[] { matrixDate})) [0];
        }
        
        /// <summary>
        /// Creates a matrix date under the given URI; the URI is the first argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createMatrixDateForURI", ResponseElementName="createMatrixDateForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixDate CreateMatrixDateForUri(string uri, MatrixDate matrixDate) {
            // The arguments are packed in parameter order and the single result is cast back.
            return (MatrixDate)((object[])Invoke("CreateMatrixDateForUri",new object[] { uri, matrixDate})) [0];
        }
        
        /// <summary>
        /// Bulk matrix fetch by URIs, served by CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Matrix[] GetMatricesForUris(string[] uris) {
            // Forwarded and returned unchanged.
            return CompositeService.GetMatricesForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk matrix fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Matrix[] GetMatrices(int[] ids) {
            // Forwarded unchanged.
            return CompositeService.GetMatrices(ids);
        }
        
        /// <summary>
        /// Returns MatrixInfo objects rather than full Matrix objects for the same URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixInfo[] GetMatrixInfosForUris(string[] uris) {
            // Output comes straight from CompositeService.
            return CompositeService.GetMatrixInfosForUris(uris);
        }
        
        /// <summary>
        /// Id-based version of GetMatrixInfosForUris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public MatrixInfo[] GetMatrixInfos(int[] ids) {
            // Forwarded unchanged.
            return CompositeService.GetMatrixInfos(ids);
        }
        
        /// <summary>
        /// Bulk matrix delete by ids through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteMatrices(int[] ids) {
            // No result is returned, and exceptions propagate to the caller.
            CompositeService.DeleteMatrices(ids);
        }
        
        /// <summary>
        /// Takes a matrix version id, not a matrix id, and returns the log as one string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixProcessLog", ResponseElementName="getMatrixProcessLogResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetMatrixProcessLog(int matrixVersionId) {
            // Because string is a reference type, a null in the reply slot comes back as null
            // instead of failing the cast.
            return (string)((object[])Invoke("GetMatrixProcessLog",new object[] { matrixVersionId})) [0];
        }
        
        /// <summary>
        /// URI-based twin of GetMatrixProcessLog, with the same string result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixProcessLogForURI", ResponseElementName="getMatrixProcessLogForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string GetMatrixProcessLogForUri(string uri) {
            // Reads and casts slot 0 of the reply.
            return (string)((object[])Invoke("GetMatrixProcessLogForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Fetches a full matrix by URI; GetMatrix below does the same by id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixForURI", ResponseElementName="getMatrixForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix GetMatrixForUri(string uri) {
            // The first reply element is cast to Matrix.
            return (Matrix)((object[])Invoke("GetMatrixForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based matrix fetch with its own request element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrix", ResponseElementName="getMatrixResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix GetMatrix(int id) {
            // Only slot 0 of the reply is read.
            return (Matrix)((object[])Invoke("GetMatrix",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Returns the MatrixInfo form for one URI, the single-item counterpart of
        /// GetMatrixInfosForUris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixInfoForURI", ResponseElementName="getMatrixInfoForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixInfo GetMatrixInfoForUri(string uri) {
            // The reply's first element is cast to MatrixInfo.
            return (MatrixInfo)((object[])Invoke("GetMatrixInfoForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based MatrixInfo fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMatrixInfo", ResponseElementName="getMatrixInfoResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public MatrixInfo GetMatrixInfo(int id) {
            // Only slot 0 of the reply is read.
            return (MatrixInfo)((object[])Invoke("GetMatrixInfo",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Takes the source matrix URI, a target model URI and a name, and returns a Matrix from
        /// the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveMatrixForURI", ResponseElementName="moveMatrixForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix MoveMatrixForUri(string matrixURI, string toModelURI, string name) {
            // Three arguments are sent in the order matrixURI, toModelURI, name, matching the
            // parameter list.
            return (Matrix)((object[])Invoke("MoveMatrixForUri",new object[] { matrixURI, toModelURI, name})) [0];
        }
        
        /// <summary>
        /// Id-based move: the matrix and the target model are both given by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="moveMatrix", ResponseElementName="moveMatrixResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix MoveMatrix(int matrixId, int toModelId, string name) {
            // The ids are boxed and sent with the name, and the resulting Matrix is cast from slot
            // 0.
            return (Matrix)((object[])Invoke("MoveMatrix",new object[] { matrixId, toModelId, name})) [0];
        }
        
        /// <summary>
        /// Besides the two URIs, the call carries a Matrix argument and an int copyOptions; neither
        /// is inspected here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyMatrixForURI", ResponseElementName="copyMatrixForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix CopyMatrixForUri(string matrixURI, string toModelURI, Matrix newMatrix, int copyOptions) {
            // Four arguments are packed in parameter order; copyOptions is sent as a boxed int.
            return (Matrix)((object[])Invoke("CopyMatrixForUri",new object[] { matrixURI, toModelURI, newMatrix, copyOptions})) [0];
        }
        
        /// <summary>
        /// Id-based twin of CopyMatrixForUri, with the same four-argument shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="copyMatrix", ResponseElementName="copyMatrixResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix CopyMatrix(int matrixId, int toModelId, Matrix newMatrix, int copyOptions) {
            // The arguments are forwarded in order and the returned Matrix is cast from the reply.
            return (Matrix)((object[])Invoke("CopyMatrix",new object[] { matrixId, toModelId, newMatrix, copyOptions})) [0];
        }
        
        /// <summary>
        /// Deletes one matrix by id through Invoke, unlike DeleteMatrices, which uses
        /// CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteMatrix", ResponseElementName="deleteMatrixResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteMatrix(int id) {
            // The void method discards the reply array.
            Invoke("DeleteMatrix",new object[] { id});
        }
        
        /// <summary>
        /// Sends the whole Matrix and returns the Matrix from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateMatrix", ResponseElementName="updateMatrixResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix UpdateMatrix(Matrix matrix) {
            // The caller should take the updated object from this return value.
            return (Matrix)((object[])Invoke("UpdateMatrix",new object[] { matrix})) [0];
        }
        
        /// <summary>
        /// Creates a matrix under the given URI, which comes first in the arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createMatrixForURI", ResponseElementName="createMatrixForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Matrix CreateMatrixForUri(string uri, Matrix matrix) {
            // The single Matrix result is read from slot 0.
            return (Matrix)((object[])Invoke("CreateMatrixForUri",new object[] { uri, matrix})) [0];
        }
        
        /// <summary>
        /// Single URI in, array out, so it goes through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TenorVersion[] GetTenorVersionsForUri(string uri) {
            // Forwarded unchanged.
            return CompositeService.GetTenorVersionsForUri(uri);
        }
        
        /// <summary>
        /// Bulk tenor-version fetch by URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TenorVersion[] GetTenorVersionsForUris(string[] uris) {
            return CompositeService.GetTenorVersionsForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk tenor-version fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TenorVersion[] GetTenorVersions(int[] ids) {
            return CompositeService.GetTenorVersions(ids);
        }
        
        /// <summary>
        /// Bulk tenor-version delete; nothing is returned or caught.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteTenorVersions(int[] ids) {
            CompositeService.DeleteTenorVersions(ids);
        }
        
        /// <summary>
        /// Single tenor-version fetch by URI through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTenorVersionForURI", ResponseElementName="getTenorVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion GetTenorVersionForUri(string uri) {
            // Slot 0 of the reply is cast to TenorVersion.
            return (TenorVersion)((object[])Invoke("GetTenorVersionForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based twin of GetTenorVersionForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTenorVersion", ResponseElementName="getTenorVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion GetTenorVersion(int id) {
            return (TenorVersion)((object[])Invoke("GetTenorVersion",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Single-id delete through Invoke; the reply is ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteTenorVersion", ResponseElementName="deleteTenorVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteTenorVersion(int id) {
            Invoke("DeleteTenorVersion",new object[] { id});
        }
        
        /// <summary>
        /// Sends the full TenorVersion; the returned object carries the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateTenorVersion", ResponseElementName="updateTenorVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion UpdateTenorVersion(TenorVersion tenorVersion) {
            return (TenorVersion)((object[])Invoke("UpdateTenorVersion",new object[] { tenorVersion})) [0];
        }
        
        /// <summary>
        /// The first argument is named tenorUri, so the new version is created under a tenor URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createTenorVersionForURI", ResponseElementName="createTenorVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public TenorVersion CreateTenorVersionForUri(string tenorUri, TenorVersion tenorVersion) {
            // tenorUri and tenorVersion are packed in that order.
            return (TenorVersion)((object[])Invoke("CreateTenorVersionForUri",new object[] { tenorUri, tenorVersion})) [0];
        }
        
        /// <summary>
        /// Returns TenorInfo objects for one URI; it is array-valued, so CompositeService serves
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public TenorInfo[] GetTenorInfosForUri(string uri) {
            return CompositeService.GetTenorInfosForUri(uri);
        }
        
        /// <summary>
        /// Bulk tenor fetch by URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Tenor[] GetTenorsForUris(string[] uris) {
            return CompositeService.GetTenorsForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk tenor fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Tenor[] GetTenors(int[] ids) {
            return CompositeService.GetTenors(ids);
        }
        
        /// <summary>
        /// Bulk tenor delete through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteTenors(int[] ids) {
            CompositeService.DeleteTenors(ids);
        }
        
        /// <summary>
        /// Single tenor fetch by URI; the result is cast to Tenor.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTenorForURI", ResponseElementName="getTenorForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor GetTenorForUri(string uri) {
            return (Tenor)((object[])Invoke("GetTenorForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based single tenor fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getTenor", ResponseElementName="getTenorResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor GetTenor(int id) {
            return (Tenor)((object[])Invoke("GetTenor",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Deletes one tenor through Invoke; no result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteTenor", ResponseElementName="deleteTenorResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteTenor(int id) {
            Invoke("DeleteTenor",new object[] { id});
        }
        
        /// <summary>
        /// Sends a Tenor and returns the Tenor from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateTenor", ResponseElementName="updateTenorResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor UpdateTenor(Tenor tenor) {
            return (Tenor)((object[])Invoke("UpdateTenor",new object[] { tenor})) [0];
        }
        
        /// <summary>
        /// The parent URI parameter is curveUri, so a tenor is created under a curve URI, unlike
        /// CreateMatrixTenorForUri, which takes a matrix URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createTenorForURI", ResponseElementName="createTenorForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Tenor CreateTenorForUri(string curveUri, Tenor tenor) {
            // curveUri and tenor are packed in parameter order.
            return (Tenor)((object[])Invoke("CreateTenorForUri",new object[] { curveUri, tenor})) [0];
        }
        
        /// <summary>
        /// Bulk curve-version status change: many URIs, one status int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void SetCurveVersionsStatus(string[] uris, int status) {
            CompositeService.SetCurveVersionsStatus(uris, status);
        }
        
        /// <summary>
        /// Bulk curve-version fetch by URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveVersion[] GetCurveVersionsForUris(string[] uris) {
            return CompositeService.GetCurveVersionsForUris(uris);
        }
        
        /// <summary>
        /// Single URI, array result, served by CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveVersion[] GetCurveVersionsForUri(string uri) {
            return CompositeService.GetCurveVersionsForUri(uri);
        }
        
        /// <summary>
        /// Id-based bulk curve-version fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveVersion[] GetCurveVersions(int[] ids) {
            return CompositeService.GetCurveVersions(ids);
        }
        
        /// <summary>
        /// Bulk curve-version delete with no result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteCurveVersions(int[] ids) {
            CompositeService.DeleteCurveVersions(ids);
        }
        
        /// <summary>
        /// Single-URI status change sent as its own request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setCurveVersionStatus", ResponseElementName="setCurveVersionStatusResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void SetCurveVersionStatus(string uri, int status) {
            // The reply is discarded; uri and the boxed status are sent in order.
            Invoke("SetCurveVersionStatus",new object[] { uri, status});
        }
        
        /// <summary>
        /// Single curve-version fetch by URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveVersionForURI", ResponseElementName="getCurveVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion GetCurveVersionForUri(string uri) {
            // Slot 0 of the reply is cast to CurveVersion.
            return (CurveVersion)((object[])Invoke("GetCurveVersionForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based twin of GetCurveVersionForUri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveVersion", ResponseElementName="getCurveVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion GetCurveVersion(int id) {
            return (CurveVersion)((object[])Invoke("GetCurveVersion",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Single-id delete through Invoke; the reply is ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteCurveVersion", ResponseElementName="deleteCurveVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteCurveVersion(int id) {
            Invoke("DeleteCurveVersion",new object[] { id});
        }
        
        /// <summary>
        /// Sends a CurveVersion and returns the one from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateCurveVersion", ResponseElementName="updateCurveVersionResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion UpdateCurveVersion(CurveVersion curveVersion) {
            return (CurveVersion)((object[])Invoke("UpdateCurveVersion",new object[] { curveVersion})) [0];
        }
        
        /// <summary>
        /// Creates a curve version under the given URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createCurveVersionForURI", ResponseElementName="createCurveVersionForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveVersion CreateCurveVersionForUri(string uri, CurveVersion curveVersion) {
            return (CurveVersion)((object[])Invoke("CreateCurveVersionForUri",new object[] { uri, curveVersion})) [0];
        }
        
        /// <summary>
        /// Bulk curve-date status change, shaped like SetMatrixDatesStatus.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void SetCurveDatesStatus(string[] uris, int status) {
            CompositeService.SetCurveDatesStatus(uris, status);
        }
        
        /// <summary>
        /// Returns strings for one curve URI via CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public string[] GetCurveOnDates(string uri) {
            return CompositeService.GetCurveOnDates(uri);
        }
        
        /// <summary>
        /// Bulk curve-date fetch by URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveDate[] GetCurveDatesForUris(string[] uris) {
            return CompositeService.GetCurveDatesForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk curve-date fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveDate[] GetCurveDates(int[] ids) {
            return CompositeService.GetCurveDates(ids);
        }
        
        /// <summary>
        /// Curve dates for one URI as an array; matrix dates have no equivalent member here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveDate[] GetCurveDatesForUri(string uri) {
            return CompositeService.GetCurveDatesForUri(uri);
        }
        
        /// <summary>
        /// Bulk curve-date delete through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteCurveDates(int[] ids) {
            CompositeService.DeleteCurveDates(ids);
        }
        
        /// <summary>
        /// Single-URI curve-date status change through Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="setCurveDateStatus", ResponseElementName="setCurveDateStatusResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void SetCurveDateStatus(string uri, int status) {
            Invoke("SetCurveDateStatus",new object[] { uri, status});
        }
        
        /// <summary>
        /// Single curve-date fetch by URI; the result is cast from slot 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveDateForURI", ResponseElementName="getCurveDateForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate GetCurveDateForUri(string uri) {
            return (CurveDate)((object[])Invoke("GetCurveDateForUri",new object[] { uri})) [0];
        }
        
        /// <summary>
        /// Id-based single curve-date fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getCurveDate", ResponseElementName="getCurveDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate GetCurveDate(int id) {
            return (CurveDate)((object[])Invoke("GetCurveDate",new object[] { id})) [0];
        }
        
        /// <summary>
        /// Deletes one curve date; the reply is ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteCurveDate", ResponseElementName="deleteCurveDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        public void DeleteCurveDate(int id) {
            Invoke("DeleteCurveDate",new object[] { id});
        }
        
        /// <summary>
        /// Sends a CurveDate and returns the one from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateCurveDate", ResponseElementName="updateCurveDateResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate UpdateCurveDate(CurveDate curveDate) {
            return (CurveDate)((object[])Invoke("UpdateCurveDate",new object[] { curveDate})) [0];
        }
        
        /// <summary>
        /// Creates a curve date under the given URI; the URI is packed first.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createCurveDateForURI", ResponseElementName="createCurveDateForURIResponse", RequestNamespace="http://www.marketmodels.example", ResponseNamespace="http://www.marketmodels.example")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public CurveDate CreateCurveDateForUri(string uri, CurveDate curveDate) {
            return (CurveDate)((object[])Invoke("CreateCurveDateForUri",new object[] { uri, curveDate})) [0];
        }
        
        /// <summary>
        /// Bulk curve fetch by URIs through CompositeService.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Curve[] GetCurvesForUris(string[] uris) {
            return CompositeService.GetCurvesForUris(uris);
        }
        
        /// <summary>
        /// Id-based bulk curve fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public Curve[] GetCurves(int[] ids) {
            return CompositeService.GetCurves(ids);
        }
        
        /// <summary>
        /// Returns CurveInfo objects for the given URIs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveInfo[] GetCurveInfosForUris(string[] uris) {
            return CompositeService.GetCurveInfosForUris(uris);
        }
        
        /// <summary>
        /// Id-based CurveInfo bulk fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public CurveInfo[] GetCurveInfos(int[] ids) {
            return CompositeService.GetCurveInfos(ids);
        }
        
        /// <summary>
        /// Bulk curve delete by ids; nothing is returned or caught here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute()]
        public void DeleteCurves(int[] ids) {
            CompositeService.DeleteCurves(ids);
        }
    }
}
