/*
 * Forwards data-content management requests (output files, subscriptions, dataset packages,
 * packages, loads, content sets, content files, contents, contacts, licenses, users and suppliers)
 * from .NET and COM callers to a DataContentActionsService proxy. That proxy is built either when
 * Connect is given an early-bound uri or on first access through the Service property. Each method
 * that calls the proxy first clears the stored exception. On any exception it records the error in
 * the inherited Exception property and returns false, null or an empty collection, rather than
 * throwing. Create methods go through the matching Update methods, and ref arguments are replaced
 * with what the service returns. Explicit interface members give COM callers distinct names for
 * overloads.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The fixed Guid gives COM a stable class identifier. ClassInterfaceType.None suppresses the
	/// automatically generated class interface, so COM clients reach members only through
	/// _DataContentActions, which ComDefaultInterface marks as the default.
	/// </summary>
	[
		Guid	("B14DF772-6A46-4B20-84B7-ACE7628ADC67"),
		ComDefaultInterface	(typeof(_DataContentActions)),
		ClassInterface		(ClassInterfaceType.None)
	]
	
	public class DataContentActions : ServiceActions, _DataContentActions
	{
		#region Public Servics

		/// <summary>
		/// Proxy to the remote service. It is null until the first Service access or an early-bound
		/// Connect, and is set back to null by Disconnect and by a late-bound Connect.
		/// </summary>
		private DataContentActionsService	_Service;

		/// <summary>
		/// On failure this returns an empty DataOutputFileInfos, so an empty result alone does not
		/// show whether the call worked; callers must also check Exception.
		/// </summary>
		public DataOutputFileInfos GetAllDataOutputFileInfos()
		{
			// Runs before the try, so the exception state left by an earlier call is reset at the
			// start of this one.
			ClearException();

			try
			{
				return new DataOutputFileInfos(Service.GetAllDataOutputFileInfos());
			}
			catch (Exception ex)
			{
				// The exception is swallowed here: it is wrapped in ExceptionEventArgs and stored
				// in the inherited Exception property, which is the only place the cause can be
				// found.
				Exception = new ExceptionEventArgs(ex);
				return new DataOutputFileInfos();
			}
		}

		public DataOutputFiles GetAllDataOutputFiles()
		{
			ClearException();

			try
			{
				// The service result is wrapped in a new DataOutputFiles collection, so the caller
				// never receives the raw service value.
				return new DataOutputFiles(Service.GetAllDataOutputFiles());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataOutputFiles();
			}
		}

		/// <summary>
		/// Explicit interface member: COM callers see it as GetDataOutputFilesForContentUri, while
		/// .NET callers use GetDataOutputFiles; both reach the same service call.
		/// </summary>
		DataOutputFiles _DataContentActions.GetDataOutputFilesForContentUri(string contentUri)
		{
			return GetDataOutputFiles(contentUri);
		}

		/// <summary>
		/// Returns an empty collection, not null, when the service call throws.
		/// </summary>
		public DataOutputFiles GetDataOutputFiles(string contentUri)
		{
			ClearException();

			try
			{
				return new DataOutputFiles(Service.GetDataOutputFileForContentUri(contentUri));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataOutputFiles();
			}
		}

		DataOutputFile _DataContentActions.GetDataOutputFileForCode(string code)
		{
			return GetDataOutputFile(code);
		}

		/// <summary>
		/// Single-entity lookups return null when the service call throws; Exception tells that
		/// case apart from a null the service itself returned.
		/// </summary>
		public DataOutputFile GetDataOutputFile(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataOutputFileForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Same pattern as the by-code lookup, keyed by the numeric id instead.
		/// </summary>
		public DataOutputFile GetDataOutputFile(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataOutputFile(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// outputFile must not be null. Its Id is read here, outside any try, so a null argument
		/// throws NullReferenceException to the caller instead of being recorded in Exception.
		/// </summary>
		public bool DeleteDataOutputFile(DataOutputFileInfo outputFile)
		{
			return DeleteDataOutputFile(outputFile.Id);
		}

		public bool DeleteDataOutputFile(int id)
		{
			ClearException();

			try
			{
				// True means only that the service call returned without throwing; nothing the
				// service reports beyond that is inspected.
				Service.DeleteDataOutputFile(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Create is identical to Update here: both send the items through UpdateDataOutputFiles.
		/// </summary>
		public bool CreateDataOutputFiles(ref DataOutputFiles outputFiles)
		{
			return UpdateDataOutputFiles(ref outputFiles);
		}

		/// <summary>
		/// On success the caller's variable is replaced by a new collection built from the
		/// service's result. On failure it keeps the collection that was passed in.
		/// </summary>
		public bool UpdateDataOutputFiles(ref DataOutputFiles outputFiles)
		{
			ClearException();

			try
			{
				// The reassignment happens only after the service returns, so a throw leaves
				// outputFiles unchanged. A null outputFiles fails at ToArray inside the try, so it
				// is recorded and false is returned.
				outputFiles = new DataOutputFiles(Service.UpdateDataOutputFiles(outputFiles.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataOutputFile(ref DataOutputFile outputFile)
		{
			return UpdateDataOutputFile(ref outputFile);
		}

		/// <summary>
		/// Single-entity form of the update path: the ref argument becomes the object the service
		/// returns, or stays as passed if the call throws.
		/// </summary>
		public bool UpdateDataOutputFile(ref DataOutputFile outputFile)
		{
			ClearException();

			try
			{
				outputFile = Service.UpdateDataOutputFile(outputFile);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// As with the other GetAll methods, a failed call yields an empty DataSubscriptions with
		/// Exception set.
		/// </summary>
		public DataSubscriptions GetAllDataSubscriptions()
		{
			ClearException();

			try
			{
				return new DataSubscriptions(Service.GetAllDataSubscriptions());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataSubscriptions();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataSubscription.
		/// </summary>
		DataSubscription _DataContentActions.GetDataSubscriptionForCode(string code)
		{
			return GetDataSubscription(code);
		}

		public DataSubscription GetDataSubscription(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataSubscriptionForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataSubscription GetDataSubscription(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataSubscription(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// subscription is dereferenced before any try, so null throws to the caller.
		/// </summary>
		public bool DeleteDataSubscription(DataSubscription subscription)
		{
			return DeleteDataSubscription(subscription.Id);
		}

		public bool DeleteDataSubscription(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataSubscription(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Routed to UpdateDataSubscriptions; creation and update send the same service request.
		/// </summary>
		public bool CreateDataSubscriptions(ref DataSubscriptions subscriptions)
		{
			return UpdateDataSubscriptions(ref subscriptions);
		}

		public bool UpdateDataSubscriptions(ref DataSubscriptions subscriptions)
		{
			ClearException();

			try
			{
				subscriptions = new DataSubscriptions(Service.UpdateDataSubscriptions(subscriptions.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataSubscription(ref DataSubscription subscription)
		{
			return UpdateDataSubscription(ref subscription);
		}

		/// <summary>
		/// subscription is passed to the service as is; a null value reaches the service inside the
		/// try, so any exception it raises is recorded.
		/// </summary>
		public bool UpdateDataSubscription(ref DataSubscription subscription)
		{
			ClearException();

			try
			{
				subscription = Service.UpdateDataSubscription(subscription);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// COM callers pass a StringCollection. Here it is accepted as the
		/// IEnumerable&lt;string&gt; parameter of the public overload.
		/// </summary>
		bool _DataContentActions.MapDataContentRelations(StringCollection relationUris)
		{
			return MapDataContentRelations(relationUris);
		}

		public bool MapDataContentRelations(System.Collections.Generic.IEnumerable<string> relationUris)
		{
			ClearException();

			try
			{
				// AsArray converts the sequence into the array form the service call takes.
				Service.MapDataContentRelations(relationUris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// COM-visible name for the URI overload of GetDatasetPackage.
		/// </summary>
		DatasetPackage _DataContentActions.GetDatasetPackageForUri(string uri)
		{
			return GetDatasetPackage(uri);
		}

		public DatasetPackage GetDatasetPackage(string uri)
		{
			ClearException();

			try
			{
				return Service.GetDatasetPackageForUri(uri);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DatasetPackage GetDatasetPackage(int id)
		{
			ClearException();

			try
			{
				return Service.GetDatasetPackage(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM-visible name for the URI overload of DeleteDatasetPackage.
		/// </summary>
		bool _DataContentActions.DeleteDatasetPackageForUri(string uri)
		{
			return DeleteDatasetPackage(uri);
		}

		/// <summary>
		/// Deletes by URI through a separate service operation, parallel to the id overload below.
		/// </summary>
		public bool DeleteDatasetPackage(string uri)
		{
			ClearException();

			try
			{
				Service.DeleteDatasetPackageForUri(uri);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// datasetPackage is dereferenced before any try, so null throws to the caller.
		/// </summary>
		public bool DeleteDatasetPackage(DatasetPackage datasetPackage)
		{
			return DeleteDatasetPackage(datasetPackage.Id);
		}

		public bool DeleteDatasetPackage(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDatasetPackage(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Routed to UpdateDatasetPackage; on success datasetPackage is replaced with the service's
		/// copy.
		/// </summary>
		public bool CreateDatasetPackage(ref DatasetPackage datasetPackage)
		{
			return UpdateDatasetPackage(ref datasetPackage);
		}

		public bool UpdateDatasetPackage(ref DatasetPackage datasetPackage)
		{
			ClearException();

			try
			{
				datasetPackage = Service.UpdateDatasetPackage(datasetPackage);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns info objects, while GetAllDataPackages returns the full DataPackage entities;
		/// each falls back to its own empty collection type.
		/// </summary>
		public DataPackageInfos GetAllDataPackageInfos()
		{
			ClearException();

			try
			{
				return new DataPackageInfos(Service.GetAllDataPackageInfos());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataPackageInfos();
			}
		}

		public DataPackages GetAllDataPackages()
		{
			ClearException();

			try
			{
				return new DataPackages(Service.GetAllDataPackages());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataPackages();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataPackage.
		/// </summary>
		DataPackage _DataContentActions.GetDataPackageForCode(string code)
		{
			return GetDataPackage(code);
		}
		
		public DataPackage GetDataPackage(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataPackageForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataPackage GetDataPackage(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataPackage(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Takes the info type, so a DataPackageInfo from GetAllDataPackageInfos can be deleted
		/// directly; package must not be null.
		/// </summary>
		public bool DeleteDataPackage(DataPackageInfo package)
		{
			return DeleteDataPackage(package.Id);
		}

		public bool DeleteDataPackage(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataPackage(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataPackage(ref DataPackage package)
		{
			return UpdateDataPackage(ref package);
		}

		/// <summary>
		/// Same replace-on-success rule as the other single-entity updates.
		/// </summary>
		public bool UpdateDataPackage(ref DataPackage package)
		{
			ClearException();

			try
			{
				package = Service.UpdateDataPackage(package);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// No checks are done here: criteria, page and pageSize go to the service unchanged. A
		/// request the service rejects by throwing yields an empty DataLoads.
		/// </summary>
		public DataLoads SearchDataLoads(DataLoadSearchCriteria criteria, int page, int pageSize)
		{
			ClearException();

			try
			{
				return new DataLoads(Service.SearchDataLoads(criteria, page, pageSize));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataLoads();
			}
		}

		/// <summary>
		/// COM-visible name for the file-name overload of GetDataLoadNotificationLog.
		/// </summary>
		string _DataContentActions.GetDataLoadNotificationLogForFile(string filename)
		{
			return GetDataLoadNotificationLog(filename);
		}

		/// <summary>
		/// Returns null when the service call throws.
		/// </summary>
		public string GetDataLoadNotificationLog(string filename)
		{
			ClearException();

			try
			{
				return Service.GetDataLoadNotificationLogForFile(filename);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public string GetDataLoadNotificationLog(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataLoadNotificationLog(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Returns the string the service gives for filename, or null if the call throws.
		/// </summary>
		public string GetDataLoadGdmxFile(string filename)
		{
			ClearException();

			try
			{
				return Service.GetDataLoadGdmxFile(filename);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM callers pass a StringCollection, which is accepted as the IEnumerable&lt;string&gt;
		/// parameter of the public GetDataLoad overload.
		/// </summary>
		DataLoad _DataContentActions.GetDataLoadForFiles(StringCollection filenames)
		{
			return GetDataLoad(filenames);
		}

		public DataLoad GetDataLoad(System.Collections.Generic.IEnumerable<string> filenames)
		{
			ClearException();

			try
			{
				// Looks up one DataLoad from several file names at once; the sequence is converted
				// with AsArray before the call.
				return Service.GetDataLoadForFileNames(filenames.AsArray());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		DataLoad _DataContentActions.GetDataLoadForFile(string filename)
		{
			return GetDataLoad(filename);
		}

		/// <summary>
		/// Single-file lookup through GetDataLoadForFileName, separate from the multi-file service
		/// operation.
		/// </summary>
		public DataLoad GetDataLoad(string filename)
		{
			ClearException();

			try
			{
				return Service.GetDataLoadForFileName(filename);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataLoad GetDataLoad(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataLoad(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// dataLoad must not be null; its Id is read outside any try.
		/// </summary>
		public bool DeleteDataLoad(DataLoad dataLoad)
		{
			return DeleteDataLoad(dataLoad.Id);
		}

		public bool DeleteDataLoad(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataLoad(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Routed to UpdateDataLoad; there is no separate create request.
		/// </summary>
		public bool CreateDataLoad(ref DataLoad dataLoad)
		{
			return UpdateDataLoad(ref dataLoad);
		}

		public bool UpdateDataLoad(ref DataLoad dataLoad)
		{
			ClearException();

			try
			{
				dataLoad = Service.UpdateDataLoad(dataLoad);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Empty DataContentSets on failure, with the cause in Exception.
		/// </summary>
		public DataContentSets GetAllDataContentSets()
		{
			ClearException();

			try
			{
				return new DataContentSets(Service.GetAllDataContentSets());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataContentSets();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataContentSet.
		/// </summary>
		DataContentSet _DataContentActions.GetDataContentSetForCode(string code)
		{
			return GetDataContentSet(code);
		}

		public DataContentSet GetDataContentSet(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataContentSetForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}
		
		public DataContentSet GetDataContentSet(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataContentSet(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// contentSet must not be null; its Id is read before the id overload's try.
		/// </summary>
		public bool DeleteDataContentSet(DataContentSet contentSet)
		{
			return DeleteDataContentSet(contentSet.Id);
		}

		public bool DeleteDataContentSet(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataContentSet(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContentSets(ref DataContentSets contentSets)
		{
			return UpdateDataContentSets(ref contentSets);
		}

		/// <summary>
		/// Same collection update rule: the caller's collection is replaced with one built from the
		/// service result only on success.
		/// </summary>
		public bool UpdateDataContentSets(ref DataContentSets contentSets)
		{
			ClearException();

			try
			{
				contentSets = new DataContentSets(Service.UpdateDataContentSets(contentSets.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContentSet(ref DataContentSet contentSet)
		{
			return UpdateDataContentSet(ref contentSet);
		}

		public bool UpdateDataContentSet(ref DataContentSet contentSet)
		{
			ClearException();

			try
			{
				contentSet = Service.UpdateDataContentSet(contentSet);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Criteria and paging values are forwarded unchanged; a failed search yields an empty
		/// DataContentFileInfos.
		/// </summary>
		public DataContentFileInfos SearchDataFiles(ContentSearchCriteria criteria, int page, int pageSize)
		{
			ClearException();

			try
			{
				return new DataContentFileInfos(Service.SearchDataFiles(criteria, page, pageSize));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataContentFileInfos();
			}
		}

		public DataContentFileInfos GetAllDataContentFileInfos()
		{
			ClearException();

			try
			{
				return new DataContentFileInfos(Service.GetAllDataContentFileInfos());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataContentFileInfos();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataContentFile.
		/// </summary>
		DataContentFile _DataContentActions.GetDataContentFileForCode(string code)
		{
			return GetDataContentFile(code);
		}

		public DataContentFile GetDataContentFile(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataContentFileForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataContentFile GetDataContentFile(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataContentFile(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// By-id info lookup; it uses a separate service call from GetDataContentFile, which
		/// returns the full entity.
		/// </summary>
		public DataContentFileInfo GetDataContentFileInfo(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataContentFileInfo(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Accepts the info type, so results from SearchDataFiles or GetAllDataContentFileInfos can
		/// be deleted directly; file must not be null.
		/// </summary>
		public bool DeleteDataContentFile(DataContentFileInfo file)
		{
			return DeleteDataContentFile(file.Id);
		}

		public bool DeleteDataContentFile(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataContentFile(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContentFiles(ref DataContentFiles contentFiles)
		{
			return UpdateDataContentFiles(ref contentFiles);
		}

		/// <summary>
		/// Handles full DataContentFile entities. The overload taking DataContentFileInfos below
		/// calls a different service operation.
		/// </summary>
		public bool UpdateDataContentFiles(ref DataContentFiles contentFiles)
		{
			ClearException();

			try
			{
				contentFiles = new DataContentFiles(Service.UpdateDataContentFiles(contentFiles.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContentFile(ref DataContentFile contentFile)
		{
			return UpdateDataContentFile(ref contentFile);
		}

		public bool UpdateDataContentFile(ref DataContentFile contentFile)
		{
			ClearException();

			try
			{
				contentFile = Service.UpdateDataContentFile(contentFile);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// COM-visible name for creating info collections. It calls the public
		/// CreateDataContentFiles overload whose ref parameter is DataContentFileInfos, which then
		/// reaches UpdateDataContentFileInfos.
		/// </summary>
		bool _DataContentActions.CreateDataContentFileInfos(ref DataContentFileInfos contentFiles)
		{
			return CreateDataContentFiles(ref contentFiles);
		}

		/// <summary>
		/// Overload resolution on the argument type picks the DataContentFileInfos version of
		/// UpdateDataContentFiles, not the DataContentFiles one.
		/// </summary>
		public bool CreateDataContentFiles(ref DataContentFileInfos contentFiles)
		{
			return UpdateDataContentFiles(ref contentFiles);
		}

		bool _DataContentActions.UpdateDataContentFileInfos(ref DataContentFileInfos contentFiles)
		{
			return UpdateDataContentFiles(ref contentFiles);
		}

		/// <summary>
		/// Parallel to the DataContentFiles overload, but it sends info objects to
		/// UpdateDataContentFileInfos and rebuilds a DataContentFileInfos from the result.
		/// </summary>
		public bool UpdateDataContentFiles(ref DataContentFileInfos contentFiles)
		{
			ClearException();

			try
			{
				contentFiles = new DataContentFileInfos(Service.UpdateDataContentFileInfos(contentFiles.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// COM-visible name; it reaches UpdateDataContentFile(ref DataContentFileInfo) through the
		/// public Create overload.
		/// </summary>
		bool _DataContentActions.CreateDataContentFileInfo(ref DataContentFileInfo contentFile)
		{
			return CreateDataContentFile(ref contentFile);
		}

		/// <summary>
		/// COM-visible name for the info overload of UpdateDataContentFile.
		/// </summary>
		bool _DataContentActions.UpdateDataContentFileInfo(ref DataContentFileInfo contentFile)
		{
			return UpdateDataContentFile(ref contentFile);
		}
		
		public bool CreateDataContentFile(ref DataContentFileInfo contentFile)
		{
			return UpdateDataContentFile(ref contentFile);
		}

		/// <summary>
		/// Sends the info object through UpdateDataContentFileInfo and replaces the caller's
		/// variable with the result on success.
		/// </summary>
		public bool UpdateDataContentFile(ref DataContentFileInfo contentFile)
		{
			ClearException();

			try
			{
				contentFile = Service.UpdateDataContentFileInfo(contentFile);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Returns info objects. There is no GetAll method here returning full DataContent
		/// entities.
		/// </summary>
		public DataContentInfos GetAllDataContentInfos()
		{
			ClearException();

			try
			{
				return new DataContentInfos(Service.GetAllDataContentInfos());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataContentInfos();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataContent.
		/// </summary>
		DataContent _DataContentActions.GetDataContentForCode(string code)
		{
			return GetDataContent(code);
		}

		public DataContent GetDataContent(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataContentForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataContent GetDataContent(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataContent(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}
		
		/// <summary>
		/// content must not be null; its Id is read before any try.
		/// </summary>
		public bool DeleteDataContent(DataContent content)
		{
			return DeleteDataContent(content.Id);
		}

		public bool DeleteDataContent(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataContent(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContents(ref DataContents contents)
		{
			return UpdateDataContents(ref contents);
		}

		/// <summary>
		/// Same collection update rule as the other plural updates.
		/// </summary>
		public bool UpdateDataContents(ref DataContents contents)
		{
			ClearException();

			try
			{
				contents = new DataContents(Service.UpdateDataContents(contents.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContent(ref DataContent content)
		{
			return UpdateDataContent(ref content);
		}

		public bool UpdateDataContent(ref DataContent content)
		{
			ClearException();

			try
			{
				content = Service.UpdateDataContent(content);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// DataContact has only an id lookup; there is no by-code or GetAll variant.
		/// </summary>
		public DataContact GetDataContact(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataContact(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// contact must not be null; its Id is read outside any try.
		/// </summary>
		public bool DeleteDataContact(DataContact contact)
		{
			return DeleteDataContact(contact.Id);
		}

		public bool DeleteDataContact(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataContact(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContacts(ref DataContacts contacts)
		{
			return UpdateDataContacts(ref contacts);
		}

		/// <summary>
		/// The caller's collection is replaced with one built from the service result only on
		/// success.
		/// </summary>
		public bool UpdateDataContacts(ref DataContacts contacts)
		{
			ClearException();

			try
			{
				contacts = new DataContacts(Service.UpdateDataContacts(contacts.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataContact(ref DataContact contact)
		{
			return UpdateDataContact(ref contact);
		}

		public bool UpdateDataContact(ref DataContact contact)
		{
			ClearException();

			try
			{
				contact = Service.UpdateDataContact(contact);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// license must not be null; its Id is read before the id overload's try.
		/// </summary>
		public Users GetDataLicenseUsers(DataLicense license)
		{
			return GetDataLicenseUsers(license.Id);
		}

		public Users GetDataLicenseUsers(int licenseId)
		{
			ClearException();

			try
			{
				// Returns an empty Users collection on failure, not null.
				return new Users(Service.GetDataLicenseUsers(licenseId));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new Users();
			}
		}

		/// <summary>
		/// Both arguments are dereferenced outside any try: license.Id and users.GetIds() both
		/// throw to the caller if license or users is null.
		/// </summary>
		public bool RemoveDataLicenseUsers(DataLicense license, DataUsers users)
		{
			return RemoveDataLicenseUsers(license.Id, users.GetIds());
		}

		/// <summary>
		/// COM callers pass an Int32Collection, which is accepted as the IEnumerable&lt;int&gt;
		/// parameter of the public overload.
		/// </summary>
		bool _DataContentActions.RemoveDataLicenseUsers(int licenseId, Int32Collection userIds)
		{
			return RemoveDataLicenseUsers(licenseId, userIds);
		}

		public bool RemoveDataLicenseUsers(int licenseId, System.Collections.Generic.IEnumerable<int> userIds)
		{
			ClearException();

			try
			{
				// AsArray converts the user ids into the array form the service call takes; the
				// license id is passed unchanged.
				Service.RemoveDataLicenseUsers(licenseId, userIds.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// user must not be null; its Id is read before the id overload's try.
		/// </summary>
		public bool DeleteDataUser(DataUser user)
		{
			return DeleteDataUser(user.Id);
		}

		public bool DeleteDataUser(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataUser(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public DataSuppliers GetAllDataSuppliers()
		{
			ClearException();

			try
			{
				return new DataSuppliers(Service.GetAllDataSuppliers());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataSuppliers();
			}
		}

		/// <summary>
		/// Returns info objects; GetAllDataSuppliers returns the full entities. Each falls back to
		/// its own empty collection type.
		/// </summary>
		public DataSupplierInfos GetAllDataSupplierInfos()
		{
			ClearException();

			try
			{
				return new DataSupplierInfos(Service.GetAllDataSupplierInfos());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataSupplierInfos();
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataSupplier.
		/// </summary>
		DataSupplier _DataContentActions.GetDataSupplierForCode(string code)
		{
			return GetDataSupplier(code);
		}

		public DataSupplier GetDataSupplier(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataSupplierForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM-visible name for the by-code overload of GetDataSupplierInfo.
		/// </summary>
		DataSupplierInfo _DataContentActions.GetDataSupplierInfoForCode(string code)
		{
			return GetDataSupplierInfo(code);
		}

		public DataSupplierInfo GetDataSupplierInfo(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataSupplierForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		public DataSupplier GetDataSupplier(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataSupplier(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// By-id info lookup through the separate GetDataSupplierInfo service call.
		/// </summary>
		public DataSupplierInfo GetDataSupplierInfo(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataSupplierInfo(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// supplier must not be null; its Id is read before any try.
		/// </summary>
		public bool DeleteDataSupplier(DataSupplierInfo supplier)
		{
			return DeleteDataSupplier(supplier.Id);
		}

		public bool DeleteDataSupplier(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataSupplier(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataSuppliers(ref DataSuppliers suppliers)
		{
			return UpdateDataSuppliers(ref suppliers);
		}

		public bool UpdateDataSuppliers(ref DataSuppliers suppliers)
		{
			ClearException();

			try
			{
				suppliers = new DataSuppliers(Service.UpdateDataSuppliers(suppliers.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataSupplierInfos(ref DataSupplierInfos suppliers)
		{
			return UpdateDataSupplierInfos(ref suppliers);
		}

		/// <summary>
		/// Info-collection counterpart of UpdateDataSuppliers, sent through
		/// UpdateDataSupplierInfos.
		/// </summary>
		public bool UpdateDataSupplierInfos(ref DataSupplierInfos suppliers)
		{
			ClearException();

			try
			{
				suppliers = new DataSupplierInfos(Service.UpdateDataSupplierInfos(suppliers.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataSupplier(ref DataSupplier supplier)
		{
			return UpdateDataSupplier(ref supplier);
		}

		public bool UpdateDataSupplier(ref DataSupplier supplier)
		{
			ClearException();

			try
			{
				supplier = Service.UpdateDataSupplier(supplier);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataSupplierInfo(ref DataSupplierInfo supplier)
		{
			return UpdateDataSupplierInfo(ref supplier);
		}

		/// <summary>
		/// Info counterpart of UpdateDataSupplier, with the same replace-on-success rule.
		/// </summary>
		public bool UpdateDataSupplierInfo(ref DataSupplierInfo supplier)
		{
			ClearException();

			try
			{
				supplier = Service.UpdateDataSupplierInfo(supplier);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Empty DataLicenses on failure, with the cause in Exception.
		/// </summary>
		public DataLicenses GetAllDataLicenses()
		{
			ClearException();

			try
			{
				return new DataLicenses(Service.GetAllDataLicenses());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataLicenses();
			}
		}

		public DataLicense GetDataLicense(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataLicense(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// license must not be null; its Id is read outside any try.
		/// </summary>
		public bool DeleteDataLicense(DataLicense license)
		{
			return DeleteDataLicense(license.Id);
		}

		public bool DeleteDataLicense(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataLicense(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataLicenses(ref DataLicenses licenses)
		{
			return UpdateDataLicenses(ref licenses);
		}

		/// <summary>
		/// The caller's collection is replaced only when UpdateDataLicenses returns without
		/// throwing.
		/// </summary>
		public bool UpdateDataLicenses(ref DataLicenses licenses)
		{
			ClearException();

			try
			{
				licenses = new DataLicenses(Service.UpdateDataLicenses(licenses.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataLicense(ref DataLicense license)
		{
			return UpdateDataLicense(ref license);
		}

		public bool UpdateDataLicense(ref DataLicense license)
		{
			ClearException();

			try
			{
				license = Service.UpdateDataLicense(license);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion

		#region Public

		/// <summary>
		/// Hides the base NewInstance with a DataContentActions return type. Because it hides
		/// rather than overrides, a call through a ServiceActions reference runs the base version
		/// instead.
		/// </summary>
		public new DataContentActions NewInstance()
		{
			return NewInstance<DataContentActions>();
		}

		public new DataContentActions NewInstance(int timeout)
		{
			return NewInstance<DataContentActions>(timeout);
		}

		public new DataContentActions NewInstance(string username, string password)
		{
			return NewInstance<DataContentActions>(username, password);
		}

		public new DataContentActions NewInstance(ServerOption options)
		{
			return NewInstance<DataContentActions>(options);
		}

		/// <summary>
		/// Reads through Service, so asking for ServiceInfo builds a proxy if none exists yet.
		/// </summary>
		public override API.ServiceInfo ServiceInfo
		{
			get { return Service.ServiceInfo; }
		}

		/// <summary>
		/// Hides object.GetType rather than overriding it. The hidden version is used only through
		/// a DataContentActions-typed reference; through an object reference, the runtime GetType
		/// runs instead.
		/// </summary>
		public new Type GetType()
		{
			return typeof(DataContentActions);
		}

		/// <summary>
		/// Lazy creation: the first access builds a proxy from the current ServerUri, and later
		/// accesses reuse it until the field is cleared.
		/// </summary>
		public DataContentActionsService Service
		{
			get { return _Service ?? (_Service = new DataContentActionsService(ServerUri)); }
		}
		
		public override void Connect(ServerUri uri)
		{
			// An early-bound connection builds the proxy at once, replacing any earlier one.
			// Otherwise any existing proxy is disposed and cleared, so the next call through
			// Service builds one from the new uri.
			if (uri.EarlyBinding) _Service = new DataContentActionsService(uri);
			else { _Service?.Dispose(); _Service = null; }

			base.Connect(uri);
		}

		public override void Disconnect()
		{
			// Disposing and clearing means a later Service access builds a fresh proxy rather than
			// reusing a disposed one.
			_Service?.Dispose();
			_Service = null;

			base.Disconnect();
		}

		public override void Abort()
		{
			// Uses the field directly, not Service, so no proxy is created just to be aborted.
			_Service?.Abort();

			base.Abort();
		}

		public override void CancelAsync(object userState)
		{
			// Forwards only to an existing proxy; with none, only the base cancellation runs.
			_Service?.CancelAsync(userState);

			base.CancelAsync(userState);
		}

		protected override void SetPassword(string password)
		{
			// Only a proxy that already exists gets the password here; none is created by this
			// call.
			_Service?.SetPassword(password);

			base.SetPassword(password);
		}
		
		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Without an argument, the instance targets localhost on port 80.
		/// </summary>
		public DataContentActions()
			: this("http://localhost:80/")
		{}

		public DataContentActions(string uri)
			: this(new ServerUri(uri))
		{}

		/// <summary>
		/// Passes a null host to the base constructor.
		/// </summary>
		public DataContentActions(ServerUri uri)
			: this(null, uri)
		{}

		public DataContentActions(ServiceActions host, ServerUri uri)
			: base(host)
		{
			// Connect is virtual and runs from the constructor. With EarlyBinding the proxy exists
			// once construction ends; otherwise it is built on the first Service access.
			Connect(uri);
		}

		#endregion
	}
}
