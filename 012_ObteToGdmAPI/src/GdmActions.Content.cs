using System;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary> <c>IGdmAPI</c> implementation of the GDM API using web services.</summary>
    public partial class GdmActions : GdmBaseActions, _GdmActions
    {
        #region IGdmActions - DataContent

        /// <summary>
        ///     Updates an existing data supplier, if the data supplier doesn't exists then a new one is created.
        /// </summary>
        /// <param name="suppliers"></param>
        /// <returns></returns>
        public bool UpdateDataSuppliers(ref DataSuppliers suppliers)
        {
            // The collection is passed by ref, so the wrapper may replace the caller's reference,
            // for example with the server's copy that has assigned ids.
            return DataContentActions.UpdateDataSuppliers(ref suppliers);
        }

        /// <summary>
        ///     Creates new supplier infos.
        /// </summary>
        /// <param name="suppliers"></param>
        /// <returns></returns>
        public bool CreateDataSupplierInfos(ref DataSupplierInfos suppliers)
        {
            return DataContentActions.CreateDataSupplierInfos(ref suppliers);
        }

        /// <summary>
        ///     Updates existing supplier infos, if a supplier info doesn't exists, then a new one is created.
        /// </summary>
        /// <param name="suppliers"></param>
        /// <returns></returns>
        public bool UpdateDataSupplierInfos(ref DataSupplierInfos suppliers)
        {
            return DataContentActions.UpdateDataSupplierInfos(ref suppliers);
        }

        /// <summary>
        ///     Creates a new data supplier.
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public bool CreateDataSupplier(ref DataSupplier supplier)
        {
            // This routes to the wrapper's update call, which creates the supplier when it does
            // not yet exist.
            return DataContentActions.UpdateDataSupplier(ref supplier);
        }

        /// <summary>
        ///     Updates an existing data supplier, if a data supplier doesn't exists, then a new one is created.
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public bool UpdateDataSupplier(ref DataSupplier supplier)
        {
            return DataContentActions.UpdateDataSupplier(ref supplier);
        }

        /// <summary>
        ///     Creates a new data supplier info.
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public bool CreateDataSupplierInfo(ref DataSupplierInfo supplier)
        {
            // This routes to the wrapper's update call, which creates the supplier info when it
            // does not yet exist.
            return DataContentActions.UpdateDataSupplierInfo(ref supplier);
        }

        /// <summary>
        ///     Updates an existing data supplier info, if a supplier info doesn't exists, then a new one is created.
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public bool UpdateDataSupplierInfo(ref DataSupplierInfo supplier)
        {
            return DataContentActions.UpdateDataSupplierInfo(ref supplier);
        }

        /// <summary>
        ///     Returns all data licenses.
        /// </summary>
        /// <returns></returns>
        public DataLicenses GetAllDataLicenses()
        {
            return DataContentActions.GetAllDataLicenses();
        }

        /// <summary>
        ///     Returns a data license for a given identifier.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataLicense GetDataLicense(int id)
        {
            return DataContentActions.GetDataLicense(id);
        }

        /// <summary>
        ///     Marks a data license as deleted. If a data license is used by other objects then the delete action is performed,
        ///     but the data license is not removed.
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public bool DeleteDataLicense(DataLicense license)
        {
            return DataContentActions.DeleteDataLicense(license);
        }

        /// <summary>
        ///     Marks a data license as deleted. If a data license is used by other objects then the delete action is performed,
        ///     but the data license is not removed.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteDataLicense(int id)
        {
            return DataContentActions.DeleteDataLicense(id);
        }

        /// <summary>
        ///     Create new data licenses.
        /// </summary>
        /// <param name="licenses"></param>
        /// <returns></returns>
        public bool CreateDataLicenses(ref DataLicenses licenses)
        {
            return DataContentActions.CreateDataLicenses(ref licenses);
        }

        /// <summary>
        ///     Update existing data licenses, if a license doesn't exists, then a new one is created.
        /// </summary>
        /// <param name="licenses"></param>
        /// <returns></returns>
        public bool UpdateDataLicenses(ref DataLicenses licenses)
        {
            return DataContentActions.UpdateDataLicenses(ref licenses);
        }

        /// <summary>
        ///     Creates a new data license.
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public bool CreateDataLicense(ref DataLicense license)
        {
            return DataContentActions.CreateDataLicense(ref license);
        }

        /// <summary>
        ///     Updates an existing data license, if the license doesn't exists, then a new one is created.
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public bool UpdateDataLicense(ref DataLicense license)
        {
            return DataContentActions.UpdateDataLicense(ref license);
        }

        /// <summary> The service info for the data content service.</summary>
        public ServiceInfo DataContentServiceInfo
        {
            // Reading this property creates the data content wrapper if it does not exist yet.
            get { return DataContentService.ServiceInfo; }
        }

        /// <summary> Gets reference to the dataContent service object.</summary>
        public DataContentActionsService DataContentService
        {
            get { return DataContentActions.Service; }
        }

        /// <summary>Access point for the DataContentActions.</summary>
        public DataContentActions DataContentActions
        {
            get
            {
                // The wrapper is created on first use and then reused for every data content call
                // made through this facade.
                if (_DataContentActions == null)
                {
                    _DataContentActions = new DataContentActions(this, ServerUri);

                    // The after-invoke handler is attached only when client options are set, and
                    // only once, when the wrapper is created. Options changed on ServerUri
                    // afterwards have no effect on an existing wrapper.
                    if (ServerUri.Options != ServerOption.None)
                        _DataContentActions.Service.OnAfterInvoke += OnAfterInvoke;
                }

                return _DataContentActions;
            }
        }

        #endregion

        #region IGdmActions - DataQuality

        /// <summary>
        ///     Returns all quality checks matching the given criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public SearchResult<QualityChecks> SearchQualityChecks(
            SearchCriteria <QualityCheckSearchCriteria> criteria)
        {
            return DataQualityActions.SearchQualityChecks(criteria);
        }

        /// <summary>
        ///     Returns quality checks, that are filtered based on their settings.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        public QualityChecks SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize)
        {
            return DataQualityActions.SearchQualityChecks(criteria, page, pageSize);
        }

        /// <summary>
        ///     Returns the count of the quality checks that are filtered based on their settings.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public int SearchQualityChecksCount(QualityCheckSearchCriteria criteria)
        {
            return DataQualityActions.SearchQualityChecksCount(criteria);
        }

        /// <summary>
        ///     Returns the periods for the group for which quality checks exist.
        ///     The searched quality checks are filtered on the quality performed date.
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="periodCode"></param>
        /// <returns></returns>
        public StringCollection SearchGroupPeriodCode(int groupId, string periodCode)
        {
            return DataQualityActions.SearchGroupPeriodCode(groupId, periodCode);
        }

        /// <summary>
        ///     Returns the quality checks for the given ids.
        ///     If a quality check for a given id doesn't exists, then it is skipped.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        QualityChecks _GdmActions.GetQualityChecks(Int32Collection ids)
        {
            // This COM entry point takes an Int32Collection because COM clients cannot pass a
            // generic enumerable. It forwards to the same wrapper.
            return DataQualityActions.GetQualityChecks(ids);
        }

        /// <summary>
        ///     Returns the quality checks for the given ids.
        ///     If a quality check for a given id doesn't exists, then it is skipped.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public QualityChecks GetQualityChecks(System.Collections.Generic.IEnumerable<int> ids)
        {
            return DataQualityActions.GetQualityChecks(ids);
        }

        /// <summary>
        ///     Returns a filter table for quality checks.
        /// </summary>
        /// <returns></returns>
        public ViewPropertyTable GetQualityCheckFilterTable()
        {
            return DataQualityActions.GetQualityCheckFilterTable();
        }

        /// <summary>
        ///     Returns the standard checks available in the system.
        /// </summary>
        /// <returns></returns>
        public StandardChecks GetAllStandardChecks()
        {
            return DataQualityActions.GetAllStandardChecks();
        }

        /// <summary>
        ///     Returns all quality check objects from the start date to the end date.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public QualityChecks GetQualityChecksForRange(DateTime from, DateTime to)
        {
            return DataQualityActions.GetQualityChecksForRange(from, to);
        }

        /// <summary>
        ///     Returns all quality check objects.
        /// </summary>
        /// <returns></returns>
        public QualityChecks GetAllQualityChecks()
        {
            return DataQualityActions.GetAllQualityChecks();
        }

        public QualityCheck GetQualityCheck(int id)
        {
            return DataQualityActions.GetQualityCheck(id);
        }

        /// <summary>
        ///     Deletes a quality check.
        /// </summary>
        /// <param name="check"></param>
        /// <returns></returns>
        public bool DeleteQualityCheck(QualityCheck check)
        {
            return DataQualityActions.DeleteQualityCheck(check);
        }

        /// <summary>
        ///     Deletes a quality check.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteQualityCheck(int id)
        {
            return DataQualityActions.DeleteQualityCheck(id);
        }

        /// <summary>
        ///     Delete the quality checks that refer to the quality checks.
        /// </summary>
        /// <param name="checks"></param>
        /// <returns></returns>
        public bool DeleteQualityChecks(System.Collections.Generic.IEnumerable<QualityCheck> checks)
        {
            return DataQualityActions.DeleteQualityChecks(checks);
        }


        /// <summary>
        ///     Delete the quality checks that refer to the quality checks.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool _GdmActions.DeleteQualityChecks(Int32Collection ids)
        {
            // The cast picks the IEnumerable<int> overload explicitly, because Int32Collection
            // would otherwise be ambiguous between overloads.
            return DataQualityActions.DeleteQualityChecks((System.Collections.Generic.IEnumerable<int>)ids);
        }

        /// <summary>
        ///     Delete the quality checks that refer to the quality checks.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool DeleteQualityChecks(System.Collections.Generic.IEnumerable<int> ids)
        {
            return DataQualityActions.DeleteQualityChecks(ids);
        }

        /// <summary>
        ///     Performs a data check On the provided URIs for all series that belongs to a contracted product, and have been
        ///     updated the last 30 days.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        bool _GdmActions.CheckDataCompleteness(StringCollection uris)
        {
            return DataQualityActions.CheckDataCompleteness(uris);
        }

        /// <summary>
        ///     Performs a data check on the provided URIs for all series that belongs to a contracted product, and have been
        ///     updated the last 30 days.
        /// </summary>
        /// <param name="uris"></param>
        /// <returns></returns>
        public bool CheckDataCompleteness(System.Collections.Generic.IEnumerable<string> uris)
        {
            return DataQualityActions.CheckDataCompleteness(uris);
        }

        /// <summary>
        ///     Returns all data suspects matching the given criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public SearchResult<DataSuspects> SearchDataSuspects(SearchCriteria <DataSuspectCriteria> criteria)
        {
            return DataQualityActions.SearchDataSuspects(criteria);
        }

        /// <summary>
        ///     Returns data suspects, that are filtered based on their settings.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        public DataSuspects SearchDataSuspects(DataSuspectCriteria criteria, int page, int pageSize)
        {
            return DataQualityActions.SearchDataSuspects(criteria, page, pageSize);
        }

        /// <summary>
        ///     Returns the count of the data suspects that are filtered based on their settings.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public int SearchDataSuspectsCount(DataSuspectCriteria criteria)
        {
            return DataQualityActions.SearchDataSuspectsCount(criteria);
        }


        /// <summary>
        ///     Returns a filter table for data suspects.
        /// </summary>
        /// <param name="check"> Data suspects are created by a quality check, so it is mandatory to provide a qualitycheck.</param>
        /// <returns></returns>
        public ViewPropertyTable GetDataSuspectFilterTable(QualityCheck check)
        {
            return DataQualityActions.GetDataSuspectFilterTable(check);
        }

        /// <summary>
        ///     Returns a filter table for data suspects.
        /// </summary>
        /// <param name="checkId"> Data suspects are created by a quality check, so it is mandatory to provide a qualitycheck.</param>
        /// <returns></returns>
        public ViewPropertyTable GetDataSuspectFilterTable(int checkId)
        {
            return DataQualityActions.GetDataSuspectFilterTable(checkId);
        }

        /// <summary>
        ///     Returns the data suspects that exists for the provided uris.
        /// </summary>
        /// <param name="uris">The series uris.</param>
        /// <returns></returns>
        DataSuspects _GdmActions.GetDataSuspectsForUris(StringCollection uris)
        {
            // This is a COM entry point with a distinct name, because COM does not support
            // overloads. It forwards to the public overload that takes an enumerable.
            return GetDataSuspects(uris);
        }

        /// <summary>
        ///     Returns the data suspects that exists for the provided uris.
        /// </summary>
        /// <param name="uris">The series uris.</param>
        /// <returns></returns>
        public DataSuspects GetDataSuspects(System.Collections.Generic.IEnumerable<string> uris)
        {
            return DataQualityActions.GetDataSuspects(uris);
        }

        /// <summary>
        /// Returns the data suspects that exists for the provided uri.
        /// </summary>
        /// <param name="uri">The series uri.</param>
        /// <returns></returns>
        DataSuspects _GdmActions.GetDataSuspectsForUri(string uri)
        {
            // This is a COM entry point with a distinct name, because COM does not support
            // overloads. It forwards to the single-uri overload.
            return GetDataSuspects(uri);
        }

        /// <summary>
        /// Returns the data suspects that exists for the provided uri.
        /// </summary>
        /// <param name="uri">The series uri.</param>
        /// <returns></returns>
        public DataSuspects GetDataSuspects(string uri)
        {
            return DataQualityActions.GetDataSuspects(uri);
        }

        /// <summary>
        ///     Returns all filter values for data suspect criteria filter. The filter filters data suspects where the suspect
        ///     resolving is not
        ///     resolved.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public StringCollection FilterDataSuspects(string fieldName)
        {
            return DataQualityActions.FilterDataSuspects(fieldName);
        }

        /// <summary>
        ///     Returns a data suspect.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSuspect GetDataSuspect(int id)
        {
            return DataQualityActions.GetDataSuspect(id);
        }

        /// <summary>
        ///     Deletes a suspect action.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool DeleteSuspectAction(SuspectAction action)
        {
            return DataQualityActions.DeleteSuspectAction(action);
        }

        /// <summary>
        ///     Deletes the suspect action that matches the given identifier.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteSuspectAction(int id)
        {
            return DataQualityActions.DeleteSuspectAction(id);
        }

        /// <summary>
        ///     Deletes a data suspect if it exists. If it doesn't exist, it returns success.
        /// </summary>
        /// <param name="suspect"></param>
        /// <returns></returns>
        public bool DeleteDataSuspect(DataSuspect suspect)
        {
            return DataQualityActions.DeleteDataSuspect(suspect);
        }

        /// <summary>
        ///     Deletes a data suspect if it exists. If it doesn't exist, it returns success.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteDataSuspect(int id)
        {
            return DataQualityActions.DeleteDataSuspect(id);
        }

        /// <summary>
        ///     Updates suspect states for data suspects belonging to a given range.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="rangeUri"> The uri of the range.</param>
        /// <param name="value">The state of the data suspects.</param>
        /// <returns></returns>
        bool _GdmActions.UpdateSuspectStatuses(StringCollection uris, string rangeUri, double value)
        {
            return DataQualityActions.UpdateSuspectStatuses(uris, rangeUri, value);
        }

        /// <summary>
        ///     Updates suspect states for data suspects belonging to a given range.
        /// </summary>
        /// <param name="uris"></param>
        /// <param name="rangeUri"> The uri of the range.</param>
        /// <param name="value">The state of the data suspects.</param>
        /// <returns></returns>
        public bool UpdateSuspectStatuses(System.Collections.Generic.IEnumerable<string> uris, string rangeUri, double value)
        {
            return DataQualityActions.UpdateSuspectStatuses(uris, rangeUri, value);
        }

        /// <summary>
        ///     Updates suspect statuses for a data suspect.
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="rangeUri"> The uri of the range.</param>
        /// <param name="value">The state of the data suspect.</param>
        /// <returns></returns>
        public bool UpdateSuspectStatus(string uri, string rangeUri, double value)
        {
            return DataQualityActions.UpdateSuspectStatus(uri, rangeUri, value);
        }

        /// <summary>
        /// Creates new suspect actions.
        /// </summary>
        /// <remarks>
        /// <para>A suspect action describes the information of the change made when confirming a data suspect.</para>
        /// </remarks>
        /// <param name="actions"></param>
        /// <returns></returns>
        public bool CreateSuspectActions(ref SuspectActions actions)
        {
            return DataQualityActions.CreateSuspectActions(ref actions);
        }

        /// <summary>
        /// Updates existing suspect actions, if a suspect action doesn't exists then a new one is created.
        /// </summary>
        /// <remarks>
        ///     <para>A suspect action describes the information of the change made when confirming a data suspect.</para>
        /// </remarks>
        /// <param name="actions"></param>
        /// <returns></returns>
        public bool UpdateSuspectActions(ref SuspectActions actions)
        {
            return DataQualityActions.UpdateSuspectActions(ref actions);
        }

        /// <summary>
        /// Creates a new suspect action.
        /// </summary>
        /// <remarks>
        ///     <para>A suspect action describes the information of the change made when confirming a data suspect.</para>
        /// </remarks>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool CreateSuspectAction(ref SuspectAction action)
        {
            return DataQualityActions.CreateSuspectAction(ref action);
        }

        /// <summary>
        /// Updates an existing suspect action, if the suspect action doesn't exists then a new one is created.
        /// </summary>
        /// <remarks>
        ///     <para>A suspect action describes the information of the change made when confirming a data suspect.</para>
        /// </remarks>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool UpdateSuspectAction(ref SuspectAction action)
        {
            return DataQualityActions.UpdateSuspectAction(ref action);
        }

        /// <summary>
        ///     Creates new data suspect objects and updates existing data suspects. Active states are not updated, unless they
        ///     are
        ///     marked as dirty.
        /// </summary>
        /// <remarks>
        ///     <para>Data suspects will be created If a data suspect doesn't exist.</para>
        /// </remarks>
        /// <param name="suspects"></param>
        /// <returns></returns>
        public bool CreateDataSuspects(ref DataSuspects suspects)
        {
            // Creation goes through the update path, which creates missing suspects and updates
            // existing ones.
            return UpdateDataSuspects(ref suspects);
        }

        /// <summary>
        ///     Updates new, existing data suspect objects. Active states are not updated, unless they
        ///     are marked as dirty.
        /// </summary>
        /// <param name="suspects"></param>
        /// <returns></returns>
        public bool UpdateDataSuspects(ref DataSuspects suspects)
        {
            return DataQualityActions.UpdateDataSuspects(ref suspects);
        }


        /// <summary>
        ///     Creates a new data suspect. The active state is not updated, unless it is marked as dirty.
        /// </summary>
        /// <param name="suspect"></param>
        /// <returns></returns>
        public bool CreateDataSuspect(ref DataSuspect suspect)
        {
            return DataQualityActions.CreateDataSuspect(ref suspect);
        }

        /// <summary>
        ///     Updates a new, existing data suspect. The active state is not updated, unless it is marked as dirty.
        /// </summary>
        /// <param name="suspect"></param>
        /// <returns></returns>
        public bool UpdateDataSuspect(ref DataSuspect suspect)
        {
            return DataQualityActions.UpdateDataSuspect(ref suspect);
        }

        /// <summary>
        ///     Returns the data quality information objects sorted by name and code.
        /// </summary>
        /// <returns></returns>
        public DataQualityInfos GetAllDataQualityInfos()
        {
            return DataQualityActions.GetAllDataQualityInfos();
        }

        /// <summary>
        ///     Returns the data quality information objects that matches the given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataQualityInfos GetDataQualityInfos(string name)
        {
            return DataQualityActions.GetDataQualityInfos(name);
        }

        /// <summary>
        ///     Returns all automatic quality checks.
        /// </summary>
        /// <returns></returns>
        public AutomaticDataQualities GetAllAutomaticDataQualities()
        {
            return DataQualityActions.GetAllAutomaticDataQualities();
        }

        /// <summary>
        ///     Returns the automatic quality check that matches the given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public AutomaticDataQualities GetAutomaticDataQualities(string name)
        {
            return DataQualityActions.GetAutomaticDataQualities(name);
        }

        /// <summary>
        /// Returns the latest revision of the automatic data quality that matches the given name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public AutomaticDataQuality GetLatestAutomaticDataQuality(string name)
        {
            return DataQualityActions.GetLatestAutomaticDataQuality(name);
        }

        /// <summary>
        /// Returns the automatic data quality that matches the given identifier.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AutomaticDataQuality GetAutomaticDataQuality(int id)
        {
            return DataQualityActions.GetAutomaticDataQuality(id);
        }
        /// <summary>
        /// Performs a quality check without saving and creating data suspects.
        /// </summary>
        /// <param name="dataQuality"></param>
        /// <param name="periodCode"></param>
        /// <param name="range"></param>
        /// <param name="asTest"></param>
        /// <returns></returns>
        public QualityCheck CheckHistory(AutomaticDataQuality dataQuality, string periodCode, string range, bool asTest)
        {
            // According to its summary, this runs the check without saving anything or creating
            // data suspects.
            return DataQualityActions.CheckHistory(dataQuality, periodCode, range, asTest);
        }

        /// <summary>
        /// Enables or disables execution of data quality checks. If disabled the quality check will not be running on the
        /// scheduled interval.
        /// </summary>
        /// <param name="dataQualities">The data quality objects for which data quality checks should be enabled or disabled.</param>
        /// <param name="isEnabled">Use true to enable, use false to disable.</param>
        /// <returns></returns>
        public bool EnableAutoQualityChecks(System.Collections.Generic.IEnumerable<DataQualityInfo> dataQualities, bool isEnabled)
        {
            return DataQualityActions.EnableAutoQualityChecks(dataQualities, isEnabled);
        }

        /// <summary>
        /// Enables or disables execution of data quality checks. If disabled the quality check will not be running on the
        /// scheduled interval.
        /// </summary>
        /// <param name="ids">The data quality by id for which data quality checks should be enabled or disabled.</param>
        /// <param name="isEnabled">Use true to enable, use false to disable.</param>
        /// <returns></returns>
        bool _GdmActions.EnableAutoQualityChecks(Int32Collection ids, bool isEnabled)
        {
            // The cast picks the IEnumerable<int> overload explicitly, so the COM entry point and
            // the public method share one path.
            return DataQualityActions.EnableAutoQualityChecks((System.Collections.Generic.IEnumerable<int>)ids, isEnabled);
        }

        /// <summary>
        /// Enables or disables execution of data quality checks. If disabled the quality check will not be running on the
        /// scheduled interval.
        /// </summary>
        /// <param name="ids">The data quality by id for which data quality checks should be enabled or disabled.</param>
        /// <param name="isEnabled">Use true to enable, use false to disable.</param>
        /// <returns></returns>
        public bool EnableAutoQualityChecks(System.Collections.Generic.IEnumerable<int> ids, bool isEnabled)
        {
            return DataQualityActions.EnableAutoQualityChecks(ids, isEnabled);
        }

        /// <summary>
        /// Rolls back a published automatic data quality one version.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool RollbackAutomaticDataQuality(string name)
        {
            return DataQualityActions.RollbackAutomaticDataQuality(name);
        }

        /// <summary>
        /// Deletes a specific version of an automatic data quality.
        /// </summary>
        /// <param name="id" />
        /// <returns></returns>
        public bool DeleteQualityCheckVersion(int id)
        {
            return DataQualityActions.DeleteQualityCheckVersion(id);
        }

        /// <summary>
        /// Deletes specific versions of automatic data qualities.
        /// </summary>
        /// <param name="ids" />
        /// <returns></returns>
        bool _GdmActions.DeleteQualityCheckVersions(Int32Collection ids)
        {
            return DataQualityActions.DeleteQualityCheckVersions(ids);
        }

        /// <summary>
        /// Deletes specific versions of automatic data qualities.
        /// </summary>
        /// <param name="ids" />
        /// <returns></returns>
        public bool DeleteQualityCheckVersions(System.Collections.Generic.IEnumerable<int> ids)
        {
            return DataQualityActions.DeleteQualityCheckVersions(ids);
        }

        /// <summary>
        /// Updates a specific version of an automatic data quality state based on provided <see cref="DataQualityInfo" />
        /// and <see cref="DeployState" />.
        /// </summary>
        /// <param name="dataQuality">The data quality that contains the id and revision of the version that needs to be updated.</param>
        /// <param name="state">The state of the version.</param>
        /// <returns></returns>
        public bool SetAutoQualityCheckVersionState(DataQualityInfo dataQuality, DeployState state)
        {
            return DataQualityActions.SetAutoQualityCheckVersionState(dataQuality, state);
        }

        /// <summary>
        /// Updates a specific version of an automatic data quality state based on provided id and <see cref="DeployState" />.
        /// </summary>
        /// <param name="id">The id of the version that needs to be updated.</param>
        /// <param name="state">The state of the version.</param>
        /// <returns></returns>
        public bool SetAutoQualityCheckVersionState(int id, DeployState state)
        {
            return DataQualityActions.SetAutoQualityCheckVersionState(id, state);
        }

        /// <summary>
        ///     Sets the published version for the given version id.
        /// </summary>
        /// <param name="dataQuality"> The data quality that contains both an id and revision for the version that should be
        ///     published.</param>
        /// <returns></returns>
        [Obsolete("Use SetAutoQualityCheckVersionState")]
        public bool SetProductionAutoQuality(DataQualityInfo dataQuality)
        {
            // This is kept for existing callers and is marked obsolete in favour of
            // SetAutoQualityCheckVersionState.
            return DataQualityActions.SetProductionAutoQuality(dataQuality);
        }

        /// <summary>
        ///     Sets the published version for the given version id.
        /// </summary>
        /// <param name="id">The id of the version that should be published.</param>
        /// <returns></returns>
        [Obsolete("Use SetAutoQualityCheckVersionState")]
        public bool SetProductionAutoQuality(int id)
        {
            // This is kept for existing callers and is marked obsolete in favour of
            // SetAutoQualityCheckVersionState.
            return DataQualityActions.SetProductionAutoQuality(id);
        }

        /// <summary>
        ///     Deletes the automatic quality based on the data quality object.
        /// </summary>
        /// <param name="dataQuality"></param>
        /// <returns></returns>
        public bool DeleteAutomaticDataQuality(DataQualityInfo dataQuality)
        {
            return DataQualityActions.DeleteAutomaticDataQuality(dataQuality);
        }

        /// <summary>
        ///     Deletes the automatic quality based on the given identifier.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteAutomaticDataQuality(int id)
        {
            return DataQualityActions.DeleteAutomaticDataQuality(id);
        }

        /// <summary>
        ///     Deletes the automatic quality checks that matches the data quality objects.
        /// </summary>
        /// <param name="dataQualities"></param>
        /// <returns></returns>
        public bool DeleteAutomaticDataQualities(System.Collections.Generic.IEnumerable<DataQualityInfo> dataQualities)
        {
            return DataQualityActions.DeleteAutomaticDataQualities(dataQualities);
        }

        /// <summary>
        ///     Deletes the automatic quality checks that matches the given identifiers.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool _GdmActions.DeleteAutomaticDataQualities(Int32Collection ids)
        {
            // The cast picks the IEnumerable<int> overload explicitly, so the COM entry point and
            // the public method share one path.
            return DataQualityActions.DeleteAutomaticDataQualities((System.Collections.Generic.IEnumerable<int>)ids);
        }

        /// <summary>
        ///     Deletes the automatic quality checks that matches the given identifiers.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool DeleteAutomaticDataQualities(System.Collections.Generic.IEnumerable<int> ids)
        {
            return DataQualityActions.DeleteAutomaticDataQualities(ids);
        }

        /// <summary>
        ///     Create new automatic data qualities. This will not schedule the quality checks to be executed.
        /// </summary>
        /// <param name="dataQualities"></param>
        /// <returns></returns>
        public bool CreateAutomaticDataQualities(ref AutomaticDataQualities dataQualities)
        {
            return DataQualityActions.CreateAutomaticDataQualities(ref dataQualities);
        }

        /// <summary>
        ///     Updates automatic data qualities. This will not schedule the quality checks to be executed.
        /// </summary>
        /// <param name="dataQualities"></param>
        /// <returns></returns>
        public bool UpdateAutomaticDataQualities(ref AutomaticDataQualities dataQualities)
        {
            // Saving does not schedule the quality checks. Scheduling is controlled separately
            // through EnableAutoQualityChecks.
            return DataQualityActions.UpdateAutomaticDataQualities(ref dataQualities);
        }

        /// <summary>
        ///     Creates a new automatic data quality. This will not schedule the quality check to be executed.
        /// </summary>
        /// <param name="dataQuality"></param>
        /// <returns></returns>
        public bool CreateAutomaticDataQuality(ref AutomaticDataQuality dataQuality)
        {
            return DataQualityActions.CreateAutomaticDataQuality(ref dataQuality);
        }

        /// <summary>
        ///     Updates an existing automatic data quality. This will not schedule the quality check to be executed.
        /// </summary>
        /// <param name="dataQuality"></param>
        /// <returns></returns>
        public bool UpdateAutomaticDataQuality(ref AutomaticDataQuality dataQuality)
        {
            return DataQualityActions.UpdateAutomaticDataQuality(ref dataQuality);
        }

        /// <summary> Default access point for the DataQualityActions.Service.</summary>
        public ServiceInfo DataQualityServiceInfo
        {
            // Reading this property creates the data quality wrapper if it does not exist yet.
            get { return DataQualityService.ServiceInfo; }
        }

        /// <summary> Default access point for the DataQualityActions.Service.</summary>
        public DataQualityActionsService DataQualityService
        {
            get { return DataQualityActions.Service; }
        }

        /// <summary>Access point for the DataQualityActions.</summary>
        public DataQualityActions DataQualityActions
        {
            get
            {
                // The wrapper is created on first use and then reused for every data quality call
                // made through this facade.
                if (_DataQualityActions == null)
                {
                    _DataQualityActions = new DataQualityActions(this, ServerUri);

                    // The after-invoke handler is attached only when client options are set, and
                    // only once, when the wrapper is created. Options changed on ServerUri
                    // afterwards have no effect on an existing wrapper.
                    if (ServerUri.Options != ServerOption.None)
                        _DataQualityActions.Service.OnAfterInvoke += OnAfterInvoke;
                }

                return _DataQualityActions;
            }
        }

        #endregion

        #region IGdmActions - Document

        /// <summary>
        ///     Returns the documents for the given references
        /// </summary>
        /// <param name="documents">References to the documents</param>
        /// <returns>Documents</returns>
        DocumentInfos _GdmActions.GetDocuments(DocumentInfos documents)
        {
            return DocumentActions.GetDocuments(documents);
        }

        /// <summary>
        ///     Returns the documents for the given references
        /// </summary>
        /// <param name="documents">References to the documents</param>
        /// <returns>Documents</returns>
        public DocumentInfos GetDocuments(System.Collections.Generic.IEnumerable<DocumentInfo> documents)
        {
            return DocumentActions.GetDocuments(documents);
        }

        /// <summary>
        ///     Returns a document for the given reference
        /// </summary>
        /// <param name="document">A reference to the document</param>
        /// <returns>Document</returns>
        public DocumentInfo GetDocument(DocumentInfo document)
        {
            return DocumentActions.GetDocument(document);
        }

        /// <summary>
        ///     Deletes the documents
        /// </summary>
        /// <param name="documents">The documents to be deleted</param>
        /// <returns>true if success</returns>
        bool _GdmActions.DeleteDocuments(DocumentInfos documents)
        {
            return DocumentActions.DeleteDocuments(documents);
        }

        /// <summary>
        ///     Deletes the documents
        /// </summary>
        /// <param name="documents">The documents to be deleted</param>
        /// <returns>true if success</returns>
        public bool DeleteDocuments(System.Collections.Generic.IEnumerable<DocumentInfo> documents)
        {
            return DocumentActions.DeleteDocuments(documents);
        }

        /// <summary>
        ///     Deletes the document
        /// </summary>
        /// <param name="document">The document to be deleted</param>
        /// <returns>true if success</returns>
        public bool DeleteDocument(DocumentInfo document)
        {
            return DocumentActions.DeleteDocument(document);
        }

        /// <summary>
        ///     Saves the documents
        /// </summary>
        /// <param name="documents">The documents to be saved</param>
        /// <returns>true if success</returns>
        bool _GdmActions.SaveDocuments(DocumentInfos documents)
        {
            return DocumentActions.SaveDocuments(documents);
        }

        /// <summary>
        ///     Saves the documents
        /// </summary>
        /// <param name="documents">The documents to be saved</param>
        /// <returns>true if success</returns>
        public bool SaveDocuments(System.Collections.Generic.IEnumerable<DocumentInfo> documents)
        {
            return DocumentActions.SaveDocuments(documents);
        }

        /// <summary>
        ///     Updates the documents
        /// </summary>
        /// <param name="documents">The documents to be updated</param>
        /// <returns>true if success</returns>
        bool _GdmActions.UpdateDocuments(DocumentInfos documents)
        {
            return DocumentActions.UpdateDocuments(documents);
        }

        /// <summary>
        ///     Updates the documents
        /// </summary>
        /// <param name="documents">The documents to be updated</param>
        /// <returns>true if success</returns>
        public bool UpdateDocuments(System.Collections.Generic.IEnumerable<DocumentInfo> documents)
        {
            return DocumentActions.UpdateDocuments(documents);
        }

        /// <summary>
        ///     Saves the document
        /// </summary>
        /// <param name="document">The document to be saved</param>
        /// <returns>true if success</returns>
        public bool SaveDocument(DocumentInfo document)
        {
            return DocumentActions.SaveDocument(document);
        }

        /// <summary>
        ///     Updates the document
        /// </summary>
        /// <param name="document">The document to be updated</param>
        /// <returns>true if success</returns>
        public bool UpdateDocument(DocumentInfo document)
        {
            return DocumentActions.UpdateDocument(document);
        }

        /// <summary> Default access point for the DocumentActions.Service.</summary>
        public ServiceInfo DocumentServiceInfo
        {
            get { return DocumentService.ServiceInfo; }
        }

        /// <summary> Gets the document service.</summary>
        public DocumentActionsService DocumentService
        {
            get { return DocumentActions.Service; }
        }

        /// <summary>Access point for the document actions.</summary>
        public DocumentActions DocumentActions
        {
            // The wrapper is created on first use and then reused. Unlike the data content and
            // data quality wrappers, no after-invoke handler is attached here.
            get { return _DocumentActions ?? (_DocumentActions = new DocumentActions(this, ServerUri)); }
        }

        #endregion

        #region IGdmActions - Event

        /// <summary>
        ///     Returns events filtered on the search criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public Events SearchEvents(EventSearchCriteria criteria, int page, int pageSize)
        {
            return EventActions.SearchEvents(criteria, page, pageSize);
        }

        /// <summary>
        ///     Returns the events references to given model infos.
        /// </summary>
        /// <param name="refId"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public Events GetEvents(int refId, OriginKind kind)
        {
            return EventActions.GetEvents(refId, kind);
        }

        /// <summary>
        ///     Returns the events references to given model infos.
        /// </summary>
        /// <param name="refIds"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        Events _GdmActions.GetEventsForRefIds(Int32Collection refIds, OriginKind kind)
        {
            // This is a COM entry point with a distinct name for the id-list overload of
            // GetEvents.
            return GetEvents(refIds, kind);
        }

        /// <summary>
        ///     Returns the events references to given model infos.
        /// </summary>
        /// <param name="refIds"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public Events GetEvents(System.Collections.Generic.IEnumerable<int> refIds, OriginKind kind)
        {
            return EventActions.GetEvents(refIds, kind);
        }

        /// <summary>
        ///     Deletes events on the given events collections. Remember to set the EventCollection.OriginKind
        /// </summary>
        /// <param name="events"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool DeleteEvents(System.Collections.Generic.IEnumerable<Event> events, OriginKind kind)
        {
            return EventActions.DeleteEvents(events, kind);
        }

        /// <summary>
        ///     Deletes events on the given event ids.
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        bool _GdmActions.DeleteEvents(Int32Collection ids, OriginKind kind)
        {
            // The cast picks the IEnumerable<int> overload and not the Event overload, so the ids
            // are deleted with the given kind.
            return EventActions.DeleteEvents((System.Collections.Generic.IEnumerable<int>)ids, kind);
        }

        /// <summary>
        ///     Deletes events on the given event ids.
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool DeleteEvents(System.Collections.Generic.IEnumerable<int> ids, OriginKind kind)
        {
            return EventActions.DeleteEvents(ids, kind);
        }

        /// <summary>
        ///     Deletes a event.
        /// </summary>
        /// <param name="event"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool DeleteEvent(Event @event, OriginKind kind)
        {
            return EventActions.DeleteEvent(@event, kind);
        }

        /// <summary>
        ///     Deletes a event.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool DeleteEvent(int id, OriginKind kind)
        {
            return EventActions.DeleteEvent(id, kind);
        }

        /// <summary>
        ///     Updates events on a model info.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         model uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="model"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool CreateEvents(ModelInfo model, ref Events events)
        {
            // Passing events by ref lets the wrapper hand back the events as stored, including any
            // new ids.
            return EventActions.CreateEvents(model, ref events);
        }

        /// <summary>
        ///     Updates events on a profile info.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         profile uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="profile"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool CreateEvents(ProfileInfo profile, ref Events events)
        {
            return EventActions.CreateEvents(profile, ref events);
        }

        /// <summary>
        ///     Updates events on a curve info.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         curve uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="curve"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool CreateEvents(CurveInfo curve, ref Events events)
        {
            return EventActions.CreateEvents(curve, ref events);
        }

        /// <summary>
        ///     Updates events on a version info.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         version uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="version"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool CreateEvents(VersionInfo version, ref Events events)
        {
            return EventActions.CreateEvents(version, ref events);
        }

        /// <summary>
        ///     Updates events on a group info.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        /// </remarks>
        /// <param name="group"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool CreateEvents(GroupInfo group, ref Events events)
        {
            return EventActions.CreateEvents(group, ref events);
        }

        /// <summary>
        ///     Updates events on a reference.
        /// </summary>
        /// <remarks>
        ///     <para>If a events does not have an id, then a new event is created.</para>
        /// </remarks>
        /// <param name="refId"></param>
        /// <param name="events"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool CreateEvents(int refId, ref Events events, OriginKind kind)
        {
            return EventActions.CreateEvents(refId, ref events, kind);
        }

        /// <summary>
        ///     Updates events on a model info.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         model uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="model"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool UpdateEvents(ModelInfo model, ref Events events)
        {
            return EventActions.UpdateEvents(model, ref events);
        }

        /// <summary>
        ///     Updates events on a profile info.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         profile uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="profile"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool UpdateEvents(ProfileInfo profile, ref Events events)
        {
            return EventActions.UpdateEvents(profile, ref events);
        }

        /// <summary>
        ///     Updates events on a curve info.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         curve uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="curve"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool UpdateEvents(CurveInfo curve, ref Events events)
        {
            return EventActions.UpdateEvents(curve, ref events);
        }

        /// <summary>
        ///     Updates events on a version info.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        ///     <para>
        ///         The EventCollection.ProxyUri will be set on the created events. Be aware if you request the events on the
        ///         version uri it might be different from the references to the ProxyUri.
        ///     </para>
        /// </remarks>
        /// <param name="version"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool UpdateEvents(VersionInfo version, ref Events events)
        {
            return EventActions.UpdateEvents(version, ref events);
        }

        /// <summary>
        ///     Updates events on a group info.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        /// </remarks>
        /// <param name="group"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        public bool UpdateEvents(GroupInfo group, ref Events events)
        {
            return EventActions.UpdateEvents(group, ref events);
        }

        /// <summary>
        ///     Updates events based on the OriginKind property values.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        /// </remarks>
        /// <param name="events"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool UpdateEvents(ref Events events, OriginKind kind)
        {
            // A reference id of 0 is passed, so the events are located by the given OriginKind
            // alone rather than by a parent reference.
            return UpdateEvents(0, ref events, kind);
        }

        /// <summary>
        ///     Updates events on a reference.
        /// </summary>
        /// <remarks>
        ///     <para>If a event does not have an id, then an exception will be raised.</para>
        /// </remarks>
        /// <param name="refId"></param>
        /// <param name="events"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool UpdateEvents(int refId, ref Events events, OriginKind kind)
        {
            return EventActions.UpdateEvents(refId, ref events, kind);
        }

        /// <summary>
        ///     Creates an events on a model info.
        /// </summary>
        /// <remarks>
        ///     <para>The EventCollection.ProxyUri will be set on the created events.</para>
        /// </remarks>
        /// <param name="model"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool CreateEvent(ModelInfo model, ref Event @event)
        {
            return EventActions.CreateEvent(model, ref @event);
        }

        /// <summary>
        ///     Creates an event on a profile info.
        /// </summary>
        /// <remarks>
        ///     <para>The EventCollection.ProxyUri will be set on the created events.</para>
        /// </remarks>
        /// <param name="profile"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool CreateEvent(ProfileInfo profile, ref Event @event)
        {
            return EventActions.CreateEvent(profile, ref @event);
        }

        /// <summary>
        ///     Creates an event on a curve info.
        /// </summary>
        /// <remarks>
        ///     <para>The EventCollection.ProxyUri will be set on the created events.</para>
        /// </remarks>
        /// <param name="curve"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool CreateEvent(CurveInfo curve, ref Event @event)
        {
            return EventActions.CreateEvent(curve, ref @event);
        }

        /// <summary>
        ///     Creates an event on a version info.
        /// </summary>
        /// <remarks>
        ///     <para>The EventCollection.ProxyUri will be set on the created events.</para>
        /// </remarks>
        /// <param name="version"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool CreateEvent(VersionInfo version, ref Event @event)
        {
            return EventActions.CreateEvent(version, ref @event);
        }

        /// <summary>
        ///     Creates an event on a group info.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool CreateEvent(GroupInfo group, ref Event @event)
        {
            return EventActions.CreateEvent(group, ref @event);
        }

        /// <summary>
        ///     Creates an event on a reference.
        /// </summary>
        /// <param name="refId"></param>
        /// <param name="event"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool CreateEvent(int refId, ref Event @event, OriginKind kind)
        {
            return EventActions.CreateEvent(refId, ref @event, kind);
        }

        /// <summary>
        ///     Updates an existing event on a model info.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        ///     <para>The EventCollection.ProxyUri will be set on the updated events.</para>
        /// </remarks>
        /// <param name="model"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool UpdateEvent(ModelInfo model, ref Event @event)
        {
            return EventActions.UpdateEvent(model, ref @event);
        }

        /// <summary>
        ///     Updates an existing event on a profile info.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        ///     <para>The EventCollection.ProxyUri will be set on the updated events.</para>
        /// </remarks>
        /// <param name="profile"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool UpdateEvent(ProfileInfo profile, ref Event @event)
        {
            return EventActions.UpdateEvent(profile, ref @event);
        }

        /// <summary>
        ///     Updates an existing event on a curve info.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        ///     <para>The EventCollection.ProxyUri will be set on the updated events.</para>
        /// </remarks>
        /// <param name="curve"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool UpdateEvent(CurveInfo curve, ref Event @event)
        {
            return EventActions.UpdateEvent(curve, ref @event);
        }

        /// <summary>
        ///     Updates an existing event on a version info.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        ///     <para>The EventCollection.ProxyUri will be set on the updated events.</para>
        /// </remarks>
        /// <param name="version"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool UpdateEvent(VersionInfo version, ref Event @event)
        {
            return EventActions.UpdateEvent(version, ref @event);
        }

        /// <summary>
        ///     Updates an existing event on a group info.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        /// </remarks>
        /// <param name="group"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        public bool UpdateEvent(GroupInfo group, ref Event @event)
        {
            return EventActions.UpdateEvent(group, ref @event);
        }

        /// <summary>
        ///     Updates an existing event on a reference.
        /// </summary>
        /// <remarks>
        ///     <para>If the event does not have an id, then an exception will be raised.</para>
        /// </remarks>
        /// <param name="refId"></param>
        /// <param name="event"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool UpdateEvent(int refId, ref Event @event, OriginKind kind)
        {
            return EventActions.UpdateEvent(refId, ref @event, kind);
        }

        /// <summary> Default access point for the EventActions.Service.</summary>
        public ServiceInfo EventServiceInfo
        {
            get { return EventService.ServiceInfo; }
        }

        /// <summary> Access point for the event service.</summary>
        public EventActionsService EventService
        {
            get { return EventActions.Service; }
        }

        /// <summary>Access point for the EventActions.</summary>
        public EventActions EventActions
        {
            // The wrapper is created on first use and then reused. No after-invoke handler is
            // attached here, whatever the client options are.
            get { return _EventActions ?? (_EventActions = new EventActions(this, ServerUri)); }
        }

        #endregion

        #region IGdmActions - Group

        /// <summary>
        ///     Returns the model uris for a group
        /// </summary>
        /// <param name="group">The group</param>
        /// <param name="kind">The kind of models to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>URIs for models in the group</returns>
        public StringCollection GetModelUrisForGroup(GroupInfo group, GroupModelKind kind, int page, int pageSize)
        {
            // A pageSize of 0 requests the maximum page size.
            return GroupActions.GetModelUrisForGroup(group, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model uris for a group
        /// </summary>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of models to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>URIs for models in the group</returns>
        public StringCollection GetModelUrisForGroup(int groupId, GroupModelKind kind, int page, int pageSize)
        {
            return GroupActions.GetModelUrisForGroup(groupId, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model uris for a group
        /// </summary>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>the URIs of the included models</returns>
        StringCollection _GdmActions.GetModelUrisForGroupUri(string groupUri, GroupModelKind kind, int page,
                                                             int pageSize)
        {
            // This is a COM entry point with a distinct name for the uri overload, which is needed
            // because COM has no overloads.
            return GetModelUrisForGroup(groupUri, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model uris for a group
        /// </summary>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>the URIs of the included models</returns>
        public StringCollection GetModelUrisForGroup(string groupUri, GroupModelKind kind, int page, int pageSize)
        {
            return GroupActions.GetModelUrisForGroup(groupUri, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the models for a group
        /// </summary>
        /// <param name="group">The group</param>
        /// <param name="kind">The kind of models to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>The models in the group</returns>
        public ModelInfos GetModelsForGroup(GroupInfo group, GroupModelKind kind, int page, int pageSize)
        {
            return GroupActions.GetModelsForGroup(group, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model infos for a group
        /// </summary>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of model infos to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>The model in the group</returns>
        public ModelInfos GetModelsForGroup(int groupId, GroupModelKind kind, int page, int pageSize)
        {
            return GroupActions.GetModelsForGroup(groupId, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model infos for a group
        /// </summary>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of model infos to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>The models in the group</returns>
        ModelInfos _GdmActions.GetModelsForGroupUri(string groupUri, GroupModelKind kind, int page, int pageSize)
        {
            // This is a COM entry point with a distinct name for the uri overload, which is needed
            // because COM has no overloads.
            return GetModelsForGroup(groupUri, kind, page, pageSize);
        }

        /// <summary>
        ///     Returns the model infos for a group
        /// </summary>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of model infos to return</param>
        /// <param name="page">The page</param>
        /// <param name="pageSize">The page size. 0 for max pagesize</param>
        /// <returns>The models in the group</returns>
        public ModelInfos GetModelsForGroup(string groupUri, GroupModelKind kind, int page, int pageSize)
        {
            return GroupActions.GetModelsForGroup(groupUri, kind, page, pageSize);
        }

        /// <summary>
        ///     Removes models from a group
        /// </summary>
        /// <param name="modelIds">The modelIds to remove</param>
        /// <param name="group">The group</param>
        /// <param name="kind">The kind of models to remove</param>
        /// <returns>true on success</returns>
        public bool RemoveModelsFromGroup(System.Collections.Generic.IEnumerable<int> modelIds, GroupInfo group,
                                          GroupModelKind kind)
        {
            // group is dereferenced for its Id, so a null group throws here before any service
            // call is made.
            return GroupActions.RemoveModelsFromGroup(modelIds, group.Id, kind);
        }

        /// <summary>
        ///     Removes models from a group
        /// </summary>
        /// <param name="modelIds">The modelIds to remove</param>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of models to remove</param>
        /// <returns>true on success</returns>
        bool _GdmActions.RemoveModelsFromGroup(Int32Collection modelIds, int groupId, GroupModelKind kind)
        {
            // Int32Collection binds to the IEnumerable<int> plus groupId overload here, not to the
            // GroupInfo overload.
            return RemoveModelsFromGroup(modelIds, groupId, kind);
        }

        /// <summary>
        ///     Removes models from a group
        /// </summary>
        /// <param name="modelIds">The modelIds to remove</param>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of models to remove</param>
        /// <returns>true on success</returns>
        public bool RemoveModelsFromGroup(System.Collections.Generic.IEnumerable<int> modelIds, int groupId,
                                          GroupModelKind kind)
        {
            return GroupActions.RemoveModelsFromGroup(modelIds, groupId, kind);
        }

        /// <summary>
        ///     Removes models from a group
        /// </summary>
        /// <param name="modelUris">The modelIds to remove</param>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to remove</param>
        /// <returns>true on success</returns>
        bool _GdmActions.RemoveModelsFromGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind)
        {
            // This is a COM entry point with a distinct name for the uri-based removal.
            return RemoveModelsFromGroup(modelUris, groupUri, kind);
        }

        /// <summary>
        ///     Removes models from a group
        /// </summary>
        /// <param name="modelUris">The modelIds to remove</param>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to remove</param>
        /// <returns>true on success</returns>
        public bool RemoveModelsFromGroup(System.Collections.Generic.IEnumerable<string> modelUris, string groupUri,
                                          GroupModelKind kind)
        {
            return GroupActions.RemoveModelsFromGroup(modelUris, groupUri, kind);
        }

        /// <summary>
        ///     Adds models to a group
        /// </summary>
        /// <param name="modelIds">The model IDs to add</param>
        /// <param name="group">The group</param>
        /// <param name="kind">The kind of models to add</param>
        /// <returns>true on success</returns>
        public bool AddModelsToGroup(System.Collections.Generic.IEnumerable<int> modelIds, GroupInfo group,
                                     GroupModelKind kind)
        {
            // group is dereferenced for its Id, so a null group throws here before any service
            // call is made.
            return GroupActions.AddModelsToGroup(modelIds, group.Id, kind);
        }

        /// <summary>
        ///     Adds models to a group
        /// </summary>
        /// <param name="modelIds">The model IDs to add</param>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of models to add</param>
        /// <returns>true on success</returns>
        bool _GdmActions.AddModelsToGroup(Int32Collection modelIds, int groupId, GroupModelKind kind)
        {
            return AddModelsToGroup(modelIds, groupId, kind);
        }

        /// <summary>
        ///     Adds models to a group
        /// </summary>
        /// <param name="modelIds">The model IDs to add</param>
        /// <param name="groupId">The group ID</param>
        /// <param name="kind">The kind of models to add</param>
        /// <returns>true on success</returns>
        public bool AddModelsToGroup(System.Collections.Generic.IEnumerable<int> modelIds, int groupId,
                                     GroupModelKind kind)
        {
            return GroupActions.AddModelsToGroup(modelIds, groupId, kind);
        }

        /// <summary>
        ///     Adds models to a group
        /// </summary>
        /// <param name="modelUris">The modelIds to add</param>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to add</param>
        /// <returns>true on success</returns>
        bool _GdmActions.AddModelsToGroupForUri(StringCollection modelUris, string groupUri, GroupModelKind kind)
        {
            // This is a COM entry point with a distinct name for the uri-based addition.
            return AddModelsToGroup(modelUris, groupUri, kind);
        }

        /// <summary>
        ///     Adds models to a group
        /// </summary>
        /// <param name="modelUris">The URIs of the models to add</param>
        /// <param name="groupUri">The group URI</param>
        /// <param name="kind">The kind of models to add</param>
        /// <returns>true on success</returns>
        public bool AddModelsToGroup(System.Collections.Generic.IEnumerable<string> modelUris, string groupUri,
                                     GroupModelKind kind)
        {
            return GroupActions.AddModelsToGroup(modelUris, groupUri, kind);
        }

        /// <summary>
        /// Searches group objects in the server.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        StringCollection _GdmActions.SearchGroupUris(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return SearchGroupUris(criteria, page, pageSize);
        }

        /// <summary>
        ///     Searches group objects in the server.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public StringCollection SearchGroupUris(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return GroupActions.SearchGroupUris(criteria, page, pageSize);
        }

        /// <summary>
        ///     Searches group objects in the server.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public GroupInfos SearchGroups(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return GroupActions.SearchGroups(criteria, page, pageSize);
        }

        /// <summary>
        /// Searches group objects in the server.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        GroupInfos _GdmActions.SearchGroupsForEvents(EventSearchCriteria criteria, int page, int pageSize)
        {
            // This is a COM entry point with a distinct name, because SearchGroups is overloaded
            // on the type of the criteria.
            return SearchGroups(criteria, page, pageSize);
        }

        /// <summary>
        ///     Searches group objects in the server.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public GroupInfos SearchGroups(EventSearchCriteria criteria, int page, int pageSize)
        {
            return GroupActions.SearchGroups(criteria, page, pageSize);
        }

        /// <summary>
        ///     Searches a dynamic group for groups matching the group id, and returns the uris of the models that match the
        ///     search criteria.
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public SearchResult SearchDynamicGroup(int groupId, int page, int pageSize)
        {
            // This returns only one page of the dynamic group's search result, selected by page
            // and pageSize.
            return GroupActions.SearchDynamicGroup(groupId, page, pageSize);
        }

        /// <summary>
        ///     Searches a dynamic group for the group info.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public SearchResult SearchDynamicGroup(GroupInfo group, int page, int pageSize)
        {
            return GroupActions.SearchDynamicGroup(group, page, pageSize);
        }

        /// <summary>
        ///     Returns the all the root groups of a given kind.
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public Groups GetAllGroups(GroupKind kind)
        {
            // Any kind other than Shared or Global, including values added to GroupKind later,
            // falls through to the private groups of the current login.
            switch (kind)
            {
                case GroupKind.Shared:
                    return GetSharedGroups();

                case GroupKind.Global:
                    return GetGlobalGroups();

                default:
                    return GetPrivateGroups();
            }
        }

        /// <summary>
        ///     Returns the global groups.
        /// </summary>
        /// <returns></returns>
        protected internal Groups GetGlobalGroups()
        {
            // Global root groups are fetched under the fixed root name "Global".
            return GroupActions.GetRootGroups("Global");
        }

        /// <summary>
        ///     Returns the private groups.
        /// </summary>
        /// <returns></returns>
        protected internal Groups GetPrivateGroups()
        {
            // Private root groups are keyed by the login id, so the result depends on who is
            // signed in through this facade.
            return GroupActions.GetRootGroups(LoginId);
        }

        /// <summary>
        ///     Returns groups using a specific root name.
        /// </summary>
        /// <param name="rootName"></param>
        /// <returns></returns>
        public Groups GetRootGroups(string rootName)
        {
            return GroupActions.GetRootGroups(rootName);
        }

        /// <summary>
        /// Returns the shared group objects.
        /// </summary>
        /// <returns></returns>
        protected internal Groups GetSharedGroups()
        {
            // Shared groups come from the view actions, not the group actions, and are looked up
            // for the current login id.
            return ViewActions.GetSharedGroups(LoginId);
        }

        /// <summary>
        ///     Returns the detached groups.
        /// </summary>
        /// <returns></returns>
        protected internal Groups GetDetachedGroups()
        {
            return GroupActions.GetDetachedGroups();
        }

        /// <summary>
        /// Returns the group object that matches the given identifier.
        /// </summary>
        /// <remarks>If the group identifier does not match any group objects, null is returned.</remarks>
        /// <param name="id"></param>
        /// <returns></returns>
        public Group GetGroup(int id)
        {
            return GroupActions.GetGroup(id);
        }

        /// <summary>
        /// Returns the group object that matches the given uri.
        /// </summary>
        /// <remarks>If the group uri does not match any group objects, null is returned.</remarks>
        /// <param name="uri"></param>
        /// <returns></returns>
        Group _GdmActions.GetGroupForUri(string uri)
        {
            // This is a COM entry point with a distinct name, because GetGroup is overloaded on
            // int and string.
            return GetGroup(uri);
        }

        /// <summary>
        /// Returns the group object that matches the given uri.
        /// </summary>
        /// <remarks>If the group uri does not match any group objects, null is returned.</remarks>
        /// <param name="uri"></param>
        /// <returns></returns>
        public Group GetGroup(string uri)
        {
            return GroupActions.GetGroup(uri);
        }

        /// <summary>
        /// Returns the search criteria for a dynamic group.
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public SearchCriteria GetDynamicGroupCriteria(GroupInfo group)
        {
            return GroupActions.GetDynamicGroupCriteria(group);
        }

        /// <summary>
        /// Returns the search criteria for a dynamic group.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SearchCriteria GetDynamicGroupCriteria(int id)
        {
            return GroupActions.GetDynamicGroupCriteria(id);
        }

        /// <summary>
        /// Returns the group info object that matches the given identifier.
        /// </summary>
        /// <remarks>If the group identifier does not match any group objects, null is returned.</remarks>
        /// <param name="id"></param>
        /// <returns></returns>
        public GroupInfo GetGroupInfo(int id)
        {
            return GroupActions.GetGroupInfo(id);
        }

        /// <summary>
        /// Returns the group info object that matches the given type and code.
        /// </summary>
        /// <remarks>If the group doesn't exist, null is returned.</remarks>
        /// <param name="typeCode"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public GroupInfo GetGroupInfo(string typeCode, string code)
        {
            return GroupActions.GetGroupInfo(typeCode, code);
        }

        /// <summary>
        /// Returns the group info object that matches the given uri.
        /// </summary>
        /// <remarks>If the group uri does not match any group objects, null is returned.</remarks>
        /// <param name="uri"></param>
        /// <returns></returns>
        GroupInfo _GdmActions.GetGroupInfoForUri(string uri)
        {
            // This is a COM entry point with a distinct name, because GetGroupInfo is overloaded
            // on int, string, and a pair of strings.
            return GetGroupInfo(uri);
        }

        /// <summary>
        /// Returns the group info object that matches the given uri.
        /// </summary>
        /// <remarks>If the group uri does not match any group objects, null is returned.</remarks>
        /// <param name="uri"></param>
        /// <returns></returns>
        public GroupInfo GetGroupInfo(string uri)
        {
            return GroupActions.GetGroupInfo(uri);
        }

        /// <summary>
        ///     Deletes the group .
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteGroup(int id)
        {
            return GroupActions.DeleteGroup(id);
        }

        /// <summary>
        ///     Deletes the group .
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public bool DeleteGroup(GroupInfo group)
        {
            return GroupActions.DeleteGroup(group);
        }

        #endregion
    }
}
