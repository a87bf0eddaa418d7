/*
 * Fills the report grid with event rows and with search results, and runs searches page by page.
 * AddEvents and AddEvent append one record per event in a fixed column order. UpdateEvent rewrites
 * those columns by index, so the three methods must keep the same layout. ShowResults() takes the
 * stored _Criteria and picks a column layout for its kind. It then fetches the first page or the
 * current page synchronously, or runs a page range on a BackgroundWorker that loops
 * ExecCriteriaRange, DoWork and RunWorkerCompleted until ToPage or an abort. Every path is meant
 * to end with EndUpdate and RaiseOnFetchComplete, and CancelExecThread does this for the range
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using Ixbetia.WinACL;
using XtremeReportControl;


using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Extensibility
{
    //*******************************************************************************

    public partial class IdeBrowserExt : IdeBrowser, IAppExt
    {
        //********************************************************************************

        public void AddEvents(Events events)
        {
            // Columns switch to the Events layout before the null check, so a null list still
            // leaves an empty events view.
            if (_ViewMode != IdeViewMode.Events)
                ShowColumns(IdeViewMode.Events);

            if (events == null)
                return;

            // The user list is read once and reused for every record in the loop.
            Users comTypes = Security.Users;

            foreach (Event @event in events)
            {
                // Items go in at indexes 0 icon, 1 Id, 2 status type name, 3 status name, 4 start,
                // 5 end, 6 created, 7 user; UpdateEvent writes to indexes 2 to 7 and relies on
                // this order.
                ReportRecord record = Control.Records.Add();

                record.AddItem(string.Empty).Icon = CmdIds.Event;

                record.AddItem(@event.Id);
                // A missing StatusType or Type gives an empty string instead of throwing.
                record.AddItem(@event.StatusType?.Type?.DisplayName ?? string.Empty);
                record.AddItem(@event.StatusType?.DisplayName ?? string.Empty);

                record.AddItem(@event.StartTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Start Time");
                record.AddItem(@event.EndTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "End Time");
                record.AddItem(@event.CreatedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Created Date");

                // The user column shows the trimmed display name, not the raw user value.
                record.AddItem(Strings.Trim(comTypes.GetDisplayName(@event.User)));

                // The event message goes into the preview line, and Tag keeps the Event itself so
                // SelectEvent, SelEvent and UpdateEvent can find it by casting Tag.
                record.PreviewText = @event.Message;
                record.Tag = @event;
            }

            // Populate runs once after all records are added, not once per record.
            Control.Populate();

            RaiseOnPopulate();
        }

        public void AddEvent(Event @event)
        {
            // Adds the event without selecting its row.
            AddEvent(@event, false);
        }

        /// <summary>
        /// Builds the same record as AddEvents but for a single event, and can select the new row.
        /// </summary>
        public void AddEvent(Event @event, bool selected)
        {
            if (_ViewMode != IdeViewMode.Events)
                ShowColumns(IdeViewMode.Events);

            if (@event == null)
                return;

            ReportRecord record = Control.Records.Add();

            record.AddItem(string.Empty).Icon = CmdIds.Event;

            record.AddItem(@event.Id);
            record.AddItem(@event.StatusType?.Type?.DisplayName ?? string.Empty);
            record.AddItem(@event.StatusType?.DisplayName ?? string.Empty);

            record.AddItem(@event.StartTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Start Time");
            record.AddItem(@event.EndTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "End Time");
            record.AddItem(@event.CreatedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Created Date");

            record.AddItem(Strings.Trim(Security.Users.GetDisplayName(@event.User)));

            record.PreviewText = @event.Message;
            record.Tag = @event;

            Control.Populate();

            // Selection happens after Control.Populate, which builds the rows from the records, so
            // the new record can be selected.
            if (selected)
                SelectRow(record);

            RaiseOnPopulate();
        }

        public void UpdateEvent(Event @event)
        {
            // Does nothing outside the Events view, so it never writes event values into another
            // layout's columns.
            if (_ViewMode != IdeViewMode.Events || @event == null)
                return;

            // The target is the currently selected record, not one looked up by @event.Id, so the
            // row for this event must already be selected.
            ReportRecord record = GetSelRecord();

            // Stops if nothing is selected or the selected record's Tag is not an Event.
            if ((record?.Tag as Event) == null)
                return;

            // Columns 0 (icon) and 1 (Id) are left as they are; only columns 2 to 7 are rewritten.
            record[2].Value = @event.StatusType?.Type?.DisplayName ?? string.Empty;
            record[3].Value = @event.StatusType?.DisplayName ?? string.Empty;

            record[4].SetValue(@event.StartTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Start Time");
            record[5].SetValue(@event.EndTime, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "End Time");
            record[6].SetValue(@event.CreatedDate, ObteTo.Gdm.Settings.GlobalSettings.ShortDateTimeFormat, groupCaption: "Created Date");

            record[7].Value = Strings.Trim(Security.Users.GetDisplayName(@event.User));

            record.PreviewText = @event.Message;
            // Tag is replaced with the passed object, so later lookups see the updated event.
            record.Tag = @event;

            Populate();
        }

        public void SelectEvent(int id)
        {
            if (_ViewMode != IdeViewMode.Events)
                return;

            // The predicate skips group rows and records whose Tag is not an Event before it
            // compares Ids.
            SelectRow(p => !p.GroupRow && (p.Record.Tag as Event) is Event && ((Event)p.Record.Tag).Id == id);
        }

        public void SelectEvent(Event @event)
        {
            // A null event is ignored and no selection changes.
            if (@event != null)
                SelectEvent(@event.Id);
        }

        public Event SelEvent
        {
            // Returns null outside the Events view or when no record is selected.
            get { return (_ViewMode == IdeViewMode.Events ? (GetSelRecord()?.Tag as Event) : null); }
        }

        public IEnumerable<int> GetSelEventIds(TriState selected = TriState.Default)
        {
            return GetSelEvents(selected).GetIds();
        }

        public IEnumerable<Event> GetSelEvents(TriState selected = TriState.Default)
        {
            // Outside the Events view this returns an empty array, not null, so callers can
            // enumerate it without a check.
            return _ViewMode != IdeViewMode.Events ? new Event[0] : GetSelItems<Event>(selected);
        }

        //********************************************************************************

        public void ShowResults()
        {
            // Without stored criteria there is nothing to search.
            if (_Criteria == null)
                return;

            // NoItemsText is swapped for a resource string while the search runs and is set back
            // once the results are shown.
            string msg = Control.PaintManager.NoItemsText;

            Control.PaintManager.NoItemsText = ResModule.LoadResString(41012);

            // Every exit below must end this update. The early returns call EndUpdate themselves,
            // and the range path ends through CancelExecThread.
            BeginUpdate();

            Clear();

            switch (_Criteria.Kind)
            {
                case SearchKind.Models:
                case SearchKind.Variables:
                case SearchKind.Constants:
                    ShowColumns(IdeViewMode.Models);
                    break;

                case SearchKind.FormulaModels:
                    ShowColumns(IdeViewMode.FormulaModels);
                    break;

                case SearchKind.Groups:
                    ShowColumns(IdeViewMode.Groups);
                    break;

                case SearchKind.Templates:
                    ShowColumns(IdeViewMode.Templates);
                    break;

                case SearchKind.Events:
                    // Event searches show their results as models or groups. Any other origin runs
                    // no search: it ends the update and reports the fetch as complete.
                    switch (_Criteria.EventCriteria.Origin)
                    {
                        case OriginKind.Model:
                            ShowColumns(IdeViewMode.Models);
                            break;
                        case OriginKind.Group:
                            ShowColumns(IdeViewMode.Groups);
                            break;
                        default:
                            ShowColumns(IdeViewMode.Models);

                            EndUpdate();

                            RaiseOnFetchComplete(this, EventArgs.Empty);
                            return;
                    }
                    break;

                case SearchKind.ModelProperties:
                    ShowColumns(IdeViewMode.TemplateModels);
                    break;

                case SearchKind.PropertyTable:
                    ShowColumns(IdeViewMode.None);
                    break;

                case SearchKind.Auditing:
                    ShowColumns(IdeViewMode.History);

                    // When a group policy disables the history report or the audit feature is off,
                    // no search runs and an error dialog is shown after the update is closed.
                    if (GroupPolicies.DisableHistoryReport || !FeatureControl.AuditHistory)
                    {
                        EndUpdate();

                        RaiseOnFetchComplete(this, EventArgs.Empty);

                        ObteTo.Gdm.ErrorDialog.Show(GenericError.FeatureDenied, default(TaskDialogIcon));
                        return;
                    }
                    break;

                case SearchKind.Notifications:
                    ShowColumns(IdeViewMode.Notifications);
                    break;
            }

            SearchResult result;

            // A TotalSize of 0 means no page info is known yet, so page 1 is fetched and its total
            // sets the page info.
            if (TotalSize == 0)
            {
                // Clearing the exception first makes HasException below refer only to this search.
                API.ClearException();
                // The grid's sort order is copied into the criteria only before the first page, so
                // later pages keep the same order.
                ApplySortOrder();

                StartTimer();

                result = ExecAndWait<SearchResult>(() => { return API.Search(_Criteria, 1, PageSize); } );

                StopTimer();

                // A failed search shows an error dialog. Display still goes on if a result was
                // returned.
                if (API.HasException)
                    TaskDialog.Show("Search Execution", ResModule.LoadResString(202), API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);

                if (result != null)
                {
                    // The page count comes from result.TotalSize. The extra true flag in the event
                    // args is passed only for this first-page fetch.
                    SetPageInfo(PageSize, result.TotalSize);

                    RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, result, true));
                }
            }
            else
            {
                // A page range runs on a background worker, one page per worker run.
                if (IsRange)
                {
                    ExecThread = new BackgroundWorker { WorkerSupportsCancellation = true };

                    ExecThread.DoWork             += ExecThread_DoWork;
                    ExecThread.RunWorkerCompleted += ExecThread_RunWorkerCompleted;

                    // Starts one page early because ExecCriteriaRange increments before it
                    // searches. For example, FromPage 3 sets _Page to 2, and the first request is
                    // for page 3.
                    _Page = FromPage - 1;

                    ResetTimer();

                    ExecCriteriaRange();
                    // Returns without EndUpdate or RaiseOnFetchComplete because CancelExecThread
                    // does both when the range ends.
                    return;
                }
                else
                {
                    StartTimer();

                    result = ExecAndWait<SearchResult>(() => { return API.Search(_Criteria, CurrentPage, PageSize); } );

                    StopTimer();

                    if (result != null)
                        RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, result));
                }
            }
            // Runs only for the two synchronous paths, and a null result adds nothing.
            ShowResults(result);

            Control.PaintManager.NoItemsText = msg;

            EndUpdate();

            RaiseOnFetchComplete(this, EventArgs.Empty);
        }

        void ShowResults(SearchResult result)
        {
            // Nothing is added for a null result or after an abort.
            if (result == null || Aborted) return;

            switch (result.Kind)
            {
                case SearchKind.Models:
                case SearchKind.Variables:
                case SearchKind.Constants:
                    AddModels(result.ModelInfos);
                    break;
                case SearchKind.Groups:
                    AddGroups(result.GroupInfos);
                    break;
                case SearchKind.Templates:
                    AddTemplates(result.TemplateInfos);
                    break;
                case SearchKind.Events:
                    // Event results with any origin other than Model or Group add no rows.
                    switch (result.Origin)
                    {
                        case OriginKind.Model:
                            AddModels(result.ModelInfos);
                            break;
                        case OriginKind.Group:
                            AddGroups(result.GroupInfos);
                            break;
                    }
                    break;
                case SearchKind.ModelProperties:
                    AddModels(result.ModelProperties);
                    break;
                case SearchKind.FormulaModels:
                    AddModels(result.FormulaModels);
                    break;
                case SearchKind.PropertyTable:
                    AddModelProperties(result.PropertyTable);
                    break;
                case SearchKind.Auditing:
                    AddAuditInfos(result.AuditInfos);
                    break;
                case SearchKind.Notifications:
                    AddNotifications(result.Notifications);
                    break;
            }
        }

        void ExecCriteriaRange()
        {
            // Moves to the next page unless the worker is cancelling or the fetch is aborted. For
            // example, FromPage 2 and ToPage 4 fetch pages 2, 3 and 4; then _Page becomes 5, is
            // past ToPage, and the range ends.
            if (!ExecThread.CancellationPending && !Aborted)
            {
                _Page++;

                if (_Page <= ToPage)
                {
                    ExecThread.RunWorkerAsync();
                    return;
                }
            }

            // Reached on normal completion as well as on cancel or abort, so this call is also how
            // a range finishes.
            CancelExecThread();
        }

        /// <summary>
        /// Runs on the worker thread and does only the search. The result goes back through
        /// e.Result to RunWorkerCompleted, which updates the grid.
        /// </summary>
        void ExecThread_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Aborted || ExecThread == null || ExecThread.CancellationPending)
                return;

            ResumeTimer();

            e.Result = API.Search(_Criteria, _Page, PageSize);

            StopTimer();

            // _ExecPage records the last page actually fetched; CancelExecThread uses it to trim
            // ToPage.
            _ExecPage = _Page;
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker, so the grid is
        /// updated here and not in DoWork.
        /// </summary>
        void ExecThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Aborted || ExecThread == null || ExecThread.CancellationPending)
            {
                CancelExecThread();
                return;
            }

            // A missing result, for example when DoWork returned early, skips display, but the
            // loop still moves to the next page.
            if (e.Result is SearchResult)
            {
                RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, (SearchResult)e.Result));

                ShowResults((SearchResult)e.Result);

                RaiseOnFetchComplete(this, EventArgs.Empty);
            }

            // Chains the next page, so pages are fetched one after another and never at the same
            // time.
            ExecCriteriaRange();
        }

        /// <summary>
        /// Ends a page range. Aborted is set only while still busy, and the worker's handlers are
        /// removed before it is disposed so no callback reaches this class later.
        /// </summary>
        void CancelExecThread()
        {
            if (IsBusy)
            {
                Aborted = true;

                if (ExecThread != null)
                    ExecThread.CancelAsync();
            }

            if (ExecThread != null)
            {
                ExecThread.DoWork             -= ExecThread_DoWork;
                ExecThread.RunWorkerCompleted -= ExecThread_RunWorkerCompleted;

                ExecThread.Dispose();
                ExecThread = null;
            }

            // ToPage is cut back to the last fetched page. For example, ToPage 10 with an abort
            // after page 6 leaves ToPage at 6.
            if (_ExecPage < ToPage)
                ToPage = _ExecPage;

            StopTimer();

            EndUpdate();

            RaiseOnFetchComplete(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each typed overload wraps its criteria in a SearchCriteria and goes through the common
        /// overload below.
        /// </summary>
        public void ShowResults(ModelSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(TemplateSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(GroupSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(PropertySearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(EventSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(AuditSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(NotificationSearchCriteria criteria)
        {
            ShowResults(new SearchCriteria(criteria));
        }

        public void ShowResults(SearchCriteria criteria)
        {
            if (criteria == null)
                return;

            // Kinds not listed here are ignored, and the previous criteria and results stay in
            // place.
            switch (criteria.Kind)
            {
                case SearchKind.Models:
                case SearchKind.Variables:
                case SearchKind.Constants:
                case SearchKind.Groups:
                case SearchKind.Templates:
                case SearchKind.Events:
                case SearchKind.ModelProperties:
                case SearchKind.Auditing:
                case SearchKind.PropertyTable:
                case SearchKind.Notifications:
                case SearchKind.FormulaModels:
                    // Page info is reset before the criteria are stored, so the new search starts
                    // from its own paging.
                    ResetPageInfo();
                    _Criteria = criteria;
                    ShowResults();
                    break;
            }
        }

        public SearchCriteria GetCriteria()
        {
            // Returns a clone, not the stored instance.
            return _Criteria == null ? null : _Criteria.Clone(); 
        }

        public bool HasCriteria
        {
            get { return _Criteria != null; }
        }

        public override void Reset()
        {
            // Clears the criteria before the base reset, so HasCriteria is false afterwards.
            _Criteria = null;

            base.Reset();
        }

        public DialogResult ShowSelectSortOrder()
        {
            // Cancels when the browser is not initialized or the current view mode has no
            // sort-order key, such as the Events view.
            if (!_Initialized)
                return DialogResult.Cancel;

            string key = GetSortOrderKey();

            if (key == null)
                return DialogResult.Cancel;

            SortColumns curOrder = new SortColumns(GetSortOrder());
            SortColumns defOrder = new SortColumns(GetDefaultSortOrder());

            // An empty current order falls back to the default order, so the dialog always opens
            // with columns.
            if (curOrder.Count == 0)
                curOrder = defOrder;

            if (Dialogs.ShowSelectSortOrder(curOrder, defOrder) != DialogResult.OK)
                return DialogResult.Cancel;

            // The chosen order is stored under the view-mode key returned by GetSortOrderKey.
            return SetSortOrder(key, Dialogs.SelSortOrder);
        }

        protected override void ApplySortOrder()
        {
            // Skipped when there are no criteria or the criteria report none of their own.
            if (_Criteria == null || !_Criteria.HasCriteria)
                return;

            switch (_Criteria.Kind)
            {
                case SearchKind.Models:
                case SearchKind.Variables:
                case SearchKind.Constants:
                    // Only enabled sort columns are copied into the criteria.
                    _Criteria.ModelCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;

                case SearchKind.Groups:
                    _Criteria.GroupCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;

                case SearchKind.Templates:
                    _Criteria.TemplateCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;

                case SearchKind.Events:
                    // Event searches take the grid order only for Model or Group origins; other
                    // origins keep their existing sort order.
                    _Criteria.EventCriteria.SortOrder =
                    _Criteria.EventCriteria.Origin == OriginKind.Model ? new SortColumns(GetSortOrder().Where(p => p.Enabled)) :
                    _Criteria.EventCriteria.Origin == OriginKind.Group ? new SortColumns(GetSortOrder().Where(p => p.Enabled)) :
                                                                    _Criteria.EventCriteria.SortOrder;
                    break;

                case SearchKind.ModelProperties:
                    _Criteria.PropertyCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;

                case SearchKind.Auditing:
                    _Criteria.AuditCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;

                case SearchKind.Notifications:
                    _Criteria.NotificationCriteria.SortOrder = new SortColumns(GetSortOrder().Where(p => p.Enabled));
                    break;
            }
        }

        protected override IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // TemplateViews shares the template defaults. Every view mode not listed returns null.
            switch (_ViewMode)
            {
                case IdeViewMode.Models:         return ModelSearchCriteria.GetApplicableSortOrder();
                case IdeViewMode.Groups:         return GroupSearchCriteria.GetApplicableSortOrder();
                case IdeViewMode.TemplateModels: return PropertySearchCriteria.GetApplicableSortOrder();
                case IdeViewMode.Templates:
                case IdeViewMode.TemplateViews:  return TemplateSearchCriteria.GetApplicableSortOrder();
                case IdeViewMode.History:        return AuditSearchCriteria.GetApplicableSortOrder();
                case IdeViewMode.Notifications:  return NotificationSearchCriteria.GetApplicableSortOrder();
            }
            return null;
        }

        protected override string GetSortOrderKey()
        {
            // The key is the view mode's name. TemplateViews has a default order but no key, so
            // ShowSelectSortOrder cancels for it.
            switch (_ViewMode)
            {
                case IdeViewMode.Models:         return IdeViewMode.Models.ToString();
                case IdeViewMode.Templates:      return IdeViewMode.Templates.ToString();
                case IdeViewMode.Groups:         return IdeViewMode.Groups.ToString();
                case IdeViewMode.TemplateModels: return IdeViewMode.TemplateModels.ToString();
                case IdeViewMode.History:        return IdeViewMode.History.ToString();
                case IdeViewMode.Notifications:  return IdeViewMode.Notifications.ToString();
            }
            return null;
        }

        public override void Abort()
        {
            // CancelExecThread also ends the update and raises fetch complete, so an abort during
            // a page range still closes the grid update.
            base.Abort();

            CancelExecThread();
        }

        public IdeViewMode ViewMode { get { return _ViewMode; } }
    }
}
