/*
 * Decides, for each IDE command-update request, whether one of the explorer form's commands is
 * enabled, checked or relabelled, and marks the event handled when the form supplies the answer.
 * Plug-ins are asked first through a CmdUpdate message, and a handled reply ends the work.
 * Otherwise a switch on the command id reads shared form state: the selected node's RefType and
 * Id, the browser's row counts and modes, the current and allowed view modes, the search settings
 * and the active docking pane. Commands the switch leaves unhandled, and for which the form has no
 * action, fall through to a check of the flags stored in the plug-in action's tag.
 */
using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using SearchOption = ObteTo.Gdm.Extensibility.SearchOption;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmExplorer : Extensibility.IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        /// <summary>
        /// Handles the IdeCmdUpdate event. It never runs a command. It only writes to e: Enabled,
        /// Checked and Handled, and for the view-selector commands the action's id and texts
        /// through Menus.UpdateAction. Many cases set Handled in every path, but several set it
        /// only when an active tab and an active pane exist. Those leave the event unhandled
        /// otherwise, so it reaches the plug-in check after the switch. When adding a case, decide
        /// whether an unhandled result should reach that check.
        /// </summary>
        private void frmExplorer_IdeCmdUpdate(object sender, ObteTo.Gdm.Extensibility.IdeCmdUpdateEventArgs e)
        {
            // The selection is read once. The same snapshot of RefType and Id feeds the plug-in
            // message and every case below, so all rules in one call judge the same node even if
            // the selection changes while they run.
            KeyInfo selNodeInfo = Folders.SelNodeInfo;
            // Plug-ins are consulted only while this form's tab is active and IsKeyOwned reports
            // that the selected key is not owned. If either test fails, the native rules below
            // decide alone and the plug-ins get no message here.
            if (IsActiveTab() && !IsKeyOwned(selNodeInfo))
            {
                // The message carries the event object e itself, together with the selected key.
                // That lets a plug-in answer by setting Handled on e, which the next test reads.
                _Plugins.SendIdeMessage(sender, new ObteTo.Gdm.Extensibility.IdeMsgEventArgs(Extensibility.IdeMsg.CmdUpdate, e), selNodeInfo);
                // A handled reply returns at once. It skips both the native switch and the tag
                // check after it, so a plug-in can override any built-in rule for the keys it is
                // sent.
                if (e.Handled)
                {
                    return;
                }
            }
            // The id is copied once. The chart group near the end compares this copy to pick
            // Preview, Print and the special id inside one shared case.
            int cmdId = e.CmdId;
            // searchMode and refType are scratch variables shared by many cases. Each case assigns
            // them before reading, so nothing carries over from one case to the next.
            SearchOption searchMode;
            KeyRefType refType;
            switch (cmdId)
            {
                // ShowAll needs the browser to be idle, to have pages, and not to be showing
                // everything already. For example, with IsBusy false, HasPages true and IsAll
                // true, the command is disabled because there is nothing more to show.
                case CmdIds.ShowAll:
                    e.Enabled = !_IdeBrowser.IsBusy && _IdeBrowser.HasPages && !_IdeBrowser.IsAll;
                    e.Handled = true;
                    break;
                // FetchPtr and LabelPtr use the ShowAll rule without the IsAll test. They stay
                // enabled after everything is shown, as long as the browser is idle and has pages.
                case CmdIds.FetchPtr:
                case CmdIds.LabelPtr:
                    e.Enabled = !_IdeBrowser.IsBusy && _IdeBrowser.HasPages;
                    e.Handled = true;
                    break;
                // The paging pairs mirror each other. Range mode disables all four. Otherwise
                // First and Previous depend on IsFirst, and Next and Last depend on IsLast. For
                // example, on page one of three, First and Previous are off and Next and Last are
                // on. Unlike ShowAll, these do not check IsBusy.
                case CmdIds.FirstPtr:
                case CmdIds.PreviousPtr:
                    e.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsFirst;
                    e.Handled = true;
                    break;
                case CmdIds.NextPtr:
                case CmdIds.LastPtr:
                    e.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsLast;
                    e.Handled = true;
                    break;
                // Report, Dismiss, AuditReport and NewModel read the browser's own ViewMode, while
                // most other cases read the form's _ViewMode. Keep the two sources apart when
                // editing. Report is enabled only in the Aggregated or Formatted browser modes.
                case CmdIds.Report:
                    e.Enabled = _IdeBrowser.ViewMode.EqualsAny(Extensibility.IdeViewMode.Aggregated, Extensibility.IdeViewMode.Formatted);
                    e.Handled = true;
                    break;
                // Dismiss needs the Formatted browser mode and at least one selected row. It calls
                // the GetSelRowsSize method, whereas the other cases read the SelRowsSize
                // property.
                case CmdIds.Dismiss:
                    e.Enabled = _IdeBrowser.ViewMode == Extensibility.IdeViewMode.Formatted && _IdeBrowser.GetSelRowsSize() > 0;
                    e.Handled = true;
                    break;
                // InvertSelected tests Size, the total row count, not the selection. It is enabled
                // with no rows selected as long as the browser holds at least one row, and
                // disabled on an empty result.
                case CmdIds.InvertSelected:
                    e.Enabled = _IdeBrowser.Size > 0;
                    e.Handled = true;
                    break;
                // Find depends on the search mode. In the Advanced and SearchByModels modes it
                // follows the search bar's criteria check, so invalid criteria disable it. Simple
                // mode, and any other value, leaves Find always enabled.
                case CmdIds.Find:
                    searchMode = _SearchInfo.SearchMode;
                    if (searchMode == SearchOption.Advanced || searchMode == SearchOption.SearchByModels)
                    {
                        e.Enabled = SearchBar.Options.IsCriteriaValid;
                    }
                    else
                    {
                        e.Enabled = true;
                    }
                    e.Handled = true;
                    break;
                // ClearSearch is enabled only when the selected node is a Function or FunctionSig
                // and the browser holds rows. Every other node type disables it, whatever the
                // browser shows.
                case CmdIds.ClearSearch:
                    refType = selNodeInfo.RefType;
                    if (refType == KeyRefType.Function || refType == KeyRefType.FunctionSig)
                    {
                        e.Enabled = _IdeBrowser.Size > 0;
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;
                // SearchExpression is available only in Simple mode. Switching to Advanced or
                // SearchByModels disables it on the next update.
                case CmdIds.SearchExpression:
                    e.Enabled = _SearchInfo.SearchMode == SearchOption.Simple;
                    e.Handled = true;
                    break;
                // SimpleSearch, SearchCriteria and CustomSearch act as one group of mode choices.
                // Each is always enabled and is checked only when SearchMode holds its value.
                // Because SearchMode holds one value, at most one of the three is checked at a
                // time.
                case CmdIds.SimpleSearch:
                    e.Enabled = true;
                    e.Checked = _SearchInfo.SearchMode == SearchOption.Simple;
                    e.Handled = true;
                    break;
                case CmdIds.SearchCriteria:
                    e.Enabled = true;
                    e.Checked = _SearchInfo.SearchMode == SearchOption.Advanced;
                    e.Handled = true;
                    break;
                case CmdIds.CustomSearch:
                    e.Enabled = true;
                    e.Checked = _SearchInfo.SearchMode == SearchOption.SearchByModels;
                    e.Handled = true;
                    break;
                // StrictMatch is always enabled. Checked is not assigned here, so its checked
                // state comes from whatever set it before this handler ran.
                case CmdIds.StrictMatch:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                // Save follows the model manager's Changed flag. It is enabled only while there
                // are unsaved changes, and turns off again once Changed reads false.
                case CmdIds.Save:
                    e.Enabled = _ModelMngr.Changed;
                    e.Handled = true;
                    break;
                // FilterResults is enabled unconditionally, with no view, pane or selection test.
                case CmdIds.FilterResults:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                // Undo and Redo answer only when this tab is active and a pane is active.
                // Otherwise the event stays unhandled and goes on to the tag check. In the browser
                // pane, only property-value nodes with selected rows allow them. Any other pane
                // enables them outright.
                case CmdIds.Undo:
                case CmdIds.Redo:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            refType = selNodeInfo.RefType;
                            if (refType == KeyRefType.PropertyValue || refType == KeyRefType.PropertyValueHistory)
                            {
                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            }
                            else
                            {
                                e.Enabled = false;
                            }
                        }
                        else
                        {
                            e.Enabled = true;
                        }
                        // Focus inside the filters view overrides the browser rule. For example,
                        // with the browser pane active on a Folder node the rule gives false, but
                        // if FiltersView1 contains focus the command is still enabled. The same
                        // override ends Cut, Copy, Paste and SelectAll.
                        e.Enabled = (e.Enabled || FiltersView1.ContainsFocus);
                        e.Handled = true;
                    }
                    break;
                // Cut uses the same active-tab and active-pane gate as Undo. Folder, Portfolio and
                // Tag nodes follow one rule per view. The tree view needs Id > 0 and ignores the
                // selection. The tabbed view ignores Id and needs selected rows. For example, a
                // Folder with Id 0 and three selected rows is enabled only in the tabbed view.
                case CmdIds.Cut:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            refType = selNodeInfo.RefType;
                            switch (refType)
                            {
                                case KeyRefType.Folder:
                                case KeyRefType.Portfolio:
                                case KeyRefType.Tag:
                                    e.Enabled = (((selNodeInfo.Id > 0) && _ViewMode == Extensibility.IdeViewMode.NodeTree) || (_ViewMode == Extensibility.IdeViewMode.Tabbed && _IdeBrowser.SelRowsSize > 0));
                                    break;
                                // Property values are cut only when rows are selected. Every node
                                // type not listed disables Cut in the browser pane, although focus
                                // in the filters view can still enable it below.
                                case KeyRefType.PropertyValue:
                                case KeyRefType.PropertyValueHistory:
                                    e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                    break;
                                default:
                                    e.Enabled = false;
                                    break;
                            }
                        }
                        else
                        {
                            e.Enabled = true;
                        }
                        e.Enabled = (e.Enabled || FiltersView1.ContainsFocus);
                        e.Handled = true;
                    }
                    break;
                // Paste in the browser pane checks the clipboard contents rather than only the
                // selection, except for property values, which need selected rows. In the tree and
                // tabbed views the node type decides the check, the selection view uses the
                // filtered check, and every other view uses the unfiltered one.
                case CmdIds.Paste:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            switch (_ViewMode)
                            {
                                case Extensibility.IdeViewMode.NodeTree:
                                case Extensibility.IdeViewMode.Tabbed:
                                    {
                                        refType = selNodeInfo.RefType;
                                        switch (refType)
                                        {
                                            case KeyRefType.ModelSet:
                                                // A model set uses the ContainsUris overload that
                                                // takes IsModelOrAliasUri as its argument. The
                                                // default branches below call the overload with no
                                                // argument.
                                                e.Enabled = ClipboardManager.ContainsUris(ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri);
                                                break;
                                            case KeyRefType.Folder:
                                            case KeyRefType.Portfolio:
                                            case KeyRefType.Tag:
                                                // Folder, Portfolio and Tag nodes add an Id > 0 test
                                                // before the clipboard check. For example, a Tag
                                                // with Id 0 disables Paste whatever the clipboard
                                                // holds.
                                                e.Enabled = (selNodeInfo.Id > 0 && ClipboardManager.ContainsUris(ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri));
                                                break;
                                            case KeyRefType.PropertyValue:
                                            case KeyRefType.PropertyValueHistory:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            default:
                                                e.Enabled = ClipboardManager.ContainsUris();
                                                break;
                                        }
                                    }
                                    break;
                                case Extensibility.IdeViewMode.Selection:
                                    e.Enabled = ClipboardManager.ContainsUris(ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri);
                                    break;
                                default:
                                    e.Enabled = ClipboardManager.ContainsUris();
                                    break;
                            }
                        }
                        else
                        {
                            e.Enabled = true;
                        }
                        e.Enabled = (e.Enabled || FiltersView1.ContainsFocus);
                        e.Handled = true;
                    }
                    break;
                // Copy uses the same active-tab and active-pane gate. In the tree and tabbed views
                // every listed node type except Tag needs only at least one selected row. The
                // types are grouped by kind but share that one rule, and any unlisted type
                // disables Copy.
                case CmdIds.Copy:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            switch (_ViewMode)
                            {
                                case Extensibility.IdeViewMode.NodeTree:
                                case Extensibility.IdeViewMode.Tabbed:
                                    {
                                        refType = selNodeInfo.RefType;
                                        switch (refType)
                                        {
                                            case KeyRefType.Folder:
                                            case KeyRefType.Portfolio:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.Tag:
                                                // Tags add an Id test that excludes exactly -1 and
                                                // 0. For example, Id -2 with one selected row
                                                // enables Copy, while Id 0 or -1 disables it.
                                                // Folders and portfolios in the same view have no Id
                                                // test.
                                                e.Enabled = ((selNodeInfo.Id < -1 || selNodeInfo.Id > 0) && _IdeBrowser.SelRowsSize > 0);
                                                break;
                                            case KeyRefType.Query:
                                            case KeyRefType.Report:
                                            case KeyRefType.Dashboard:
                                            case KeyRefType.Template:
                                            case KeyRefType.Script:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.Job:
                                            case KeyRefType.Schedule:
                                            case KeyRefType.Task:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.Model:
                                            case KeyRefType.ModelSet:
                                            case KeyRefType.Property:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.CalcVersion:
                                            case KeyRefType.CalcProperty:
                                            case KeyRefType.CalcValue:
                                            case KeyRefType.CalcAttribute:
                                            case KeyRefType.CalcOnDate:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.DerivedVersion:
                                            case KeyRefType.DerivedProperty:
                                            case KeyRefType.DerivedValue:
                                            case KeyRefType.DerivedAttribute:
                                            case KeyRefType.DerivedOnDate:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.ForeignVersion:
                                            case KeyRefType.ForeignProperty:
                                            case KeyRefType.ForeignValue:
                                            case KeyRefType.ForeignAttribute:
                                            case KeyRefType.ForeignOnDate:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.StdVersion:
                                            case KeyRefType.StdProperty:
                                            case KeyRefType.StdValue:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.Function:
                                            case KeyRefType.FunctionSig:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.TransformGroup:
                                            case KeyRefType.Transform:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.UserGroup:
                                            case KeyRefType.User:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.Workspace:
                                            case KeyRefType.WorkspaceItem:
                                            case KeyRefType.ReportDefinition:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            case KeyRefType.PropertyValue:
                                            case KeyRefType.PropertyValueHistory:
                                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                                break;
                                            default:
                                                e.Enabled = false;
                                                break;
                                        }
                                    }
                                    break;
                                // In the selection view any selected row enables Copy. Every view
                                // other than tree, tabbed and selection disables it, before the
                                // filters-view override.
                                case Extensibility.IdeViewMode.Selection:
                                    e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                    break;
                                default:
                                    e.Enabled = false;
                                    break;
                            }
                        }
                        else
                        {
                            e.Enabled = true;
                        }
                        e.Enabled = (e.Enabled || FiltersView1.ContainsFocus);
                        e.Handled = true;
                    }
                    break;
                // The GoTo family needs exactly one selected row, with no tab, pane, view or
                // node-type test. For example, two selected rows disable every GoTo command.
                case CmdIds.GoTo:
                case CmdIds.GoToTemplateView:
                case CmdIds.GoToTemplate:
                case CmdIds.GoToDataSupplier:
                case CmdIds.GoToDataPackage:
                case CmdIds.GoToCategory:
                    e.Enabled = _IdeBrowser.SelRowsSize == 1;
                    e.Handled = true;
                    break;
                case CmdIds.ViewCalendar:
                    // ViewCalendar and Relationships share their rules. The tree view allows many node
                    // types, the tabbed view allows only folders, portfolios and tags with Id > 0,
                    // and the selection view needs one row. Without an active tab and pane, the
                    // event stays unhandled.
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        switch (_ViewMode)
                        {
                            case Extensibility.IdeViewMode.NodeTree:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        // In the tree view, Workspace nodes join Folder, Portfolio
                                        // and Tag under the Id > 0 test. Every other listed type
                                        // needs only one selected row. For example, a Folder with
                                        // Id 0 stays disabled even with one row selected.
                                        case KeyRefType.Workspace:
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize == 1);
                                            break;
                                        case KeyRefType.Query:
                                        case KeyRefType.Report:
                                        case KeyRefType.Dashboard:
                                        case KeyRefType.Template:
                                        case KeyRefType.Script:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Job:
                                        case KeyRefType.Schedule:
                                        case KeyRefType.Task:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Model:
                                        case KeyRefType.ModelSet:
                                        case KeyRefType.Property:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.CalcVersion:
                                        case KeyRefType.CalcProperty:
                                        case KeyRefType.CalcValue:
                                        case KeyRefType.CalcAttribute:
                                        case KeyRefType.CalcOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.DerivedVersion:
                                        case KeyRefType.DerivedProperty:
                                        case KeyRefType.DerivedValue:
                                        case KeyRefType.DerivedAttribute:
                                        case KeyRefType.DerivedOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.ForeignVersion:
                                        case KeyRefType.ForeignProperty:
                                        case KeyRefType.ForeignValue:
                                        case KeyRefType.ForeignAttribute:
                                        case KeyRefType.ForeignOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.StdVersion:
                                        case KeyRefType.StdProperty:
                                        case KeyRefType.StdValue:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Function:
                                        case KeyRefType.FunctionSig:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            case Extensibility.IdeViewMode.Tabbed:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize == 1);
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            case Extensibility.IdeViewMode.Selection:
                                e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                    }
                    break;
                // Relationships uses the same gate and the same tabbed and selection rules as
                // ViewCalendar. Its tree-view list is shorter: ModelSet without Model or Property,
                // no Calc, Derived, Foreign or Std types, and in addition UserGroup and User.
                // Those missing types fall to the default and disable the command.
                case CmdIds.Relationships:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        switch (_ViewMode)
                        {
                            case Extensibility.IdeViewMode.NodeTree:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        case KeyRefType.Workspace:
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize == 1);
                                            break;
                                        case KeyRefType.Query:
                                        case KeyRefType.Report:
                                        case KeyRefType.Dashboard:
                                        case KeyRefType.Template:
                                        case KeyRefType.Script:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Job:
                                        case KeyRefType.Schedule:
                                        case KeyRefType.Task:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.ModelSet:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.UserGroup:
                                        case KeyRefType.User:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Function:
                                        case KeyRefType.FunctionSig:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            case Extensibility.IdeViewMode.Tabbed:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize == 1);
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            case Extensibility.IdeViewMode.Selection:
                                e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                    }
                    break;
                // CloneModel has no active-tab or pane gate and is handled in every case. Only the
                // tree and tabbed views can enable it. There, the node type chooses between
                // CanEdit alone and CanEdit with Id > 0.
                case CmdIds.CloneModel:
                    switch (_ViewMode)
                    {
                        case Extensibility.IdeViewMode.NodeTree:
                        case Extensibility.IdeViewMode.Tabbed:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.ModelSet:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Workspace:
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        // Folder-like nodes, and Workspace here too, need Id > 0
                                        // besides edit rights. For example, a Portfolio with Id 0
                                        // disables cloning even when CanEdit is true.
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.CanEdit());
                                        break;
                                    case KeyRefType.Query:
                                    case KeyRefType.Report:
                                    case KeyRefType.Dashboard:
                                    case KeyRefType.Template:
                                    case KeyRefType.Script:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Job:
                                    case KeyRefType.Schedule:
                                    case KeyRefType.Task:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Function:
                                    case KeyRefType.FunctionSig:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // OpenSavedItem needs all three conditions at once: the tree view, an Aggregation
                // node and edit rights. A false in any one of them disables it.
                case CmdIds.OpenSavedItem:
                    e.Enabled = (_ViewMode == Extensibility.IdeViewMode.NodeTree && selNodeInfo.RefType == KeyRefType.Aggregation && _IdeBrowser.CanEdit());
                    e.Handled = true;
                    break;
                // OpenEdit is always handled. In the tree view most listed node types depend only
                // on CanEdit, while folder-like nodes also need Id > 0. The tabbed view accepts
                // only folder-like nodes, and the selection view needs selected rows instead of
                // edit rights. The grid views depend only on CanEdit.
                case CmdIds.OpenEdit:
                    switch (_ViewMode)
                    {
                        case Extensibility.IdeViewMode.NodeTree:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.DerivedOnDate:
                                    case KeyRefType.Model:
                                    case KeyRefType.ModelSet:
                                    case KeyRefType.Property:
                                    case KeyRefType.CalcOnDate:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Workspace:
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.CanEdit());
                                        break;
                                    case KeyRefType.Query:
                                    case KeyRefType.Report:
                                    case KeyRefType.Dashboard:
                                    case KeyRefType.Function:
                                    case KeyRefType.FunctionSig:
                                    case KeyRefType.Template:
                                    case KeyRefType.Script:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Job:
                                    case KeyRefType.Schedule:
                                    case KeyRefType.Task:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.PropertyValue:
                                        // A single property value is editable only when editing is
                                        // allowed and the selected item is a ModelPropertyValue
                                        // whose Type is not static. If GetSelItem returns null,
                                        // for example with no usable selection, the command is
                                        // disabled.
                                        if (_IdeBrowser.CanEdit())
                                        {
                                            ObteTo.Gdm.API.ModelPropertyValue mpv = _IdeBrowser.GetSelItem<ObteTo.Gdm.API.ModelPropertyValue>();
                                            e.Enabled = (mpv != null && !mpv.Type.IsStatic());
                                        }
                                        else
                                        {
                                            e.Enabled = false;
                                        }
                                        break;
                                    // Property-value history and report definitions need only edit
                                    // rights. There is no selected-item test here, unlike single
                                    // property values.
                                    case KeyRefType.PropertyValueHistory:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.ReportDefinition:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Tabbed:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.CanEdit());
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Selection:
                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            break;
                        case Extensibility.IdeViewMode.Grid:
                        case Extensibility.IdeViewMode.FlexGrid:
                            e.Enabled = _IdeBrowser.CanEdit();
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // Properties is always handled. In the tree view most node families depend on
                // CanEdit or on selected rows, folder-like nodes add Id > 0, and functions depend
                // on the current search kind. The tabbed view accepts folder-like nodes and
                // models, and the selection and grid views use the same tests as OpenEdit.
                case CmdIds.Properties:
                    switch (_ViewMode)
                    {
                        case Extensibility.IdeViewMode.NodeTree:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.Model:
                                    case KeyRefType.ModelSet:
                                        // This branch runs only when _ViewMode is NodeTree, so the
                                        // Tabbed test is false here. The else path applies, and a
                                        // model or model set needs at least one selected row.
                                        if (_ViewMode == Extensibility.IdeViewMode.Tabbed)
                                        {
                                            e.Enabled = _IdeBrowser.CanEdit();
                                        }
                                        else
                                        {
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        }
                                        break;
                                    case KeyRefType.CalcVersion:
                                    case KeyRefType.DerivedVersion:
                                    case KeyRefType.ForeignVersion:
                                    case KeyRefType.Property:
                                    case KeyRefType.StdVersion:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.CalcProperty:
                                    case KeyRefType.DerivedProperty:
                                    case KeyRefType.ForeignProperty:
                                    case KeyRefType.StdProperty:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.DerivedOnDate:
                                    case KeyRefType.ForeignOnDate:
                                    case KeyRefType.CalcOnDate:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.DerivedAttribute:
                                    case KeyRefType.ForeignAttribute:
                                    case KeyRefType.CalcAttribute:
                                        e.Enabled = _IdeBrowser.CanEdit();
                                        break;
                                    case KeyRefType.Workspace:
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Query:
                                    case KeyRefType.Report:
                                    case KeyRefType.Dashboard:
                                    case KeyRefType.Template:
                                    case KeyRefType.Script:
                                        e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        break;
                                    case KeyRefType.Job:
                                    case KeyRefType.Schedule:
                                    case KeyRefType.Task:
                                        e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        break;
                                    case KeyRefType.Function:
                                    case KeyRefType.FunctionSig:
                                        // Function nodes allow Properties only when the search
                                        // returns models, versions, model properties or property
                                        // values, and rows are selected. Any other SearchFor value
                                        // disables it even with rows selected.
                                        ObteTo.Gdm.API.SearchKind searchFor = _SearchInfo.SearchFor;
                                        if (searchFor == ObteTo.Gdm.API.SearchKind.Models || searchFor == ObteTo.Gdm.API.SearchKind.Version || searchFor == ObteTo.Gdm.API.SearchKind.ModelProperties || searchFor == ObteTo.Gdm.API.SearchKind.PropertyValue)
                                        {
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        }
                                        e.Enabled = false;
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Tabbed:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Model:
                                    case KeyRefType.ModelSet:
                                        // Here _ViewMode is Tabbed, so the first path always
                                        // applies, and models and model sets follow edit rights
                                        // instead of the row count.
                                        if (_ViewMode == Extensibility.IdeViewMode.Tabbed)
                                        {
                                            e.Enabled = _IdeBrowser.CanEdit();
                                        }
                                        else
                                        {
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        }
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Selection:
                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            break;
                        case Extensibility.IdeViewMode.Grid:
                        case Extensibility.IdeViewMode.FlexGrid:
                            e.Enabled = _IdeBrowser.CanEdit();
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // CopyTo requires the tree view, a Model or Property node, and exactly one
                // selected row. Two selected rows, or any other view, disable it.
                case CmdIds.CopyTo:
                    if (_ViewMode == Extensibility.IdeViewMode.NodeTree)
                    {
                        refType = selNodeInfo.RefType;
                        if (refType == KeyRefType.Model || refType == KeyRefType.Property)
                        {
                            e.Enabled = (_IdeBrowser.SelRowsSize == 1);
                        }
                        else
                        {
                            e.Enabled = false;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;
                // MoveTo is narrower than CopyTo: only Model nodes, in the tree view, with exactly
                // one selected row. Property nodes stay disabled.
                case CmdIds.MoveTo:
                    e.Enabled = (_ViewMode == Extensibility.IdeViewMode.NodeTree && selNodeInfo.RefType == KeyRefType.Model && _IdeBrowser.SelRowsSize == 1);
                    e.Handled = true;
                    break;
                case CmdIds.AddToWorkspace:
                case CmdIds.AddToGroup:
                case CmdIds.AddToChart:
                    switch (_ViewMode)
                    {
                        case Extensibility.IdeViewMode.NodeTree:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    case KeyRefType.ModelSet:
                                        // AddToWorkspace, AddToGroup and AddToChart share one case. A model set
                                        // allows AddToGroup and AddToChart. Models and the version, property,
                                        // value, attribute and on-date types allow only AddToChart. For
                                        // the other node types, the id does not matter.
                                        e.Enabled = ((e.CmdId == CmdIds.AddToGroup || e.CmdId == CmdIds.AddToChart) && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    // The tests on e.CmdId separate the three commands that share
                                    // this case. For example, on a Model node with rows selected,
                                    // AddToChart is enabled while AddToWorkspace and AddToGroup
                                    // are not.
                                    case KeyRefType.Model:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.CalcVersion:
                                    case KeyRefType.DerivedVersion:
                                    case KeyRefType.ForeignVersion:
                                    case KeyRefType.Property:
                                    case KeyRefType.StdVersion:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.CalcProperty:
                                    case KeyRefType.CalcValue:
                                    case KeyRefType.CalcAttribute:
                                    case KeyRefType.CalcOnDate:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.DerivedProperty:
                                    case KeyRefType.DerivedValue:
                                    case KeyRefType.DerivedAttribute:
                                    case KeyRefType.DerivedOnDate:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.ForeignProperty:
                                    case KeyRefType.ForeignValue:
                                    case KeyRefType.ForeignAttribute:
                                    case KeyRefType.ForeignOnDate:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.StdProperty:
                                    case KeyRefType.StdValue:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Workspace:
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        // Folder-like nodes and Workspace allow all three Add
                                        // commands alike when Id > 0 and rows are selected. The
                                        // search-driven lines below do not test the command id
                                        // either.
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Query:
                                    case KeyRefType.Report:
                                    case KeyRefType.Dashboard:
                                    case KeyRefType.Template:
                                    case KeyRefType.Script:
                                        e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        break;
                                    case KeyRefType.Job:
                                    case KeyRefType.Schedule:
                                    case KeyRefType.Task:
                                        e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                        break;
                                    // Only FunctionSig, not Function, can add search results, and
                                    // only while the search returns models. Function falls to the
                                    // default and is disabled.
                                    case KeyRefType.FunctionSig:
                                        e.Enabled = (_SearchInfo.SearchFor == ObteTo.Gdm.API.SearchKind.Models && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Tabbed:
                            {
                                refType = selNodeInfo.RefType;
                                switch (refType)
                                {
                                    // In the tabbed view a model set allows only AddToChart,
                                    // whereas the tree view also allows AddToGroup for it.
                                    case KeyRefType.ModelSet:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Model:
                                        e.Enabled = (e.CmdId == CmdIds.AddToChart && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    case KeyRefType.Folder:
                                    case KeyRefType.Portfolio:
                                    case KeyRefType.Tag:
                                        e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0);
                                        break;
                                    default:
                                        e.Enabled = false;
                                        break;
                                }
                            }
                            break;
                        case Extensibility.IdeViewMode.Selection:
                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // NewGroupModels has no view or tab test, so the node type alone chooses the rule.
                // Folder-like nodes need Id > 0 and rows. A FunctionSig node also needs the search
                // Status flag and a model search.
                case CmdIds.NewGroupModels:
                    refType = selNodeInfo.RefType;
                    switch (refType)
                    {
                        case KeyRefType.Workspace:
                        case KeyRefType.Folder:
                        case KeyRefType.Portfolio:
                        case KeyRefType.Tag:
                            e.Enabled = selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0;
                            break;
                        case KeyRefType.Query:
                        case KeyRefType.Report:
                        case KeyRefType.Dashboard:
                        case KeyRefType.Template:
                        case KeyRefType.Script:
                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            break;
                        case KeyRefType.Job:
                        case KeyRefType.Schedule:
                        case KeyRefType.Task:
                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                            break;
                        case KeyRefType.FunctionSig:
                            e.Enabled = _SearchInfo.Status && _SearchInfo.SearchFor == ObteTo.Gdm.API.SearchKind.Models && _IdeBrowser.SelRowsSize > 0;
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // NewDynamicGroup needs no selected rows. A FunctionSig node with Status set and
                // SearchFor equal to Models is enough, since the group comes from the search
                // itself rather than from chosen rows.
                case CmdIds.NewDynamicGroup:
                    e.Enabled = (selNodeInfo.RefType == KeyRefType.FunctionSig && _SearchInfo.Status && _SearchInfo.SearchFor == ObteTo.Gdm.API.SearchKind.Models);
                    e.Handled = true;
                    break;
                // In the tree view, DeleteFromWorkspace needs a ModelSet node with selected rows.
                // Handled is set in every view, but only the tree view assigns Enabled.
                case CmdIds.DeleteFromWorkspace:
                    if (_ViewMode == Extensibility.IdeViewMode.NodeTree)
                    {
                        e.Enabled = (selNodeInfo.RefType == KeyRefType.ModelSet && _IdeBrowser.SelRowsSize > 0);
                    }
                    e.Handled = true;
                    break;
                // DeleteAll tests Size, the total row count, rather than the selection. A model
                // set with any rows enables it even when none is selected.
                case CmdIds.DeleteAll:
                    if (_ViewMode == Extensibility.IdeViewMode.NodeTree)
                    {
                        e.Enabled = (selNodeInfo.RefType == KeyRefType.ModelSet && _IdeBrowser.Size > 0);
                    }
                    e.Handled = true;
                    break;
                // Delete requires an active tab but, unlike Cut and Copy, not an active pane.
                // Without an active tab the event stays unhandled and goes on to the tag check.
                case CmdIds.Delete:
                    if (IsActiveTab())
                    {
                        switch (_ViewMode)
                        {
                            case Extensibility.IdeViewMode.NodeTree:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        case KeyRefType.Model:
                                        case KeyRefType.ModelSet:
                                        case KeyRefType.Property:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.CalcVersion:
                                        case KeyRefType.CalcProperty:
                                        case KeyRefType.CalcValue:
                                        case KeyRefType.CalcAttribute:
                                        case KeyRefType.CalcOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.DerivedVersion:
                                        case KeyRefType.DerivedProperty:
                                        case KeyRefType.DerivedValue:
                                        case KeyRefType.DerivedAttribute:
                                        case KeyRefType.DerivedOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.ForeignVersion:
                                        case KeyRefType.ForeignProperty:
                                        case KeyRefType.ForeignValue:
                                        case KeyRefType.ForeignAttribute:
                                        case KeyRefType.ForeignOnDate:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.StdVersion:
                                        case KeyRefType.StdProperty:
                                        case KeyRefType.StdValue:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.Workspace:
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = (selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0);
                                            break;
                                        case KeyRefType.Query:
                                        case KeyRefType.Report:
                                        case KeyRefType.Dashboard:
                                        case KeyRefType.Template:
                                        case KeyRefType.Script:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.Job:
                                        case KeyRefType.Schedule:
                                        case KeyRefType.Task:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.Function:
                                        case KeyRefType.FunctionSig:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.PropertyValueHistory:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        // Report definitions are deleted one at a time: exactly
                                        // one selected row enables Delete and two disable it. The
                                        // neighbouring types accept any positive count.
                                        case KeyRefType.ReportDefinition:
                                            e.Enabled = _IdeBrowser.SelRowsSize == 1;
                                            break;
                                        case KeyRefType.Aggregation:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            case Extensibility.IdeViewMode.Tabbed:
                                {
                                    refType = selNodeInfo.RefType;
                                    switch (refType)
                                    {
                                        case KeyRefType.Model:
                                        case KeyRefType.ModelSet:
                                            e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        case KeyRefType.Folder:
                                        case KeyRefType.Portfolio:
                                        case KeyRefType.Tag:
                                            e.Enabled = selNodeInfo.Id > 0 && _IdeBrowser.SelRowsSize > 0;
                                            break;
                                        default:
                                            e.Enabled = false;
                                            break;
                                    }
                                }
                                break;
                            // The grid and selection views share one rule: any selected row
                            // enables Delete, whatever the node type.
                            case Extensibility.IdeViewMode.Grid:
                            case Extensibility.IdeViewMode.FlexGrid:
                            case Extensibility.IdeViewMode.Selection:
                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                    }
                    break;
                // AuditReport is gated first by policy and feature: it stays disabled while
                // DisableHistoryReport is set or AuditHistory is off. After that, only the
                // browser's NodeTree, Relate, Group and TableGrid modes can enable it, each
                // needing selected rows.
                case CmdIds.AuditReport:
                    if (!GroupPolicies.DisableHistoryReport && FeatureControl.AuditHistory)
                    {
                        switch (_IdeBrowser.ViewMode)
                        {
                            case Extensibility.IdeViewMode.NodeTree:
                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                break;
                            case Extensibility.IdeViewMode.Relate:
                            case Extensibility.IdeViewMode.Group:
                            case Extensibility.IdeViewMode.TableGrid:
                                e.Enabled = _IdeBrowser.SelRowsSize > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                    }
                    e.Handled = true;
                    break;
                // NewModel and ModelWizard need both mode sources to agree. The browser must be in
                // its NodeTree or AllRelate mode, the form must be in the tree or tabbed view, and
                // IsApplicable must accept Model for the selected node.
                case CmdIds.NewModel:
                case CmdIds.ModelWizard:
                    switch (_IdeBrowser.ViewMode)
                    {
                        case Extensibility.IdeViewMode.NodeTree:
                        case Extensibility.IdeViewMode.AllRelate:
                            e.Enabled = (selNodeInfo.IsApplicable(KeyRefType.Model) && (_ViewMode == Extensibility.IdeViewMode.NodeTree || _ViewMode == Extensibility.IdeViewMode.Tabbed));
                            break;
                        default:
                            e.Enabled = false;
                            break;
                    }
                    e.Handled = true;
                    break;
                // Each of these creation commands maps to one fixed RefType and is enabled as
                // IsApplicable reports for the selected node. There is no view, pane or row test.
                case CmdIds.NewProfile:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.Property);
                    e.Handled = true;
                    break;
                case CmdIds.NewCurve:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.CalcVersion);
                    e.Handled = true;
                    break;
                case CmdIds.NewMatrix:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.DerivedVersion);
                    e.Handled = true;
                    break;
                case CmdIds.NewVersion:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.ResultCube);
                    e.Handled = true;
                    break;
                case CmdIds.NewEvent:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.Type);
                    e.Handled = true;
                    break;
                case CmdIds.NewIdentity:
                    e.Enabled = selNodeInfo.IsApplicable(KeyRefType.Event);
                    e.Handled = true;
                    break;
                // SelectAll in the browser pane needs at least one row in total, not a selection.
                // Other panes enable it outright. Without an active tab and pane the event stays
                // unhandled.
                case CmdIds.SelectAll:
                    if (IsActiveTab() && DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            e.Enabled = (_IdeBrowser.Size > 0);
                            e.Handled = true;
                        }
                        else
                        {
                            e.Enabled = true;
                        }
                        e.Enabled = (e.Enabled || FiltersView1.ContainsFocus);
                        e.Handled = true;
                    }
                    break;
                // Models also relabels itself for the selected node: Menus.UpdateAction sets the
                // action's command id and texts for that node type. For example, a Model node
                // turns it into ModelData, and property nodes turn it into Versions.
                case CmdIds.Models:
                    refType = selNodeInfo.RefType;
                    switch (refType)
                    {
                        case KeyRefType.Model:
                            Menus.UpdateAction(e.Action, CmdIds.ModelData, "&Data", "Model Data", "View Model Data");
                            break;
                        case KeyRefType.CalcProperty:
                        case KeyRefType.DerivedProperty:
                        case KeyRefType.ForeignProperty:
                        case KeyRefType.Property:
                        case KeyRefType.StdProperty:
                            Menus.UpdateAction(e.Action, CmdIds.Versions, "&Versions", "Versions", "View Versions");
                            break;
                        case KeyRefType.DerivedAttribute:
                        case KeyRefType.ForeignAttribute:
                        case KeyRefType.CalcAttribute:
                            Menus.UpdateAction(e.Action, CmdIds.Versions, "&Versions", "Versions", "View Versions");
                            break;
                        case KeyRefType.CalcVersion:
                        case KeyRefType.DerivedVersion:
                        case KeyRefType.ForeignVersion:
                        case KeyRefType.StdVersion:
                            Menus.UpdateAction(e.Action, CmdIds.OnDates, "On&Dates", "OnDates", "View OnDates");
                            break;
                        case KeyRefType.DerivedOnDate:
                        case KeyRefType.ForeignOnDate:
                        case KeyRefType.CalcOnDate:
                            Menus.UpdateAction(e.Action, CmdIds.Tenors, "&Tenors", "Tenors", "View Tenors");
                            break;
                        case KeyRefType.PropertyValue:
                        case KeyRefType.PropertyValueHistory:
                            // Property-value nodes pass the literal id 1217 to UpdateAction, where
                            // the other branches pass a CmdIds constant.
                            Menus.UpdateAction(e.Action, 1217, "&Properties", "Properties", "View Properties");
                            break;
                        default:
                            // Any node type not listed keeps the Models id, and the last text is
                            // loaded from resources rather than written inline.
                            Menus.UpdateAction(e.Action, CmdIds.Models, "&Models", "Models", ResModule.LoadResMenuString(1203));
                            break;
                    }
                    // The view-selector commands share one pattern. Each is enabled when
                    // _AllowedViews has its view flag and is checked when it is the current view.
                    // Since _ViewMode holds one value, at most one selector is checked. Models
                    // selects the tree view.
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.NodeTree);
                    e.Checked = (_ViewMode == Extensibility.IdeViewMode.NodeTree);
                    e.Handled = true;
                    break;
                // GroupModels selects the tabbed view. Under a Family node, BelongsTo makes
                // UpdateAction relabel it as ModelVersions. Otherwise it is reset to its own id
                // and texts, so leaving the family restores the label.
                case CmdIds.GroupModels:
                    if (selNodeInfo.BelongsTo(KeyRefType.Family))
                    {
                        Menus.UpdateAction(e.Action, CmdIds.ModelVersions, "&Versions", "Consolidated Versions", ResModule.LoadResMenuString(1200));
                    }
                    else
                    {
                        Menus.UpdateAction(e.Action, CmdIds.GroupModels, "&Group Models", "Group Models", ResModule.LoadResMenuString(1224));
                    }
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.Tabbed);
                    e.Checked = _ViewMode == Extensibility.IdeViewMode.Tabbed;
                    e.Handled = true;
                    break;
                // LinkedModels, Events and Identities select the Selection, Grid and FlexGrid
                // views under the same allowed-flag and checked pattern.
                case CmdIds.LinkedModels:
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.Selection);
                    e.Checked = _ViewMode == Extensibility.IdeViewMode.Selection;
                    e.Handled = true;
                    break;
                case CmdIds.Events:
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.Grid);
                    e.Checked = _ViewMode == Extensibility.IdeViewMode.Grid;
                    e.Handled = true;
                    break;
                case CmdIds.Identities:
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.FlexGrid);
                    e.Checked = _ViewMode == Extensibility.IdeViewMode.FlexGrid;
                    e.Handled = true;
                    break;
                // History adds the audit gate used by AuditReport to its allowed-view test.
                // Checked still follows the current view, so History can be checked while
                // disabled.
                case CmdIds.History:
                    e.Enabled = _AllowedViews.HasFlag(Extensibility.IdeViewMode.Aggregated) && !GroupPolicies.DisableHistoryReport && FeatureControl.AuditHistory;
                    e.Checked = _ViewMode == Extensibility.IdeViewMode.Aggregated;
                    e.Handled = true;
                    break;
                // SaveTable has no active-tab test and is handled in every path. Only the browser
                // pane with at least one row enables it. Any other pane, or no pane, disables it.
                case CmdIds.SaveTable:
                    if (DkPane1.ActivePane != null)
                    {
                        if (DkPane1.ActivePane.Id == PaneId.Browser)
                        {
                            e.Enabled = (_IdeBrowser.Size > 0);
                            e.Handled = true;
                        }
                        else
                        {
                            e.Enabled = false;
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                        e.Handled = true;
                    }
                    break;
                // CopyTable in a chart pane is decided by that pane's chart control, which
                // receives e through UpdateCommand. Handled is set after the call whatever the
                // control did, so these ids never reach the tag check.
                case CmdIds.CopyTable:
                    if (DkPane1.ActivePane != null)
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            case PaneId.Browser:
                                e.Enabled = (_IdeBrowser.Size > 0);
                                e.Handled = true;
                                break;
                            case PaneId.SeriesDataChart:
                                SeriesDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.VectorDataChart:
                                VectorDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.CurveDataChart:
                                CurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.AggregatedCurveDataChart:
                                AggregatedCurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.MatrixDataChart:
                                MatrixDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.StructureDataChart:
                                StructureDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            default:
                                e.Enabled = false;
                                e.Handled = true;
                                break;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                        e.Handled = true;
                    }
                    break;
                case CmdIds.Preview:
                case CmdIds.Print:
                case CmdIds.ExportToExcel:
                case CmdIds.Functions:
                case CmdIds.Convert:
                case CmdIds.LiveDataUpdates:
                case CmdIds.DockLeft:
                case CmdIds.DockTop:
                case CmdIds.DockRight:
                case CmdIds.DockBottom:
                case CmdIds.Actions:
                case CmdIds.ChartType:
                case CmdIds.Range:
                case CmdIds.Chart:
                case CmdIds.Grid:
                case CmdIds.FreeRotate:
                case CmdIds.Legends:
                case CmdIds.ZoomIn:
                case CmdIds.ZoomOut:
                case CmdIds.ChartToPicture:
                case CmdIds.View3D:
                case CmdIds.AreaChart:
                case CmdIds.FastLineChart:
                case CmdIds.PieChart:
                case CmdIds.VerticalBarChart:
                case CmdIds.HorizontalBarChart:
                case CmdIds.DonutChart:
                case CmdIds.LineChart:
                case CmdIds.BubbleChart:
                case CmdIds.RadarChart:
                case CmdIds.ScatterChart:
                case CmdIds.SurfaceChart:
                case CmdIds.BarChart:
                case CmdIds.HistogramChart:
                case CmdIds.PyramidChart:
                case CmdIds.BezierChart:
                case CmdIds.Labels:
                case CmdIds.Zoom100Percent:
                case CmdIds.CorrectionReport:
                case CmdIds.Statuses:
                case CmdIds.VectorChart:
                case CmdIds.TriSurfaceChart:
                case CmdIds.PointsChart:
                case CmdIds.IsoSurfaceChart:
                case CmdIds.HighLowChart:
                case CmdIds.ContourChart:
                case CmdIds.TowerChart:
                case CmdIds.CandleChart:
                case CmdIds.SmithChart:
                case CmdIds.ArrowChart:
                case CmdIds.GanttChart:
                case CmdIds.VolumeChart:
                case CmdIds.PolarChart:
                case CmdIds.ChartSettings:
                    // In this chart command group, the browser pane allows only Preview and Print
                    // unconditionally, plus CorrectionReport under node rules. Every other id is disabled
                    // there, and chart panes delegate to their chart control.
                    if (DkPane1.ActivePane != null)
                    {
                        switch (DkPane1.ActivePane.Id)
                        {
                            case PaneId.Browser:
                                // In the browser pane, Preview and Print are enabled and every
                                // other id in this group is disabled, except 1444, which takes the
                                // node-based rule below.
                                if (cmdId == CmdIds.Preview || cmdId == CmdIds.Print)
                                {
                                    e.Enabled = true;
                                    e.Handled = true;
                                }
                                else if (cmdId != 1444)
                                {
                                    e.Enabled = false;
                                    e.Handled = true;
                                }
                                else
                                {
                                    bool enabled = false;
                                    // CorrectionReport needs the tree view. A model needs exactly one selected
                                    // row and a property needs more than one. Other node types
                                    // leave it disabled.
                                    if (_ViewMode == Extensibility.IdeViewMode.NodeTree)
                                    {
                                        switch (selNodeInfo.RefType)
                                        {
                                            case KeyRefType.Model:
                                                // For example, in the tree view one selected row
                                                // enables the Model case, while a Property node
                                                // needs more than one row: one row disables it and
                                                // two rows enable it.
                                                enabled = _IdeBrowser.SelRowsSize == 1;
                                                break;
                                            case KeyRefType.Property:
                                                enabled = _IdeBrowser.SelRowsSize > 1;
                                                break;
                                        }
                                    }
                                    e.Enabled = enabled;
                                    e.Handled = true;
                                }
                                break;
                            // Chart panes defer every id in this group to their chart control and
                            // then mark it handled. Any pane id not listed disables the whole
                            // group.
                            case PaneId.SeriesDataChart:
                                SeriesDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.VectorDataChart:
                                VectorDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.CurveDataChart:
                                CurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.AggregatedCurveDataChart:
                                AggregatedCurveDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.MatrixDataChart:
                                MatrixDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            case PaneId.StructureDataChart:
                                StructureDataChart1.UpdateCommand(e);
                                e.Handled = true;
                                break;
                            default:
                                e.Enabled = false;
                                e.Handled = true;
                                break;
                        }
                    }
                    else
                    {
                        e.Enabled = false;
                        e.Handled = true;
                    }
                    break;
            }
            // If action not handled within native dockform, see if plug-in action
            if (!(e.Handled || HasAction(e.CmdId)))
            {
                // For actions, the tag is cast to IdeCmdActionState. If either the ReadOnly or the
                // AdminOnly bit is set, the command is disabled and handled.
                if (e.Origin == Extensibility.IdeCmdOrigin.Action)
                {
                    if (e.Action?.Tag != null)
                    {
                        if (((Extensibility.IdeCmdActionState)e.Action.Tag & (Extensibility.IdeCmdActionState.ReadOnly | Extensibility.IdeCmdActionState.AdminOnly)) > 0)
                        {
                            e.Enabled = false;
                            e.Handled = true;
                        }
                        // Any non-null action tag ends the method here, even with neither bit set,
                        // and leaves the event unhandled.
                        return;
                    }
                }
                // Task-panel items store their flags in the tag as a value Convert.ToInt32 can
                // convert. A tag that cannot be converted throws. A converted value with the
                // ReadOnly or AdminOnly bit set disables the item. Any other value leaves the
                // event unhandled.
                if (e.Origin == Extensibility.IdeCmdOrigin.TaskPanel)
                {
                    if (e.Item?.Tag != null)
                    {
                        if ((Convert.ToInt32(e.Item.Tag) & (int)(Extensibility.IdeCmdActionState.ReadOnly | Extensibility.IdeCmdActionState.AdminOnly)) > 0)
                        {
                            e.Enabled = false;
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
        }
    }
}
