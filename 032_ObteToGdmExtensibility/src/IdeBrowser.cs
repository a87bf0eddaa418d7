using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AxXtremeReportControl;

using XtremeReportControl;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Native IDE browser base class
    /// </summary>
    [CLSCompliant(false)]
    public class IdeBrowser : ISearchResultNavigator,
        ISearchResultPageInfo
    {
        /// <summary>
        /// Initialize a new instance of IdeBrowser class
        /// </summary>
        public IdeBrowser(AxReportControl control)
        {
            // set the control variable
            _RptCtl = control;
        }

        private readonly AxReportControl _RptCtl;
        private SearchResultNavigator _Navigator;
        private CancellationTokenSource _CancellationSource;
        private bool _IsBusy;
        private bool _Aborted;

        /// <summary>
        /// Synchronize uris based on execution event
        /// </summary>
        /// <param name="e">ExecutionEventArgs instance</param>
        public virtual void Synchronize(ExecutionEventArgs e)
        {
            // Only delete executions are synchronized. Every other method is ignored.
            if (e.Method != ExecutionMethod.Deleted)
            {
                return;
            }

            // The item's runtime type picks the removal overload. For id-based items, Data must be
            // a Type to scope the removal, or null to remove by id only. Any other Data value
            // makes the event a no-op.
            if (e.Item is int)
            {
                // cast the data to type
                if (e.Data is Type)
                {
                    RemoveRecord(e.ItemAsInteger, (Type)e.Data);
                }
                else if (e.Data == null)
                {
                    RemoveRecord(e.ItemAsInteger);
                }
            }
            else if (e.Item is IEnumerable<int>)
            {
                // cast the data to type
                if (e.Data is Type)
                {
                    RemoveRecords(e.GetItemAs<
                        IEnumerable<int>>(), (Type)e.Data);
                }
                else if (e.Data == null)
                {
                    RemoveRecords(e.GetItemAs<IEnumerable<int>>());
                }
            }
            else if (e.Item is string && UriBase.IsUri(e.ItemAsString))
            {
                // The string is treated as a uri only when UriBase.IsUri accepts it. Other strings
                // are ignored.
                RemoveRecord(e.ItemAsString);
            }
            else if (e.Item is IEnumerable<string> && UriBase.AreUris(
                e.GetItemAs<IEnumerable<string>>()))
            {
                // Every string in the collection must pass UriBase.AreUris, otherwise nothing is
                // removed.
                RemoveRecords(e.GetItemAs<IEnumerable<string>>());
            }
            else if (e.Item is IReadOnlyId)
            {
                // Uses the runtime type of the item, not the declared interface, to match records.
                RemoveRecord(e.GetItemAs<IReadOnlyId>().Id, e.Item.GetType());
            }
            else if (e.Item is IEnumerable<IReadOnlyId>)
            {
                // Materialized once so the sequence is not enumerated twice, once for the length
                // check and once for the ids.
                var items = e.GetItemAs<
                    IEnumerable<IReadOnlyId>>().ToArray();
                if (items.Length != 0)
                {
                    // All records are removed under the type of the first item. An empty
                    // collection removes nothing.
                    RemoveRecords(items.GetIds(), items[0].GetType());
                }
            }
        }

        /// <summary>
        /// Sort order list
        /// </summary>
        private readonly SortedList<string,
            IEnumerable<SortColumn>> _SortOrderList =
            new SortedList<string, IEnumerable<SortColumn>>();

        /// <summary>
        /// Set sort order to the report control
        /// </summary>
        /// <param name="key">The key to identify sort order</param>
        /// <param name="sortOrder">The sort order</param>
        /// <returns>The OK if set; Cancel otherwise.</returns>
        protected virtual DialogResult SetSortOrder(
            string key, SortColumns sortOrder)
        {
            // the key must be set and sort order is not null
            if (String.IsNullOrEmpty(key) || (Object)sortOrder == null)
            {
                // abort operation if failed to initialize
                return DialogResult.Cancel;
            }

            // set the key to be sort order
            _SortOrderList[key] = (IEnumerable<SortColumn>)sortOrder;

            // apply sort order to the report
            _RptCtl.ApplySortOrder((IEnumerable<SortColumn>)sortOrder);
            // The hook runs after the control has been sorted, so overrides see the new order
            // already applied.
            ApplySortOrder();

            // the operation is successful
            return DialogResult.OK;
        }

        /// <summary>
        /// Get the project sort order
        /// </summary>
        /// <returns>The project sort order if any; empty array otherwise</returns>
        protected virtual IEnumerable<SortColumn> GetSortOrder()
        {
            // get the key to be used for the identification
            var key = GetSortOrderKey();

            // the key must be set
            if (String.IsNullOrEmpty(key))
            {
                // abort operation if failed to initialize
                return new SortColumn[0];
            }

            // check to see if the key exists
            if (!_SortOrderList.ContainsKey(key))
            {
                // return empty array if key is not found
                IEnumerable<SortColumn>
                    sortCollection = new SortColumn[0];
                // A key with no stored entry yields an empty array, never null.
                return sortCollection;
            }

            // return the sort order for the specified key
            return _SortOrderList[key];
        }

        /// <summary>
        /// Reset to the current sort order
        /// </summary>
        public virtual void ResetSort()
        {
            // get the key to be used for the identification
            var key = GetSortOrderKey();

            // check to see if the key exists, then apply the current sort order
            if (!String.IsNullOrEmpty(key) && _SortOrderList.ContainsKey(key))
            {
                // A stored entry takes precedence. Without a key or an entry the control is
                // unsorted below.
                _RptCtl.ApplySortOrder(_SortOrderList[key]);
                return;
            }

            // remove any sorting otherwise
            _RptCtl.UnSort();
        }

        /// <summary>
        /// Reset to the default sort order
        /// </summary>
        public virtual void ResetSortOrder()
        {
            // get the key to be used for the identification
            var key = GetSortOrderKey();

            // check to see if the key exists, then set the sort order
            if (!String.IsNullOrEmpty(key) && _SortOrderList.ContainsKey(key))
            {
                // get the default sort order
                var sortOrder = GetDefaultSortOrder();

                // check to see if the default sort order exists
                if (sortOrder != null)
                {
                    // set the default sort order
                    _SortOrderList[key] = sortOrder;
                }
                else
                {
                    // remove from the sort order list
                    _SortOrderList.Remove(key);
                }
            }

            // reset sort order
            ResetSort();
        }

        /// <summary>
        /// Apply sort order
        /// </summary>
        protected virtual void ApplySortOrder()
        {
            // do not do anything here
        }

        /// <summary>
        /// Restore sort order for this browser type
        /// </summary>
        protected virtual void RestoreSortOrder()
        {
            // do not do anything here
        }

        /// <summary>
        /// Get the default sort order if any
        /// </summary>
        /// <returns>The default sort order for this button</returns>
        protected virtual IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // Null here makes ResetSortOrder drop the stored entry rather than replace it.
            return null;
        }

        /// <summary>
        /// Gets the value to be used for the sort order key
        /// </summary>
        /// <returns>The value to be used for the sort order key</returns>
        protected virtual string GetSortOrderKey()
        {
            // With the default null key no sort order is ever stored or retrieved, so ResetSort
            // always unsorts.
            return null;
        }

        private List<SearchResultEventHandler> e_OnSearchResult;
        private List<EventHandler> e_OnFetchComplete;
        private List<EventHandler> e_OnPopulate;
        private List<EventHandler> e_OnRestoreState;
        private List<EventHandler> e_OnStatusChanged;
        private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
        private List<ObteTo.Gdm.Base.ExceptionEventHandler> e_OnException;

        /// <summary>
        /// Event triggers when an IDE browser gets search result
        /// </summary>
        public event SearchResultEventHandler OnSearchResult
        {
            // Handlers are kept in a list, so the same handler added twice is invoked twice.
            // Remove drops only its first occurrence. The list is created lazily on the first
            // subscription.
            add
            {
                (e_OnSearchResult ??
                    (e_OnSearchResult = new List<SearchResultEventHandler>())).Add(value);
            }
            remove
            {
                e_OnSearchResult?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On Search Result Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnSearchResult(object sender,
            SearchResultEventArgs e)
        {
            // Handlers run synchronously in subscription order. An exception from one stops the
            // rest. If a handler subscribes or unsubscribes during the call, List.ForEach throws
            // InvalidOperationException.
            e_OnSearchResult?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser completes populating its resources
        /// </summary>
        public event EventHandler OnFetchComplete
        {
            add
            {
                (e_OnFetchComplete ??
                    (e_OnFetchComplete = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_OnFetchComplete?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On Fetch Complete Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnFetchComplete(object sender, EventArgs e)
        {
            e_OnFetchComplete?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser completes populating its resources
        /// </summary>
        public event EventHandler OnPopulate
        {
            add
            {
                (e_OnPopulate ??
                    (e_OnPopulate = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_OnPopulate?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On Populate Event
        /// </summary>
        public void RaiseOnPopulate()
        {
            RaiseOnPopulate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raise the On Populate Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnPopulate(object sender, EventArgs e)
        {
            e_OnPopulate?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser restores its state
        /// </summary>
        public event EventHandler OnRestoreState
        {
            add
            {
                (e_OnRestoreState ??
                    (e_OnRestoreState = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_OnRestoreState?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On Restore State Event
        /// </summary>
        public void RaiseOnRestoreState()
        {
            RaiseOnRestoreState(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raise the On Restore State Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnRestoreState(object sender, EventArgs e)
        {
            e_OnRestoreState?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser status changes
        /// </summary>
        public event EventHandler OnStatusChanged
        {
            add
            {
                (e_OnStatusChanged ??
                    (e_OnStatusChanged = new List<EventHandler>())).Add(value);
            }
            remove
            {
                e_OnStatusChanged?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On Status Changed Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnStatusChanged(object sender, EventArgs e)
        {
            e_OnStatusChanged?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser discover some skipped URIs
        /// </summary>
        public event OnSkippedUrisEventHandler OnSkippedUris
        {
            add
            {
                (e_OnSkippedUris ??
                    (e_OnSkippedUris = new List<OnSkippedUrisEventHandler>())).Add(value);
            }
            remove
            {
                e_OnSkippedUris?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the On SkippedUris Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnSkippedUris(object sender,
            SkippedUrisEventArgs e)
        {
            e_OnSkippedUris?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Event triggers when an IDE browser encounters an error
        /// </summary>
        public event ObteTo.Gdm.Base.ExceptionEventHandler OnException
        {
            add
            {
                (e_OnException ??
                    (e_OnException = new List<ObteTo.Gdm.Base.ExceptionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnException?.Remove(value);
            }
        }

        /// <summary>
        /// Raise the Runtime Error Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        protected internal void RaiseOnException(object sender,
            ObteTo.Gdm.Base.ExceptionEventArgs e)
        {
            e_OnException?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Copy the selected items' to the clipboard
        /// </summary>
        public void CopySelUris(TriState selected = TriState.Default)
        {
            _RptCtl.CopySelUris(selected);
        }

        /// <summary>
        /// Check to see if an item is in the selection
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsSelItem(int id)
        {
            return _RptCtl.ContainsSelItem(id);
        }

        /// <summary>
        /// Check to see if an item is in the selection
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsSelItem(string uri)
        {
            return _RptCtl.ContainsSelItem(uri);
        }

        /// <summary>
        /// Check to see if an item is in the selection
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsSelItem(int id, Type type)
        {
            return _RptCtl.ContainsSelItem(id, type);
        }

        /// <summary>
        /// Check to see if a map type is in the list
        /// </summary>
        /// <param name="type">the map type</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsSelItem(Type type)
        {
            return _RptCtl.ContainsSelItem(type);
        }

        /// <summary>
        /// Find the item in the selected items
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The item; null otherwise.</returns>
        public T FindSelItem<T>(int id)
        {
            return _RptCtl.FindSelItem<T>(id);
        }

        /// <summary>
        /// Find the item in the selected items
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The item; null otherwise.</returns>
        public T FindSelItem<T>(string uri)
        {
            return _RptCtl.FindSelItem<T>(uri);
        }

        /// <summary>
        /// Find a collection of items in the selected items
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The collection of items; empty collection otherwise.</returns>
        public IEnumerable<T> FindSelItems<T>(IEnumerable<int> ids)
        {
            return _RptCtl.FindSelItems<T>(ids);
        }

        /// <summary>
        /// Find a collection of items in the selected items
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The collection of items; empty collection otherwise.</returns>
        public IEnumerable<T> FindSelItems<T>(IEnumerable<string> uris)
        {
            return _RptCtl.FindSelItems<T>(uris);
        }

        /// <summary>
        /// Find the selected record of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindSelRecord(Type type)
        {
            return _RptCtl.FindSelRecord(type);
        }

        /// <summary>
        /// Find the selected records of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The record selections; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindSelRecords(Type type)
        {
            return _RptCtl.FindSelRecords(type);
        }

        /// <summary>
        /// Find the selected row of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindSelRow(Type type)
        {
            return _RptCtl.FindSelRow(type);
        }

        /// <summary>
        /// Find the selected rows of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The row selections; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindSelRows(Type type)
        {
            return _RptCtl.FindSelRows(type);
        }

        /// <summary>
        /// Find the selected record
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type of map</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindSelRecord(int id, Type type)
        {
            return _RptCtl.FindSelRecord(id, type);
        }

        /// <summary>
        /// Find the selected records
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <param name="type">The type of map</param>
        /// <returns>The record selections; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindSelRecords(IEnumerable<int> ids, Type type)
        {
            return _RptCtl.FindSelRecords(ids, type);
        }

        /// <summary>
        /// Find the selected row
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type of map</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindSelRow(int id, Type type)
        {
            return _RptCtl.FindSelRow(id, type);
        }

        /// <summary>
        /// Find the selected rows
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <param name="type">The type of map</param>
        /// <returns>The row selections; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindSelRows(IEnumerable<int> ids, Type type)
        {
            return _RptCtl.FindSelRows(ids, type);
        }

        /// <summary>
        /// Find the selected record
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindSelRecord(int id)
        {
            return _RptCtl.FindSelRecord(id);
        }

        /// <summary>
        /// Find the selected records
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The record selections; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindSelRecords(IEnumerable<int> ids)
        {
            return _RptCtl.FindSelRecords(ids);
        }

        /// <summary>
        /// Find the selected row
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindSelRow(int id)
        {
            return _RptCtl.FindSelRow(id);
        }

        /// <summary>
        /// Find the selected rows
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The row selections; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindSelRows(IEnumerable<int> ids)
        {
            return _RptCtl.FindSelRows(ids);
        }

        /// <summary>
        /// Find the selected record
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindSelRecord(string uri)
        {
            return _RptCtl.FindSelRecord(uri);
        }

        /// <summary>
        /// Find the selected records
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The record selections; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindSelRecords(IEnumerable<string> uris)
        {
            return _RptCtl.FindSelRecords(uris);
        }

        /// <summary>
        /// Find the selected row
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindSelRow(string uri)
        {
            return _RptCtl.FindSelRow(uri);
        }

        /// <summary>
        /// Find the selected rows
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The row selections; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindSelRows(IEnumerable<string> uris)
        {
            return _RptCtl.FindSelRows(uris);
        }

        /// <summary>
        /// Check to see if an item is in the browser
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsItem(int id)
        {
            return _RptCtl.ContainsItem(id);
        }

        /// <summary>
        /// Check to see if an item is in the browser
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsItem(string uri)
        {
            return _RptCtl.ContainsItem(uri);
        }

        /// <summary>
        /// Check to see if an item is in the browser
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsItem(int id, Type type)
        {
            return _RptCtl.ContainsItem(id, type);
        }

        /// <summary>
        /// Check to see if a map type is in the browser
        /// </summary>
        /// <param name="type">the map type</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool ContainsItem(Type type)
        {
            return _RptCtl.ContainsItem(type);
        }

        /// <summary>
        /// Find the item in the browser
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The item; null otherwise.</returns>
        public T FindItem<T>(int id)
        {
            return _RptCtl.FindItem<T>(id);
        }

        /// <summary>
        /// Find the item in the browser
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The item; null otherwise.</returns>
        public T FindItem<T>(string uri)
        {
            return _RptCtl.FindItem<T>(uri);
        }

        /// <summary>
        /// Find a collection of items in the browser
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The collection of items; empty collection otherwise.</returns>
        public IEnumerable<T> FindItems<T>(IEnumerable<int> ids)
        {
            return _RptCtl.FindItems<T>(ids);
        }

        /// <summary>
        /// Find a collection of items in the browser
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The collection of items; empty collection otherwise.</returns>
        public IEnumerable<T> FindItems<T>(IEnumerable<string> uris)
        {
            return _RptCtl.FindItems<T>(uris);
        }

        /// <summary>
        /// Find the record of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindRecord(Type type)
        {
            return _RptCtl.FindRecord(type);
        }

        /// <summary>
        /// Find the records of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The record collection; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindRecords(Type type)
        {
            return _RptCtl.FindRecords(type);
        }

        /// <summary>
        /// Find the row of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindRow(Type type)
        {
            return _RptCtl.FindRow(type);
        }

        /// <summary>
        /// Find the rows of the specified type
        /// </summary>
        /// <param name="type">The type of map</param>
        /// <returns>The row collection; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindRows(Type type)
        {
            return _RptCtl.FindRows(type);
        }

        /// <summary>
        /// Find the record
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type of map</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindRecord(int id, Type type)
        {
            return _RptCtl.FindRecord(id, type);
        }

        /// <summary>
        /// Find the records
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <param name="type">The type of map</param>
        /// <returns>The record collection; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindRecords(IEnumerable<int> ids, Type type)
        {
            return _RptCtl.FindRecords(ids, type);
        }

        /// <summary>
        /// Find the row
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <param name="type">The type of map</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindRow(int id, Type type)
        {
            return _RptCtl.FindRow(id, type);
        }

        /// <summary>
        /// Find the rows
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <param name="type">The type of map</param>
        /// <returns>The row collection; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindRows(IEnumerable<int> ids, Type type)
        {
            return _RptCtl.FindRows(ids, type);
        }

        /// <summary>
        /// Find the record
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindRecord(int id)
        {
            return _RptCtl.FindRecord(id);
        }

        /// <summary>
        /// Find the records
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The record collection; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindRecords(IEnumerable<int> ids)
        {
            return _RptCtl.FindRecords(ids);
        }

        /// <summary>
        /// Find the row
        /// </summary>
        /// <param name="id">The identifier</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindRow(int id)
        {
            return _RptCtl.FindRow(id);
        }

        /// <summary>
        /// Find the rows
        /// </summary>
        /// <param name="ids">The identifiers</param>
        /// <returns>The row collection; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindRows(IEnumerable<int> ids)
        {
            return _RptCtl.FindRows(ids);
        }

        /// <summary>
        /// Find the record
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The record if found; otherwise null.</returns>
        public ReportRecord FindRecord(string uri)
        {
            return _RptCtl.FindRecord(uri);
        }

        /// <summary>
        /// Find the records
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The record collection; empty if unable to locate</returns>
        public IEnumerable<ReportRecord> FindRecords(IEnumerable<string> uris)
        {
            return _RptCtl.FindRecords(uris);
        }

        /// <summary>
        /// Find the row
        /// </summary>
        /// <param name="uri">The uri</param>
        /// <returns>The row if found; otherwise null.</returns>
        public ReportRow FindRow(string uri)
        {
            return _RptCtl.FindRow(uri);
        }

        /// <summary>
        /// Find the rows
        /// </summary>
        /// <param name="uris">The uris</param>
        /// <returns>The row collection; empty if unable to locate</returns>
        public IEnumerable<ReportRow> FindRows(IEnumerable<string> uris)
        {
            return _RptCtl.FindRows(uris);
        }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        public void SelectId(int id)
        {
            _RptCtl.SelectId(id);
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="ids">The item identifiers</param>
        public void SelectIds(IEnumerable<int> ids)
        {
            _RptCtl.SelectIds(ids);
        }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        /// <param name="type">The plugin type</param>
        public void SelectId(int id, Type type)
        {
            _RptCtl.SelectId(id, type);
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="ids">The plugin identifiers</param>
        /// <param name="type">The plugin type</param>
        public void SelectIds(IEnumerable<int> ids, Type type)
        {
            _RptCtl.SelectIds(ids, type);
        }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="uri">The uri</param>
        public void SelectUri(string uri)
        {
            _RptCtl.SelectUri(uri);
        }

        /// <summary>
        /// Select the contents of clipboard
        /// </summary>
        public void SelectUris()
        {
            // check to see if the clipboard can be retrieved
            if (Clipboard.ContainsText())
            {
                // Clipboard access requires an STA thread. The ContainsText check means an empty
                // or non-text clipboard leaves the selection unchanged.
                _RptCtl.SelectUris(UriBase.SplitUris(Clipboard.GetText()));
            }
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="data">The uri container</param>
        public void SelectUris(string data)
        {
            // select the destination nodes from the specified data
            _RptCtl.SelectUris(UriBase.SplitUris(data));
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="uris">The uris</param>
        public void SelectUris(IEnumerable<string> uris)
        {
            _RptCtl.SelectUris(uris);
        }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="item">The item</param>
        public void SelectItem<T>(T item)
        {
            _RptCtl.SelectItem(item);
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="item">The items to select</param>
        public void SelectItems<T>(IEnumerable<T> items)
        {
            _RptCtl.SelectItems(items);
        }

        /// <summary>
        /// Select an item
        /// </summary>
        /// <param name="item">The item</param>
        public void SelectItem(object item)
        {
            _RptCtl.SelectItem(item);
        }

        /// <summary>
        /// Select items
        /// </summary>
        /// <param name="item">The items to select</param>
        public void SelectItems(IEnumerable<object> items)
        {
            _RptCtl.SelectItems(items);
        }

        /// <summary>
        /// Gets the identifier of the selected item
        /// </summary>
        /// <returns>The identifier if found; 0 otherwise.</returns>
        public int GetSelId()
        {
            return _RptCtl.GetSelId();
        }

        /// <summary>
        /// Gets the identifiers for the selected items
        /// </summary>
        /// <param name="selected">True to return selected; false to return not</param>
        public IEnumerable<int> GetSelIds(TriState selected = TriState.Default)
        {
            return _RptCtl.GetSelIds(selected);
        }

        /// <summary>
        /// Gets the uri of the selected item
        /// </summary>
        /// <returns>The uri if found; empty otherwise.</returns>
        public string GetSelUri()
        {
            return _RptCtl.GetSelUri();
        }

        /// <summary>
        /// Gets the uris for the selected items
        /// </summary>
        /// <param name="selected">True to return selected; false to return not</param>
        public IEnumerable<string> GetSelUris(TriState selected = TriState.Default)
        {
            return _RptCtl.GetSelUris(selected);
        }

        /// <summary>
        /// Gets the plugin of the selected item
        /// </summary>
        /// <returns>The plugin if found; empty otherwise.</returns>
        public T GetSelItem<T>()
        {
            return _RptCtl.GetSelItem<T>();
        }

        /// <summary>
        /// Gets the plugins for the selected items
        /// </summary>
        /// <param name="selected">True to return selected; false to return not</param>
        public IEnumerable<T> GetSelItems<T>(TriState selected = TriState.Default)
        {
            return _RptCtl.GetSelItems<T>(selected);
        }

        /// <summary>
        /// Clears the selection
        /// </summary>
        public void ClearSelection()
        {
            _RptCtl.ClearSelection();
        }

        /// <summary>
        /// Populate the browser
        /// </summary>
        public void Populate()
        {
            // populate the browser
            _RptCtl.Populate();

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Determines whether the selected items can be deleted
        /// </summary>
        /// <returns>true if the items can be deleted, false otherwise.</returns>
        public bool CanDelete()
        {
            // True for any non-empty selection, whatever the row kinds.
            return SelRowsSize > 0;
        }

        /// <summary>
        /// Determines whether the selected item(s) can be deleted
        /// </summary>
        /// <returns>true if the item(s) can be deleted, false otherwise.</returns>
        public bool CanDelete(bool multiple)
        {
            // check to see if multiple selection is allowed
            if (!multiple)
            {
                // return true if there is one selected item
                return _RptCtl.SelectedRows.Count == 1 && !_RptCtl.SelectedRows[0].GroupRow;
            }

            // Multiple selection falls back to the size-only check.
            return CanDelete();
        }

        /// <summary>
        /// Determines whether the selected items can be edited
        /// </summary>
        /// <returns>true if the items can be edited, false otherwise.</returns>
        public bool CanEdit()
        {
            // Exactly one selected row, and it must not be a group row.
            return _RptCtl.SelectedRows.Count == 1 && !_RptCtl.SelectedRows[0].GroupRow;
        }

        /// <summary>
        /// Determines whether the selected items can be edited
        /// </summary>
        /// <param name="multiple">True to check multiple selection</param>
        /// <returns>true if the item(s) can be edited, false otherwise.</returns>
        public bool CanEdit(bool multiple)
        {
            if (!multiple)
            {
                return CanEdit();
            }

            // With multiple allowed, any non-empty selection counts as editable.
            return SelRowsSize > 0;
        }

        /// <summary>
        /// The filter text property
        /// </summary>
        public string FilterText => _RptCtl.FilterText;

        /// <summary>
        /// Apply filter for the specified text
        /// </summary>
        /// <param name="text">The text</param>
        public void ApplyFilter(string text)
        {
            // The filter is set before Populate so the repopulated rows reflect it and OnPopulate
            // is raised.
            _RptCtl.FilterText = text;
            Populate();
        }

        /// <summary>
        /// Clear the filter
        /// </summary>
        public void ClearFilter()
        {
            // The control is not repopulated here, so the rows stay as they are until the next
            // Populate.
            _RptCtl.FilterText = String.Empty;
        }

        /// <summary>
        /// The size for the browser
        /// </summary>
        public int Size => _RptCtl.PopulatedRecordsCount;

        /// <summary>
        /// Clear all logical items
        /// </summary>
        public void Clear()
        {
            // delete all header items
            _RptCtl.HeaderRecords.DeleteAll();

            // delete all footer items
            _RptCtl.FooterRecords.DeleteAll();

            // delete all records
            _RptCtl.Records.DeleteAll();

            // redraw the control
            _RptCtl.Populate();

            // reset aborted state
            _Aborted = false;

            // raise the on populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// The selected rows size property
        /// </summary>
        public int SelRowsSize
        {
            get
            {
                return GetSelRowsSize();
            }
        }

        /// <summary>
        /// Get row selection size
        /// </summary>
        /// <returns>The row selection size</returns>
        public int GetSelRowsSize()
        {
            return _RptCtl.GetSelRowsSize();
        }

        /// <summary>
        /// Get row selection size
        /// </summary>
        /// <param name="type">The plugin type</param>
        /// <returns>The row selection size of the specified type</returns>
        public int GetSelRowsSize(Type type)
        {
            return _RptCtl.GetSelRowsSize(type);
        }

        /// <summary>
        /// Is the selection the specified type
        /// </summary>
        /// <param name="type">The item type</param>
        /// <returns>True if selection is the specified type; otherwise false.</returns>
        public bool IsSelRecord(Type type)
        {
            return _RptCtl.IsSelRecord(type);
        }

        /// <summary>
        /// Delete a record matching the specified identifier and type
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        /// <param name="type">The map type</param>
        public void RemoveRecord(int id, Type type)
        {
            _RptCtl.RemoveRecord(id, type);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete records matching the specified identifiers and type
        /// </summary>
        /// <param name="ids">The plugin identifiers</param>
        /// <param name="type">The plugin type</param>
        public void RemoveRecords(IEnumerable<int> ids, Type type)
        {
            _RptCtl.RemoveRecords(ids, type);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete row matching the specified identifier and type
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        /// <param name="type">The plugin type</param>
        public void RemoveRow(int id, Type type)
        {
            _RptCtl.RemoveRow(id, type);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete rows matching the specified identifiers and type
        /// </summary>
        /// <param name="id">The plugin identifiers</param>
        /// <param name="type">The plugin type</param>
        public void RemoveRows(IEnumerable<int> ids, Type type)
        {
            _RptCtl.RemoveRows(ids, type);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove a record matching the specified identifier only
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        public void RemoveRecord(int id)
        {
            _RptCtl.RemoveRecord(id);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete records matching the specified identifiers only
        /// </summary>
        /// <param name="ids">The plugin identifiers</param>
        public void RemoveRecords(IEnumerable<int> ids)
        {
            _RptCtl.RemoveRecords(ids);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete rows matching the specified identifier only
        /// </summary>
        /// <param name="id">The plugin identifier</param>
        public void RemoveRow(int id)
        {
            _RptCtl.RemoveRow(id);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Delete rows matching the specified identifiers only
        /// </summary>
        /// <param name="ids">The plugin identifier</param>
        public void RemoveRows(IEnumerable<int> ids)
        {
            _RptCtl.RemoveRows(ids);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove a record matching the specified uri only
        /// </summary>
        /// <param name="uri">The uri</param>
        public void RemoveRecord(string uri)
        {
            _RptCtl.RemoveRecord(uri);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove records matching the specified uris only
        /// </summary>
        /// <param name="uris">The uri collection</param>
        public void RemoveRecords(IEnumerable<string> uris)
        {
            _RptCtl.RemoveRecords(uris);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove a row matching the specified uri only
        /// </summary>
        /// <param name="uri">The uri</param>
        public void RemoveRow(string uri)
        {
            _RptCtl.RemoveRow(uri);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove rows matching the specified uris only
        /// </summary>
        /// <param name="uris">The uri collection</param>
        public void RemoveRows(IEnumerable<string> uris)
        {
            _RptCtl.RemoveRows(uris);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Remove the selected items from the browser
        /// </summary>
        public void RemoveSelected()
        {
            _RptCtl.ExecSelCmd(ListSelectMethod.Remove);

            // raise the populate event
            RaiseOnPopulate();
        }

        /// <summary>
        /// Edit the column in place
        /// </summary>
        /// <param name="record">The record</param>
        public void EditColumn(ReportRecord record)
        {
            _RptCtl.EditColumn(record);
        }

        /// <summary>
        /// Edit the column in place
        /// </summary>
        /// <param name="record">The record</param>
        /// <param name="colIndex">The column index</param>
        public void EditColumn(ReportRecord record, int colIndex)
        {
            _RptCtl.EditColumn(record, colIndex);
        }

        /// <summary>
        /// Select the column in a record
        /// </summary>
        /// <param name="record">The record</param>
        /// <param name="colIndex">The column index</param>
        public void SelectColumn(ReportRecord record, int colIndex)
        {
            _RptCtl.SelectColumn(record, colIndex);
        }

        /// <summary>
        /// Update a row including its parent rows
        /// </summary>
        /// <param name="record">The row to update</param>
        public void UpdateRow(ReportRow row)
        {
            _RptCtl.UpdateRow(row);
        }

        /// <summary>
        /// Update a row possibly including its parent and child rows
        /// </summary>
        /// <param name="record">The row to update</param>
        /// <param name="children">True to update children too</param>
        public void UpdateRow(ReportRow row, bool children)
        {
            _RptCtl.UpdateRow(row, children);
        }

        /// <summary>
        /// Update a record including its child records
        /// </summary>
        /// <param name="record">The record to update</param>
        public void UpdateRecord(ReportRecord record)
        {
            _RptCtl.UpdateRecord(record);
        }

        /// <summary>
        /// Update a record possibly including its child records
        /// </summary>
        /// <param name="record">The record to update</param>
        /// <param name="children">Updates the children too if set to true</param>
        public void UpdateRecord(ReportRecord record, bool children)
        {
            _RptCtl.UpdateRecord(record, children);
        }

        /// <summary>
        /// Select the browser
        /// </summary>
        public void Select()
        {
            ((Control)_RptCtl).Select();
        }

        /// <summary>
        /// Focus the browser
        /// </summary>
        public void Focus()
        {
            ((Control)_RptCtl).Focus();
        }

        /// <summary>
        /// Commit the value changes
        /// </summary>
        public void Commit()
        {
            _RptCtl.Commit();
        }

        /// <summary>
        /// Select the row in the report control based on its row index
        /// </summary>
        /// <param name="rowIndex">The row index</param>
        public void SelectRow(int rowIndex)
        {
            _RptCtl.SelectRow(rowIndex);
        }

        /// <summary>
        /// Select the row in the report control based on a predicate
        /// </summary>
        /// <param name="predicate">The predicate</param>
        public void SelectRow(Func<ReportRecord, bool> predicate)
        {
            _RptCtl.SelectRow(predicate);
        }

        /// <summary>
        /// Select the first row in the report control based on a specified record
        /// </summary>
        /// <param name="record">The record</param>
        public void SelectRow(ReportRecord record)
        {
            _RptCtl.SelectRow(record);
        }

        /// <summary>
        /// Select the row in the report control based on a predicate
        /// </summary>
        /// <param name="predicate">The predicate</param>
        public void SelectRow(Func<ReportRow, bool> predicate)
        {
            _RptCtl.SelectRow(predicate);
        }

        /// <summary>
        /// Select the first row in the report control based on a specified row
        /// </summary>
        /// <param name="row">The row</param>
        public void SelectRow(ReportRow row)
        {
            _RptCtl.SelectRow(row);
        }

        /// <summary>
        /// Check to see if there are group rows selected
        /// </summary>
        /// <returns>True if there are group rows selected; false otherwise.</returns>
        public bool HasSelGroupRows()
        {
            return _RptCtl.HasSelGroupRows();
        }

        /// <summary>
        /// Get the selected record
        /// </summary>
        /// <returns>The selected record</returns>
        public ReportRecord GetSelRecord()
        {
            return _RptCtl.GetSelRecord();
        }

        /// <summary>
        /// Process the edit command
        /// </summary>
        /// <param name="cmdId">The command id</param>
        public virtual void ProcessEditCmd(int cmdId)
        {
            GdmGlobals.ProcessEditCmd(new IntPtr(_RptCtl.InplaceEditHwnd), cmdId);
        }

        /// <summary>
        /// Gets the inplace edit handle
        /// </summary>
        /// <returns>The edit handle</returns>
        public IntPtr EditHandle
        {
            get
            {
                // The control exposes the handle as an int, which is wrapped here for Win32
                // interop.
                return new IntPtr(_RptCtl.InplaceEditHwnd);
            }
        }

        /// <summary>
        /// Gets the selected column 
        /// </summary>
        public ReportColumn SelColumn
        {
            get
            {
                return _RptCtl.FocusedColumn;
            }
        }

        /// <summary>
        /// Gets the selected row
        /// </summary>
        public ReportRow SelRow
        {
            get
            {
                return _RptCtl.FocusedRow;
            }
        }

        /// <summary>
        /// Gets the selected rows
        /// </summary>
        public ReportSelectedRows SelRows
        {
            get
            {
                return _RptCtl.SelectedRows;
            }
        }

        /// <summary>
        /// Gets the records collection
        /// </summary>
        public ReportRecords Records
        {
            get
            {
                return _RptCtl.Records;
            }
        }

        /// <summary>
        /// Gets the rows collection
        /// </summary>
        public ReportRows Rows
        {
            get
            {
                return _RptCtl.Rows;
            }
        }

        /// <summary>
        /// Gets the header rows collection
        /// </summary>
        public ReportRows HeaderRows
        {
            get
            {
                return _RptCtl.HeaderRows;
            }
        }

        /// <summary>
        /// Gets the header records collection
        /// </summary>
        public ReportRecords HeaderRecords
        {
            get
            {
                return _RptCtl.HeaderRecords;
            }
        }

        /// <summary>
        /// Gets the grouping columns collection
        /// </summary>
        public ReportColumnOrder GroupsOrder
        {
            get
            {
                return _RptCtl.GroupsOrder;
            }
        }

        /// <summary>
        /// Gets the columns collection
        /// </summary>
        public ReportColumns Columns
        {
            get
            {
                return _RptCtl.Columns;
            }
        }

        /// <summary>
        /// Gets the tool tip style
        /// </summary>
        public XTPToolTipStyle ToolTipStyle
        {
            get
            {
                return _RptCtl.ToolTipContext.Style;
            }
            set
            {
                _RptCtl.ToolTipContext.Style = value;
            }
        }

        /// <summary>
        /// Gets the browser control
        /// </summary>
        public AxReportControl Control => _RptCtl;

        /// <summary>
        /// Gets or sets the busy state
        /// </summary>
        public virtual bool IsBusy
        {
            get
            {
                return _IsBusy;
            }

            // Raises OnStatusChanged on every assignment, even when the value does not change.
            protected set
            {
                // set the busy state
                _IsBusy = value;

                // raise the status changed event
                RaiseOnStatusChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the aborted state
        /// </summary>
        public virtual bool Aborted
        {
            get
            {
                return _Aborted;
            }

            protected set
            {
                // Unlike IsBusy, changing this value raises no event.
                _Aborted = value;
            }
        }

        /// <summary>
        /// Resets the state of the browser
        /// </summary>
        public virtual void Reset()
        {
            // reset the control
            Clear();

            // clear the filter
            ClearFilter();

            // reset the page info
            ResetPageInfo();

            // raise the on search result event
            RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, true));
        }

        /// <summary>
        /// Resets the state of the control
        /// </summary>
        protected void ResetControl()
        {
            // delete all header items
            _RptCtl.HeaderRecords.DeleteAll();

            // delete all footer items
            _RptCtl.FooterRecords.DeleteAll();

            // delete all records
            _RptCtl.Records.DeleteAll();

            // redraw the control
            _RptCtl.Populate();

            // by default we do not allow edit
            _RptCtl.AllowEdit = false;

            // by default auto columning is on
            _RptCtl.AutoColumnSizing = true;

            // by default show only the column header
            _RptCtl.ShowHeader = true;
            // Only the column header stays visible. Header rows, footer and footer rows are
            // hidden.
            _RptCtl.ShowHeaderRows = false;
            _RptCtl.ShowFooter = false;
            _RptCtl.ShowFooterRows = false;

            // always use the standard tool tip style
            _RptCtl.ToolTipContext.Style = XTPToolTipStyle.xtpToolTipStandard;
        }

        /// <summary>
        /// Sets the busy state to true
        /// </summary>
        protected internal void BeginUpdate()
        {
            // check to see if we are currently performing an operation
            if (_IsBusy)
            {
                // cancel the async operation
                Abort();
            }

            // set the busy state
            _IsBusy = true;
            // The fields are written directly rather than through IsBusy and Aborted, so no
            // OnStatusChanged event is raised here. If a previous operation was still busy, Abort
            // set the aborted flag just above. This line clears it so the new operation starts
            // unaborted.
            _Aborted = false;

            // display wait mouse cursor
            WaitCursor.Show();
        }

        /// <summary>
        /// Sets the busy state to false
        /// </summary>
        protected internal void EndUpdate()
        {
            // reset the state of the server query
            _Aborted = false;
            // As in BeginUpdate, the fields are written directly, so OnStatusChanged is not raised
            // when the busy state ends.
            _IsBusy = false;

            // reset mouse cursor
            WaitCursor.Reset();
        }

        /// <summary>
        /// Abort any asynchronous operations
        /// </summary>
        public virtual void Abort()
        {
            // set it to true
            _Aborted = true;

            // cancel the current operation
            try
            {
                // Null when no ExecAndWait call is in progress. Exceptions from Cancel, such as
                // those thrown by registered callbacks, are swallowed so that Abort always reaches
                // the DoEvents call.
                _CancellationSource?.Cancel();
            }
            catch { }

            // do events
            Application.DoEvents();
        }

        /// <summary>
        /// Execute the specified delegate on another thread and then wait for it to finish without locking the caller's thread 
        /// </summary>
        /// <typeparam name="T">The type return; use void otherwise</typeparam>
        /// <param name="func">The method to run</param>
        /// <returns>The method return</returns>
        protected T ExecAndWait<T>(Func<T> func)
        {
            // Each call creates a new source, and Abort cancels whichever one is current. The
            // token goes only to Task.Run, so cancelling stops the task only if it has not started
            // yet. The running delegate never receives the token.
            _CancellationSource = new CancellationTokenSource();

            // run the function
            var runner = Task.Run(func, _CancellationSource.Token);

            // save the cursor
            var old = Cursor.Current;

            // Waits in one-second slices and pumps the message loop between them, so the UI thread
            // keeps painting and handling input while the work runs. If the task faults or is
            // cancelled, Wait throws an AggregateException to the caller.
            while (!runner.Wait(1000))
            {
                // do other events
                Application.DoEvents();

                // restore the cursor
                Cursor.Current = old;
            }

            // Cleared once the wait ends so a later Abort does not cancel a finished run.
            _CancellationSource = null;

            // For a reference type a null result and default(T) are the same value. The check
            // therefore only changes anything for non-null results.
            if (runner.IsCompleted && runner.Result != null)
            {
                return runner.Result;
            }

            return default(T);
        }

        /// <summary>
        /// Save the state of the diff panel
        /// </summary>
        /// <remarks>
        /// Each object should have a unique key to identify it.
        /// </remarks>
        public virtual void SaveState(string type)
        {
            // check to see if there are columns
            if (Columns.Count > 0)
            {
                // save the project state
                SettingsManager.SaveState(Control.GetStateKey(type), Control);
            }
        }

        /// <summary>
        /// Restore the state of the diff panel
        /// </summary>
        /// <remarks>
        /// Each object should have a unique key to identify it.
        /// </remarks>
        public virtual void RestoreState(string type)
        {
            // check to see if there are columns
            if (Columns.Count > 0)
            {
                // restore the project state
                SettingsManager.RestoreState(Control.GetStateKey(type), Control);
            }

            // raise the on restore state event
            RaiseOnRestoreState();
        }

        /// <summary>
        /// Gets the search result navigator
        /// </summary>
        public SearchResultNavigator Navigator
        {
            get
            {
                return _Navigator;
            }
        }

        /// <summary>
        /// Gets the from page value.
        /// </summary>
        public int FromPage
        {
            get
            {
                return _Navigator.FromPage;
            }
            set
            {
                _Navigator.FromPage = value;
            }
        }

        /// <summary>
        /// Gets the to page value.
        /// </summary>
        public int ToPage
        {
            get
            {
                return _Navigator.ToPage;
            }
            set
            {
                _Navigator.ToPage = value;
            }
        }

        /// <summary>
        /// Gets the current page value.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return _Navigator.CurrentPage;
            }
            set
            {
                _Navigator.CurrentPage = value;
            }
        }

        /// <summary>
        /// Gets or sets the time
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                return _Navigator.Time;
            }
            set
            {
                _Navigator.Time = value;
            }
        }

        /// <summary>
        /// Gets the page text
        /// </summary>
        public string PageText => _Navigator.PageText;

        /// <summary>
        /// Gets a value indicating wether it has pages
        /// </summary>
        public bool HasPages => _Navigator.HasPages;

        /// <summary>
        /// Gets a value indicating whether it queries for all pages.
        /// </summary>
        public bool IsAll => _Navigator.IsAll;

        /// <summary>
        /// Gets a value indicating whether it is a range of pages.
        /// </summary>
        public bool IsRange => _Navigator.IsRange;

        /// <summary>
        /// Gets a value indicating whether it is the first page.
        /// </summary>
        public bool IsFirst => _Navigator.IsFirst;

        /// <summary>
        /// Gets a value indicating whether it is the last page.
        /// </summary>
        public bool IsLast => _Navigator.IsLast;

        /// <summary>
        /// Move to the first possible page
        /// </summary>
        public void MoveFirst()
        {
            _Navigator.MoveFirst();
        }

        /// <summary>
        /// Move to the last possible page 
        /// </summary>
        public void MoveLast()
        {
            _Navigator.MoveLast();
        }

        /// <summary>
        /// Move to the next possible page
        /// </summary>
        public void MoveNext()
        {
            _Navigator.MoveNext();
        }

        /// <summary>
        /// Move to the previous possible page
        /// </summary>
        public void MovePrevious()
        {
            _Navigator.MovePrevious();
        }

        /// <summary>
        /// Move to a specified page
        /// </summary>
        /// <param name="page">The page to be navigated</param>
        /// <returns>True if successful; false if failed.</returns>
        public bool MoveTo(int page)
        {
            return _Navigator.MoveTo(page);
        }

        /// <summary>
        /// Sets the all pages to true
        /// </summary>
        /// <returns>True if successful; false if failed.</returns>
        public bool SetAllPages()
        {
            return _Navigator.SetAllPages();
        }

        /// <summary>
        /// Sets the page to true
        /// </summary>
        /// <returns>True if successful; false if failed.</returns>
        public bool SetPage(string page)
        {
            return _Navigator.SetPage(page);
        }

        /// <summary>
        /// Starts the timer
        /// </summary>
        public void StartTimer()
        {
            _Navigator.StartTimer();
        }

        /// <summary>
        /// Stops the timer
        /// </summary>
        public void StopTimer()
        {
            _Navigator.StopTimer();
        }

        /// <summary>
        /// Resumes the timer
        /// </summary>
        public void ResumeTimer()
        {
            _Navigator.ResumeTimer();
        }

        /// <summary>
        /// Resets the timer
        /// </summary>
        public void ResetTimer()
        {
            _Navigator.ResetTimer();
        }

        /// <summary>
        /// Gets the results text
        /// </summary>
        public string ResultsText
        {
            get
            {
                // check if the result is greater than 0
                if (_Navigator.TotalSize > 0)
                {
                    // With a known total, the text is built from the total and the number of rows
                    // shown.
                    return _Navigator.GetResultsText(Size);
                }

                // return the size as the results text
                return Size.ToString() + " results";
            }
        }

        /// <summary>
        /// Explicit implementation lets interface callers set the value, while the public property
        /// setter stays private.
        /// </summary>
        int ISearchResultPageInfo.PageSize
        {
            get { return PageSize; }
            set { PageSize = value; }
        }

        /// <summary>
        /// Gets the page size.
        /// </summary>
        public int PageSize
        {
            get { return _Navigator.PageSize; }
            private set { _Navigator.PageSize = value; }
        }

        /// <summary>
        /// Resets the painted pages parameters to their initial values
        /// </summary>
        void ISearchResultNavigator.Reset()
        {
            ResetPageInfo();
        }

        /// <summary>
        /// Resets the result set parameters to their initial values
        /// </summary>
        public void ResetPageInfo()
        {
            // Resets the paging state, then the elapsed timer.
            _Navigator.Reset();
            _Navigator.ResetTimer();
        }

        /// <summary>
        /// Resets the total page range parameters to their initial values
        /// </summary>
        void ISearchResultNavigator.ResetRange()
        {
            ResetPageRange();
        }

        /// <summary>
        /// Resets the total page range parameters to their initial values
        /// </summary>
        public void ResetPageRange()
        {
            _Navigator.ResetRange();
        }

        /// <summary>
        /// Sets the result set parameters with a specified page size
        /// </summary>
        /// <param name="pageSize">The specified page size</param>
        void ISearchResultNavigator.SetInfo(int pageSize)
        {
            SetPageInfo(pageSize);
        }

        /// <summary>
        /// Sets the page size without touching the total size.
        /// </summary>
        public void SetPageInfo(int pageSize)
        {
            _Navigator.SetInfo(pageSize);
        }

        void ISearchResultNavigator.SetInfo(int pageSize, int totalSize)
        {
            SetPageInfo(pageSize, totalSize);
        }

        /// <summary>
        /// Sets the result set parameters with a specified page size and total size
        /// </summary>
        /// <param name="pageSize">The specified page size</param>
        /// <param name="totalSize">The specified total size</param>
        public void SetPageInfo(int pageSize, int totalSize)
        {
            _Navigator.SetInfo(pageSize, totalSize);
        }

        int ISearchResultPageInfo.TotalPages
        {
            get { return TotalPages; }
            set { TotalPages = value; }
        }

        /// <summary>
        /// Gets the total pages
        /// </summary>
        public int TotalPages
        {
            get { return _Navigator.TotalPages; }
            private set { _Navigator.TotalPages = value; }
        }

        int ISearchResultPageInfo.TotalSize
        {
            get { return TotalSize; }
            set { TotalSize = value; }
        }

        /// <summary>
        /// Gets the total size
        /// </summary>
        public int TotalSize
        {
            get { return _Navigator.TotalSize; }
            private set { _Navigator.TotalSize = value; }
        }

        /// <summary>
        /// Event triggers when an item's tool tip is requested lazily
        /// </summary>
        protected virtual void OnRequestToolTip(IdeBrowserToolTipEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item is expanded
        /// </summary>
        protected virtual void OnRowExpanded(IdeBrowserEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item's sort order has changed
        /// </summary>
        protected virtual void OnSortOrderChanged(IdeBrowserSortOrderEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item's content is drawn
        /// </summary>
        protected virtual void OnDrawItem(IdeBrowserDrawItemEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item's content for Xml Writer Preview is drawn
        /// </summary>
        protected virtual void OnDrawPreviewItem(IdeBrowserDrawItemEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a key has been pressed
        /// </summary>
        protected virtual void OnKeyUp(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a key has been pressed
        /// </summary>
        protected virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a mouse has been released
        /// </summary>
        protected virtual void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a mouse has been pressed
        /// </summary>
        protected virtual void OnMouseDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a value has been changed
        /// </summary>
        protected virtual void OnValueChanged(IdeBrowserEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when a vlaue is changing
        /// </summary>
        protected virtual void OnValueChanging(
            IdeBrowserChangeEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when one or more cells are activating
        /// </summary>
        protected virtual void OnRequestEdit(
            IdeBrowserEventArgs e)
        {
        }

        /// <summary>
        /// Event occured when buttons of record items are pressed
        /// </summary>
        protected virtual void OnButtonClick(
            IdeBrowserButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// Gets a value indicating whether we can begin dragging
        /// </summary>
        protected virtual void OnBeginDrag(
            IdeBrowserDragEventArgs e)
        {
        }

        /// <summary>
        /// Process the selection changed
        /// </summary>
        protected virtual void OnSelectionChanged(HandleableEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item has been double clicked
        /// </summary>
        protected virtual void OnDoubleClick(IdeBrowserEventArgs e)
        {
        }

        /// <summary>
        /// Event triggers when an item has been right clicked
        /// </summary>
        protected virtual void OnRightClick(IdeBrowserEventArgs e)
        {
        }

        /// <summary>
        /// Delegate all events to appropriate methods
        /// </summary>
        public void ProcessEvents(IdeMsgEventArgs e)
        {
            // process the messages by forwarding to its virtual methods
            switch (e.Msg)
            {
                // WParam is cast to the argument type each message carries. A mismatched payload
                // throws InvalidCastException. Messages not listed here are ignored.
                case IdeMsg.BrowserDoubleClick:
                    OnDoubleClick((IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRightClick:
                    OnRightClick((IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRequestToolTip:
                    OnRequestToolTip((IdeBrowserToolTipEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRowExpanded:
                    OnRowExpanded((IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserDrawItem:
                    OnDrawItem((IdeBrowserDrawItemEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserDrawPreviewItem:
                    OnDrawPreviewItem((IdeBrowserDrawItemEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserSelectionChanged:
                    OnSelectionChanged((HandleableEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserSortOrderChanged:
                    OnSortOrderChanged((IdeBrowserSortOrderEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserBeginDrag:
                    OnBeginDrag((IdeBrowserDragEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserButtonClick:
                    OnButtonClick((IdeBrowserButtonClickEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserRequestEdit:
                    OnRequestEdit((IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserValueChanging:
                    OnValueChanging((IdeBrowserChangeEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserValueChanged:
                    OnValueChanged((IdeBrowserEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserKeyDown:
                    OnKeyDown((KeyEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserKeyUp:
                    OnKeyUp((KeyEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserMouseDown:
                    OnMouseDown((MouseEventArgs)e.WParam);
                    break;

                case IdeMsg.BrowserMouseUp:
                    OnMouseUp((MouseEventArgs)e.WParam);
                    break;
            }
        }
    }
}
