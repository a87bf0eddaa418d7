/*
 * SOAP client that imports and exports file data and sends string arrays in wrapped form. Each
 * array parameter becomes one element, named after the parameter, whose items are named
 * JavaLangstring. Every call passes its own name and its arguments, in parameter order, to the
 * inherited Invoke. It returns results[0] cast to string with no fallback, so a null result
 * reaches the caller as null. The two transforming import calls add a leading transformUri.
 * ExportAndTransform takes a transformUri in place of the messageType that ExportUris takes.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class ImportExportCompositeService1 : ServiceAPI, IImportExportCompositeService, ICompositeService {
        public ImportExportCompositeService1(ServiceAPI service) : base(service) {
        }

        /// <summary>
        /// filenames and contents travel as two separate wrapped arrays. The client does not check
        /// that their lengths agree, so arrays of different lengths reach the server as sent.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "importFilesContent", ResponseElementName = "importFilesContentResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ImportFilesContent(string messageType, [XmlArrayItem("JavaLangstring")] string[] filenames, [XmlArrayItem("JavaLangstring")] string[] contents) {
            var results = Invoke("ImportFilesContent", new object[] {
                        messageType,
                        filenames,
                        contents});
            // The result is cast straight to string. Unlike the array-returning services, nothing
            // replaces null with an empty default.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends only messageType and the file names, with no contents array.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "importFiles", ResponseElementName = "importFilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ImportFiles(string messageType, [XmlArrayItem("JavaLangstring")] string[] filenames) {
            var results = Invoke("ImportFiles", new object[] {
                        messageType,
                        filenames});
            return ((string)(results[0]));
        }

        /// <summary>
        /// The order transformUri, messageType, filenames, contents must match the parameter list,
        /// because Invoke receives the arguments by position.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "transformAndImportFilesContent", ResponseElementName = "transformAndImportFilesContentResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string TransformAndImportFilesContent(string transformUri, string messageType, [XmlArrayItem("JavaLangstring")] string[] filenames, [XmlArrayItem("JavaLangstring")] string[] contents) {
            var results = Invoke("TransformAndImportFilesContent", new object[] {
                        transformUri,
                        messageType,
                        filenames,
                        contents});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Same as ImportFiles with transformUri prepended. filenames keeps the wrapped
        /// JavaLangstring layout.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "transformAndImportFiles", ResponseElementName = "transformAndImportFilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string TransformAndImportFiles(string transformUri, string messageType, [XmlArrayItem("JavaLangstring")] string[] filenames) {
            var results = Invoke("TransformAndImportFiles", new object[] {
                        transformUri,
                        messageType,
                        filenames});
            return ((string)(results[0]));
        }

        /// <summary>
        /// range is a plain string forwarded unchanged; the client neither parses nor checks it.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "exportURIs", ResponseElementName = "exportURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ExportUris(string messageType, [XmlArrayItem("JavaLangstring")] string[] uris, string range) {
            var results = Invoke("ExportUris", new object[] {
                        messageType,
                        uris,
                        range});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// No messageType is sent; transformUri takes its place as the first argument, ahead of
        /// uris and range.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "exportAndTransform", ResponseElementName = "exportAndTransformResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ExportAndTransform(string transformUri, [XmlArrayItem("JavaLangstring")] string[] uris, string range) {
            var results = Invoke("ExportAndTransform", new object[] {
                        transformUri,
                        uris,
                        range});
            return ((string)(results[0]));
        }
    }
}
