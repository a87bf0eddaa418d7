/*
 * Turns typed calls into SOAP document-style requests for two groups of operations, one about data
 * content and one about data quality. Each public method packs its arguments, in parameter order,
 * into an object array and passes it with its own name as a string to the inherited Invoke. The
 * attributes set the request and response wrapper element names and namespace for each call. Array
 * results are read from the first slot of the object array that Invoke returns, and a null slot
 * becomes an empty array so callers can loop without null checks. Neither class keeps state of its
 * own; both are built from an existing ServiceAPI handed to the base constructor.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.Web;
	using System.Web.Services;
	using System.Web.Services.Protocols;

	using Microsoft.Web.Services3;
	using Microsoft.Web.Services3.Design;
	using Microsoft.Web.Services3.Messaging;

	using System.Xml.Serialization;

	using ObteTo.DataLibrary;

	
	using ObteTo.Gdm.Core;

	
	using ObteTo.Gdm.Base;
	

	
	/// <summary>
	/// Proxy for the content operations. Here both array results and array parameters carry
	/// XmlElement, so the XmlSerializer writes each item as its own sibling element with no wrapper
	/// element around the list. The second class in this namespace wraps its arrays with XmlArray
	/// instead, so the two classes produce different XML for the same array shape.
	/// </summary>
	internal class DataContentCompositeService2 : ServiceAPI, IDataContentCompositeService, ICompositeService
{
    /// <summary>
    /// The first attribute argument is the SOAP action and is left empty. The request and response
    /// elements use camel-case names, while the C# methods and the strings passed to Invoke use
    /// Pascal case.
    /// </summary>
    [SoapDocumentMethod("", RequestElementName="getAllDataOutputFileInfos", ResponseElementName="getAllDataOutputFileInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataOutputFileInfo[] GetAllDataOutputFileInfos()
    {
        // Invoke's result is cast to object[] and slot 0 is taken as the return value. That slot
        // must hold a DataOutputFileInfo array or null; any other type makes the cast throw
        // InvalidCastException. A null slot, for example when the response has no return elements,
        // gives a zero-length array.
        return ((DataOutputFileInfo[]) ((object[]) this.Invoke("GetAllDataOutputFileInfos", new object[0]))[0]) ?? new DataOutputFileInfo[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllDataOutputFiles", ResponseElementName="getAllDataOutputFilesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataOutputFile[] GetAllDataOutputFiles()
    {
        // The string literal names this same method, but the compiler does not check it. Renaming
        // the method leaves the string unchanged, so any rename must update both.
        return ((DataOutputFile[]) ((object[]) this.Invoke("GetAllDataOutputFiles", new object[0]))[0]) ?? new DataOutputFile[0];
    }

    [SoapDocumentMethod("", RequestElementName="getDataOutputFileForContentUri", ResponseElementName="getDataOutputFileForContentUriResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataOutputFile[] GetDataOutputFileForContentUri(string uri)
    {
        // The argument array always has one slot, even when uri is null, so the order of slots
        // still matches the parameter list.
        return ((DataOutputFile[]) ((object[]) this.Invoke("GetDataOutputFileForContentUri", new object[] { uri }))[0]) ?? new DataOutputFile[0];
    }

    /// <summary>
    /// A void operation, so the response has only a wrapper element and no return element.
    /// </summary>
    [SoapDocumentMethod("", RequestElementName="deleteDataOutputFiles", ResponseElementName="deleteDataOutputFilesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void DeleteDataOutputFiles([XmlElement] int[] ids)
    {
        // Invoke's result is ignored here. Any failure can reach the caller only as an exception
        // thrown from Invoke.
        base.Invoke("DeleteDataOutputFiles", new object[] { ids });
    }

    [SoapDocumentMethod("", RequestElementName="updateDataOutputFiles", ResponseElementName="updateDataOutputFilesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataOutputFile[] UpdateDataOutputFiles([XmlElement] DataOutputFile[] dataOutputFiles)
    {
        // The method returns the array carried back in the response, not the dataOutputFiles array
        // passed in. Callers should use the returned objects to see any values the response sets.
        return ((DataOutputFile[]) ((object[]) this.Invoke("UpdateDataOutputFiles", new object[] { dataOutputFiles }))[0]) ?? new DataOutputFile[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllDataSubscriptions", ResponseElementName="getAllDataSubscriptionsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSubscription[] GetAllDataSubscriptions()
    {
        // Same unwrap-and-default pattern as above, applied to subscriptions.
        return ((DataSubscription[]) ((object[]) this.Invoke("GetAllDataSubscriptions", new object[0]))[0]) ?? new DataSubscription[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataSubscriptions", ResponseElementName="updateDataSubscriptionsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSubscription[] UpdateDataSubscriptions([XmlElement] DataSubscription[] dataSubscriptions)
    {
        // The whole array goes as a single argument slot, so new object[] { dataSubscriptions }
        // has length 1 whatever the length of the array.
        return ((DataSubscription[]) ((object[]) this.Invoke("UpdateDataSubscriptions", new object[] { dataSubscriptions }))[0]) ?? new DataSubscription[0];
    }

    [SoapDocumentMethod("", RequestElementName="mapDataContentRelations", ResponseElementName="mapDataContentRelationsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void MapDataContentRelations([XmlElement] string[] relationURIs)
    {
        // The relation URIs go as repeated elements, and nothing comes back to the caller.
        base.Invoke("MapDataContentRelations", new object[] { relationURIs });
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataPackageInfos", ResponseElementName="getAllDataPackageInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataPackageInfo[] GetAllDataPackageInfos()
    {
        // Slot 0 is cast to DataPackageInfo[]; null becomes an empty array.
        return ((DataPackageInfo[]) ((object[]) this.Invoke("GetAllDataPackageInfos", new object[0]))[0]) ?? new DataPackageInfo[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllDataPackages", ResponseElementName="getAllDataPackagesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataPackage[] GetAllDataPackages()
    {
        // Same pattern for full package objects.
        return ((DataPackage[]) ((object[]) this.Invoke("GetAllDataPackages", new object[0]))[0]) ?? new DataPackage[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="searchDataLoads", ResponseElementName="searchDataLoadsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataLoad[] SearchDataLoads(DataLoadSearchCriteria criteria, int page, int pageSize)
    {
        // page and pageSize are boxed and passed unchanged after criteria, with no range check in
        // this method. A call with criteria c, page 2 and pageSize 50 sends the slots { c, 2, 50 }
        // in that order.
        return ((DataLoad[]) ((object[]) this.Invoke("SearchDataLoads", new object[] { criteria, page, pageSize }))[0]) ?? new DataLoad[0];
    }

    [SoapDocumentMethod("", RequestElementName="getDataLoadForFileNames", ResponseElementName="getDataLoadForFileNamesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataLoad GetDataLoadForFileNames([XmlElement] string[] fileNames)
    {
        // Unlike the other methods, this one returns a single object and has no ?? fallback. A
        // null slot 0 therefore reaches the caller as null, so callers must check for it.
        return ((DataLoad) ((object[]) this.Invoke("GetDataLoadForFileNames", new object[] { fileNames }))[0]);
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataContentSets", ResponseElementName="getAllDataContentSetsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentSet[] GetAllDataContentSets()
    {
        // Same pattern for content sets.
        return ((DataContentSet[]) ((object[]) this.Invoke("GetAllDataContentSets", new object[0]))[0]) ?? new DataContentSet[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataContentSets", ResponseElementName="updateDataContentSetsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentSet[] UpdateDataContentSets([XmlElement] DataContentSet[] sets)
    {
        // As with the other update methods, the result is read from the response and not from
        // sets.
        return ((DataContentSet[]) ((object[]) this.Invoke("UpdateDataContentSets", new object[] { sets }))[0]) ?? new DataContentSet[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="searchDataFiles", ResponseElementName="searchDataFilesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentFileInfo[] SearchDataFiles(ContentSearchCriteria criteria, int page, int pageSize)
    {
        // This search sends the same criteria, page and pageSize slot layout as SearchDataLoads,
        // using a different criteria type.
        return ((DataContentFileInfo[]) ((object[]) this.Invoke("SearchDataFiles", new object[] { criteria, page, pageSize }))[0]) ?? new DataContentFileInfo[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataContentFileInfos", ResponseElementName="getAllDataContentFileInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentFileInfo[] GetAllDataContentFileInfos()
    {
        // Returns the info form of content files; a null slot becomes an empty array.
        return ((DataContentFileInfo[]) ((object[]) this.Invoke("GetAllDataContentFileInfos", new object[0]))[0]) ?? new DataContentFileInfo[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="updateDataContentFiles", ResponseElementName="updateDataContentFilesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentFile[] UpdateDataContentFiles([XmlElement] DataContentFile[] files)
    {
        // The files parameter is unwrapped by XmlElement, so each DataContentFile becomes a
        // sibling element named after the parameter.
        return ((DataContentFile[]) ((object[]) this.Invoke("UpdateDataContentFiles", new object[] { files }))[0]) ?? new DataContentFile[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="updateDataContentFileInfos", ResponseElementName="updateDataContentFileInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentFileInfo[] UpdateDataContentFileInfos([XmlElement] DataContentFileInfo[] files)
    {
        // Uses the same parameter name, files, as the method above, but a different element type
        // and request element name.
        return ((DataContentFileInfo[]) ((object[]) this.Invoke("UpdateDataContentFileInfos", new object[] { files }))[0]) ?? new DataContentFileInfo[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataContentInfos", ResponseElementName="getAllDataContentInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContentInfo[] GetAllDataContentInfos()
    {
        // Same pattern for content infos.
        return ((DataContentInfo[]) ((object[]) this.Invoke("GetAllDataContentInfos", new object[0]))[0]) ?? new DataContentInfo[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataContents", ResponseElementName="updateDataContentsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContent[] UpdateDataContents([XmlElement] DataContent[] contents)
    {
        // Same pattern for content updates.
        return ((DataContent[]) ((object[]) this.Invoke("UpdateDataContents", new object[] { contents }))[0]) ?? new DataContent[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="updateDataContacts", ResponseElementName="updateDataContactsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataContact[] UpdateDataContacts([XmlElement] DataContact[] contacts)
    {
        // Same pattern for contacts.
        return ((DataContact[]) ((object[]) this.Invoke("UpdateDataContacts", new object[] { contacts }))[0]) ?? new DataContact[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getDataLicenseUsers", ResponseElementName="getDataLicenseUsersResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public User[] GetDataLicenseUsers(int licenseId)
    {
        // licenseId is boxed into the single slot, and the users for that id come back as a User
        // array, or an empty array if slot 0 is null.
        return ((User[]) ((object[]) this.Invoke("GetDataLicenseUsers", new object[] { licenseId }))[0]) ?? new User[0];
    }

    [SoapDocumentMethod("", RequestElementName="removeDataLicenseUsers", ResponseElementName="removeDataLicenseUsersResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void RemoveDataLicenseUsers(int licenseId, [XmlElement] int[] userIds)
    {
        // The slot order is licenseId first and then the userIds array, matching the parameter
        // order. Only the array parameter carries XmlElement.
        base.Invoke("RemoveDataLicenseUsers", new object[] { licenseId, userIds });
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataSuppliers", ResponseElementName="getAllDataSuppliersResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSupplier[] GetAllDataSuppliers()
    {
        // Same pattern for suppliers.
        return ((DataSupplier[]) ((object[]) this.Invoke("GetAllDataSuppliers", new object[0]))[0]) ?? new DataSupplier[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllDataSupplierInfos", ResponseElementName="getAllDataSupplierInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSupplierInfo[] GetAllDataSupplierInfos()
    {
        // Same pattern for supplier infos.
        return ((DataSupplierInfo[]) ((object[]) this.Invoke("GetAllDataSupplierInfos", new object[0]))[0]) ?? new DataSupplierInfo[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataSuppliers", ResponseElementName="updateDataSuppliersResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSupplier[] UpdateDataSuppliers([XmlElement] DataSupplier[] suppliers)
    {
        // Same pattern for supplier updates.
        return ((DataSupplier[]) ((object[]) this.Invoke("UpdateDataSuppliers", new object[] { suppliers }))[0]) ?? new DataSupplier[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataSupplierInfos", ResponseElementName="updateDataSupplierInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataSupplierInfo[] UpdateDataSupplierInfos([XmlElement] DataSupplierInfo[] suppliers)
    {
        // Same pattern for supplier info updates; the parameter is named suppliers here as well.
        return ((DataSupplierInfo[]) ((object[]) this.Invoke("UpdateDataSupplierInfos", new object[] { suppliers }))[0]) ?? new DataSupplierInfo[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataLicenses", ResponseElementName="getAllDataLicensesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataLicense[] GetAllDataLicenses()
    {
        // Same pattern for licenses.
        return ((DataLicense[]) ((object[]) this.Invoke("GetAllDataLicenses", new object[0]))[0]) ?? new DataLicense[0];
    }

    [SoapDocumentMethod("", RequestElementName="updateDataLicenses", ResponseElementName="updateDataLicensesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlElement("return")]
    public DataLicense[] UpdateDataLicenses([XmlElement] DataLicense[] licenses)
    {
        // Same pattern for license updates.
        return ((DataLicense[]) ((object[]) this.Invoke("UpdateDataLicenses", new object[] { licenses }))[0]) ?? new DataLicense[0];
    }

	/// <summary>
	/// Takes no fields of its own and passes the given ServiceAPI straight to the base constructor,
	/// which Invoke is inherited from.
	/// </summary>
	public DataContentCompositeService2(ServiceAPI service) : base(service)
	{
	}
}

	/// <summary>
	/// Proxy for the quality operations. Array results use XmlArray("return"), so the items sit
	/// inside one wrapper element named return rather than as repeated return elements. Where
	/// XmlArrayItem is given, it fixes the name of each item element.
	/// </summary>
	internal class DataQualityCompositeService1 : ServiceAPI, IDataQualityCompositeService, ICompositeService
{
    /// <summary>
    /// Each returned string is read from an item element named JavaLangstring inside the return
    /// wrapper.
    /// </summary>
    [SoapDocumentMethod("", RequestElementName="searchGroupPeriodCode", ResponseElementName="searchGroupPeriodCodeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    [return: XmlArrayItem("JavaLangstring")]
    public string[] SearchGroupPeriodCode(int groupId, string periodCode)
    {
        // groupId is boxed in slot 0 and periodCode sits in slot 1.
        return ((string[]) ((object[]) this.Invoke("SearchGroupPeriodCode", new object[] { groupId, periodCode }))[0]) ?? new string[0];
    }

    [SoapDocumentMethod("", RequestElementName="searchQualityChecks", ResponseElementName="searchQualityChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public QualityCheck[] SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize)
    {
        // Paged like the content searches: criteria, page and pageSize, in that order.
        return ((QualityCheck[]) ((object[]) this.Invoke("SearchQualityChecks", new object[] { criteria, page, pageSize }))[0]) ?? new QualityCheck[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getQualityChecks", ResponseElementName="getQualityChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public QualityCheck[] GetQualityChecks([XmlArrayItem("JavaLangint")] int[] ids)
    {
        // The ids parameter is written as a wrapped array whose items are named JavaLangint.
        return ((QualityCheck[]) ((object[]) this.Invoke("GetQualityChecks", new object[] { ids }))[0]) ?? new QualityCheck[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllStandardChecks", ResponseElementName="getAllStandardChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public StandardCheck[] GetAllStandardChecks()
    {
        // Same pattern for standard checks.
        return ((StandardCheck[]) ((object[]) this.Invoke("GetAllStandardChecks", new object[0]))[0]) ?? new StandardCheck[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllQualityChecksForRange", ResponseElementName="getAllQualityChecksForRangeResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public QualityCheck[] GetAllQualityChecksForRange(DateTime from, DateTime to)
    {
        // from and to are boxed DateTime values passed in that order, and this method does not
        // check that from is earlier than to.
        return ((QualityCheck[]) ((object[]) this.Invoke("GetAllQualityChecksForRange", new object[] { from, to }))[0]) ?? new QualityCheck[0];
    }

    [SoapDocumentMethod("", RequestElementName="getAllQualityChecks", ResponseElementName="getAllQualityChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public QualityCheck[] GetAllQualityChecks()
    {
        // Same pattern with no arguments; new object[0] sends an empty request wrapper.
        return ((QualityCheck[]) ((object[]) this.Invoke("GetAllQualityChecks", new object[0]))[0]) ?? new QualityCheck[0];
    }

    [SoapDocumentMethod("", RequestElementName="deleteQualityChecks", ResponseElementName="deleteQualityChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void DeleteQualityChecks([XmlArrayItem("JavaLangint")] int[] ids)
    {
        // Ids are sent wrapped with JavaLangint items, and the result is ignored.
        base.Invoke("DeleteQualityChecks", new object[] { ids });
    }
    
    [SoapDocumentMethod("", RequestElementName="checkDataCompleteness", ResponseElementName="checkDataCompletenessResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void CheckDataCompleteness([XmlArrayItem("JavaLangstring")] string[] uris)
    {
        // Sends the URIs as JavaLangstring items and returns nothing.
        base.Invoke("CheckDataCompleteness", new object[] { uris });
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllDataSuspects", ResponseElementName="getAllDataSuspectsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public DataSuspect[] GetAllDataSuspects(DataSuspectCriteria criteria, int page, int pageSize)
    {
        // Paged query with the same three-slot layout used by the other searches.
        return ((DataSuspect[]) ((object[]) this.Invoke("GetAllDataSuspects", new object[] { criteria, page, pageSize }))[0]) ?? new DataSuspect[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getDataSuspectsForUris", ResponseElementName="getDataSuspectsForUrisResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public DataSuspect[] GetDataSuspectsForUris([XmlArrayItem("JavaLangstring")] string[] uris)
    {
        // Plural form: all URIs go in one wrapped array slot.
        return ((DataSuspect[]) ((object[]) this.Invoke("GetDataSuspectsForUris", new object[] { uris }))[0]) ?? new DataSuspect[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getDataSuspectsForUri", ResponseElementName="getDataSuspectsForUriResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public DataSuspect[] GetDataSuspectsForUri(string uri)
    {
        // Single-URI form: one string slot, and the result is still an array.
        return ((DataSuspect[]) ((object[]) this.Invoke("GetDataSuspectsForUri", new object[] { uri }))[0]) ?? new DataSuspect[0];
    }

    [SoapDocumentMethod("", RequestElementName="filterDataSuspects", ResponseElementName="filterDataSuspectsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    [return: XmlArrayItem("JavaLangstring")]
    public string[] FilterDataSuspects(string fieldName)
    {
        // fieldName is the only argument, and the result is a list of strings in JavaLangstring
        // items.
        return ((string[]) ((object[]) this.Invoke("FilterDataSuspects", new object[] { fieldName }))[0]) ?? new string[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="updateStatuses", ResponseElementName="updateStatusesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void UpdateStatuses([XmlArrayItem("JavaLangstring")] string[] uris, string rangeUri, double value)
    {
        // Three slots in order: the URI array, rangeUri, and value boxed as a double.
        base.Invoke("UpdateStatuses", new object[] { uris, rangeUri, value });
    }
    
    [SoapDocumentMethod("", RequestElementName="updateDataActions", ResponseElementName="updateDataActionsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public SuspectAction[] UpdateDataActions(SuspectAction[] dataActions)
    {
        // dataActions has no XmlArrayItem, so the XmlSerializer uses its default item element
        // names for this parameter.
        return ((SuspectAction[]) ((object[]) this.Invoke("UpdateDataActions", new object[] { dataActions }))[0]) ?? new SuspectAction[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="updateDataSuspects", ResponseElementName="updateDataSuspectsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void UpdateDataSuspects(DataSuspect[] dataSuspects)
    {
        // Void update; the dataSuspects array is sent with default array serialization, and
        // nothing is read back.
        base.Invoke("UpdateDataSuspects", new object[] { dataSuspects });
    }

    [SoapDocumentMethod("", RequestElementName="getAllDataQualityInfos", ResponseElementName="getAllDataQualityInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public DataQualityInfo[] GetAllDataQualityInfos()
    {
        // Same pattern for quality infos.
        return ((DataQualityInfo[]) ((object[]) this.Invoke("GetAllDataQualityInfos", new object[0]))[0]) ?? new DataQualityInfo[0];
    }

    [SoapDocumentMethod("", RequestElementName="getDataQualityInfos", ResponseElementName="getDataQualityInfosResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public DataQualityInfo[] GetDataQualityInfos(string name)
    {
        // Filtered by the name string in slot 0; an empty result becomes a zero-length array.
        return ((DataQualityInfo[]) ((object[]) this.Invoke("GetDataQualityInfos", new object[] { name }))[0]) ?? new DataQualityInfo[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getAllAutomaticDataQuality", ResponseElementName="getAllAutomaticDataQualityResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public AutomaticDataQuality[] GetAllAutomaticDataQuality()
    {
        // Same pattern for automatic quality entries.
        return ((AutomaticDataQuality[]) ((object[]) this.Invoke("GetAllAutomaticDataQuality", new object[0]))[0]) ?? new AutomaticDataQuality[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="getAutomaticDataQualities", ResponseElementName="getAutomaticDataQualitiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public AutomaticDataQuality[] GetAutomaticDataQualities(string name)
    {
        // Name-filtered form of the method above.
        return ((AutomaticDataQuality[]) ((object[]) this.Invoke("GetAutomaticDataQualities", new object[] { name }))[0]) ?? new AutomaticDataQuality[0];
    }
    
    [SoapDocumentMethod("", RequestElementName="enableAutoQualityChecks", ResponseElementName="enableAutoQualityChecksResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void EnableAutoQualityChecks([XmlArrayItem("JavaLangint")] int[] ids, bool isEnabled)
    {
        // The bool isEnabled is boxed after the ids array and applies to every id in it.
        base.Invoke("EnableAutoQualityChecks", new object[] { ids, isEnabled });
    }
    
    [SoapDocumentMethod("", RequestElementName="deleteQualityCheckVersions", ResponseElementName="deleteQualityCheckVersionsResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void DeleteQualityCheckVersions([XmlArrayItem("JavaLangint")] int[] ids)
    {
        // Void call with wrapped JavaLangint ids.
        base.Invoke("DeleteQualityCheckVersions", new object[] { ids });
    }
    
    [SoapDocumentMethod("", RequestElementName="deleteAutomaticDataQualities", ResponseElementName="deleteAutomaticDataQualitiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    public void DeleteAutomaticDataQualities([XmlArrayItem("JavaLangint")] int[] ids)
    {
        // Same shape as the delete above, with a different request element name.
        base.Invoke("DeleteAutomaticDataQualities", new object[] { ids });
    }
    
    [SoapDocumentMethod("", RequestElementName="updateAutomaticDataQualities", ResponseElementName="updateAutomaticDataQualitiesResponse", RequestNamespace="http://www.lorvidex.com", ResponseNamespace="http://www.lorvidex.com")]
    [return: XmlArray("return")]
    public AutomaticDataQuality[] UpdateAutomaticDataQualities(AutomaticDataQuality[] autoQualities)
    {
        // Returns the entries from the response, not the autoQualities array passed in.
        return ((AutomaticDataQuality[]) ((object[]) this.Invoke("UpdateAutomaticDataQualities", new object[] { autoQualities }))[0]) ?? new AutomaticDataQuality[0];
    }

	/// <summary>
	/// Like the content proxy, it only forwards the given ServiceAPI to the base constructor.
	/// </summary>
	public DataQualityCompositeService1(ServiceAPI service) : base(service)
	{
	}
}
}
