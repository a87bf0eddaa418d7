/*
 * A SOAP client proxy that imports files or file contents and exports items by URI or search
 * criteria, with each call returning a string. Four operations go straight to the server through
 * Invoke with named request elements: single-file import, single-file transform-and-import,
 * criteria export and single-URI export. The other operations are handed to a composite service
 * object, which is built on first use according to Is5X and then cached. Every synchronous method
 * has an Async twin that runs it on a thread-pool task, and ResetCompositeAPI disposes and clears
 * the cached composite so the next delegating call builds a new one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Kept out of COM exposure even when the assembly is COM-visible.
    /// </summary>
    [ComVisible(false)]
    public class ImportExportActionsService : ServiceAPI, IImportExportCompositeService, ICompositeService
    {
        /// <summary>
        /// Passed to the base constructor together with a ServerUri when the caller supplies no
        /// service path of its own.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/ImportExportActionsService";

        public ImportExportActionsService()
        {
            // Fixed default endpoint on the local machine; set Url afterwards to reach a different
            // host.
            Url = "http://localhost:80/gdm-ws/ImportExportActionsService";
        }

        public ImportExportActionsService(String serverUrl)
        {
            // The given string is used unchanged as the full endpoint, with no context path added
            // here.
            Url = serverUrl;
        }

        /// <summary>
        /// Lets the base class derive the endpoint from the server URI and the default service
        /// path.
        /// </summary>
        public ImportExportActionsService(ServerUri serverUri)
            : base(serverUri, CONTEXT_PATH)
        {
        }

        /// <summary>
        /// Same as the previous constructor but with a caller-chosen service path instead of the
        /// default.
        /// </summary>
        public ImportExportActionsService(ServerUri serverUri, String service)
            : base(serverUri, service)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ImportFilesContentAsync(String messageType, String[] filenames, String[] contents)
        { 
            // Task.Run moves the blocking SOAP call onto a thread-pool thread, and any exception
            // from the call surfaces when the returned task is awaited; the other Async methods
            // follow the same pattern.
            return Task.Run(() => this.ImportFilesContent(messageType, filenames, contents));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ImportFilesAsync(String messageType, String[] filenames)
        { 
            return Task.Run(() => this.ImportFiles(messageType, filenames));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> TransformAndImportFilesContentAsync(String transformUri, String messageType, String[] filenames, 
            String[] contents)
        { 
            return Task.Run(() => this.TransformAndImportFilesContent(transformUri, messageType, filenames, contents));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> TransformAndImportFilesAsync(String transformUri, String messageType, String[] filenames)
        { 
            return Task.Run(() => this.TransformAndImportFiles(transformUri, messageType, filenames));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ImportFileContentAsync(String messageType, String filename, String content)
        { 
            return Task.Run(() => this.ImportFileContent(messageType, filename, content));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ImportFileAsync(String messageType, String filename)
        { 
            return Task.Run(() => this.ImportFile(messageType, filename));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> TransformAndImportFileContentAsync(String transformUri, String messageType, String filename, 
            String content)
        { 
            return Task.Run(() => this.TransformAndImportFileContent(transformUri, messageType, filename, content));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> TransformAndImportFileAsync(String transformUri, String messageType, String filename)
        { 
            return Task.Run(() => this.TransformAndImportFile(transformUri, messageType, filename));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ExportUrisAsync(String messageType, String[] uris, String range)
        { 
            return Task.Run(() => this.ExportUris(messageType, uris, range));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ExportAndTransformAsync(String transformUri, String[] uris, String range)
        { 
            return Task.Run(() => this.ExportAndTransform(transformUri, uris, range));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ExportUrisForCriteriaAsync(String messageType, ModelSearchCriteria criteria, String range)
        { 
            // The criteria object is captured by the lambda and read when the task runs, so
            // changing it before the task finishes can alter what is sent.
            return Task.Run(() => this.ExportUrisForCriteria(messageType, criteria, range));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<String> ExportUriAsync(String messageType, String uri, String range)
        { 
            return Task.Run(() => this.ExportUri(messageType, uri, range));
        }

        [SoapDocumentMethod]
        public String ImportFilesContent(String messageType, String[] filenames, String[] contents)
        {
            // Delegated to the composite service, so the first such call on this instance creates
            // that object and fixes its kind for later calls.
            return CompositeService.ImportFilesContent(messageType, filenames, contents);
        }

        [SoapDocumentMethod]
        public String ImportFiles(String messageType, String[] filenames)
        {
            return CompositeService.ImportFiles(messageType, filenames);
        }

        [SoapDocumentMethod]
        public String TransformAndImportFilesContent(String transformUri, String messageType, String[] filenames, 
            String[] contents)
        {
            return CompositeService.TransformAndImportFilesContent(transformUri, messageType, filenames, contents);
        }

        [SoapDocumentMethod]
        public String TransformAndImportFiles(String transformUri, String messageType, String[] filenames)
        {
            return CompositeService.TransformAndImportFiles(transformUri, messageType, filenames);
        }

        /// <summary>
        /// The request and response element names and namespaces replace the defaults taken from
        /// the method name, so the message uses the lower-case names given here.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName = "importFileContent",
            ResponseElementName = "importFileContentResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String ImportFileContent(String messageType, String filename, String content)
        {
            // Invoke serializes the array items as request parts in this order and returns the
            // response values; element 0 is the single return element, cast to string.
            return (String)Invoke("ImportFileContent",
                new Object[] {messageType, filename, content})[0];
        }

        [SoapDocumentMethod("",
            RequestElementName = "importFile",
            ResponseElementName = "importFileResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String ImportFile(String messageType, String filename)
        {
            return (String)Invoke("ImportFile",
                new Object[] {messageType, filename})[0];
        }

        [SoapDocumentMethod("",
            RequestElementName = "transformAndImportFileContent",
            ResponseElementName = "transformAndImportFileContentResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String TransformAndImportFileContent(String transformUri, String messageType, String filename, String content)
        {
            return (String)Invoke("TransformAndImportFileContent",
                new Object[] {transformUri, messageType, filename, content})[0];
        }

        [SoapDocumentMethod("",
            RequestElementName = "transformAndImportFile",
            ResponseElementName = "transformAndImportFileResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String TransformAndImportFile(String transformUri, String messageType, String filename)
        {
            return (String)Invoke("TransformAndImportFile",
                new Object[] {transformUri, messageType, filename})[0];
        }

        [SoapDocumentMethod]
        public String ExportUris(String messageType, String[] uris, String range)
        {
            // Multi-URI export goes through the composite service rather than a direct Invoke, so
            // its wire format is decided by whichever composite class was created.
            return CompositeService.ExportUris(messageType, uris, range);
        }

        [SoapDocumentMethod]
        public String ExportAndTransform(String transformUri, String[] uris, String range)
        {
            return CompositeService.ExportAndTransform(transformUri, uris, range);
        }

        /// <summary>
        /// The request element spells URIs in capitals, unlike the method name; keep the attribute
        /// text as is if the method is renamed.
        /// </summary>
        [SoapDocumentMethod("",
            RequestElementName = "exportURIsForCriteria",
            ResponseElementName = "exportURIsForCriteriaResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String ExportUrisForCriteria(String messageType, ModelSearchCriteria criteria, String range)
        {
            // The criteria object is serialized into the request along with the message type and
            // range.
            return (String)Invoke("ExportUrisForCriteria",
                new Object[] {messageType, criteria, range})[0];
        }

        [SoapDocumentMethod("",
            RequestElementName = "exportURI",
            ResponseElementName = "exportURIResponse",
            RequestNamespace = "http://www.lorvidex.com",
            ResponseNamespace = "http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public String ExportUri(String messageType, String uri, String range)
        {
            return (String)Invoke("ExportUri",
                new Object[] {messageType, uri, range})[0];
        }

        #region Composite API

        /// <summary>
        /// Casts the cached composite object to the interface that the delegating methods call, and
        /// reading it creates the object on first use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IImportExportCompositeService CompositeService
        {
            get
            {
                return (IImportExportCompositeService)CompositeAPI;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI
        {
            get
            {
                // Returns the cached instance, so Is5X is checked only when the object is created;
                // a later change to Is5X has no effect until ResetCompositeAPI clears the cache.
                if (_CompositeAPI != null) return _CompositeAPI;
                // Chooses between the two composite implementations, each of which receives this
                // proxy.
                if (Is5X)
                {
                    _CompositeAPI = new ImportExportCompositeService2(this);
                }
                else
                {
                    _CompositeAPI = new ImportExportCompositeService1(this);
                }
                return _CompositeAPI;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI
        {
            get
            {
                // Reports whether a composite object exists without creating one, which reading
                // CompositeAPI would do.
                return _CompositeAPI != null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI()
        {
            // Nothing is built yet, so there is nothing to dispose and repeated resets do nothing.
            if (_CompositeAPI == null) return;
            // Disposes the old object before clearing the field so its resources are released; the
            // null makes the next CompositeAPI read build a new instance.
            _CompositeAPI.Dispose(); _CompositeAPI = null;
        }

        /// <summary>
        /// Cached composite object, where null means it has not been built yet or was cleared by a
        /// reset.
        /// </summary>
        private ServiceAPI _CompositeAPI;

        #endregion
    }
}
