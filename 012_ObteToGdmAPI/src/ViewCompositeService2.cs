#pragma warning disable 1591

namespace ObteTo.Gdm.API
{    
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Web.Services.Protocols;
	using System.Web.Services.Description;
	using System.Web.Services;
	using ObteTo.Gdm.Base;
	
    /// <summary>
    /// Holds no fields of its own beyond the NonExecutable constant. All state comes from the base
    /// class, which is built from the ServiceAPI passed to the constructor.
    /// </summary>
    internal class ViewCompositeService2 : ServiceAPI, IViewCompositeService, ICompositeService {
        // A method flag the Base API's GdmWebMethodFlags does not list yet; the next free bit.
        const GdmWebMethodFlags NonExecutable = (GdmWebMethodFlags)4;

        /// <summary>
        /// Each operation is named twice: the camel-case RequestElementName used on the wire, and
        /// the Pascal-case string passed to Invoke. The two are written separately, so renaming one
        /// does not rename the other.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="searchUris", ResponseElementName="searchUrisResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] SearchUris(SearchCriteria criteria, int page, int pageSize) {
            // Value-type arguments are boxed into the object array. For example,
            // SearchUris(criteria, 2, 50) passes {criteria, 2, 50}.
            object[] results = Invoke("SearchUris", new object[] {
                        criteria,
                        page,
                        pageSize});
			// A null first result becomes a zero-length array, so callers can loop over it without
			// a null check. A non-null result of another type throws InvalidCastException at this
			// cast.
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getSharedGroups", ResponseElementName="getSharedGroupsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public Group[] GetSharedGroups(string userName) {
            // Same pattern as SearchUris, with one string argument and a Group array coming back.
            object[] results = Invoke("GetSharedGroups", new object[] {
                        userName});
			return ((results[0] != null) ? ((Group[])(results[0])) : (new Group[0]));
        }

        /// <summary>
        /// [XmlElement] on propertyNames sends each name as its own sibling element instead of
        /// nesting them under one array element.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getTemplatePropertiesTableAsJson", ResponseElementName="getTemplatePropertiesTableAsJsonResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetTemplatePropertiesTableAsJson(int templateId, [XmlElement] string[] propertyNames) {
            object[] results = Invoke("GetTemplatePropertiesTableAsJson", new object[] {
                        templateId,
                        propertyNames});
			// Returns the string unchanged, so a null result reaches the caller as null, unlike
			// the array-returning methods.
			return ((string)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getTemplatePropertiesTable", ResponseElementName="getTemplatePropertiesTableResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public ViewPropertyTable GetTemplatePropertiesTable(int templateId, [XmlElement] string[] propertyNames) {
            object[] results = Invoke("GetTemplatePropertiesTable", new object[] {
                        templateId,
                        propertyNames});
			// A null result is returned as null, because there is no empty-table fallback for
			// ViewPropertyTable.
			return ((ViewPropertyTable)(results[0]));
        }

        /// <summary>
        /// Returns nothing and ignores the result of Invoke. The uris and values lists are sent
        /// side by side, and nothing here checks that they have the same length.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="updateBulkModels", ResponseElementName="updateBulkModelsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void UpdateBulkModels([XmlElement] string[] uris, [XmlElement] NodeItem[] values) {
            Invoke("UpdateBulkModels", new object[] {
                        uris,
                        values});
        }

        /// <summary>
        /// onDate is sent as a string here, whereas the period-code and expiry methods below take
        /// DateTime, so the caller chooses the text format.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getMatrixStatusesForModelIds", ResponseElementName="getMatrixStatusesForModelIdsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public NodeItem[] GetMatrixStatusesForModelIds([XmlElement] int[] modelIds, string onDate) {
            object[] results = Invoke("GetMatrixStatusesForModelIds", new object[] {
                        modelIds,
                        onDate});
			return ((results[0] != null) ? ((NodeItem[])(results[0])) : (new NodeItem[0]));
        }

