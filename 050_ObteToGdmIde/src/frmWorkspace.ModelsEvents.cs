/*
 * Handles the events of the models report grid (rptModels) and the filters view on the workspace
 * form. Most grid handlers wrap the event in browser event args and pass it to
 * _IdeBrowser.ProcessEvents first. They fall back to _ModelMngr only when no listener set Handled.
 * A double-click picks a model-manager update from the folder node's reference type and the
 * current view mode. Mouse down and mouse move share _DragBox and _Dragging to start a drag once
 * the pointer leaves the system drag rectangle, and the filters-view events resize the filters
 * docking pane.
 */
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        /// <summary>
        /// Grouping rows are ignored, browser listeners can consume the event, and Shift adds the
        /// selection to the chart; otherwise an update is picked from the selected folder node and
        /// _ViewMode.
        /// </summary>
        private void rptModels_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            var selInfo = default(KeyInfo);
            IdeBrowserEventArgs args = default(IdeBrowserEventArgs);
            string uri = null;

            if (GdmExtensions.IsGroupRow(e))
                return;

            // The reference type comes from the node selected in Folders, not from the
            // double-clicked grid row, so the same row can trigger different updates depending on
            // the tree selection.
            selInfo = Folders.SelNodeInfo;

            args = new IdeBrowserEventArgs(rptModels.FocusedColumn, e.row, e.item);
            // If a listener sets Handled, the handler returns before the Shift check, so the chart
            // path is skipped as well.
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick, args));
            if (args.Handled)
                return;

            if (GdmGlobals.IsShiftPressed)
            {
                // The clicked row is marked selected before GetSelUri is read, so the row shows up
                // in the selection; an empty or whitespace-only URI adds nothing to the chart.
                e.row.Selected = true;
                uri = _IdeBrowser.GetSelUri();
                if (!string.IsNullOrEmpty(Strings.Trim(uri)))
                    AddToChart(uri);
                return;
            }

            // Any pairing of reference type and view mode not listed falls through with no update;
            // for example, a Metric node in Evolution mode does nothing.
            switch (selInfo.RefType)
            {
                case KeyRefType.KeyRefType_Database:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            _ModelMngr.UpdateModel();
                            break;
                        case IdeViewMode.Consolidation:
                            SelectConsolidatedVersion();
                            break;
                    }

                    break;
                case KeyRefType.KeyRefType_Data:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            _ModelMngr.UpdateModelData();
                            break;
                        case IdeViewMode.Consolidation:
                            SelectConsolidatedVersion();
                            break;
                        case IdeViewMode.Relationship:
                            _ModelMngr.UpdateModelLinks();
                            break;
                        case IdeViewMode.Evolution:
                            _ModelMngr.UpdateEvent();
                            break;
                        case IdeViewMode.Granularity:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }

                    break;
                case KeyRefType.Version:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            _ModelMngr.UpdateVersion();
                            break;
                        case IdeViewMode.Evolution:
                            _ModelMngr.UpdateEvent();
                            break;
                        case IdeViewMode.Granularity:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }

                    break;
                case KeyRefType.KeyRefType_Entity:
                case KeyRefType.KeyRefType_Smp:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            break;
                        case IdeViewMode.Evolution:
                            _ModelMngr.UpdateEvent();
                            break;
                        case IdeViewMode.Granularity:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }

                    break;
                case KeyRefType.KeyRefType_Metric:
                    if (_ViewMode == IdeViewMode.All)
                        _ModelMngr.UpdateTenor();
                    break;
                case KeyRefType.User:
                case KeyRefType.Group:
                    // All is already different from Granularity, so this breaks in every mode
                    // except Granularity, which is the only one that reaches UpdateIdentity.
                    if (_ViewMode == IdeViewMode.All || _ViewMode != IdeViewMode.Granularity)
                        break;
                    _ModelMngr.UpdateIdentity();
                    break;
                case KeyRefType.KeyRefType_Background:
                case KeyRefType.KeyRefType_DiagPages:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            break;
                        case IdeViewMode.Evolution:
                            _ModelMngr.UpdateEvent();
                            break;
                        case IdeViewMode.Granularity:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }

                    break;
                case KeyRefType.KeyRefType_MatrixVerticalCell:
                    if (_ViewMode == IdeViewMode.All)
                        _ModelMngr.UpdateMatrixTenor();
                    break;
                case KeyRefType.KeyRefType_Diag:
                case KeyRefType.KeyRefType_DiagShapes:
                    switch (_ViewMode)
                    {
                        case IdeViewMode.All:
                            break;
                        case IdeViewMode.Evolution:
                            _ModelMngr.UpdateEvent();
                            break;
                        case IdeViewMode.Granularity:
                            _ModelMngr.UpdateIdentity();
                            break;
                    }

                    break;
                // For instrument nodes only Evolution mode triggers an update; All and every other
                // mode do nothing.
                case KeyRefType.KeyRefType_Instr:
                    if (_ViewMode == IdeViewMode.All)
                        break;
                    if (_ViewMode == IdeViewMode.Evolution)
                        _ModelMngr.UpdateEvent();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The filters pane is shown while the filters view has columns and is hidden otherwise,
        /// with an empty KeyInfo passed to HideFiltersPane.
        /// </summary>
        private void FiltersView1_TogglePane(object sender, EventArgs e)
        {
            if (FiltersView1.HasColumns)
            {
                ShowFiltersPane();
            }
            else
            {
                var argObj = default(KeyInfo);
                HideFiltersPane(argObj);
            }
        }

        private void FiltersView1_ViewChanging(object sender, EventArgs e)
        {
            // Does nothing if the docking host is missing or has no panes, or if the new view mode
            // is Standard; otherwise it caps the filters pane at the view's minimum height before
            // the layout is recalculated.
            if (DkPane3 is null || DkPane3.PanesCount == 0 ||
                FiltersView1.ViewMode == ObteTo.Gdm.Dialogs.FiltersViewMode.Standard)
                return;
            (DkPane3.FindPane(PaneId.ViewFilters) as IPane).SetHeightLimit(FiltersView1.MinimumSize.Height);
            DkPane3.RecalcLayout();
            DkPane3.NormalizeSplitters();
        }

        /// <summary>
        /// Runs only once the filters view is in Standard mode, and sets the pane's height limit
        /// for that mode.
        /// </summary>
        private void FiltersView1_ViewChanged(object sender, EventArgs e)
        {
            if (DkPane3 is null || DkPane3.PanesCount == 0 ||
                FiltersView1.ViewMode != ObteTo.Gdm.Dialogs.FiltersViewMode.Standard)
                return;
            IPane pane = DkPane3.FindPane(PaneId.ViewFilters) as IPane;
            // The single-value limit of 76 is applied before RecalcLayout and NormalizeSplitters,
            // and the 76–180 range only afterwards. The relayout therefore uses the first limit,
            // and the range then applies to the pane.
            pane.SetHeightLimit(76);
            DkPane3.RecalcLayout();
            DkPane3.NormalizeSplitters();
            pane.SetHeightLimit(76, 180);
        }

        private void rptModels_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
        {
            // Extension listeners see the edited value first; _ModelMngr processes it only if none
            // of them handled it.
            var argArgs = new IdeBrowserEventArgs(e.column, e.row, e.item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, argArgs));
            if (argArgs.Handled)
                return;

            _ModelMngr.ProcessValueChanged(e);
        }

        private void rptModels_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
        {
            var argArgs = new IdeBrowserEventArgs(e.column, e.row, e.item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, argArgs));
            if (argArgs.Handled)
                return;

            _ModelMngr.ProcessValueChanging(e);
        }

        private void rptModels_InplaceButtonDown(object sender, _DReportControlEvents_InplaceButtonDownEvent e)
        {
            // In-place button presses go to listeners with only the button, and _ModelMngr gets
            // them when no listener handles them.
            var argArgs = new IdeBrowserButtonClickEventArgs(e.button);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, argArgs));
            if (argArgs.Handled)
                return;

            _ModelMngr.ProcessInplaceButtonDown(e);
        }

        private void rptModels_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
        {
            // There is no model-manager fallback here: e.cancel is written only when a listener
            // handled the request, and otherwise the control's value is left as it is.
            var argArgs = new IdeBrowserEventArgs(e.column, e.row, e.item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, argArgs));
            if (argArgs.Handled)
                e.cancel = argArgs.Cancel;
        }

        private void rptModels_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            // rptModels.SelectRow is called with the key data before the key-down message is sent
            // to the browser listeners.
            rptModels.SelectRow(e.GetKeyData());
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyDown,
                new KeyEventArgs(e.GetKeyData())));
        }

        private void rptModels_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            // The Apps (context-menu) key is routed through rptModels_MouseUpEvent by way of
            // SimulateMenuEvent instead of being forwarded as a key-up message.
            if (e.GetKeyData() == Keys.Apps)
                rptModels.SimulateMenuEvent(e, rptModels_MouseUpEvent);
            else
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyUp,
                    new KeyEventArgs(e.GetKeyData())));
        }

        private void rptModels_RowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
        {
            var argsBrowser = new IdeBrowserEventArgs(null, e.row, null);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded, argsBrowser));
            if (argsBrowser.Handled)
                return;

            _ModelMngr.ProcessRowExpanded(e);
        }

        private void rptModels_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            // A drag box is armed only for a left press on a row inside the report area. It is
            // centered on the press point; with a 4×4 system drag size, a press at (100, 50) gives
            // a rectangle at (98, 48) of size 4×4. Any other press sets Rectangle.Empty, which
            // blocks dragging until the next press.
            XtremeReportControl.ReportHitTestInfo info = rptModels.HitTest(e.x, e.y);
            _DragBox = info.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && info.Row != null && e.GetMouseButtons() == MouseButtons.Left
                ? new Rectangle(new Point(e.x - SystemInformation.DragSize.Width / 2, e.y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize)
                : Rectangle.Empty;
            _Dragging = false;
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseDown,
                new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0)));
        }

        private void rptModels_MouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
        {
            // A drag starts only while the left button is held with an armed box, no drag running
            // yet, and the pointer outside the box.
            if (_Dragging || e.GetMouseButtons() != MouseButtons.Left || _DragBox == Rectangle.Empty ||
                _DragBox.Contains(e.x, e.y))
                return;
            var argArgs = new IdeBrowserDragEventArgs();
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, argArgs));
            // _Dragging is set before DoDragDrop, which blocks until the drop ends, so further
            // move events for this press cannot start a second drag.
            _Dragging = true;
            // By default the selected URIs are dragged as a data object allowing Link or Copy; a
            // handling listener supplies its own data and allowed effects instead.
            if (!argArgs.Handled)
                DoDragDrop(GdmExtensions.AsDataObject(_IdeBrowser.GetSelUris(TriState.True)),
                    DragDropEffects.Link | DragDropEffects.Copy);
            else
                DoDragDrop(argArgs.Data, argArgs.AllowedEffect);
        }

        private void rptModels_SelectionChanged(object sender, EventArgs e)
        {
            // Grouping rows are deselected before listeners are told, so the selection they read
            // holds only data rows.
            rptModels.DeselectGroupRows();
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSelectionChanged,
                new HandleableEventArgs()));
        }

        private void rptModels_SortOrderChanged(object sender, EventArgs e)
        {
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged,
                new IdeBrowserSortOrderEventArgs(rptModels.SortOrder)));
        }

        private void rptModels_GetToolTipInfo(object sender, _DReportControlEvents_GetToolTipInfoEvent e)
        {
            // The column is looked up from the item's index, and the tooltip text is replaced,
            // after trimming, only when a listener handled the request.
            var args = new IdeBrowserToolTipEventArgs(rptModels.Columns.Find(e.toolTipInfo.Item.Index),
                e.toolTipInfo.Row, e.toolTipInfo.Item);
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args));
            if (args.Handled)
                e.toolTipInfo.Text = Strings.Trim(args.ToolTipText);
        }

        private void rptModels_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            // The filter highlight is applied before listeners draw. doDefault is cleared when a
            // listener handled the item, so the control then skips its own drawing, and any
            // exception from the listeners is swallowed inside the paint event.
            GdmExtensions.HighlightFilter(rptModels, e);
            try
            {
                var dItem = new IdeBrowserDrawItemEventArgs(e);
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, dItem));
                e.doDefault = !dItem.Handled;
                dItem.Dispose();
            }
            catch { }
        }

        private void rptModels_DrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
        {
            // Preview items follow the same pattern as normal items, but without the filter
            // highlight.
            try
            {
                var dItem = new IdeBrowserDrawItemEventArgs(e);
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawPreviewItem, dItem));
                e.doDefault = !dItem.Handled;
                dItem.Dispose();
            }
            catch { }
        }
    }
}
