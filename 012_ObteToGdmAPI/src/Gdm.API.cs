/*
 * Typed SOAP client classes for data-quality, document, event and group operations, each reaching
 * the remote service through the inherited Invoke call. Each public method packs its arguments
 * into an object array in parameter order and passes it to Invoke together with its own C# method
 * name, not the camel-case request element named in its SoapDocumentMethod attribute.
 * Result-returning methods read element zero of the object array Invoke returns and cast it to the
 * declared type. Null array results are replaced with fresh empty arrays. Classes ending in 1 map
 * arrays with XmlArray and XmlArrayItem, so the items sit inside one wrapper element, while
 * classes ending in 2 map them with XmlElement, so the items are repeated sibling elements. As a
 * result, two classes for the same interface send and expect differently shaped XML.
 */
namespace ObteTo.Gdm.API {
    
    /// <summary>
    /// Maps every array parameter and array result of the data-quality operations with
    /// XmlElementAttribute, so items travel as repeated elements with no wrapper. For example, an
    /// ids argument of {3, 7} goes out as two sibling ids elements, and a result arrives as
    /// repeated return elements.
    /// </summary>
    internal class DataQualityCompositeService2 : ServiceAPI, IDataQualityCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// Sends groupId and periodCode as two parts of the searchGroupPeriodCode request. The
        /// matching strings come back as repeated return elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchGroupPeriodCode", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchGroupPeriodCodeResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] SearchGroupPeriodCode(int groupId, string periodCode) {
            // Invoke's result is read as an object array whose element zero is the deserialized
            // return value. If that element is null the caller gets a new empty array, so the
            // result can be iterated without a null check. A null result from Invoke itself would
            // throw NullReferenceException at the index, and a result of another type would throw
            // InvalidCastException at either cast.
            return ((string[])((object[])Invoke("SearchGroupPeriodCode", new object[] { groupId, periodCode }))[0])?? new string[] {};
        }

        /// <summary>
        /// The criteria object is serialized as one request part. page and pageSize are forwarded
        /// exactly as given, with no range check in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchQualityChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchQualityChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck[] SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize) {
            return ((QualityCheck[])((object[])Invoke("SearchQualityChecks", new object[] { criteria, page, pageSize }))[0])?? new QualityCheck[] {};
        }

        /// <summary>
        /// With XmlElement mapping, one ids element is written per item. An empty array therefore
        /// writes no ids elements at all, and a null array looks the same on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getQualityChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getQualityChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck[] GetQualityChecks([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
            return ((QualityCheck[])((object[])Invoke("GetQualityChecks", new object[] { ids }))[0])?? new QualityCheck[] {};
        }

        /// <summary>
        /// Takes no arguments, so Invoke receives an empty object array. The response is still
        /// unpacked from element zero like the other lookups.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllStandardChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllStandardChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public StandardCheck[] GetAllStandardChecks() {
            return ((StandardCheck[])((object[])Invoke("GetAllStandardChecks", new object[0]))[0])?? new StandardCheck[] {};
        }

        /// <summary>
        /// from and to are serialized as XML dateTime values, and their DateTimeKind decides
        /// whether a zone offset or Z is written. Nothing here checks that from comes before to.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllQualityChecksForRange", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllQualityChecksForRangeResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck[] GetAllQualityChecksForRange(System.DateTime from, System.DateTime to) {
            return ((QualityCheck[])((object[])Invoke("GetAllQualityChecksForRange", new object[] { from, to }))[0])?? new QualityCheck[] {};
        }

        /// <summary>
        /// Counterpart of SearchQualityChecks that sends neither criteria nor paging, so the whole
        /// result arrives in one response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllQualityChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllQualityChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public QualityCheck[] GetAllQualityChecks() {
            return ((QualityCheck[])((object[])Invoke("GetAllQualityChecks", new object[0]))[0])?? new QualityCheck[] {};
        }

        /// <summary>
        /// Void operation: whatever Invoke returns is discarded, so a failure can reach the caller
        /// only as an exception thrown out of Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteQualityChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteQualityChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteQualityChecks([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
            Invoke("DeleteQualityChecks", new object[] { ids });
        }

        /// <summary>
        /// Sends the uris and returns nothing. Any outcome of the completeness check has to be
        /// fetched through other calls, such as the data-suspect lookups.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="checkDataCompleteness", RequestNamespace="http://www.lorvidex.com", ResponseElementName="checkDataCompletenessResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void CheckDataCompleteness([System.Xml.Serialization.XmlElementAttribute()] string[] uris) {
            Invoke("CheckDataCompleteness", new object[] { uris });
        }

        /// <summary>
        /// Paged counterpart of the uri-based suspect lookups. criteria, page and pageSize are sent
        /// unchanged as three request parts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllDataSuspects", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllDataSuspectsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSuspect[] GetAllDataSuspects(DataSuspectCriteria criteria, int page, int pageSize) {
            return ((DataSuspect[])((object[])Invoke("GetAllDataSuspects", new object[] { criteria, page, pageSize }))[0])?? new DataSuspect[] {};
        }

        /// <summary>
        /// Passes the whole uris array in one request, so a lookup for many uris costs one round
        /// trip instead of one GetDataSuspectsForUri call per uri.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDataSuspectsForUris", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getDataSuspectsForUrisResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSuspect[] GetDataSuspectsForUris([System.Xml.Serialization.XmlElementAttribute()] string[] uris) {
            return ((DataSuspect[])((object[])Invoke("GetDataSuspectsForUris", new object[] { uris }))[0])?? new DataSuspect[] {};
        }

        /// <summary>
        /// Uses its own service operation, separate from GetDataSuspectsForUris, rather than
        /// wrapping the single uri in an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDataSuspectsForUri", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getDataSuspectsForUriResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataSuspect[] GetDataSuspectsForUri(string uri) {
            return ((DataSuspect[])((object[])Invoke("GetDataSuspectsForUri", new object[] { uri }))[0])?? new DataSuspect[] {};
        }

        /// <summary>
        /// Takes only a field name and returns plain strings, not DataSuspect objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="filterDataSuspects", RequestNamespace="http://www.lorvidex.com", ResponseElementName="filterDataSuspectsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] FilterDataSuspects(string fieldName) {
            return ((string[])((object[])Invoke("FilterDataSuspects", new object[] { fieldName }))[0])?? new string[] {};
        }

        /// <summary>
        /// Sends a single rangeUri and a single double value alongside all of the uris in one
        /// request, and receives no result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateStatuses", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateStatusesResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void UpdateStatuses([System.Xml.Serialization.XmlElementAttribute()] string[] uris, string rangeUri, double value) {
            Invoke("UpdateStatuses", new object[] { uris, rangeUri, value });
        }

        /// <summary>
        /// The returned array is deserialized from the response and is a different array from
        /// dataActions. This method never writes to its argument, so any changed state is visible
        /// only in the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateDataActions", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateDataActionsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public SuspectAction[] UpdateDataActions([System.Xml.Serialization.XmlElementAttribute()] SuspectAction[] dataActions) {
            return ((SuspectAction[])((object[])Invoke("UpdateDataActions", new object[] { dataActions }))[0])?? new SuspectAction[] {};
        }
        
        /// <summary>
        /// Unlike UpdateDataActions, this operation returns nothing, so the caller keeps only the
        /// objects it sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateDataSuspects", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateDataSuspectsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void UpdateDataSuspects([System.Xml.Serialization.XmlElementAttribute()] DataSuspect[] dataSuspects) {
            Invoke("UpdateDataSuspects", new object[] { dataSuspects });
        }

        /// <summary>
        /// Unfiltered form of GetDataQualityInfos: no argument is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllDataQualityInfos", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllDataQualityInfosResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataQualityInfo[] GetAllDataQualityInfos() {
            return ((DataQualityInfo[])((object[])Invoke("GetAllDataQualityInfos", new object[0]))[0])?? new DataQualityInfo[] {};
        }

        /// <summary>
        /// The name argument is sent as a single string part. A null name is passed through to
        /// serialization unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDataQualityInfos", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getDataQualityInfosResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DataQualityInfo[] GetDataQualityInfos(string name) {
            return ((DataQualityInfo[])((object[])Invoke("GetDataQualityInfos", new object[] { name }))[0])?? new DataQualityInfo[] {};
        }

        /// <summary>
        /// Unfiltered counterpart of GetAutomaticDataQualities, with the same result type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAllAutomaticDataQuality", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAllAutomaticDataQualityResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality[] GetAllAutomaticDataQuality() {
            return ((AutomaticDataQuality[])((object[])Invoke("GetAllAutomaticDataQuality", new object[0]))[0])?? new AutomaticDataQuality[] {};
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getAutomaticDataQualities", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getAutomaticDataQualitiesResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality[] GetAutomaticDataQualities(string name) {
            return ((AutomaticDataQuality[])((object[])Invoke("GetAutomaticDataQualities", new object[] { name }))[0])?? new AutomaticDataQuality[] {};
        }

        /// <summary>
        /// One isEnabled flag is sent for every id in the array. Disabling goes through this same
        /// call with false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="enableAutoQualityChecks", RequestNamespace="http://www.lorvidex.com", ResponseElementName="enableAutoQualityChecksResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void EnableAutoQualityChecks([System.Xml.Serialization.XmlElementAttribute()] int[] ids, bool isEnabled) {
            Invoke("EnableAutoQualityChecks", new object[] { ids, isEnabled });
        }

        /// <summary>
        /// Shares the int[] ids shape of DeleteQualityChecks but calls a different service
        /// operation, so the two are not interchangeable.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteQualityCheckVersions", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteQualityCheckVersionsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteQualityCheckVersions([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
            Invoke("DeleteQualityCheckVersions", new object[] { ids });
        }

        /// <summary>
        /// Deletes by id, with nothing returned. The ids are written as repeated elements like the
        /// other XmlElement arrays in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteAutomaticDataQualities", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteAutomaticDataQualitiesResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteAutomaticDataQualities([System.Xml.Serialization.XmlElementAttribute()] int[] ids) {
            Invoke("DeleteAutomaticDataQualities", new object[] { ids });
        }

        /// <summary>
        /// As with UpdateDataActions, the result is a separate deserialized array, and the
        /// autoQualities argument is left as it was.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateAutomaticDataQualities", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateAutomaticDataQualitiesResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public AutomaticDataQuality[] UpdateAutomaticDataQualities([System.Xml.Serialization.XmlElementAttribute()] AutomaticDataQuality[] autoQualities) {
            return ((AutomaticDataQuality[])((object[])Invoke("UpdateAutomaticDataQualities", new object[] { autoQualities }))[0])?? new AutomaticDataQuality[] {};
        }
