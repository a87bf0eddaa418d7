/*
 * Handlers for the explorer's models report control and its filter view. Most of them read the
 * selected folder node's key from IdeFolders.SelNodeInfo and wrap the event data in an IdeMsg
 * argument object. When IsKeyOwned accepts the key, the message goes to _IdeBrowser.ProcessEvents,
 * and several handlers then fall back to _ModelMngr if Handled is not set; other keys go to
 * _Plugins.SendIdeMessage. Handled on the shared args decides whether handler results such as a
 * new value, a cancel flag, drag data or tooltip text are copied back into the control's event.
 * Mouse down and mouse move share _DragBox and _Dragging to decide when a drag starts.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using XtremeReportControl;
using Application = System.Windows.Forms.Application;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

#endregion

namespace ObteTo.Gdm.Ide
{
    internal partial class frmExplorer
    {
        private void rptModels_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {

            // Double-clicks on group header rows do nothing, so the code below always works on a
            // data row.
            if (GdmExtensions.IsGroupRow(e))
                return;

            // The selected folder node's key, not the clicked row, decides both where the message
            // goes and which RefType branch runs below.
            KeyInfo key = IdeFolders.SelNodeInfo;
            var args = new IdeBrowserEventArgs(rptModels.FocusedColumn, e.row, e.item);

            // Owned keys go through the browser and then the built-in actions. Other keys send
            // only the BrowserDoubleClick message to the plugins, with no fallback here.
            if (IsKeyOwned(key))
            {
                // The browser gets the first chance, and a handler that sets Handled stops the
                // modifier and type actions below.
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick, args));
                if (args.Handled)
                    return;

                // The modifier keys are checked before the type switch, so Ctrl or Shift
                // double-click adds the selection to the workspace or to the chart for every key
                // type.
                if (GdmGlobals.IsCtrlPressed)
                {
                    // The clicked row is marked selected before GetSelUri is read, and that result
                    // is used only when it is non-empty after trimming.
                    e.row.Selected = true;
                    string m = _IdeBrowser.GetSelUri();
                    if (!string.IsNullOrEmpty(Strings.Trim(m)))
                        Workspace.AddModel(m);
                }
                else if (GdmGlobals.IsShiftPressed)
                {
                    e.row.Selected = true;
                    var m = _IdeBrowser.GetSelUri();
                    if (!string.IsNullOrEmpty(Strings.Trim(m)))
                        AddToChart(m);
                }
                else
                {
                    // The action depends on the folder node's RefType and, for most types, also on
                    // _ViewMode. A view mode that no inner case lists does nothing.
                    switch (key.RefType)
                    {
                        case KeyRefType.Cube:
                        case KeyRefType.ReportDef:
                        case KeyRefType.LinksDef:
                            // The row record's Tag, converted to a string, is looked up as a
                            // folder node, and the folder tree's after-select is raised for it, as
                            // if that node had been picked in the tree.
                            Folders.RaiseOnAfterSelect(Folders.FindNode(System.Convert.ToString(((IReportRecord)e.row.Record).Tag), true));
                            break;
                        case KeyRefType.Scenario:
                        case KeyRefType.ScenarioOver:
                            // Scenario rows update the model in Model view and pick a consolidated
                            // version in Consolidation view. In other views they do nothing.
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Model:
                                    _ModelMngr.UpdateModel();
                                    break;
                                case IdeViewMode.Consolidation:
                                    SelectConsolidatedVersion();
                                    break;
                            }

                            break;
                        case KeyRefType.Model:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Model:
                                    _ModelMngr.UpdateModelData();
                                    break;
                                case IdeViewMode.Consolidation:
                                    SelectConsolidatedVersion();
                                    break;
                                case IdeViewMode.ModelLinks:
                                    _ModelMngr.UpdateModelLinks();
                                    break;
                                case IdeViewMode.Links:
                                    _ModelMngr.UpdateEvent();
                                    break;
                                case IdeViewMode.Identities:
                                    _ModelMngr.UpdateIdentity();
                                    break;
                            }

                            break;
                        case KeyRefType.Version:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Model:
                                    _ModelMngr.UpdateVersion();
                                    break;
                                case IdeViewMode.Links:
                                    _ModelMngr.UpdateEvent();
                                    break;
                                case IdeViewMode.Identities:
                                    _ModelMngr.UpdateIdentity();
                                    break;
                            }

                            break;
                        case KeyRefType.Tenor:
                            if (_ViewMode == IdeViewMode.Model)
                                _ModelMngr.UpdateTenor();
                            break;
                        case KeyRefType.MatrixTenor:
                            if (_ViewMode == IdeViewMode.Model)
                                _ModelMngr.UpdateMatrixTenor();
                            break;
                        case KeyRefType.Event:
                        case KeyRefType.Links:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Links:
                                    _ModelMngr.UpdateEvent();
                                    break;
                                case IdeViewMode.Identities:
                                    _ModelMngr.UpdateIdentity();
                                    break;
                            }

                            break;
                        case KeyRefType.BusinessEvent:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Links:
                                    _ModelMngr.UpdateEvent();
                                    break;
                                case IdeViewMode.Identities:
                                    _ModelMngr.UpdateIdentity();
                                    break;
                            }

                            break;
                        // Architecture and migration kinds take no action on double-click.
                        case KeyRefType.ArchitectureDiagram:
                        case KeyRefType.ArchitectureVersion:
                        case KeyRefType.ArchitectureStyle:
                        case KeyRefType.MigrationScript:
                        case KeyRefType.MigrationStyle:
                        case KeyRefType.MigrationVersion:
                            break;
                        case KeyRefType.CategoryKind:
                            // A positive node Id means a concrete category, so the model is
                            // updated. For example, Id 5 calls UpdateModel, while Id 0 or below
                            // opens the category named by the row's Tag. That Tag becomes null if
                            // it is not a string.
                            if (key.Id > 0)
                                _ModelMngr.UpdateModel();
                            else
                                SelectCategory(((IReportRecord)e.row.Record).Tag as string);
                            break;
                        case KeyRefType.Package:
                            SelectPackage(((IReportRecord)e.row.Record).Tag as string);
                            break;
                        case KeyRefType.Identity:
                        case KeyRefType.Workspace:
                            if (_ViewMode == IdeViewMode.Model)
                                _ModelMngr.UpdateModel();
                            break;
                        case KeyRefType.Formula:
                            // The selected browser item, typed as FormulaInfo, is handed to the
                            // IDE manager to open.
                            MyApp.IdeManager.OpenFormula(_IdeBrowser.GetSelItem<API.FormulaInfo>());
                            break;
                        case KeyRefType.DataSupplierKind:
                            SelectSupplier(((IReportRecord)e.row.Record).Tag as DataSupplier);
                            break;
                        case KeyRefType.XSource:
                            break;
                        case KeyRefType.TemplateKind:
                            // As with categories, a positive Id updates the model, and an Id of
                            // zero or below opens the row's TemplateInfo tag.
                            if (key.Id > 0)
                                _ModelMngr.UpdateModel();
                            else
                                SelectTemplate(((IReportRecord)e.row.Record).Tag as TemplateInfo);
                            break;
                        case KeyRefType.TemplateViewKind:
                            if (key.Id > 0)
                                _ModelMngr.UpdateModel();
                            else
                                SelectTemplateView(((IReportRecord)e.row.Record).Tag as TemplateInfo);
                            break;
                        case KeyRefType.GroupKind:
                            switch (key.Id)
                            {
                                // Drivers (-2) and excluded (-1) have no group kind on the server,
                                // so every node opens its group under its own kind.
                                default:
                                    SelectGroup(((IReportRecord)e.row.Record).Tag as GroupInfo);
                                    break;
                            }
                            break;
                        case KeyRefType.GroupItemKind:
                            // Group items jump to the Model case, so they get exactly the same
                            // view mode dispatch as model rows.
                            goto case KeyRefType.Model;
                        case KeyRefType.DataBrowser:
                            OpenSavedFolder();
                            break;
                        case KeyRefType.SbItem:
                        case KeyRefType.SbItemDef:
                            // Search result rows are dispatched by what the search looked for, not
                            // by view mode. Kinds other than Models and Templates do nothing.
                            switch (_SearchInfo.SearchFor)
                            {
                                case SearchKind.Models:
                                    _ModelMngr.UpdateModel();
                                    break;
                                case SearchKind.Templates:
                                    SelectTemplate(((IReportRecord)e.row.Record).Tag as TemplateInfo);
                                    break;
                            }

                            break;
                        default:
                            break;
                    }
                }
            }
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick, args), key);

        }

        private void FiltersView1_SelectionChanged(object sender, EventArgs e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;

            // Plugins may veto a filter change only when this tab is active and the key is theirs.
            // Owned keys, or an inactive tab, go straight to the reset.
            if (IsActiveTab() && !IsKeyOwned(key))
            {
                var args = new HandleableEventArgs();
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserFilterChanging, args), key);
                if (args.Handled)
                    return;
            }

            // Browse info, the filter menu and the browser are cleared before new results are
            // requested, so a type with no case below is left with an empty browser.
            ResetBrowseInfo();
            Menus.ClearFilter();
            _IdeBrowser.Reset();
            // DoEvents runs queued window messages, such as the cleared view's repaint, before
            // loading. Other handlers can also run re-entrantly at this point.
            Application.DoEvents();

            // The flag is set on every change that passes the veto, and nothing in this handler
            // clears it.
            _RaisedFiltersChanged = true;

            // An active filter shows criteria results. Otherwise Templates show the child of
            // Data.Templates with the node's Id, and TemplateViews show the view with that Id.
            // Tenors always show results, even when unfiltered.
            switch (key.RefType)
            {
                case KeyRefType.Templates:
                    if (FiltersView1.IsFiltered)
                        _IdeBrowser.ShowResults(FiltersView1.GetCriteria());
                    else
                        _IdeBrowser.ShowModels(Data.Templates.FindChild(key.Id), true);
                    break;
                case KeyRefType.TemplateViews:
                    if (FiltersView1.IsFiltered)
                        _IdeBrowser.ShowResults(FiltersView1.GetCriteria());
                    else
                        _IdeBrowser.ShowModels(Data.TemplateViews.Find(key.Id), true);
                    break;
                case KeyRefType.Tenors:
                    _IdeBrowser.ShowResults(FiltersView1.GetCriteria());
                    break;
            }

        }

        private void rptModels_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
        {
            KeyInfo key = IdeFolders.SelNodeInfo;
            // Here the key travels inside the IdeMsgEventArgs for plugins rather than as a
            // separate argument.
            var args = new IdeBrowserEventArgs(e.column, e.row, e.item);

            if (IsKeyOwned(key))
            {
                // If the browser leaves the change unhandled, the model manager processes the raw
                // control event.
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, args));
                if (!args.Handled)
                    _ModelMngr.ProcessValueChanged(e);
            }
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, args, key));

        }

        private void rptModels_ValueChanging(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangingEvent e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;
            // The change args let handlers supply a replacement value and a cancel flag.
            var args = new IdeBrowserChangeEventArgs(e.column, e.row, e.item);

            if (IsKeyOwned(key))
            {
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, args));
                if (!args.Handled)
                    _ModelMngr.ProcessValueChanging(e);
            }
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, args, key));

            // The control's pending value and cancel flag are overwritten only when some handler
            // set Handled, whether that was the browser or a plugin. The model manager path leaves
            // them as the control set them.
            if (!args.Handled)
                return;

            // NewValue and Cancel are both copied together, so a handler that sets Handled must
            // also set NewValue, or the edit takes whatever NewValue holds.
            e.newValue = args.NewValue;
            e.cancel = args.Cancel;
        }

        private void rptModels_InplaceButtonDown(object sender, AxXtremeReportControl._DReportControlEvents_InplaceButtonDownEvent e)
        {
            KeyInfo key = IdeFolders.SelNodeInfo;
            // Only the clicked in-place button is passed. The row and column are not part of the
            // args.
            var args = new IdeBrowserButtonClickEventArgs(e.button);

            if (IsKeyOwned(key))
            {
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, args));
                if (!args.Handled)
                    _ModelMngr.ProcessInplaceButtonDown(e);
            }
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, args, key));

        }

        private void rptModels_RequestEdit(object sender, AxXtremeReportControl._DReportControlEvents_RequestEditEvent e)
        {
            KeyInfo key = IdeFolders.SelNodeInfo;
            var args = new IdeBrowserEventArgs(e.column, e.row, e.item);

            // Edit requests have no model manager fallback: the browser or a plugin decides.
            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, args, key));

            // The edit is cancelled or allowed according to args.Cancel only when a handler set
            // Handled. Otherwise the control's own decision stands.
            if (args.Handled)
                e.cancel = args.Cancel;
        }

        private void rptModels_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;
            var args = new KeyEventArgs(GdmExtensions.GetKeyData(e));

            // Keyboard row selection happens first and for every key, before either the browser or
            // a plugin sees the key.
            GdmExtensions.SelectRow(rptModels, GdmExtensions.GetKeyData(e));

            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyDown, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserKeyDown, args, key));

        }

        private void rptModels_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // The Apps (context menu) key is not forwarded as a key-up. Instead it is routed
            // through SimulateMenuEvent to rptModels_MouseUpEvent, so the keyboard opens the same
            // menu path as a mouse release.
            if (GdmExtensions.GetKeyData(e) != Keys.Apps)
            {
                KeyInfo key = IdeFolders.SelNodeInfo;
                var args = new KeyEventArgs(GdmExtensions.GetKeyData(e));

                if (IsKeyOwned(key))
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyUp, args));
                else
                    _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserKeyUp, args, key));
            }
            else
                GdmExtensions.SimulateMenuEvent(rptModels, e, rptModels_MouseUpEvent);
        }

        private void rptModels_RowExpanded(object sender, AxXtremeReportControl._DReportControlEvents_RowExpandedEvent e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;
            // Only the expanded row is passed, and the column and item are null.
            var args = new IdeBrowserEventArgs(null, e.row, null);

            if (IsKeyOwned(key))
            {
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded, args));
                // Unhandled expansions go to the model manager, which receives the raw control
                // event.
                if (!args.Handled)
                    _ModelMngr.ProcessRowExpanded(e);
            }
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded, args, key));

        }

        private void rptModels_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            // The hit test decides whether a later mouse move may start a drag.
            var hit = rptModels.HitTest(e.x, e.y);
            // A left press on a row in the report area arms a drag box of
            // SystemInformation.DragSize centred on the press point. For example, with a 4 by 4
            // drag size and a press at (100, 50), the box is (98, 48, 4, 4), so a move to x 102
            // leaves it. Any other press clears the box, which disables dragging.
            if (GdmExtensions.GetMouseButtons(e) == MouseButtons.Left && hit.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && hit.Row != null)
                _DragBox = new Rectangle(new Point(e.x - SystemInformation.DragSize.Width / 2, e.y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            else
                _DragBox = Rectangle.Empty;

            // Each press clears the dragging flag, so a finished drag does not block the next one.
            _Dragging = false;

            KeyInfo key = IdeFolders.SelNodeInfo;
            // The mouse button value is converted to MouseButtons. Clicks and wheel delta are
            // passed as zero.
            var args = new MouseEventArgs(GdmExtensions.GetMouseButtons(e), 0, e.x, e.y, 0);

            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseDown, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserMouseDown, args, key));
        }

        private void rptModels_MouseMoveEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
        {

            // The drag starts only once: the left button must be held, a box must be armed, the
            // pointer must have left the box, and no drag may be running.
            if (_Dragging || GdmExtensions.GetMouseButtons(e) != MouseButtons.Left || _DragBox == Rectangle.Empty || _DragBox.Contains(e.x, e.y))
                return;

            KeyInfo key = IdeFolders.SelNodeInfo;
            var args = new IdeBrowserDragEventArgs();

            // Handlers are offered the drag only when this tab is active. When it is not, no
            // handler sees args.
            if (IsActiveTab())
            {
                if (IsKeyOwned(key))
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, args));
                else
                    _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, args), key);
            }

            // The flag is set before DoDragDrop, which blocks until the drop ends, so mouse moves
            // during the drag return early.
            _Dragging = true;

            // A handler that set Handled supplies the data and allowed effects. Otherwise the
            // selected URIs are dragged with Copy and Link allowed.
            if (args.Handled)
                DoDragDrop(args.Data, args.AllowedEffect);
            else
                DoDragDrop(GdmExtensions.AsDataObject(_IdeBrowser.GetSelUris(TriState.Default)), DragDropEffects.Copy | DragDropEffects.Link);

        }

        private void rptModels_SelectionChanged(object sender, EventArgs e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;
            var args = new HandleableEventArgs();

            // Group rows are deselected before anyone is notified, so handlers see a selection of
            // data rows only.
            rptModels.DeselectGroupRows();

            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSelectionChanged, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserSelectionChanged, args), key);

        }

        private void rptModels_SortOrderChanged(object sender, EventArgs e)
        {

            KeyInfo key = IdeFolders.SelNodeInfo;
            // The control's current sort order is passed along so handlers can react to it.
            var args = new IdeBrowserSortOrderEventArgs(rptModels.SortOrder);

            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged, args), key);

        }

        private void rptModels_GetToolTipInfo(object sender, AxXtremeReportControl._DReportControlEvents_GetToolTipInfoEvent e)
        {

            // On an inactive tab the tooltip is left as the control built it, and no handler is
            // asked.
            if (!IsActiveTab())
                return;

            KeyInfo key = IdeFolders.SelNodeInfo;
            // The column is found by the item's Index, and the row and item come from the
            // control's tooltip info.
            var args = new IdeBrowserToolTipEventArgs(rptModels.Columns.Find(((IReportRecordItem)e.toolTipInfo.Item).Index), e.toolTipInfo.Row, e.toolTipInfo.Item);

            if (IsKeyOwned(key))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args));
            else
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args), key);

            // The tooltip text is replaced, after trimming, only when a handler set Handled.
            // Otherwise the control's own text is kept.
            if (args.Handled)
                e.toolTipInfo.Text = Strings.Trim(args.ToolTipText);
        }
    }
}
