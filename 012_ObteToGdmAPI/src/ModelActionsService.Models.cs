/*
 * A client proxy for the model web service: each public call either goes out as a SOAP request
 * through Invoke or is forwarded to a composite helper that is built on first use. CompositeAPI
 * decides once, by Is5X, whether to build ModelCompositeService2 or ModelCompositeService1, and
 * caches the result in _CompositeAPI. CompositeService exposes that helper as
 * IModelCompositeService for the forwarding methods. ResetCompositeAPI disposes and drops the
 * cached helper, so the next forwarded call builds a new one. The constructors only set the
 * endpoint, either as a full Url or from a ServerUri plus a service path.
 */
namespace ObteTo.Gdm.API
{
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols; //for SoapDocumentMethodAttribute
    using System.Web.Services.Description;
    using System.Xml.Serialization;

    using ObteTo.DataLibrary;
    using ObteTo.Gdm.Base;
    
    public partial class ModelActionsService : ServiceAPI, IModelCompositeService
    {
        /// <summary>
        /// Typed view of CompositeAPI used by every forwarding method below. Reading it triggers
        /// the lazy creation in CompositeAPI, and the cast expects the built helper to implement
        /// IModelCompositeService.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IModelCompositeService CompositeService
        {
            get { return (IModelCompositeService) CompositeAPI;}
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override ServiceAPI CompositeAPI
        {
            get
            {
                // Reuses the cached helper. Without this check, each forwarded call would build a
                // new helper and leave the previous one undisposed.
                if (_CompositeAPI != null)
                {
                    return _CompositeAPI;
                }
                
                // Is5X is read only when the helper is first built. A later change to it has no
                // effect until ResetCompositeAPI clears the cache.
                if (Is5X)
                {
                    // Both helper kinds are given this proxy instance as their constructor
                    // argument.
                    _CompositeAPI = new ModelCompositeService2(this);
                }
                else
                {
                    _CompositeAPI = new ModelCompositeService1(this);
                }

                return _CompositeAPI;
            }
        }

        /// <summary>
        /// Reports whether a helper is cached without creating one, which reading CompositeAPI
        /// would do.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool HasCompositeAPI
        {
            get { return _CompositeAPI != null;}
        }
      
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void ResetCompositeAPI()
        {
            // Nothing to release if no helper was built or it was already reset, so a second call
            // in a row does nothing.
            if (_CompositeAPI == null)
            {
                return;
            }

            // Disposes before clearing, because once the field is nulled the helper can no longer
            // be reached to release it.
            _CompositeAPI.Dispose();
            _CompositeAPI = null;
        }
        
        #region  ModelActionsService Public Interface
        /// <summary>
        /// The attribute fixes the SOAP request and response element names and namespace for this
        /// call, and the return attribute names the result element "return". The string passed to
        /// Invoke names this proxy method, whose metadata drives the request.
        /// </summary>
        [SoapDocumentMethodAttribute("",RequestElementName="updateModelPropertyTableForURI",ResponseElementName="updateModelPropertyTableForURIResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelPropertyTable UpdateModelPropertyTableForUri(string uri,ModelPropertyTable table)
        {
            // Invoke returns the response values as an array; element 0 holds the return value,
            // cast here to the table type.
            return (ModelPropertyTable)(Invoke("UpdateModelPropertyTableForUri",new object[] {uri,table})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="updateModelPropertyTable",ResponseElementName="updateModelPropertyTableResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelPropertyTable UpdateModelPropertyTable(int id,ModelPropertyTable table)
        {
            return (ModelPropertyTable)(Invoke("UpdateModelPropertyTable",new object[] {id,table})[0]);
        }
        #endregion
        #region  ModelCompositeService Public Interface
        
        /// <summary>
        /// Unlike the Invoke-backed methods, this group passes straight through to the helper
        /// chosen by Is5X, with default SOAP attribute settings; new hides a same-named inherited
        /// member.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public new ModelLink[] GetAllModelLinks(int id)
        {
            return CompositeService.GetAllModelLinks(id);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelLink[] GetLinksFromModel(int id)
        {
            return CompositeService.GetLinksFromModel(id);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelLink[] GetLinksToModel(int id)
        {	
            return CompositeService.GetLinksToModel(id);
        }
        
        /// <summary>
        /// Batch form taking an array of ids, whereas GetModelLink below fetches a single link
        /// through Invoke.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public new ModelLink[] GetModelLinks(int[] ids)
        {
            return CompositeService.GetModelLinks(ids);
        }
        
        [SoapDocumentMethodAttribute()]
        public new void DeleteModelLinks(int[] ids)
        {
            CompositeService.DeleteModelLinks(ids);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelLink[] UpdateModelLinks(ModelLink[] modelLinks)
        { 
            return CompositeService.UpdateModelLinks(modelLinks);
        }

        [SoapDocumentMethodAttribute("",RequestElementName="getModelLink",ResponseElementName="getModelLinkResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelLink GetModelLink(int id)
        {
		    // Single-item link calls go through Invoke rather than the helper, so they take the
		    // same path whatever Is5X is.
		    return (ModelLink)(Invoke("GetModelLink",new object[] {id})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="deleteModelLink",ResponseElementName="deleteModelLinkResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        public new void DeleteModelLink(int id)
        {
		    // The method is void, so the array Invoke returns is not read.
		    Invoke("DeleteModelLink",new object[] {id});
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="updateModelLink",ResponseElementName="updateModelLinkResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelLink UpdateModelLink(ModelLink modelLink)
        { 
		    return (ModelLink)(Invoke("UpdateModelLink",new object[] {modelLink})[0]);
        }

        /// <summary>
        /// page and pageSize are handed on unchanged; how they are counted and bounded is up to the
        /// helper.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public new string[] SearchModelUris(ModelSearchCriteria criteria, int page, 
       	                                    int pageSize)
        {
            return CompositeService.SearchModelUris(criteria, page, pageSize);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelInfo[] SearchModelsForEvents (EventSearchCriteria criteria, 
						      int page, int pageSize)
        {
            return CompositeService.SearchModelsForEvents(criteria, page, pageSize);
        }

        [SoapDocumentMethodAttribute()]
        public new FormulaModel[] SearchFormulaModels(ModelSearchCriteria criteria,
						      int page, int pageSize)
        {
	        return CompositeService.SearchFormulaModels(criteria, page, pageSize);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelInfo[] SearchModels(ModelSearchCriteria criteria, int page,
		                            int pageSize)
        {
	        return CompositeService.SearchModels(criteria, page, pageSize);
        }

        [SoapDocumentMethodAttribute()]
        public new string[] ValidateUris(string[] uris, ObteTo.Gdm.Base.ValidationCriteria criteria)
        {
            return CompositeService.ValidateUris(uris, criteria);
        }
        
        /// <summary>
        /// Array forms of delete go through the helper, while the single-item DeleteModelForUri and
        /// DeleteModel below use Invoke.
        /// </summary>
        [SoapDocumentMethodAttribute()]
        public new void DeleteModelForUris(string[] uris)
        {
            CompositeService.DeleteModelForUris(uris);
        }
        
        [SoapDocumentMethodAttribute()]
        public new void DeleteModels(int[] ids)
        {
	        CompositeService.DeleteModels(ids);
        }

        [SoapDocumentMethodAttribute()]
        public new ModelInfo[] GetModelInfosForUris(string[] uris)
        {
            return CompositeService.GetModelInfosForUris(uris);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelInfo[] GetModelInfos(int[] ids)
        {
	        return CompositeService.GetModelInfos(ids);
        }
        
        [SoapDocumentMethodAttribute()]
        public new ModelInfo[] UpdateModelInfos(ModelInfo[] models)
        {
	        return CompositeService.UpdateModelInfos(models);
        }

        /// <summary>
        /// Deletes one model by URI with a direct SOAP call; the id-based DeleteModel below has its
        /// own request element name.
        /// </summary>
        [SoapDocumentMethodAttribute("",RequestElementName="deleteModelForURI",ResponseElementName="deleteModelForURIResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        public new void DeleteModelForUri(string uri)
        {
            Invoke("DeleteModelForUri",new object[] {uri});
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="deleteModel",ResponseElementName="deleteModelResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        public new void DeleteModel(int id)
        {
            Invoke("DeleteModel",new object[] {id});
        }

        [SoapDocumentMethodAttribute("",RequestElementName="getModelInfoForURI",ResponseElementName="getModelInfoForURIResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelInfo GetModelInfoForUri(string uri)
        {
            // The result is the object at index 0 of the response, cast to ModelInfo.
            return (ModelInfo)(Invoke("GetModelInfoForUri",new object[] {uri})[0]);
        }
        
        [SoapDocumentMethodAttribute("",RequestElementName="getModelInfo",ResponseElementName="getModelInfoResponse",RequestNamespace="http://www.lorvidex.com",ResponseNamespace="http://www.lorvidex.com")]
        [return: XmlElement("return")]
        public new ModelInfo GetModelInfo(int id)
        {
            return (ModelInfo)(Invoke("GetModelInfo",new object[] {id})[0]);
        }
        #endregion     
        /// <summary>
        /// With no argument, the proxy targets port 80 on the local host at the model service path.
        /// </summary>
        public ModelActionsService() : base()
        {
            Url = "http://localhost:80/" + "gdm-ws/ModelActionsService";
        }
        
        /// <summary>
        /// The given string becomes the whole endpoint; no service path is appended.
        /// </summary>
        public ModelActionsService(string serverUrl) : base()
        {
            Url = serverUrl;
        }
        
        /// <summary>
        /// Hands the ServerUri and the model service path to the base constructor, which builds the
        /// endpoint from them.
        /// </summary>
        public ModelActionsService(ServerUri serverUri): base(serverUri, "gdm-ws/ModelActionsService")
        {
        }
        
        /// <summary>
        /// Same as above, but with a caller-supplied service path instead of the model one.
        /// </summary>
        public ModelActionsService(ServerUri serverUri, string service): base(serverUri, service)
        {
        }
    }
}