#pragma warning restore 1591

        /// <summary>
        /// Only constructor, so an instance can be made only from an existing ServiceAPI handed to
        /// the base constructor.
        /// </summary>
        public DataQualityCompositeService2(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
    
    /// <summary>
    /// Same operations and element names as DocumentCompositeService2, but the documents parameter
    /// has no XmlElement attribute and the result uses XmlArray. Both are therefore wrapped in a
    /// single element that holds the items, and the XML differs from DocumentCompositeService2 for
    /// the same call.
    /// </summary>
    internal class DocumentCompositeService1 : ServiceAPI, IDocumentCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// Sends DocumentInfo objects and receives DocumentInfo objects back. The result is a new
        /// array built from the wrapped return element, not the input array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public DocumentInfo[] GetDocuments(DocumentInfo[] documents) {
            return ((DocumentInfo[])((object[])Invoke("GetDocuments", new object[] { documents }))[0])?? new DocumentInfo[] {};
        }
        
        /// <summary>
        /// Sends the documents wrapped in one element and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDocuments(DocumentInfo[] documents) {
            Invoke("DeleteDocuments", new object[] { documents });
        }

        /// <summary>
        /// Same request and response shape as GetDocuments. The caller should use the returned
        /// array, since the documents argument is never modified here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public DocumentInfo[] UpdateDocuments(DocumentInfo[] documents) {
            return ((DocumentInfo[])((object[])Invoke("UpdateDocuments", new object[] { documents }))[0])?? new DocumentInfo[] {};
        }
