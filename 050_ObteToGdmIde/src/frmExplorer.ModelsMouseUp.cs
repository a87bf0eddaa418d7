/*
 * Handles mouse-up on the explorer's models grid, rptModels. A right-click in the grid body first
 * goes to the built-in browser or to a plugin. If neither handles it, a context menu is built from
 * the kind of node selected in the folder tree (_KeyInfo.RefType) and the current _ViewMode. A
 * right-click anywhere else in the grid opens the column chooser, and the grid may be reloaded
 * through BrowseModels. Any other button is forwarded as a plain mouse-up message. The handler
 * reads and writes form state shared with other partial-class files: _Dragging and _DragBox,
 * _SelCol, _ViewMode, _SearchInfo and the shared Menus.ContextMenu command bar.
 */
using System;
using System.Runtime;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using XtremeCommandBars;
using XtremeReportControl;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using String = System.String;

namespace ObteTo.Gdm.Ide
{
	partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IDataChartCtlExt
	{
		/// <summary>
		/// Runs on every mouse-up in rptModels. It has three exits. A right-click in the report
		/// area ends either in a popup menu or in an early return. A right-click at any other hit
		/// location ends in the column chooser. Every other button goes to the forwarding branch at
		/// the bottom. The selected tree node, not the clicked row, decides which menu entries
		/// appear. This means that right-clicking different rows under the same node gives the same
		/// menu.
		/// </summary>
		private void rptModels_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
		{
			// Read once at the start and used for both jobs: choosing where messages are routed
			// (IsKeyOwned) and choosing menu content. It describes the tree selection through
			// Folders.SelNodeInfo, not the grid row under the pointer.
			KeyInfo _KeyInfo = Folders.SelNodeInfo;
			// Drag tracking is cleared on every release, whatever the button, so no pending drag
			// state survives past this mouse-up.
			_Dragging = false;
			_DragBox = Rectangle.Empty;
            // Only the right button builds menus or opens the column chooser. Left and middle
            // releases skip all of this and fall through to the forwarding branch.
            if (e.GetMouseButtons() == MouseButtons.Right)
			{
				// Gives the grid keyboard focus before hit-testing and menu building, so the grid
				// is the focused control when its menu or column dialog appears.
				if (!rptModels.Focused)
					rptModels.Focus();

				// Converts the event's x and y coordinates into hit information. This includes the
				// area of the control that was hit, and the row and column under the pointer when
				// there are any.
				ReportHitTestInfo _HitTest = rptModels.HitTest(e.x, e.y);

				// Only hits in the report body build a context menu. Every other location goes to
				// the column-chooser code after this block. Both paths end the handler, through
				// returns or through the end of the method.
				if (_HitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
				{
					// Remembers the column under the pointer in form state, so commands chosen
					// later from the menu can use it.
					_SelCol = _HitTest.Column;
					// A right-click on empty body space below the last row has no row. In that
					// case a column-selection command runs on the grid before the menu is built.
					// The selected rows are also cleared further down, just before the popup is
					// shown.
					if (_HitTest.Row == null)
					{
						rptModels.ExecSelCmd(ListSelectMethod.lstSelectColumn);
					}

					// Browsers and plugins only get the first chance at the click when this tab is
					// the active one. Otherwise the menu is built directly.
					if (IsActiveTab())
					{
						// The args wrap the raw hit-test result. The handler reads their Handled
						// flag after dispatch, so whoever receives the message can stop the
						// default menu.
						IdeBrowserEventArgs _MsgArgs = new IdeBrowserEventArgs(_HitTest);
						// Keys that this form owns are sent to its own _IdeBrowser. All other keys
						// go to the plugin host, together with the sender and the selected key
						// info.
						if (IsKeyOwned(_KeyInfo))
						{
							_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRightClick, _MsgArgs));
						}
						else
						{
							_Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserRightClick, _MsgArgs), _KeyInfo);
						}
						
						// When a handler claims the click, no default menu is shown. _SelCol and
						// the column selection from the empty-area case have already been applied
						// by this point.
						if (_MsgArgs.Handled)
							return;
					}

					// Everything is built into the single shared context-menu command bar. It is
					// cleared first so that entries from an earlier right-click do not pile up.
					CommandBar _CtxMenu = Menus.ContextMenu;

					_CtxMenu.Clear();

					// The outer switch picks the selected node kind and most inner switches pick
					// the view mode. A node kind or view mode with no matching case adds nothing,
					// which leads to the empty-menu return after the switch. Entries added with
					// BeginGroup start a new visual group.
					switch (_KeyInfo.RefType)
					{
						// Browser root node. In Folders mode it offers creation of models and
						// groups, model actions, selection, refresh, navigation, view switching
						// and favorites. Profiles mode gets a shorter selection-and-view menu.
						case KeyRefType.Browser:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewModel, "New &Model");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewGroup);
									// AddContextActionCmds receives the kind of rows listed in the
									// grid, here Model, and the current selection size from
									// _IdeBrowser.SelRowsSize.
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
									IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.Browser);
									// The third argument to AddViewCmds is false in this Folders
									// branch and true in the Profiles branch below. Other calls
									// omit it.
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews, false);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
									// This call passes Menus.ContextMenu, the same property
									// _CtxMenu was read from, instead of the local variable. Many
									// later branches follow the same pattern.
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewFavorites);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewFavoritesRef, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.Options);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Profiles:
									// In Profiles mode the send-to-chart entries come first and
									// use the overload that takes false as the second argument.
									IdeMenusImpl.AddSendToChartCmds(_CtxMenu, false);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol, CommandBarControlOption.BeginGroup);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews, true);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
							}
							break;
						// Model node. This is the widest switch, covering six view modes. In
						// Folders mode it adds three action sets, for Profile, Curve and Matrix
						// rows, in that order after the three New entries.
						case KeyRefType.Model:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewProfile, "New &Profile");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewCurve, "New &Curve");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewMatrix, "New &Matrix");
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Profile, _IdeBrowser.SelRowsSize);
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Curve, _IdeBrowser.SelRowsSize);
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Matrix, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewColumnsSM);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileProperties, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileList);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Profiles:
									IdeMenusImpl.AddSendToChartCmds(_CtxMenu, false);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol, CommandBarControlOption.BeginGroup);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews, true);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								// Collections mode is only handled under a Model node. It is the
								// only Model branch that adds send-to-workspace entries, and it
								// has no New entries.
								case IdeViewMode.Collections:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.Browser);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews, false);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewFavorites);
									IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								// The Events and Identities branches repeat the same shape under
								// several node kinds: one New entry, column select and deselect,
								// view commands, then help.
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								// FavoriteIds mode gets only the view-switching commands, with no
								// selection or help entries. Other node kinds repeat this shape.
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Profile node. In Folders mode the grid's rows are treated as Version for
						// action purposes. It has no Profiles or Collections case, so those modes
						// produce an empty menu.
						case KeyRefType.Profile:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewVersion, "New &Version");
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Version, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewColumnsSM);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileProperties, CommandBarControlOption.BeginGroup);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Version node only has Events and FavoriteIds cases. For example, with
						// _ViewMode Folders nothing is added, HasControls is false, and no popup
						// appears.
						case KeyRefType.Version:
							switch (_ViewMode)
							{
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Curve and CurvesFav share one menu. In Folders mode the grid's rows are
						// treated as CurveRep.
						case KeyRefType.Curve:
						case KeyRefType.CurvesFav:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.CurveRep, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// CurveRep node. It offers DataSet row actions and column deselect, but no
						// EditSelCol entry. Only Folders and FavoriteIds are handled.
						case KeyRefType.CurveRep:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.DataSet, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Profile versions and profile curves only get a menu in Folders mode. In
						// every other mode the menu stays empty and the handler returns before the
						// popup.
						case KeyRefType.ProfileVer:
						case KeyRefType.ProfileCurve:
							if (_ViewMode == IdeViewMode.Folders)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
								IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							}
							break;
						// CurveVer and MatrixVer share one menu in Folders and Identities modes.
						// Send-to-chart comes before Select All here, not after.
						case KeyRefType.CurveVer:
						case KeyRefType.MatrixVer:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
							}
							break;
						// Matrix and MatricesFav share one menu, shaped like the Curve one. In
						// Folders mode the rows are treated as MatrixRep.
						case KeyRefType.Matrix:
						case KeyRefType.MatricesFav:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.MatrixRep, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// MatrixRep node. It offers MatrixDataSet row actions and mirrors the
						// CurveRep case.
						case KeyRefType.MatrixRep:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.MatrixDataSet, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Curve and matrix offsets share one menu. Both pass CurveYRef as the row
						// kind for their Folders-mode actions.
						case KeyRefType.CurveOffset:
						case KeyRefType.MatrixOffset:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.CurveYRef, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Events:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.Identities:
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// CurveYRef node. It offers CurveYRefVals row actions and mirrors the
						// other value-level nodes.
						case KeyRefType.CurveYRef:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.CurveYRefVals, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Offset versions only get a menu in Folders mode, the same as ProfileVer
						// and ProfileCurve.
						case KeyRefType.CurveOffsetVer:
						case KeyRefType.MatrixOffsetVer:
							if (_ViewMode == IdeViewMode.Folders)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
								IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							}
							break;
						// Matrix size column and row nodes share one menu. Their rows are treated
						// as MatrixSize.
						case KeyRefType.MatrixSizeCol:
						case KeyRefType.MatrixSizeRow:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.MatrixSize, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// MatrixSize node. It offers MatrixSizeVals row actions.
						case KeyRefType.MatrixSize:
							switch (_ViewMode)
							{
								case IdeViewMode.Folders:
									Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.MatrixSizeVals, _IdeBrowser.SelRowsSize);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
									IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
									_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
									break;
								
								case IdeViewMode.FavoriteIds:
									IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
									break;
							}
							break;
						// Property nodes ignore _ViewMode. They reuse the selection command IDs
						// with their own captions, so EditSelCol shows as "Edit Property" here.
						// The command is the same, only the label differs.
						case KeyRefType.DataSetProps:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, "&Edit Property");
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileSaveProperties, "&Save Properties", CommandBarControlOption.BeginGroup);
							break;
                        // Property-detail rows reuse three more IDs under row-editing captions.
                        // EditDeselectCol appears as "Delete Property Row" and FileNewDataSetProps
                        // as "New Property Row".
                        case KeyRefType.DataSetPropsDets:
                            _CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewDataSetProps, "&New Property Row");
                            _CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, "&Edit Property Row", CommandBarControlOption.BeginGroup);
                            _CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol, "&Delete Property Row");
                            _CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileSaveProperties, "&Save Property Rows", CommandBarControlOption.BeginGroup);
                            break;
                        // Profile families, copy instructions and groups ignore _ViewMode. They
                        // get the full model menu plus insert-to-group and send-to-workspace. The
                        // node's own RefType is passed to AddGoToCmds.
                        case KeyRefType.ProfileFam:
                        case KeyRefType.CopyInstruction:
						case KeyRefType.Group:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewModel, "New &Model");
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewGroup);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
							IdeMenusImpl.AddGoToCmds(_CtxMenu, _KeyInfo.RefType);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
							IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
                            IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
                            IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							break;
						// Model favourites ignore _ViewMode. Column select comes before the model
						// actions, there are no New entries, and navigation is keyed to
						// ModelFolder.
						case KeyRefType.ModelFav:
						case KeyRefType.ProfileFamFavModel:
                        case KeyRefType.CopyInstrFavModel:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
							IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.ModelFolder);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
							IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
							IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
							IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							break;
						// Both favourite-list kinds pass CopyInstrFavs to AddGoToCmds, even when
						// the node is ProfileFamFavs.
						case KeyRefType.ProfileFamFavs:
                        case KeyRefType.CopyInstrFavs:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
							IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.CopyInstrFavs);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
							IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
							IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
							IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							break;
						// Equations node. It offers a New Formula entry plus column and row
						// selection, with no help entry.
						case KeyRefType.Equations:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEquation, "New &Formula");
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							break;
						// Scripts root. It offers just a new-script command and column deselect.
						case KeyRefType.ScriptsRoot:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ScriptNew);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							break;
						// Search nodes build their menu from _SearchInfo.SearchFor. For Models the
						// result is: New Dynamic Group, model actions, column select and deselect,
						// Select All, Deselect All, then refresh, navigation, formula, designer,
						// chart, group, workspace and help.
						case KeyRefType.SearchRes:
						case KeyRefType.Searches:
							if (_SearchInfo.SearchFor == SearchKind.Models)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewSearchGroup, "New &Dynamic Group");
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
							}
                            // This test starts a new if chain instead of continuing the Models
                            // test. A Models search passes through all three tests without a
                            // match, so only one extra block runs for each search kind.
                            if (_SearchInfo.SearchFor == SearchKind.Notifications)
                            {
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.SearchClearNotif, "Dismiss Notifications");
							}
							else if (_SearchInfo.SearchFor == SearchKind.Files)
							{
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.DataFolder, _IdeBrowser.SelRowsSize);
							}
							else if (_SearchInfo.SearchFor == SearchKind.Collections)
							{
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Group, _IdeBrowser.SelRowsSize);
							}
							// Select All and Deselect All are added for every search kind, even
							// kinds with no earlier block.
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							// The refresh, navigation and send-to entries are added only for model
							// searches. Help is still added for every kind.
							if (_SearchInfo.SearchFor == SearchKind.Models)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
								IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.Browser);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
								IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
								IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
								IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
							}
							// Help closes the search menu for every SearchFor value.
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							break;
                        // Column, data-folder and id-favourite folders split on the sign of
                        // _KeyInfo.Id. For example, Id 5 in Folders mode gives the full model
                        // menu, and Id -3 gives selection plus DataFolder actions. Id 0 or -1
                        // matches neither branch, so the menu stays empty and no popup appears.
                        case KeyRefType.Column:
                        case KeyRefType.DataFolder:
						case KeyRefType.IdsFavoritesFolder:
							if (_KeyInfo.Id > 0)
							{
								switch (_ViewMode)
								{
									// Folders and Profiles modes share this full model menu, which
									// includes view switching and both insert-to-group and
									// send-to-workspace.
									case IdeViewMode.Folders:
									case IdeViewMode.Profiles:
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewModel, "New &Model");
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewGroup);
										Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
										IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.Browser);
										IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews, false);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
										IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
										IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
										IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
										break;
									
									case IdeViewMode.Events:
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewEvent, "New &Event");
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
										IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
										break;
									
									// In Identities mode this branch ends with the view commands
									// and adds no help entry.
									case IdeViewMode.Identities:
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewIdentity, "New &Identity");
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
										_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
										IdeMenusImpl.AddViewCmds(_CtxMenu, HandledViews);
										break;
								}
							}
							else if (_KeyInfo.Id < -1)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.DataFolder, _IdeBrowser.SelRowsSize);
							}
							break;
						// Identities and Events root nodes get the same three-part menu: select
						// all, deselect all, and actions for DataFolder rows.
						case KeyRefType.Identities:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.DataFolder, _IdeBrowser.SelRowsSize);
							break;
						case KeyRefType.Events:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.DataFolder, _IdeBrowser.SelRowsSize);
							break;
						// Group folders add the designer command as a separate group, plus actions
						// for Group rows.
						case KeyRefType.GroupFolder:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner, CommandBarControlOption.BeginGroup);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Group, _IdeBrowser.SelRowsSize);
							break;
						// Copy-instruction favourite collection folders use the same shape, with
						// actions for CopyInstrFavs rows.
						case KeyRefType.CopyInstrFavsColFolder:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner, CommandBarControlOption.BeginGroup);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.CopyInstrFavs, _IdeBrowser.SelRowsSize);
							break;
						// This split differs from the folder case above. Every Id that is not
						// positive, including 0 and -1, goes to the else branch, so these nodes
						// always get some menu.
						case KeyRefType.ProfileFamFavsFolder:
							if (_KeyInfo.Id > 0)
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewModel, "New &Model");
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.FileNewGroup);
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.Model, _IdeBrowser.SelRowsSize);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelCol, CommandBarControlOption.BeginGroup);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectCol);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll, CommandBarControlOption.BeginGroup);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.ViewRefresh, CommandBarControlOption.BeginGroup);
								IdeMenusImpl.AddGoToCmds(_CtxMenu, KeyRefType.Browser);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdFormula);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.CmdDesigner);
								IdeMenusImpl.AddSendToChartCmds(Menus.ContextMenu);
								IdeMenusImpl.AddInsertToGroupCmds(Menus.ContextMenu);
								IdeMenusImpl.AddSendToWorkspaceCmds(Menus.ContextMenu);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.HelpInfo, CommandBarControlOption.BeginGroup);
							}
							else
							{
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
								_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
								Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.ProfileFam, _IdeBrowser.SelRowsSize);
							}
							break;
						// Copy-instruction favourite folders offer selection plus CopyInstruction
						// row actions, whatever the Id or view mode.
						case KeyRefType.CopyInstrFavsFolder:
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditSelAll);
							_CtxMenu.AddEx(XTPControlType.xtpControlButton, CommandIDs.EditDeselectAll);
							Explorer.AddContextActionCmds(_CtxMenu, KeyRefType.CopyInstruction, _IdeBrowser.SelRowsSize);
							break;
					}
					
					// An empty menu means the node kind and view mode had no entries. The handler
					// stops here without clearing the row selection. Any column selection done for
					// an empty-area click has already happened.
					if (!_CtxMenu.HasControls())
						return;

					// For empty-space clicks, the row selection is cleared only once a menu is
					// known to appear, so the grid shows no selected rows under it.
					if (_HitTest.Row == null)
					{
						rptModels.SelectedRows.DeleteAll();
					}

					// Returning here keeps a report-area click out of the column-chooser code
					// below.
					_CtxMenu.ShowPopup();
					return;
				}

				// Any right-click outside the report body opens the column chooser. Its options
				// start from every flag, and the switch below removes some of them.
				ColumnMenuOption _SelectFlags = ColumnMenuOption.All;

				// For these node kinds the column chooser leaves out the sort-order option,
				// whatever the Id.
				switch (_KeyInfo.RefType)
				{
					case KeyRefType.ProfileFam:
					case KeyRefType.ModelFav:
					case KeyRefType.ProfileFamFavModel:
					case KeyRefType.CopyInstruction:
					case KeyRefType.ProfileFamFavs:
					case KeyRefType.CopyInstrFavModel:
					case KeyRefType.Group:
					case KeyRefType.CopyInstrFavs:
						_SelectFlags &= ~ColumnMenuOption.SortOrder;
						break;
					
					// Folder-type nodes drop the sort-order option only for positive ids. This
					// matches the Id > 0 split used for their context menus.
					case KeyRefType.ProfileFamFavsFolder:
					case KeyRefType.Column:
					case KeyRefType.DataFolder:
					case KeyRefType.IdsFavoritesFolder:
						if (_KeyInfo.Id > 0)
						{
							_SelectFlags &= ~ColumnMenuOption.SortOrder;
						}
						break;
					
					// Only Searches nodes are tested here, not SearchRes. They lose the sort-order
					// option only while _SearchInfo.Status is true.
					case KeyRefType.Searches:
						if (_SearchInfo.Status)
						{
							_SelectFlags &= ~ColumnMenuOption.SortOrder;
						}
						break;
				}
				
				// Shows the column chooser for rptModels with the computed flags and returns the
				// option the user chose. Results other than Auto and Sorting need no further work
				// here.
				ColumnMenuOption _Cmd = Dialogs.ShowSelectColumns(rptModels, _SelectFlags);

				switch (_Cmd)
				{
					// Auto resets the browser's sort order. The grid is reloaded only when Sorting
					// is among the flags that were offered. Otherwise the reset is left for the
					// next browse.
					case ColumnMenuOption.Auto:
						_IdeBrowser.ResetSortOrder();
						if (_SelectFlags.HasFlag(ColumnMenuOption.Sorting))
						{
							// BrowseModels(false) reloads the grid so the new sort order shows.
							BrowseModels(false);
						}
						break;
					
					// Sorting opens the sort-order dialog. The grid is reloaded only when the
					// dialog returns OK, so cancelling leaves the current rows untouched.
					case ColumnMenuOption.Sorting:
						if (_IdeBrowser.ShowSelectSortOrder() == DialogResult.OK)
						{
							BrowseModels(false);
						}
						break;
				}
			}
            else
            {
                // Forward to active browser
                var args = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);
                // The rebuilt args carry the original button and coordinates, with zero clicks and
                // zero wheel delta. They follow the same owned-or-plugin routing as the
                // right-click message.
                if (IsKeyOwned(_KeyInfo))
                {
                    _IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, args));
                }
                else
                {
                    // Here the key info goes inside IdeMsgEventArgs, while the right-click path
                    // above passes it to SendIdeMessage as a separate argument.
                    _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, args, _KeyInfo));
                }
            }
		}
	}
}
