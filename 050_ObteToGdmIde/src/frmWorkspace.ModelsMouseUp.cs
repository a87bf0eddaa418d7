/*
 * Handles the mouse-up event of the rptModels report list in the IDE workspace form. Every release
 * first clears the drag state. A right-click then either goes to the browser's event processing,
 * builds a context menu, or opens the column-selection dialog. Any other button is forwarded to
 * the browser as a plain mouse-up message. The context menu is one shared command bar that is
 * emptied and refilled on each right-click, with its items chosen first by the type of node
 * selected in the folder tree and then by the current view mode. The clicked column is kept in
 * _SelCol, and a click that hits no row clears the list's selection before the menu opens.
 */
#region Imports

using System;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gdm.UI;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;

using ObteTo.Gdm.Controls;
using AxXtremeDockingPane;
using AxXtremeCommandBars;
using AxXtremeTaskPanel;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using XtremeTaskPanel;

using AxXtremeReportControl;
using ObteTo.Gdm.Base;

#endregion

namespace ObteTo.Gdm.Ide
{
	/// <devdoc>
	/// Ide workspace implementation.
	/// </devdoc>
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
		#region Events

		/// <summary>
		/// Runs when the report control reports a button release at (e.x, e.y) in its own
		/// coordinates. A right-click ends in one of four ways: the browser handles it, nothing is
		/// shown because no items applied, a context menu pops up, or the column dialog opens. Each
		/// of these returns early, so only releases that are not an exact right-click reach the
		/// forwarding at the end.
		/// </summary>
		private void rptModels_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			// Drag tracking is reset before any branch or early return, for every button, so no
			// path out of this handler leaves _Dragging true or a stale _DragBox behind.
			// Rectangle.Empty is the zero-size rectangle at the origin.
			_Dragging = false;
            _DragBox = Rectangle.Empty;
            // The value from GetMouseButtons is compared for equality with Right. A value
            // combining Right with another button flag therefore does not match and falls through
            // to the BrowserMouseUp forwarding at the end.
            if (e.GetMouseButtons() == MouseButtons.Right)
            {
                // Focus is moved to the list before hit testing and menu building, and only when
                // the list does not already have it. A right-click on an unfocused list therefore
                // still leaves the list focused while its menu is open.
                if (!rptModels.Focused) rptModels.Focus();

                // HitTest maps the client coordinates to what lies under the cursor: a location
                // code, a column and a row. The location code picks the branch. The report area
                // gets the context-menu logic, and every other location code falls through to the
                // column dialog further down.
                ReportHitTestInfo hitTestInfo = rptModels.HitTest(e.x, e.y);
                if (hitTestInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
                {
                    // The column under the cursor is stored even when no row was hit, and before
                    // the browser sees the event. Later commands and handlers can therefore read
                    // the clicked column from _SelCol whether or not the built-in menu is shown.
                    _SelCol = hitTestInfo.Column;
                    // A click inside the report area that hits no row runs the None select command
                    // first. The browser message and the selected-row counts read while building
                    // the menu then see the selection as that command leaves it.
                    if (hitTestInfo.Row == null)
                    {
                        rptModels.ExecSelCmd(ListSelectMethod.None);
                    }

                    // The hit-test result is wrapped and sent as a BrowserRightClick message. A
                    // receiver that sets Handled on this same args object suppresses the built-in
                    // menu entirely. The return happens before the menu is cleared, so the shared
                    // menu keeps its previous contents but is not shown.
                    IdeBrowserEventArgs args = new IdeBrowserEventArgs(hitTestInfo);
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRightClick, args));
                    if (args.Handled) return;

                    // One shared context menu serves every right-click, so it is emptied before
                    // filling. Without the Clear, this popup's items would be appended after those
                    // of the previous one.
                    CommandBar menu = Menus.ContextMenu;
                    menu.Clear();

                    // The menu depends on the type of node selected in the folder tree, not on the
                    // clicked row, and within each type on _ViewMode. A type or mode without a
                    // case adds nothing and leaves the menu empty, which the HasControls check
                    // after the switch catches. For example, ModelCurves selected in Chart mode
                    // has no inner case, so no popup appears.
                    KeyRefType owner = Folders.SelNodeRefType;
                    switch (owner)
                    {
                        case KeyRefType.Models:
                            // Under Models only the Standard and Chart modes add items; any other
                            // view mode leaves the menu empty.
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    // The overloads taking a string give the item an explicit
                                    // caption; here 603 is labelled "New &Model". The overloads
                                    // without a string leave the caption to AddEx and the command
                                    // id. The CommandBarControlOption argument is passed through
                                    // to AddEx on the items that carry it.
                                    menu.AddEx(XTPControlType.xtpControlButton, 603, "New &Model");
                                    menu.AddEx(XTPControlType.xtpControlButton, 2001);
                                    // Action commands for a folder type are added for the type one
                                    // level below it, here ModelProfiles under Models, together
                                    // with the browser's selected-row count. The same pairing
                                    // recurs in the Standard branches further down, for example
                                    // Profiles to ProfileVerFormulas, Matrices to MatrixValues and
                                    // EventValues to EventVersions.
                                    Explorer.AddContextActionCmds(menu, KeyRefType.ModelProfiles, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    // AddEx returns the created control, and this one is hidden
                                    // straight away. Under Models in Standard mode, item 759 is
                                    // therefore in the menu without being displayed, whereas the
                                    // other branches that add 759 leave it visible.
                                    menu.AddEx(XTPControlType.xtpControlButton, 759).Visible = false;
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 520, CommandBarControlOption.xtpSplitButtonGroup);
                                    // Go-to commands are built for the selected folder type
                                    // itself. The Detail branch under ModelProfiles passes Models
                                    // instead.
                                    IdeMenusImpl.AddGoToCmds(menu, owner);
                                    // View commands are added here with false and in the Chart
                                    // branches with true. Most other branches call the
                                    // two-argument form without the flag.
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews, false);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 921);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 519);
                                    menu.AddEx(XTPControlType.xtpControlButton, 518, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 765);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                // Chart mode under Models has no creation or action commands; it
                                // starts with the send-to-chart commands. It passes false to
                                // AddSendToChartCmds, unlike the single-argument calls in the
                                // curve, matrix and event folder branches.
                                case IdeViewMode.Chart:
                                    IdeMenusImpl.AddSendToChartCmds(menu, false);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.xtpSplitButtonGroup);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews, true);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                            }
                            break;

                        // ModelProfiles handles the most view modes: Standard, Chart, Detail,
                        // Events, Identities and Formulas. Any other mode leaves the menu empty.
                        case KeyRefType.ModelProfiles:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    // Three captioned creation items, for profile, curve and
                                    // matrix, are followed by action commands for the matching
                                    // child types Profiles, Curves and Matrices, in the same
                                    // order. Each of those calls receives the same selected-row
                                    // count.
                                    menu.AddEx(XTPControlType.xtpControlButton, 604, "New &Profile");
                                    menu.AddEx(XTPControlType.xtpControlButton, 623, "New &Curve");
                                    menu.AddEx(XTPControlType.xtpControlButton, 631, "New &Matrix");
                                    Explorer.AddContextActionCmds(menu, KeyRefType.Profiles, _IdeBrowser.SelRowsSize);
                                    Explorer.AddContextActionCmds(menu, KeyRefType.Curves, _IdeBrowser.SelRowsSize);
                                    Explorer.AddContextActionCmds(menu, KeyRefType.Matrices, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    // Item 1444 appears only in the Standard branches of
                                    // ModelProfiles and Profiles.
                                    menu.AddEx(XTPControlType.xtpControlButton, 1444);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 508, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 509);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                // Identical to the Chart branch under Models: send-to-chart
                                // commands with false, the 754/755/759 items, view commands with
                                // true, then 833.
                                case IdeViewMode.Chart:
                                    IdeMenusImpl.AddSendToChartCmds(menu, false);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.xtpSplitButtonGroup);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews, true);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                // Detail mode has no creation or action commands. It adds 758
                                // without the option argument and builds go-to commands for Models
                                // rather than for the selected ModelProfiles type. It is the only
                                // branch that adds item 517.
                                case IdeViewMode.Detail:
                                    menu.AddEx(XTPControlType.xtpControlButton, 758);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddGoToCmds(menu, KeyRefType.Models);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews, false);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 921);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 519);
                                    menu.AddEx(XTPControlType.xtpControlButton, 517);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                // The Events and Identities branches have the same shape in every
                                // folder type that handles them: a captioned creation item, 758,
                                // 759, the view commands and 833. Only the creation item's id and
                                // caption differ, 606 "New &Event" or 607 "New &Identity".
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                // In Formulas mode, every folder type that handles it gets only
                                // the view commands.
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // Profiles has no Chart or Detail case, so right-clicks in those modes
                        // show nothing while a profiles folder is selected.
                        case KeyRefType.Profiles:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    menu.AddEx(XTPControlType.xtpControlButton, 605, "New &Version");
                                    // Action commands come from ProfileVerFormulas, the type below
                                    // Profiles, after the captioned "New &Version" item.
                                    Explorer.AddContextActionCmds(menu, KeyRefType.ProfileVerFormulas, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 1444);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 508, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // ProfileVerFormulas handles only Events and Formulas. In Standard mode
                        // its menu stays empty and no popup appears.
                        case KeyRefType.ProfileVerFormulas:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // Curves and MatrixColumns share one menu. Its Standard action commands
                        // are built for CurvePoints whichever of the two is selected.
                        case KeyRefType.Curves:
                        case KeyRefType.MatrixColumns:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.CurvePoints, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // Standard mode here starts with CurveVersions action commands and then
                        // adds 759 with no 758 before it. MatrixValues, EventValues and
                        // ParameterValues use the same layout with their own version types.
                        case KeyRefType.CurvePoints:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.CurveVersions, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // ModelCurves and ProfileCurves handle only Standard mode. In every other
                        // mode their menu is empty.
                        case KeyRefType.ModelCurves:
                        case KeyRefType.ProfileCurves:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    menu.AddEx(XTPControlType.xtpControlButton, 758);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    // The send-to-chart commands are added through the
                                    // Menus.ContextMenu property rather than the local menu
                                    // variable, in the single-argument form. The ModelMatrices and
                                    // ModelEvents branches do the same.
                                    IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                            }
                            break;

                        // Matrix folders under models or profiles add Identities to the Standard
                        // layout used for curve folders.
                        case KeyRefType.ModelMatrices:
                        case KeyRefType.ProfileMatrices:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    menu.AddEx(XTPControlType.xtpControlButton, 758);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                            }
                            break;

                        // Matrices and MatrixRows share a menu laid out like the Curves, Events
                        // and Parameters branches. Their Standard action commands are built for
                        // MatrixValues.
                        case KeyRefType.Matrices:
                        case KeyRefType.MatrixRows:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.MatrixValues, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // MatrixValues handles only Standard and Formulas. Its Standard actions
                        // are built for MatrixVersions.
                        case KeyRefType.MatrixValues:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.MatrixVersions, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // Events and EventGroups share one menu. Their Standard action commands
                        // are built for EventValues, and Events, Identities and Formulas modes are
                        // also handled.
                        case KeyRefType.Events:
                        case KeyRefType.EventGroups:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.EventValues, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Events:
                                    menu.AddEx(XTPControlType.xtpControlButton, 606, "New &Event");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Identities:
                                    menu.AddEx(XTPControlType.xtpControlButton, 607, "New &Identity");
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // EventValues handles only Standard and Formulas. Its Standard actions are
                        // built for EventVersions.
                        case KeyRefType.EventValues:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.EventVersions, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // ModelEvents and ProfileEvents handle only Standard, with the same items
                        // as the curve and matrix folders under models and profiles.
                        case KeyRefType.ModelEvents:
                        case KeyRefType.ProfileEvents:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    menu.AddEx(XTPControlType.xtpControlButton, 758);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                            }
                            break;

                        // Parameters and ParameterGroups share a menu with Standard and Formulas
                        // cases only. The Standard actions are built for ParameterValues.
                        case KeyRefType.Parameters:
                        case KeyRefType.ParameterGroups:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.ParameterValues, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    menu.AddEx(XTPControlType.xtpControlButton, 837);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // ParameterValues handles only Standard and Formulas. Its Standard actions
                        // are built for ParameterVersions.
                        case KeyRefType.ParameterValues:
                            switch (_ViewMode)
                            {
                                case IdeViewMode.Standard:
                                    Explorer.AddContextActionCmds(menu, KeyRefType.ParameterVersions, _IdeBrowser.SelRowsSize);
                                    menu.AddEx(XTPControlType.xtpControlButton, 759);
                                    menu.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 755);
                                    menu.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.xtpSplitButtonGroup);
                                    menu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpSplitButtonGroup);
                                    break;
                                case IdeViewMode.Formulas:
                                    IdeMenusImpl.AddViewCmds(menu, HandledViews);
                                    break;
                            }
                            break;

                        // Curve ignores the view mode: in every mode it gets the same two
                        // captioned items, 758 "&Edit Property" and 503 "&Save Properties".
                        case KeyRefType.Curve:
                            menu.AddEx(XTPControlType.xtpControlButton, 758, "&Edit Property");
                            menu.AddEx(XTPControlType.xtpControlButton, 503, "&Save Properties", CommandBarControlOption.xtpSplitButtonGroup);
                            break;

                        // CurvePoint also ignores the view mode and gets four fixed captioned
                        // items for creating, editing, deleting and saving property rows.
                        case KeyRefType.CurvePoint:
                            menu.AddEx(XTPControlType.xtpControlButton, 500, "&New Property Row");
                            menu.AddEx(XTPControlType.xtpControlButton, 758, "&Edit Property Row", CommandBarControlOption.xtpSplitButtonGroup);
                            menu.AddEx(XTPControlType.xtpControlButton, 759, "&Delete Property Row");
                            menu.AddEx(XTPControlType.xtpControlButton, 503, "&Save Property Rows", CommandBarControlOption.xtpSplitButtonGroup);
                            break;
                    }

                    // The menu is empty here when the selected type or view mode has no matching
                    // case. Returning here skips both the popup and the DeleteAll below. The None
                    // select command may already have run if no row was hit.
                    if (!menu.HasControls()) return;

                    // When no row was hit, all selected rows are removed just before the popup.
                    // This happens after the action commands have already read SelRowsSize.
                    // Example: a right-click below the last row with a Models folder in Standard
                    // mode runs ExecSelCmd(None), passes through the browser unhandled, fills the
                    // menu, finds controls, clears the selection, then shows the popup.
                    if (hitTestInfo.Row == null)
                    {
                        rptModels.SelectedRows.DeleteAll();
                    }

                    // Returning after showing the menu keeps this right-click from also being
                    // forwarded as a BrowserMouseUp message.
                    menu.ShowPopup();
                    return;
                }

                // Any hit location other than the report area opens the column-selection dialog
                // for rptModels. The mask is the bitwise complement of PropertySel|PropertyClear,
                // so every option bit is set except those two. The int casts are there because ~
                // and | are applied to the underlying integer, and the result is cast back to the
                // enum.
                Dialogs.ShowSelectColumns(rptModels, (ColumnMenuOption)~((int)ColumnMenuOption.PropertySel | (int)ColumnMenuOption.PropertyClear));
                return;
            }

            // Releases that are not an exact right-click are repackaged as a MouseEventArgs with
            // click count 0 and wheel delta 0, keeping only the button value and position. They
            // are sent as BrowserMouseUp, with no hit test, focus change or menu work on this
            // path.
            MouseEventArgs args1 = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, args1));
		}

		#endregion
	}
}
