/*
 * A SOAP client proxy for data content records: output files, subscriptions, packages, loads,
 * content sets, content files, contents, contacts, license users, suppliers and licenses. Every
 * method boxes its arguments into an object array and calls the inherited Invoke with a string
 * equal to its own name. Methods with a result cast element 0 of the reply, and array results fall
 * back to an empty array when that element is null. Unlike DataCompositeService2, array results
 * are declared with XmlArray("return"), so they travel inside one wrapping return element. Int and
 * string array parameters name their items JavaLangint and JavaLangstring.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// There are no fields, only wrappers around the base Invoke. Each wrapper's attributes decide
    /// the XML shape its call uses.
    /// </summary>
    internal class DataContentCompositeService1 : ServiceAPI, IDataContentCompositeService, ICompositeService
    {
        /// <summary>
        /// XmlArray("return") expects a single return element holding one child per item, not
        /// repeated return elements. Changing it to XmlElement would change the XML shape that is
        /// read.
        /// </summary>
        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataOutputFileInfos", ResponseElementName = "getAllDataOutputFileInfosResponse")]
        [return: XmlArray("return")]
        public DataOutputFileInfo[] GetAllDataOutputFileInfos()
        {
            // A null element 0 becomes an empty DataOutputFileInfo array. A null reply from Invoke
            // would throw at the indexer before ?? is reached.
            return (DataOutputFileInfo[])((object[])Invoke("GetAllDataOutputFileInfos", new object[0]))[0] ?? new DataOutputFileInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataOutputFiles", ResponseElementName = "getAllDataOutputFilesResponse")]
        [return: XmlArray("return")]
        public DataOutputFile[] GetAllDataOutputFiles()
        {
            // The Info listing and this full listing are separate operations, and this proxy does
            // not build one from the other.
            return (DataOutputFile[])((object[])Invoke("GetAllDataOutputFiles", new object[0]))[0] ?? new DataOutputFile[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getDataOutputFileForContentUri", ResponseElementName = "getDataOutputFileForContentUriResponse")]
        [return: XmlArray("return")]
        public DataOutputFile[] GetDataOutputFileForContentUri(string uri)
        {
            // Despite the singular name, the result is an array. With the fallback, callers should
            // test Length rather than null.
            return (DataOutputFile[])((object[])Invoke("GetDataOutputFileForContentUri", new object[1]
            {
              uri
            }))[0] ?? new DataOutputFile[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "deleteDataOutputFiles", ResponseElementName = "deleteDataOutputFilesResponse")]
        public void DeleteDataOutputFiles([XmlArrayItem("JavaLangint")] int[] ids)
        {
            // Only the ids are sent, and nothing is returned to the caller.
            Invoke("DeleteDataOutputFiles", new object[1]
            {
              ids
            });
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataOutputFiles", ResponseElementName = "updateDataOutputFilesResponse")]
        [return: XmlArray("return")]
        public DataOutputFile[] UpdateDataOutputFiles(DataOutputFile[] dataOutputFiles)
        {
            // The array sent and the array returned are separate references. This method does not
            // copy returned values back into the input, so use the return value to see what the
            // service sent back.
            return (DataOutputFile[])((object[])Invoke("UpdateDataOutputFiles", new object[1]
            {
              dataOutputFiles
            }))[0] ?? new DataOutputFile[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataSubscriptions", ResponseElementName = "getAllDataSubscriptionsResponse")]
        [return: XmlArray("return")]
        public DataSubscription[] GetAllDataSubscriptions()
        {
            // This is the same no-argument listing pattern as the output-file getters, with an
            // empty DataSubscription array when element 0 is null.
            return (DataSubscription[])((object[])Invoke("GetAllDataSubscriptions", new object[0]))[0] ?? new DataSubscription[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataSubscriptions", ResponseElementName = "updateDataSubscriptionsResponse")]
        [return: XmlArray("return")]
        public DataSubscription[] UpdateDataSubscriptions(DataSubscription[] dataSubscriptions)
        {
            // The subscriptions go out in slot 0, and the reply is read from slot 0 with the usual
            // empty-array fallback.
            return (DataSubscription[])((object[])Invoke("UpdateDataSubscriptions", new object[1]
            {
              dataSubscriptions
            }))[0] ?? new DataSubscription[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "mapDataContentRelations", ResponseElementName = "mapDataContentRelationsResponse")]
        public void MapDataContentRelations([XmlArrayItem("JavaLangstring")] string[] relationURIs)
        {
            // This is a void call, so nothing from the reply reaches the caller.
            Invoke("MapDataContentRelations", new object[1]
            {
              relationURIs
            });
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataPackageInfos", ResponseElementName = "getAllDataPackageInfosResponse")]
        [return: XmlArray("return")]
        public DataPackageInfo[] GetAllDataPackageInfos()
        {
            // This returns the info form of packages, while GetAllDataPackages below returns the
            // full DataPackage type.
            return (DataPackageInfo[])((object[])Invoke("GetAllDataPackageInfos", new object[0]))[0] ?? new DataPackageInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataPackages", ResponseElementName = "getAllDataPackagesResponse")]
        [return: XmlArray("return")]
        public DataPackage[] GetAllDataPackages()
        {
            // A null element 0 yields an empty DataPackage array.
            return (DataPackage[])((object[])Invoke("GetAllDataPackages", new object[0]))[0] ?? new DataPackage[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchDataLoads", ResponseElementName = "searchDataLoadsResponse")]
        [return: XmlArray("return")]
        public DataLoad[] SearchDataLoads(DataLoadSearchCriteria criteria, int page, int pageSize)
        {
            // The three arguments must stay in this order because the array is positional. An
            // empty page comes back as an empty DataLoad array.
            return (DataLoad[])((object[])Invoke("SearchDataLoads", new object[3]
            {
              criteria,
              page,
              pageSize
            }))[0] ?? new DataLoad[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getDataLoadForFileNames", ResponseElementName = "getDataLoadForFileNamesResponse")]
        [return: XmlElement("return")]
        public DataLoad GetDataLoadForFileNames([XmlArrayItem("JavaLangstring")] string[] fileNames)
        {
            // There is no ?? fallback here, so a null element 0 reaches the caller as null and
            // callers need their own check.
            return (DataLoad)((object[])Invoke("GetDataLoadForFileNames", new object[1]
            {
              fileNames
            }))[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataContentSets", ResponseElementName = "getAllDataContentSetsResponse")]
        [return: XmlArray("return")]
        public DataContentSet[] GetAllDataContentSets()
        {
            // This is a no-argument listing with an empty-array fallback.
            return (DataContentSet[])((object[])Invoke("GetAllDataContentSets", new object[0]))[0] ?? new DataContentSet[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataContentSets", ResponseElementName = "updateDataContentSetsResponse")]
        [return: XmlArray("return")]
        public DataContentSet[] UpdateDataContentSets(DataContentSet[] sets)
        {
            // The sets are sent unchanged, and the reply array replaces nothing in the input.
            return (DataContentSet[])((object[])Invoke("UpdateDataContentSets", new object[1]
            {
              sets
            }))[0] ?? new DataContentSet[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "searchDataFiles", ResponseElementName = "searchDataFilesResponse")]
        [return: XmlArray("return")]
        public DataContentFileInfo[] SearchDataFiles(ContentSearchCriteria criteria, int page, int pageSize)
        {
            // A null element 0 becomes an empty DataContentFileInfo array.
            return (DataContentFileInfo[])((object[])Invoke("SearchDataFiles", new object[3]
            {
              criteria,
              page,
              pageSize
            }))[0] ?? new DataContentFileInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataContentFileInfos", ResponseElementName = "getAllDataContentFileInfosResponse")]
        [return: XmlArray("return")]
        public DataContentFileInfo[] GetAllDataContentFileInfos()
        {
            // This returns the same item type as SearchDataFiles, but for every file rather than
            // one page.
            return (DataContentFileInfo[])((object[])Invoke("GetAllDataContentFileInfos", new object[0]))[0] ?? new DataContentFileInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataContentFiles", ResponseElementName = "updateDataContentFilesResponse")]
        [return: XmlArray("return")]
        public DataContentFile[] UpdateDataContentFiles(DataContentFile[] files)
        {
            // This sends full DataContentFile objects. UpdateDataContentFileInfos below takes a
            // parameter of the same name but an Info type, and each type goes to its own
            // operation.
            return (DataContentFile[])((object[])Invoke("UpdateDataContentFiles", new object[1]
            {
              files
            }))[0] ?? new DataContentFile[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataContentFileInfos", ResponseElementName = "updateDataContentFileInfosResponse")]
        [return: XmlArray("return")]
        public DataContentFileInfo[] UpdateDataContentFileInfos(DataContentFileInfo[] files)
        {
            // The Info objects are sent, and the Info array the service replies with is returned,
            // falling back to empty.
            return (DataContentFileInfo[])((object[])Invoke("UpdateDataContentFileInfos", new object[1]
            {
              files
            }))[0] ?? new DataContentFileInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataContentInfos", ResponseElementName = "getAllDataContentInfosResponse")]
        [return: XmlArray("return")]
        public DataContentInfo[] GetAllDataContentInfos()
        {
            // A null element 0 yields an empty DataContentInfo array.
            return (DataContentInfo[])((object[])Invoke("GetAllDataContentInfos", new object[0]))[0] ?? new DataContentInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataContents", ResponseElementName = "updateDataContentsResponse")]
        [return: XmlArray("return")]
        public DataContent[] UpdateDataContents(DataContent[] contents)
        {
            // The full DataContent objects are sent, not the Info form returned by
            // GetAllDataContentInfos.
            return (DataContent[])((object[])Invoke("UpdateDataContents", new object[1]
            {
              contents
            }))[0] ?? new DataContent[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataContacts", ResponseElementName = "updateDataContactsResponse")]
        [return: XmlArray("return")]
        public DataContact[] UpdateDataContacts(DataContact[] contacts)
        {
            // The contacts go out in slot 0, and the reply uses the usual empty-array fallback.
            return (DataContact[])((object[])Invoke("UpdateDataContacts", new object[1]
            {
              contacts
            }))[0] ?? new DataContact[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getDataLicenseUsers", ResponseElementName = "getDataLicenseUsersResponse")]
        [return: XmlArray("return")]
        public User[] GetDataLicenseUsers(int licenseId)
        {
            // licenseId is boxed and sent as a single element, and the User results fall back to
            // an empty array.
            return (User[])((object[])Invoke("GetDataLicenseUsers", new object[1]
            {
              licenseId
            }))[0] ?? new User[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "removeDataLicenseUsers", ResponseElementName = "removeDataLicenseUsersResponse")]
        public void RemoveDataLicenseUsers(int licenseId, [XmlArrayItem("JavaLangint")] int[] userIds)
        {
            // licenseId travels as a plain element while userIds is wrapped with JavaLangint
            // items. For example, licenseId 5 with userIds {1, 2} sends one licenseId element and
            // two JavaLangint children.
            Invoke("RemoveDataLicenseUsers", new object[2]
            {
              licenseId,
              userIds
            });
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataSuppliers", ResponseElementName = "getAllDataSuppliersResponse")]
        [return: XmlArray("return")]
        public DataSupplier[] GetAllDataSuppliers()
        {
            // This returns full DataSupplier objects, while GetAllDataSupplierInfos below returns
            // the Info form.
            return (DataSupplier[])((object[])Invoke("GetAllDataSuppliers", new object[0]))[0] ?? new DataSupplier[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataSupplierInfos", ResponseElementName = "getAllDataSupplierInfosResponse")]
        [return: XmlArray("return")]
        public DataSupplierInfo[] GetAllDataSupplierInfos()
        {
            // A null element 0 yields an empty DataSupplierInfo array.
            return (DataSupplierInfo[])((object[])Invoke("GetAllDataSupplierInfos", new object[0]))[0] ?? new DataSupplierInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataSuppliers", ResponseElementName = "updateDataSuppliersResponse")]
        [return: XmlArray("return")]
        public DataSupplier[] UpdateDataSuppliers(DataSupplier[] suppliers)
        {
            // The suppliers are sent, and the service's reply is returned as a new array.
            return (DataSupplier[])((object[])Invoke("UpdateDataSuppliers", new object[1]
            {
              suppliers
            }))[0] ?? new DataSupplier[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataSupplierInfos", ResponseElementName = "updateDataSupplierInfosResponse")]
        [return: XmlArray("return")]
        public DataSupplierInfo[] UpdateDataSupplierInfos(DataSupplierInfo[] suppliers)
        {
            // This mirrors UpdateDataSuppliers for the Info type, under its own operation name.
            return (DataSupplierInfo[])((object[])Invoke("UpdateDataSupplierInfos", new object[1]
            {
              suppliers
            }))[0] ?? new DataSupplierInfo[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "getAllDataLicenses", ResponseElementName = "getAllDataLicensesResponse")]
        [return: XmlArray("return")]
        public DataLicense[] GetAllDataLicenses()
        {
            // This is a no-argument listing with an empty DataLicense fallback.
            return (DataLicense[])((object[])Invoke("GetAllDataLicenses", new object[0]))[0] ?? new DataLicense[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "http://www.services.example", ResponseNamespace = "http://www.services.example", RequestElementName = "updateDataLicenses", ResponseElementName = "updateDataLicensesResponse")]
        [return: XmlArray("return")]
        public DataLicense[] UpdateDataLicenses(DataLicense[] licenses)
        {
            // The licenses go out in slot 0, and the reply replaces nothing in the input array.
            return (DataLicense[])((object[])Invoke("UpdateDataLicenses", new object[1]
            {
              licenses
            }))[0] ?? new DataLicense[0];
        }

        /// <summary>
        /// The given ServiceAPI is handed to the base constructor, and ServiceAPI decides what it
        /// takes from it.
        /// </summary>
        public DataContentCompositeService1(ServiceAPI service) : base(service)
        {
        }
    }
}
