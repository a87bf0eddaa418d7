/*
 * A client proxy for a view-actions SOAP service, exposing each remote operation as a blocking
 * method plus an Async twin that runs it on the thread pool. Most blocking methods forward to
 * CompositeService, a helper that is created on first use and cached in _CompositeAPI. Which
 * helper class is built depends on Is5X when that first use happens. The remaining methods call
 * the inherited Invoke directly, relying on their SoapDocumentMethod attributes for the request
 * and response element names. ResetCompositeAPI disposes and clears the cached helper, so the next
 * forwarded call builds a fresh one.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using System;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Threading.Tasks;

namespace ObteTo.Gdm.API
{
	///<summary>
	///Composite Service for View Actions.
	///</summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	
	public class ViewActionsService : ServiceAPI, IViewCompositeService, ICompositeService
	{
		/// <summary>
		/// Only the ServerUri constructor uses this path; the string and parameterless constructors
		/// set Url directly and ignore it.
		/// </summary>
		protected const string CONTEXT_PATH = "gdm-ws/GdmViewActionsService";

		/// <summary>
		/// Cache behind CompositeAPI. It is null before the first forwarded call and after
		/// ResetCompositeAPI, and HasCompositeAPI reports whether it is set.
		/// </summary>
		private ServiceAPI _CompositeAPI;

		/// <summary>
		/// Every Async method below follows one pattern: Task.Run queues the blocking twin on a
		/// thread pool thread and returns at once. The task completes when the remote call returns,
		/// and any exception thrown by the call is stored on the task. Callers must await or
		/// observe the task to see failures.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> SearchUrisAsync(SearchCriteria criteria, int page, int pageSize)
		{
			// The lambda captures the criteria reference rather than a snapshot. If the caller
			// changes the object before the queued work starts, the changed state is what gets
			// sent.
			return Task.Run(() => SearchUris(criteria, page, pageSize));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<Group[]> GetSharedGroupsAsync(string userName)
		{
			return Task.Run(() => GetSharedGroups(userName));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetTemplatePropertiesTableAsJsonAsync(int templateId, string[] propertyNames)
		{
			return Task.Run(() => GetTemplatePropertiesTableAsJson(templateId, propertyNames));
		}
		/// <summary>
		/// Same operation as the JSON variant above, but the caller receives a typed
		/// ViewPropertyTable instead of a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ViewPropertyTable> GetTemplatePropertiesTableAsync(int templateId, string[] propertyNames)
		{
			return Task.Run(() => GetTemplatePropertiesTable(templateId, propertyNames));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<SearchResult> SearchAsync(SearchCriteria criteria, int page, int pageSize)
		{
			return Task.Run(() => Search(criteria, page, pageSize));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> SearchAsJsonAsync(SearchCriteria criteria, int page, int pageSize)
		{
			return Task.Run(() => SearchAsJson(criteria, page, pageSize));
		}
		/// <summary>
		/// The blocking twin returns void, so this returns a plain Task. Completion only signals
		/// that the call finished or failed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task UpdateBulkModelsAsync(string[] uris, NodeItem[] values)
		{
			return Task.Run(() => UpdateBulkModels(uris, values));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NodeItem[]> GetMatrixStatusesForModelIdsAsync(int[] modelIds, string onDate)
		{
			return Task.Run(() => GetMatrixStatusesForModelIds(modelIds, onDate));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetProcessLogForMatrixDateAsync(int modelId, string onDate)
		{
			return Task.Run(() => GetProcessLogForMatrixDate(modelId, onDate));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NodeItem[]> GetCurveStatusesForModelIdsAsync(int[] modelIds, string onDate)
		{
			return Task.Run(() => GetCurveStatusesForModelIds(modelIds, onDate));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetProcessLogForCurveDateAsync(int modelId, string onDate)
		{
			return Task.Run(() => GetProcessLogForCurveDate(modelId, onDate));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NormeZa[]> GetLastNValuesAsync(string[] uris, string rangeUri, int numOfValues)
		{
			return Task.Run(() => GetLastNValues(uris, rangeUri, numOfValues));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAbsoluteOrRelativePeriodCodesAsync(DateTime onDate, string rolloverCode, string[] periodCodes)
		{
			return Task.Run(() => GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAbsoluteOrRelativePeriodCodesForOnDatesAsync(DateTime[] onDates, string[] rolloverCodes, string[] periodCodes)
		{
			return Task.Run(() => GetAbsoluteOrRelativePeriodCodesForOnDates(onDates, rolloverCodes, periodCodes));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DateTime[]> GetExpiryDatesAsync(DateTime onDate, string rolloverCode, string[] periodCodes)
		{
			return Task.Run(() => GetExpiryDates(onDate, rolloverCode, periodCodes));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DateTime[]> GetExpiryDatesForOnDatesAsync(DateTime[] onDates, string[] rolloverCodes, string[] periodCodes)
		{
			return Task.Run(() => GetExpiryDatesForOnDates(onDates, rolloverCodes, periodCodes));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<PropertyItem[]> GetCalendarPropertiesAsync(string uri)
		{
			return Task.Run(() => GetCalendarProperties(uri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAllPeriodCodesAsync()
		{
			return Task.Run(() => GetAllPeriodCodes());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NodeItem[]> GetAllCurrencyProvidersAsync()
		{
			return Task.Run(() => GetAllCurrencyProviders());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAutoCompleteUrisAsync(string criteria)
		{
			return Task.Run(() => GetAutoCompleteUris(criteria));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NodeItem[]> GetAllCategoryDetailsAsync()
		{
			return Task.Run(() => GetAllCategoryDetails());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetAllCategoriesAsync()
		{
			return Task.Run(() => GetAllCategories());
		}

		/// <summary>
		/// Hidden from editor completion, like its blocking twin, but still public and callable.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Task<string[]> GetTimeZoneIdsAsync()
		{
			return Task.Run(() => GetTimeZoneIds());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<ViewPropertyTable> GetRolloverExpiryDatesAsync(string[] calendarUris, string rangeUri)
		{
			return Task.Run(() => GetRolloverExpiryDates(calendarUris, rangeUri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<DateTime[]> GetIndexesAsync(string rangeUri)
		{
			return Task.Run(() => GetIndexes(rangeUri));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetIndexesAsStringsAsync(string rangeUri, string tz)
		{
			return Task.Run(() => GetIndexesAsStrings(rangeUri, tz));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<AccessType[]> GetAllDataAccessesAsync()
		{
			return Task.Run(() => GetAllDataAccesses());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<NodeItem[]> GetAllResourcesAsync()
		{
			return Task.Run(() => GetAllResources());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetResourcesAsync(int dataClass)
		{
			return Task.Run(() => GetResources(dataClass));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task DeleteNormeZasForResourceAsync(int dataclass, string resource, string[] sources)
		{
			return Task.Run(() => DeleteNormeZasForResource(dataclass, resource, sources));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string[]> GetSourcesAsync(int dataclass, string resource, string sourceCriteria, int page, int pageSize)
		{
			return Task.Run(() => GetSources(dataclass, resource, sourceCriteria, page, pageSize));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Task<string> GetRangeForResourceAsync(int dataclass, string resource, string source)
		{
			return Task.Run(() => GetRangeForResource(dataclass, resource, source));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Task DeleteNormeZaForResourceAsync(int dataclass, string resource, string source)
		{
			return Task.Run(() => DeleteNormeZaForResource(dataclass, resource, source));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Task<ObteTo.DataLibrary.NormeZa> GetNormeZaForResourceAsync(int dataclass, string resource, string source, string rangeUri)
		{
			return Task.Run(() => GetNormeZaForResource(dataclass, resource, source, rangeUri));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Task DeleteResourceAsync(int dataClass, string resourceName)
		{
			return Task.Run(() => DeleteResource(dataClass, resourceName));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task CreateResourceAsync(int dataClass, string resourceName)
		{
			return Task.Run(() => CreateResource(dataClass, resourceName));
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<string> GetLicenseAgreementAsync()
		{
			return Task.Run(() => GetLicenseAgreement());
		}

		/// <summary>
		/// The blocking twin is declared OneWay, so this task can finish before the server has
		/// processed the request. No server-side error is reported through it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task UpdateUserLicenseAgreementAsync()
		{
			return Task.Run(() => UpdateUserLicenseAgreement());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task ResetUsersLicenseAgreementAsync()
		{
			return Task.Run(() => ResetUsersLicenseAgreement());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task<int> GetLogonOptionsAsync()
		{
			return Task.Run(() => GetLogonOptions());
		}

		/// <summary>
		/// OneWay as well, so completion does not confirm that the server performed the logoff.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task LogoffUserAsync()
		{
			return Task.Run(() => LogoffUser());
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Task LoginUserAsync()
		{
			return Task.Run(() => LoginUser());
		}

		/// <summary>
		/// Forwards to the cached composite helper. The first call of any forwarded method on this
		/// instance triggers creation of that helper inside CompositeAPI.
		/// </summary>
		[SoapDocumentMethod()]
		public string[] SearchUris(SearchCriteria criteria, int page, int pageSize)
		{
			return CompositeService.SearchUris(criteria, page, pageSize);
		}

		[SoapDocumentMethod()]
		public Group[] GetSharedGroups(string userName)
		{
			return CompositeService.GetSharedGroups(userName);
		}

		[SoapDocumentMethod()]
		public string GetTemplatePropertiesTableAsJson(int templateId, string[] propertyNames)
		{
			return CompositeService.GetTemplatePropertiesTableAsJson(templateId, propertyNames);
		}

		[SoapDocumentMethod()]
		public ViewPropertyTable GetTemplatePropertiesTable(int templateId, string[] propertyNames)
		{
			return CompositeService.GetTemplatePropertiesTable(templateId, propertyNames);
		}

		/// <summary>
		/// Unlike the forwarded methods, this one goes straight through the inherited Invoke. The
		/// attribute gives the request and response element names and their namespace, and the
		/// return attribute names the reply element that holds the result.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "search",
			ResponseElementName = "searchResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public SearchResult Search(SearchCriteria criteria, int page, int pageSize)
		{
			// Arguments go in parameter order as an object array. Reordering the entries would
			// pair values with the wrong message parts.
			object[] results = Invoke("Search", new Object[]
				{
					criteria,
					page,
					pageSize
				});
			// The reply values come back as an object array with the return value at index 0. A
			// value of any other type throws InvalidCastException here, and a null result is
			// returned as null.
			return (SearchResult)results[0];
		}

		[SoapDocumentMethod("",
			RequestElementName = "searchAsJson",
			ResponseElementName = "searchAsJsonResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string SearchAsJson(SearchCriteria criteria, int page, int pageSize)
		{
			// Same call shape as Search, but the result is asked for as a string, so the caller
			// receives text instead of a SearchResult.
			object[] results = Invoke("SearchAsJson", new Object[]
				{
					criteria,
					page,
					pageSize
				});
			return (string)results[0];
		}

		/// <summary>
		/// Returns nothing. Any failure surfaces only as an exception from the composite helper.
		/// </summary>
		[SoapDocumentMethod()]
		public void UpdateBulkModels(string[] uris, NodeItem[] values)
		{
			CompositeService.UpdateBulkModels(uris, values);
		}

		[SoapDocumentMethod()]
		public NodeItem[] GetMatrixStatusesForModelIds(int[] modelIds, string onDate)
		{
			return CompositeService.GetMatrixStatusesForModelIds(modelIds, onDate);
		}

		/// <summary>
		/// Uses a direct Invoke, while the matching status method above goes through the composite
		/// helper. Both paths share this proxy's Url.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "getProcessLogForMatrixDate",
			ResponseElementName = "getProcessLogForMatrixDateResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetProcessLogForMatrixDate(int modelId, string onDate)
		{
			// modelId is boxed into the argument array. onDate is sent as the caller's string with
			// no parsing or date check here.
			object[] results = Invoke("GetProcessLogForMatrixDate", new Object[]
				{
					modelId,
					onDate
				});
			return (string)results[0];
		}

		/// <summary>
		/// The curve counterpart of GetMatrixStatusesForModelIds, forwarded the same way.
		/// </summary>
		[SoapDocumentMethod()]
		public NodeItem[] GetCurveStatusesForModelIds(int[] modelIds, string onDate)
		{
			return CompositeService.GetCurveStatusesForModelIds(modelIds, onDate);
		}

		/// <summary>
		/// The curve counterpart of GetProcessLogForMatrixDate: a direct Invoke with its own
		/// request and response element names.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "getProcessLogForCurveDate",
			ResponseElementName = "getProcessLogForCurveDateResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetProcessLogForCurveDate(int modelId, string onDate)
		{
			object[] results = Invoke("GetProcessLogForCurveDate", new Object[]
				{
					modelId,
					onDate
				});
			return (string)results[0];
		}

		/// <summary>
		/// All three arguments are passed through untouched. Any limit on numOfValues, such as zero
		/// or negative counts, is left to the composite helper.
		/// </summary>
		[SoapDocumentMethod()]
		public NormeZa[] GetLastNValues(string[] uris, string rangeUri, int numOfValues)
		{
			return CompositeService.GetLastNValues(uris, rangeUri, numOfValues);
		}

		[SoapDocumentMethod()]
		public string[] GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, string[] periodCodes)
		{
			return CompositeService.GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes);
		}

		/// <summary>
		/// Plural form of the method above. The three arrays are passed unchanged, and how their
		/// entries relate or what happens with unequal lengths is decided by the helper.
		/// </summary>
		[SoapDocumentMethod()]
		public string[] GetAbsoluteOrRelativePeriodCodesForOnDates(DateTime[] onDates, string[] rolloverCodes, string[] periodCodes)
		{
			return CompositeService.GetAbsoluteOrRelativePeriodCodesForOnDates(onDates, rolloverCodes, periodCodes);
		}

		[SoapDocumentMethod()]
		public DateTime[] GetExpiryDates(DateTime onDate, string rolloverCode, string[] periodCodes)
		{
			return CompositeService.GetExpiryDates(onDate, rolloverCode, periodCodes);
		}

		/// <summary>
		/// Plural form of GetExpiryDates, with the same pass-through of all three arrays.
		/// </summary>
		[SoapDocumentMethod()]
		public DateTime[] GetExpiryDatesForOnDates(DateTime[] onDates, string[] rolloverCodes, string[] periodCodes)
		{
			return CompositeService.GetExpiryDatesForOnDates(onDates, rolloverCodes, periodCodes);
		}

		[SoapDocumentMethod()]
		public PropertyItem[] GetCalendarProperties(string uri)
		{
			return CompositeService.GetCalendarProperties(uri);
		}

		[SoapDocumentMethod()]
		public string[] GetAllPeriodCodes()
		{
			return CompositeService.GetAllPeriodCodes();
		}

		[SoapDocumentMethod()]
		public NodeItem[] GetAllCurrencyProviders()
		{
			return CompositeService.GetAllCurrencyProviders();
		}

		[SoapDocumentMethod()]
		public string[] GetAutoCompleteUris(string criteria)
		{
			return CompositeService.GetAutoCompleteUris(criteria);
		}

		[SoapDocumentMethod()]
		public NodeItem[] GetAllCategoryDetails()
		{
			return CompositeService.GetAllCategoryDetails();
		}

		[SoapDocumentMethod()]
		public string[] GetAllCategories()
		{
			return CompositeService.GetAllCategories();
		}

		/// <summary>
		/// Hidden from editor completion but forwarded like the other lookups.
		/// </summary>
		[SoapDocumentMethod()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetTimeZoneIds()
		{
			return CompositeService.GetTimeZoneIds();
		}

		[SoapDocumentMethod()]
		public ViewPropertyTable GetRolloverExpiryDates(string[] calendarUris, string rangeUri)
		{
			return CompositeService.GetRolloverExpiryDates(calendarUris, rangeUri);
		}

		[SoapDocumentMethod()]
		public DateTime[] GetIndexes(string rangeUri)
		{
			return CompositeService.GetIndexes(rangeUri);
		}

		/// <summary>
		/// tz is passed as given. Its format and any conversion of the index dates into strings are
		/// handled by the composite helper.
		/// </summary>
		[SoapDocumentMethod()]
		public string[] GetIndexesAsStrings(string rangeUri, string tz)
		{
			return CompositeService.GetIndexesAsStrings(rangeUri, tz);
		}

		[SoapDocumentMethod()]
		public AccessType[] GetAllDataAccesses()
		{
			return CompositeService.GetAllDataAccesses();
		}

		[SoapDocumentMethod()]
		public NodeItem[] GetAllResources()
		{
			return CompositeService.GetAllResources();
		}

		[SoapDocumentMethod()]
		public string[] GetResources(int dataClass)
		{
			return CompositeService.GetResources(dataClass);
		}

		/// <summary>
		/// Plural delete taking a list of sources. The single-source delete further down skips the
		/// helper and uses Invoke directly.
		/// </summary>
		[SoapDocumentMethod()]
		public void DeleteNormeZasForResource(int dataclass, string resource, string[] sources)
		{
			CompositeService.DeleteNormeZasForResource(dataclass, resource, sources);
		}

		/// <summary>
		/// Paging values are forwarded as given. No bounds check on page or pageSize happens in
		/// this class.
		/// </summary>
		[SoapDocumentMethod()]
		public string[] GetSources(int dataclass, string resource, string sourceCriteria, int page, int pageSize)
		{
			return CompositeService.GetSources(dataclass, resource, sourceCriteria, page, pageSize);
		}

		/// <summary>
		/// Direct Invoke, hidden from editor completion. The reply string is taken from index 0 of
		/// the result array.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "getRangeForResource",
			ResponseElementName = "getRangeForResourceResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetRangeForResource(int dataclass, string resource, string source)
		{
			object[] results = Invoke("GetRangeForResource", new Object[]
				{
					dataclass,
					resource,
					source
				});
			return (string)results[0];
		}

		/// <summary>
		/// The result array from Invoke is ignored. Because this operation is not OneWay, the call
		/// still waits for the reply, so server faults surface as exceptions.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "deleteNormeZaForResource",
			ResponseElementName = "deleteNormeZaForResourceResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void DeleteNormeZaForResource(int dataclass, string resource, string source)
		{
			Invoke("DeleteNormeZaForResource", new Object[]
				{
					dataclass,
					resource,
					source
				});
		}

		/// <summary>
		/// The return type is written fully qualified, so it binds to the ObteTo.DataLibrary type
		/// no matter what other imported namespace also defines that name.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "getNormeZaForResource",
			ResponseElementName = "getNormeZaForResourceResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public ObteTo.DataLibrary.NormeZa GetNormeZaForResource(int dataclass, string resource, string source, string rangeUri)
		{
			object[] results = Invoke("GetNormeZaForResource", new Object[]
				{
					dataclass,
					resource,
					source,
					rangeUri
				});
			return (ObteTo.DataLibrary.NormeZa)results[0];
		}

		/// <summary>
		/// Direct Invoke with no result. Like the single-source delete, it waits for the reply and
		/// is not OneWay.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "deleteResource",
			ResponseElementName = "deleteResourceResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void DeleteResource(int dataClass, string resourceName)
		{
			Invoke("DeleteResource", new Object[]
				{
					dataClass,
					resourceName
				});
		}

		/// <summary>
		/// Counterpart of DeleteResource with the same argument shape; it stays visible in editor
		/// completion.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "createResource",
			ResponseElementName = "createResourceResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		public void CreateResource(int dataClass, string resourceName)
		{
			Invoke("CreateResource", new Object[]
				{
					dataClass,
					resourceName
				});
		}

		[SoapDocumentMethod("",
			RequestElementName = "getLicenseAgreement",
			ResponseElementName = "getLicenseAgreementResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public string GetLicenseAgreement()
		{
			// An empty argument array is needed for a parameterless operation. The string reply
			// still sits at index 0.
			object[] results = Invoke("GetLicenseAgreement", new Object[0]);
			return (string)results[0];
		}

		/// <summary>
		/// OneWay means the client does not wait for the server to finish, so no reply is read and
		/// ResponseElementName plays no part in the call.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "updateUserLicenseAgreement",
			ResponseElementName = "updateUserLicenseAgreementResponse",
			OneWay = true,
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		public void UpdateUserLicenseAgreement()
		{
			Invoke("UpdateUserLicenseAgreement", new Object[0]);
		}

		/// <summary>
		/// Also OneWay: it returns once the request is sent, with no confirmation that the reset
		/// happened.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "resetUsersLicenseAgreement",
			ResponseElementName = "resetUsersLicenseAgreementResponse",
			OneWay = true,
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		public void ResetUsersLicenseAgreement()
		{
			Invoke("ResetUsersLicenseAgreement", new Object[0]);
		}

		[SoapDocumentMethod("",
			RequestElementName = "getLogonOptions",
			ResponseElementName = "getLogonOptionsResponse",
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		[return: System.Xml.Serialization.XmlElementAttribute("return")]
		public int GetLogonOptions()
		{
			// Unboxing to int succeeds only if the reply value is a boxed int. Any other type, or
			// null, throws here.
			object[] results = Invoke("GetLogonOptions", new Object[0]);
			return (int)results[0];
		}

		/// <summary>
		/// OneWay, so the client sends the logoff request without waiting for the server to
		/// complete it.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "logoffUser",
			ResponseElementName = "logoffUserResponse",
			OneWay = true,
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		public void LogoffUser()
		{
			Invoke("LogoffUser", new Object[0]);
		}

		/// <summary>
		/// OneWay like LogoffUser. Any effect on session state happens on the server and is not
		/// confirmed here.
		/// </summary>
		[SoapDocumentMethod("",
			RequestElementName = "loginUser",
			ResponseElementName = "loginUserResponse",
			OneWay = true,
			RequestNamespace = "http://www.service-ns.example", ResponseNamespace = "http://www.service-ns.example")]
		public void LoginUser()
		{
			Invoke("LoginUser", new Object[0]);
		}
		/// <summary>
		/// Hides the base member with new and casts the cached helper to the view interface. Each
		/// access goes through CompositeAPI, so the first access creates the helper. If the helper
		/// does not implement IViewCompositeService, the cast throws.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal new IViewCompositeService CompositeService { get { return (IViewCompositeService)CompositeAPI; } }

		/// <summary>
		/// Lazy getter: it returns the cached helper when present, and otherwise builds one and
		/// stores it before returning.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override global::ObteTo.Gdm.API.ServiceAPI CompositeAPI
		{
			get
			{
				if (_CompositeAPI != null)
					return _CompositeAPI;
				// Is5X is read only when the cache is empty. A later change in that value has no
				// effect until ResetCompositeAPI clears the cache. Both helper classes are given
				// this proxy instance.
				if (Is5X)
					_CompositeAPI = new ViewCompositeService2(this);
				else
					_CompositeAPI = new ViewCompositeService1(this);
				return _CompositeAPI;
			}
		}

		/// <summary>
		/// Lets callers check for a helper without the side effect of creating one, which reading
		/// CompositeAPI would cause.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool HasCompositeAPI
		{
			get
			{
				return _CompositeAPI != null;
			}
		}
		

		/// <summary>
		/// Disposes the cached helper and clears the field, so the next forwarded call rebuilds it
		/// and re-reads Is5X. When nothing is cached, it returns without doing anything.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void ResetCompositeAPI()
		{
			if (_CompositeAPI == null)
				return;
			_CompositeAPI.Dispose();
			_CompositeAPI = null;
		}

		/// <summary>
		/// The default endpoint is a fixed local address. CONTEXT_PATH is not consulted here.
		/// </summary>
		public ViewActionsService() 
		{
			this.Url = "http://localhost:80/gdm-ws/GdmViewActionsService";
		}

		/// <summary>
		/// serverUrl becomes the full endpoint as given, with no context path appended.
		/// </summary>
		public ViewActionsService(string serverUrl)
		{
			this.Url = serverUrl;
		}
		
		/// <summary>
		/// Passes the server URI and CONTEXT_PATH to the base constructor, which handles building
		/// the endpoint from them.
		/// </summary>
		public ViewActionsService(ServerUri serverUri) : base (serverUri, CONTEXT_PATH)
		{
		}

		/// <summary>
		/// Same as the ServerUri constructor, but the caller supplies the service path in place of
		/// CONTEXT_PATH.
		/// </summary>
		public ViewActionsService(ServerUri serverUri, string service) : base(serverUri, service)
		{
		}
	}
}
