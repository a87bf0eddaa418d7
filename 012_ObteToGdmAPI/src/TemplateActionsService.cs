/*
 * A client proxy for the template and template-view web service, built the same way as the model
 * proxy. Single-item get, update and delete calls, and the two JSON listings, go out as SOAP
 * requests through Invoke. Bulk listings, searches and property-value lookups are forwarded to a
 * composite helper, which CompositeAPI builds on first use. Is5X picks TemplateCompositeService2
 * or TemplateCompositeService1; the choice is cached in _CompositeAPI and released by
 * ResetCompositeAPI. Each of these public calls also has an Async twin that runs the blocking call
 * on a thread-pool thread through Task.Run. The endpoint comes from the constructor, with
 * CONTEXT_PATH as the default service path.
 */
namespace ObteTo.Gdm.API
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Web.Services;
    using System.Web.Services.Protocols; //for SoapDocumentMethodAttribute
    using System.Web.Services.Description;
    using System.Xml.Serialization;

    using ObteTo.DataLibrary;
    using ObteTo.Gdm.Base;
    
    /// <summary>
    /// ComVisible(false) keeps this type hidden from COM even when the assembly itself is
    /// COM-visible.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class TemplateActionsService : ServiceAPI, ITemplateCompositeService
    {
        #region Async methods
        /// <summary>
        /// Every Async method wraps its synchronous counterpart in Task.Run. The SOAP or helper
        /// call still blocks, but on a pool thread, and any exception it throws is stored in the
        /// returned Task and rethrown when the Task is awaited.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Template[]> GetAllTemplatesAsync()
        {
            return Task.Run(()=>GetAllTemplates());
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetAllTemplatesAsJsonAsync()
        {
            return Task.Run(()=>GetAllTemplatesAsJson());
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> SearchTemplateUrisAsync(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            // The lambda captures the arguments by reference. A criteria object the caller changes
            // before the task runs is sent in its changed state.
            return Task.Run(()=>SearchTemplateUris(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TemplateInfo[]> SearchTemplatesAsync(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            return Task.Run(()=>SearchTemplates(criteria, page, pageSize));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ObteTo.Gdm.Base.NodeItem[]> GetTemplatePropertiesValuesForUriAsync(string uri, string[] propertyNames)
        {
            // The propertyNames array is captured the same way, so it should not be modified until
            // the task completes.
            return Task.Run(()=>GetTemplatePropertiesValuesForUri(uri, propertyNames));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<ObteTo.Gdm.Base.NodeItem[]> GetTemplatePropertiesValuesAsync(int templateId, string[] propertyNames)
        {
            return Task.Run(()=>GetTemplatePropertiesValues(templateId, propertyNames));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string[]> GetTemplatePropertyValuesAsync(int templateId, string propertyName)
        {
            return Task.Run(()=>GetTemplatePropertyValues(templateId, propertyName));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Template> GetTemplateForUriAsync(string uri)
        {
            return Task.Run(()=>GetTemplateForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Template> GetTemplateAsync(int id)
        {
            // There is no cancellation parameter; once started, the task runs until the underlying
            // call returns or fails.
            return Task.Run(()=>GetTemplate(id));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTemplateAsync(int id)
        {
            // The braces make the lambda an Action, so this void call yields a plain Task with no
            // result.
            return Task.Run(()=>{DeleteTemplate(id);});
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<Template> UpdateTemplateAsync(Template template)
        {
            return Task.Run(()=>UpdateTemplate(template));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TemplateView[]> GetAllTemplateViewsAsync()
        {
            // Goes through the same lazily built helper as GetAllTemplateViews; the first call of
            // either may be the one that creates it.
            return Task.Run(()=>GetAllTemplateViews());
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<string> GetAllTemplateViewsAsJsonAsync()
        {
            return Task.Run(()=>GetAllTemplateViewsAsJson());
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TemplateView> GetTemplateViewForUriAsync(string uri)
        {
            return Task.Run(()=>GetTemplateViewForUri(uri));
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TemplateView> GetTemplateViewAsync(int id)
        {
            return Task.Run(()=>GetTemplateView(id));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task DeleteTemplateViewAsync(int id)
        {
            return Task.Run(()=>{DeleteTemplateView(id);});
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Task<TemplateView> UpdateTemplateViewAsync(TemplateView view)
        {
            return Task.Run(()=>UpdateTemplateView(view));
        }
        #endregion Async methods
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ITemplateCompositeService CompositeService
        {
            // Typed view of CompositeAPI used by the forwarding methods below; reading it builds
            // the helper if none is cached.
            get { return (ITemplateCompositeService) CompositeAPI;}
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI
        {
            get
            {
                // Returns the cached helper, so only the first forwarded call pays for building
                // it.
                if (_CompositeAPI != null)
                {
                    return _CompositeAPI;
                }
                
                // Is5X is consulted only here, when no helper is cached, so the choice of helper
                // sticks until ResetCompositeAPI runs.
                if (Is5X)
                {
                    _CompositeAPI = new TemplateCompositeService2(this);
                }
                else
                {
                    _CompositeAPI = new TemplateCompositeService1(this);
                }

                return _CompositeAPI;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI
        {
            // Checks for a cached helper without building one.
            get { return _CompositeAPI != null;}
        }
      
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI()
        {
            // No helper built, or already reset: nothing to dispose.
            if (_CompositeAPI == null)
            {
                return;
            }

            // Disposal comes first because the reference is lost once the field is set to null.
            _CompositeAPI.Dispose();
            _CompositeAPI = null;
        }
        
        /// <summary>
        /// Cached composite helper; null until CompositeAPI first builds it, and null again after
        /// ResetCompositeAPI.
        /// </summary>
        private ServiceAPI _CompositeAPI = null;
        
        #region  TemplateCompositeService Public Interface  
        
        /// <summary>
        /// The full list comes from the helper, while the JSON form below goes through Invoke.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public new Template[] GetAllTemplates()
        {
            return CompositeService.GetAllTemplates();
        }

        [SoapDocumentMethodAttribute("",RequestElementName="getAllTemplatesAsJson",ResponseElementName="getAllTemplatesAsJsonResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new string GetAllTemplatesAsJson()
        {
            // The call takes no parameters, so an empty argument array is passed; the JSON text
            // comes back as element 0.
            return (string) (Invoke("GetAllTemplatesAsJson",new object[] {})[0]);
        }
        
        [SoapDocumentMethodAttribute()]
        public new string[] SearchTemplateUris(TemplateSearchCriteria criteria, int page,
                                           int pageSize)
        {
            // page and pageSize are passed on unchanged; their meaning and limits are settled by
            // the helper.
            return CompositeService.SearchTemplateUris(criteria, page, pageSize);
        }
        
        [SoapDocumentMethodAttribute()]
        public new TemplateInfo[] SearchTemplates(TemplateSearchCriteria criteria, 
						  int page, int pageSize)
        {
            return CompositeService.SearchTemplates(criteria, page, pageSize);
        }

        [SoapDocumentMethodAttribute()]
        public new ObteTo.Gdm.Base.NodeItem[] GetTemplatePropertiesValuesForUri(string uri, 
							    string[] propertyNames)
        {
            // Looks up the named properties of the template at a URI. The id-based form below does
            // the same by template id.
            return CompositeService.GetTemplatePropertiesValuesForUri(uri, propertyNames);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ObteTo.Gdm.Base.NodeItem[] GetTemplatePropertiesValues(int templateId, 
						  string[] propertyNames)
        {
            return CompositeService.GetTemplatePropertiesValues(templateId, propertyNames);
        }
        
        [SoapDocumentMethodAttribute()]
        public new string[] GetTemplatePropertyValues(int templateId,
						      string propertyName)
        {
            // Takes a single property name and returns its values as plain strings, rather than
            // the NodeItem arrays of the two methods above.
            return CompositeService.GetTemplatePropertyValues(templateId, propertyName);
        }

        [SoapDocumentMethodAttribute("",RequestElementName="getTemplateForURI",ResponseElementName="getTemplateForURIResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new Template GetTemplateForUri(string uri)
        {
            // The cast applies to element 0 of the response array, the same as the parenthesised
            // form used by GetTemplate.
            return (Template) Invoke("GetTemplateForUri", new object[] {uri})[0];
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="getTemplate",ResponseElementName="getTemplateResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new Template GetTemplate(int id)
        {
            return (Template) (Invoke("GetTemplate",new object[] {id})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="deleteTemplate",ResponseElementName="deleteTemplateResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        public new void DeleteTemplate(int id)
        {
            // Void call; the response array from Invoke is ignored.
            Invoke("DeleteTemplate",new object[] {id});
        }

        [SoapDocumentMethodAttribute("",RequestElementName="updateTemplate",ResponseElementName="updateTemplateResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new Template UpdateTemplate(Template template)
        {
            // Returns the template as sent back by the service in element 0, not the object that
            // was passed in.
            return (Template)(Invoke("UpdateTemplate",new object[] {template})[0]);
        }
        
        [SoapDocumentMethodAttribute()]
        public new TemplateView[] GetAllTemplateViews()
        {
            // Template views follow the same split as templates: the full list through the helper,
            // and JSON and single items through Invoke.
            return CompositeService.GetAllTemplateViews();
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="getAllTemplateViewsAsJson",ResponseElementName="getAllTemplateViewsAsJsonResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new string GetAllTemplateViewsAsJson()
        {
            return (string) (Invoke("GetAllTemplateViewsAsJson",new object[] {})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="getTemplateViewForURI",ResponseElementName="getTemplateViewForURIResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new TemplateView GetTemplateViewForUri(string uri)
        {
            return (TemplateView) Invoke("GetTemplateViewForUri", new object[] {uri})[0];
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="getTemplateView",ResponseElementName="getTemplateViewResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new TemplateView GetTemplateView(int id)
        {
            return (TemplateView) (Invoke("GetTemplateView",new object[] {id})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="deleteTemplateView",ResponseElementName="deleteTemplateViewResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        public new void DeleteTemplateView(int id)
        {
            // Deletes one view by id through a direct SOAP call; there is no batch delete for
            // views here.
            Invoke("DeleteTemplateView",new object[] {id});
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="updateTemplateView",ResponseElementName="updateTemplateViewResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new TemplateView UpdateTemplateView(TemplateView view)
        {
            // Returns the view echoed back by the service in element 0.
            return (TemplateView) (Invoke("UpdateTemplateView",new object[] {view})[0]);
        }
        #endregion
        /// <summary>
        /// Shared service path used by both the default constructor and the ServerUri constructor,
        /// so the two stay in step.
        /// </summary>
        protected const string CONTEXT_PATH = "gdm-ws/TemplateActionsService";
        
        public TemplateActionsService() : base()
        {
            // With no argument, the proxy targets port 80 on the local host at CONTEXT_PATH.
            Url = "http://localhost:80/"+CONTEXT_PATH;
        }
        
        public TemplateActionsService(string serverUrl) : base()
        {
            // The given string becomes the whole endpoint; CONTEXT_PATH is not appended.
            Url = serverUrl;
        }
        
        /// <summary>
        /// Hands the ServerUri and CONTEXT_PATH to the base constructor, which builds the endpoint
        /// from them.
        /// </summary>
        public TemplateActionsService(ServerUri serverUri): base(serverUri, CONTEXT_PATH)
        {
        }
        
        /// <summary>
        /// Same as above, but with a caller-supplied service path replacing CONTEXT_PATH.
        /// </summary>
        public TemplateActionsService(ServerUri serverUri, string service): base(serverUri, service)
        {
        }
    }
}
