/*
 * Exposes a set of remote SOAP operations as C# methods, each of which forwards to the inherited
 * Invoke. Each method packs its parameters into an object array in declaration order, passes its
 * own method name, and casts the first element of the reply to its declared return type. The
 * SoapDocumentMethod, XmlArray and XmlArrayItem attributes set the request and response element
 * names and the namespace for each message. Array-returning methods replace a null reply with an
 * empty array, the string and ViewPropertyTable methods pass null through, and the void methods
 * discard the reply. The class declares no fields, and its one constant only tags a single method.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API {
    /// <remarks/>
    internal class ViewCompositeService1 : ServiceAPI, IViewCompositeService, ICompositeService {
        // A method flag the Base API's GdmWebMethodFlags does not list yet; the next free bit.
        const GdmWebMethodFlags DisableGzipAndImageGeneration = (GdmWebMethodFlags)2;

        
        /// <summary>
        /// Passes the given ServiceAPI straight to the base constructor and does no setup of its
        /// own, so this proxy has no state beyond what the base holds.
        /// </summary>
        public ViewCompositeService1(ServiceAPI service) : base(service) {
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="searchUris", ResponseElementName="searchUrisResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] SearchUris(SearchCriteria criteria, int page, int pageSize) {
            // The cast runs before ??, so a null first element stays null and is then replaced.
            // For example, SearchUris(c, 2, 50) sends {c, 2, 50}, and if the reply holds no array
            // it returns a string[] of length 0, so callers can loop over it without a null check.
            // A reply element of another non-null type would throw InvalidCastException at the
            // cast.
            return ((string[])(Invoke("SearchUris", new object[] {
                        criteria,
                        page,
                        pageSize})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getSharedGroups", ResponseElementName="getSharedGroupsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public Group[] GetSharedGroups(string userName) {
            // Sends the single userName argument and reads the Group[] from element 0. An absent
            // reply becomes new Group[0], not null.
            return ((Group[])(Invoke("GetSharedGroups", new object[] {
                        userName})[0])) ?? new Group[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getTemplatePropertiesTableAsJson", ResponseElementName="getTemplatePropertiesTableAsJsonResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlElement("return")]
        public string GetTemplatePropertiesTableAsJson(int templateId, [XmlArrayItem("JavaLangstring")] string[] propertyNames) {
            // Unlike the array methods, there is no ?? fallback here. If the reply's first element
            // is null, the caller receives null, so check it before parsing the returned JSON
            // text.
            return ((string)(Invoke("GetTemplatePropertiesTableAsJson", new object[] {
                        templateId,
                        propertyNames})[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getTemplatePropertiesTable", ResponseElementName="getTemplatePropertiesTableResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlElement("return")]
        public ViewPropertyTable GetTemplatePropertiesTable(int templateId, [XmlArrayItem("JavaLangstring")] string[] propertyNames) {
            // Takes the same arguments as the JSON variant above but casts the reply to
            // ViewPropertyTable. A null reply also reaches the caller as null.
            return ((ViewPropertyTable)(Invoke("GetTemplatePropertiesTable", new object[] {
                        templateId,
                        propertyNames})[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="updateBulkModels", ResponseElementName="updateBulkModelsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        public void UpdateBulkModels([XmlArrayItem("JavaLangstring")] string[] uris, NodeItem[] values) {
            // This is a void call, so the object array returned by Invoke is ignored and success
            // shows only as the absence of an exception. The uris and values arrays go out as two
            // separate parameters, and this method does not compare their lengths.
            Invoke("UpdateBulkModels", new object[] {
                        uris,
                        values});
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getMatrixStatusesForModelIds", ResponseElementName="getMatrixStatusesForModelIdsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NodeItem[] GetMatrixStatusesForModelIds([XmlArrayItem("JavaLangint")] int[] modelIds, string onDate) {
            // Items of modelIds serialize under the JavaLangint element name from the parameter
            // attribute. onDate is sent as a plain string, with no parsing or format check here.
            return ((NodeItem[])(Invoke("GetMatrixStatusesForModelIds", new object[] {
                        modelIds,
                        onDate})[0])) ?? new NodeItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getCurveStatusesForModelIds", ResponseElementName="getCurveStatusesForModelIdsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NodeItem[] GetCurveStatusesForModelIds([XmlArrayItem("JavaLangint")] int[] modelIds, string onDate) {
            // Matches GetMatrixStatusesForModelIds argument for argument. Only the operation name
            // passed to Invoke and the SOAP element names differ.
            return ((NodeItem[])(Invoke("GetCurveStatusesForModelIds", new object[] {
                        modelIds,
                        onDate})[0])) ?? new NodeItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getLastNValues", ResponseElementName="getLastNValuesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NormeZa[] GetLastNValues([XmlArrayItem("JavaLangstring")] string[] uris, string rangeUri, int numOfValues) {
            // Sends uris, rangeUri and numOfValues in that order. numOfValues is not range-checked
            // here, so zero or negative values go out unchanged. A null reply yields an empty
            // NormeZa[].
            return ((NormeZa[])(Invoke("GetLastNValues", new object[] {
                        uris,
                        rangeUri,
                        numOfValues})[0])) ?? new NormeZa[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAbsoluteOrRelativePeriodCodes", ResponseElementName="getAbsoluteOrRelativePeriodCodesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, [XmlArrayItem("JavaLangstring")] string[] periodCodes) {
            // This is the single-date form: one onDate and one rolloverCode go with the whole
            // periodCodes array. The ForOnDates variant below takes arrays for both.
            return ((string[])(Invoke("GetAbsoluteOrRelativePeriodCodes", new object[] {
                        onDate,
                        rolloverCode,
                        periodCodes})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAbsoluteOrRelativePeriodCodesForOnDates", ResponseElementName="getAbsoluteOrRelativePeriodCodesForOnDatesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAbsoluteOrRelativePeriodCodesForOnDates([XmlArrayItem("JavaUtilDatedateTime")] DateTime[] onDates, [XmlArrayItem("JavaLangstring")] string[] rolloverCodes, [XmlArrayItem("JavaLangstring")] string[] periodCodes) {
            // All three arrays are passed as given. Their lengths are not compared and onDates[i]
            // is not paired with rolloverCodes[i] anywhere in this method.
            return ((string[])(Invoke("GetAbsoluteOrRelativePeriodCodesForOnDates", new object[] {
                        onDates,
                        rolloverCodes,
                        periodCodes})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getExpiryDates", ResponseElementName="getExpiryDatesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaUtilDatedateTime")]
        public DateTime[] GetExpiryDates(DateTime onDate, string rolloverCode, [XmlArrayItem("JavaLangstring")] string[] periodCodes) {
            // Takes the same arguments as GetAbsoluteOrRelativePeriodCodes but reads a DateTime[]
            // from the reply. Each item is named by the JavaUtilDatedateTime element in the return
            // attribute.
            return ((DateTime[])(Invoke("GetExpiryDates", new object[] {
                        onDate,
                        rolloverCode,
                        periodCodes})[0])) ?? new DateTime[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getExpiryDatesForOnDates", ResponseElementName="getExpiryDatesForOnDatesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaUtilDatedateTime")]
        public DateTime[] GetExpiryDatesForOnDates([XmlArrayItem("JavaUtilDatedateTime")] DateTime[] onDates, [XmlArrayItem("JavaLangstring")] string[] rolloverCodes, [XmlArrayItem("JavaLangstring")] string[] periodCodes) {
            // Array form of GetExpiryDates. It takes the same three parallel arrays as
            // GetAbsoluteOrRelativePeriodCodesForOnDates and likewise does no length check before
            // sending.
            return ((DateTime[])(Invoke("GetExpiryDatesForOnDates", new object[] {
                        onDates,
                        rolloverCodes,
                        periodCodes})[0])) ?? new DateTime[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getCalendarProperties", ResponseElementName="getCalendarPropertiesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public PropertyItem[] GetCalendarProperties(string uri) {
            // Looks up one calendar by uri. A missing reply becomes new PropertyItem[0].
            return ((PropertyItem[])(Invoke("GetCalendarProperties", new object[] {
                        uri})[0])) ?? new PropertyItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllPeriodCodes", ResponseElementName="getAllPeriodCodesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAllPeriodCodes() {
            // Parameterless operations pass an empty object[] as the argument list, which keeps
            // the same Invoke call shape as the methods that take parameters.
            return ((string[])(Invoke("GetAllPeriodCodes", new object[0])[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllCurrencyProviders", ResponseElementName="getAllCurrencyProvidersResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NodeItem[] GetAllCurrencyProviders() {
            // Returns the reply's NodeItem[] or an empty one. The same NodeItem type carries the
            // status replies above and is sent as input by UpdateBulkModels.
            return ((NodeItem[])(Invoke("GetAllCurrencyProviders", new object[0])[0])) ?? new NodeItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAutoCompleteURIs", ResponseElementName="getAutoCompleteURIsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAutoCompleteUris(string criteria) {
            // Sends criteria as a single string, not as a SearchCriteria as in SearchUris, and
            // reads the reply as a string array.
            return ((string[])(Invoke("GetAutoCompleteUris", new object[] {
                        criteria})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllCategoryDetails", ResponseElementName="getAllCategoryDetailsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NodeItem[] GetAllCategoryDetails() {
            // Takes no arguments and casts the reply's first element to NodeItem[], falling back
            // to an empty array.
            return ((NodeItem[])(Invoke("GetAllCategoryDetails", new object[0])[0])) ?? new NodeItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllCategories", ResponseElementName="getAllCategoriesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetAllCategories() {
            // Reads strings from the reply, unlike GetAllCategoryDetails above, which reads
            // NodeItem[].
            return ((string[])(Invoke("GetAllCategories", new object[0])[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [GdmWebMethod(DisableGzipAndImageGeneration)]
        [SoapDocumentMethod("", RequestElementName="getTimeZoneIds", ResponseElementName="getTimeZoneIdsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetTimeZoneIds() {
            // This is the only method tagged through GdmWebMethod, and its value comes from the
            // constant at the top of the class. EditorBrowsable Never keeps it out of IntelliSense
            // listings, but it can still be called.
            return ((string[])(Invoke("GetTimeZoneIds", new object[0])[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getRolloverExpiryDates", ResponseElementName="getRolloverExpiryDatesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlElement("return")]
        public ViewPropertyTable GetRolloverExpiryDates([XmlArrayItem("JavaLangstring")] string[] calendarUris, string rangeUri) {
            // Sends calendarUris and rangeUri together and casts the reply to ViewPropertyTable
            // with no null fallback, so a null reply reaches the caller unchanged.
            return ((ViewPropertyTable)(Invoke("GetRolloverExpiryDates", new object[] {
                        calendarUris,
                        rangeUri})[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getIndexes", ResponseElementName="getIndexesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaUtilDatedateTime")]
        public DateTime[] GetIndexes(string rangeUri) {
            // Returns DateTime values for rangeUri. GetIndexesAsStrings below returns a string
            // form and also takes a tz argument.
            return ((DateTime[])(Invoke("GetIndexes", new object[] {
                        rangeUri})[0])) ?? new DateTime[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getIndexesAsStrings", ResponseElementName="getIndexesAsStringsResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetIndexesAsStrings(string rangeUri, string tz) {
            // Forwards tz as a string without validating it. The returned strings are handed back
            // as they are, with no parsing into DateTime here.
            return ((string[])(Invoke("GetIndexesAsStrings", new object[] {
                        rangeUri,
                        tz})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllDataAccesses", ResponseElementName="getAllDataAccessesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public AccessType[] GetAllDataAccesses() {
            // Reads an AccessType[] from the reply and replaces null with an empty array.
            return ((AccessType[])(Invoke("GetAllDataAccesses", new object[0])[0])) ?? new AccessType[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getAllResources", ResponseElementName="getAllResourcesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        public NodeItem[] GetAllResources() {
            // Takes no arguments and returns the reply's NodeItem[], or an empty array when the
            // reply holds none.
            return ((NodeItem[])(Invoke("GetAllResources", new object[0])[0])) ?? new NodeItem[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getResources", ResponseElementName="getResourcesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        public string[] GetResources(int dataClass) {
            // Sends dataClass as an int with no range check. By contrast, GetAllResources above
            // takes no filter and returns NodeItem[] rather than strings.
            return ((string[])(Invoke("GetResources", new object[] {
                        dataClass})[0])) ?? new string[0];
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="deleteNormeZasForResource", ResponseElementName="deleteNormeZasForResourceResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeleteNormeZasForResource(int dataclass, string resource, [XmlArrayItem("JavaLangstring")] string[] sources) {
            // EditorBrowsable Never hides this method from IntelliSense. As a void call it
            // discards the result of Invoke, and the items of sources serialize under the
            // JavaLangstring element name.
            Invoke("DeleteNormeZasForResource", new object[] {
                        dataclass,
                        resource,
                        sources});
        }
        
        /// <remarks/>
        [SoapDocumentMethod("", RequestElementName="getSources", ResponseElementName="getSourcesResponse", RequestNamespace="http://services.example", ResponseNamespace="http://services.example")]
        [return: XmlArray("return")]
        [return: XmlArrayItem("JavaLangstring")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetSources(int dataclass, string resource, string sourceCriteria, int page, int pageSize) {
            // All five parameters go into the request array in declaration order. The SOAP
            // message therefore carries the paging values as well. An empty reply becomes an
            // empty array.
            return ((string[])(Invoke("GetSources", new object[] {
                        dataclass,
                        resource,
                        sourceCriteria,
                        page,
                        pageSize})[0])) ?? new string[0];
        }
    }
}
