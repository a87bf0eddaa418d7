/*
 * Runs a data-quality plug-in inside the IDE. It adds folder nodes, command actions and ribbon or
 * menu entries, then lists quality checks or data suspects in the shared explorer browser.
 * Selecting a folder sets _ViewType, rebuilds the browser columns and filter pane, and calls
 * ShowResults. ShowResults either fetches one page on the UI thread, or walks a page range one
 * page at a time through ExecCriteriaRange, Worker_DoWork and Worker_RunWorkerCompleted. Filter
 * edits pass through SetCriteria into the two criteria objects before a fresh search, and suspect
 * commands hand the selection to the QualityManager. OnStartup must create _Manager before any
 * handler runs, and OnShutdown unhooks everything before disposing it.
 */
using ObteTo.Gdm.API;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeReportControl;
using AxXtremeReportControl;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// The class registers as an extension under a fixed GUID with the data-quality product kind.
    /// The GroupPolicy attribute ties it to a policy value named DisableQualityManagerPlugin under
    /// ObteTo\Plugins. The base class raises the Ide* events that this class hooks in its
    /// Initialize methods, and later unhooks in the matching Uninitialize methods.
    /// </summary>
    [GdmExtension("A993FCFE-7F17-47BD-BF72-E1EAE04547FA", ProductKind.DataQuality)]
    [GroupPolicy(@"ObteTo\Plugins", "DisableQualityManagerPlugin")]
    public class GdmPlugin : IdePluginExt
    {
        /// <summary>
        /// Holds the open viewer forms keyed by quality check id, so each check has at most one
        /// viewer. ShowQualityViewer adds entries. CloseQualityViewer, DeleteQualityCheck and
        /// UninitializeBrowser remove them. A SortedList is used because the shutdown loop reads
        /// Keys[0] by position until the list is empty.
        /// </summary>
        private readonly SortedList<int, frmQualityViewer> _Viewers = new SortedList<int, frmQualityViewer>();

        /// <summary>
        /// Created in OnStartup and set to null in OnShutdown. Outside that window every property
        /// below that reads it would throw a NullReferenceException, and so would InitializeFolders
        /// and ListDataSuspects, which read its V443 flag.
        /// </summary>
        private QualityManager _Manager;

        /// <summary>
        /// Filter definitions fetched from the API each time the matching folder is listed. Each
        /// one is given a fixed Name before it is passed to ShowFilters.
        /// </summary>
        private ViewPropertyTable _QualityCheckTable, _DataSuspectTable;
        /// <summary>
        /// Created lazily by ListQualityChecks and kept for the plug-in's lifetime, so a filter set
        /// in one visit still applies on the next. SetCriteria calls Reset on it without a null
        /// test, and ShowResults and the worker read it while searching.
        /// </summary>
        private QualityCheckSearchCriteria _QualityCheckCriteria;
        /// <summary>
        /// The data-suspect counterpart of _QualityCheckCriteria. It is created in ListDataSuspects
        /// and is refilled by SetCriteria whenever the Data Suspects view is active.
        /// </summary>
        private DataSuspectCriteria _DataSuspectCriteria;
        /// <summary>
        /// Clones of the last filter selection for each view. They are taken before SetCriteria
        /// edits the item list, and are re-applied when the folder is listed again, so the pane
        /// shows what the user picked rather than the rewritten range items.
        /// </summary>
        private PropertyItems _SelQualityCheckFilters, _SelDataSuspectFilters;

        /// <summary>
        /// Tells which owned folder is active: QualityChecks, DataSuspects, or None once a foreign
        /// node is selected. Nearly every handler branches on it, so it must be set before
        /// ListQualityChecks or ListDataSuspects runs.
        /// </summary>
        private KeyRefType _ViewType;

        /// <summary>
        /// Exists only while a page range is being fetched. ShowResults creates it, and
        /// CancelSearch unhooks it, disposes it and sets it back to null.
        /// </summary>
        private BackgroundWorker _Worker;
        /// <summary>
        /// The 100 here is only an initial value. ShowResults overwrites it with browser.PageSize
        /// before every search, and the worker reads it for each page it fetches.
        /// </summary>
        private int _PageSize = 100;
        /// <summary>
        /// Image strip built in InitializeBrowser. The draw handler uses index 0 for Success, 1 for
        /// Failed and 2 for Waiting.
        /// </summary>
        private ImageList _Statuses;
        /// <summary>
        /// Set by the browser's abort event and by CancelSearch, and cleared at the start of each
        /// ShowResults. ExecCriteriaRange, Worker_DoWork and Worker_RunWorkerCompleted all test it,
        /// so a ranged fetch stops at the next page boundary.
        /// </summary>
        private bool _Aborted;
        /// <summary>
        /// _Page is the page the next worker run fetches, and it is incremented before each run.
        /// _ExecPage is the last page whose fetch finished, with 0 meaning none; CancelSearch uses
        /// it to trim the browser's range.
        /// </summary>
        private int _Page, _ExecPage;
        /// <summary>
        /// Re-entrancy guard. It is true while a filter table loads and while ShowResults runs.
        /// Refresh and ShowResults do nothing while it is set, and the page-count commands are
        /// disabled.
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// Drawing resources created once and used only by the Statistics cell painter. Each brush
        /// colours one of the four bars: open, new, all suspects, and the full observation count.
        /// </summary>
        private readonly Font _GraphFont = new Font("Segoe UI", 7.25f);
        private readonly Pen _GraphPen = new Pen(Color.FromArgb(230, 230, 230));
        private readonly SolidBrush _GraphOpenSuspectBrush = new SolidBrush(Color.FromArgb(255, 127, 39));
        private readonly SolidBrush _GraphNewSuspectBrush = new SolidBrush(Color.FromArgb(0, 162, 232));
        private readonly SolidBrush _GraphSuspectBrush = new SolidBrush(Color.FromArgb(237, 28, 36));
        private readonly SolidBrush _GraphObservationBrush = new SolidBrush(Color.FromArgb(40, 213, 92));

        /// <summary>
        /// Exposes the manager to derived classes and to the rest of the assembly. It returns null
        /// before OnStartup and after OnShutdown.
        /// </summary>
        protected internal QualityManager Manager => _Manager;

        protected internal IntelligenceActions IntelligenceAPI => _Manager.IntelligenceAPI;

        protected internal WorkflowActions WorkflowAPI => _Manager.WorkflowAPI;

        /// <summary>
        /// Build information is delegated to the manager, so these overrides can only be read while
        /// the manager exists.
        /// </summary>
        protected override DateTime BuildDate => _Manager.BuildDate;

        protected override string BuildVersion => _Manager.BuildVersion;

        /// <summary>
        /// Executes commands for this plug-in. The selected folder node is read once up front.
        /// Suspect actions run only when that node belongs to this plug-in, and each calls Refresh
        /// only if the action dialog returns OK, which reloads the whole view. e.Handled is left
        /// false for shared command ids in other views, so another plug-in can handle them.
        /// </summary>
        private void Plugin_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            KeyInfo info = Folders.SelNodeInfo;
            switch (e.CmdId)
            {
                case CmdIds.QualityManager:
                    _Manager.ShowQualityManager(MdiOwner);
                    e.Handled = true;
                    break;

                case GqmCmdIds.Approve:
                case GqmCmdIds.Accept:
                    // The command ids are shared by the two actions: Approve and Accept both
                    // approve, and Reject and Ignore both mark as non-issue. Which one is shown
                    // depends on the check type, as decided in the update and context-menu
                    // handlers.
                    if (IsKeyOwned(info))
                    {
                        // The dialog gets the suspects of every selected check in the
                        // QualityChecks view, or the selected suspect rows in the DataSuspects
                        // view. Handled is set even if neither view matches, so an owned folder
                        // keeps the command from reaching other handlers.
                        if ((_ViewType == KeyRefType.QualityChecks || _ViewType == KeyRefType.DataSuspects) && _Manager.ShowSuspectAction(GetSelectedSuspects(), SuspectActionStatus.Approve) == DialogResult.OK)
                        {
                            Refresh();
                        }
                        e.Handled = true;
                    }
                    break;

                case GqmCmdIds.Reject:
                case GqmCmdIds.Ignore:
                    if (IsKeyOwned(info))
                    {
                        if ((_ViewType == KeyRefType.QualityChecks || _ViewType == KeyRefType.DataSuspects) && _Manager.ShowSuspectAction(GetSelectedSuspects(), SuspectActionStatus.StatusChange) == DialogResult.OK)
                        {
                            Refresh();
                        }
                        e.Handled = true;
                    }
                    break;

                // Reassign maps to the Allocate action and Chase to ChaseVendor. Both use the same
                // selection and the same refresh-on-OK pattern as the approve commands.
                case GqmCmdIds.Reassign:
                    if (IsKeyOwned(info))
                    {
                        if ((_ViewType == KeyRefType.QualityChecks || _ViewType == KeyRefType.DataSuspects) && _Manager.ShowSuspectAction(GetSelectedSuspects(), SuspectActionStatus.Allocate) == DialogResult.OK)
                        {
                            Refresh();
                        }
                        e.Handled = true;
                    }
                    break;

                case GqmCmdIds.Chase:
                    if (IsKeyOwned(info))
                    {
                        if ((_ViewType == KeyRefType.QualityChecks || _ViewType == KeyRefType.DataSuspects) && _Manager.ShowSuspectAction(GetSelectedSuspects(), SuspectActionStatus.ChaseVendor) == DialogResult.OK)
                        {
                            Refresh();
                        }
                        e.Handled = true;
                    }
                    break;

                // SetDefaults maps to UpdateCorrection and acts only in the QualityChecks view. In
                // the DataSuspects view it is still marked handled but opens nothing.
                case GqmCmdIds.SetDefaults:
                    if (IsKeyOwned(info))
                    {
                        if (_ViewType == KeyRefType.QualityChecks && _Manager.ShowSuspectAction(GetSelectedSuspects(), SuspectActionStatus.UpdateCorrection) == DialogResult.OK)
                        {
                            Refresh();
                        }
                        e.Handled = true;
                    }
                    break;

                // These are generic command ids that other plug-ins share. Each is handled only in
                // the QualityChecks view and otherwise falls through unhandled.
                case CmdIds.QualityViewer:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        ShowQualityViewer();
                        e.Handled = true;
                    }
                    break;

                case CmdIds.Delete:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        DeleteQualityCheck();
                        e.Handled = true;
                    }
                    break;

                // The update handler enables Report and ProcessLog only when exactly one row is
                // selected, which is the case in which GetSelItem supplies the check whose Id is
                // passed.
                case CmdIds.Report:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        _Manager.ShowProcessLogReport(Explorer.Browser.GetSelItem<QualityCheck>().Id);
                        e.Handled = true;
                    }
                    break;

                case CmdIds.ProcessLog:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        _Manager.ShowProcessLog(Explorer.Browser.GetSelItem<QualityCheck>().Id);
                        e.Handled = true;
                    }
                    break;

                // Refresh is taken only when the explorer tab is active and the folder is owned.
                // Otherwise the shared Refresh command is left for other plug-ins.
                case CmdIds.Refresh:
                    if (Explorer.IsActiveTab() && IsKeyOwned(info))
                    {
                        Refresh();
                        e.Handled = true;
                    }
                    break;

                // The pointer commands move the browser's current page and reload with isNew
                // false. That keeps the page count from the last new search and fetches only the
                // page, or the range, now selected.
                case CmdIds.FirstPtr:
                    Explorer.Browser.MoveFirst();
                    ShowResults(false);
                    e.Handled = true;
                    break;

                case CmdIds.PreviousPtr:
                    Explorer.Browser.MovePrevious();
                    ShowResults(false);
                    e.Handled = true;
                    break;

                case CmdIds.NextPtr:
                    Explorer.Browser.MoveNext();
                    ShowResults(false);
                    e.Handled = true;
                    break;

                case CmdIds.LastPtr:
                    Explorer.Browser.MoveLast();
                    ShowResults(false);
                    e.Handled = true;
                    break;

                // The navigator text is parsed by SetPage. If it is rejected, the edit box is
                // reset to the browser's own page text, so an invalid entry does not stay on
                // screen.
                case CmdIds.FetchPtr:
                    if (Explorer.Browser.SetPage(Menus.FetchPtr.Text))
                    {
                        ShowResults(false);
                    }
                    else
                    {
                        Menus.FetchPtr.Text = Explorer.Browser.PageText;
                    }
                    e.Handled = true;
                    break;

                // ShowAll widens the browser to every page. If that is refused, the page text is
                // restored in the same way as for FetchPtr.
                case CmdIds.ShowAll:
                    if (Explorer.Browser.SetAllPages())
                    {
                        ShowResults(false);
                    }
                    else
                    {
                        Menus.FetchPtr.Text = Explorer.Browser.PageText;
                    }
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the enabled state of each command the IDE asks about. Suspect actions are marked
        /// handled in every view, so they stay disabled outside this plug-in's folders.
        /// QualityViewer and Delete are answered only in the QualityChecks view.
        /// </summary>
        private void Plugin_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            switch (e.CmdId)
            {
                case CmdIds.QualityViewer:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        // This matches the early return in ShowQualityViewer: the viewer opens
                        // only for a single selected check with at least one new suspect.
                        e.Enabled = Explorer.Browser.SelRowsSize == 1 && Explorer.Browser.GetSelItem<QualityCheck>().NewSuspectCount > 0;
                        e.Handled = true;
                    }
                    break;

                case CmdIds.Delete:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize > 0;
                        e.Handled = true;
                    }
                    break;

                case CmdIds.Report:
                case CmdIds.ProcessLog:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        e.Enabled = Explorer.Browser.SelRowsSize == 1;
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;

                case GqmCmdIds.Approve:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                        // Approve and Reject apply only to automatic checks. Mark
                        // as Valid and Non-Issue (Accept, Ignore) cover every other check type in
                        // this view.
                        e.Enabled = check != null && check.QualityType == QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.Approve);
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;

                // Reject uses the same check-type test as Approve, but its policy test is
                // StatusChange, the same task used for the non-issue action.
                case GqmCmdIds.Reject:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                        e.Enabled = check != null && check.QualityType == QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.StatusChange);
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;

                // In the DataSuspects view, any selection plus policy is enough. In the
                // QualityChecks view the test is the inverse of Approve's. For example, a
                // PreUpdate check with 3 new suspects enables Approve and Reject, but disables
                // Accept, Ignore, Reassign, Chase and SetDefaults.
                case GqmCmdIds.Accept:
                    switch (_ViewType)
                    {
                        case KeyRefType.DataSuspects:
                            e.Enabled = Explorer.Browser.SelRowsSize > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.Approve);
                            e.Handled = true;
                            break;

                        case KeyRefType.QualityChecks:
                            {
                                QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                                e.Enabled = check != null && check.QualityType != QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.Approve);
                            }
                            e.Handled = true;
                            break;

                        default:
                            e.Enabled = false;
                            e.Handled = true;
                            break;
                    }
                    break;

                case GqmCmdIds.Ignore:
                    switch (_ViewType)
                    {
                        case KeyRefType.DataSuspects:
                            e.Enabled = Explorer.Browser.SelRowsSize > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.StatusChange);
                            e.Handled = true;
                            break;

                        case KeyRefType.QualityChecks:
                            {
                                QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                                e.Enabled = check != null && check.QualityType != QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.StatusChange);
                            }
                            e.Handled = true;
                            break;

                        default:
                            e.Enabled = false;
                            e.Handled = true;
                            break;
                    }
                    break;

                // Reassign and Chase follow the same per-view pattern as Accept, each gated on its
                // own policy task: Allocate and ChaseVendor.
                case GqmCmdIds.Reassign:
                    switch (_ViewType)
                    {
                        case KeyRefType.DataSuspects:
                            e.Enabled = Explorer.Browser.SelRowsSize > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.Allocate);
                            e.Handled = true;
                            break;

                        case KeyRefType.QualityChecks:
                            {
                                QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                                e.Enabled = check != null && check.QualityType != QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.Allocate);
                            }
                            e.Handled = true;
                            break;

                        default:
                            e.Enabled = false;
                            e.Handled = true;
                            break;
                    }
                    break;

                case GqmCmdIds.Chase:
                    switch (_ViewType)
                    {
                        case KeyRefType.DataSuspects:
                            e.Enabled = Explorer.Browser.SelRowsSize > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.ChaseVendor);
                            e.Handled = true;
                            break;

                        case KeyRefType.QualityChecks:
                            {
                                QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                                e.Enabled = check != null && check.QualityType != QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.ChaseVendor);
                            }
                            e.Handled = true;
                            break;

                        default:
                            e.Enabled = false;
                            e.Handled = true;
                            break;
                    }
                    break;

                // SetDefaults is never enabled in the DataSuspects view. This matches the execute
                // handler, which acts on it only for quality checks.
                case GqmCmdIds.SetDefaults:
                    if (_ViewType == KeyRefType.QualityChecks)
                    {
                        QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                        e.Enabled = check != null && check.QualityType != QualityCheckType.PreUpdate && check.NewSuspectCount > 0 && PolicyControl.CanExecuteQualityTask(SuspectActionStatus.UpdateCorrection);
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.FilterResults:
                    e.Enabled = true;
                    e.Handled = true;
                    break;

                // ShowAll is disabled while busy, when the results have no pages, or when every
                // page is already shown.
                case CmdIds.ShowAll:
                    e.Enabled = !_IsBusy && Explorer.Browser.HasPages && !Explorer.Browser.IsAll;
                    e.Handled = true;
                    break;

                case CmdIds.FetchPtr:
                case CmdIds.LabelPtr:
                    e.Enabled = !_IsBusy && Explorer.Browser.HasPages;
                    e.Handled = true;
                    break;

                // In range mode the pages are fetched in sequence by the worker, so single-step
                // navigation is turned off. First and Previous are also disabled on the first
                // page, and Next and Last on the last page.
                case CmdIds.FirstPtr:
                case CmdIds.PreviousPtr:
                    e.Enabled = !Explorer.Browser.IsRange && !Explorer.Browser.IsFirst;
                    e.Handled = true;
                    break;

                case CmdIds.NextPtr:
                case CmdIds.LastPtr:
                    e.Enabled = !Explorer.Browser.IsRange && !Explorer.Browser.IsLast;
                    e.Handled = true;
                    break;

                case CmdIds.Refresh:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Selecting an owned node shows the plug-in's tab and sets _ViewType before listing,
        /// because the list methods and ShowResults read it. Selecting any other node hides the tab
        /// and resets _ViewType to None, which disables every command that is gated on the view.
        /// </summary>
        private void Plugin_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (IsKeyOwned(e.NodeInfo))
            {
                // The tab id matches the one inserted by InsertTabEx in InitializeMenus.
                Menus.ShowTab(1175, typeof(GdmPlugin));

                switch (e.NodeInfo.RefType)
                {
                    case KeyRefType.QualityChecks:
                        _ViewType = KeyRefType.QualityChecks;
                        ListQualityChecks();
                        e.Handled = true;
                        break;

                    case KeyRefType.DataSuspects:
                        _ViewType = KeyRefType.DataSuspects;
                        ListDataSuspects();
                        e.Handled = true;
                        break;
                }
            }
            else
            {
                Menus.HideTab(1175, typeof(GdmPlugin));
                _ViewType = KeyRefType.None;
            }
        }

        /// <summary>
        /// Double-click opens the viewer for the clicked record's check, not for the current
        /// selection.
        /// </summary>
        private void Plugin_IdeBrowserDoubleClick(object sender, IdeBrowserEventArgs e)
        {
            if (_ViewType == KeyRefType.QualityChecks)
            {
                ShowQualityViewer(e.Record.Tag as QualityCheck);
            }
        }

        /// <summary>
        /// Builds the shared context menu from scratch on each right-click. Clearing it before and
        /// after keeps items from leaking into other plug-ins' menus, and it pops up only if
        /// something was added. Enabled states come from Plugin_IdeCmdUpdate when the popup shows.
        /// </summary>
        private void Plugin_IdeBrowserRightClick(object sender, IdeBrowserEventArgs e)
        {
            CommandBar bar = Menus.ContextMenu;
            bar.Clear();

            switch (_ViewType)
            {
                case KeyRefType.DataSuspects:
                    bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Accept);
                    bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Ignore);
                    bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Reassign, CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Chase, string.Empty);
                    break;

                case KeyRefType.QualityChecks:
                    bar.AddEx(XTPControlType.xtpControlButton, CmdIds.QualityViewer);
                    // The menu branches on check type in the same way as the update handler:
                    // PreUpdate checks offer Approve and Reject, and all other types offer the
                    // four suspect actions plus SetDefaults.
                    QualityCheck check = Explorer.Browser.GetSelItem<QualityCheck>();
                    if (check != null)
                    {
                        if (check.QualityType == QualityCheckType.PreUpdate)
                        {
                            bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Approve, CommandBarControlOption.BeginGroup);
                            bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Reject);
                        }
                        else
                        {
                            bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Accept, CommandBarControlOption.BeginGroup);
                            bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Ignore);

                            {
                                bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Reassign, CommandBarControlOption.BeginGroup);
                                bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.Chase, string.Empty);
                                bar.AddEx(XTPControlType.xtpControlButton, GqmCmdIds.SetDefaults, CommandBarControlOption.BeginGroup);
                            }
                        }
                    }
                    // These three ids are also registered in InitializeBrowser's AddActions call,
                    // and the first two carry the same captions as the Reports ribbon group.
                    bar.AddEx(XTPControlType.xtpControlButton, 1910, "View Process Log", CommandBarControlOption.BeginGroup);
                    bar.AddEx(XTPControlType.xtpControlButton, 512, "Process Log Report");
                    bar.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.BeginGroup);
                    break;
            }

            if (bar.HasControls())
            {
                bar.ShowPopup();
            }
            bar.Clear();
        }

        /// <summary>
        /// Folder tooltips reuse the node text as the title and the same description text that
        /// InitializeFolders stores in each node's Tag.
        /// </summary>
        private void Plugin_IdeFolderToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            switch (e.NodeInfo.RefType)
            {
                case KeyRefType.QualityChecks:
                    e.ToolTipTitle = e.Node.Text;
                    e.ToolTipText = "Contains results of recent quality checks";
                    break;

                case KeyRefType.DataSuspects:
                    e.ToolTipTitle = e.Node.Text;
                    e.ToolTipText = "Contains data suspects for recent quality checks";
                    break;
            }
        }

        /// <summary>
        /// A filter change reads the pane's current selection. SetCriteria rebuilds the criteria
        /// for the active view and starts a new search.
        /// </summary>
        private void GdmPlugin_IdeBrowserFiltersChanged(object sender, HandleableEventArgs e)
        {
            SetCriteria(Explorer.Filters.GetSelection());
            e.Handled = true;
        }

        /// <summary>
        /// Abort only raises the flag. DoEvents lets pending messages run, and the ranged fetch
        /// stops at its next check of _Aborted.
        /// </summary>
        private void GdmPlugin_IdeBrowserAbort(object sender, HandleableEventArgs e)
        {
            _Aborted = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Reloads by raising the folder-select event again, so the list method rebuilds columns
        /// and filters and runs a new search. Nothing happens while a load is in progress.
        /// </summary>
        private void Refresh()
        {
            if (!_IsBusy)
            {
                Folders.RaiseOnAfterSelect();
            }
        }

        /// <summary>
        /// Uses the current browser selection. The caller must have a check selected.
        /// </summary>
        private void ShowQualityViewer(IWin32Window owner = null)
        {
            ShowQualityViewer(Explorer.Browser.GetSelItem<QualityCheck>(), owner);
        }

        /// <summary>
        /// Returns without opening anything when the check has no new suspects. A second request
        /// for the same check id brings the existing viewer to the front instead of opening
        /// another. The owner falls back to the active form when none is given.
        /// </summary>
        private void ShowQualityViewer(QualityCheck check, IWin32Window owner = null)
        {
            if (check.NewSuspectCount < 1)
            {
                return;
            }

            if (!_Viewers.ContainsKey(check.Id))
            {
                WaitCursor.Show();
                if (owner == null)
                {
                    owner = Form.ActiveForm;
                }

                // The entry is added after Show, keyed by check id. CloseQualityViewer is the
                // internal way to drop it again.
                frmQualityViewer frmQualityViewer = new frmQualityViewer(this, check);
                frmQualityViewer.Show(owner);
                _Viewers.Add(check.Id, frmQualityViewer);
            }
            else
            {
                _Viewers[check.Id].Activate();
            }
        }

        /// <summary>
        /// Only removes the bookkeeping entry; it does not close the form. An unknown id is
        /// ignored.
        /// </summary>
        internal void CloseQualityViewer(int id)
        {
            if (_Viewers.ContainsKey(id))
            {
                _Viewers.Remove(id);
            }
        }

        /// <summary>
        /// Deletes the selected checks after a confirmation and a policy test. There is a second
        /// prompt when any of them has an open viewer. Browser rows are removed only if the API
        /// reports success. Viewers are then closed, and ContainsKey is tested again after Close in
        /// case closing the form has already removed the entry.
        /// </summary>
        private void DeleteQualityCheck()
        {
            if (TaskDialog.Show(GqmGlobals.LoadResString(101), TaskDialogIcon.Question, TaskDialogButton.OKCancel) == TaskDialogButton.Cancel)
            {
                return;
            }

            if (!Extensions.CanDelete(PolicyControl, QualityCheckType.Unspecified))
            {
                ErrorDialog.Show(GenericError.DeleteDenied);
                return;
            }

            int[] ids = Explorer.Browser.GetSelItems<QualityCheck>().GetIds().ToArray();
            // The extra prompt appears only when at least one selected id has an open viewer, so
            // an ordinary delete asks just once.
            if (ids.Any((int id) => _Viewers.ContainsKey(id)) && TaskDialog.Show(GqmGlobals.LoadResString(146), TaskDialogIcon.Question, TaskDialogButton.OKCancel) == TaskDialogButton.Cancel)
            {
                return;
            }

            using (new WaitCursor())
            {
                if (!_Manager.API.DeleteQualityChecks(ids))
                {
                    return;
                }

                Explorer.Browser.RemoveSelected();
                foreach (int key in ids)
                {
                    if (_Viewers.ContainsKey(key))
                    {
                        _Viewers[key].Close();
                        if (_Viewers.ContainsKey(key))
                        {
                            _Viewers.Remove(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The task panel is updated even when the explorer is hidden, but columns, filters and the
        /// search need it shown. The 19 columns are added in the same order that
        /// PopulateQualityChecks adds items. The status painter assumes column 1, the bar painter
        /// column 7, and the tooltip columns 7 to 12.
        /// </summary>
        private void ListQualityChecks()
        {
            if (_QualityCheckCriteria == null)
            {
                _QualityCheckCriteria = new QualityCheckSearchCriteria();
            }

            TaskPanel.Clear();
            TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.QualityChecks));
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail("Quality Checks");
            TaskPanel.AddDetail(string.Empty, "Contains results of recent quality checks");

            if (!Explorer.Shown)
            {
                return;
            }

            WaitCursor.Show();
            AxReportControl control = Explorer.Control;
            Explorer.Reset();
            Explorer.Filters.ClearFilters();
            Explorer.CaptionBar.Image = Folders.ImageList.Images["1175"];
            Explorer.CaptionBar.Text = "Quality Checks";
            Explorer.Browser.ShowColumns();
            Explorer.Browser.CustomKey = "QualityChecks";
            Explorer.Browser.ToolTipStyle = XTPToolTipStyle.xtpToolTipResource;

            control.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Sortable);
            control.Columns.Add(1, "Status", 1781, string.Empty, ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            control.Columns.Add(2, "Id", 30, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.AlignRight);
            control.Columns.Add(3, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(4, "Message", 200, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(5, "Test Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(6, "Profile", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);

            // The Statistics column gets no text. Its cell is painted as bars by
            // GdmPlugin_IdeBrowserDrawItem, and the minimum width keeps room for the two labels
            // and the bar area.
            control.Columns.Add(7, "Statistics", 120, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable).MinimumWidth = 100;
            control.Columns.Add(8, "Series", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.AlignRight);
            control.Columns.Add(9, "Observations", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.AlignRight);
            control.Columns.Add(10, "Suspects", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable | ReportColumnOption.AlignRight);
            control.Columns.Add(11, "New Suspects", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable | ReportColumnOption.AlignRight);
            control.Columns.Add(12, "Open Suspects", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable | ReportColumnOption.AlignRight);

            control.Columns.Add(13, "Start Time", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(14, "End Time", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(15, "Start Index", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(16, "End Index", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);

            control.Columns.Add(17, "Modified By", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(18, "Quality Type", 100, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);

            // Restores browser state saved under the same key as CustomKey. It comes after the
            // Columns.Add calls so the restored state has these columns to apply to.
            Explorer.Browser.RestoreState("QualityChecks");

            // The busy flag is raised while the filter table loads, and DoEvents lets the UI
            // repaint first. It is lowered again before ShowResults, which would otherwise return
            // at once.
            _IsBusy = true;
            Application.DoEvents();
            WaitCursor.Show();
            _QualityCheckTable = API.GetQualityCheckFilterTable();

            if (_QualityCheckTable.HasValues)
            {
                _QualityCheckTable.Name = "QualityCheck_Filters";
                // Two extra Range nodes, IndexRange and CheckRange, are added to the pane.
                // SetCriteria later turns each one into a pair of date bounds.
                Explorer.Filters.ShowFilters(_QualityCheckTable, new NodeItems { new NodeItem("IndexRange", BaseType.Range, "Index Range"), new NodeItem("CheckRange", BaseType.Range, "Check Range") });
                // The saved selection is re-applied, and the pane shown, only while an owned node
                // is selected.
                if (IsKeyOwned(Folders.SelNodeInfo))
                {
                    if (_SelQualityCheckFilters != null)
                    {
                        Explorer.Filters.SelectFilters(_SelQualityCheckFilters);
                    }
                    Explorer.ShowFiltersPane();
                }
            }
            else
            {
                Explorer.Filters.ClearFilters();
                Explorer.HideFiltersPane();
            }
            _IsBusy = false;

            // The search runs only if the selected folder is still Quality Checks. Resetting the
            // browser and navigator first makes ShowResults(true) start again from page 1.
            if (Folders.SelNodeInfo.RefType == KeyRefType.QualityChecks)
            {
                Explorer.Browser.Reset();
                Menus.ResetSearchNavigator();
                ShowResults(true);
            }
        }

        /// <summary>
        /// Appends one record per check without clearing earlier records, so pages from a ranged
        /// fetch accumulate. Status gets a numeric Value that the painter casts back to
        /// QualityCheckStatus. Group priorities order the groups Failed (1), Waiting (2), then
        /// Success (3). For any other status, no Value, Tooltip or priority is set here.
        /// </summary>
        private void PopulateQualityChecks(QualityChecks checks)
        {
            if (!Explorer.Shown)
            {
                return;
            }
            AxReportControl control = Explorer.Control;
            Users users = Security.Users;
            foreach (QualityCheck check in checks)
            {
                ReportRecord record = control.Records.Add();
                record.AddItem(string.Empty).Icon = 2300;

                ReportRecordItem itemStatus = record.AddItem(string.Empty);
                switch (check.Status)
                {
                    case QualityCheckStatus.Failed:
                        itemStatus.Tooltip = QualityCheckStatus.Failed.ToString();
                        itemStatus.Value = -1;
                        itemStatus.GroupPriority = 1;
                        break;

                    case QualityCheckStatus.Success:
                        itemStatus.Tooltip = QualityCheckStatus.Success.ToString();
                        itemStatus.Value = 0;
                        itemStatus.GroupPriority = 3;
                        break;

                    case QualityCheckStatus.Waiting:
                        itemStatus.Tooltip = QualityCheckStatus.Waiting.ToString();
                        itemStatus.Value = 1;
                        itemStatus.GroupPriority = 2;
                        break;
                }
                itemStatus.GroupCaption = "Status: " + itemStatus.Tooltip;

                record.AddItem(check.Id.ToString());
                record.AddItem(Strings.Trim(check.QualityName));
                record.AddItem(Strings.Trim(check.SearchDescription));
                record.AddItem(Strings.Trim(check.TestNames));
                record.AddItem(Strings.Trim(check.Property));

                // Placeholder for the Statistics column, which the draw handler paints.
                record.AddItem(string.Empty);
                record.AddItem(check.SeriesCount);
                record.AddItem(check.ObservationCount);
                record.AddItem(check.SuspectCount);
                record.AddItem(check.NewSuspectCount);
                record.AddItem(check.OpenSuspectCount);

                record.AddItem(check.StartTime, GlobalSettings.ShortDateTimeFormat);
                record.AddItem(check.EndTime, GlobalSettings.ShortDateTimeFormat);

                record.AddItem(check.StartObservation, GlobalSettings.ShortDateTimeFormat);
                record.AddItem(check.EndObservation, GlobalSettings.ShortDateTimeFormat);

                record.AddItem(Strings.Trim(users.GetFullName(check.User)));
                record.AddItem(check.QualityType.ToString());

                // The check is kept in Tag, and the double-click, draw and tooltip handlers read
                // it back.
                record.Tag = check;
            }
            // Populate is called once, after every record is added, and the caption then shows the
            // browser's result text.
            Explorer.Browser.Populate();
            Explorer.CaptionBar.InfoText = Explorer.Browser.ResultsText;
        }

        /// <summary>
        /// In the QualityChecks view, the selected checks are fetched again from the API by id, and
        /// their suspects are gathered into one collection. In the DataSuspects view the selected
        /// rows are used as they are. With no selection, or in any other view, the result is an
        /// empty collection, never null.
        /// </summary>
        private DataSuspects GetSelectedSuspects()
        {
            DataSuspects suspects = new DataSuspects();
            switch (_ViewType)
            {
                case KeyRefType.QualityChecks:
                    using (new WaitCursor())
                    {
                        int[] ids = Explorer.Browser.GetSelItems<QualityCheck>().GetIds().ToArray();
                        if (ids.Length == 0)
                        {
                            break;
                        }

                        foreach (QualityCheck check in API.GetQualityChecks(ids))
                        {
                            suspects.AddRange(check.DataSuspects);
                        }
                    }
                    break;

                case KeyRefType.DataSuspects:
                    suspects.AddRange(Explorer.Browser.GetSelItems<DataSuspect>());
                    break;
            }

            return suspects;
        }

        /// <summary>
        /// Mirrors ListQualityChecks for suspects, with 15 columns in the same order as
        /// PopulateDataSuspects adds items. The Quality Type column is visible only under the
        /// manager's V443 flag, the same flag that decides whether this folder is created at all.
        /// </summary>
        private void ListDataSuspects()
        {
            if (_DataSuspectCriteria == null)
            {
                _DataSuspectCriteria = new DataSuspectCriteria();
            }

            TaskPanel.Clear();
            TaskPanel.NewKey(KeyInfo.GetKey(KeyRefType.DataSuspects));
            TaskPanel.ClearDetails();
            TaskPanel.AddDetail("Data Suspects");
            TaskPanel.AddDetail(string.Empty, "Contains data suspects for recent quality checks");

            if (!Explorer.Shown)
            {
                return;
            }

            WaitCursor.Show();
            AxReportControl control = Explorer.Control;
            Explorer.Reset();
            Explorer.Filters.ClearFilters();
            Explorer.CaptionBar.Image = Folders.ImageList.Images["2303"];
            Explorer.CaptionBar.Text = "Data Suspects";
            Explorer.Browser.ShowColumns();
            Explorer.Browser.CustomKey = "DataSuspects";
            Explorer.Browser.ToolTipStyle = XTPToolTipStyle.xtpToolTipResource;

            control.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Sortable);
            control.Columns.Add(1, "Id", 18, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.AlignRight);
            control.Columns.Add(2, "Status", 18, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            // Dataset and Code are the two columns the user cannot remove from the view.
            control.Columns.Add(3, "Dataset", 30, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable).AllowRemove = false;
            control.Columns.Add(4, "Code", 30, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable).AllowRemove = false;
            control.Columns.Add(5, "Profile", 30, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(6, "Version", 30, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(7, "Uri", 50, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(8, "Message", 60, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(9, "TestName", 30, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(10, "Index", 20, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(11, "Allocated To", 30, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(12, "Test Time", 20, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable);
            control.Columns.Add(13, "Action Message", 100, ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
            control.Columns.Add(14, "Quality Type", 50, ReportColumnOption.Resizable | ReportColumnOption.Groupable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.AllowRemove | ReportColumnOption.AllowDrag | ReportColumnOption.Filtrable | ReportColumnOption.Sortable).Visible = _Manager.V443;

            // Applied after the columns exist, under the key also used as CustomKey.
            Explorer.Browser.RestoreState("DataSuspects");

            _IsBusy = true;
            Application.DoEvents();
            WaitCursor.Show();

            // No one check here (the folder lists the suspects of recent checks): check id 0.
            _DataSuspectTable = API.GetDataSuspectFilterTable(0);

            // This follows the quality-check flow: the same two range nodes, the saved selection
            // re-applied only for an owned node, and the pane hidden when the table has no values.
            if (_DataSuspectTable.HasValues)
            {
                _DataSuspectTable.Name = "DataSuspect_Filters";
                Explorer.Filters.ShowFilters(_DataSuspectTable, new NodeItems { new NodeItem("IndexRange", BaseType.Range, "Index Range"), new NodeItem("CheckRange", BaseType.Range, "Check Range") });
                if (IsKeyOwned(Folders.SelNodeInfo))
                {
                    if (_SelDataSuspectFilters != null)
                    {
                        Explorer.Filters.SelectFilters(_SelDataSuspectFilters);
                    }
                    Explorer.ShowFiltersPane();
                }
            }
            else
            {
                Explorer.Filters.ClearFilters();
                Explorer.HideFiltersPane();
            }
            _IsBusy = false;

            // The search starts only if Data Suspects is still the selected folder, with the
            // browser and navigator reset so paging restarts.
            if (Folders.SelNodeInfo.RefType == KeyRefType.DataSuspects)
            {
                Explorer.Browser.Reset();
                Menus.ResetSearchNavigator();
                ShowResults(true);
            }
        }

        /// <summary>
        /// Appends one record per suspect. Suspects whose status is Corrected or Seen are greyed,
        /// and the suspect is stored in Tag for the selection helpers.
        /// </summary>
        private void PopulateDataSuspects(DataSuspects suspects)
        {
            if (!Explorer.Shown)
            {
                return;
            }

            AxReportControl control = Explorer.Control;
            Users users = Security.Users;

            foreach (DataSuspect suspect in suspects)
            {
                ReportRecord record = control.Records.Add();
                record.AddItem(string.Empty).Icon = 2302;
                record.AddItem(suspect.Id);
                record.AddItem(suspect.Status.ToString());
                record.AddItem(Strings.Trim(suspect.Dataset));
                record.AddItem(Strings.Trim(suspect.Code));
                record.AddItem(Strings.Trim(suspect.Property));
                record.AddItem(Strings.Trim(suspect.Version));
                record.AddItem(suspect.FullUri);
                record.AddItem(Strings.Trim(suspect.Message));
                record.AddItem(Strings.Trim(suspect.TestName));
                // The observation index arrives as a string and is parsed into a date, so it is
                // shown in the same short format as the other times.
                record.AddItem(CoreGlobals.ParseDateTime(suspect.ObsIndexAsString), GlobalSettings.ShortDateTimeFormat);
                record.AddItem(Strings.Trim(Strings.Trim(users.GetFullName(suspect.AllocatedTo))));
                record.AddItem(suspect.TestTime.ToString(GlobalSettings.ShortDateTimeFormat));
                // The Action Message column shows one note. With a single action it is that
                // action's note. With several, the suspect's own Actions list is sorted in place
                // and the last entry's note is used; for example, three actions give the note at
                // index 2 after sorting. With no actions the cell is empty.
                if (suspect.Actions.Count > 0)
                {
                    if (suspect.Actions.Count == 1)
                    {
                        record.AddItem(suspect.Actions[0].Notes);
                    }
                    else
                    {
                        suspect.Actions.Sort();
                        record.AddItem(suspect.Actions[suspect.Actions.Count - 1].Notes);
                    }
                }
                else
                {
                    record.AddItem(string.Empty);
                }
                record.AddItem(suspect.QualityType.ToString());

                record.SetGrayed(suspect.Status == SuspectStatus.Corrected || suspect.Status == SuspectStatus.Seen);

                record.Tag = suspect;
            }

            Explorer.Browser.Populate();
            Explorer.CaptionBar.InfoText = Explorer.Browser.ResultsText;
        }

        /// <summary>
        /// Classifies the selected rows by the same Corrected or Seen test that greys them. Mixed
        /// greyed and active rows give Default, only active rows give True, and only greyed rows or
        /// an empty selection give False. For example, 2 open rows and 1 Seen row give Default.
        /// Each selected row's Tag must hold a DataSuspect.
        /// </summary>
        private TriState GetSelSuspectsState()
        {
            int nums = 0, grays = 0;
            ReportSelectedRows rows = Explorer.Control.SelectedRows;
            for (int i = 0; i < rows.Count; i++)
            {
                DataSuspect data = rows[i].Record.Tag as DataSuspect;
                if (data.Status == SuspectStatus.Corrected || data.Status == SuspectStatus.Seen)
                {
                    grays++;
                }
                else
                {
                    nums++;
                }
            }

            if (nums > 0 && grays > 0)
            {
                return TriState.Default;
            }
            else if (nums > 0 && grays == 0)
            {
                return TriState.True;
            }
            else
            {
                return TriState.False;
            }
        }

        /// <summary>
        /// Runs a search for the active view. Any running worker is cancelled first, then the
        /// browser is cleared and the busy flag raised. A new search fetches page 1 to learn the
        /// total size. A range is handed to the worker chain; otherwise one page is fetched here,
        /// reusing the page-1 result when there is one. _IsBusy is lowered on exit, even in range
        /// mode where the worker is still fetching.
        /// </summary>
        private void ShowResults(bool isNew)
        {
            if (_IsBusy || !Explorer.Shown)
            {
                return;
            }

            using (new WaitCursor())
            {
                IdeBrowser browser = Explorer.Browser;
                if (_Worker != null)
                {
                    CancelSearch();
                }
                browser.Clear();
                _Aborted = false;
                _IsBusy = true;
                _PageSize = browser.PageSize;

                QualityChecks qualityChecks = null;
                DataSuspects dataSuspects = null;

                if (isNew)
                {
                    switch (_ViewType)
                    {
                        case KeyRefType.QualityChecks:
                            browser.StartTimer();
                            // The paged search returns both the rows and TotalSize. With 100 per
                            // page and a total of 250, SetPageInfo gets (100, 250) and only the
                            // first 100 rows are kept for display.
                            var checks = API.SearchQualityChecks(new SearchCriteria<QualityCheckSearchCriteria>(_QualityCheckCriteria, 1, _PageSize));
                            browser.StopTimer();
                            browser.SetPageInfo(_PageSize, checks.TotalSize);
                            qualityChecks = checks.Result;
                            break;

                        case KeyRefType.DataSuspects:
                            browser.StartTimer();
                            var suspects = API.SearchDataSuspects(new SearchCriteria<DataSuspectCriteria>(_DataSuspectCriteria, 1, _PageSize));
                            browser.StopTimer();
                            browser.SetPageInfo(_PageSize, suspects.TotalSize);
                            dataSuspects = suspects.Result;
                            break;
                    }
                }
                // The navigator is refreshed after SetPageInfo, so its page count reflects a new
                // search before any rows appear.
                Menus.SetSearchNavigator(browser.Navigator);

                // _Page starts one below FromPage because ExecCriteriaRange increments it before
                // each run. For pages 2 to 4, _Page starts at 1; the worker fetches 2, 3 and 4;
                // the next test finds 5 beyond ToPage and calls CancelSearch.
                if (browser.IsRange)
                {
                    _Page = browser.FromPage - 1;
                    _ExecPage = 0;

                    _Worker = new BackgroundWorker();
                    _Worker.WorkerSupportsCancellation = true;
                    _Worker.DoWork += Worker_DoWork;
                    _Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                    browser.ResetTimer();
                    ExecCriteriaRange();
                }
                else
                {
                    switch (_ViewType)
                    {
                        case KeyRefType.QualityChecks:
                            // With isNew false nothing was fetched above, so the page chosen by
                            // the navigation commands is loaded here.
                            if (qualityChecks == null)
                            {
                                browser.StartTimer();
                                qualityChecks = API.SearchQualityChecks(_QualityCheckCriteria, browser.CurrentPage, _PageSize);
                                browser.StopTimer();
                            }
                            PopulateQualityChecks(qualityChecks);
                            break;

                        case KeyRefType.DataSuspects:
                            if (dataSuspects == null)
                            {
                                browser.StartTimer();
                                dataSuspects = API.SearchDataSuspects(_DataSuspectCriteria, browser.CurrentPage, _PageSize);
                                browser.StopTimer();
                            }
                            PopulateDataSuspects(dataSuspects);
                            break;
                    }
                }
                _IsBusy = false;
            }
        }

        /// <summary>
        /// Starts one worker run per page. The next run is started from RunWorkerCompleted, so
        /// pages are fetched strictly one after another and are populated on the thread that
        /// created the worker. The chain ends, through CancelSearch, on a pending cancellation, an
        /// abort, or the first page past ToPage.
        /// </summary>
        private void ExecCriteriaRange()
        {
            if (!_Worker.CancellationPending && !_Aborted && _Page + 1 <= Explorer.Browser.ToPage)
            {
                _Page++;
                _Worker.RunWorkerAsync();
            }
            else
            {
                CancelSearch();
            }
        }

        /// <summary>
        /// Runs on a background thread and reads the shared paging fields set on the UI thread.
        /// When it is cancelled, aborted, or in any other view, Result stays null, so the
        /// completion handler populates nothing. _ExecPage records the page after the fetch, but is
        /// not updated on the early return.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_Worker.CancellationPending || _Aborted)
            {
                return;
            }

            IdeBrowser browser = Explorer.Browser;
            switch (_ViewType)
            {
                case KeyRefType.QualityChecks:
                    browser.ResumeTimer();
                    e.Result = _Manager.API.SearchQualityChecks(_QualityCheckCriteria, _Page, _PageSize);
                    browser.StopTimer();
                    break;

                case KeyRefType.DataSuspects:
                    browser.ResumeTimer();
                    e.Result = _Manager.API.SearchDataSuspects(_DataSuspectCriteria, _Page, _PageSize);
                    browser.StopTimer();
                    break;
            }

            _ExecPage = _Page;
        }

        /// <summary>
        /// Picks the populate method by the runtime type of the result, not by _ViewType. An error
        /// is logged and ends the chain. A null result populates nothing, but still lets the chain
        /// continue when no cancellation or abort is pending.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && e.Result is QualityChecks)
            {
                PopulateQualityChecks((QualityChecks)e.Result);
            }
            else if (e.Error == null && e.Result is DataSuspects)
            {
                PopulateDataSuspects((DataSuspects)e.Result);
            }
            else if (e.Error != null)
            {
                Logger.Add(e.Error);
            }

            if (e.Error == null && !_Worker.CancellationPending && !_Aborted)
            {
                ExecCriteriaRange();
            }
            else
            {
                CancelSearch();
            }
        }

        /// <summary>
        /// Ends any search. If busy, it flags the abort and asks the worker to cancel, then unhooks
        /// and disposes the worker. If at least one ranged page finished, ToPage is trimmed to it:
        /// a range of 2 to 6 stopped after page 4 leaves ToPage at 4, while a completed range
        /// leaves it unchanged. The busy flag is always cleared.
        /// </summary>
        private void CancelSearch()
        {
            if (_IsBusy)
            {
                _Aborted = true;
                _Worker?.CancelAsync();
            }

            if (_Worker != null)
            {
                _Worker.DoWork -= Worker_DoWork;
                _Worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
                _Worker.Dispose();
                _Worker = null;
            }

            if (_ExecPage > 0 && Explorer.Shown)
            {
                IdeBrowser browser = Explorer.Browser;
                browser.StopTimer();
                if (_ExecPage < browser.ToPage)
                {
                    browser.ToPage = _ExecPage;
                }
                Menus.SetSearchNavigator(browser.Navigator);
                _ExecPage = 0;
            }

            _IsBusy = false;
        }

        /// <summary>
        /// Rebuilds the active view's criteria from the filter pane and runs a new search. The
        /// selection is cloned before anything else, because the advanced branch adds items to the
        /// passed list and removes items from it. Standard mode copies named values into fields and
        /// leaves an enum at Unspecified when its text is empty or not a valid name. Advanced mode
        /// turns range items into condition items.
        /// </summary>
        private void SetCriteria(PropertyItems items)
        {
            switch (_ViewType)
            {
                case KeyRefType.QualityChecks:
                    _SelQualityCheckFilters = items.Clone();
                    _QualityCheckCriteria.Reset();

                    if (Explorer.Filters.ViewMode == FiltersViewMode.Standard)
                    {
                        _QualityCheckCriteria.QualityName = items.GetValue("QualityName");
                        _QualityCheckCriteria.TestName = items.GetValue("TestName");
                        _QualityCheckCriteria.Dataset = items.GetValue("Dataset");
                        _QualityCheckCriteria.ModifiedBy = items.GetValue("ModifiedBy");
                        _QualityCheckCriteria.AllocatedTo = items.GetValue("AllocatedTo");

                        // Both enums are reset to Unspecified before parsing, so a missing or
                        // invalid value means any type or any status.
                        _QualityCheckCriteria.QualityType = QualityCheckType.Unspecified;
                        _QualityCheckCriteria.Status = QualityCheckStatus.Unspecified;

                        string output = items.GetValue("QualityType");
                        if (!string.IsNullOrEmpty(output))
                        {
                            try
                            {
                                _QualityCheckCriteria.QualityType = (QualityCheckType)Enum.Parse(typeof(QualityCheckType), output);
                            }
                            catch
                            {
                            }
                        }

                        output = items.GetValue("Status");
                        if (!string.IsNullOrEmpty(output))
                        {
                            try
                            {
                                _QualityCheckCriteria.Status = (QualityCheckStatus)Enum.Parse(typeof(QualityCheckStatus), output);
                            }
                            catch
                            {
                            }
                        }

                        if (items.Contains("IndexRange"))
                        {
                            // A preset with an empty Range sets no bounds. Otherwise it is read as
                            // a series range, and its FromDate and ToDate become the index bounds.
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("IndexRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                _QualityCheckCriteria.StartIndex = range.FromDate;
                                _QualityCheckCriteria.EndIndex = range.ToDate;
                            }
                        }

                        if (items.Contains("CheckRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("CheckRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                _QualityCheckCriteria.ModifiedFrom = range.FromDate;
                                _QualityCheckCriteria.ModifiedTo = range.ToDate;
                            }
                        }
                    }
                    else
                    {
                        // Advanced mode cannot use the range preset itself. Each range item is
                        // replaced by two DateTime items whose conditions are "AND >=" and "AND
                        // <=" followed by the bound, written in CoreGlobals.DefaultCulture. The
                        // range item is removed even when its preset is empty.
                        if (items.Contains("IndexRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("IndexRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                items.Add(new PropertyItem("StartIndex", BaseType.DateTime, "AND >= " + range.FromDate.ToString(CoreGlobals.DefaultCulture)));
                                items.Add(new PropertyItem("EndIndex", BaseType.DateTime, "AND <= " + range.ToDate.ToString(CoreGlobals.DefaultCulture)));
                            }
                            items.Remove("IndexRange");
                        }

                        if (items.Contains("CheckRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("CheckRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                items.Add(new PropertyItem("ModifiedFrom", BaseType.DateTime, "AND >= " + range.FromDate.ToString(CoreGlobals.DefaultCulture)));
                                items.Add(new PropertyItem("ModifiedTo", BaseType.DateTime, "AND <= " + range.ToDate.ToString(CoreGlobals.DefaultCulture)));
                            }
                            items.Remove("CheckRange");
                        }

                        // The rewritten list becomes the custom criteria. EvaluateQualityCriteria
                        // is applied to the QualityType and Status items so their names are turned
                        // into numbers.
                        _QualityCheckCriteria.Custom = true;
                        _QualityCheckCriteria.CustomCriteria = items;
                        _QualityCheckCriteria.EvaluateCustomCriteria(EvaluateQualityCriteria, new[] { "QualityType", "Status" });
                    }

                    ShowResults(true);
                    break;

                case KeyRefType.DataSuspects:
                    _SelDataSuspectFilters = items.Clone();
                    _DataSuspectCriteria.Reset();

                    if (Explorer.Filters.ViewMode == FiltersViewMode.Standard)
                    {
                        _DataSuspectCriteria.Dataset = items.GetValue("Dataset");
                        _DataSuspectCriteria.Code = items.GetValue("Code");
                        _DataSuspectCriteria.Version = items.GetValue("Version");
                        _DataSuspectCriteria.Property = items.GetValue("Property");
                        _DataSuspectCriteria.TestName = items.GetValue("TestName");
                        _DataSuspectCriteria.ModifiedBy = items.GetValue("AllocatedTo");

                        _DataSuspectCriteria.QualityType = QualityCheckType.Unspecified;
                        string output = items.GetValue("QualityType");
                        if (!string.IsNullOrEmpty(output))
                        {
                            try
                            {
                                _DataSuspectCriteria.QualityType = (QualityCheckType)Enum.Parse(typeof(QualityCheckType), output);
                            }
                            catch
                            {
                            }
                        }

                        if (items.Contains("Status"))
                        {
                            // A Status value that is not a SuspectStatus name falls back to Unspecified (any status).
                            try
                            {
                                _DataSuspectCriteria.Status = (SuspectStatus)Enum.Parse(typeof(SuspectStatus), items.GetValue("Status"));
                            }
                            catch
                            {
                                _DataSuspectCriteria.Status = SuspectStatus.Unspecified;
                            }
                        }
                        else
                        {
                            _DataSuspectCriteria.Status = SuspectStatus.Unspecified;
                        }

                        // The suspect view maps IndexRange to observation index bounds and
                        // CheckRange to modified bounds, in the same way as the quality-check
                        // branch.
                        if (items.Contains("IndexRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("IndexRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                _DataSuspectCriteria.ObsIndexFrom = range.FromDate;
                                _DataSuspectCriteria.ObsIndexTo = range.ToDate;
                            }
                        }

                        if (items.Contains("CheckRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("CheckRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                _DataSuspectCriteria.ModifiedFrom = range.FromDate;
                                _DataSuspectCriteria.ModifiedTo = range.ToDate;
                            }
                        }
                    }
                    else
                    {
                        // Same rewriting as for quality checks, but the index bounds are named
                        // ObsIndexFrom and ObsIndexTo to match the suspect criteria.
                        if (items.Contains("IndexRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("IndexRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                items.Add(new PropertyItem("ObsIndexFrom", BaseType.DateTime, "AND >= " + range.FromDate.ToString(CoreGlobals.DefaultCulture)));
                                items.Add(new PropertyItem("ObsIndexTo", BaseType.DateTime, "AND <= " + range.ToDate.ToString(CoreGlobals.DefaultCulture)));
                            }
                            items.Remove("IndexRange");
                        }

                        if (items.Contains("CheckRange"))
                        {
                            RangePreset preset = RangePreset.GetRangePreset(items.GetValue("CheckRange"));
                            if (!string.IsNullOrEmpty(preset.Range))
                            {
                                RangeUri range = new RangeUri(preset.Range, RangeKind.Series);
                                items.Add(new PropertyItem("ModifiedFrom", BaseType.DateTime, "AND >= " + range.FromDate.ToString(CoreGlobals.DefaultCulture)));
                                items.Add(new PropertyItem("ModifiedTo", BaseType.DateTime, "AND <= " + range.ToDate.ToString(CoreGlobals.DefaultCulture)));
                            }
                            items.Remove("CheckRange");
                        }

                        _DataSuspectCriteria.Custom = true;
                        _DataSuspectCriteria.CustomCriteria = items;
                    }

                    ShowResults(true);
                    break;
            }
        }

        /// <summary>
        /// Turns an enum name into its underlying integer as text for the two enum items. For
        /// example, "Success" for Status becomes the decimal value of QualityCheckStatus.Success.
        /// Enum.Parse also accepts numeric text, which passes through as the same number.
        /// Unparseable values, empty values and every other item are returned unchanged.
        /// </summary>
        private string EvaluateQualityCriteria(PropertyItem item, string condition, string value)
        {
            if (item.Name.Equals("QualityType") && !string.IsNullOrEmpty(value))
            {
                try
                {
                    return ((int)Enum.Parse(typeof(QualityCheckType), value)).ToString();
                }
                catch
                {
                }
            }
            else if (item.Name.Equals("Status") && !string.IsNullOrEmpty(value))
            {
                try
                {
                    return ((int)Enum.Parse(typeof(QualityCheckStatus), value)).ToString();
                }
                catch
                {
                }
            }

            return value;
        }

        /// <summary>
        /// Custom painting for the QualityChecks view only. Any cell left unhandled is drawn by the
        /// browser's default painter, including a status that matches none of the three cases.
        /// </summary>
        private void GdmPlugin_IdeBrowserDrawItem(object sender, IdeBrowserDrawItemEventArgs e)
        {
            if (_ViewType != KeyRefType.QualityChecks)
            {
                return;
            }

            // The icon is drawn 4 pixels right and 3 pixels down inside the status cell, taken
            // from the strip index that matches the status.
            if (e.ColumnIndex == 1)
            {
                QualityCheckStatus status = (QualityCheckStatus)e.Item.Value;
                switch (status)
                {
                    case QualityCheckStatus.Failed:
                        e.Graphics.DrawImage(_Statuses.Images[1], e.CellBounds.X + 4, e.CellBounds.Y + 3);
                        e.Handled = true;
                        break;

                    case QualityCheckStatus.Success:
                        e.Graphics.DrawImage(_Statuses.Images[0], e.CellBounds.X + 4, e.CellBounds.Y + 3);
                        e.Handled = true;
                        break;

                    case QualityCheckStatus.Waiting:
                        e.Graphics.DrawImage(_Statuses.Images[2], e.CellBounds.X + 4, e.CellBounds.Y + 3);
                        e.Handled = true;
                        break;
                }
            }
            else if (e.ColumnIndex == 7)
            {
                // Draws four 2-pixel bars spaced 3 pixels apart: open, new and all suspects, then
                // a full-width observation bar as the scale. Checks with no observations are
                // skipped, which also rules out a division by zero below.
                QualityCheck check = e.Record.Tag as QualityCheck;
                if (check == null || check.ObservationCount < 1)
                {
                    return;
                }

                // The drawing box is inset by 1 pixel and shrunk by 5. The "0" label goes at its
                // left edge and the observation count 50 pixels in from its right edge.
                Rectangle peg = e.CellBounds;
                peg.X++;
                peg.Y++;

                peg.Height -= 5;
                peg.Width -= 5;

                TextRenderer.DrawText(e.Graphics, "0", _GraphFont, new Point(peg.X, peg.Y + 2), Color.Empty);
                TextRenderer.DrawText(e.Graphics, check.ObservationCount.ToString(), _GraphFont, new Point(peg.Right - 50, peg.Y + 2), Color.Empty);

                // The bar area starts 11 pixels in and loses 62 pixels of width to make room for
                // both labels. For a 120-pixel cell that leaves 120 - 5 - 62 = 53 pixels.
                peg.X += 11;
                peg.Width -= 62;

                peg.Y += 2;
                peg.Height = 2;

                // Integer scaling rounds down, and any non-zero count is forced to at least 1
                // pixel. With a 53-pixel bar and 1000 observations, 7 open suspects give 371 /
                // 1000 = 0, so the width becomes 1. With 200 observations, 50 suspects give 13
                // pixels.
                int width = peg.Width * check.OpenSuspectCount / check.ObservationCount;
                if (check.OpenSuspectCount > 0 && width == 0)
                {
                    width = 1;
                }

                e.Graphics.DrawRectangle(_GraphPen, new Rectangle(peg.X - 1, peg.Y - 1, peg.Width + 1, peg.Height + 1));
                e.Graphics.FillRectangle(_GraphOpenSuspectBrush, peg.X, peg.Y, width, peg.Height);

                peg.Y += 3;

                width = peg.Width * check.NewSuspectCount / check.ObservationCount;
                if (check.NewSuspectCount > 0 && width == 0)
                {
                    width = 1;
                }

                e.Graphics.DrawRectangle(_GraphPen, new Rectangle(peg.X - 1, peg.Y - 1, peg.Width + 1, peg.Height + 1));
                e.Graphics.FillRectangle(_GraphNewSuspectBrush, peg.X, peg.Y, width, peg.Height);

                peg.Y += 3;

                width = peg.Width * check.SuspectCount / check.ObservationCount;
                if (check.SuspectCount > 0 && width == 0)
                {
                    width = 1;
                }

                e.Graphics.DrawRectangle(_GraphPen, new Rectangle(peg.X - 1, peg.Y - 1, peg.Width + 1, peg.Height + 1));
                e.Graphics.FillRectangle(_GraphSuspectBrush, peg.X, peg.Y, width, peg.Height);

                peg.Y += 3;

                e.Graphics.DrawRectangle(_GraphPen, new Rectangle(peg.X - 1, peg.Y - 1, peg.Width + 1, peg.Height + 1));
                e.Graphics.FillRectangle(_GraphObservationBrush, peg.X, peg.Y, peg.Width, peg.Height);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows an HTML tip built from the five count fields for the statistics and count columns.
        /// The pattern variable check is in scope only after the type test succeeds.
        /// </summary>
        private void GdmPlugin_IdeBrowserRequestToolTip(object sender, IdeBrowserToolTipEventArgs e)
        {
            if (_ViewType != KeyRefType.QualityChecks || !e.ColumnIndex.IsBetween(7, 12) || !(e.Record.Tag is QualityCheck check))
            {
                return;
            }

            e.ToolTipText = Transforms.Formatter.GetHtmlTip(check.SeriesCount, check.ObservationCount, check.SuspectCount, check.NewSuspectCount, check.OpenSuspectCount);
            e.Handled = true;
        }

        /// <summary>
        /// Answers messages from other plug-ins. The new and edit messages store an optional
        /// callback from LParam on the manager before showing the dialog. On OK they replace WParam
        /// with the manager's selected data quality, and set Handled so the sender can read it. The
        /// delete and update messages set Handled from the manager's boolean result.
        /// </summary>
        private void Plugin_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            switch ((GqmMsg)e.Msg)
            {
                case GqmMsg.NewSimulatedCheck:
                    if (e.LParam is DialogActionEventHandler)
                    {
                        Manager.Callback = (DialogActionEventHandler)e.LParam;
                    }

                    if (Manager.ShowAddQualityCheck((AutomaticDataQuality)e.WParam) == DialogResult.OK)
                    {
                        e.WParam = Manager.SelDataQuality;
                        e.Handled = true;
                    }
                    break;

                case GqmMsg.EditSimulatedCheck:
                    if (e.LParam is DialogActionEventHandler)
                    {
                        Manager.Callback = (DialogActionEventHandler)e.LParam;
                    }

                    if (Manager.ShowEditQualityCheck((AutomaticDataQuality)e.WParam, GqmMsg.EditSimulatedCheck) == DialogResult.OK)
                    {
                        e.WParam = Manager.SelDataQuality;
                        e.Handled = true;
                    }
                    break;

                case GqmMsg.DeleteChecks:
                    e.Handled = Manager.DeleteQualityChecks((IEnumerable<int>)e.WParam, QualityCheckType.Unspecified);
                    break;

                case GqmMsg.UpdateChecks:
                    AutomaticDataQualities output = e.WParam as AutomaticDataQualities;
                    // The manager receives the collection by reference and may replace the local
                    // variable. Handled carries back only its boolean result.
                    e.Handled = Manager.UpdateQualityChecks(ref output);
                    break;
            }
        }

        /// <summary>
        /// Only the two folder types this plug-in creates count as owned. This test decides tab
        /// visibility, command routing and whether saved filters are re-applied.
        /// </summary>
        protected override bool IsKeyOwned(KeyInfo key) => key.RefType == KeyRefType.QualityChecks || key.RefType == KeyRefType.DataSuspects;

        /// <summary>
        /// A context-menu entry on data model nodes that holds the manager until it is disposed.
        /// Only id 103008 does anything: after a policy test across every selected URI, it runs a
        /// completeness check. The access-denied error names the URI when exactly one was selected.
        /// Handled is set for any id.
        /// </summary>
        private sealed class ModelContextMenuAction : IdeContextMenuAction, IDisposable
        {
            private QualityManager _Manager;

            public void Dispose()
            {
                _Manager = null;
            }

            public ModelContextMenuAction(QualityManager manager, int id, KeyRefType refType, string text, bool multiple) : base(id, refType, text, multiple)
            {
                _Manager = manager;
            }

            public override void OnContextMenuAction(IdeContextMenuActionEventArgs e)
            {
                if (base.Id == 103008)
                {
                    if (_Manager.PolicyControl.CanExecute(e.Uris))
                    {
                        using (new WaitCursor())
                        {
                            _Manager.API.CheckDataCompleteness(e.Uris);
                        }
                    }
                    else if (e.Uris.Count == 1)
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, e.Uris[0]);
                    }
                    else
                    {
                        ErrorDialog.Show(GenericError.AccessDenied);
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Registers the command ids the browser needs, including the paging and report ids used
        /// elsewhere in this class. It adds the data model context action with multiple selection
        /// allowed, loads the status strip, and hooks the browser events. IdeInitiate shows the
        /// plug-in's tab.
        /// </summary>
        private void InitializeBrowser()
        {
            Logger.Add("Initializing " + Info.Name + " Browser...");
            AddActions(new[] { 1176, 759, 804, 961, 103001, 103005, 103006, 512, 954, 955, 959, 960, 956, 103004, 103007, 977, 1910, 103003, 103002 });

            Explorer.ContextMenuActions.Add(new ModelContextMenuAction(_Manager, 103008, KeyRefType.DataModel, "Run Completeness Check", true));

            _Statuses = GlobalResources.NewImageStrip(GqmGlobals.LoadResImage("Statuses"));

            IdeBrowserDoubleClick += Plugin_IdeBrowserDoubleClick;
            IdeBrowserRightClick += Plugin_IdeBrowserRightClick;
            IdeBrowserFiltersChanged += GdmPlugin_IdeBrowserFiltersChanged;
            IdeBrowserRequestToolTip += GdmPlugin_IdeBrowserRequestToolTip;
            IdeBrowserDrawItem += GdmPlugin_IdeBrowserDrawItem;
            IdeBrowserAbort += GdmPlugin_IdeBrowserAbort;
            IdeInitiate += Plugin_IdeInitiate;
        }

        /// <summary>
        /// Undoes InitializeBrowser. Open viewers are closed by repeatedly taking the first key.
        /// Remove follows Close and is harmless if closing already dropped the entry. Any exception
        /// here is swallowed so shutdown can go on.
        /// </summary>
        private void UninitializeBrowser()
        {
            Logger.Add("Uninitializing " + Info.Name + " Browser...");
            Explorer.ContextMenuActions.Remove(103008);

            IdeInitiate -= Plugin_IdeInitiate;
            IdeBrowserDrawItem -= GdmPlugin_IdeBrowserDrawItem;
            IdeBrowserRequestToolTip -= GdmPlugin_IdeBrowserRequestToolTip;
            IdeBrowserFiltersChanged -= GdmPlugin_IdeBrowserFiltersChanged;
            IdeBrowserRightClick -= Plugin_IdeBrowserRightClick;
            IdeBrowserDoubleClick -= Plugin_IdeBrowserDoubleClick;
            IdeBrowserAbort -= GdmPlugin_IdeBrowserAbort;
            try
            {
                while (_Viewers.Count > 0)
                {
                    int key = _Viewers.Keys[0];
                    _Viewers[key].Close();
                    _Viewers.Remove(key);
                }
            }
            catch
            {
            }
        }

        private void Plugin_IdeInitiate(object sender, EventArgs e)
        {
            Menus.ShowTab(1175, typeof(GdmPlugin));
        }

        /// <summary>
        /// Registers icons and captions for the 103001 to 103007 actions and the completeness
        /// action. It then builds either a ribbon tab or a single tools-menu entry. The execute,
        /// update and message handlers are attached only after every action exists.
        /// </summary>
        private void InitializeMenus()
        {
            Logger.Add("Initializing " + Info.Name + " Menus...");

            ResourceManager.MenuIcons.AddIcon(GqmGlobals.LoadResIcon("QualityCompletenessCheck"), 103008);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1798), 103001);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1807), 103002);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1806), 103003);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1802), 103004);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1799), 103005);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1800), 103006);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1797), 103007);

            Menus.AddAction(1175, "&Quality Manager", null, null, IdeCmdActionState.Menu | IdeCmdActionState.Toolbar);

            Menus.AddAction(1176, "&Quality Checks", string.Empty, GqmGlobals.LoadResMenuString(1176), IdeCmdActionState.AllUi);
            Menus.AddAction(103001, "&Approve", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1798), IdeCmdActionState.AllUi);
            Menus.AddAction(103002, "&Reject", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1807), IdeCmdActionState.AllUi);
            Menus.AddAction(103003, "&Mark as Valid", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1806), IdeCmdActionState.AllUi);
            Menus.AddAction(103004, "Mark as &Non-Issue", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1802), IdeCmdActionState.AllUi);
            Menus.AddAction(103005, "&Reassign", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1799), IdeCmdActionState.AllUi);
            Menus.AddAction(103006, "&Chase Supplier", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1800), IdeCmdActionState.AllUi);
            Menus.AddAction(103007, "Auto-&Fill", string.Empty, GqmGlobals.LoadResMenuString("Viewer", 1797), IdeCmdActionState.AllUi);

            if (Menus.RibbonUI)
            {
                RibbonTab tabDataQuality = Menus.RibbonBar.InsertTabEx(302, 1175, "DataQuality", RibbonTabOption.None);
                tabDataQuality.Color = XTPRibbonTabContextColor.xtpRibbonTabContextColorPurple;
                tabDataQuality.ContextCaption = "Quality Checks";

                tabDataQuality.AddGroup("Manage", 1175, RibbonGroupOption.None).AddEx(XTPControlType.xtpControlButton, 1175);

                RibbonGroup group = tabDataQuality.AddGroup("Quality Checks", 103001, RibbonGroupOption.None);
                group.AddEx(XTPControlType.xtpControlButton, 103001);
                group.AddEx(XTPControlType.xtpControlButton, 103002);
                group.AddEx(XTPControlType.xtpControlButton, 103003, CommandBarControlOption.BeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 103004);
                group.AddEx(XTPControlType.xtpControlButton, 103005, CommandBarControlOption.BeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 103006);
                group.AddEx(XTPControlType.xtpControlButton, 103007, CommandBarControlOption.BeginGroup);

                tabDataQuality.AddGroup("View", 1176, RibbonGroupOption.None).AddEx(XTPControlType.xtpControlButton, 1176);
                tabDataQuality.AddGroup("Data", 804, RibbonGroupOption.None).AddEx(XTPControlType.xtpControlButton, 804);

                // The Results group is built only when the MenuNavigationBar setting is off. Its
                // edit and label controls are added to SynchronizedControls, and UninitializeMenus
                // removes them by the same ids.
                if (!SettingsManager.GetValueAsBoolean("MenuNavigationBar"))
                {
                    RibbonGroup groupResults = tabDataQuality.AddGroup("Results", 313, RibbonGroupOption.None);
                    CommandBarControl control = groupResults.AddEx(XTPControlType.xtpControlEdit, 961);
                    Menus.SynchronizedControls.Add(control);

                    CommandBarEdit edit = control.AsType<CommandBarEdit>();
                    edit.EditIconId = 1780;
                    edit.EditHint = "Type expression to filter results";
                    edit.Width = 278;

                    groupResults.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.BeginGroup);
                    groupResults.AddEx(XTPControlType.xtpControlButton, 955);

                    control = groupResults.AddEx(XTPControlType.xtpControlEdit, 956);
                    Menus.SynchronizedControls.Add(control);

                    edit = control.AsType<CommandBarEdit>();
                    edit.EditStyle = XTPCommandBarEditStyle.xtpComboNumber;
                    edit.Width = 75;
                    edit.Text = "0";

                    control = groupResults.AddEx(XTPControlType.xtpControlLabel, 958, " of 0");
                    Menus.SynchronizedControls.Add(control);
                    control.Width = 65;

                    groupResults.AddEx(XTPControlType.xtpControlButton, 959);
                    groupResults.AddEx(XTPControlType.xtpControlButton, 960);
                    groupResults.AddEx(XTPControlType.xtpControlButton, 977);
                    groupResults.AddEx(XTPControlType.xtpControlButton, 953);
                }

                RibbonGroup groupReports = tabDataQuality.AddGroup("Reports", 1910, RibbonGroupOption.None);
                groupReports.AddEx(XTPControlType.xtpControlButton, 1910, "View Process Log", CommandBarControlOption.BeginGroup);
                groupReports.AddEx(XTPControlType.xtpControlButton, 512, "Process Log Report");

                // The new button starts a separator group only when id 1160 is absent from the
                // manage group.
                if (Menus.ToolsManageGroup.Find(1160) == null)
                {
                    Menus.ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1175, CommandBarControlOption.BeginGroup);
                }
                else
                {
                    Menus.ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1175);
                }
            }
            else
            {
                Menus.ToolsMenu.Controls.InsertAfter(XTPControlType.xtpControlButton, 1175, 1201, CommandBarControlOption.Icon);
            }
            AddActions(new[] { 1175 });

            IdeMessage += Plugin_IdeMessage;
            IdeCmdExecute += Plugin_IdeCmdExecute;
            IdeCmdUpdate += Plugin_IdeCmdUpdate;
        }

        /// <summary>
        /// Detaches the handlers first, so no command reaches a half-removed menu. The group lookup
        /// tolerates a missing tab through the null-conditional operator. Any failure is logged
        /// rather than thrown.
        /// </summary>
        private void UninitializeMenus()
        {
            try
            {
                Logger.Add("Uninitializing " + Info.Name + " Menus...");

                IdeCmdUpdate -= Plugin_IdeCmdUpdate;
                IdeCmdExecute -= Plugin_IdeCmdExecute;
                IdeMessage -= Plugin_IdeMessage;

                if (Menus.RibbonUI)
                {
                    RibbonGroup groupResults = Menus.RibbonBar.FindTab(1175)?.FindGroup(313);
                    if (groupResults != null)
                    {
                        Menus.SynchronizedControls.Remove(groupResults.Find(961));
                        Menus.SynchronizedControls.Remove(groupResults.Find(956));
                        Menus.SynchronizedControls.Remove(groupResults.Find(958));
                    }

                    Menus.RibbonBar.RemoveTabEx(1175);
                    Menus.ToolsManageGroup.Remove(1175);
                }
                else
                {
                    Menus.ToolsMenu.Controls.Remove(1175);
                }

                ResourceManager.MenuIcons.RemoveIcon(103001);
                ResourceManager.MenuIcons.RemoveIcon(103002);
                ResourceManager.MenuIcons.RemoveIcon(103003);
                ResourceManager.MenuIcons.RemoveIcon(103004);
                ResourceManager.MenuIcons.RemoveIcon(103005);
                ResourceManager.MenuIcons.RemoveIcon(103006);
                ResourceManager.MenuIcons.RemoveIcon(103007);
                ResourceManager.MenuIcons.RemoveIcon(103008);
            }
            catch (Exception ex)
            {
                Logger.Add(ex);
            }
        }

        /// <summary>
        /// The Quality Checks node is always added, but Data Suspects only under V443. Each node's
        /// Tag holds the same description shown in tooltips. The plugins node is expanded only when
        /// the work node is collapsed.
        /// </summary>
        private void InitializeFolders()
        {
            Logger.Add("Initializing " + Info.Name + " Folders...");

            Folders.PluginsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.QualityChecks), "Quality Checks", "1175", "1175").Tag = "Contains results of recent quality checks";
            if (_Manager.V443)
            {
                Folders.PluginsNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataSuspects), "Data Suspects", "2303", "2303").Tag = "Contains data suspects for recent quality checks";
            }
            if (!Folders.WorkNode.IsExpanded)
            {
                Folders.PluginsNode.Expand();
            }

            IdeFolderAfterSelect += Plugin_IdeFolderAfterSelect;
            IdeFolderToolTip += Plugin_IdeFolderToolTip;
        }

        /// <summary>
        /// Removes the nodes under the same V443 test used to add them. Errors are swallowed so the
        /// rest of shutdown runs.
        /// </summary>
        private void UninitializeFolders()
        {
            try
            {
                Logger.Add("Uninitializing " + Info.Name + " Folders...");

                IdeFolderToolTip -= Plugin_IdeFolderToolTip;
                IdeFolderAfterSelect -= Plugin_IdeFolderAfterSelect;

                if (_Manager.V443)
                {
                    Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey(KeyRefType.DataSuspects));
                }
                Folders.PluginsNode.Nodes.RemoveByKey(KeyInfo.GetKey(KeyRefType.QualityChecks));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The manager is created before the Initialize calls, because InitializeFolders reads its
        /// V443 flag. Settings are attached last.
        /// </summary>
        protected override void OnStartup()
        {
            Logger.Add("Starting up " + Info.Name + "...");

            _Manager = new QualityManager(IdeApp) { Plugin = this };

            InitializeMenus();
            InitializeFolders();
            InitializeBrowser();

            SettingsManager.Attach(GqmGlobals.LoadResData("QualityManagerSettings"));
        }

        /// <summary>
        /// Tears down in the reverse order of OnStartup, and disposes the manager only after every
        /// handler that could reach it is unhooked. Any exception is logged, and it leaves _Manager
        /// set if the failure happens before disposal.
        /// </summary>
        protected override void OnShutdown(int reason)
        {
            try
            {
                Logger.Add("Shutting down " + Info.Name + "...");

                UninitializeBrowser();
                UninitializeFolders();
                UninitializeMenus();
                SettingsManager.Detach("Settings.QualityManager");

                _Manager.Dispose();
                _Manager = null;
            }
            catch (Exception ex)
            {
                Logger.Add(ex);
            }
        }
    }
}
