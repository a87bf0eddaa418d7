/*
 * Handles events and the open and close sequence for the explorer form. Menu commands, folder
 * selection, settings and closing are routed to the shared browser (_IdeBrowser), the filter view,
 * six data charts and the plugins. When the IDE folders do not own the selected node's key,
 * lifecycle messages go to the plugins through SendIdeMessage instead. Load builds the docking
 * layout and registers actions; Shown relayouts the charts, sends FolderInit and calls Initiate to
 * restore the selection. FormClosing may prompt to save, notifies plugins, detaches browser events
 * and saves state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using Ixbetia;
using Ixbetia.WinACL;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
	{
		#region Override Event Handlers

		/// <summary>
		/// Every execution event is passed to the browser, whichever folder is selected, so its
		/// listing can follow created, updated or deleted items.
		/// </summary>
		private void frmExplorer_IdeItemExecution(object sender, ExecutionEventArgs e)
		{
			_IdeBrowser.Synchronize(e);
		}

		private void frmExplorer_IdeFolderBeforeSelect(object sender, IdeFolderNodeEventArgs e)
		{
			// A fetch still running in the filter view or browser is stopped, with busy status
			// text, before the selection moves away from the old folder.
			if (FiltersView1.IsBusy || _IdeBrowser.IsBusy)
			{
				SetStatusText(ResModule.LoadResString(514), StatusStyle.Busy);
				FiltersView1.Abort();
				_IdeBrowser.Abort();
			}

			// Only a node owned by a plugin produces a deselect message here; nodes owned by the
			// IDE folders get none.
			if (!IsKeyOwned(e.PrevNodeInfo))
			{
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.SelNodeDeselected, new HandleableEventArgs()), e.PrevNodeInfo);
			}
		}

		/// <summary>
		/// Occurs when a menu action is executed.
		/// </summary>
		private void frmExplorer_IdeMenuNotify(object sender, IdeMenuNotifyEventArgs e)
		{
			// Commands are acted on only when this explorer is the active tab; otherwise e.Handled
			// stays false.
			if (!IsActiveTab())
				return;

			switch (e.CmdId)
			{
				case Act.SearchNavigator:
					// Only ExecuteCmd runs the command, after the fetch pointer is set to the
					// browser's current page; other messages for this command are still marked
					// handled.
					if (e.Msg == IdeMenuNotifyMsg.ExecuteCmd)
					{
						Menus.SetFetchPtr(_IdeBrowser.FromPage);
						frmExplorer_IdeCmdExecute(sender, new IdeCmdExecuteEventArgs(e.Control));
					}
					e.Handled = true;
					break;
				case Act.FilterExpression:
					// The filter menu is updated from the event first, so the text applied to the
					// browser is the new expression.
					Menus.UpdateFilter(e);
					_IdeBrowser.ApplyFilter(Menus.FilterExp.Text);
					e.Handled = true;
					break;
			}
		}

		#endregion

		#region Public Methods

		public void Abort()
		{
			// The selected key is read first because it decides whether the browser or the owning
			// plugin is stopped.
			KeyInfo key = Folders.SelNodeInfo;

			FiltersView1.Abort();

			if (IsKeyOwned(key))
			{
				_IdeBrowser.Abort();
			}
			else
			{
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.SelNodeDeselected, new HandleableEventArgs()), key);
			}

			// Workspace and all six charts are aborted whoever owns the key.
			Workspace.Abort();
			SeriesDataChart1.Abort();
			VectorDataChart1.Abort();
			CurveDataChart1.Abort();
			AggregatedCurveDataChart1.Abort();
			MatrixDataChart1.Abort();
			StructureDataChart1.Abort();
		}

		public void Reset()
		{
			// Order matters: browse info, caption bar and browser are cleared before the summary
			// columns are shown again.
			ResetBrowseInfo();
			CaptionBar.Reset();
			Browser.Reset();
			Browser.ShowColumns(IdeViewMode.Summary);
		}

		public void SelectBrowser()
		{
			// Selects the pane at index 1 of DkPane1, the pane the chart panes dock against in
			// Load, then gives the report control selection and focus.
			DkPane1.get_Panes(1).Select();
			rptModels.Select();
			rptModels.Focus();
		}

		#endregion

		#region Properties

		public ReportColumn SelColumn
		{
			get { return _SelCol; }
		}

		/// <summary>
		/// Gets a bitmask of supported <see cref="IdeViewMode" />s.
		/// </summary>
		public IdeViewMode HandledViews
		{
			// The mask is fixed to three modes and does not depend on the selected folder.
			get { return (IdeViewMode.Summary | IdeViewMode.Detailed | IdeViewMode.Variable); }
		}

		/// <summary>
		/// Gets the browser for the Models folder type.
		/// </summary>
		public IdeBrowserExt Browser
		{
			get { return _IdeBrowser; }
		}

		/// <summary>
		/// Gets the caption bar control.
		/// </summary>
		public CaptionBar CaptionBar
		{
			get { return cbModels; }
		}

		public override bool Changed
		{
			// The form's unsaved state is exactly the model manager's, which FormClosing also
			// checks.
			get { return _ModelMngr.Changed; }
		}

		public ModelManager Manager
		{
			get { return _ModelMngr; }
		}

		public new IdeErrorListImpl ErrorList
		{
			// The cast goes through object because the base property has a different type; it
			// throws InvalidCastException if base.ErrorList is not an IdeErrorListImpl.
			get { return (IdeErrorListImpl)(object)base.ErrorList; }
		}

		public new IdeExplorerImpl Explorer
		{
			get { return (IdeExplorerImpl)(object)base.Explorer; }
		}

		public FolderManager IdeFolders
		{
			get { return MyApp.IdeFolders; }
		}

		#endregion

		#region IBrowserCtlExt Members

		/// <summary>
		/// The explicit interface member forwards to ViewMode, so callers through IBrowserCtlExt
		/// get the same remember-and-reselect logic.
		/// </summary>
		IdeViewMode IBrowserCtlExt.ViewMode { get { return ViewMode; } set { ViewMode = value; } }

		public IdeViewMode ViewMode
		{
			get { return _ViewMode; }
			protected internal set
			{
				// Only update the view selection when user changes it.
                if (_ViewMode != value)
                {
                    // The new mode is remembered in the _ViewInfo slot for the selected folder
                    // type. Curve, series, matrix, structure and vector folders share the Profile
                    // slot, and the three group types share Group. Any other type stores nothing,
                    // but _ViewMode still changes.
                    switch (Folders.SelNodeRefType)
                    {
                        case KeyRefType.Models:
                            _ViewInfo.Models = value;
                            break;
                        case KeyRefType.Model:
                            _ViewInfo.Model = value;
                            break;
                        case KeyRefType.Curve:
                        case KeyRefType.Series:
                        case KeyRefType.Matrix:
                        case KeyRefType.Structure:
                        case KeyRefType.Vector:
                            _ViewInfo.Profile = value;
                            break;
                        case KeyRefType.ScenarioVersion:
                            _ViewInfo.Version = value;
                            break;
                        case KeyRefType.Collection:
                        case KeyRefType.ObjectGroup:
                        case KeyRefType.UserGroup:
                            _ViewInfo.Group = value;
                            break;
                    }

                    // The field is set before the reselection so handlers read the new mode. For
                    // example, switching a Curve folder from Summary to Detailed stores Detailed
                    // in _ViewInfo.Profile and then re-raises after-select.
                    _ViewMode = value;
                    Folders.RaiseOnAfterSelect();
                }
                else
                {
                    // Setting the current mode again is a plain assignment with no reselection.
                    _ViewMode = value;
                }
			}
		}
		
		#endregion

		#region IDE Event Handlers

		private void IdeBrowser_OnPopulate(object sender, EventArgs e)
		{
			// Results text is shown only when the IDE folders or a plugin owns the selection;
			// otherwise the caption info is cleared to null.
			CaptionBar.InfoText = IsKeyOwned() || _Plugins.IsKeyOwned(Folders.SelNodeInfo) 
			                   ? _IdeBrowser.ResultsText : null;
		}

		private void IdeBrowser_OnFetchComplete(object sender, EventArgs e)
		{
			// Update CaptionBar with current results.
			CaptionBar.InfoText = _IdeBrowser.ResultsText;

			// Update the fetch navigator.
			Menus.SetSearchNavigator(_IdeBrowser.Navigator);
		}

		private void IdeBrowser_OnRestoreState(object sender, EventArgs e)
		{
			// After the browser restores its state, the sort-order handler is replayed as if the
			// sort had just changed.
			rptModels_SortOrderChanged(rptModels, new EventArgs());
		}

		private void IdeBrowser_OnSearchResult(object sender, SearchResultEventArgs e)
		{
			if (!IsActiveTab())
				return;

			// A new search replaces the navigator; a continued search only moves the fetch pointer
			// to the navigator's current page.
			if (e.IsNew)
			{
				Menus.SetSearchNavigator(e.Navigator);
			}
			else
			{
				Menus.SetFetchPtr(e.Navigator.CurrentPage);
			}

			// Property tables are collected only for the ModelProperties folder and only from
			// results that carry data.
			if (Folders.SelNodeRefType != KeyRefType.ModelProperties || !e.HasData)
				return;

			SearchResult result = e.Data as SearchResult;

			if (result.PropertyTable == null)
				return;

			// The first result sets SelPropertyTable; later results append their rows, so the
			// table grows across result pages.
			if (_ModelMngr.SelPropertyTable == null)
				_ModelMngr.SelPropertyTable = result.PropertyTable;
			else
				_ModelMngr.SelPropertyTable.Rows.AddRange(result.PropertyTable.Rows);
		}

		private void IdeBrowser_OnStatusChanged(object sender, EventArgs e)
		{
			// Status is cleared only when both views are idle, so busy text stays while the filter
			// view is still working.
			if (!FiltersView1.IsBusy && !_IdeBrowser.IsBusy)
			{
				ClearStatusText();
			}
		}

		protected override bool IsKeyOwned(KeyInfo key)
		{
			// A false result means the key belongs to a plugin, and the handlers in this form send
			// plugin messages instead.
			return IdeFoldersImpl.IsKeyOwned(key);
		}

		protected override bool HasAction(int id)
		{
			// Base actions are always available. Plugin actions count only under a Server root and
			// only when the selection is not the root itself. For example, selecting the server
			// node gives false even if a plugin has the action.
			if (base.HasAction(id)) 
				return true;

			KeyInfo rootInfo = Folders.RootNodeInfo;
			KeyInfo selInfo = Folders.SelNodeInfo;

			// Check shell plugins only.
			if (rootInfo.RefType != KeyRefType.Server)
				return false;

			return !selInfo.Key.Equals(rootInfo.Key) && _Plugins.HasAction(id);
		}

		private void Data_OnFormula(object sender, ExecutionEventArgs e)
		{
			// Formula events are ignored unless the Formulae folder is shown. Created adds the
			// item and Updated changes it in place. Deleted re-raises after-select so the listing
			// is rebuilt. Other methods do nothing.
			if (Folders.SelNodeRefType != KeyRefType.Formulae)
				return;

			switch (e.Method)
			{
				case ExecutionMethod.Created:
					_IdeBrowser.AddFormula(e.Item as FormulaInfo, true);
					break;
				case ExecutionMethod.Updated:
					_IdeBrowser.UpdateFormula(e.Item as FormulaInfo);
					break;
				case ExecutionMethod.Deleted:
					Folders.RaiseOnAfterSelect();
					break;
			}
		}

		#endregion

		#region Plugin Event Handlers

		private void Plugins_OnChanged(object sender, EventArgs e)
		{
			// Only the Server folder is reselected when plugins change; other folders keep their
			// current view.
			if (Folders.SelNodeRefType == KeyRefType.Server)
			{
				// Refresh tasks.
				Folders.RaiseOnAfterSelect();
			}
		}
		
		#endregion

		#region Form Event Handlers

		private void frmExplorer_IdeSettingsChanged(object sender, SettingEventArgs e)
		{
			// Layout is suspended for the whole switch. Theme changes restyle both docking panes,
			// the caption bar, report and filter view, and update every chart. General chart and
			// formatting keys update all six charts, chart-specific keys update one, and unknown
			// keys change nothing.
			SuspendLayout();

			switch (e.Key)
			{
				case "Settings.Environment":
					// The navigator is reset after the new default page size is applied so that it
					// reflects the browser's new paging.
					_IdeBrowser.SetPageInfo(GlobalSettings.DefaultPageSize);
					Menus.SetSearchNavigator(_IdeBrowser.Navigator);
					break;
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme(DkPane1);
					SettingsManager.ApplyTheme(DkPane2);
					SettingsManager.ApplyTheme(cbModels);
					SettingsManager.ApplyTheme(rptModels);
					SettingsManager.ApplyTheme(FiltersView1);

					SeriesDataChart1.UpdateSettings();
					VectorDataChart1.UpdateSettings();
					CurveDataChart1.UpdateSettings();
					AggregatedCurveDataChart1.UpdateSettings();
					MatrixDataChart1.UpdateSettings();
					StructureDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer":
				case "Settings.ChartViewer.DataChart":
				case "Settings.ChartViewer.DataGrid":
				case "Settings.ChartViewer.RangeScale":
				case "Settings.Formatting":
				case "Settings.ChartViewer.Statuses":
					SeriesDataChart1.UpdateSettings();
					VectorDataChart1.UpdateSettings();
					CurveDataChart1.UpdateSettings();
					AggregatedCurveDataChart1.UpdateSettings();
					MatrixDataChart1.UpdateSettings();
					StructureDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.Series":
					SeriesDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.Curves":
					CurveDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.AggCurves":
					AggregatedCurveDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.Matrices":
					MatrixDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.Structures":
					StructureDataChart1.UpdateSettings();
					break;
				case "Settings.ChartViewer.Vectors":
					VectorDataChart1.UpdateSettings();
					break;
				default:
					break;
			}

			ResumeLayout();
		}

		private void frmExplorer_FormClosing(object sender, FormClosingEventArgs e)
		{
			KeyInfo key = Folders.SelNodeInfo;

			// A prompt appears only with unsaved model changes, a user or task-manager close, and
			// a ModelLibrary or ModelProperties selection. Yes saves, No closes without saving,
			// and Cancel stops the close and returns before any cleanup.
			if (_ModelMngr.Changed)
			{
				if (e.CloseReason == CloseReason.TaskManagerClosing
				 || e.CloseReason == CloseReason.UserClosing)
				{
					if (key.RefType == KeyRefType.ModelLibrary 
					 || key.RefType == KeyRefType.ModelProperties)
					{
						string txt = ResModule.LoadResString(494, "model properties");

						switch (TaskDialog.Show(txt, TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel))
						{
							case TaskDialogButton.Yes:
								_ModelMngr.SaveModelProperties();
								break;
							case TaskDialogButton.Cancel:
								e.Cancel = true;
								return;
						}
					}
				}
			}

			// Plugin-owned nodes get a deselect message and then a save-state message, in that
			// order.
			if (!IsKeyOwned(key))
			{
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.SelNodeDeselected, new HandleableEventArgs()), key);
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderSaveState, new HandleableEventArgs()), key);
			}

			// Handlers are removed before Abort and SaveState, so events those calls raise no
			// longer reach this form.
			if (_IdeBrowser != null)
			{
				// Remove all events from browser.
				_IdeBrowser.OnRestoreState -= IdeBrowser_OnRestoreState;
				_IdeBrowser.OnPopulate -= IdeBrowser_OnPopulate;
				_IdeBrowser.OnFetchComplete -= IdeBrowser_OnFetchComplete;
				_IdeBrowser.OnSearchResult -= IdeBrowser_OnSearchResult;
				_IdeBrowser.OnStatusChanged -= IdeBrowser_OnStatusChanged;

				_IdeBrowser.Abort();
				_IdeBrowser.SaveState();
			}

			// The remaining subscriptions are dropped, and the DkPane1 layout that Load restores
			// is saved.
			Data.OnFormula -= Data_OnFormula;
			_Plugins.OnChanged -= Plugins_OnChanged;
			SettingsManager.SaveState(DkPane1);
		}

		private void frmExplorer_FormClosed(object sender, FormClosedEventArgs e)
		{
			KeyInfo key = Folders.SelNodeInfo;
			
			// Completes the plugin sequence begun in FormClosing: deselect, save state, then close
			// state after the form is gone.
			if (!IsKeyOwned(key))
			{
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderCloseState, new HandleableEventArgs()), key);
			}
		}

		private void frmExplorer_IdePaneAction(object sender, IdePaneActionEventArgs e)
		{
			KeyInfo key = Folders.SelNodeInfo;

			// Pane actions are forwarded with the original event args, and only to a plugin that
			// owns the key.
			if (!IsKeyOwned(key))
			{
				_Plugins.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PaneAction, e), key);
			}
		}

		private void frmExplorer_IdeInitiate(object sender, EventArgs e)
		{
			// Before the form is shown this does nothing, because Shown calls Initiate itself.
			if (IsShown)
				Initiate(sender);
		}

		private void frmExplorer_Shown(object sender, EventArgs e)
		{
			KeyInfo key = Folders.SelNodeInfo;

			// To force all data charts to draw properly.
			SeriesDataChart1.RecalcLayout();
			VectorDataChart1.RecalcLayout();
			CurveDataChart1.RecalcLayout();
			AggregatedCurveDataChart1.RecalcLayout();
			MatrixDataChart1.RecalcLayout();
			StructureDataChart1.RecalcLayout();

			Application.DoEvents();

			if (!IsKeyOwned(key))
			{
				_Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.FolderInit, new HandleableEventArgs()), key);
			}

			Initiate(sender);
		}

		private void Initiate(object sender)
		{
			KeyInfo key = Folders.SelNodeInfo;
			
			// When neither the IDE folders nor a plugin owns the key, the saved _SelNode is looked
			// up and selected, falling back to the server node. When the key is owned but the
			// saved node is gone, after-select is re-raised; otherwise only the task commands are
			// refreshed.
			if (!IsKeyOwned() && !_Plugins.IsKeyOwned(key))
			{
				TreeNode node = Folders.FindNode(_SelNode, true);

				if (node != null)
				{
					// _RestoreSel is true only for the duration of this SelectNode call.
					_RestoreSel = true;
					Folders.SelectNode(node, false);
					_RestoreSel = false;
				}
				else
				{
					Folders.SelectNode(Folders.ServerNode, false);
				}
			}
			else if (Folders.FindNode(_SelNode, true) == null)
			{
				Folders.RaiseOnAfterSelect();
			}
			else
			{
				// Force to update.
				MyApp.IdeFolders.ShowTaskCmds();
			}

			// The search bar, filter text and navigator are synced from saved search info and the
			// browser whichever branch ran.
			SearchBar.Synchronize(_SearchInfo);

			Menus.SetFilter(_IdeBrowser.FilterText);
			Menus.SetSearchNavigator(_IdeBrowser.Navigator);

			if (_Plugins.IsKeyOwned(key))
			{
				// For IDE Reset. We have to do this last after everything is setup.
				_Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.FolderActivated, EventArgs.Empty), key);
			}
		}

		private void frmExplorer_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			// The form takes the IDE client size, and the base panel and browser controls are
			// sized to fill their containers and anchored on all sides that need to follow
			// resizing.
			Icon = GlobalResources.LoadGlbResIcon(832);
			
			Size = MyApp.IdeCom.ClientSize;

			SettingsManager.ApplyTheme(this);
			
			#region Full screen.
			
			// Now setup docking pane controls to be the same as Cascade style IDE.
			pnlBase.Location = new Point(0, 0);
			pnlBase.Size = ClientSize;
			pnlBase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			cbModels.Location = new Point(0, 0);
			cbModels.Size = new Size(pnlBrowser.Width, 26);
			cbModels.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			// The models panel starts at y 25, overlapping the 26-pixel caption bar by one pixel,
			// and is one pixel taller. With a browser panel 400 high it spans 25 to 400, so its
			// bottom edge still meets the panel's.
			pnlModels.Location = new Point(0, 26 - 1);
			pnlModels.Size = new Size(pnlBrowser.Width, pnlBrowser.Height - 26 + 1);
			pnlModels.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			FiltersView1.Location = new Point(0, 0);
			FiltersView1.Size = pnlFltBase.ClientSize;
			FiltersView1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			rptModels.Location = new Point(0, 0);
			rptModels.Size = pnlRptBase.ClientSize;
			rptModels.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;

			rptModels.PreviewMode = true;
			rptModels.EnableMarkup = true;
			rptModels.ToolTipContext.Style = XTPToolTipStyle.xtpToolTipStandard;
			rptModels.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);
			rptModels.Icons = ObteTo.Gdm.Resources.ResourceManager.ReportIcons;
			rptModels.PaintManager.TreeIndent = 10;
			rptModels.PaintManager.SetPreviewIndent(20, -3, 9, 1);
			rptModels.PaintManager.PreviewTextFont.Size = 8;

			#endregion

			#region DockingPane1
			
			DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
			DkPane1.Options.HideClient = true;
			
			// Browser
			Pane Pane2 = DkPane1.CreatePane(PaneId.Browser, "Browser", 150, 149, DockingDirection.DockTopOf);
			Pane2.SetMinSize(300, 100);

			// Series.
			Pane Pane5 = DkPane1.CreatePane(PaneId.SeriesDataChart, "Series", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane5.SetMinSize(300, 123);

			// Vectors
			Pane Pane7 = DkPane1.CreatePane(PaneId.VectorDataChart, "Vectors", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane7.SetMinSize(300, 123);

			// Curves
			Pane Pane8 = DkPane1.CreatePane(PaneId.CurveDataChart, "Curves", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane8.SetMinSize(300, 123);

			// Agg.Curves
			Pane Pane11 = DkPane1.CreatePane(PaneId.AggregatedCurveDataChart, "Aggregated Curves", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane11.SetMinSize(300, 123);

			// Matrices
			Pane Pane9 = DkPane1.CreatePane(PaneId.MatrixDataChart, "Matrices", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane9.SetMinSize(300, 123);

			// Structures
			Pane Pane10 = DkPane1.CreatePane(PaneId.StructureDataChart, "Structures", 100, 140, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			Pane10.SetMinSize(300, 123);

			// Single tab does not show on the IDE Libraries folder type.
			DkPane1.PaintManager.DrawSingleTab = DkPane1.PanesCount > 1;
			DkPane1.ArrangePanes(new[] { 453, 454, 455, 456, 457, 458 }, PaneTabLayout.Right);

			DkPane1.SelectPanes(new[] { 458, 457, 456, 455, 454, 453, 451 });
			
			#endregion

			#region DockingPane2

			DkPane2.Options.SyncActiveFloatingFrames = true;
			DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption;
			DkPane2.Options.HideClient = true;
			DkPane2.Options.UseSplitterTracker = false;
			DkPane2.PaintManager.HighlightActiveCaption = false;

			// The filters pane is limited to the filter view's minimum height, then selected and
			// closed, so it starts hidden; the Models pane is docked below it and selected.
			var pane1 = DkPane2.CreatePane(PaneId.ViewFilters, "Filters", FiltersView1.MinimumSize.Height, FiltersView1.MinimumSize.Height, DockingDirection.DockTopOf);
			pane1.SetHeightLimit(FiltersView1.MinimumSize.Height);
			pane1.Select();
			pane1.Close();

			// Create the rest of the tabbed panes
			var Pane6 = DkPane2.CreatePane(PaneId.Browser, "Models", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1));
			Pane6.Select();

			// Set the filter view to the default option, Advanced or Basic.
			FiltersView1.ViewMode = (FiltersViewMode)SettingsManager.GetValueAsInteger("DefaultFiltersView", 0);

			// Finally restore state if needed.
			SettingsManager.RestoreState(DkPane1);
			
			#endregion

			rptModels.Select();
			ResumeLayout();
			
			// MDI menus.
			AddActions(new[]
			{
				506, 505, 512, 1625, 539, 753, 754, 755, 751, 752, 758, 759,
				760, 762, 961, 956, 958, 954, 955, 959, 960, 1896, 628, 524,
				525, 536, 630, 526, 537, 837, 852, 1324, 1323, 1322, 1319, 1318
			});

			AddActions(new[]
			{
				500, 503, 510, 833, 508, 509, 520, 519, 517, 523, 518, 622,
				603, 2001, 604, 623, 631, 605, 621, 606, 607, 1203, 1224, 1209,
				1211, 835, 971, 962, 963, 952, 950, 969, 970, 977, 964, 965,
				967, 968, 972, 1444, 765, 548, 533, 1316
			});

			AddActions(new[]
			{
				1404, 1410, 1411, 1400, 558, 766, 938, 1417, 1414, 1415, 1439, 1463,
				1464, 1465, 1418, 1215, 1452, 1413, 1438, 1412, 921, 1421, 1429, 1423,
				1424, 1420, 1432, 1476, 1473, 1436, 1425, 1422, 1430, 1431, 1433, 1455,
				1457, 1456, 1454, 1007, 1008, 1009, 1010, 1434, 1437, 1435, 1477, 1475,
				1478, 1474, 1479
			});
		}

		#endregion
	}
}
