/*
 * Lets the explorer form react to folder-tree selection and manage its docking panes.
 * frmExplorer_IdeFolderAfterSelect is the main path: it returns early for keys that IsKeyOwned
 * rejects, clears browser, filter and menu state, and closes the filters pane. It then lets
 * ToggleViewPanes switch pane layout, picks _ViewMode, sets the caption and fills _IdeBrowser
 * according to the key's RefType, and records _SelNode. ToggleViewPanes saves the outgoing layout
 * under the current _ViewMode, so it must run before _ViewMode is reassigned. Browser and settings
 * events then keep the caption bar info text, the menu search navigator and the chart settings in
 * step with the browser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using API = ObteTo.Gdm.API;
using AXU = AxXtremeDockingPane;
using AXR = AxXtremeReportControl;
using XU = XtremeDockingPane;
using XR = XtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmExplorer : IdeFormExt
    {
        #region Implementation

        /// <summary>
        /// Runs only for the active tab. The report control's event is wrapped so that the browser
        /// can custom-draw the preview when the selected folder is owned; any exception ends the
        /// handler silently.
        /// </summary>
        private void rptCurves_DrawPreviewItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawPreviewItemEvent e)
        {
            if (!IsActiveTab()) return;
            try
            {
                ObteTo.Gdm.KeyInfo ki = Folders.SelNodeInfo;
                using (IdeBrowserDrawItemEventArgs args = new IdeBrowserDrawItemEventArgs(e))
                {
                    if (IsKeyOwned(ki))
                        _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, args));
                    // When the key is not owned, nothing sets Handled, so the control's default
                    // preview drawing runs.
                    e.doDefault = !args.Handled;
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// A click on an owned node brings this form forward if its tab is not already active;
        /// clicks on other nodes are ignored.
        /// </summary>
        private void frmExplorer_IdeFolderClick(object sender, IdeFolderNodeEventArgs e)
        {
            if (!IsKeyOwned(e.NodeInfo)) return;
            if (!IsActiveTab()) Activate();
        }

        /// <summary>
        /// A new filter selection throws away paging, rows, the selected column and the menu filter
        /// before the browser resets. DoEvents lets pending window messages run before the handler
        /// returns.
        /// </summary>
        private void FiltersView1_SelectionChanged(object sender, EventArgs e)
        {
            this.ResetBrowseInfo();
            Menus.ClearFilter();

            _IdeBrowser.Reset();
            Application.DoEvents();
        }

        private void FiltersView1_TogglePane(object sender, EventArgs e)
        {
            // Column presence decides visibility. Hiding goes through HideFiltersPane, which also
            // clears the filters when the pane was open.
            if (FiltersView1.HasColumns)
                ShowFiltersPane();
            else
                HideFiltersPane();
        }

        /// <summary>
        /// Applies only while the filters view is not in List mode and the docking manager has
        /// panes. It limits the pane to the control's minimum height and re-normalizes the
        /// splitters; ViewChanged covers List mode.
        /// </summary>
        private void FiltersView1_ViewChanging(object sender, EventArgs e)
        {
            if (DkPane2 == null || DkPane2.PanesCount == 0 || FiltersView1.ViewMode == FiltersViewMode.List) return;

            XU.Pane pane = DkPane2.FindPane((int)PaneManager.PaneId.FiltersView);
            pane.SetHeightLimit(FiltersView1.MinimumSize.Height);
            DkPane2.RecalcLayout();
            DkPane2.NormalizeSplitters();
        }

        /// <summary>
        /// Counterpart of ViewChanging for List mode. The splitters are normalized while 76 is the
        /// only limit, so the pane settles at that height before the wider range is set.
        /// </summary>
        private void FiltersView1_ViewChanged(object sender, EventArgs e)
        {
            //pane limit for compact view
            if (DkPane2 == null || DkPane2.PanesCount == 0 || FiltersView1.ViewMode != FiltersViewMode.List) return;

            XU.Pane pane = DkPane2.FindPane((int)PaneManager.PaneId.FiltersView);
            pane.SetHeightLimit(76);
            DkPane2.RecalcLayout();
            DkPane2.NormalizeSplitters();

            //set back the maximum limit but after size normalization
            pane.SetHeightLimit(76, 180);

        }

        /// <summary>
        /// The central selection handler. Keys that IsKeyOwned rejects are left to other handlers.
        /// Every key type it accepts has a case in the switch below that sets Handled.
        /// </summary>
        private void frmExplorer_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            ObteTo.Gdm.KeyInfo ki = e.NodeInfo;
            if (!IsKeyOwned(ki)) return;

            ClearCurves();

            // Stops any running filter work and clears the menu filter and search navigator, so
            // results of the previous folder do not show against the new one.
            FiltersView1.Abort();
            Menus.ClearFilter();
            Menus.ResetSearchNavigator();

            // HideFiltersPane has only a default branch, so the filters pane closes for every
            // owned key, whatever its RefType.
            this.HideFiltersPane(ki);

            // Must stay before the switch: ToggleViewPanes saves the layout under the key of the
            // still-current _ViewMode. If it ran after the assignments, the outgoing layout would
            // be stored under the new mode. DoEvents runs only when panes actually changed.
            if (this.ToggleViewPanes(ki))
            {
                Application.DoEvents();
            }

            _IdeBrowser.ClearFilter();
            _IdeBrowser.Reset();

            this.ClearStatusText();
            _ProductCmds = 0;
            // _ActiveItemId survives only when the same node is handled again. This is what lets
            // the definition and shape cases below reselect the previous item.
            if (_SelNode != ki)
                //reset active id
                _ActiveItemId = 0;

            // The wait cursor is shown for the whole switch and restored when it is disposed.
            using (new WaitCursor())
            {
                switch (ki.RefType)
                {
                    // Source and Collection nodes show their child folders as rows through
                    // ListFolders, with the caption's info text cleared.
                    case ObteTo.Gdm.KeyRefType.Source:
                    case ObteTo.Gdm.KeyRefType.Collection:
                        CaptionBar.InfoText = null;
                        SetCaption(ki);  //set caption before the action
                        ListFolders();
                        e.Handled = true;
                        break;
                    // ProductFolders only switches the columns and caption; no products are
                    // fetched here.
                    case ObteTo.Gdm.KeyRefType.ProductFolders:
                        _ViewMode = IdeViewMode.CurveProducts;
                        _IdeBrowser.ShowColumns(_ViewMode);

                        SetCaption(ki);  //set caption before the action
                        e.Handled = true;
                        break;
                    // For a Source3rd node the node's own code selects the product commands.
                    case ObteTo.Gdm.KeyRefType.Source3rd:
                        _ViewMode = IdeViewMode.CurveProducts;
                        _IdeBrowser.ShowColumns(_ViewMode);

                        SetCaption(ki);  //set caption before the action
                        ToggleProductCmds(ki.Code);
                        e.Handled = true;
                        break;
                    // These folders take the source code from their nearest Source3rd ancestor's
                    // name. Products are fetched only for partial nodes or nodes without children;
                    // a fully loaded folder with children gets columns and caption only.
                    case ObteTo.Gdm.KeyRefType.CollectionFolder:
                    case ObteTo.Gdm.KeyRefType.Collection3rdFolder:
                        _ViewMode = IdeViewMode.CurveProducts;
                        _IdeBrowser.ShowColumns(_ViewMode);

                        SetCaption(ki);  //set caption before the action
                        ToggleProductCmds(KeyInfo.GetCode(e.Node.FindParent((ObteTo.Gdm.KeyRefType.Source3rd)).Name));

                        if (e.Node.IsPartialNode() || e.Node.Nodes.Count == 0)  //show regardless as include/exclude changes
                            _IdeBrowser.ShowProducts(new ProductSearchCriteria { Source = KeyInfo.GetCode(e.Node.FindParent((ObteTo.Gdm.KeyRefType.Source3rd)).Name), Folder = ki.Code });
                        e.Handled = true;
                        break;
                    // Unlike the folder cases above, this case does not call ShowColumns and
                    // always fetches products for the ancestor source and this folder's code.
                    case ObteTo.Gdm.KeyRefType.CollectionFolder3rd:
                        _ViewMode = IdeViewMode.CurveProducts;
                        SetCaption(ki);  //set caption before the action
                        ToggleProductCmds(KeyInfo.GetCode(e.Node.FindParent(ObteTo.Gdm.KeyRefType.Source3rd).Name));
                        _IdeBrowser.ShowProducts(new ProductSearchCriteria { Source = KeyInfo.GetCode(e.Node.FindParent(ObteTo.Gdm.KeyRefType.Source3rd).Name), Folder = ki.Code });
                        e.Handled = true;
                        break;
                    case ObteTo.Gdm.KeyRefType.CurveGroups:
                        _ViewMode = IdeViewMode.CurveGroups;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowCurveGroups(Manager.CurveGroups);
                        e.Handled = true;
                        break;
                    // Local and shared curve folders share the CurveFolders view mode and differ
                    // only in the collection passed to the browser.
                    case ObteTo.Gdm.KeyRefType.CurveFolders:
                        _ViewMode = IdeViewMode.CurveFolders;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowCurveFolders(Manager.LocalCurveFolders);
                        e.Handled = true;
                        break;
                    case ObteTo.Gdm.KeyRefType.SharedCrvFolders:
                        _ViewMode = IdeViewMode.CurveFolders;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowCurveFolders(Manager.SharedCurveFolders);
                        e.Handled = true;
                        break;
                    // All four definition folder kinds share one view. If the previous active item
                    // is still among the shown definitions, selection is cleared and that item
                    // selected again. Example: reselecting the same node keeps _ActiveItemId
                    // nonzero, so the earlier row is reselected.
                    case ObteTo.Gdm.KeyRefType.DefByAttrFolder:
                    case ObteTo.Gdm.KeyRefType.DefByParamsFolder:
                    case ObteTo.Gdm.KeyRefType.DefinitionFolder:
                    case ObteTo.Gdm.KeyRefType.SharedDefFolder:
                        _ViewMode = IdeViewMode.CurveDefinitions;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowCurveDefinitions(Manager.CurveDefinitions, ki);
                        
                        if (_IdeBrowser.ContainsItem(_ActiveItemId))
                        {
                            this.ResetSelection();
                            _IdeBrowser.SelectId(_ActiveItemId); 
                        }
                        
                        e.Handled = true;
                        break;
                    // The hierarchy view is built from the tree node itself (Folders.SelNode)
                    // rather than from the key alone.
                    case ObteTo.Gdm.KeyRefType.DefHierarchyFolder:
                        _ViewMode = IdeViewMode.CurveDefinitions;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowCurveHierarchy(Manager.CurveDefinitions, Folders.SelNode);
                        
                        if (_IdeBrowser.ContainsItem(_ActiveItemId))
                        {
                            this.ResetSelection();
                            _IdeBrowser.SelectId(_ActiveItemId);
                        }
                        e.Handled = true;
                        break;
                    // Shape definitions use the same reselection rule as the definition folders.
                    case ObteTo.Gdm.KeyRefType.ShapeDefFolder:
                        _ViewMode = IdeViewMode.ShapeDefinitions;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowShapeDefinitions(Manager.ShapeDefinitions, ki);
                        
                        if (_IdeBrowser.ContainsItem(_ActiveItemId))
                        {
                            this.ResetSelection();
                            _IdeBrowser.SelectId(_ActiveItemId);
                        }
                        e.Handled = true;
                        break;
                    // Rule packages and scripts are shown without restoring any previous
                    // selection.
                    case ObteTo.Gdm.KeyRefType.RulePackages:
                        _ViewMode = IdeViewMode.CurveRules;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowRulePackages(Manager.RulePackages, ki);
                        e.Handled = true;
                        break;
                    case ObteTo.Gdm.KeyRefType.Scripts:
                        _ViewMode = IdeViewMode.CurveScripts;
                        SetCaption(ki);  //set caption before the action
                        _IdeBrowser.ShowRuleScripts(Manager.Scripts, ki);
                        e.Handled = true;
                        break;
                }
            }
            
            // _SelNode changes only for handled keys, so the next selection's _ActiveItemId check
            // compares against the last node this form actually displayed.
            if (e.Handled) _SelNode = ki;
        }

        /// <summary>
        /// Reads the selection from Folders, not from an event argument, and always switches to
        /// Folders columns and calls Populate. Only Source and Collection nodes add rows, so any
        /// other type populates an empty list.
        /// </summary>
        private void ListFolders()
        {
            ObteTo.Gdm.KeyInfo ki = Folders.SelNodeInfo;
            _ViewMode = IdeViewMode.Folders;
            _IdeBrowser.ShowColumns(IdeViewMode.Folders);

            switch (ki.RefType)
            {
                case ObteTo.Gdm.KeyRefType.Source:
                case ObteTo.Gdm.KeyRefType.Collection:
                    foreach (TreeNode childNode in Folders.SelNode.Nodes)
                    {
                        // One record per child tree node. The record Tag keeps the child's Name so
                        // a row can be mapped back to its node.
                        XR.ReportRecord rec = rptCurves.Records.Add();
                        // The icon index comes from the id that KeyInfo.GetId extracts from the
                        // child node's Name.
                        rec.AddItem(string.Empty).Icon = KeyInfo.GetId(childNode.Name);
                        rec.AddItem(childNode.Text);
                        // A null node Tag becomes an empty cell; otherwise its text is trimmed.
                        rec.AddItem(childNode.Tag == null ? string.Empty : Strings.Trim(childNode.Tag.ToString()));
                        rec.Tag = childNode.Name;
                    }
                    break;
                default:
                    break;
            }

            _IdeBrowser.Populate();
        }

        /// <summary>
        /// The key only decides whether a caption is set. Every listed type gets the selected
        /// node's text and image, with an empty text when no node is selected; an unlisted type
        /// leaves the caption unchanged.
        /// </summary>
        private void SetCaption(ObteTo.Gdm.KeyInfo ki)
        {
            string caption = Folders.SelNode?.Text ?? string.Empty;
            Image image = Folders.SelImage;

            switch (ki.RefType)
            {
                case ObteTo.Gdm.KeyRefType.Source:
                case ObteTo.Gdm.KeyRefType.Collection:
                    CaptionBar.SetCaption(caption, image);
                    break;
                case ObteTo.Gdm.KeyRefType.ProductFolders:
                case ObteTo.Gdm.KeyRefType.Source3rd:
                case ObteTo.Gdm.KeyRefType.CollectionFolder:
                case ObteTo.Gdm.KeyRefType.Collection3rdFolder:
                case ObteTo.Gdm.KeyRefType.CollectionFolder3rd:
                    CaptionBar.SetCaption(caption, image);
                    break;
                case ObteTo.Gdm.KeyRefType.CurveGroups:
                case ObteTo.Gdm.KeyRefType.DefByAttrFolder:
                case ObteTo.Gdm.KeyRefType.DefByParamsFolder:
                case ObteTo.Gdm.KeyRefType.DefHierarchyFolder:
                case ObteTo.Gdm.KeyRefType.DefinitionFolder:
                case ObteTo.Gdm.KeyRefType.CurveFolders:
                case ObteTo.Gdm.KeyRefType.SharedCrvFolders:
                case ObteTo.Gdm.KeyRefType.SharedDefFolder:
                    CaptionBar.SetCaption(caption, image);
                    break;
                case ObteTo.Gdm.KeyRefType.RulePackages:
                case ObteTo.Gdm.KeyRefType.Scripts:
                    CaptionBar.SetCaption(caption, image);
                    break;
                case ObteTo.Gdm.KeyRefType.ShapeDefFolder:
                    CaptionBar.SetCaption(caption, image);
                    break;
                default:
                    break;

            }
        }


        /// <summary>
        /// The filters view is always aborted, but browser work is aborted only when the current
        /// tree selection belongs to this form.
        /// </summary>
        public void Abort()
        {
            ObteTo.Gdm.KeyInfo ki = Folders.SelNodeInfo;

            FiltersView1.Abort();
            if (IsKeyOwned(ki))
                _IdeBrowser.Abort();
        }

        /// <summary>
        /// After this call SelColumn returns null and the browser holds no rows or paging position.
        /// </summary>
        private void ResetBrowseInfo()
        {
            _IdeBrowser.ResetPageInfo();
            _IdeBrowser.Clear();
            _SelCol = null;
        }


        /// <summary>
        /// Goes further than ResetBrowseInfo: the caption is reset and the browser shows no view's
        /// columns.
        /// </summary>
        public void Reset()
        {
            ResetBrowseInfo();
            CaptionBar.Reset();

            _IdeBrowser.Reset();
            _IdeBrowser.ShowColumns(IdeViewMode.None);
        }

        /// <summary>
        /// Selects the pane DkPane1 returns for index 1, then moves keyboard focus to the report
        /// control.
        /// </summary>
        public void SelectBrowser()
        {
            DkPane1.get_Panes(1).Select();
            rptCurves.Select();
            rptCurves.Focus();
        }

        public bool IsFiltersPaneShown()
        {
            // Shown means the pane exists and is not closed; a missing pane counts as hidden.
            XU.Pane pane = DkPane2.FindPane((int)PaneManager.PaneId.FiltersView);
            return pane != null && !pane.Closed;
        }

        public void ShowFiltersPane()
        {
            XU.Pane pane = DkPane2.FindPane((int)PaneManager.PaneId.FiltersView);
            // Does nothing when the pane is missing or already open, so repeated calls are
            // harmless.
            if (pane == null || !pane.Closed) return;

            DkPane2.ShowPane(pane.Id);
            FiltersView1.RecalcLayout();

            Application.DoEvents();
        }

        public void HideFiltersPane()
        {
            // Passes an empty key. The private overload has only a default branch, so the result
            // is the same as for any other key.
            this.HideFiltersPane(new ObteTo.Gdm.KeyInfo());
        }

        /// <summary>
        /// The work runs only when the pane exists and is open. Closing also clears the filters, so
        /// a hidden pane leaves no filter applied.
        /// </summary>
        private void HideFiltersPane(ObteTo.Gdm.KeyInfo ki)
        {
            switch (ki.RefType)
            {
                default:
                    XU.Pane pane = DkPane2.FindPane((int)PaneManager.PaneId.FiltersView);
                    if (pane != null && !pane.Closed)
                    {
                        pane.Close();
                        FiltersView1.ClearFilters();
                        FiltersView1.RecalcLayout();
                        Application.DoEvents();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true only when it changed the layout. Product keys need DefinitionData and
        /// CurvesView shown and OtherCurves closed. Definition and shape keys need all three shown.
        /// Any other key gets them closed.
        /// </summary>
        private bool ToggleViewPanes(ObteTo.Gdm.KeyInfo ki)
        {
            switch (ki.RefType)
            {
                case ObteTo.Gdm.KeyRefType.Collection3rdFolder:
                case ObteTo.Gdm.KeyRefType.CollectionFolder:
                case ObteTo.Gdm.KeyRefType.CollectionFolder3rd:
                case ObteTo.Gdm.KeyRefType.Source3rd:
                case ObteTo.Gdm.KeyRefType.ProductFolders:
                    // Any one pane out of place triggers the whole switch. Example: CurvesView
                    // closed while DefinitionData is shown is enough to save, rearrange and
                    // restore.
                    if (!DkPane2.IsPaneShown((int)PaneManager.PaneId.DefinitionData) ||
                        !DkPane1.IsPaneShown((int)PaneManager.PaneId.CurvesView) ||
                        !DkPane1.IsPaneClosed((int)PaneManager.PaneId.OtherCurves))
                    {
                        this.SaveViewPanesState();
                        DkPane2.ShowPane((int)PaneManager.PaneId.DefinitionData);
                        DkPane1.ShowPane((int)PaneManager.PaneId.CurvesView);
                        DkPane1.ClosePane((int)PaneManager.PaneId.OtherCurves);
                        // Restores a saved DkPane1 layout under the state key GetStateKey gives
                        // for 8. The restored layout may close panes, so the two checks after it
                        // reopen the ones this group needs.
                        ObteTo.Gdm.Settings.SettingsManager.RestoreState(DkPane1.GetStateKey(8), DkPane1);

                        if (DkPane2.IsPaneClosed((int)PaneManager.PaneId.DefinitionData))
                            DkPane2.ShowPane((int)PaneManager.PaneId.DefinitionData);

                        if (DkPane1.IsPaneClosed((int)PaneManager.PaneId.CurvesView))
                            DkPane1.ShowPane((int)PaneManager.PaneId.CurvesView);

                        return true;
                    }
                    break;
                case ObteTo.Gdm.KeyRefType.SharedDefFolder:
                case ObteTo.Gdm.KeyRefType.DefByAttrFolder:
                case ObteTo.Gdm.KeyRefType.DefByParamsFolder:
                case ObteTo.Gdm.KeyRefType.DefinitionFolder:
                case ObteTo.Gdm.KeyRefType.DefHierarchyFolder:
                case ObteTo.Gdm.KeyRefType.ShapeDefFolder:
                    if (!DkPane2.IsPaneShown((int)PaneManager.PaneId.DefinitionData) ||
                        !DkPane1.IsPaneShown((int)PaneManager.PaneId.OtherCurves) ||
                        !DkPane1.IsPaneShown((int)PaneManager.PaneId.CurvesView))
                    {
                        // Saves the old layout first, then shows all three panes before restoring
                        // the layout stored under the state key for 2.
                        this.SaveViewPanesState();
                        DkPane2.ShowPane((int)PaneManager.PaneId.DefinitionData);
                        DkPane1.ShowPane((int)PaneManager.PaneId.OtherCurves);
                        DkPane1.ShowPane((int)PaneManager.PaneId.CurvesView);
                        ObteTo.Gdm.Settings.SettingsManager.RestoreState(DkPane1.GetStateKey(2), DkPane1);

                        // Restoring state can close panes that the group requires, so each one is
                        // checked and shown again.
                        if (DkPane2.IsPaneClosed((int)PaneManager.PaneId.DefinitionData))
                            DkPane2.ShowPane((int)PaneManager.PaneId.DefinitionData);

                        if (DkPane1.IsPaneClosed((int)PaneManager.PaneId.OtherCurves))
                            DkPane1.ShowPane((int)PaneManager.PaneId.OtherCurves);

                        if (DkPane1.IsPaneClosed((int)PaneManager.PaneId.CurvesView))
                            DkPane1.ShowPane((int)PaneManager.PaneId.CurvesView);

                        return true;
                    }
                    break;
                default:
                    if (DkPane2.IsPaneShown((int)PaneManager.PaneId.DefinitionData) ||
                        DkPane1.IsPaneShown((int)PaneManager.PaneId.OtherCurves) ||
                        DkPane1.IsPaneClosed((int)PaneManager.PaneId.CurvesView))
                    {
                        // Saves before closing so the layout of the view being left can be
                        // restored when the user returns to it.
                        this.SaveViewPanesState();
                        DkPane2.ClosePane((int)PaneManager.PaneId.DefinitionData);
                        DkPane1.ClosePane((int)PaneManager.PaneId.OtherCurves);
                        DkPane1.ClosePane((int)PaneManager.PaneId.CurvesView);
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Only the definition, product and shape view modes store their layout, keyed by the
        /// numeric view mode; leaving any other mode saves nothing and keeps existing stored
        /// layouts.
        /// </summary>
        private void SaveViewPanesState()
        {
            switch (_ViewMode)
            {
                case IdeViewMode.CurveDefinitions:
                case IdeViewMode.CurveProducts:
                case IdeViewMode.ShapeDefinitions:
                    ObteTo.Gdm.Settings.SettingsManager.SaveState(DkPane1.GetStateKey((int)_ViewMode), DkPane1);
                    break;
            }
        }

        #endregion

        #region Properties

        public XR.ReportColumn SelColumn
        {
            get { return _SelCol; }
        }

        /// <summary>
        /// Always CurveDefinitions, whatever the current view.
        /// </summary>
        public IdeViewMode HandledViews
        {
            get { return IdeViewMode.CurveDefinitions; }
        }

        public IdeBrowserExt Browser
        {
            get { return _IdeBrowser; }
        }

        public ObteTo.Gdm.Controls.CaptionBar CaptionBar
        {
            get { return cbCurves; }
        }

        public IdeViewMode ViewMode
        {
            get { return _ViewMode; }
            // Assigning the current value does nothing. A change asks Folders to raise its
            // after-select notification again so the display can be rebuilt.
            // frmExplorer_IdeFolderAfterSelect writes the _ViewMode field directly, so it does not
            // trigger this.
            protected internal set
            {
                if (_ViewMode == value) return;
                _ViewMode = value;
                Folders.RaiseOnAfterSelect();
            }
        }

        #endregion

        #region Event Handling (IdeBrowser)

        /// <summary>
        /// Uses the parameterless IsKeyOwned. The results text is shown only for owned selections;
        /// otherwise the info text is cleared.
        /// </summary>
        private void IdeBrowser_OnPopulate(object sender, EventArgs e)
        {
            cbCurves.InfoText = this.IsKeyOwned() ? _IdeBrowser.ResultsText : null;
        }

        /// <summary>
        /// Unlike OnPopulate, this updates the text unconditionally and also hands the browser's
        /// navigator to the menus.
        /// </summary>
        private void IdeBrowser_OnFetchComplete(object sender, EventArgs e)
        {
            cbCurves.InfoText = _IdeBrowser.ResultsText;
            Menus.SetSearchNavigator(_IdeBrowser.Navigator);
        }

        /// <summary>
        /// Replays the sort-order handler with empty arguments so sort-dependent UI follows the
        /// restored state.
        /// </summary>
        private void IdeBrowser_OnRestoreState(object sender, EventArgs e)
        {
            rptCurves_SortOrderChanged(rptCurves, new EventArgs());
        }

        /// <summary>
        /// Inactive tabs ignore results. A new search replaces the menu navigator; a further page
        /// only moves the fetch pointer to the current page.
        /// </summary>
        private void IdeBrowser_OnSearchResult(object sender, SearchResultEventArgs e)
        {
            if (!this.IsActiveTab()) return;

            if (e.IsNew)
                Menus.SetSearchNavigator(e.Navigator);
            else
                Menus.SetFetchPtr(e.Navigator.CurrentPage);
        }

        private void IdeBrowser_OnStatusChanged(object sender, EventArgs e)
        {
            // The status text stays while either the filters view or the browser is still busy.
            if (FiltersView1.IsBusy || _IdeBrowser.IsBusy) return;
            this.ClearStatusText();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Collection is owned only when AppInfo.IsGcbRT is true; the 17 other listed types are
        /// always owned and every other type never is. When IsGcbRT is false, Collection selections
        /// skip frmExplorer_IdeFolderAfterSelect entirely.
        /// </summary>
        protected override bool IsKeyOwned(ObteTo.Gdm.KeyInfo key)
        {
            switch (key.RefType)
            {
                case ObteTo.Gdm.KeyRefType.Collection:
                    return AppInfo.IsGcbRT;
                case ObteTo.Gdm.KeyRefType.Source:
                case ObteTo.Gdm.KeyRefType.Source3rd:
                case ObteTo.Gdm.KeyRefType.ProductFolders:
                case ObteTo.Gdm.KeyRefType.CollectionFolder:
                case ObteTo.Gdm.KeyRefType.Collection3rdFolder:
                case ObteTo.Gdm.KeyRefType.CollectionFolder3rd:
                case ObteTo.Gdm.KeyRefType.DefHierarchyFolder:
                case ObteTo.Gdm.KeyRefType.DefinitionFolder:
                case ObteTo.Gdm.KeyRefType.CurveGroups:
                case ObteTo.Gdm.KeyRefType.CurveFolders:
                case ObteTo.Gdm.KeyRefType.SharedCrvFolders:
                case ObteTo.Gdm.KeyRefType.SharedDefFolder:
                case ObteTo.Gdm.KeyRefType.RulePackages:
                case ObteTo.Gdm.KeyRefType.Scripts:
                case ObteTo.Gdm.KeyRefType.ShapeDefFolder:
                case ObteTo.Gdm.KeyRefType.DefByParamsFolder:
                case ObteTo.Gdm.KeyRefType.DefByAttrFolder:
                    return true;
                default:
                    return false;
            }
        }

        protected override bool HasAction(int id)
        {
            return base.HasAction(id);
        }

        #endregion

        #region Event Handling (Form)

        /// <summary>
        /// Layout is suspended while settings apply, and keys are matched exactly; unmatched keys
        /// change nothing.
        /// </summary>
        private void frmExplorer_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            this.SuspendLayout();

            switch (e.Key)
            {
                case "Settings.Environment":
                    // A page size change re-pages the browser, so the menu navigator is reset to
                    // the browser's new navigator.
                    _IdeBrowser.SetPageInfo(ObteTo.Gdm.Settings.GlobalSettings.DefaultPageSize);
                    Menus.SetSearchNavigator(_IdeBrowser.Navigator);
                    break;
                case "Settings.ChartViewer":
                case "Settings.ChartViewer.DataChart":
                case "Settings.ChartViewer.DataGrid":
                case "Settings.ChartViewer.RangeScale":
                case "Settings.Formatting":
                case "Settings.ChartViewer.Statuses":
                    CurveDataChart1.UpdateSettings();
                    break;
                // A theme change reapplies the theme to the form and refreshes the chart.
                case "Settings.VisualThemes":
                    ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(this);
                    CurveDataChart1.UpdateSettings();
                    break;
                default:
                    break;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Initiate runs here only when the form is already shown. Otherwise the Shown handler
        /// calls it, so setup happens once the form is visible.
        /// </summary>
        private void frmExplorer_IdeInitiate(object sender, EventArgs e)
        {
            if (this.IsShown) Initiate();

            if (!Panes.IsDocViewPaneClosed)
                this.ShowDocumentation();
        }

        private void frmExplorer_IdeInitialized(object sender, EventArgs e) { }

        private void frmExplorer_IdeDisconnecting(object sender, HandleableEventArgs e)
        {
            // Unsubscribes everything when the IDE disconnects.
            this.UnsubscribeAll();
        }

        private void frmExplorer_Shown(object sender, EventArgs e)
        {
            Initiate();
        }

        /// <summary>
        /// Three cases. If the current selection is not owned, _SelNode is selected in the tree and
        /// task commands are shown. If it is owned but _SelNode is no longer in the tree,
        /// after-select is raised again to rebuild from the current selection. Otherwise only the
        /// task commands are shown. The menu filter and navigator are synced in every case.
        /// </summary>
        private void Initiate()
        {
            if (!this.IsKeyOwned())
            {
                Folders.SelectNode(_SelNode, true);
                Plugin.ShowTaskCmds();
            }
            else if (Folders.FindNode(_SelNode, true) == null)
            {
                Folders.RaiseOnAfterSelect();
            }
            else
            {
                Plugin.ShowTaskCmds();
            }

            Menus.SetFilter(_IdeBrowser.FilterText);
            Menus.SetSearchNavigator(_IdeBrowser.Navigator);
        }

        private void frmExplorer_IdePaneAction(object sender, IdePaneActionEventArgs e)
        {
            // Documentation is refreshed only when the DocViewer pane is activated; other panes
            // and actions are ignored.
            if (e.Pane.Id == (int)PaneManager.PaneId.DocViewer && e.Action == XtremeDockingPane.DockingPaneAction.PaneActionActivated)
                this.ShowDocumentation();
        }

        #endregion
    }
}
