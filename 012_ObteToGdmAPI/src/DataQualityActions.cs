/*
 * Exposes data quality operations (quality checks, data suspects, suspect actions and automatic
 * data quality definitions) through a COM-visible class that forwards each call to a
 * DataQualityActionsService. The service-calling methods, apart from the ServiceInfo getter, clear
 * the inherited Exception state, call the service, and on any thrown exception store it in
 * Exception and return an empty collection, zero, null or false. Callers therefore read Exception
 * instead of catching. Explicit _DataQualityActions members accept COM collection types and
 * forward to the IEnumerable overloads. The service instance is built by Connect or on first use
 * of Service, and the connection overrides dispose, abort or update it.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Registers the class for COM with no generated class interface, so COM clients see
    /// _DataQualityActions as its default interface under the fixed GUID below. Changing the GUID
    /// changes the class identity that COM clients bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataQualityActions))]
    [Guid("34CD32C2-0443-4F66-AF9D-7B9753E14BF8")]

    public class DataQualityActions : ServiceActions, _DataQualityActions
    {
        /// <summary>
        /// Backing field for Service. It stays null until an early-binding Connect or the first
        /// Service read builds it. Disconnect and a non-early-binding Connect reset it to null, so
        /// the next read builds a fresh one.
        /// </summary>
        private DataQualityActionsService _Service;

        /// <summary>
        /// Runs a paged search through SearchResult.Execute, passing a count delegate and a page
        /// delegate. Each inner method clears Exception on entry, so each delegate keeps the first
        /// error seen in firstError and writes it back. Example: the count call fails and sets
        /// Exception, which is captured. The page call then clears Exception and succeeds, but the
        /// delegate restores the count failure, so the caller still sees it.
        /// </summary>
        public SearchResult<QualityChecks> SearchQualityChecks(SearchCriteria<QualityCheckSearchCriteria> criteria)
        {
            ClearException();
            try
            {
                ExceptionEventArgs firstError = null;
                // The final flag is true when FetchSize is requested or the first page is asked
                // for. Page 1 gives true whatever FetchSize is, while Page 3 with FetchSize false
                // gives false.
                return SearchResult<QualityChecks>.Execute(
                    () => { int count = SearchQualityChecksCount(criteria.Criteria); firstError = firstError ?? Exception; Exception = firstError; return count; },
                    () => { var checks = SearchQualityChecks(criteria.Criteria, criteria.Page, criteria.PageSize); firstError = firstError ?? Exception; Exception = firstError; return checks; },
                    criteria.FetchSize || criteria.Page == 1);
            }
            catch (Exception ex)
            {
                // Failures reach this catch only when they are raised outside the inner methods'
                // own catch blocks, for example from a null criteria, whose FetchSize is read
                // before Execute runs. The result then wraps an empty QualityChecks.
                Exception = new ExceptionEventArgs(ex);
                return new SearchResult<QualityChecks>(new QualityChecks());
            }
        }

        public QualityChecks SearchQualityChecks(QualityCheckSearchCriteria criteria, int page, int pageSize)
        {
             ClearException();
            try
            {
                // Wraps the service's result in a QualityChecks collection. On failure the empty
                // collection looks the same as a search with no matches, except through Exception.
                return new QualityChecks(Service.SearchQualityChecks(criteria, page, pageSize));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new QualityChecks();
            }
        }

        public int SearchQualityChecksCount(QualityCheckSearchCriteria criteria)
        {
            ClearException();
            try
            {
                return Service.SearchQualityChecksCount(criteria);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                // Zero on failure looks the same as a real empty count, so callers must check
                // Exception to tell them apart.
                return 0;
            }
        }

        public StringCollection SearchGroupPeriodCode(int groupId, string periodCode)
        {
            ClearException();
            try
            {
                // Sends the group id and period code to the service and returns the strings it
                // yields; an empty StringCollection on failure.
                return new StringCollection(Service.SearchGroupPeriodCode(groupId, periodCode));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StringCollection();
            }
        }

        /// <summary>
        /// COM entry point taking an Int32Collection, which is passed on as IEnumerable&lt;int&gt;
        /// to the public overload that holds the error handling.
        /// </summary>
        QualityChecks _DataQualityActions.GetQualityChecks(Int32Collection ids)
        {
            return GetQualityChecks(ids);
        }

        public QualityChecks GetQualityChecks(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // AsArray turns the sequence into the array form that the service call takes.
                return new QualityChecks(Service.GetQualityChecks(ids.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new QualityChecks();
            }
        }
        /// <summary>
        /// Fetches the quality check filter grid from the service and rewrites it for display.
        /// Column headers are normalized first, then the numeric QualityType and Status cells in
        /// each row are replaced by enum member names. The table is changed in place and the same
        /// instance is returned; on failure an empty ViewPropertyTable is returned instead.
        /// </summary>
        public ViewPropertyTable GetQualityCheckFilterTable()
        {
            ClearException();
            try
            {
                var table = Service.GetQualityCheckFilterTable();

                // Tables without columns skip the header cleanup.
                if (table.HasColumns)
                {
                    foreach (ModelPropertyValue column in table.Columns)
                    {
                        // Description is filled from Name before the spaces are stripped, so it
                        // keeps the readable form. A column named "Quality Type" with no
                        // description ends with Description "Quality Type" and Name "QualityType".
                        // Swapping these two steps would lose the spaces from the description.
                        if (string.IsNullOrEmpty(column.Description))
                        {
                            column.Description = column.Name;
                        }

                        if (!string.IsNullOrEmpty(column.Name))
                        {
                            column.Name = column.Name.Replace(" ", string.Empty);
                        }
                    }
                }
                // A table with no rows returns here after the header cleanup, so even an empty
                // result carries normalized column names.
                if (table.RowCount == 0)
                {
                    return table;
                }

                // Both lookups use space-free names, matching the form produced above. An index of
                // -1 means the column is absent, and its cell conversion is then skipped for every
                // row.
                int typeColumn = table.Columns.IndexOf("QualityType");
                int statusColumn = table.Columns.IndexOf("Status");

                // Each row's Values array is rewritten in place at the two column positions.
                foreach (ViewPropertyRow item in table.Rows)
                {
                    if (typeColumn > -1)
                    {
                        string valueType = item.Values[typeColumn];

                        // Empty cells and text that is not an integer are left untouched. Only
                        // parsed integers are converted or cleared.
                        if (!string.IsNullOrEmpty(valueType) && int.TryParse(valueType, out int intValueType))
                        {
                            // Example: a cell "2" becomes the QualityCheckType member name when 2
                            // is defined. "-1", or a number with no defined member, becomes null,
                            // so the grid shows a blank instead of a raw code.
                            if (intValueType > -1 && Enum.IsDefined(typeof(QualityCheckType), intValueType))
                            {
                                item.Values[typeColumn] = ((QualityCheckType)intValueType).ToString();
                            }else
                            {
                                item.Values[typeColumn]=null;
                            }
                        }
                    }

                    // The status conversion is independent of the type conversion, so a table with
                    // only one of the two columns still gets that one converted.
                    if (statusColumn > -1)
                    {
                        string valueStatus = item.Values[statusColumn];

                        if (!string.IsNullOrEmpty(valueStatus) && int.TryParse(valueStatus, out int intValueStatus))
                        {
                            // Status accepts -1 as well as non-negative codes, so a
                            // QualityCheckStatus member defined as -1 is shown by name. Codes of
                            // -2 and below, or codes with no member, become null.
                            if ((intValueStatus > -2) && Enum.IsDefined(typeof(QualityCheckStatus), intValueStatus))
                            {
                                item.Values[statusColumn] = ((QualityCheckStatus)intValueStatus).ToString();
                            }
                            else
                            {
                                item.Values[statusColumn] = null;
                            }
                        }
                    }
                }

                return table;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ViewPropertyTable();
            }
        }

        public StandardChecks GetAllStandardChecks()
        {
            ClearException();
            try
            {
                // Wraps the service's standard checks in a StandardChecks collection; an empty
                // collection on failure.
                return new StandardChecks(Service.GetAllStandardChecks());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StandardChecks();
            }
        }

        public QualityChecks GetQualityChecksForRange(DateTime from , DateTime to)
        {
            ClearException();
            try
            {
                // Passes both bounds unchanged to the service's range query.
                return new QualityChecks(Service.GetAllQualityChecksForRange(from,to));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new QualityChecks();
            }
        }
        public QualityChecks GetAllQualityChecks()
        {
            ClearException();
            try
            {
                return new QualityChecks(Service.GetAllQualityChecks());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new QualityChecks();
            }
        }

        /// <summary>
        /// Returns the service's object directly, without wrapping. The catch returns null, so
        /// check Exception to see whether a null came from a failure.
        /// </summary>
        public QualityCheck GetQualityCheck(int id)
        {
            ClearException();
            try
            {
                return Service.GetQualityCheck(id);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        /// <summary>
        /// Reads check.Id before any error capture, so a null check throws to the caller instead of
        /// being stored in Exception.
        /// </summary>
        public bool DeleteQualityCheck(QualityCheck check)
        {
            return DeleteQualityCheck(check.Id);
        }

        public bool DeleteQualityCheck(int id)
        {
            ClearException();
            try
            {
                Service.DeleteQualityCheck(id);
                // true means only that the service call returned without throwing.
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool DeleteQualityChecks(IEnumerable<QualityCheck> checks)
        {
            // Converts the checks with GetIds and deletes through the id overload in a single
            // service call.
            return DeleteQualityChecks(checks.GetIds());
        }

        /// <summary>
        /// COM entry point taking an Int32Collection, forwarded to the IEnumerable&lt;int&gt;
        /// overload.
        /// </summary>
        bool _DataQualityActions.DeleteQualityChecks(Int32Collection ids)
        {
            return DeleteQualityChecks(ids);
        }

        public bool DeleteQualityChecks(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteQualityChecks(ids.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// COM entry point taking a StringCollection, forwarded to the IEnumerable&lt;string&gt;
        /// overload.
        /// </summary>
        bool _DataQualityActions.CheckDataCompleteness(StringCollection uris)
        {
            return CheckDataCompleteness(uris);
        }

        public bool CheckDataCompleteness(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                // Any value the service call might return is not used; the method reports only
                // whether the call threw.
                Service.CheckDataCompleteness(uris.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the same two-delegate paging as the quality check search, but with the suspect
        /// count and page methods. The first error from either delegate is kept in Exception.
        /// </summary>
        public SearchResult<DataSuspects> SearchDataSuspects(SearchCriteria<DataSuspectCriteria> criteria)
        {
            ClearException();
            try
            {
                ExceptionEventArgs firstError = null;
                return SearchResult<DataSuspects>.Execute(
                    () => { int count = SearchDataSuspectsCount(criteria.Criteria); firstError = firstError ?? Exception; Exception = firstError; return count; },
                    () => { var suspects = SearchDataSuspects(criteria.Criteria, criteria.Page, criteria.PageSize); firstError = firstError ?? Exception; Exception = firstError; return suspects; },
                    criteria.FetchSize || criteria.Page == 1);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new SearchResult<DataSuspects>(new DataSuspects());
            }
        }

        public DataSuspects SearchDataSuspects(DataSuspectCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                // The page query goes to the service's GetAllDataSuspects with the criteria, page
                // and page size.
                return new DataSuspects(Service.GetAllDataSuspects(criteria, page, pageSize));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new DataSuspects();
            }
        }

        public int SearchDataSuspectsCount(DataSuspectCriteria criteria)
        {
            ClearException();
            try
            {
                // Zero on failure again looks the same as an empty count, so Exception has to be
                // checked.
                return Service.GetDataSuspectsCount(criteria);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return 0;
            }
        }

        public ViewPropertyTable GetDataSuspectFilterTable(QualityCheck check)
        {
            return GetDataSuspectFilterTable(check.Id);
        }

        /// <summary>
        /// Applies the same header and row conversion as GetQualityCheckFilterTable, but to the
        /// suspect grid of one check. The Status column is mapped through SuspectStatus.
        /// </summary>
        public ViewPropertyTable GetDataSuspectFilterTable(int checkId)
        {
            ClearException();
            try
            {
                // The check id selects which suspect grid the service returns.
                var table = Service.GetDataSuspectFilterTable(checkId);

                if (table.HasColumns)
                {
                    foreach (ModelPropertyValue column in table.Columns)
                    {
                        if (string.IsNullOrEmpty(column.Description))
                        {
                            column.Description = column.Name;
                        }

                        if (!string.IsNullOrEmpty(column.Name))
                        {
                            column.Name = column.Name.Replace(" ", string.Empty);
                        }
                    }
                }
                if (table.RowCount == 0)
                {
                    return table;
                }

                int typeColumn = table.Columns.IndexOf("QualityType");
                int statusColumn = table.Columns.IndexOf("Status");

                foreach (ViewPropertyRow item in table.Rows)
                {
                    if (typeColumn > -1)
                    {
                        string valueType = item.Values[typeColumn];

                        if (!string.IsNullOrEmpty(valueType) && int.TryParse(valueType, out int intValueType))
                        {
                            if (intValueType > -1 && Enum.IsDefined(typeof(QualityCheckType), intValueType))
                            {
                                item.Values[typeColumn] = ((QualityCheckType)intValueType).ToString();
                            }
                            else
                            {
                                item.Values[typeColumn] = null;
                            }
                        }
                    }

                    if (statusColumn > -1)
                    {
                        string valueStatus = item.Values[statusColumn];

                        if (!string.IsNullOrEmpty(valueStatus) && int.TryParse(valueStatus, out int intValueStatus))
                        {
                            // Here only codes of 0 and above are mapped. A -1 is cleared to null
                            // even if SuspectStatus defines it, and codes with no member are
                            // cleared as well.
                            if (intValueStatus > -1 && Enum.IsDefined(typeof(SuspectStatus), intValueStatus))
                            {
                                item.Values[statusColumn] = ((SuspectStatus)intValueStatus).ToString();
                            }else
                            {
                                item.Values[statusColumn]=null;
                            }
                        }
                    }
                }

                return table;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new ViewPropertyTable();
            }
        }

        DataSuspects _DataQualityActions.GetDataSuspectsForUris(StringCollection uris)
        {
            // The cast selects the sequence overload of GetDataSuspects rather than the single-uri
            // one.
            return GetDataSuspects((IEnumerable<string>)uris);
        }

        public DataSuspects GetDataSuspects(IEnumerable<string> uris)
        {
            ClearException();
            try
            {
                return new DataSuspects(Service.GetDataSuspectsForUris(uris.AsArray()));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new DataSuspects();
            }
        }

        DataSuspects _DataQualityActions.GetDataSuspectsForUri(string uri)
        {
            return GetDataSuspects(uri);
        }

        public DataSuspects GetDataSuspects(string uri)
        {
             ClearException();
            try
            {
                // The single uri goes to the service's own single-uri call rather than through the
                // sequence overload.
                return new DataSuspects(Service.GetDataSuspectsForUri(uri));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new DataSuspects();
            }
        }

        /// <summary>
        /// Passes a field name to the service and returns the strings it yields as a
        /// StringCollection; an empty collection on failure.
        /// </summary>
        public StringCollection FilterDataSuspects(string fieldName)
        {
             ClearException();
            try
            {
                return new StringCollection(Service.FilterDataSuspects(fieldName));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new StringCollection();
            }
        }

        public DataSuspect GetDataSuspect(int id)
        {
            ClearException();
            try
            {
                // Returns the service's object unwrapped, or null when the call fails.
                return Service.GetDataSuspect(id);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public bool DeleteSuspectAction(SuspectAction action)
        {
            // Reads action.Id before any error capture, so a null action throws to the caller.
            return DeleteSuspectAction(action.Id);
        }

        public bool DeleteSuspectAction(int id)
        {
            ClearException();
            try
            {
                // Suspect actions are removed through the service's DeleteDataAction call.
                Service.DeleteDataAction(id);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool DeleteDataSuspect(DataSuspect suspect)
        {
            // Reads suspect.Id outside the error capture, so a null suspect throws to the caller.
            return DeleteDataSuspect(suspect.Id);
        }

        public bool DeleteDataSuspect(int id)
        {
            ClearException();
            try
            {
                Service.DeleteDataSuspect(id);
                return true;
            }
            catch (Exception EX)
            {
                Exception = new ExceptionEventArgs(EX);
                return false;
            }
        }

        /// <summary>
        /// COM entry point taking a StringCollection, forwarded to the sequence overload with the
        /// same range uri and value.
        /// </summary>
        bool _DataQualityActions.UpdateSuspectStatuses(StringCollection uris, string rangeUri, double value)
        {
            return UpdateSuspectStatuses(uris, rangeUri, value);
        }

        public bool UpdateSuspectStatuses(IEnumerable<string> uris, string rangeUri, double value)
        {
            ClearException();
            try
            {
                // Every uri gets the same rangeUri and value in one service call.
                Service.UpdateStatuses(uris.AsArray(),rangeUri, value);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        public bool UpdateSuspectStatus(string uri, string rangeUri, double value)
        {
            ClearException();
            try
            {
                // The single-uri form goes to the service's UpdateStatus rather than wrapping the
                // uri in an array.
                Service.UpdateStatus(uri,rangeUri, value);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }
        /// <summary>
        /// Creating and updating share one service call, so create simply forwards to update.
        /// </summary>
        public bool CreateSuspectActions(ref SuspectActions actions)
        {
            return UpdateSuspectActions(ref actions);
        }

        public bool UpdateSuspectActions(ref SuspectActions actions)
        {
            ClearException();
            try
            {
                // The caller's reference is replaced by a new collection built from the array the
                // service returns. On failure the assignment never runs, so the caller keeps its
                // original collection.
                actions = new SuspectActions(Service.UpdateDataActions(((CollectionBase<SuspectAction>)actions).ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool CreateSuspectAction(ref SuspectAction action)
        {
            return UpdateSuspectAction(ref action);
        }

        public bool UpdateSuspectAction(ref SuspectAction action)
        {
            ClearException();
            try
            {
                // The caller's variable receives the object the service returns; on failure it
                // keeps the value that was passed in.
                action = Service.UpdateDataAction(action);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool CreateDataSuspects(ref DataSuspects suspects)
        {
            return UpdateDataSuspects(ref suspects);
        }

        public bool UpdateDataSuspects(ref DataSuspects suspects)
        {
            ClearException();
            try
            {
                // The cast reaches CollectionBase<DataSuspect>.ToArray to build the array that the
                // service call takes.
                Service.UpdateDataSuspects(((CollectionBase<DataSuspect>)suspects).ToArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool CreateDataSuspect(ref DataSuspect suspect)
        {
            return UpdateDataSuspect(ref suspect);
        }

        public bool UpdateDataSuspect(ref DataSuspect suspect)
        {
            ClearException();
            try
            {
                Service.UpdateDataSuspect(suspect);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public DataQualityInfos GetAllDataQualityInfos()
        {
            ClearException();
            try
            {
                // Wraps every data quality info from the service; an empty collection on failure.
                return new DataQualityInfos(Service.GetAllDataQualityInfos());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new DataQualityInfos();
            }
        }

        public DataQualityInfos GetDataQualityInfos(string name)
        {
            ClearException();
            try
            {
                // Only the infos the service returns for this name are wrapped.
                return new DataQualityInfos(Service.GetDataQualityInfos(name));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new DataQualityInfos();
            }
        }

        public AutomaticDataQualities GetAllAutomaticDataQualities()
        {
            ClearException();
            try
            {
                return new AutomaticDataQualities(Service.GetAllAutomaticDataQuality());
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new AutomaticDataQualities();
            }
        }

        public AutomaticDataQualities GetAutomaticDataQualities(string name)
        {
             ClearException();
            try
            {
                // Returns the automatic data qualities the service yields for the name, wrapped in
                // a collection.
                return new AutomaticDataQualities(Service.GetAutomaticDataQualities(name));
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return new AutomaticDataQualities();
            }
        }

        public AutomaticDataQuality GetLatestAutomaticDataQuality(string name)
        {
             ClearException();
            try
            {
                // Returns the service's single result for the name, or null when the call fails.
                return Service.GetLatestAutomaticDataQuality(name);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        public AutomaticDataQuality GetAutomaticDataQuality(int id)
        {
            ClearException();
            try
            {
                return Service.GetAutomaticDataQuality(id);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        /// <summary>
        /// Forwards the definition, period code, range and asTest flag to the service and returns
        /// the QualityCheck it produces, or null on failure.
        /// </summary>
        public QualityCheck CheckHistory(AutomaticDataQuality dataQuality, string periodCode, string range, bool asTest)
        {
            ClearException();
            try
            {
                return Service.CheckHistory(dataQuality, periodCode, range, asTest);
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return null;
            }
        }

        /// <summary>
        /// Converts the definitions with GetIds and applies isEnabled to all of them in one service
        /// call.
        /// </summary>
        public bool EnableAutoQualityChecks(IEnumerable<DataQualityInfo> dataQualities, bool isEnabled)
        {
            return EnableAutoQualityChecks(dataQualities.GetIds(), isEnabled);
        }

        /// <summary>
        /// COM entry point taking an Int32Collection, forwarded to the IEnumerable&lt;int&gt;
        /// overload.
        /// </summary>
        bool _DataQualityActions.EnableAutoQualityChecks(Int32Collection ids, bool isEnabled)
        {
            return EnableAutoQualityChecks(ids, isEnabled);
        }

        public bool EnableAutoQualityChecks(IEnumerable<int> ids, bool isEnabled)
        {
            ClearException();
            try
            {
                Service.EnableAutoQualityChecks(ids.AsArray(), isEnabled);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool RollbackAutomaticDataQuality(string name)
        {
            ClearException();
            try
            {
                // The rollback is selected by name, not by id.
                Service.RollbackAutomaticDataQuality(name);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool DeleteQualityCheckVersion(int id)
        {
            ClearException();
            try
            {
                // A single id is wrapped in a one-element array so that the plural service call
                // handles it.
                Service.DeleteQualityCheckVersions(new int[] { id });
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        bool _DataQualityActions.DeleteQualityCheckVersions(Int32Collection ids)
        {
            return DeleteQualityCheckVersions(ids);
        }

        public bool DeleteQualityCheckVersions(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                Service.DeleteQualityCheckVersions(ids.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool SetAutoQualityCheckVersionState(DataQualityInfo dataQuality, DeployState state)
        {
            // Reads dataQuality.Id outside the error capture, so a null argument throws to the
            // caller.
            return SetAutoQualityCheckVersionState(dataQuality.Id, state);
        }

        public bool SetAutoQualityCheckVersionState(int id, DeployState state)
        {
            ClearException();
            try
            {
                // The DeployState is passed to the service as its underlying integer value.
                Service.SetAutoQualityCheckVersionState(id, (int)state);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Marked obsolete, so each call produces a compiler warning pointing to
        /// SetAutoQualityCheckVersionState. It still reaches the service's
        /// SetProductionAutoQuality.
        /// </summary>
        [Obsolete("Use SetAutoQualityCheckVersionState")]
        public bool SetProductionAutoQuality(DataQualityInfo dataQuality)
        {
            return SetProductionAutoQuality(dataQuality.Id);
        }

        [Obsolete("Use SetAutoQualityCheckVersionState")]
        public bool SetProductionAutoQuality(int id)
        {
            ClearException();
            try
            {
                Service.SetProductionAutoQuality(id);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool DeleteAutomaticDataQuality(DataQualityInfo dataQuality)
        {
            return DeleteAutomaticDataQuality(dataQuality.Id);
        }

        public bool DeleteAutomaticDataQuality(int id)
        {
            ClearException();
            try
            {
                // Deletes one definition by id; true only if the service call did not throw.
                Service.DeleteAutomaticDataQuality(id);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool DeleteAutomaticDataQualities(IEnumerable<DataQualityInfo> dataQualities)
        {
            return DeleteAutomaticDataQualities(dataQualities.GetIds());
        }

        bool _DataQualityActions.DeleteAutomaticDataQualities(Int32Collection ids)
        {
            return DeleteAutomaticDataQualities(ids);
        }

        public bool DeleteAutomaticDataQualities(IEnumerable<int> ids)
        {
            ClearException();
            try
            {
                // All ids are deleted in one service call, so one failure reports false for the
                // whole set.
                Service.DeleteAutomaticDataQualities(ids.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool CreateAutomaticDataQualities(ref AutomaticDataQualities dataQualities)
        {
            return UpdateAutomaticDataQualities(ref dataQualities);
        }

        public bool UpdateAutomaticDataQualities(ref AutomaticDataQualities dataQualities)
        {
            ClearException();
            try
            {
                // As with suspect actions, the caller's collection is replaced by the service's
                // returned array only when the call succeeds.
                dataQualities = new AutomaticDataQualities(Service.UpdateAutomaticDataQualities(((CollectionBase<AutomaticDataQuality>)dataQualities).ToArray()));
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        public bool CreateAutomaticDataQuality(ref AutomaticDataQuality dataQuality)
        {
            return UpdateAutomaticDataQuality(ref dataQuality);
        }

        public bool UpdateAutomaticDataQuality(ref AutomaticDataQuality dataQuality)
        {
            ClearException();
            try
            {
                // The caller's variable is overwritten with the object the service returns, only
                // on success.
                dataQuality = Service.UpdateAutomaticDataQuality(dataQuality);
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Hides the base NewInstance overloads so each one returns a DataQualityActions built by
        /// the generic base helper. Calls made through a ServiceActions reference still reach the
        /// base versions.
        /// </summary>
        public new DataQualityActions NewInstance()
        {
            return NewInstance<DataQualityActions>();
        }

        public new DataQualityActions NewInstance(int timeout)
        {
            return NewInstance<DataQualityActions>(timeout);
        }

        public new DataQualityActions NewInstance(string username, string password)
        {
            return NewInstance<DataQualityActions>(username, password);
        }

        public new DataQualityActions NewInstance(ServerOption options)
        {
            return NewInstance<DataQualityActions>(options);
        }

        /// <summary>
        /// Reading this property goes through Service, so it builds the service if none exists yet.
        /// Unlike the data methods, it neither clears Exception nor catches errors.
        /// </summary>
        public override ServiceInfo ServiceInfo
        {
            get { return Service.ServiceInfo; }
        }

        /// <summary>
        /// Hides object.GetType with new, so only calls made through a DataQualityActions-typed
        /// reference get this result. Through object or a base type, the runtime's GetType is used.
        /// </summary>
        public new Type GetType()
        {
            return typeof(DataQualityActions);
        }

        public DataQualityActionsService Service
        {
            // Builds the service lazily from the ServerUri property the first time it is read.
            // After a non-early-binding Connect, the service therefore uses whatever ServerUri
            // holds at first use.
            get { return _Service ?? (_Service = new DataQualityActionsService(ServerUri)); }
        }

        public override void Connect(ServerUri uri)
        {
            // Early binding builds the service now from the given uri. Otherwise any existing
            // service is disposed and dropped, so the Service getter creates a new one later. The
            // base Connect runs last in both cases.
            if (uri.EarlyBinding)
            {
                _Service = new DataQualityActionsService(uri);
            }
            else
            {
                _Service?.Dispose();
                _Service = null;
            }

            base.Connect(uri);
        }

        public override void Disconnect()
        {
            // Disposes and clears the service before the base disconnects, so a later Service read
            // builds a new one.
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        public override void Abort()
        {
            // Aborts only a service that is already built; the null-conditional keeps Abort from
            // creating one.
            _Service?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            // Cancellation is forwarded with the same userState to an existing service before the
            // base handles it.
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        protected override void SetPassword(string password)
        {
            // The password is pushed to an existing service before the base stores it. A service
            // built later is not updated by this call.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }
        /// <summary>
        /// The parameterless constructor, which COM creation requires, connects to a default local
        /// server address through the string constructor.
        /// </summary>
        public DataQualityActions() : this("http://localhost:80/") { ; }
        
        public DataQualityActions(string uri) : this(new ServerUri(uri)) { ; }
        
        public DataQualityActions(ServerUri uri) : this(null, uri) { ; }

        /// <summary>
        /// Every constructor ends here. The base receives the optional host, which the chained
        /// constructors pass as null, and then Connect sets up the service for the uri.
        /// </summary>
        public DataQualityActions(ServiceActions host, ServerUri uri) : base(host)
        {
            Connect(uri);
        }

        
    }
}