#pragma warning restore 1591

        /// <summary>
        /// The instance can be built only from an existing ServiceAPI given to the base
        /// constructor.
        /// </summary>
        public DocumentCompositeService1(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
    
    /// <summary>
    /// XmlElement counterpart of DocumentCompositeService1: each DocumentInfo goes out as its own
    /// documents element and comes back as its own return element.
    /// </summary>
    internal class DocumentCompositeService2 : ServiceAPI, IDocumentCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// For example, two documents are sent as two sibling documents elements, with no enclosing
        /// wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DocumentInfo[] GetDocuments([System.Xml.Serialization.XmlElementAttribute()] DocumentInfo[] documents) {
            // Element zero of Invoke's result holds the array. A null there becomes an empty
            // DocumentInfo array.
            return ((DocumentInfo[])((object[])Invoke("GetDocuments", new object[] { documents }))[0])?? new DocumentInfo[] {};
        }

        /// <summary>
        /// Deletes the documents sent as repeated elements and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteDocuments([System.Xml.Serialization.XmlElementAttribute()] DocumentInfo[] documents) {
            Invoke("DeleteDocuments", new object[] { documents });
        }

        /// <summary>
        /// The returned array is separate from the documents argument, which this method leaves
        /// untouched.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateDocuments", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateDocumentsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public DocumentInfo[] UpdateDocuments([System.Xml.Serialization.XmlElementAttribute()] DocumentInfo[] documents) {
            return ((DocumentInfo[])((object[])Invoke("UpdateDocuments", new object[] { documents }))[0])?? new DocumentInfo[] {};
        }
