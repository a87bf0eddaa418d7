/*
 * SOAP client for importing and exporting file data with the same six calls as
 * ImportExportCompositeService1, but with flat arrays. Every string array parameter is marked
 * XmlElement, so each entry goes out as its own sibling element named after the parameter, with no
 * wrapper element. Each call hands its own name and arguments, in order, to the inherited Invoke.
 * It returns results[0] cast to string, and a null result is passed on as null.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API {
    internal class ImportExportCompositeService2 : ServiceAPI, IImportExportCompositeService, ICompositeService {
        public ImportExportCompositeService2(ServiceAPI service) : base(service) {
        }

        /// <summary>
        /// filenames ["a.txt","b.txt"] goes out as two sibling filenames elements, and contents
        /// goes out the same way. Nothing pairs the two arrays on the client, so keeping their
        /// lengths equal is left to the caller.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "importFilesContent", ResponseElementName = "importFilesContentResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ImportFilesContent(string messageType, [XmlElement] string[] filenames, [XmlElement] string[] contents) {
            var results = Invoke("ImportFilesContent", new object[] {
                        messageType,
                        filenames,
                        contents});
            // This is a plain cast with no empty default, so callers may receive null.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends messageType and the flat filenames array only, with no contents.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "importFiles", ResponseElementName = "importFilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ImportFiles(string messageType, [XmlElement] string[] filenames) {
            var results = Invoke("ImportFiles", new object[] {
                        messageType,
                        filenames});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Same as ImportFilesContent with transformUri first. The positional order in the object
        /// array must keep matching the parameters.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "transformAndImportFilesContent", ResponseElementName = "transformAndImportFilesContentResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string TransformAndImportFilesContent(string transformUri, string messageType, [XmlElement] string[] filenames, [XmlElement] string[] contents) {
            var results = Invoke("TransformAndImportFilesContent", new object[] {
                        transformUri,
                        messageType,
                        filenames,
                        contents});
            return ((string)(results[0]));
        }

        /// <summary>
        /// transformUri, messageType and the flat filenames array are sent in that order.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "transformAndImportFiles", ResponseElementName = "transformAndImportFilesResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string TransformAndImportFiles(string transformUri, string messageType, [XmlElement] string[] filenames) {
            var results = Invoke("TransformAndImportFiles", new object[] {
                        transformUri,
                        messageType,
                        filenames});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// uris is flattened to sibling uris elements. range is forwarded unchanged and is not
        /// checked.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "exportURIs", ResponseElementName = "exportURIsResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ExportUris(string messageType, [XmlElement] string[] uris, string range) {
            var results = Invoke("ExportUris", new object[] {
                        messageType,
                        uris,
                        range});
            return ((string)(results[0]));
        }

        /// <summary>
        /// transformUri replaces messageType as the first argument, and uris and range follow as in
        /// ExportUris.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestElementName = "exportAndTransform", ResponseElementName = "exportAndTransformResponse", RequestNamespace = "http://www.lorvidex.com", ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public string ExportAndTransform(string transformUri, [XmlElement] string[] uris, string range) {
            var results = Invoke("ExportAndTransform", new object[] {
                        transformUri,
                        uris,
                        range});
            return ((string)(results[0]));
        }
    }
}
