using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
	[GuidAttribute("218239A1-6593-4420-BE63-09149E45196D")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]

	public interface _DataContentActions : IServerConnection, IException, IDisposable {
		[ComVisible(false)]
		[DispId(0x60020002)]
		new ServerUri ServerUri { get; }

		new bool Connected { get; }

		new string LoginId { get; }

		[ComVisible(false)]
		[DispId(0x60020003)]
		string Version { [MethodImpl(MethodImplOptions.Synchronized)] get; }

		[ComVisible(false)]
		[DispId(0x60020004)]
		string TimeZone { [MethodImpl(MethodImplOptions.Synchronized)] get; }

		[ComVisible(false)]
		[DispId(0x60020005)]
		string BuildVersion { [MethodImpl(MethodImplOptions.Synchronized)] get; }

		[ComVisible(false)]
		[DispId(0x60020006)]
		DateTime BuildDate { [MethodImpl(MethodImplOptions.Synchronized)] get; }
		/// <summary>
		/// Test that the server can be connected to
		/// </summary>
		/// <returns>true if a successful connection was can be created, false if not</returns>
        [DispId(0x60020009)]
		bool TestConnection();

		[ComVisible(false)]
		[DispId(0x6002000E)]
		new bool HasException { get; }

		[ComVisible(false)]
		[DispId(0x6002000F)]
		new void ClearException();

		[ComVisible(false)]
		[DispId(0x60020010)]
        new ExceptionEventArgs Exception { get; }

		[ComVisible(false)]
		[DispId(0x60020020)]
		new void Reset();

		[ComVisible(false)]
		[DispId(0x60020021)]
		new void Abort();

		[ComVisible(false)]
		[DispId(0x60020022)]
		new void Disconnect();

		[ComVisible(false)]
		[DispId(0x60020023)]
		new void Connect(ServerUri serverUri);

		[ComVisible(false)]
		[DispId(0x60020024)]
		new void Reconnect(ServerUri serverUri);

		[ComVisible(false)]
		[DispId(0x60020025)]
		new void CancelAsync(object userState);

        [ComVisible(false)]
        [DispId(0x60020026)]
        new void Dispose();

		[ComVisible(false)]
		[DispId(0x60020052)]
		new string ToString();

		[ComVisible(false)]
		[DispId(0x60020053)]
		new int GetHashCode();

        [ComVisible(false)]
        [DispId(0x60020054)]
        bool Equals(
#if(DISP)
            [In, MarshalAs(UnmanagedType.Struct)] object obj
#else
          object obj
#endif
			);

		[DispId(0x60020111)]
        DataLicenses GetAllDataLicenses();

		[DispId(0x60020112)]
		DataLicense GetDataLicense(int id);

		[DispId(0x60020114)]
		bool DeleteDataLicense(int id);

		[DispId(0x60020115)]
		bool UpdateDataLicense([In, Out] ref DataLicense license);

		[DispId(0x60020116)]
		bool CreateDataLicense([In, Out] ref DataLicense license);

		[DispId(0x60020117)]
		bool UpdateDataLicenses([In, Out] ref DataLicenses licenses);

		[DispId(0x60020118)]
		bool CreateDataLicenses([In, Out] ref DataLicenses licenses);

		[DispId(0x60020209)]
        DataSuppliers GetAllDataSuppliers();

		[DispId(0x6002020A)]
		DataSupplierInfos GetAllDataSupplierInfos();

		[DispId(0x6002020B)]
		DataSupplier GetDataSupplierForCode(string code);

		[DispId(0x6002020C)]
		DataSupplierInfo GetDataSupplierInfoForCode(string code);

		[DispId(0x6002020D)]
		DataSupplier GetDataSupplier(int id);

		[DispId(0x6002020E)]
		DataSupplierInfo GetDataSupplierInfo(int id);

		[DispId(0x60020210)]
		bool DeleteDataSupplier(int id);

		[DispId(0x60020211)]
		bool UpdateDataSupplier([In, Out] ref DataSupplier supplier);

		[DispId(0x60020212)]
		bool CreateDataSupplier([In, Out] ref DataSupplier supplier);

		[DispId(0x60020213)]
		bool UpdateDataSuppliers([In, Out] ref DataSuppliers suppliers);

		[DispId(0x60020214)]
		bool CreateDataSuppliers([In, Out] ref DataSuppliers suppliers);

		[DispId(0x60020215)]
		bool CreateDataSupplierInfo([In, Out] ref DataSupplierInfo supplier);

		[DispId(0x60020216)]
		bool UpdateDataSupplierInfo([In, Out] ref DataSupplierInfo supplier);

		[DispId(0x60020217)]
		bool CreateDataSupplierInfos([In, Out] ref DataSupplierInfos suppliers);

		[DispId(0x60020218)]
		bool UpdateDataSupplierInfos([In, Out] ref DataSupplierInfos suppliers);

		[DispId(0x6002030A)]
		Users GetDataLicenseUsers(int licenseId);

		[DispId(0x6002030C)]
		bool RemoveDataLicenseUsers(int licenseId, Int32Collection userIds);

		[DispId(0x60020313)]
		bool DeleteDataUser(int id);


        [DispId(0x6002040A)]
		DataContact GetDataContact(int id);

		[DispId(0x6002040C)]
		bool DeleteDataContact(int id);

		[DispId(0x6002040D)]
		bool UpdateDataContact([In, Out] ref DataContact contact);

		[DispId(0x6002040E)]
		bool CreateDataContact([In, Out] ref DataContact contact);

		[DispId(0x6002040F)]
		bool UpdateDataContacts([In, Out] ref DataContacts contacts);

		[DispId(0x60020410)]
		bool CreateDataContacts([In, Out] ref DataContacts contacts);

		[DispId(0x60020500)]
		DataContentInfos GetAllDataContentInfos();

		[DispId(0x60020501)]
		DataContent GetDataContentForCode(string code);

		[DispId(0x60020502)]
		DataContent GetDataContent(int id);

		[DispId(0x60020504)]
		bool DeleteDataContent(int id);

		[DispId(0x60020505)]
		bool UpdateDataContent([In, Out] ref DataContent content);

		[DispId(0x60020506)]
		bool CreateDataContent([In, Out] ref DataContent content);

		[DispId(0x60020507)]
		bool UpdateDataContents([In, Out] ref DataContents contents);

		[DispId(0x60020508)]
		bool CreateDataContents([In, Out] ref DataContents contents);

		[DispId(0x60020600)]
		DataContentFileInfos SearchDataFiles(
			ContentSearchCriteria criteria,
			int page,
			int pageSize
		);

		[DispId(0x60020601)]
		DataContentFileInfos GetAllDataContentFileInfos();

		[DispId(0x60020602)]
        DataContentFile GetDataContentFileForCode(string code);

		[DispId(0x60020603)]
		DataContentFile GetDataContentFile(int id);
        
		[DispId(0x60020604)]
		DataContentFileInfo GetDataContentFileInfo(int id);

		[DispId(0x60020606)]
		bool DeleteDataContentFile(int id);

		[DispId(0x60020607)]
		bool UpdateDataContentFile([In, Out] ref DataContentFile contentFile);

		[DispId(0x60020608)]
		bool CreateDataContentFile([In, Out] ref DataContentFile contentFile);

		[DispId(0x60020609)]
		bool UpdateDataContentFiles([In, Out] ref DataContentFiles contentFiles);

		[DispId(0x60020610)]
		bool CreateDataContentFiles([In, Out] ref DataContentFiles contentFiles);

		[DispId(0x60020611)]
		bool UpdateDataContentFileInfo([In, Out] ref DataContentFileInfo contentFile);

		[DispId(0x60020612)]
		bool CreateDataContentFileInfo([In, Out] ref DataContentFileInfo contentFile);

		[DispId(0x60020613)]
		bool UpdateDataContentFileInfos([In, Out] ref DataContentFileInfos contentFiles);

		[DispId(0x60020614)]
		bool CreateDataContentFileInfos([In, Out] ref DataContentFileInfos contentFiles);

		[DispId(0x60020700)]
		DataContentSets GetAllDataContentSets();

		[DispId(0x60020701)]
		DataContentSet GetDataContentSetForCode(string code);

		[DispId(0x60020702)]
		DataContentSet GetDataContentSet(int id);

		[DispId(0x60020704)]
		bool DeleteDataContentSet(int id);

		[DispId(0x60020705)]
		bool UpdateDataContentSet([In, Out] ref DataContentSet contentSet);

		[DispId(0x60020706)]
		bool CreateDataContentSet([In, Out] ref DataContentSet contentSet);

		[DispId(0x60020707)]
		bool UpdateDataContentSets([In, Out] ref DataContentSets contentSets);

		[DispId(0x60020708)]
		bool CreateDataContentSets([In, Out] ref DataContentSets contentSets);

		[DispId(0x60020800)]
		DataLoads SearchDataLoads(
			DataLoadSearchCriteria criteria,
			int page,
			int pageSize
		);

		[DispId(0x60020801)]
		string GetDataLoadNotificationLogForFile(string filename);

		[DispId(0x60020802)]
		string GetDataLoadNotificationLog(int id);

		[DispId(0x60020803)]
		string GetDataLoadGdmxFile(string filename);
		
        [DispId(0x60020804)]
		DataLoad GetDataLoadForFile(string filename);

		[DispId(0x60020805)]
		DataLoad GetDataLoadForFiles(StringCollection filenames);

		[DispId(0x60020806)]
		DataLoad GetDataLoad(int id);

		[DispId(0x60020808)]
		bool DeleteDataLoad(int id);

		[DispId(0x60020809)]
		bool UpdateDataLoad([In, Out] ref DataLoad dataLoad);

		[DispId(0x60020810)]
		bool CreateDataLoad([In, Out] ref DataLoad dataLoad);

		[DispId(0x60020900)]
		DataPackageInfos GetAllDataPackageInfos();

		[DispId(0x60020901)]
		DataPackages GetAllDataPackages();

		[DispId(0x60020902)]
		DataPackage GetDataPackageForCode(string code);

		[DispId(0x60020903)]
		DataPackage GetDataPackage(int id);

		[DispId(0x60020905)]
		bool DeleteDataPackage(int id);

        [DispId(0x60020906)]
		bool UpdateDataPackage([In, Out] ref DataPackage package);

		[DispId(0x60020907)]
		bool CreateDataPackage([In, Out] ref DataPackage package);

        [DispId(0x60020908)]
        DatasetPackage GetDatasetPackageForUri(string uri);

        [DispId(0x60020909)]
        DatasetPackage GetDatasetPackage(int id);

        [DispId(0x60020911)]
        bool DeleteDatasetPackageForUri(string uri);

        [DispId(0x60020912)]
        bool DeleteDatasetPackage(int id);

        [DispId(0x60020913)]
        bool UpdateDatasetPackage([In, Out] ref DatasetPackage datasetPackage);

        [DispId(0x60020914)]
        bool CreateDatasetPackage([In, Out] ref DatasetPackage datasetPackage);

        [DispId(0x60020B05)]
		DataSubscriptions GetAllDataSubscriptions();

		[DispId(0x60020B06)]
		DataSubscription GetDataSubscriptionForCode(string code);

		[DispId(0x60020B07)]
		DataSubscription GetDataSubscription(int id);

		[DispId(0x60020B09)]
		bool DeleteDataSubscription(int id);

		[DispId(0x60020B10)]
		bool UpdateDataSubscription([In, Out] ref DataSubscription subscription);

		[DispId(0x60020B11)]
		bool CreateDataSubscription([In, Out] ref DataSubscription subscription);

		[DispId(0x60020B12)]
		bool UpdateDataSubscriptions([In, Out] ref DataSubscriptions subscriptions);

		[DispId(0x60020B13)]
		bool CreateDataSubscriptions([In, Out] ref DataSubscriptions subscriptions);

		[DispId(0x60020C5A)]
		bool MapDataContentRelations(StringCollection relationUris);

		[DispId(0x60020C10)]
		DataOutputFileInfos GetAllDataOutputFileInfos();

		[DispId(0x60020C11)]
        DataOutputFiles GetAllDataOutputFiles();

        [DispId(0x60020C12)]
        DataOutputFile GetDataOutputFile(int id);

		[DispId(0x60020C13)]
		DataOutputFile GetDataOutputFileForCode(string code);

        [DispId(0x60020C14)]
        DataOutputFiles GetDataOutputFilesForContentUri(string contentUri);

        [DispId(0x60020C15)]
        bool DeleteDataOutputFile(int id);

        [DispId(0x60020C16)]
        bool UpdateDataOutputFile([In, Out] ref DataOutputFile outputFile);

        [DispId(0x60020C17)]
        bool CreateDataOutputFile([In, Out] ref DataOutputFile outputFile);

        [DispId(0x60020C18)]
        bool UpdateDataOutputFiles([In, Out] ref DataOutputFiles outputFiles);

        [DispId(0x60020C19)]
        bool CreateDataOutputFiles([In, Out] ref DataOutputFiles outputFiles);
    }
}
