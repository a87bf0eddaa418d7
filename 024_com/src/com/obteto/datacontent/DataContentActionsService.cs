/*
 * Implements DataContentActions as a service covering update, fetch by id or code, list-all and
 * delete for suppliers, contents, licenses, contacts, content sets, content files, loads,
 * packages, dataset packages, subscriptions and output files. Each update method returns null
 * instead of the saved entity, every getter and search returns null, and the delete, remove and
 * init methods do nothing, so no call here changes any state. Because nothing is shared between
 * calls, they may be made in any order, and init need not come first.
 */
using System;
using com.obteto.security;

namespace com.obteto.datacontent
{
    public class DataContentActionsService : DataContentActions
	{
		public DataContentActionsService()
		{
		}
		/// <summary>
		/// Empty, so calling it or not makes no difference to later calls.
		/// </summary>
		public void init()
		{
		}
		/// <summary>
		/// Returns null for any id, including the id of a package just passed to
		/// updateDatasetPackage.
		/// </summary>
		public DatasetPackage getDatasetPackage(int p1)
		{
			return null;
		}
		public DataSupplier[] getAllDataSuppliers()
		{
			return null;
		}
		public DataSupplierInfo[] getAllDataSupplierInfos()
		{
			return null;
		}
		/// <summary>
		/// Returns null, so a caller that replaces its reference with the result loses the supplier
		/// it passed in.
		/// </summary>
		public DataSupplier updateDataSupplier(DataSupplier p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than an array matching p1, so results can't be paired with inputs by
		/// index.
		/// </summary>
		public DataSupplier[] updateDataSuppliers(DataSupplier[] p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null for any code, so callers can't tell an unknown code from a known one.
		/// </summary>
		public DataSupplier getDataSupplierForCode(java.lang.String p1)
		{
			return null;
		}
		public DataSupplier getDataSupplier(int p1)
		{
			return null;
		}
		/// <summary>
		/// Ignores p1, and no supplier is removed.
		/// </summary>
		public void deleteDataSupplier(int p1)
		{
		}
		public DataContent updateDataContent(DataContent p1)
		{
			return null;
		}
		public DataContent[] updateDataContents(DataContent[] p1)
		{
			return null;
		}
		public DataContent getDataContentForCode(java.lang.String p1)
		{
			return null;
		}
		public DataContent getDataContent(int p1)
		{
			return null;
		}
		public DataContentInfo[] getAllDataContentInfos()
		{
			return null;
		}
		public void deleteDataContent(int p1)
		{
		}
		public DataLicense updateDataLicense(DataLicense p1)
		{
			return null;
		}
		public DataLicense[] updateDataLicenses(DataLicense[] p1)
		{
			return null;
		}
		public DataLicense[] getAllDataLicenses()
		{
			return null;
		}
		public DataLicense getDataLicense(int p1)
		{
			return null;
		}
		public void deleteDataLicense(int p1)
		{
		}
		public User[] getDataLicenseUsers(int p1)
		{
			return null;
		}
		/// <summary>
		/// Ignores both the license id and the user ids in p2, so no user is detached.
		/// </summary>
		public void removeDataLicenseUsers(int p1, java.lang.Integer[] p2)
		{
		}
		public void deleteDataUser(int p1)
		{
		}
		public DataContact updateDataContact(DataContact p1)
		{
			return null;
		}
		public DataContact[] updateDataContacts(DataContact[] p1)
		{
			return null;
		}
		public DataContact getDataContact(int p1)
		{
			return null;
		}
		public void deleteDataContact(int p1)
		{
		}
		public DataContentSet updateDataContentSet(DataContentSet p1)
		{
			return null;
		}
		public DataContentSet[] updateDataContentSets(DataContentSet[] p1)
		{
			return null;
		}
		public DataContentSet getDataContentSet(int p1)
		{
			return null;
		}
		public DataContentSet getDataContentSetForCode(java.lang.String p1)
		{
			return null;
		}
		public DataContentSet[] getAllDataContentSets()
		{
			return null;
		}
		public void deleteDataContentSet(int p1)
		{
		}
		public DataContentFile updateDataContentFile(DataContentFile p1)
		{
			return null;
		}
		public DataContentFile[] updateDataContentFiles(DataContentFile[] p1)
		{
			return null;
		}
		public DataContentFile getDataContentFile(int p1)
		{
			return null;
		}
		public DataContentFile getDataContentFileForCode(java.lang.String p1)
		{
			return null;
		}
		public DataContentFileInfo[] getAllDataContentFileInfos()
		{
			return null;
		}
		public void deleteDataContentFile(int p1)
		{
		}
		public DataLoad updateDataLoad(DataLoad p1)
		{
			return null;
		}
		public DataLoad getDataLoad(int p1)
		{
			return null;
		}
		public DataLoad getDataLoadForFileName(java.lang.String p1)
		{
			return null;
		}
		public DataLoad getDataLoadForFileNames(java.lang.String[] p1)
		{
			return null;
		}
		public void deleteDataLoad(int p1)
		{
		}
		/// <summary>
		/// Ignores the criteria and the ints p2 and p3, and returns null rather than an empty
		/// array.
		/// </summary>
		public DataLoad[] searchDataLoads(DataLoadSearchCriteria p1, int p2, int p3)
		{
			return null;
		}
		/// <summary>
		/// Returns null for any ContentSearchCriteria, so an empty search and a failed search look
		/// the same.
		/// </summary>
		public DataContentFileInfo[] searchDataFiles(ContentSearchCriteria p1, int p2, int p3)
		{
			return null;
		}
		/// <summary>
		/// Returns null whatever name p1 holds.
		/// </summary>
		public java.lang.String getDataLoadGdmxFile(java.lang.String p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null for every load id, so callers printing the log must guard against null.
		/// </summary>
		public java.lang.String getDataLoadNotificationLog(int p1)
		{
			return null;
		}
		public java.lang.String getDataLoadNotificationLogForFile(java.lang.String p1)
		{
			return null;
		}
		public DataPackage updateDataPackage(DataPackage p1)
		{
			return null;
		}
		public DataPackageInfo[] getAllDataPackageInfos()
		{
			return null;
		}
		public DataPackage[] getAllDataPackages()
		{
			return null;
		}
		public DataPackage getDataPackageForCode(java.lang.String p1)
		{
			return null;
		}
		public DataPackage getDataPackage(int p1)
		{
			return null;
		}
		public void deleteDataPackage(int p1)
		{
		}
		public DatasetPackage updateDatasetPackage(DatasetPackage p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null for any URI string p1.
		/// </summary>
		public DatasetPackage getDatasetPackageForURI(java.lang.String p1)
		{
			return null;
		}
		public void deleteDatasetPackage(int p1)
		{
		}
		/// <summary>
		/// Ignores p1, so no dataset package is removed by URI.
		/// </summary>
		public void deleteDatasetPackageForURI(java.lang.String p1)
		{
		}
		public DataSubscription updateDataSubscription(DataSubscription p1)
		{
			return null;
		}
		public DataSubscription[] updateDataSubscriptions(DataSubscription[] p1)
		{
			return null;
		}
		public DataSubscription getDataSubscription(int p1)
		{
			return null;
		}
		public DataSubscription getDataSubscriptionForCode(java.lang.String p1)
		{
			return null;
		}
		public DataSubscription[] getAllDataSubscriptions()
		{
			return null;
		}
		public void deleteDataSubscription(int p1)
		{
		}
		public DataOutputFile updateDataOutputFile(DataOutputFile p1)
		{
			return null;
		}
		public DataOutputFile[] updateDataOutputFiles(DataOutputFile[] p1)
		{
			return null;
		}
		public DataOutputFile getDataOutputFile(int p1)
		{
			return null;
		}
		public DataOutputFile getDataOutputFileForCode(java.lang.String p1)
		{
			return null;
		}
		/// <summary>
		/// Returns null, not an empty array, when asked for output files by content URI.
		/// </summary>
		public DataOutputFile[] getDataOutputFileForContentUri(java.lang.String p1)
		{
			return null;
		}
		public DataOutputFile[] getAllDataOutputFiles()
		{
			return null;
		}
		public DataOutputFileInfo[] getAllDataOutputFileInfos()
		{
			return null;
		}
		public void deleteDataOutputFile(int p1)
		{
		}
		/// <summary>
		/// Ignores the Integer ids in p1, including a null array, without throwing.
		/// </summary>
		public void deleteDataOutputFiles(java.lang.Integer[] p1)
		{
		}
	}
}