#pragma warning restore 1591

        /// <summary>
        /// The instance can be built only from an existing ServiceAPI given to the base
        /// constructor.
        /// </summary>
        public DocumentCompositeService2(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
    
    /// <summary>
    /// Event operations with wrapped arrays. The results use XmlArray("return"), and int arrays use
    /// JavaLangint item elements. For example, refIds {5, 9} travel as one refIds element holding
    /// two JavaLangint elements.
    /// </summary>
    internal class EventCompositeService1 : ServiceAPI, IEventCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// Paged search: criteria, page and pageSize are sent as given. The events come back inside
        /// one return wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Event[] SearchEvents(EventSearchCriteria criteria, int page, int pageSize) {
            return ((Event[])((object[])Invoke("SearchEvents", new object[] { criteria, page, pageSize }))[0])?? new Event[] {};
        }
        
        /// <summary>
        /// Takes many refIds but a single eventType, which is sent once for the whole array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getEventsForRefIds", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getEventsForRefIdsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Event[] GetEventsForRefIds([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] refIds, int eventType) {
            return ((Event[])((object[])Invoke("GetEventsForRefIds", new object[] { refIds, eventType }))[0])?? new Event[] {};
        }

        /// <summary>
        /// Single-reference form of GetEventsForRefIds, mapped to its own service operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Event[] GetEvents(int refId, int eventType) {
            return ((Event[])((object[])Invoke("GetEvents", new object[] { refId, eventType }))[0])?? new Event[] {};
        }

        /// <summary>
        /// The ids use JavaLangint items, and eventType is sent once alongside them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteEvents([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] ids, int eventType) {
            Invoke("DeleteEvents", new object[] { ids, eventType });
        }
        
        /// <summary>
        /// refId and eventType are scalar parts. The events array has no item attribute, so its
        /// items inside the wrapper keep default names, unlike the JavaLangint int arrays.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Event[] UpdateEvents(int refId, Event[] events, int eventType) {
            // Unpacks element zero like the other lookups. A null there becomes an empty Event
            // array.
            return ((Event[])((object[])Invoke("UpdateEvents", new object[] { refId, events, eventType }))[0])?? new Event[] {};
        }
