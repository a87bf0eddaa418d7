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
        /// Routes one command by its id, then by the view mode, the selected tree node or the
        /// active docking pane. Setting e.Handled marks the command as consumed. Cases that leave
        /// it false let the command fall through to other handlers, so any new branch must set it
        /// deliberately.
        /// </summary>
        private void frmExplorer_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // The selected tree node info is read once, before the switch. The paste, run,
            // snapshot and remove branches all decide by its RefType, so they see the selection as
            // it was when the command arrived.
            var kp = Folders.SelNodeInfo;

            switch (e.CmdId)
            {
                case 953:
                    if (!IsActiveTab()) break;
                    // Abort runs before the edit command is passed on, so any work in progress on
                    // this tab stops first.
                    Abort();
                    GdmGlobals.ProcessEditCmd(953);
                    e.Handled = true;
                    break;

                case 500:
                    if (!IsActiveTab()) break;
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveProducts:
                            // A new product is created only when the product command flags allow
                            // NewCurve. Otherwise the command is still consumed with no action.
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
                            // Shape categories are resynced only after the dialog returns OK. A
                            // cancel leaves them as they were.
                            if (Manager.ShowAddShapeDefinition(this) == DialogResult.OK)
                                Plugin.SyncShapeCategories();
                            break;
                        case IdeViewMode.CurveRules:
                            Plugin.ShowNewRule(0, this);
                            break;
                        case IdeViewMode.CurveScripts:
                            Plugin.ShowNewScript(this);
                            break;
                    }
                    e.Handled = true;
                    break;

                case 758:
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
                            // A products row can appear in the curve definitions view. The record
                            // type picks the product editor or the curve editor.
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
                            Plugin.ShowEditRule(_IdeBrowser.GetSelItem<RulePackageInfo>()?.Id ?? 0);
                            break;
                        case IdeViewMode.CurveScripts:
                            Plugin.ShowEditScript(_IdeBrowser.GetSelItem<ScriptInfo>()?.Id ?? 0);
                            break;
                    }
                    e.Handled = true;
                    break;

                case 759:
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
                            // In the curve definitions view, what gets deleted depends on the
                            // active pane. With no pane matched, nothing is deleted but the
                            // command is still marked handled.
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    // Under a group or folder node, delete removes the curves from
                                    // that container only. The curve definitions themselves are
                                    // deleted only under other nodes.
                                    if (kp.RefType == KeyRefType.CurveGroup)
                                        RemoveGroupCurves();
                                    else if (kp.RefType == KeyRefType.CurveFolder || kp.RefType == KeyRefType.CurveMrkt)
                                        RemoveFolderCurves();
                                    else
                                        Plugin.DeleteCurveDefinition(_IdeBrowser);
                                    break;
                                case 453:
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

                case 837:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                            // Opening the calendar from the definitions view passes true for a
                            // product, and the products view passes false. Curve rows use the
                            // single-argument overload.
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

                case 921:
                    Manager.ShowCurveRelationships(_IdeBrowser.GetSelItem<CurveDefinitionInfo>(), MdiOwner, true);
                    e.Handled = true;
                    break;

                case 510:
                    // Export needs this tab to be active and at least one selected row. With
                    // SelRowsSize of 0 the command stays unhandled and nothing is exported.
                    if (!IsActiveTab() || _IdeBrowser.SelRowsSize <= 0) break;
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
                        case IdeViewMode.CurveRules:
                        case IdeViewMode.ShapeDefinitions:
                        case IdeViewMode.CurveScripts:
                            e.Handled = true;
                            break;
                    }
                    // e.Handled is used as the flag that the view supports export. Products,
                    // groups and folders leave it false, so ExportData runs only for the four
                    // listed views.
                    if (e.Handled)
                        Plugin.ExportData(_IdeBrowser);
                    break;

                case 762:
                    // After the invert, the selection-changed handler is called by hand so that
                    // dependent panes update.
                    rptCurves.ExecSelCmd(ListSelectMethod.Invert);
                    rptCurves_SelectionChanged(rptCurves, EventArgs.Empty);
                    e.Handled = true;
                    break;

                // Both ids run the same search. They leave Handled unset, as does clear search.
                case 950:
                case 952:
                    ExecSearch(true);
                    break;

                case 969:
                    ClearSearch();
                    break;

                case 956:
                    // The page text typed in the fetch box is applied. If SetPage rejects it, the
                    // box is reset to the browser's current page text, so it never shows a page
                    // that was not loaded.
                    if (_IdeBrowser.SetPage(((ICommandBarEdit)Menus.FetchPtr).Text))
                    {
                        // Only the products view needs ShowResults after a page change. The other
                        // views are left to refresh themselves.
                        if (_ViewMode == IdeViewMode.CurveProducts)
                            _IdeBrowser.ShowResults();
                    }
                    else
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    e.Handled = true;
                    break;

                case 977:
                    // Shows all pages. On failure the fetch box is restored, the same way as for a
                    // typed page.
                    if (_IdeBrowser.SetAllPages())
                    {
                        if (_ViewMode == IdeViewMode.CurveProducts)
                            _IdeBrowser.ShowResults();
                    }
                    else
                        Menus.SetFetchPtr(_IdeBrowser.PageText);
                    e.Handled = true;
                    break;

                case 954:
                    // Paging commands move the browser first and then redraw only in the products
                    // view, the same as with SetPage.
                    _IdeBrowser.MoveFirst();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case 955:
                    _IdeBrowser.MovePrevious();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case 959:
                    _IdeBrowser.MoveNext();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                case 960:
                    _IdeBrowser.MoveLast();
                    if (_ViewMode == IdeViewMode.CurveProducts)
                        _IdeBrowser.ShowResults();
                    e.Handled = true;
                    break;

                // Run depends on the tree node type, not on the view mode. Node types not listed
                // do nothing but are still handled.
                case 1512:
                    switch (kp.RefType)
                    {
                        case KeyRefType.CurveGroups:
                            RunGroupCurves();
                            break;
                        case KeyRefType.Shape:
                            // The fourth argument to RunShape and RunCurves is false for pane 451
                            // and true for pane 453. Pane 451 runs the selected items, and pane
                            // 453 runs the selected URIs of the versions list.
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
                            switch (DkPane1.GetActivePaneId())
                            {
                                case 451:
                                    // Pane 451 passes only the selected curve definition URIs.
                                    // Pane 453 passes every selected URI.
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

                case 112014:
                    CreateProduct();
                    e.Handled = true;
                    break;
                case 112026:
                    CreateProduct(true);
                    e.Handled = true;
                    break;
                case 112015:
                    CreateCurveGroup();
                    e.Handled = true;
                    break;
                case 112022:
                    CreateCurveFolder();
                    e.Handled = true;
                    break;
                case 112018:
                    RunGroupFinalizers();
                    e.Handled = true;
                    break;
                case 112019:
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
                            // The result of GetSelItem is dereferenced without a null check here,
                            // unlike the ?.Id ?? 0 pattern used elsewhere. A selection must exist
                            // for this branch.
                            Manager.ShowSnapshots(_IdeBrowser.GetSelItem<CurveDefinitionInfo>().Uri);
                            break;
                    }
                    e.Handled = true;
                    break;
                case 112004:
                    // Creates a new curve under the current node, seeded from the selected curve's
                    // Id, or 0 when nothing is selected.
                    Plugin.ShowNewCurve(kp, _IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Id ?? 0);
                    e.Handled = true;
                    break;
                case 112011:
                    // A new rule is seeded from the selected package Id. The plain new-rule
                    // command passes 0.
                    Plugin.ShowNewRule(_IdeBrowser.GetSelItem<RulePackageInfo>()?.Id ?? 0, this);
                    e.Handled = true;
                    break;
                case 112001:
                    Plugin.ShowNewCurve(kp);
                    e.Handled = true;
                    break;
                case 112006:
                    if (Manager.ShowAddShapeDefinition(this) == DialogResult.OK)
                        Plugin.SyncShapeCategories();
                    e.Handled = true;
                    break;
                case 112009:
                    Plugin.ShowNewRule(0, this);
                    e.Handled = true;
                    break;
                case 112010:
                    Plugin.ShowNewScript(this);
                    e.Handled = true;
                    break;
                // Approve and lock act on curves or on groups depending on the view. Other views
                // consume the command with no effect.
                case 1798:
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
                case 1827:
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
                case 112016:
                    CreateCurveGroup(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case 112023:
                    CreateCurveFolder(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case 112017:
                    AddToCurveGroup(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case 112024:
                    AddToCurveFolder(_IdeBrowser.GetSelCurveDefinitionUris());
                    e.Handled = true;
                    break;
                case 1893:
                    Manager.ShowValidations(_IdeBrowser.GetSelCurveDefinitionUris(), MdiOwner);
                    e.Handled = true;
                    break;
                case 1894:
                    // Definitions are fetched for the selected URIs before the test validation
                    // dialog opens. Plain validations receive the URIs themselves.
                    Manager.ShowTestValidations(GcbAPI.GetCurveDefinitions(_IdeBrowser.GetSelCurveDefinitionUris()), this);
                    e.Handled = true;
                    break;
                case 1895:
                    Manager.ShowAnalyzeCurve(_IdeBrowser.GetSelUri(), this);
                    e.Handled = true;
                    break;
                // The hierarchy is opened for a product or a curve, chosen by the selected record
                // type in the definitions view.
                case 1902:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.CurveDefinitions:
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

                case 539:
                case 751:
                case 752:
                case 753:
                case 754:
                case 755:
                case 760:
                case 766:
                case 804:
                case 1910:
                    // This handler also receives these shared edit commands for other tabs. It
                    // leaves them unhandled unless this tab is active and a pane is active, so the
                    // other tabs still get them. The handler always reads ActivePane.Id, so the
                    // null check must come first.
                    if (!IsActiveTab() || DkPane1.ActivePane == null) break;
                    switch (DkPane1.ActivePane.Id)
                    {
                        case 451:
                            switch (e.CmdId)
                            {
                                case 804:
                                    Plugin.RefreshFolders();
                                    break;
                                case 760:
                                    // When the filters view has focus, the command is passed on as
                                    // a plain edit operation so it acts on the filter text, not on
                                    // the curve list.
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(760);
                                    else
                                    {
                                        // Selecting all through ExecSelCmd is followed by an
                                        // explicit call to the selection-changed handler, the same
                                        // as for invert.
                                        rptCurves.ExecSelCmd(ListSelectMethod.SelectAll);
                                        rptCurves_SelectionChanged(rptCurves, EventArgs.Empty);
                                    }
                                    e.Handled = true;
                                    break;
                                case 754:
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(754);
                                    else
                                        ClipboardManager.SetUris(_IdeBrowser.GetSelUris());
                                    break;
                                case 755:
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(755);
                                    else
                                    {
                                        // Paste into a group or folder happens only when the
                                        // clipboard holds curve definition URIs. Any other
                                        // clipboard content, or any other node type, falls back to
                                        // selecting the matching URIs in the browser.
                                        if (ClipboardManager.ContainsUris(UriBase.IsCurveDefinitionUri))
                                        {
                                            switch (kp.RefType)
                                            {
                                                case KeyRefType.CurveGroup:
                                                    // CurveGroup nodes add the pasted curves to the
                                                    // group. Folder and market nodes add them to the
                                                    // folder. Both use the node captured before the
                                                    // switch.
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
                                case 539:
                                    Dialogs.ShowExportToFile(rptCurves);
                                    break;
                                case 766:
                                    Dialogs.ShowCopyToClipboard(rptCurves);
                                    break;
                                case 751:
                                case 752:
                                case 753:
                                    if (FiltersView1.ContainsFocus)
                                        GdmGlobals.ProcessEditCmd(e.CmdId);
                                    break;
                            }
                            break;
                        case 453:
                            switch (e.CmdId)
                            {
                                case 804:
                                    Plugin.RefreshFolders();
                                    break;
                                case 760:
                                    rptVersions.ExecSelCmd(ListSelectMethod.SelectAll);
                                    rptVersions_SelectionChanged(rptCurves, EventArgs.Empty);
                                    e.Handled = true;
                                    break;
                                case 754:
                                    ClipboardManager.SetUris(CopyVersions());
                                    break;
                                case 755:
                                    rptVersions.SelectUris();
                                    break;
                                case 539:
                                    Dialogs.ShowExportToFile(rptVersions);
                                    break;
                                case 766:
                                    Dialogs.ShowCopyToClipboard(rptVersions);
                                    break;
                                case 1910:
                                    ShowProcessLog();
                                    break;
                            }
                            break;
                        case 455:
                            // Every command that reaches chart pane 455 is passed to the chart,
                            // which receives the event args.
                            CurveDataChart1.ExecCommand(e);
                            break;
                    }
                    // Every command in this group is marked handled once a pane is active, even
                    // where no inner case matched. For example, 751 to 753 with the filters
                    // unfocused do nothing but are still consumed.
                    e.Handled = true;
                    break;

                case 505:
                case 506:
                case 558:
                case 905:
                case 910:
                case 938:
                case 1007:
                case 1008:
                case 1009:
                case 1010:
                case 1215:
                case 1400:
                case 1404:
                case 1410:
                case 1411:
                case 1412:
                case 1413:
                case 1414:
                case 1415:
                case 1417:
                case 1418:
                case 1420:
                case 1421:
                case 1422:
                case 1423:
                case 1424:
                case 1425:
                case 1429:
                case 1430:
                case 1431:
                case 1432:
                case 1433:
                case 1434:
                case 1435:
                case 1436:
                case 1437:
                case 1438:
                case 1439:
                case 1444:
                case 1452:
                case 1454:
                case 1455:
                case 1456:
                case 1457:
                case 1463:
                case 1464:
                case 1465:
                case 1473:
                case 1474:
                case 1475:
                case 1476:
                case 1477:
                case 1478:
                case 1479:
                    // No active-tab check is made here. The only guard is the null check on the
                    // active pane. Only 505 and 506 on pane 451 set Handled locally; pane 455
                    // leaves that decision to the chart.
                    if (DkPane1.ActivePane == null) break;
                    switch (DkPane1.ActivePane.Id)
                    {
                        case 451:
                            switch (e.CmdId)
                            {
                                case 505:
                                    rptCurves.PrintPreview(true);
                                    e.Handled = true;
                                    break;
                                case 506:
                                    rptCurves.PrintReport2(true);
                                    e.Handled = true;
                                    break;
                            }
                            break;
                        case 455:
                            CurveDataChart1.ExecCommand(e);
                            break;
                    }
                    break;
            }
        }
    }
}
