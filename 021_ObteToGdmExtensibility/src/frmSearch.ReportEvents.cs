/*
 * Forwards events from the two report controls, rptModels and rptSelModels, to their browser
 * objects, _IdeBrowser and _SelBrowser, as IdeMsgEventArgs messages. After each call it copies
 * what the browser set (Handled, Cancel, tooltip text, drag data) back onto the control's event.
 * The mouse-down, mouse-move and mouse-up handlers share _DragBox and _Dragging to start one OLE
 * drag per press once the pointer leaves a small rectangle. _Dragging then decides whether
 * rptSelModels accepts a drop. Further handlers resize a docking pane when the filters view
 * changes, and CmdBar1_Execute routes command ids to search, paging, edit and quick-view actions.
 */
using System;
using ObteTo;
using ObteTo.Gdm;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using System.Windows.Forms;
using XtremeReportControl;
using AxXtremeReportControl;
using XtremeCommandBars;
using AxXtremeCommandBars;
using XtremeDockingPane;
using AxXtremeDockingPane;
using System.Drawing;
using AxXtremeTaskPanel;
using static ObteTo.Gdm.GdmGlobals;

namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmSearch : Form, IAppExt
	{
		private void rptModels_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
		{
			// The browser's result is ignored here; the event only tells it that the column, row
			// and item of this control are being edited.
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, new IdeBrowserEventArgs(e.column, e.row, e.item)));
		}

		private void rptModels_InplaceButtonDown(object sender, _DReportControlEvents_InplaceButtonDownEvent e)
		{
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, new IdeBrowserButtonClickEventArgs(e.button)));
		}

		private void rptModels_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
		{
			// The args are kept so the browser's Cancel reaches e.cancel only when it marks the
			// event handled; otherwise the control's own cancel value stays as it was.
			var args = new IdeBrowserEventArgs(e.column, e.row, e.item);
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, args));
			if (args.Handled)
				e.cancel = args.Cancel;
		}

		private void rptModels_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			// The row is selected from the key data before the browser sees the key-down, so the
			// browser reads the updated selection.
			rptModels.SelectRow(e.GetKeyData());
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyDown, new KeyEventArgs(e.GetKeyData())));
		}

		private void rptModels_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			// When no browser handler marks the key-up handled, the event goes to
			// SimulateMenuEvent together with the mouse-up handler, so unhandled key-ups can run
			// the same menu path as a mouse-up.
			var args = new IdeMsgEventArgs(IdeMsg.BrowserKeyUp, new KeyEventArgs(e.GetKeyData()));
			_IdeBrowser.ProcessEvents(args);
			if (!args.Handled)
				rptModels.SimulateMenuEvent(e, rptModels_MouseUpEvent);
		}

		private void rptModels_RowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
		{
			// A row expansion carries only the row; the column and item are null.
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded,
				new IdeBrowserEventArgs(null, e.row, null)));
		}

		private void rptModels_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			// A drag box is built only for a left press on a row in the report area; any other
			// press clears it, and no drag can then start. Example: with a 4x4 DragSize and a
			// press at (100,50), the box runs from (98,48) with size 4x4.
			var HitTest = rptModels.HitTest(e.x, e.y);
			if (e.GetMouseButtons() == MouseButtons.Left &&
				 HitTest.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && HitTest.Row != null)
			{
				_DragBox = new Rectangle(
					new Point(e.x - (SystemInformation.DragSize.Width / 2), e.y - (SystemInformation.DragSize.Height / 2)),
					 SystemInformation.DragSize);
			}
			else
				_DragBox = Rectangle.Empty;
			// Clearing the flag on every press lets a new drag start from this press.
			_Dragging = false;
			// The mouse args carry zero clicks and zero wheel delta; only the buttons and position
			// are real.
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseDown, new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0)));
		}

		private void rptModels_MouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
		{
			// A drag starts on the first move with the left button held outside the box; _Dragging
			// stops further moves in the same press from starting it again.
			if (!_Dragging && e.GetMouseButtons() == MouseButtons.Left && _DragBox != Rectangle.Empty && !_DragBox.Contains(e.x, e.y))
			{
				var args = new IdeBrowserDragEventArgs();
				// The browser first gets the chance to supply the data and allowed effects; if it
				// does not handle the event, the selected URIs are dragged with Copy or Link.
				_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, args));
				// The flag is set before DoDragDrop, which does not return until the drag ends, so
				// drag-over and drop on rptSelModels see _Dragging as true.
				_Dragging = true;
				if (args.Handled)
					DoDragDrop(args.Data, args.AllowedEffect);
				else
					DoDragDrop(GdmExtensions.AsDataObject(_IdeBrowser.GetSelUris()), DragDropEffects.Copy | DragDropEffects.Link);
			}
		}

		private void rptModels_SelectionChanged(object sender, EventArgs e)
		{
			// DeselectGroupRows runs before the browser hears of the selection change.
			rptModels.DeselectGroupRows();
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSelectionChanged, new HandleableEventArgs()));
		}

		private void rptModels_SortOrderChanged(object sender, EventArgs e)
		{
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged, new IdeBrowserSortOrderEventArgs(rptModels.SortOrder)));
		}

		private void rptModels_GetToolTipInfo(object sender, _DReportControlEvents_GetToolTipInfoEvent e)
		{
			// The column is looked up from the item's index; the trimmed text replaces the tooltip
			// only when the browser handles the request.
			var args = new IdeBrowserToolTipEventArgs(rptModels.Columns.Find(e.toolTipInfo.Item.Index), e.toolTipInfo.Row, e.toolTipInfo.Item);
			_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args));
			if (args.Handled)
				e.toolTipInfo.Text = Strings.Trim(args.ToolTipText);
		}

		private void rptModels_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			// HighlightFilter runs for every item before the browser, and also when the code in
			// the try block throws.
			rptModels.HighlightFilter(e);

			// Any exception from building the args or from the browser is swallowed, and
			// e.doDefault keeps the value it had.
			try
			{
				var args = new IdeBrowserDrawItemEventArgs(e);
				_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, args));
				// Default drawing is turned off only when the browser has drawn the item itself.
				e.doDefault = !args.Handled;
				args.Dispose();
			}
			catch
			{}
		}

		private void rptModels_DrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
		{
			// Same pattern as item drawing, for preview rows, but without HighlightFilter.
			try
			{
				var args = new IdeBrowserDrawItemEventArgs(e);
				_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawPreviewItem, args));
				e.doDefault = !args.Handled;
				args.Dispose();
			}
			catch
			{}
		}

		private void rptSelModels_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			// Every mouse-up here ends the shared drag state, including a drag that began in
			// rptModels.
			_Dragging = false;
			_DragBox = Rectangle.Empty;
			if (e.GetMouseButtons() == MouseButtons.Right)
			{
				// The control takes focus first, so the selection command and the popup below act
				// on this list.
				if (!rptSelModels.Focused) rptSelModels.Focus();
				var hitTest = rptSelModels.HitTest(e.x, e.y);
				if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
				{
					// A right-click on empty space in the report area clears the selection before
					// the browser is told.
					if (hitTest.Row == null) rptSelModels.ExecSelCmd(ListSelectMethod.DeselectAll);
					var args = new IdeBrowserEventArgs(hitTest);
					_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRightClick, args));
					// If the browser handles the right-click, no popup is built. In tree mode
					// nothing is added, so HasControls keeps an empty popup hidden.
					if (args.Handled) return;
					_CmdPopup.Clear();
					if (!_TreeMode)
					{
						_CmdPopup.AddEx(XTPControlType.xtpControlButton, 1727/*SearchGetSelected*/);
						_CmdPopup.AddEx(XTPControlType.xtpControlButton, 1726/*SearchRemoveSelected*/);
					}
					if (_CmdPopup.HasControls())
						_CmdPopup.ShowPopup();
				}
				else if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
				{
					// A right-click on the header opens the column chooser instead.
					Dialogs.ShowSelectColumns(rptSelModels, ColumnMenuOption.All);
				}
				// A right-click never reaches the browser as BrowserMouseUp.
				return;
			}
			var e2 = new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0);
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseUp, e2));
		}

		private void rptSelModels_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
		{
			// Double-clicks on group rows are ignored.
			if (e.IsGroupRow()) return;
			// The focused column stands in for the clicked column.
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDoubleClick,
				new IdeBrowserEventArgs(rptSelModels.FocusedColumn, e.row, e.item)));
		}

		private void rptSelModels_ValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
		{
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanged, new IdeBrowserEventArgs(e.column, e.row, e.item)));
		}

		private void rptSelModels_ValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
		{
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserValueChanging, new IdeBrowserEventArgs(e.column, e.row, e.item)));
		}

		private void rptSelModels_InplaceButtonDown(object sender, _DReportControlEvents_InplaceButtonDownEvent e)
		{
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserButtonClick, new IdeBrowserButtonClickEventArgs(e.button)));
		}

		private void rptSelModels_RequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
		{
			var args = new IdeBrowserEventArgs(e.column, e.row, e.item);
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestEdit, args));
			if (args.Handled)
				e.cancel = args.Cancel;
		}

		private void rptSelModels_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			// Mirrors rptModels: select by key first, then notify _SelBrowser.
			rptSelModels.SelectRow(e.GetKeyData());
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserKeyDown, new KeyEventArgs(e.GetKeyData())));
		}

		private void rptSelModels_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			var args = new IdeMsgEventArgs(IdeMsg.BrowserKeyUp, new KeyEventArgs(e.GetKeyData()));
			_SelBrowser.ProcessEvents(args);
			// Unhandled key-ups reuse this control's own mouse-up handler, so they reach the
			// right-click popup logic above.
			if (!args.Handled)
				rptSelModels.SimulateMenuEvent(e, rptSelModels_MouseUpEvent);
		}

		private void rptSelModels_RowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
		{
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRowExpanded,
				new IdeBrowserEventArgs(null, e.row, null)));
		}

		private void rptSelModels_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			// Same drag-box setup as rptModels, writing to the same shared fields.
			var HitTest = rptSelModels.HitTest(e.x, e.y);
			if (e.GetMouseButtons() == MouseButtons.Left &&
				 HitTest.ht == XTPReportHitTestInfoCode.xtpHitTestReportArea && HitTest.Row != null)
			{
				_DragBox = new Rectangle(
					new Point(e.x - (SystemInformation.DragSize.Width / 2), e.y - (SystemInformation.DragSize.Height / 2)),
					 SystemInformation.DragSize);
			}
			else
				_DragBox = Rectangle.Empty;
			_Dragging = false;
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserMouseDown, new MouseEventArgs(e.GetMouseButtons(), 0, e.x, e.y, 0)));
		}

		private void rptSelModels_MouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
		{
			if (!_Dragging && e.GetMouseButtons() == MouseButtons.Left && _DragBox != Rectangle.Empty && !_DragBox.Contains(e.x, e.y))
			{
				var args = new IdeBrowserDragEventArgs();
				// Drag data comes from _SelBrowser's selection, or from the browser itself if it
				// handles BeginDrag.
				_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserBeginDrag, args));
				_Dragging = true;
				if (args.Handled)
					DoDragDrop(args.Data, args.AllowedEffect);
				else
					DoDragDrop(GdmExtensions.AsDataObject(_SelBrowser.GetSelUris()), DragDropEffects.Copy | DragDropEffects.Link);
			}
		}

		private void rptSelModels_SelectionChanged(object sender, EventArgs e)
		{
			rptSelModels.DeselectGroupRows();
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSelectionChanged, new HandleableEventArgs()));
		}

		private void rptSelModels_SortOrderChanged(object sender, EventArgs e)
		{
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserSortOrderChanged, new IdeBrowserSortOrderEventArgs(rptSelModels.SortOrder)));
		}

		private void rptSelModels_GetToolTipInfo(object sender, _DReportControlEvents_GetToolTipInfoEvent e)
		{
			var args = new IdeBrowserToolTipEventArgs(rptSelModels.Columns.Find(e.toolTipInfo.Item.Index), e.toolTipInfo.Row, e.toolTipInfo.Item);
			_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserRequestToolTip, args));
			if (args.Handled)
				e.toolTipInfo.Text = Strings.Trim(args.ToolTipText);
		}

		/// <summary>
		/// Unlike rptModels_DrawItem, no filter highlight is drawn here.
		/// </summary>
		private void rptSelModels_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			try
			{
				var args = new IdeBrowserDrawItemEventArgs(e);
				_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, args));
				e.doDefault = !args.Handled;
				args.Dispose();
			}
			catch {}
		}

		private void rptSelModels_DrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
		{
			try
			{
				var args = new IdeBrowserDrawItemEventArgs(e);
				_SelBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawPreviewItem, args));
				e.doDefault = !args.Handled;
				args.Dispose();
			}
			catch {}
		}

		private void rptSelModels_OLEDragDrop(object sender, _DReportControlEvents_OLEDragDropEvent e)
		{
			// Dropping adds items only when NoSelInvoke is not set, a drag from this form is under
			// way, and _IdeBrowser has at least one selected row.
			if ((_Options & SearchOption.NoSelInvoke) != SearchOption.NoSelInvoke && _Dragging && _IdeBrowser.SelRowsSize > 0)
				AddSelected();
		}

		private void rptSelModels_OLEDragOver(object sender, _DReportControlEvents_OLEDragOverEvent e)
		{
			// Under the same drag and selection conditions the Copy effect is shown; otherwise the
			// effect is left unchanged.
			if (_Dragging && _IdeBrowser.SelRowsSize > 0)
				e.effect = (int)DragDropEffects.Copy;
		}

		private void FiltersView1_TogglePane(object sender, EventArgs e)
		{
			// The filters pane is shown while the filters view has columns and hidden when it has
			// none.
			if (FiltersView1.HasColumns)
				ShowFiltersPane();
			else
				HideFiltersPane();
		}

		private void FiltersView1_ViewChanging(object sender, EventArgs e)
		{
			/* to resize panel */
			if (DkPane3 == null || DkPane3.PanesCount == 0 || FiltersView1.ViewMode == FiltersViewMode.Expression) return;
			// Outside Expression mode, and only when DkPane3 exists and has panes, pane 1 is
			// limited to the view's minimum height and the splitters are redone.
			DkPane3.FindPane(1).SetHeightLimit(FiltersView1.MinimumSize.Height);
			DkPane3.RecalcLayout();
			DkPane3.NormalizeSplitters();
		}

		private void FiltersView1_ViewChanged(object sender, EventArgs e)
		{
			/* to resize panel */
			if (DkPane3 == null || DkPane3.PanesCount == 0 || FiltersView1.ViewMode != FiltersViewMode.Expression) return;
			// Only in Expression mode: pane 1 is laid out with a limit of 76, then allowed between
			// 76 and 180 once the layout has been recalculated.
			var Pane2 = DkPane3.FindPane(1);
			Pane2.SetHeightLimit(76);
			DkPane3.RecalcLayout();
			DkPane3.NormalizeSplitters();
			Pane2.SetHeightLimit(76, 180);
		}

		private void CmdBar1_Execute(object sender, _DCommandBarsEvents_ExecuteEvent e)
		{
			// The ids are command ids; the comment beside each case names the command.
			switch (e.control.Id)
			{
				case 950/*SearchExec*/:
				case 952/*SearchRefresh*/:
					// In ContainsView mode a search needs the report node selected in tvFolders,
					// so if another kind of node is selected the report node is selected first.
					if (_SearchMode == SearchOption.ContainsView && KeyInfo.GetRefType(tvFolders.SelectedNode.Name) != KeyRefType.Report)
						tvFolders.SelectedNode = tvFolders.Nodes[KeyInfo.GetKey(KeyRefType.Report)];
					// Exec and Refresh pass true. The paging commands below pass false after they
					// move the browser's page.
					ExecSearch(true);
					break;
				case 804/*NavRefresh*/:
					RefreshSearch();
					break;
				case 956/*SearchSetPage*/:
					// If the typed page text is accepted, the FetchAll buddy button appears only
					// for a range and the search runs; if it is rejected, the box is reset to the
					// browser's PageText.
					if (_IdeBrowser.SetPage(_CmdFetchPtr.Text))
					{
						_CmdFetchPtr.BuddyButtonId = _IdeBrowser.IsRange  ? 1782/*SearchFetchAll*/ : 0;
						ExecSearch(false);
					}
					else
						_CmdFetchPtr.Text = _IdeBrowser.PageText;
					break;
				case 977/*SearchSetAllPages*/:
					// Same handling as SetPage, but for all pages.
					if (_IdeBrowser.SetAllPages())
					{
						_CmdFetchPtr.BuddyButtonId = _IdeBrowser.IsRange  ? 1782/*SearchFetchAll*/ : 0;
						ExecSearch(false);
					}
					else
						_CmdFetchPtr.Text = _IdeBrowser.PageText;
					break;
				case 954/*SearchMoveFirst*/:
					_IdeBrowser.MoveFirst();
					ExecSearch(false);
					break;
				case 955/*SearchMovePrevious*/:
					_IdeBrowser.MovePrevious();
					ExecSearch(false);
					break;
				case 959/*SearchMoveNext*/:
					_IdeBrowser.MoveNext();
					ExecSearch(false);
					break;
				case 960/*SearchMoveLast*/:
					_IdeBrowser.MoveLast();
					ExecSearch(false);
					break;
				case 953/*SearchCancel*/:
					// Cancel stops both the filters view and the browser, then passes the id on as
					// an edit command.
					FiltersView1.Abort();
					_IdeBrowser.Abort();
					ProcessEditCmd(e.control.Id);
					break;
				case 965/*SearchGlobal*/:
					// Each search-mode command sets _SearchMode and rebuilds the criteria.
					_SearchMode = SearchOption.SearchAll;
					SetCriteria();
					break;
				case 966/*SearchReport*/:
					_SearchMode = SearchOption.ContainsView;
					SetCriteria();
					break;
				case 967/*SearchModel*/:
					_SearchMode = SearchOption.FullTextSearch;
					SetCriteria();
					break;
				case 968/*SearchCustom*/:
					_SearchMode = SearchOption.QuickSearch;
					SetCriteria();
					break;
				case 972/*SearchOnlySel*/:
					// Toggles the OnlySelected1024 flag and pushes the new options to soCmp.
					_Options = _Options.HasFlag(SearchOption.OnlySelected1024) ? _Options & ~SearchOption.OnlySelected1024 :
																														  _Options | SearchOption.OnlySelected1024;
					soCmp.Options = _Options;
					break;
				case 708/*NavEditJournal*/:
				case 710/*NavComponents*/:
				case 712/*NavModelHistory*/:
				case 1119/*NavVersionInfo*/:
				case 1145/*NavEditInfo*/:
				case 1148/*NavModelLinks*/:
				case 1201/*NavRelStatus*/:
				case 1227/*NavInterchgFilter*/:
				case 1489/*NavAttachment*/:
					// All quick-view commands share one handler, which gets the control's
					// Parameter as an integer.
					ToggleQuickView(e.control.Parameter.ToInteger());
					break;
				case 963/*SearchView*/:
					SetCriteria();
					break;
				case 969/*SearchClear*/:
					ClearSearch();
					break;
				case 970/*SearchReset*/:
					ResetSelection();
					break;
				case 754/*EditCopy*/:
					// While soCmp has focus, edit commands go to ProcessEditCmd; otherwise they
					// act on the result list.
					if (soCmp.ContainsFocus)
					{
						ProcessEditCmd(e.control.Id);
						break;
					}
					// Copy puts the URIs into ClipboardManager and also calls the browser's own
					// CopySelUris.
					ClipboardManager.SetUris(_IdeBrowser.GetSelUris());
					_IdeBrowser.CopySelUris();
					break;
				case 755/*EditPaste*/:
					if (soCmp.ContainsFocus)
					{
						ProcessEditCmd(e.control.Id);
						break;
					}
					_IdeBrowser.SelectUris();
					break;
				case 760/*EditSelectAll*/:
					if (soCmp.ContainsFocus)
					{
						ProcessEditCmd(e.control.Id);
						break;
					}
					// Select All always acts on rptModels, never on rptSelModels.
					rptModels.ExecSelCmd(ListSelectMethod.SelectAll);
					break;
				case 833/*ToolsProperties*/:
					// Properties are shown for the URIs selected in the result list.
					_MngRef.Data.ShowModelProperties(_IdeBrowser.GetSelUris());
					break;
				case 1727/*SearchGetSelected*/:
					GetSelected();
					break;
				case 979/*SearchSetCriteria*/:
					SetEditedCriteria();
					break;
				case 1725/*SearchAddSelected*/:
					AddSelected();
					break;
				case 1726/*SearchRemoveSelected*/:
					RemoveSelected();
					break;
				case 505/*FilePrintPreview*/:
					// Printing and preview always use rptModels.
					rptModels.PrintPreview(true);
					break;
				case 506/*FilePrint*/:
					rptModels.PrintReport2(true);
					break;
				case 1731/*SearchFetchMore*/:
					// Fetch More runs the same path as Set Criteria.
					SetEditedCriteria();
					break;
				case 1732/*SearchClose*/:
					Close();
					break;
			}
		}
	}
}