#pragma warning restore 1591

        /// <summary>
        /// The instance can be built only from an existing ServiceAPI given to the base
        /// constructor.
        /// </summary>
        public EventCompositeService1(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
    
    /// <summary>
    /// XmlElement counterpart of EventCompositeService1. Int arrays and Event arrays travel as
    /// repeated sibling elements with no wrapper and no JavaLangint items.
    /// </summary>
    internal class EventCompositeService2 : ServiceAPI, IEventCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// Same parameters and element names as the wrapped SearchEvents, but the results arrive as
        /// repeated return elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Event[] SearchEvents(EventSearchCriteria criteria, int page, int pageSize) {
            return ((Event[])((object[])Invoke("SearchEvents", new object[] { criteria, page, pageSize }))[0])?? new Event[] {};
        }

        /// <summary>
        /// Each refId is written as its own refIds element, followed by eventType as a single part.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getEventsForRefIds", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getEventsForRefIdsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Event[] GetEventsForRefIds([System.Xml.Serialization.XmlElementAttribute()] int[] refIds, int eventType) {
            return ((Event[])((object[])Invoke("GetEventsForRefIds", new object[] { refIds, eventType }))[0])?? new Event[] {};
        }

        /// <summary>
        /// Scalar-only request, so only the response shape differs from EventCompositeService1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Event[] GetEvents(int refId, int eventType) {
            return ((Event[])((object[])Invoke("GetEvents", new object[] { refId, eventType }))[0])?? new Event[] {};
        }

        /// <summary>
        /// Repeated ids elements and one eventType, with no result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="deleteEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="deleteEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void DeleteEvents([System.Xml.Serialization.XmlElementAttribute()] int[] ids, int eventType) {
            Invoke("DeleteEvents", new object[] { ids, eventType });
        }
        
        /// <summary>
        /// Only the events parameter carries XmlElement, so each event becomes its own events
        /// element between refId and eventType.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="updateEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="updateEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Event[] UpdateEvents(int refId, [System.Xml.Serialization.XmlElementAttribute()] Event[] events, int eventType) {
            return ((Event[])((object[])Invoke("UpdateEvents", new object[] { refId, events, eventType }))[0])?? new Event[] {};
        }
