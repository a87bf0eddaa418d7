using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// OBDELIX API Object for Managing Views and accessing/manipulating DataLibraries
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("D84CA618-720E-4DDD-BEE6-EC422FDA202C"), ComDefaultInterface(typeof(_ViewActions))]
    public class ViewActions : ServiceActions, _ViewActions
    {
        /// <summary>
        /// This is null until first use or after Disconnect. Abort, CancelAsync and SetPassword act
        /// only on a service that already exists.
        /// </summary>
        private ViewActionsService _Service;

        #region Searches

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(ModelSearchCriteria criteria, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="kind">The result kind</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(ModelSearchCriteria criteria, SearchKind kind, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria, kind), page, pageSize);
        }

        /// <summary>
        /// Searches for matching property in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching events in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(EventSearchCriteria criteria, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching groups in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching templates in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            return SearchUris(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return uris</returns>
        public StringCollection SearchUris(SearchCriteria criteria, int page, int pageSize)
        {
            // Every call clears the previous error first, so Exception only ever describes the
            // most recent call.
            ClearException();
            try
            {
                // Failures are not thrown. An empty collection comes back and the error is left in
                // Exception, so an empty result alone can't tell "no matches" from "failed".
                return new StringCollection(Service.SearchUris(criteria, page, pageSize));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(ModelSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="kind">The result kind</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(ModelSearchCriteria criteria, SearchKind kind, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria, kind), page, pageSize);
        }

        /// <summary>
        /// Searches for matching property in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(PropertySearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching events in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(EventSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching groups in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(GroupSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching templates in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(TemplateSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching audits in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(AuditSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching notification in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(NotificationSearchCriteria criteria, int page, int pageSize)
        {
            return Search(new SearchCriteria(criteria), page, pageSize);
        }

        /// <summary>
        /// Searches for matching objects in Repository
        /// </summary>
        /// <param name="criteria">The search objects</param>
        /// <param name="page">the page to query</param>
        /// <param name="pageSize">the page size</param>
        /// <returns>The return search result</returns>
        public SearchResult Search(SearchCriteria criteria, int page, int pageSize)
        {
            ClearException();
            try
            {
                // Servers at 6.0.0 or later are queried through the JSON endpoint, and the decoded
                // result is passed through PerformAfterInvoke under the "Search" name. Older
                // servers use the typed call directly. Both paths have to return the same
                // SearchResult shape.
                return VersionInfo.IsGreaterThanEqualTo("6.0.0") ? Service.PerformAfterInvoke("Search", new object[] { criteria, page, pageSize }, Service.SearchAsJson(criteria, page, pageSize).ConvertFromJson<SearchResult>()) : Service.Search(criteria, page, pageSize);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                // On failure the caller gets an empty result that still carries the criteria, not
                // null. The error is read from Exception.
                return new SearchResult(criteria);
            }
        }

        #endregion Searches

        ViewPropertyTable _ViewActions.GetTemplatePropertiesTable(int templateId, StringCollection propertyNames)
        {
            return GetTemplatePropertiesTable(templateId, propertyNames);
        }
        /// <summary>
        /// Gets properties of the objects for a Template in a tabular format
        /// </summary>
        /// <param name="templateId">The template id</param>
        /// <param name="propertyNames">The name of the properties to show on the grid</param>
        /// <returns>The table with properties</returns>
        public ViewPropertyTable GetTemplatePropertiesTable(int templateId, IEnumerable<string> propertyNames)
        {
            ClearException();
            try
            {
                // A null property list is sent as an empty array, so the service never receives
                // null names.
                var names = propertyNames?.AsArray();
                names = names ?? new string[] { };

                // The choice here is made by Is5X, not by the version check used in Search. The
                // JSON path passes its result through PerformAfterInvoke under the name "Search".
                return Service.Is5X ? Service.PerformAfterInvoke("Search", new object[] { templateId, names }, Service.GetTemplatePropertiesTableAsJson(templateId, names).ConvertFromJson<ViewPropertyTable>()) :  Service.GetTemplatePropertiesTable(templateId, names);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new ViewPropertyTable();
            }
        }

        bool _ViewActions.UpdateBulkModels(StringCollection uris, NodeItems values)
        {
            return UpdateBulkModels(uris, values);
        }
        /// <summary>
        /// Updates properties of multiple models at once
        /// </summary>
        /// <param name="uris">Uris for the models</param>
        /// <param name="values">Values to update</param>
        /// <returns>TRUE - if the updat is successful, FALSE otherwise</returns>
        public bool UpdateBulkModels(IEnumerable<string> uris, IEnumerable<NodeItem> values)
        {
            ClearException();
            try
            {
                // A null uris or values argument fails inside the try block. The method returns
                // false and the error is recorded, rather than throwing.
                Service.UpdateBulkModels(uris.AsArray(), values.AsArray());
                return true;
            }
            catch (Exception ex)
            {
                Exception = new ExceptionEventArgs(ex);
                return false;
            }
        }

        /// <summary>
        /// Gets all status values for list of models
        /// </summary>
        /// <param name="ids">model ids</param>
        /// <param name="onDate">On Date</param>
        /// <returns>Object status values</returns>
        public NodeItems GetMatrixStatuses(IEnumerable<int> ids, string onDate)
        {
            ClearException();
            try
            {
                // Dates are passed as strings, unchanged, in whatever format the server expects.
                return new NodeItems(Service.GetMatrixStatusesForModelIds(ids.AsArray(), onDate));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new NodeItems();
            }
        }

        /// <summary>
        /// Gets the process log of a matrix model for a date
        /// </summary>
        /// <param name="modelId">model id</param>
        /// <param name="onDate">On Date</param>
        /// <returns>The process log</returns>
        public string GetMatrixProcessLog(int modelId, string onDate)
        {
            ClearException();
            try
            {
                return Service.GetProcessLogForMatrixDate(modelId, onDate);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                // Null means failure. Check Exception to tell it apart from an empty log.
                return null;
            }
        }

        /// <summary>
        /// Gets all status values for list of models
        /// </summary>
        /// <param name="ids">model ids</param>
        /// <param name="onDate">On Date</param>
        /// <returns>Object status values</returns>
        public NodeItems GetCurveStatuses(IEnumerable<int> ids, string onDate)
        {
            ClearException();
            try
            {
                return new NodeItems(Service.GetCurveStatusesForModelIds(ids.AsArray(), onDate));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new NodeItems();
            }
        }

        /// <summary>
        /// Gets the process log of a curve model for a date
        /// </summary>
        /// <param name="modelId">model id</param>
        /// <param name="onDate">On Date</param>
        /// <returns>The process log</returns>
        public string GetCurveProcessLog(int modelId, string onDate)
        {
            ClearException();
            try
            {
                return Service.GetProcessLogForCurveDate(modelId, onDate);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return null;
            }
        }

        /// <overloads>
        /// <para>Gets all indexes (dates) for an object within a range, optionally, sorted for a timezone</para>
        /// <para>This code can be used in Excel to Get All indexes</para>
        /// <code lang="vb">=ARRAY_TRANSPOSE(API.GetIndexesAsStrings($A1))</code>
        /// <para>Results: 2012-01-01T00:00:00.0000000+00:00, 2012-01-02T00:00:00.0000000+00:00, 2012-01-03T00:00:00.0000000+00:00, 2012-01-04T00:00:00.0000000+00:00, 2012-01-05T00:00:00.0000000+00:00, 2012-01-06T00:00:00.0000000+00:00, 2012-01-07T00:00:00.0000000+00:00, 2012-01-08T00:00:00.0000000+00:00, 2012-01-09T00:00:00.0000000+00:00, 2012-01-10T00:00:00.0000000+00:00</para>
        /// <para>This code can be used in Excel to Get All indexes limited to a selected time period</para>
        /// <code lang="vb">=ARRAY_TRANSPOSE(API.GetIndexesAsStrings($A13 & "-" & $E$1 & "-" & $F$1 & "-" & $G$1 & "-" & $H$1))</code>
        /// <para>Results: 20120101, 20120102, 20120103, 20120104, 20120105</para>
        /// </overloads>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <param name="timeZone">To Time Zone for ajustment</param>
        /// <returns>The sorted collection of dates</returns>
        public StringCollection GetIndexesAsStrings(RangeUri rangeUri, String timeZone)
        {
            return GetIndexesAsStrings(rangeUri.GetUri(), timeZone);
        }
        /// <summary>
        /// Gets all indexes (dates) for an object within a range, optionally, sorted for a timezone
        /// </summary>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public StringCollection GetIndexesAsStrings(String rangeUri)
        {
            return GetIndexesAsStrings(rangeUri, (String)null);
        }
        /// <summary>
        /// Gets all indexes (dates) for an object within a range
        /// </summary>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public StringCollection GetIndexesAsStrings(RangeUri rangeUri)
        {
            return GetIndexesAsStrings(rangeUri.GetUri(), (String)null);
        }
        /// <summary>
        /// Gets all indexes (dates) for an object within a range, optionally, sorted for a timezone
        /// </summary>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <param name="timeZone">To Time Zone for ajustment</param>
        /// <returns>The sorted collection of dates</returns>
        public StringCollection GetIndexesAsStrings(String rangeUri, String timeZone)
        {
            ClearException();
            try
            {
                // A missing time zone is taken from the range uri itself.
                if (String.IsNullOrEmpty(timeZone))
                {
                    timeZone = RangeUri.GetTimeZone(rangeUri);
                }
                // A zone that matches the server zone, ignoring case, is sent as null. The server
                // then skips the conversion, so asking for the server zone and asking for none
                // give the same result.
                if (String.Compare(timeZone, ObteTo.Gdm.Base.TimeZone.ServerTimeZone, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    timeZone = null;
                }

                return new StringCollection(Service.GetIndexesAsStrings(rangeUri, timeZone));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <overloads>
        /// <para>Gets all indexes (dates) for an object within a range</para>
        /// <para>This code can be used in Excel to Get All indexes</para>
        /// <code lang="vb">=ARRAY_TRANSPOSE(API.GetIndexes($A1))</code>
        /// <para>Results: 2012-01-01T00:00:00.0000000+00:00, 2012-01-02T00:00:00.0000000+00:00, 2012-01-03T00:00:00.0000000+00:00, 2012-01-04T00:00:00.0000000+00:00, 2012-01-05T00:00:00.0000000+00:00, 2012-01-06T00:00:00.0000000+00:00, 2012-01-07T00:00:00.0000000+00:00, 2012-01-08T00:00:00.0000000+00:00, 2012-01-09T00:00:00.0000000+00:00, 2012-01-10T00:00:00.0000000+00:00</para>  
        /// <para>This code can be used in Excel to Get All indexes limited to a selected time period</para>  
        /// <code lang="vb">=ARRAY_TRANSPOSE(API.GetIndexes($A1 & "-" & $E$1 & "-" & $F$1 & "-" & $G$1 & "-" & $H$1))</code>  
        /// <para>Results: 2012-01-01T00:00:00.0000000+00:00, 2012-01-02T00:00:00.0000000+00:00, 2012-01-03T00:00:00.0000000+00:00, 2012-01-04T00:00:00.0000000+00:00, 2012-01-05T00:00:00.0000000+00:00</para>  
        /// </overloads>  
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public DateCollection GetIndexes(RangeUri rangeUri)
        {
            return GetIndexes(rangeUri.GetUri());
        }
        /// <summary>
        /// Gets all indexes (dates) for an object within a range
        /// </summary>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public DateCollection GetIndexes(String rangeUri)
        {
            ClearException();
            try
            {
                // The dates are converted to local time before they are returned. GetExpiryDates
                // and the other date calls do not do this.
                return new DateCollection(Service.GetIndexes(rangeUri)).AsLocal();
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new DateCollection();
            }
        }

        /// <overloads>
        /// <para>Gets rollover indexes (dates) for an object within a rollover range</para>
        /// </overloads>  
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public DateCollection GetRolloverIndexes(RangeUri rangeUri)
        {
            return GetRolloverIndexes(rangeUri.GetUri());
        }
        /// <summary>
        /// Gets rollover indexes (dates) for an object within a rollover range
        /// </summary>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The sorted collection of dates</returns>
        public DateCollection GetRolloverIndexes(String rangeUri)
        {
            ClearException();
            try
            {
                var collection = new DateCollection();
                // This reuses the string form of the indexes, so a failure there is recorded by
                // that call and yields no dates here, not an exception.
                foreach (var value in GetIndexesAsStrings(rangeUri))
                {
                    // Only the first 19 characters are parsed, which is the date and time without
                    // fractional seconds or offset, as in "2012-01-01T00:00:00". A value shorter
                    // than 19 characters throws, and the whole result becomes an empty collection.
                    collection.Add(value.Substring(0, 19).ParseDateTime());
                }
                return collection;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new DateCollection();
            }
        }

        /// <overloads>
        /// <para>Gets expirydates per rolloverdate between from and to</para>
        /// <code lang="vb">=API.GetRolloverExpiryDates(A12, B11 & "-" & C11 & "-" & B12 & "-" & D11 & "-" & E11).GetCellValue(B12, "ExpiryDates")</code>
        /// <para>For a range of on dates</para>
        /// <para>Results: 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00, 2012-01-29T00:00:00.0000000+00:00</para>                         
        /// <code lang="vb">=API.GetRolloverExpiryDates(A12, B11 & "-" & C11 & "-" & B12 & "-" & D11 & "-" & E11).GetCellValue(B16, "ExpiryDates")</code>  
        /// <para>For a specific on date</para>
        /// <para>Results: 2012-01-29T00:00:00.0000000+00:00</para>
        /// </overloads>  
        /// <param name="uri">The object uri</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(String uri, String rangeUri)
        {
            return GetRolloverExpiryDates(new StringCollection(new[] { uri }), rangeUri);
        }
        /// <summary>
        /// Gets expirydates per rolloverdate between from and to
        /// </summary>
        /// <param name="uri">The object uri</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(String uri, RangeUri rangeUri)
        {
            return GetRolloverExpiryDates(uri, rangeUri.GetUri());
        }
        /// <summary>
        /// Gets expiry dates per rollover date between from and to
        /// </summary>
        /// <param name="uri">The object uri</param>
        /// <param name="from">from date</param>
        /// <param name="to">to date</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(String uri, DateTime from, DateTime to)
        {
            return GetRolloverExpiryDates(new StringCollection(new[] { uri }), from, to);
        }
        /// <overloads>
        /// <para>Gets for multiple objects, the expirydates per rollover date between from and to</para>
        /// </overloads>  
        /// <param name="uris">The object uris</param>
        /// <param name="from">from date</param>
        /// <param name="to">to date</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<String> uris, DateTime from, DateTime to)
        {
            // The default frequency and scale values are used, so only the from/to dates narrow
            // the range.
            return GetRolloverExpiryDates(uris, new RangeUri(default(FrequencyMethod), default(ScaleMethod), from, to).GetUri());
        }
        /// <summary>
        /// Gets for multiple objects, the expirydates per rollover date between from and to
        /// </summary>
        /// <param name="uris">The object uris</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<String> uris, RangeUri rangeUri)
        {
            return GetRolloverExpiryDates(uris, rangeUri.GetUri());
        }
        ViewPropertyTable _ViewActions.GetRolloverExpiryDates(StringCollection uris, string rangeUri)
        {
            return GetRolloverExpiryDates(uris, rangeUri);
        }
        /// <summary>
        /// Gets for multiple objects, the expirydates per rollover date between from and to
        /// </summary>
        /// <param name="uris">The object uris</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The viewproperty.  To look up value you can use ViewPropertyTable.GetCellValue function.</returns>
        public ViewPropertyTable GetRolloverExpiryDates(IEnumerable<String> uris, String rangeUri)
        {
            ClearException();
            try
            {
                // On success the service table is returned as it is. On failure an empty table is
                // returned.
                return Service.GetRolloverExpiryDates(uris.AsArray(), rangeUri);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new ViewPropertyTable();
            }
        }


        NormeZas _ViewActions.GetLastNValues(StringCollection uris, string rangeUri, int numOfValues)
        {
            return GetLastNValues(uris, rangeUri, numOfValues);
        }
        /// <summary>
        /// Gets the last N values for a rollover code and a previous on date
        /// </summary>
        /// <param name="uris">The object uris</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <param name="numOfValues">The number of values</param>
        /// <returns>The data libraries as NormeZas</returns>
        public NormeZas GetLastNValues(IEnumerable<String> uris, String rangeUri, int numOfValues)
        {
            ClearException();
            try
            {
                return new NormeZas(Service.GetLastNValues(uris.AsArray(), rangeUri, numOfValues));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new NormeZas();
            }
        }

        StringCollection _ViewActions.GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, StringCollection periodCodes)
        {
            return GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes);
        }
        /// <summary>
        /// Gets relative or absolute period codes for a rollover code and on date
        /// </summary>
        /// <param name="onDate">On Date</param>
        /// <param name="rolloverCode">The rollover code</param>
        /// <param name="periodCodes">The period codes</param>
        /// <returns>The collection of strings</returns>
        public StringCollection GetAbsoluteOrRelativePeriodCodes(DateTime onDate, String rolloverCode, IEnumerable<String> periodCodes)
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAbsoluteOrRelativePeriodCodes(onDate, rolloverCode, periodCodes.AsArray()));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }
        StringCollection _ViewActions.GetAbsoluteOrRelativePeriodCodesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes)
        {
            return GetAbsoluteOrRelativePeriodCodes(onDates, rolloverCodes, periodCodes);
        }
        /// <summary>
        /// Gets relative or absolute period codes for list of on dates, rollover codes and period codes
        /// </summary>
        /// <param name="onDates">On dates</param>
        /// <param name="rolloverCodes">The rollover codes</param>
        /// <param name="periodCodes">The period codes</param>
        /// <returns>The collection of strings</returns>
        public StringCollection GetAbsoluteOrRelativePeriodCodes(IEnumerable<DateTime> onDates, IEnumerable<String> rolloverCodes, IEnumerable<String> periodCodes)
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAbsoluteOrRelativePeriodCodesForOnDates(onDates.AsArray(), rolloverCodes.AsArray(), periodCodes.AsArray()));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        DateCollection _ViewActions.GetExpiryDates(DateTime onDate, string rolloverCode, StringCollection periodCodes)
        {
            return GetExpiryDates(onDate, rolloverCode, periodCodes);
        }
        /// <summary>
        /// Gets expiry dates for a rollover code and on date
        /// </summary>
        /// <param name="onDate">On Date</param>
        /// <param name="rolloverCode">The rollover code</param>
        /// <param name="periodCodes">The period codes</param>
        /// <returns>The collection of dates</returns>
        public DateCollection GetExpiryDates(DateTime onDate, String rolloverCode, IEnumerable<String> periodCodes)
        {
            ClearException();
            try
            {
                return new DateCollection(Service.GetExpiryDates(onDate, rolloverCode, periodCodes.AsArray()));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new DateCollection();
            }
        }
        DateCollection _ViewActions.GetExpiryDatesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes)
        {
            return GetExpiryDates(onDates, rolloverCodes, periodCodes);
        }
        /// <summary>
        /// Gets expiry dates for list of on dates, rollover codes and period codes
        /// </summary>
        /// <param name="onDates">On dates</param>
        /// <param name="rolloverCodes">The rollover codes</param>
        /// <param name="periodCodes">The period codes</param>
        /// <returns>The collection of dates</returns>
        public DateCollection GetExpiryDates(IEnumerable<DateTime> onDates, IEnumerable<String> rolloverCodes, IEnumerable<String> periodCodes)
        {
            ClearException();
            try
            {
                return new DateCollection(Service.GetExpiryDatesForOnDates(onDates.AsArray(), rolloverCodes.AsArray(), periodCodes.AsArray()));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new DateCollection();
            }
        }
        /// <summary>
        /// Gets shared groups for the user
        /// </summary>
        /// <param name="loginId">login id</param>
        /// <returns>The groups</returns>
        public Groups GetSharedGroups(String loginId)
        {
            ClearException();
            try
            {
                return new Groups(Service.GetSharedGroups(loginId));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new Groups();
            }
        }
        /// <summary>
        /// Gets the calendar properties for an object
        /// </summary>
        /// <param name="uri">The object uri</param>
        /// <returns>The properties item</returns>
        public PropertyItems GetCalendarProperties(String uri)
        {
            ClearException();
            try
            {
                return new PropertyItems(Service.GetCalendarProperties(uri));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new PropertyItems();
            }
        }

        #region Installer Helpers

        /// <summary>
        /// Gets the system all time zones
        /// </summary>
        /// <returns>The collection of strings</returns>
        public StringCollection GetAllTimeZones()
        {
            var collection = new StringCollection();
            // This is built only from the local time zone list with no service call, so it never
            // touches Exception.
            foreach (ObteTo.Gdm.Base.TimeZone timeZone in ObteTo.Gdm.Base.TimeZone.TimeZones)
            {
                collection.Add(timeZone.Code);
            }
            return collection;
        }
        /// <summary>
        /// Gets all period codes
        /// </summary>
        /// <returns>The collection of strings</returns>
        public StringCollection GetAllPeriodCodes()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAllPeriodCodes());
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Gets the all currency providers
        /// </summary>
        /// <returns>The collection of NodeItems</returns>
        public NodeItems GetAllCurrencyProviders()
        {
            ClearException();
            try
            {
                var items = new NodeItems(Service.GetAllCurrencyProviders());
                foreach (var item in items)
                {
                    // The display name comes from the service's value and the value is cleared.
                    // Children are treated the same way, then each level is sorted.
                    item.Name = item.Value;
                    item.Value = null;
                    foreach (var childItem in item.ChildItems)
                    {
                        childItem.Name = childItem.Value;
                        childItem.Value = null;
                    }
                    item.ChildItems.Sort();
                }
                items.Sort();
                return items;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new NodeItems();
            }
        }

        /// <summary>
        /// Gets the desktop API user defined resource redirects
        /// </summary>
        /// <returns>The collection of NodeItems</returns>
        public NodeItems GetAllResources()
        {
            ClearException();
            try
            {
                var items = new NodeItems(Service.GetAllResources());
                foreach (var item in items)
                {
                    // Unlike currency providers, the top-level items keep their own name and
                    // value. Only the child items are renamed from their values.
                    foreach (var childItem in item.ChildItems)
                    {
                        childItem.Name = childItem.Value;
                        childItem.Value = null;
                    }
                    item.ChildItems.Sort();
                }
                items.Sort();
                return items;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new NodeItems();
            }
        }

        /// <summary>
        /// Gets the repository categories
        /// </summary>
        /// <returns>The collection of CategoryInfos</returns>
        public CategoryInfos GetAllCategoryInfos()
        {
            var categories = new CategoryInfos();
            ClearException();
            try
            {
                foreach (var node in new NodeItems(Service.GetAllCategoryDetails()))
                {
                    // Ids are numbered by position, starting at 1, in the order the service
                    // returned the nodes.
                    categories.Add(new CategoryInfo(node) { Id = categories.Count + 1 });
                }
            }
            catch
            {
            }

            // The fallback runs both when the detailed call fails and when it succeeds but returns
            // nothing.
            if (categories.Count != 0)
                return categories;

            foreach (var category in GetAllCategories())
            {
                // In the fallback, each category string is used for both arguments of the
                // CategoryInfo constructor. Ids are numbered from 1 in the same way as above.
                categories.Add(new CategoryInfo(category, category) { Id = categories.Count + 1 });
            }
            return categories;
        }

        /// <summary>
        /// Gets the repository categories
        /// </summary>
        /// <returns>The collection of strings</returns>
        public StringCollection GetAllCategories()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAllCategories());
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Finds object ids based on the criteria
        /// </summary>
        /// <param name="criteria">The search criteria</param>
        /// <returns>The collection of strings as ids</returns>
        public StringCollection GetAutoCompleteUris(String criteria)
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetAutoCompleteUris(criteria));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Gets the system all time zone ids
        /// </summary>
        /// <returns>The collection of strings</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringCollection GetTimeZoneIds()
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetTimeZoneIds());
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        #endregion

        /// <summary>
        /// Gets the repository data accesses
        /// </summary>
        /// <returns>The collection of AccessTypes</returns>
        public AccessTypes GetAllAccessTypes()
        {
            ClearException();
            try
            {
                return new AccessTypes(Service.GetAllDataAccesses());
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new AccessTypes();
            }
        }
        #region NormeZaLibrary /DataAccess

        /// <summary>
        /// Gets the oldest and latest time stamp in the access type
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource name</param>
        /// <param name="source">The source (group/source)</param>
        /// <returns>The range uri</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String GetRangeForResource(int accessTypeId, string resource, String source)
        {
            ClearException();
            try
            {
                return Service.GetRangeForResource(accessTypeId, resource, source);
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return null;
            }
        }

        /// <summary>
        /// Deletes the data library/object for the source
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="sources">The source (group/source)s</param>
        /// <returns>TRUE if successfully deleted FALSE otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteNormeZas(int accessTypeId, String resource, IEnumerable<string> sources)
        {
            ClearException();
            try
            {
                Service.DeleteNormeZasForResource(accessTypeId, resource, sources.AsArray());
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }

        /// <summary>
        /// Deletes the data library/object for the source
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="source">The source (group/source)</param>
        /// <returns>TRUE if successfully deleted FALSE otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteNormeZa(int accessTypeId, String resource, String source)
        {
            ClearException();
            try
            {
                Service.DeleteNormeZaForResource(accessTypeId, resource, source);
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }
        /// <overloads>
        /// <para>Gets the data library/object for the source</para>
        /// </overloads>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="rangeUri">A string defining the minTime / maxTime for the returned from the DataTable.</param>
        /// <param name="source">The source (group/source)</param>
        /// <returns>The data library</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(int accessTypeId, string resource, String source, RangeUri rangeUri)
        {
            return GetNormeZa(accessTypeId, resource, source, rangeUri.GetUri());
        }

        /// <summary>
        /// Gets the data library/object for the source in the universal time
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="source">The source (group/source)</param>
        /// <returns>The data library</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(int accessTypeId, String resource, String source)
        {
            return GetNormeZa(accessTypeId, resource, source, RangeUri.GetDefault());
        }
        /// <summary>
        /// Gets the data library/object for the source in the universal time for the range uri
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="source">The source (group/source)</param>
        /// <param name="rangeUri">The uri, date range and frequency to get for</param>
        /// <returns>The data library</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NormeZa GetNormeZa(int accessTypeId, string resource, String source, String rangeUri)
        {
            ClearException();
            try
            {
                var normeZa = Service.GetNormeZaForResource(accessTypeId, resource, source, rangeUri);

                // Only curve, matrix and structure results that came back without a model uri and
                // were read with a non-empty source get a "ModelUri" built from the source; every
                // other result, including null, is returned exactly as the service gave it.
                if (normeZa == null || !String.IsNullOrEmpty(normeZa.ModelUri) || String.IsNullOrEmpty(source) || normeZa.BaseType != BaseType.Curve && normeZa.BaseType != BaseType.Matrix && !normeZa.BaseType.IsStructure())
                {
                    return normeZa;
                }

                try
                {
                    // The source is split on '.' and read from both ends. The first part is the
                    // category, the last three are curve, curve date and curve version, and
                    // everything in between is rejoined with '.' as the code. For example
                    // "A.B.C.D.E.F" gives category A, code "B.C", curve D, curve date E and curve
                    // version F.
                    var values = new List<String>(source.Split('.'));
                    // At least five parts are needed so the code has one or more parts. A source
                    // with four or fewer parts leaves "ModelUri" unset.
                    if (values.Count > 4)
                    {
                        var modelUri = new ModelUri
                        {
                            Category = values[0],
                            Code = values.GetRange(1, values.Count - 4).ToArray().Join("."),
                            Curve = values[values.Count - 3],
                            CurveDate = values[values.Count - 2],
                            CurveVersion = values[values.Count - 1]
                        };
                        normeZa.Properties.SetValue("ModelUri", modelUri.GetUri());
                    }
                }
                catch
                {
                    // If building the structured uri throws, a generic "model" uri is built from
                    // all the dot-separated parts so the property is still filled.
                    normeZa.Properties.SetValue("ModelUri", UriBase.GetUri("model", source.Split('.')));
                }
                return normeZa;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                // Null here means failure, while a null from the service on success also comes
                // back as null. Check Exception to tell them apart.
                return null;
            }
        }

        /// <summary>
        /// Gets the sources in the data library/object
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resource">The resource/table name</param>
        /// <param name="criteria">The wild card criteria</param>
        /// <returns>The collection of sources</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringCollection GetSources(int accessTypeId, string resource, String criteria)
        {
            ClearException();
            try
            {
                // Both paging arguments are passed as zero. How the service reads zero is not
                // shown here.
                return new StringCollection(Service.GetSources(accessTypeId, resource, criteria, 0, 0));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Deletes the data access resource
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resourceName">The resource/table name</param>
        /// <returns>TRUE if successfully deleted FALSE otherwise</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteResource(int accessTypeId, String resourceName)
        {
            ClearException();
            try
            {
                Service.DeleteResource(accessTypeId, resourceName);
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }

        /// <summary>
        /// Gets the data access resources
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <returns>The resources</returns>
        public StringCollection GetResources(int accessTypeId)
        {
            ClearException();
            try
            {
                return new StringCollection(Service.GetResources(accessTypeId));
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return new StringCollection();
            }
        }

        /// <summary>
        /// Creates the data access resource if it does not exist
        /// </summary>
        /// <param name="accessTypeId">The data access id</param>
        /// <param name="resourceName">The resource/table name</param>
        /// <returns>TRUE if successfully created FALSE otherwise</returns>
        public bool CreateResource(int accessTypeId, String resourceName)
        {
            ClearException();
            try
            {
                Service.CreateResource(accessTypeId, resourceName);
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }
        #endregion

        #region LICENSE

        /// <summary>
        /// Gets the license agreement
        /// </summary>
        /// <returns>The agreement rtf</returns>
        public String GetLicenseAgreement()
        {
            ClearException();
            try
            {
                var text = Service.GetLicenseAgreement();
                String value;
                // The agreement may arrive compressed. If it can't be decompressed, the raw text
                // is returned as it is.
                return text.Decompress(out value) ? value : text;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
            }

            // Null here means the call failed.
            return null;
        }
        /// <summary>
        /// Indicates that user has read the read agreement discraimer 
        /// </summary>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool UpdateUserLicenseAgreement()
        {
            ClearException();
            try
            {
                Service.UpdateUserLicenseAgreement();
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }

        /// <summary>
        /// Resets all user's license agreement status
        /// </summary>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool ResetUsersLicenseAgreement()
        {
            ClearException();
            try
            {
                Service.ResetUsersLicenseAgreement();
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }

        #endregion

        #region LoginApi        
        /// <summary>
        /// Gets the login options
        /// </summary>
        /// <returns>The LoginOption</returns>
        public LoginOption GetLogonOptions()
        {
            ClearException();
            try
            {
                // The service value is cast straight to LoginOption, so the server's codes have to
                // match that enum. None means the call failed.
                return (LoginOption)Service.GetLogonOptions();
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return default(LoginOption);
            }
        }

        /// <summary>
        /// Logs off the user
        /// </summary>
        /// <returns>TRUE it logs off successfully. FALSE otherwise</returns>
        public bool LogoffUser(bool async)
        {
            ClearException();
            try
            {
                if (async)
                {
                    // The call is fire-and-forget. True is returned before the service call
                    // finishes, and any exception from the task is never recorded in Exception.
                    System.Threading.Tasks.Task.Run(() => Service.LogoffUser());
                }
                else
                {
                    Service.LogoffUser();
                }
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }

        /// <summary>
        /// Logs on the user
        /// </summary>
        /// <returns>TRUE it logs on successfully. FALSE otherwise</returns>
        public bool LoginUser(bool async)
        {
            ClearException();
            try
            {
                if (async)
                {
                    // The same applies here: an asynchronous login reports success right away, and
                    // failures in the task are not seen by the caller.
                    System.Threading.Tasks.Task.Run(() => Service.LoginUser());
                }
                else
                {
                    Service.LoginUser();
                }
                return true;
            }
            catch (Exception exception)
            {
                Exception = new ExceptionEventArgs(exception);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Creates a new ViewActions
        /// </summary>
        /// <returns>The ViewActions</returns>
        public new ViewActions NewInstance()
        {
            return NewInstance<ViewActions>();
        }

        /// <summary>
        /// Creates a new ViewActions
        /// </summary>
        /// <param name="timeout">The timeout for the connection in milliseconds</param>
        /// <returns>The ViewActions</returns>
        public new ViewActions NewInstance(int timeout)
        {
            return NewInstance<ViewActions>(timeout);
        }

        /// <summary>
        /// Creates a new ViewActions
        /// <para> The password for the user in base64 - See</para>
        /// <see cref="ServerConnection.ConvertToBase64(String)"/> 
        /// </summary>
        /// <param name="username">The user name</param>
        /// <param name="password">The password in base64</param>
        /// <returns>The ViewActions</returns>
        public new ViewActions NewInstance(String username, String password)
        {
            return NewInstance<ViewActions>(username, password);
        }

        /// <summary>
        /// Creates a new ViewActions
        /// </summary>
        /// <param name="options">The server options</param>
        /// <returns>The ViewActions</returns>
        public new ViewActions NewInstance(ServerOption options)
        {
            return NewInstance<ViewActions>(options);
        }

        /// <summary>
        /// Gets service info
        /// </summary>
        public override ServiceInfo ServiceInfo => Service.ServiceInfo;

        /// <summary>
        /// Gets the data type
        /// </summary>
        /// <returns>The type</returns>
        public Type GetType()
        {
            // This hides object.GetType with a non-virtual method that always returns ViewActions,
            // even for derived instances called through this type.
            return typeof(ViewActions);
        }

        /// <summary>
        /// Gets the backing service
        /// </summary>
        public ViewActionsService Service => _Service ?? (_Service = new ViewActionsService(ServerUri));

        /// <summary>
        /// Connects to URI
        /// </summary>
        /// <param name="uri">The server uri</param>
        /// <exception cref="ServerException">If uri is invalid</exception>
        public override void Connect(ServerUri uri)
        {
            // With early binding, the service is built right away for the new uri. Otherwise any
            // existing service is released, and the Service getter builds one for the new uri.
            if (uri.EarlyBinding)
            {
                _Service = new ViewActionsService(uri);
            }
            else
            {
                _Service?.Dispose();
                _Service = null;
            }
            base.Connect(uri);
        }

        /// <summary>
        /// Disconnects from URI
        /// </summary>
        public override void Disconnect()
        {
            // The service is disposed and cleared before the base disconnect, so later access
            // creates a new one.
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        /// <summary>
        /// Discards a synchronous request to invoke the Web service method that is not yet started
        /// </summary>
        public override void Abort()
        {
            // Only an already-created service is aborted. No service is created just to abort it.
            _Service?.Abort();
            base.Abort();
        }

        /// <summary>
        /// Discards a pending asynchronous request to invoke the Web service method
        /// </summary>
        /// <param name="userState">An object which will be pass to the cancelled method after it is cancelled.</param>
        public override void CancelAsync(Object userState)
        {
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Sets the password
        /// </summary>
        /// <param name="password">The base64 encoded password</param>
        protected override void SetPassword(String password)
        {
            // The password is forwarded only if a service already exists. A service created later
            // lazily is built from ServerUri only.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }

        /// <summary>
        /// Creates an instance of ViewActions
        /// </summary>
        public ViewActions() : this("http://localhost:80/")
        {
        }

        /// <summary>
        /// Creates an instance of ViewActions
        /// </summary>
        /// <param name="uri">The server uri</param>
        /// <exception cref="ServerException">If uri is invalid</exception>
        public ViewActions(String uri) : this(new ServerUri(uri))
        {
        }

        /// <summary>
        /// Creates an instance of ViewActions
        /// </summary>
        /// <param name="uri">The server uri</param>
        /// <exception cref="ServerException">If uri is invalid</exception>
        public ViewActions(ServerUri uri) : this(null, uri)
        {
        }

        /// <summary>
        /// Creates an instance of ViewActions
        /// </summary>
        /// <param name="host">The host</param>
        /// <param name="uri">The server uri</param>
        /// <exception cref="ServerException">If uri is invalid</exception>
        public ViewActions(ServiceActions host, ServerUri uri) : base(host)
        {
            // Connecting in the constructor means an invalid uri fails at construction.
            Connect(uri);
        }
    }
}
