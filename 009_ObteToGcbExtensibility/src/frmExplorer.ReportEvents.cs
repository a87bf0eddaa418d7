/*
 * Routes mouse, keyboard, editing, sorting, tooltip and drawing events from the rptCurves report
 * control to the browser extension through _IdeBrowser.ProcessEvents, each wrapped in an
 * IdeMsgEventArgs tagged with the matching IdeMsg. Most handlers read the selected folder node
 * from Folders.SelNodeInfo and forward only when IsKeyOwned accepts it. After forwarding, they
 * check args.Handled to copy results back into the control's event or to skip the built-in
 * behaviour. When a right-click or double-click is not handled, the form falls back to its own
 * context menu or editor, chosen by the node's KeyRefType. MouseDown, MouseMove and MouseUp share
 * _DragBox and _Dragging to start one drag per gesture, and KeyUp reuses the right-click path for
 * the menu key.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Transforms;
using Newtonsoft.Json;
using ObteTo.Gdm.Base.API;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmExplorer : IdeFormExt
    {
        #region Reporting Event Handlers

        /// <summary>Handle events which may require the browser-specific context menu</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">MouseUp event arguments</param>
        private void rptCurves_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            KeyInfo ki = Folders.SelNodeInfo;

            // Any mouse release ends the gesture. The box set in MouseDown is cleared here, so
            // MouseMove cannot start a drag until there is another left press on a row.
            _Dragging = false;
            _DragBox = Rectangle.Empty;


        // Only the right button leads to a menu. Every other button is forwarded as BrowserMouseUp
        // in the else branch, without the IsKeyOwned check used elsewhere.
        if (e.GetMouseButtons() == MouseButtons.Right)
        {
            if (!rptCurves.Focused)
                rptCurves.Focus();


                ReportHitTestInfo hit = rptCurves.HitTest(e.x, e.y);

            // A hit inside the report area leads to the context menu. Any other hit location goes
            // to the column chooser in the else branch.
            if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                // Stores the clicked column in _SelCol so it can be used outside this handler.
                _SelCol = hit.Column;

                // Right-clicking where there is no row selects every row before the extension is
                // asked. The extension's right-click handler therefore sees the whole list as the
                // selection.
                if (hit.Row == null)
                    rptCurves.ExecSelCmd(ListSelectMethod.SelectAll);

                // The extension is asked first only when this is the active tab and the node is
                // owned. If the event comes back Handled, no built-in menu is built.
                if (IsActiveTab())
                {
                    var args = new IdeBrowserEventArgs(hit);

                    if (IsKeyOwned(ki))
                        _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRightClick, args));

                    if (args.Handled)
                        return;
                }

                    // The shared context menu is reused, so it is emptied and refilled on each
                    // right-click. Entries from a previous node type never carry over.
                    var NewMenu = Menus.ContextMenu;

                    NewMenu.Clear();

                    // Each group of KeyRefType values gets its own command list. Types without a
                    // case, such as ActiveCurveFolders or ProductGroups, leave the menu empty and
                    // cause the early return below.
                    switch (ki.RefType)
                {
                    case KeyRefType.Products:
                    case KeyRefType.BaseProducts:
                    case KeyRefType.HistoryProducts:
                    case KeyRefType.DashboardProducts:
                        NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_PRODUCT, "New Product");
                        NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_CLONE_PRODUCT, "Clone Product");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone); 
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Permissions, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_ImmediateWindow);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                            break;

                    case KeyRefType.DashboardGroups:
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_DASHBOARD_GROUP, "New Dashboard Group");
                            // CmdIds.Run and CmdIds.Lock are shared command ids shown with
                            // captions for this node type. The curve and shape menus reuse the
                            // same Run id with their own captions.
                            NewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Run, "Run Dashboard Group Curves", CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_ExportXMLDashboardGroup);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_DASHBOARD_LOCK);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_DASHBOARD_APPROVE, "Approve/Unapprove", CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Lock, "Lock/Unlock"); 
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                            break;

                    case KeyRefType.Curves:
                    case KeyRefType.Containers:
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_CURVE_FOLDER, "New Curve Folder");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                            break;

                    case KeyRefType.ProductCurves:
                    case KeyRefType.CurveDefinitions:
                    case KeyRefType.Dashboards:
                    case KeyRefType.HistoryCurves:
                    case KeyRefType.BaseCurves:
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_CURVE, "New Curve Definition");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_CLONE_CURVE, "Clone Curve Definition");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Run, "Run Curve");
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Permissions, CommandBarControlOption.xtpOptionNone);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_RealTimeResults);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_ImmediateWindow);
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);

                        // Controls added as xtpControlButtonPopup act as sub-menus. The AddEx
                        // calls made on them place entries under "Add Curves To" and, further
                        // down, under "Validations".
                        CommandBarControl addTo = NewMenu.AddEx(XTPControlType.xtpControlButtonPopup, 0, "Add Curves To", CommandBarControlOption.xtpOptionNone);
                            addTo.AddEx(XTPControlType.xtpControlButton, ID_CurveActions_AddCurvesToDashboardGroup);
                            addTo.AddEx(XTPControlType.xtpControlButton, ID_CurveActions_AddCurvesToCurveFolder);
                            addTo.AddEx(XTPControlType.xtpControlButton, ID_CurveActions_AddCurvesToProduct, CommandBarControlOption.xtpOptionNone);
                            addTo.AddEx(XTPControlType.xtpControlButton, ID_CurveActions_AddCurvesToControlLimits);

                        CommandBarControl valid = NewMenu.AddEx(XTPControlType.xtpControlButtonPopup, ID_Rules, "Validations", CommandBarControlOption.xtpOptionNone);
                        valid.AddEx(XTPControlType.xtpControlButton, Plugin.CM_ADD_RULEPACKAGE);
                        valid.AddEx(XTPControlType.xtpControlButton, Plugin.CM_ADD_RULEPACKAGE_TO_NEW_DASHBOARD_GROUP);
                            // This entry is added to the top-level menu, not to the Validations
                            // popup created just above.
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_ADD_DRs_TO_VALIDATIONS);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                            break;

                    case KeyRefType.ShapeSets:
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_SHAPE_DEFINITION, "New Shape Definition");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, CmdIds.Run, "Run Shape");
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                        break;

                    case KeyRefType.RuleContainers:
                        NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_RULEPACKAGE, "New Rule Package");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_CLONE_RULEPACKAGE, "Clone Rule Package");
                            NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                        break;

                    case KeyRefType.Scripts:
                            NewMenu.AddEx(XTPControlType.xtpControlButton, Plugin.CM_NEW_SCRIPT, "New Script");
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Reports_CreateDefault, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save, CommandBarControlOption.xtpOptionNone);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_Save_As);
                        NewMenu.AddEx(XTPControlType.xtpControlButton, ID_DeleteProduct, CommandBarControlOption.xtpOptionNone);
                        break;

                    default:
                        break;
                }

                // With an empty menu nothing pops up. For example, right-clicking empty space on
                // an unlisted node type returns here, and the SelectAll done earlier stays in
                // effect.
                if (!NewMenu.HasControls())
                    return;

                    // For a click on empty space, SelectedRows is emptied again before the
                    // built-in menu appears. So the SelectAll above only affects what the
                    // extension saw.
                    if (hit.Row == null)
                        rptCurves.SelectedRows.DeleteAll();

                    NewMenu.ShowPopup();
                }
            else
            {
                // A right-click outside the report area opens the dialog for choosing which
                // columns the report shows.
                Dialogs.ShowSelectColumns(rptCurves);
            }
        }
            else
            {
                // Rebuilds the control's event as a WinForms MouseEventArgs with zero clicks and
                // zero wheel delta. This path forwards even when the selected node is not owned.
                var me = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, me));
            }
        }
    
        /// <summary>Handle event: Row double-clicked</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">RowDblClick event arguments</param>
        private void rptCurves_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
    {
            KeyInfo ki = Folders.SelNodeInfo;

            // Unlike the other handlers, an unowned node ends the handler entirely. Neither the
            // extension nor the built-in editors below react.
            if (!IsKeyOwned(ki))
                return;

            // Group header rows are ignored, so only data rows reach the extension or an editor.
            if (e.IsGroupRow())
                return;

            // The column comes from the report's focused column, because only the row and item are
            // taken from the double-click event.
            var args = new IdeBrowserEventArgs(rptCurves.FocusedColumn, e.row, e.item);

            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick, args));
            // A Handled result from the extension replaces the built-in action chosen by the
            // switch below.
            if (args.Handled)
                return;

            switch (ki.RefType)
        {
                case KeyRefType.CurveFolders:   // Permissions from Set Active tree are accessed from this reference type
                case KeyRefType.ActiveCurveFolders:
                // For folder nodes, the row's record Tag is converted to a string and used as a
                // tree key. The matching tree node is found and the tree's after-select is raised
                // for it, instead of opening an editor.
                var row = Folders.FindNode(Convert.ToString(e.row.Record.Tag), true);
                Folders.RaiseOnAfterSelect(row);
                break;

            case KeyRefType.Products:
            case KeyRefType.BaseProducts:
            case KeyRefType.ProductGroups:
            case KeyRefType.HistoryProducts:
            case KeyRefType.DashboardProducts:
                    EditProduct();
                    break;

            case KeyRefType.DashboardGroups:
                    EditCurveGroup();
                    break;

            case KeyRefType.Curves:
            case KeyRefType.Containers:
                    EditCurveFolder();
                    break;

            case KeyRefType.ProductCurves:
            case KeyRefType.CurveDefinitions:
            case KeyRefType.HistoryCurves:
            case KeyRefType.BaseCurves:
                    // When no curve definition is selected, the null-conditional chain gives an Id
                    // of 0, and ShowEditCurve receives that 0.
                    Plugin.ShowEditCurve(_IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Id ?? 0);
                    break;

            case KeyRefType.Dashboards:
                    // Dashboard lists can hold product records, so the selected record's type
                    // decides between the product editor and the curve editor.
                    if (_IdeBrowser.IsSelRecord(typeof(ProductInfo)))
                        EditProduct();
                    else
                        Plugin.ShowEditCurve(_IdeBrowser.GetSelItem<CurveDefinitionInfo>()?.Id ?? 0);
                    break;

                case KeyRefType.ShapeSets:
                    // Shape categories are synchronised only when the shape dialog closes with OK.
                    // Any other result leaves them untouched.
                    if (Manager.ShowEditShapeDefinition(_IdeBrowser.GetSelItem<ShapeDefinition>(), this) == DialogResult.OK)
                        Plugin.SyncShapeCategories();
                    break;

            case KeyRefType.RuleContainers:
                    // As with curves, a missing selection passes an Id of 0 to the rule and script
                    // editors.
                    Plugin.ShowEditRule(_IdeBrowser.GetSelItem<RulePackageInfo>()?.Id ?? 0);
                    break;

                case KeyRefType.Scripts:
                    Plugin.ShowEditScript(_IdeBrowser.GetSelItem<ScriptInfo>()?.Id ?? 0);
                    break;

                default:
                    break;
            }
        }

        /// <summary>Handle event: Value Changed</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">ValueChanged event arguments</param>
        private void rptCurves_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
    {
            KeyInfo ki = Folders.SelNodeInfo;
            // Built even for unowned nodes but forwarded only for owned ones. Nothing is read back
            // from args after the call.
            var args = new IdeBrowserEventArgs(e.column, e.row, e.item);

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, args));
    }

        /// <summary>Handle event: Value Changing</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">ValueChanging event arguments</param>
        private void rptCurves_ValueChanging(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangingEvent e)
    {
            KeyInfo ki = Folders.SelNodeInfo;
            var args = new IdeBrowserChangeEventArgs(e.column, e.row, e.item);

            if (IsKeyOwned(ki))
                _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, args));

            // Without Handled, the control keeps its own new value and cancel flag. With Handled,
            // both are overwritten from args, so the extension can substitute a different value or
            // reject the change.
            if (!args.Handled)
                return;

            e.newValue = args.NewValue;
            e.cancel = args.Cancel;
    }

        /// <summary>Handle event: InplaceButtonDown</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">InplaceButtonDown event arguments</param>
        private void rptCurves_InplaceButtonDown(object sender, AxXtremeReportControl._DReportControlEvents_InplaceButtonDownEvent e)
    {
            // Forwarded for every in-place button press, whichever node is selected and whether or
            // not it is owned. Nothing is read back.
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, new IdeBrowserButtonClickEventArgs(e.button)));
    }

        /// <summary>Handle event: Request Edit</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">RequestEdit event arguments</param>
        private void rptCurves_RequestEdit(object sender, AxXtremeReportControl._DReportControlEvents_RequestEditEvent e)
{
        var args = new IdeBrowserEventArgs(e.column, e.row, e.item);

        // Sent without the IsKeyOwned check. e.cancel is replaced only when the extension handles
        // the request; otherwise it keeps its incoming value.
        _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, args));

        if (args.Handled)
            e.cancel = args.Cancel;
    }

        /// <summary>Handle event: Key Down</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">KeyDown event arguments</param>
        private void rptCurves_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
    {
            // SelectRow is given the key data before ownership is checked, so it runs for every
            // node type.
            rptCurves.SelectRow(e.GetKeyData());

            KeyInfo ki = Folders.SelNodeInfo;
            var args = new KeyEventArgs(e.GetKeyData());

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyDown, args));
    }

        /// <summary>Handle event: Key Up</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">KeyUp event arguments</param>
        private void rptCurves_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
    {
            // The Apps key is the one key not forwarded as BrowserKeyUp. It is routed through
            // rptCurves_MouseUpEvent instead, so the keyboard opens the same context menu logic as
            // a right-click.
            if (e.GetKeyData() != Keys.Apps)
            {
                KeyInfo ki = Folders.SelNodeInfo;
                var args = new KeyEventArgs(e.GetKeyData());

                if (IsKeyOwned(ki))
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyUp, args));
            }
            else
                // MenuKey does not generate MouseUp
                rptCurves.SimulateMenuEvent(e, rptCurves_MouseUpEvent);
    }

        /// <summary>Handle event: Row Expanded</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">RowExpanded event arguments</param>
        private void rptCurves_RowExpanded(object sender, AxXtremeReportControl._DReportControlEvents_RowExpandedEvent e)
    {
            KeyInfo ki = Folders.SelNodeInfo;
            // Only the expanded row is passed; column and item are null.
            var args = new IdeBrowserEventArgs(null, e.row, null);

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded, args));
        }

        /// <summary>Handle event: Mouse Down</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">MouseDown event arguments</param>
        private void rptCurves_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
    {

            // A left press on a data row centres a drag box of SystemInformation.DragSize on the
            // cursor. With a 4 by 4 size, a press at (100, 50) gives a box at (98, 48) that
            // contains x 98 to 101 and y 48 to 51. A move to x 102 leaves it and starts the drag.
            // Any other press clears the box.
            var hit = rptCurves.HitTest(e.x, e.y);

            if (e.GetMouseButtons() == MouseButtons.Left && hit.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && hit.Row != null)
                _DragBox = new Rectangle(new Point(e.x - SystemInformation.DragSize.Width / 2, e.y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);
            else
                _DragBox = Rectangle.Empty;

            // Reset on every press so a new gesture can start a drag. The flag stays set after
            // DoDragDrop until the next MouseDown or MouseUp.
            _Dragging = false;

            KeyInfo ki = Folders.SelNodeInfo;
            var me = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseDown, me));
    }

        /// <summary>Handle event: Mouse moving</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">MouseMove event arguments</param>
        private void rptCurves_MouseMoveEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseMoveEvent e)
    {
            // Dirty hack: We sometimes enter here twice in a row as part of performing the drag-and-drop.
            // MouseMove -> Our first drag-and-drop event -> Wiring pieces are connected -> MouseMove begets another MouseMove -> BOOM
            // This stops the unwanted second enter and consequently too many messages. If this is ever touched, test drag-drop thoroughly on a *slow* dev machine.
            if (_Dragging)
                return;

            // A drag starts only with the left button held, a box left by MouseDown, and the
            // pointer outside that box. Small movements inside the box remain plain clicks.
            if (e.GetMouseButtons() != MouseButtons.Left || _DragBox == Rectangle.Empty || _DragBox.Contains(e.x, e.y))
                return;

            KeyInfo ki = Folders.SelNodeInfo;
            var args = new IdeBrowserDragEventArgs();

            // The extension can supply its own data and effects only on the active tab for an
            // owned node. Otherwise args stays unhandled, and the selected items' URIs are dragged
            // as a data object allowing Copy or Link.
            if (IsActiveTab() && IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, args));

            // Set before DoDragDrop, which does not return until the drop ends. MouseMove events
            // raised during the drag therefore hit the _Dragging guard at the top.
            _Dragging = true;

            // Plugin handles dragging
            if (args.Handled)
                DoDragDrop(args.Data, args.AllowedEffect);
            else
                // Plugin did not handle dragging
                DoDragDrop(_IdeBrowser.GetSelUris(TriState.True).AsDataObject(),
                           DragDropEffects.Copy | DragDropEffects.Link);
    }

        /// <summary>Handle event: Sort Order Changed</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">Sort Order Changed event arguments</param>
        private void rptCurves_SortOrderChanged(object sender, EventArgs e)
    {
            KeyInfo ki = Folders.SelNodeInfo;
            // Passes the report's SortOrder as it stands after the change. Only owned nodes
            // forward it.
            var args = new IdeBrowserSortOrderEventArgs(rptCurves.SortOrder);

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged, args));
    }

        /// <summary>Handle event: Get Tool Tip Information</summary>
        /// <param name="sender">e.g. the report</param>
        /// <param name="e">Get Tool Tip Info event arguments</param>
        private void rptCurves_GetToolTipInfo(object sender, AxXtremeReportControl._DReportControlEvents_GetToolTipInfoEvent e)
        {
            // Tooltips are customised only on the active tab. Otherwise the control's own tooltip
            // text is left as it is.
            if (!IsActiveTab())
            return;

            KeyInfo ki = Folders.SelNodeInfo;
            // The column is resolved by passing the hovered item's Index to Columns.Find, and the
            // row and item come straight from the tooltip info.
            var args = new IdeBrowserToolTipEventArgs(rptCurves.Columns.Find(e.toolTipInfo.Item.Index), e.toolTipInfo.Row, e.toolTipInfo.Item);

            if (IsKeyOwned(ki))
            _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args));

            // When handled, the extension's text is trimmed and replaces the tooltip. When
            // unhandled, the control's text stays.
            if (args.Handled)
            e.toolTipInfo.Text = Strings.Trim(args.ToolTipText);
    }

        /// <summary>For alert filter highlights (and future allowed extensions)</summary>
        /// <param name="sender">Nothing for now</param>
        /// <param name="e">DrawItem event arguments</param>
        private void rptCurves_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
    {
            rptCurves.HighlightFilter(e); // Do this first, brushes get overridden if plugin wants to.

            // The filter highlight above applies on every tab. Only the extension's drawing is
            // limited to the active tab.
            if (!IsActiveTab())
                return;

            try
        {
            KeyInfo ki = Folders.SelNodeInfo;
                var args = new IdeBrowserDrawItemEventArgs(e);

                if (IsKeyOwned(ki))
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, args));


                // Default drawing is switched off only when the extension drew the item itself.
                // Unhandled items are still painted by the control, with whatever brushes the
                // highlight step set.
                e.doDefault = !args.Handled;
            // The args object is disposed after each item on the normal path. Any exception in
            // this block is swallowed, leaving doDefault unchanged, so an error from the extension
            // does not escape the draw event.
            args.Dispose();
        }
        catch { }

    }

        #endregion
    }
}