        /// <summary>
        /// Same shape as the matrix-status call above, differing only in the operation name.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getCurveStatusesForModelIds", ResponseElementName="getCurveStatusesForModelIdsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public NodeItem[] GetCurveStatusesForModelIds([XmlElement] int[] modelIds, string onDate) {
            object[] results = Invoke("GetCurveStatusesForModelIds", new object[] {
                        modelIds,
                        onDate});
			return ((results[0] != null) ? ((NodeItem[])(results[0])) : (new NodeItem[0]));
        }

        /// <summary>
        /// numOfValues is passed on unchecked, so zero or negative counts reach the remote side as
        /// given.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getLastNValues", ResponseElementName="getLastNValuesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public ObteTo.DataLibrary.NormeZa[] GetLastNValues([XmlElement] string[] uris, string rangeUri, int numOfValues) {
            object[] results = Invoke("GetLastNValues", new object[] {
                        uris,
                        rangeUri,
                        numOfValues});
			return ((results[0] != null) ? ((ObteTo.DataLibrary.NormeZa[])(results[0])) : (new ObteTo.DataLibrary.NormeZa[0]));
        }

        /// <summary>
        /// Works from one onDate and one rolloverCode for all the period codes. The ForOnDates form
        /// below is a separate operation, not a loop over this one.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getAbsoluteOrRelativePeriodCodes", ResponseElementName="getAbsoluteOrRelativePeriodCodesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, [XmlElement] string[] periodCodes) {
            object[] results = Invoke("GetAbsoluteOrRelativePeriodCodes", new object[] {
                        onDate,
                        rolloverCode,
                        periodCodes});
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        /// <summary>
        /// Takes three arrays, each serialized as repeated elements, so per-date values can be sent
        /// in a single request.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getAbsoluteOrRelativePeriodCodesForOnDates", ResponseElementName="getAbsoluteOrRelativePeriodCodesForOnDatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetAbsoluteOrRelativePeriodCodesForOnDates([XmlElement] DateTime[] onDates, [XmlElement] string[] rolloverCodes, [XmlElement] string[] periodCodes) {
            object[] results = Invoke("GetAbsoluteOrRelativePeriodCodesForOnDates", new object[] {
                        onDates,
                        rolloverCodes,
                        periodCodes});
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        /// <summary>
        /// Same arguments as GetAbsoluteOrRelativePeriodCodes but returns DateTime values. A null
        /// result becomes an empty DateTime array.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getExpiryDates", ResponseElementName="getExpiryDatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public DateTime[] GetExpiryDates(DateTime onDate, string rolloverCode, [XmlElement] string[] periodCodes) {
            object[] results = Invoke("GetExpiryDates", new object[] {
                        onDate,
                        rolloverCode,
                        periodCodes});
			return ((results[0] != null) ? ((DateTime[])(results[0])) : (new DateTime[0]));
        }

        /// <summary>
        /// Array counterpart of GetExpiryDates, mirroring the pairing of the period-code methods.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getExpiryDatesForOnDates", ResponseElementName="getExpiryDatesForOnDatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public DateTime[] GetExpiryDatesForOnDates([XmlElement] DateTime[] onDates, [XmlElement] string[] rolloverCodes, [XmlElement] string[] periodCodes) {
            object[] results = Invoke("GetExpiryDatesForOnDates", new object[] {
                        onDates,
                        rolloverCodes,
                        periodCodes});
			return ((results[0] != null) ? ((DateTime[])(results[0])) : (new DateTime[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getCalendarProperties", ResponseElementName="getCalendarPropertiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public PropertyItem[] GetCalendarProperties(string uri) {
            // Sends a single uri and returns the calendar's items as PropertyItem objects.
            object[] results = Invoke("GetCalendarProperties", new object[] {
                        uri});
			return ((results[0] != null) ? ((PropertyItem[])(results[0])) : (new PropertyItem[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getAllPeriodCodes", ResponseElementName="getAllPeriodCodesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetAllPeriodCodes() {
            // A parameterless operation passes new object[0], so the request wrapper carries no
            // child elements.
            object[] results = Invoke("GetAllPeriodCodes", new object[0]);
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getAllCurrencyProviders", ResponseElementName="getAllCurrencyProvidersResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public NodeItem[] GetAllCurrencyProviders() {
            object[] results = Invoke("GetAllCurrencyProviders", new object[0]);
			return ((results[0] != null) ? ((NodeItem[])(results[0])) : (new NodeItem[0]));
        }

        /// <summary>
        /// The wire element name is spelled getAutoCompleteURIs with upper-case URIs, while the
        /// Invoke name and the C# method use Uris, so the two spellings must each be kept as
        /// written.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getAutoCompleteURIs", ResponseElementName="getAutoCompleteURIsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetAutoCompleteUris(string criteria) {
            object[] results = Invoke("GetAutoCompleteUris", new object[] {
                        criteria});
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getAllCategoryDetails", ResponseElementName="getAllCategoryDetailsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public NodeItem[] GetAllCategoryDetails() {
            object[] results = Invoke("GetAllCategoryDetails", new object[0]);
			return ((results[0] != null) ? ((NodeItem[])(results[0])) : (new NodeItem[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getAllCategories", ResponseElementName="getAllCategoriesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetAllCategories() {
            object[] results = Invoke("GetAllCategories", new object[0]);
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        /// <summary>
        /// Tagged with the NonExecutable flag declared at the top of the class, and hidden from
        /// IntelliSense by EditorBrowsable(Never). The call itself still goes through Invoke like
        /// every other method.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getTimeZoneIds", ResponseElementName="getTimeZoneIdsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [GdmWebMethod(NonExecutable)]
        [return: XmlElement("return")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetTimeZoneIds() {
            object[] results = Invoke("GetTimeZoneIds", new object[0]);
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getRolloverExpiryDates", ResponseElementName="getRolloverExpiryDatesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public ViewPropertyTable GetRolloverExpiryDates([XmlElement] string[] calendarUris, string rangeUri) {
            // Sends calendarUris as repeated elements together with one rangeUri. A null result
            // passes through as null.
            object[] results = Invoke("GetRolloverExpiryDates", new object[] {
                        calendarUris,
                        rangeUri});
			return ((ViewPropertyTable)(results[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getIndexes", ResponseElementName="getIndexesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public DateTime[] GetIndexes(string rangeUri) {
            // Returns DateTime values for the range, with an empty array in place of null.
            object[] results = Invoke("GetIndexes", new object[] {
                        rangeUri});
			return ((results[0] != null) ? ((DateTime[])(results[0])) : (new DateTime[0]));
        }

        /// <summary>
        /// Same range as GetIndexes but returns strings, with an extra tz argument sent as given.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getIndexesAsStrings", ResponseElementName="getIndexesAsStringsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetIndexesAsStrings(string rangeUri, string tz) {
            object[] results = Invoke("GetIndexesAsStrings", new object[] {
                        rangeUri,
                        tz});
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getAllDataAccesses", ResponseElementName="getAllDataAccessesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public AccessType[] GetAllDataAccesses() {
            object[] results = Invoke("GetAllDataAccesses", new object[0]);
			return ((results[0] != null) ? ((AccessType[])(results[0])) : (new AccessType[0]));
        }

        /// <summary>
        /// Takes no arguments and returns NodeItem objects, whereas GetResources below filters by
        /// an integer data class and returns strings. IDataCompositeService declares a GetResources
        /// with the same signature.
        /// </summary>
        [SoapDocumentMethod("", RequestElementName="getAllResources", ResponseElementName="getAllResourcesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public NodeItem[] GetAllResources() {
            object[] results = Invoke("GetAllResources", new object[0]);
			return ((results[0] != null) ? ((NodeItem[])(results[0])) : (new NodeItem[0]));
        }

        [SoapDocumentMethod("", RequestElementName="getResources", ResponseElementName="getResourcesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetResources(int dataClass) {
            object[] results = Invoke("GetResources", new object[] {
                        dataClass});
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

        /// <summary>
        /// Hidden from IntelliSense but still public. It sends dataclass, resource and the sources
        /// list and discards whatever Invoke returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SoapDocumentMethod("", RequestElementName="deleteNormeZasForResource", ResponseElementName="deleteNormeZasForResourceResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void DeleteNormeZasForResource(int dataclass, string resource, [XmlElement] string[] sources) {
            Invoke("DeleteNormeZasForResource", new object[] {
                        dataclass,
                        resource,
                        sources});
        }

        /// <summary>
        /// Also hidden from IntelliSense. page and pageSize are passed through unchanged, so paging
        /// is decided entirely by the remote side.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SoapDocumentMethod("", RequestElementName="getSources", ResponseElementName="getSourcesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string[] GetSources(int dataclass, string resource, string sourceCriteria, int page, int pageSize) {
            // All five parameters are placed in the argument array, in declaration order.
            object[] results = Invoke("GetSources", new object[] {
                        dataclass,
                        resource,
                        sourceCriteria,
                        page,
                        pageSize});
			// An empty page arrives as null and is turned into a zero-length array here.
			return ((results[0] != null) ? ((string[])(results[0])) : (new string[0]));
        }

		/// <summary>
		/// The only constructor, so every instance is built from an existing ServiceAPI that is
		/// handed to the base constructor.
		/// </summary>
		public ViewCompositeService2(ServiceAPI service) : base (service) { }
    }
}

#pragma warning restore 1591
