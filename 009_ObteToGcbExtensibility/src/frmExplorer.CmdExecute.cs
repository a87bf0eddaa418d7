/*
 * Routes the IDE commands raised for the explorer form to the actions behind them. The handler is
 * picked from the command id and then from the current view mode, the reference type of the
 * selected folder node, or the id of the active docking pane. The view mode and selected node are
 * read from shared form state (_ViewMode, Folders.SelNodeInfo), and the selection comes from
 * _IdeBrowser or the rptCurves and rptVersions grids. The actions themselves belong to Plugin,
 * Manager and the form's own Create, Edit, Delete and Toggle methods. Most branches set e.Handled
 * once they act; the Find, SearchExpression and ClearSearch branches never set it, and several
 * branches exit early without setting it.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gcb;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.WebSockets;
using Newtonsoft.Json.Linq;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmExplorer : IdeFormExt
    {
        /// <summary>
        /// Dispatches one command. Branches that break before reaching an e.Handled assignment
        /// leave the flag false, so the command is not marked as consumed by this form. Some
        /// branches mark the command handled even when the inner switch matched nothing.
        /// </summary>
        private void frmExplorer_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // The selected folder node is read once, before the switch. The New, Delete, Run,
            // Snapshots, CloneCurveDefinition, NewCurveDefinition and Paste branches all act on
            // this same snapshot. Its RefType decides, for example, whether Delete removes curves
            // from a group or deletes the definitions.
            var kp = Folders.SelNodeInfo;

            switch (e.CmdId)
            {
                case CmdIds.Stop:
                    // Stop acts only when this form's tab is the active one, so another tab's Stop
                    // is left unhandled here.
                    if (!IsActiveTab()) break;
                    Abort();
                    // Aborts this form's own work first, then passes Stop on to the global
                    // edit-command processing.
                    GdmGlobals.ProcessEditCmd(CmdIds.Stop);
                    e.Handled = true;
                    break;

                case CmdIds.New:
                    // New is gated on the active tab. Once past that gate, the command is marked
                    // handled for every view mode, including one with no case below.
                    if (!IsActiveTab()) break;
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveProducts:
                            // Products can be created from New only when _ProductCmds includes the
                            // NewCurve flag. If it doesn't, nothing happens, but the command is
                            // still marked handled.
                            if (_ProductCmds.HasFlag(MenuCmdFlag.NewCurve))
                                CreateProduct();
                            break;
                        case IdeViewMode.CurveGroups:
                            CreateCurveGroup();
                            break;
                        case IdeViewMode.CurveFolders:
                            CreateCurveFolder();
                            break;
                        case IdeViewMode.CurveDefinitions:
                            Plugin.ShowNewCurve(kp);
                            break;
                        case IdeViewMode.ShapeDefinitions:
                            // Shape categories are synced only when the add dialog returns OK, so
                            // a cancelled dialog leaves them untouched.
                            if (Manager.ShowAddShapeDefinition(this) == DialogResult.OK)
                                Plugin.SyncShapeCategories();
                            break;
                        case IdeViewMode.CurveRules:
                            // Passes 0 as the rule id. The CloneRulePackage branch makes the same
                            // call with the selected package's Id, and it also falls back to 0
                            // when nothing is selected.
                            Plugin.ShowNewRule(0, this);
                            break;
                        case IdeViewMode.CurveScripts:
                            Plugin.ShowNewScript(this);
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.OpenEdit:
                    // Unlike New, OpenEdit has no active-tab check; it dispatches on the view mode
                    // alone.
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveProducts:
                            EditProduct();
                            break;
                        case IdeViewMode.CurveGroups:
                            EditCurveGroup();
                            break;
                        case IdeViewMode.CurveFolders:
                            EditCurveFolder();
                            break;
                        case IdeViewMode.CurveDefinitions:
                            // The curve-definitions view can have a product record selected. In
                            // that case the product editor opens instead of the curve editor.
                            if (_IdeBrowser.IsSelRecord(typeof(ProductInfo)))
                                EditProduct();
                            else
                                Plugin.ShowEditCurve(_IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Id ?? 0);
                            break;
                        case IdeViewMode.ShapeDefinitions:
                            if (Manager.ShowEditShapeDefinition(_IdeBrowser.GetSelItem<ShapeDefinition>(), this) == DialogResult.OK)
                                Plugin.SyncShapeCategories();
                            break;
                        case IdeViewMode.CurveRules:
                            // Uses the same null-to-0 id fallback as the curve editor, here for
                            // rule packages.
                            Plugin.ShowEditRule(_IdeBrowser.GetSelItem<RulePackageInfo>()?.Id ?? 0);
                            break;
                        case IdeViewMode.CurveScripts:
                            Plugin.ShowEditScript(_IdeBrowser.GetSelItem<ScriptInfo>()?.Id ?? 0);
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.Delete:
                    // Delete depends on the view mode. In the curve and shape definition views it
                    // also depends on the active pane id, and a pane id with no case does nothing
                    // while the command is still marked handled.
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveProducts:
                            DeleteProduct();
                            break;
                        case IdeViewMode.CurveGroups:
                            DeleteCurveGroup();
                            break;
                        case IdeViewMode.CurveFolders:
                            DeleteCurveFolder();
                            break;
                        case IdeViewMode.CurveDefinitions:
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    // In pane 451 the selected node decides what delete means. A
                                    // curve group node removes the selected curves from the group,
                                    // a CurveFolder or CurveMrkt node removes them from the
                                    // folder, and any other node deletes the curve definitions
                                    // through Plugin.
                                    if (kp.RefType == KeyRefType.CurveGroup)
                                        RemoveGroupCurves();
                                    else if (kp.RefType == KeyRefType.CurveFolder || kp.RefType == KeyRefType.CurveMrkt)
                                        RemoveFolderCurves();
                                    else
                                        Plugin.DeleteCurveDefinition(_IdeBrowser);
                                    break;
                                case 453:
                                    // In pane 453 delete removes versions rather than definitions.
                                    // This is the pane whose edit commands below act on
                                    // rptVersions.
                                    DeleteCurveVersions();
                                    break;
                            }
                            break;
                        case IdeViewMode.ShapeDefinitions:
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    Plugin.DeleteShapeDefinition(_IdeBrowser);
                                    break;
                                case 453:
                                    // Shape definitions follow the same pane split: pane 451
                                    // deletes the definition, pane 453 deletes its versions.
                                    DeleteShapeVersions();
                                    break;
                            }
                            break;
                        case IdeViewMode.CurveRules:
                            Plugin.DeleteRulePackage(_IdeBrowser);
                            break;
                        case IdeViewMode.CurveScripts:
                            Plugin.DeleteScript(_IdeBrowser);
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.ViewCalendar:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                            // The second ShowCalendar argument is true when a product is selected
                            // inside the curve-definitions view and false when it comes from the
                            // products view. In any other view mode nothing opens, but the command
                            // is still marked handled.
                            if (_IdeBrowser.IsSelRecord(typeof(ProductInfo)))
                                Plugin.ShowCalendar(_IdeBrowser.GetSelItem<ProductInfo>(), true);
                            else
                                Plugin.ShowCalendar(_IdeBrowser.GetSelItem<CurveDefinitionInfo>());
                            break;
                        case IdeViewMode.CurveProducts:
                            Plugin.ShowCalendar(_IdeBrowser.GetSelItem<ProductInfo>(), false);
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.Relationships:
                    // Relationships runs in every view mode and always reads the selection as a
                    // CurveDefinitionInfo.
                    Manager.ShowCurveRelationships(_IdeBrowser.GetSelItem<CurveDefinitionInfo>(), MdiOwner, true);
                    e.Handled = true;
                    break;

                case CmdIds.Export:
                    // Export needs the active tab and at least one selected row. A SelRowsSize of
                    // 0 leaves the command unhandled.
                    if (!IsActiveTab() || _IdeBrowser.SelRowsSize <= 0) break;
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                        case IdeViewMode.CurveRules:
                        case IdeViewMode.ShapeDefinitions:
                        case IdeViewMode.CurveScripts:
                            // e.Handled also works as the flag for the export below. Only these
                            // four view modes set it, so in the products, groups and folders views
                            // Export does nothing and stays unhandled.
                            e.Handled = true;
                            break;
                    }
                    if (e.Handled)
                        Plugin.ExportData(_IdeBrowser);
                    break;

                case CmdIds.InvertSelected:
                    // Inverts the grid selection, then calls rptCurves_SelectionChanged directly
                    // so that handler runs after this programmatic change.
                    rptCurves.ExecSelCmd(ListSelectMethod.Invert);
                    rptCurves_SelectionChanged(rptCurves, EventArgs.Empty);
                    e.Handled = true;
                    break;

                case CmdIds.Find:
                case CmdIds.SearchExpression:
                    // Find and SearchExpression share one search call. Neither sets e.Handled.
                    ExecSearch(true);
                    break;

                case CmdIds.ClearSearch:
                    // Clears the search without setting e.Handled.
                    ClearSearch();
                    break;

                case CmdIds.FetchPtr:
                    // Takes the page text typed into the FetchPtr edit box. If SetPage accepts it,
                    // the products view needs an explicit ShowResults. If it is rejected, the edit
                    // box is reset to the browser's current PageText, so the invalid text does not
                    // stay on screen.
                    if (_IdeBrowser.SetPage(((ICommandBarEdit)Menus.FetchPtr).Text))
                    {
                        if (_ViewMode == IdeViewMode.CurveProducts)
                            _IdeBrowser.ShowResults();
                    }
                    else
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    e.Handled = true;
                    break;

                case CmdIds.ShowAll:
                    // Follows the same pattern as FetchPtr. On failure, the edit box is restored
                    // from PageText.
                    if (_IdeBrowser.SetAllPages())
                    {
                        if (_ViewMode == IdeViewMode.CurveProducts)
                            _IdeBrowser.ShowResults();
                    }
                    else
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    e.Handled = true;
                    break;

                case CmdIds.FirstPtr:
                    // Paging moves the browser cursor. Only the products view redraws through
                    // ShowResults after the move; the same rule holds for the Previous, Next and
                    // Last commands.
                    _IdeBrowser.MoveFirst();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case CmdIds.PreviousPtr:
                    _IdeBrowser.MovePrevious();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case CmdIds.NextPtr:
                    _IdeBrowser.MoveNext();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case CmdIds.LastPtr:
                    _IdeBrowser.MoveLast();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case CmdIds.Run:
                    // Run dispatches on the selected node's reference type, not on the view mode.
                    // A reference type with no case below runs nothing, but the command is still
                    // marked handled.
                    switch (kp.RefType)
                    {
                        case KeyRefType.CurveGroups:
                            RunGroupCurves();
                            break;
                        case KeyRefType.Shape:
                            // The third RunShape argument is false from pane 451 and true from
                            // pane 453. Any other active pane runs nothing.
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    Manager.RunShape(_IdeBrowser.GetSelUri(), DatePkr.SelectedValue, false, this);
                                    break;
                                case 453:
                                    Manager.RunShape(_IdeBrowser.GetSelUri(), DatePkr.SelectedValue, true, this);
                                    break;
                            }
                            break;
                        case KeyRefType.Curves:
                        case KeyRefType.CurveGroup:
                        case KeyRefType.CurveDefinition:
                        case KeyRefType.CurveFolder:
                        case KeyRefType.CurveMrkt:
                            // For curve nodes, pane 451 runs the selected curve definition URIs
                            // with false. Pane 453 runs the browser's selected URIs, from
                            // GetSelUris, with true.
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    Manager.RunCurves(_IdeBrowser.GetSelCurveDefinitionUris(), DatePkr.SelectedValue, false, this);
                                    break;
                                case 453:
                                    Manager.RunCurves(_IdeBrowser.GetSelUris(), DatePkr.SelectedValue, true, this);
                                    break;
                            }
                            break;
                    }
                    e.Handled = true;
                    break;

                // The commands from here to NewRuleScript are always marked handled. They call the
                // creation and action methods directly, without checking the view mode.
                case GcbCmdIds.NewDataSource:
                    CreateProduct();
                    e.Handled = true;
                    break;
                case GcbCmdIds.CloneProduct:
                    // Same creation path as NewDataSource, with true passed to CreateProduct;
                    // CloneProduct reaches the form's creation method this way.
                    CreateProduct(true);
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewCurveGroup:
                    CreateCurveGroup();
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewCurveFolder:
                    CreateCurveFolder();
                    e.Handled = true;
                    break;
                case GcbCmdIds.RunAction:
                    RunGroupFinalizers();
                    e.Handled = true;
                    break;
                case GcbCmdIds.Snapshots:
                    // A CurveGroups node takes the snapshot URI straight from the browser
                    // selection. The curve-related node types take it from the selected
                    // CurveDefinitionInfo's Uri instead.
                    switch (kp.RefType)
                    {
                        case KeyRefType.CurveGroups:
                            Manager.ShowSnapshots(_IdeBrowser.GetSelUri());
                            break;
                        case KeyRefType.Curves:
                        case KeyRefType.CurveGroup:
                        case KeyRefType.CurveDefinition:
                        case KeyRefType.CurveFolder:
                        case KeyRefType.CurveMrkt:
                            Manager.ShowSnapshots(_IdeBrowser.GetSelItem<CurveDefinitionInfo>().Uri);
                            break;
                    }
                    e.Handled = true;
                    break;
                case GcbCmdIds.CloneCurveDefinition:
                    // Opens the new-curve dialog for the selected node, passing the selected
                    // definition's Id, or 0 when none is selected.
                    Plugin.ShowNewCurve(kp, _IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Id ?? 0);
                    e.Handled = true;
                    break;
                case GcbCmdIds.CloneRulePackage:
                    Plugin.ShowNewRule(_IdeBrowser.GetSelItem<RulePackageInfo>()?.Id ?? 0, this);
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewCurveDefinition:
                    Plugin.ShowNewCurve(kp);
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewShapeDefinition:
                    if (Manager.ShowAddShapeDefinition(this) == DialogResult.OK)
                        Plugin.SyncShapeCategories();
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewRulePackage:
                    Plugin.ShowNewRule(0, this);
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewRuleScript:
                    Plugin.ShowNewScript(this);
                    e.Handled = true;
                    break;
                case CmdIds.Approve:
                    // Approve toggles approval only in the definitions and groups views. Other
                    // views do nothing but are still marked handled; Lock below works the same
                    // way.
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                            ToggleApproveCurve();
                            break;
                        case IdeViewMode.CurveGroups:
                            ToggleApproveCurveGroup();
                            break;
                    }
                    e.Handled = true;
                    break;
                case CmdIds.Lock:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                            ToggleLockCurve();
                            break;
                        case IdeViewMode.CurveGroups:
                            ToggleLockCurveGroup();
                            break;
                    }
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewCurveGroupModels:
                    // Builds a new group from the currently selected curve definition URIs. The
                    // folder and add-to variants below pass the same selection.
                    CreateCurveGroup(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case GcbCmdIds.NewCurveFolderModels:
                    CreateCurveFolder(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case GcbCmdIds.AddToCurveGroup:
                    AddToCurveGroup(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case GcbCmdIds.AddToCurveFolder:
                    AddToCurveFolder(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case CmdIds.ConfigureValidate:
                    Manager.ShowValidations(_IdeBrowser.GetSelCurveDefinitionUris(), MdiOwner);
                    e.Handled = true;
                    break;
                case CmdIds.RunValidate:
                    // The selected URIs are resolved to curve definitions through GcbAPI before
                    // the test-validation dialog opens.
                    Manager.ShowTestValidations(GcbAPI.GetCurveDefinitions(_IdeBrowser.GetSelCurveDefinitionUris()), this);
                    e.Handled = true;
                    break;
                case CmdIds.FindValidate:
                    // Analysis uses the single selected URI from GetSelUri, not the multi-select
                    // URI list.
                    Manager.ShowAnalyzeCurve(_IdeBrowser.GetSelUri(), this);
                    e.Handled = true;
                    break;
                case CmdIds.Hierarchy:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                            // Like ViewCalendar, Hierarchy checks for a selected product record
                            // inside the curve-definitions view and shows the product hierarchy in
                            // that case.
                            if (_IdeBrowser.IsSelRecord(typeof(ProductInfo)))
                                Manager.ShowCurveHierarchy(_IdeBrowser.GetSelItem<ProductInfo>(), MdiOwner, true);
                            else
                                Manager.ShowCurveHierarchy(_IdeBrowser.GetSelItem<CurveDefinitionInfo>(), MdiOwner, true);
                            break;
                        case IdeViewMode.CurveProducts:
                            Manager.ShowCurveHierarchy(_IdeBrowser.GetSelItem<ProductInfo>(), MdiOwner, true);
                            break;
                    }
                    e.Handled = true;
                    break;

                case CmdIds.SaveTable:
                case CmdIds.Undo:
                case CmdIds.Redo:
                case CmdIds.Cut:
                case CmdIds.Copy:
                case CmdIds.Paste:
                case CmdIds.SelectAll:
                case CmdIds.CopyTable:
                case CmdIds.Refresh:
                case CmdIds.ProcessLog:
                    // Edit and table commands need the active tab and a non-null active pane. The
                    // command is dispatched first on the pane id and then on the command id, and
                    // it is marked handled after the pane switch for any pane id.
                    if (!IsActiveTab() || DkPane1.ActivePane == null) break;
                    switch (DkPane1.ActivePane.Id)
                    {
                        case 451:
                            switch (e.CmdId)
                            {
                                case CmdIds.Refresh:
                                    // Refresh reloads the folders from Plugin in panes 451 and 453
                                    // alike.
                                    Plugin.RefreshFolders();
                                    break;
                                case CmdIds.SelectAll:
                                    // When the filters view has focus, the edit command goes to
                                    // the global edit processing so it acts on the focused
                                    // control. Otherwise it acts on the rptCurves grid, and the
                                    // selection handler is called directly afterwards.
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(CmdIds.SelectAll);
                                    else
                                    {
                                        rptCurves.ExecSelCmd(ListSelectMethod.SelectAll);
                                        rptCurves_SelectionChanged(rptCurves, EventArgs.Empty);
                                    }
                                    e.Handled = true;
                                    break;
                                case CmdIds.Copy:
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(CmdIds.Copy);
                                    else
                                        ClipboardManager.SetUris(_IdeBrowser.GetSelUris());
                                    break;
                                case CmdIds.Paste:
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(CmdIds.Paste);
                                    else
                                    {
                                        // Paste links only when the clipboard holds curve
                                        // definition URIs and the node is a container. For
                                        // example, copying three curve definitions and pasting on
                                        // a CurveGroup node adds those three to that group, and
                                        // CurveFolder or CurveMrkt nodes add them to the folder.
                                        // Any other node, or other clipboard content, selects the
                                        // matching URIs in the browser instead.
                                        if (ClipboardManager.ContainsUris(UriBase.IsCurveDefinitionUri))
                                        {
                                            switch (kp.RefType)
                                            {
                                                case KeyRefType.CurveGroup:
                                                    GdmPlugin.Current.AddCurvesToCurveGroup(kp, ClipboardManager.GetUris());
                                                    break;
                                                case KeyRefType.CurveFolder:
                                                case KeyRefType.CurveMrkt:
                                                    GdmPlugin.Current.AddCurvesToCurveFolder(kp, ClipboardManager.GetUris());
                                                    break;
                                                default:
                                                    _IdeBrowser.SelectUris();
                                                    break;
                                            }
                                        }
                                        else
                                            _IdeBrowser.SelectUris();
                                    }
                                    break;
                                case CmdIds.SaveTable:
                                    // SaveTable and CopyTable export the rptCurves grid in pane
                                    // 451. Pane 453 uses rptVersions instead.
                                    Dialogs.ShowExportToFile(rptCurves);
                                    break;
                                case CmdIds.CopyTable:
                                    Dialogs.ShowCopyToClipboard(rptCurves);
                                    break;
                                case CmdIds.Undo:
                                case CmdIds.Redo:
                                case CmdIds.Cut:
                                    // Undo, Redo and Cut apply only while the filters view has
                                    // focus. In the grid they do nothing, but the outer code still
                                    // marks them handled.
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(e.CmdId);
                                    break;
                            }
                            break;
                        case 453:
                            // Pane 453 handles the same edit commands against the versions grid
                            // rptVersions. Undo, Redo and Cut have no case here.
                            switch (e.CmdId)
                            {
                                case CmdIds.Refresh:
                                    Plugin.RefreshFolders();
                                    break;
                                case CmdIds.SelectAll:
                                    rptVersions.ExecSelCmd(ListSelectMethod.SelectAll);
                                    rptVersions_SelectionChanged(rptCurves, EventArgs.Empty);
                                    e.Handled = true;
                                    break;
                                case CmdIds.Copy:
                                    // CopyVersions supplies the URIs placed on the clipboard for
                                    // the selected versions.
                                    ClipboardManager.SetUris(CopyVersions());
                                    break;
                                case CmdIds.Paste:
                                    // Paste here only selects matching URIs in rptVersions;
                                    // versions are never added to containers.
                                    rptVersions.SelectUris();
                                    break;
                                case CmdIds.SaveTable:
                                    Dialogs.ShowExportToFile(rptVersions);
                                    break;
                                case CmdIds.CopyTable:
                                    Dialogs.ShowCopyToClipboard(rptVersions);
                                    break;
                                case CmdIds.ProcessLog:
                                    // ProcessLog is acted on only in pane 453. In other panes it
                                    // is still marked handled.
                                    ShowProcessLog();
                                    break;
                            }
                            break;
                        case 455:
                            // Pane 455 forwards the whole event args to the chart's ExecCommand.
                            CurveDataChart1.ExecCommand(e);
                            break;
                    }
                    e.Handled = true;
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
                    // Print, view and chart commands check only for an active pane, not for the
                    // active tab. This branch sets e.Handled itself only for Preview and Print in
                    // pane 451.
                    if (DkPane1.ActivePane == null) break;
                    switch (DkPane1.ActivePane.Id)
                    {
                        case 451:
                            switch (e.CmdId)
                            {
                                case CmdIds.Preview:
                                    // Preview and Print act on the curves grid in pane 451. Other
                                    // commands in that pane, and any other pane id, fall through
                                    // unhandled here.
                                    rptCurves.PrintPreview(true);
                                    e.Handled = true;
                                    break;
                                case CmdIds.Print:
                                    rptCurves.PrintReport2(true);
                                    e.Handled = true;
                                    break;
                            }
                            break;
                        case 455:
                            // In pane 455 all of these commands, the whole chart-type list
                            // included, go to CurveDataChart1.ExecCommand with e, and this method
                            // does not set e.Handled itself.
                            CurveDataChart1.ExecCommand(e);
                            break;
                    }
                    break;
            }
        }
    }
}