#pragma warning restore 1591

        /// <summary>
        /// The instance can be built only from an existing ServiceAPI given to the base
        /// constructor.
        /// </summary>
        public EventCompositeService2(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
    
    /// <summary>
    /// Group operations with wrapped arrays. Each group lookup or change comes in two forms, one
    /// keyed by int ids and one by URI strings, and each form calls its own service operation. int
    /// items are named JavaLangint and string items JavaLangstring.
    /// </summary>
    internal class GroupCompositeService1 : ServiceAPI, IGroupCompositeService {
#pragma warning disable 1591
        /// <summary>
        /// URI-keyed form of GetModelsForGroup. isGroupModel and the paging values are sent
        /// unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelsForGroupURI", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getModelsForGroupURIResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ModelInfo[] GetModelsForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            return ((ModelInfo[])((object[])Invoke("GetModelsForGroupUri", new object[] { groupURI, isGroupModel, page, pageSize }))[0])?? new ModelInfo[] {};
        }

        /// <summary>
        /// Id-keyed form. It returns full ModelInfo objects, while GetModelUrisForGroup returns
        /// only URI strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelsForGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getModelsForGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ModelInfo[] GetModelsForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            return ((ModelInfo[])((object[])Invoke("GetModelsForGroup", new object[] { groupId, isGroupModel, page, pageSize }))[0])?? new ModelInfo[] {};
        }

        /// <summary>
        /// The result is read from a return wrapper whose items are JavaLangstring elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelUrisForGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getModelUrisForGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetModelUrisForGroup(int groupId, bool isGroupModel, int page, int pageSize) {
            return ((string[])((object[])Invoke("GetModelUrisForGroup", new object[] { groupId, isGroupModel, page, pageSize }))[0])?? new string[] {};
        }

        /// <summary>
        /// URI-keyed counterpart of GetModelUrisForGroup, with the same JavaLangstring item naming
        /// in the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getModelUrisForGroupURI", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getModelUrisForGroupURIResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] GetModelUrisForGroupUri(string groupURI, bool isGroupModel, int page, int pageSize) {
            return ((string[])((object[])Invoke("GetModelUrisForGroupUri", new object[] { groupURI, isGroupModel, page, pageSize }))[0])?? new string[] {};
        }
        
        /// <summary>
        /// The modelURIs are sent as JavaLangstring items. groupURI and isGroupModel are sent once
        /// for all of them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="removeModelsFromGroupForURIs", RequestNamespace="http://www.lorvidex.com", ResponseElementName="removeModelsFromGroupForURIsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void RemoveModelsFromGroupForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] modelURIs, string groupURI, bool isGroupModel) {
            Invoke("RemoveModelsFromGroupForUris", new object[] { modelURIs, groupURI, isGroupModel });
        }

        /// <summary>
        /// Id-keyed counterpart of RemoveModelsFromGroupForUris, with modelIds sent as JavaLangint
        /// items.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="removeModelsFromGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="removeModelsFromGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void RemoveModelsFromGroup([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] modelIds, int groupId, bool isGroupModel) {
            Invoke("RemoveModelsFromGroup", new object[] { modelIds, groupId, isGroupModel });
        }
        
        /// <summary>
        /// Mirror of RemoveModelsFromGroupForUris with the same three parts, calling the add
        /// operation instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="addModelsToGroupForURIs", RequestNamespace="http://www.lorvidex.com", ResponseElementName="addModelsToGroupForURIsResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void AddModelsToGroupForUris([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")] string[] modelURIs, string groupURI, bool isGroupModel) {
            Invoke("AddModelsToGroupForUris", new object[] { modelURIs, groupURI, isGroupModel });
        }

        /// <summary>
        /// Id-keyed add. modelIds travel as JavaLangint items, and nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="addModelsToGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="addModelsToGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        public void AddModelsToGroup([System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] modelIds, int groupId, bool isGroupModel) {
            Invoke("AddModelsToGroup", new object[] { modelIds, groupId, isGroupModel });
        }

        /// <summary>
        /// Uses the same GroupSearchCriteria as SearchGroups but returns only group URIs, as
        /// JavaLangstring items.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchGroupURIs", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchGroupURIsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("JavaLangstring")]
        public string[] SearchGroupUris(GroupSearchCriteria groupSearchCriteria, int page, int pageSize) {
            return ((string[])((object[])Invoke("SearchGroupUris", new object[] { groupSearchCriteria, page, pageSize }))[0])?? new string[] {};
        }
        
        /// <summary>
        /// Searches groups with EventSearchCriteria, the same criteria type that SearchEvents uses,
        /// and returns GroupInfo objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchGroupsForEvents", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchGroupsForEventsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public GroupInfo[] SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize) {
            return ((GroupInfo[])((object[])Invoke("SearchGroupsForEvents", new object[] { criteria, page, pageSize }))[0])?? new GroupInfo[] {};
        }

        /// <summary>
        /// Full-object counterpart of SearchGroupUris.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="searchGroups", RequestNamespace="http://www.lorvidex.com", ResponseElementName="searchGroupsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public GroupInfo[] SearchGroups(GroupSearchCriteria criteria, int page, int pageSize) {
            return ((GroupInfo[])((object[])Invoke("SearchGroups", new object[] { criteria, page, pageSize }))[0])?? new GroupInfo[] {};
        }

        /// <summary>
        /// rootName is the only argument. The result is Group objects rather than GroupInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getRootGroups", RequestNamespace="http://www.lorvidex.com", ResponseElementName="getRootGroupsResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Group[] GetRootGroups(string rootName) {
            return ((Group[])((object[])Invoke("GetRootGroups", new object[] { rootName }))[0])?? new Group[] {};
        }
        
        /// <summary>
        /// groupInfo, the JavaLangint-wrapped modelIds and isGroupModel are sent in one request,
        /// and a single GroupInfo comes back in a plain return element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="createGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo CreateGroup(GroupInfo groupInfo, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] modelIds, bool isGroupModel) {
            // There is no null fallback here. If element zero of the response is null, this method
            // returns null, unlike the array methods, which substitute an empty array.
            return ((GroupInfo)((object[])Invoke("CreateGroup", new object[] { groupInfo, modelIds, isGroupModel }))[0]);
        }

        /// <summary>
        /// Same as CreateGroup with rootName sent as an extra first part.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="createRootGroup", RequestNamespace="http://www.lorvidex.com", ResponseElementName="createRootGroupResponse", ResponseNamespace="http://www.lorvidex.com")]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public GroupInfo CreateRootGroup(string rootName, GroupInfo groupInfo, [System.Xml.Serialization.XmlArrayItemAttribute("JavaLangint")] int[] modelIds, bool isGroupModel) {
            // As in CreateGroup, a null element zero is returned to the caller as null.
            return ((GroupInfo)((object[])Invoke("CreateRootGroup", new object[] { rootName, groupInfo, modelIds, isGroupModel }))[0]);
        }
#pragma warning restore 1591

        /// <summary>
        /// The instance can be built only from an existing ServiceAPI given to the base
        /// constructor.
        /// </summary>
        public GroupCompositeService1(ObteTo.Gdm.API.ServiceAPI service) :
                base(service) {
        }
    }
}
