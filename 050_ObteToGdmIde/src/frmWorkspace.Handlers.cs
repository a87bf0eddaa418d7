/*
 * Connects a workspace form to its models browser, folder tree, model manager and six data chart
 * panels. InitializeControls builds the charts and the menu, pane, task panel, folder and
 * workspace parts. It then creates the browser, passes it to the folder and model managers, and
 * subscribes to the browser's populate, fetch-complete and search-result events. Load docks the
 * panes in the tab's saved layout, and Shown either adds the tab's URIs or restores saved data.
 * Settings changes go only to the affected charts. Closing can ask to save changed model
 * properties before the folder manager and the browser are released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeDockingPane;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
	{
		/// <summary>
		/// Brings both the browser list and the workspace models up to date with the executed item,
		/// the browser first.
		/// </summary>
		private void frmWorkspace_IdeItemExecution(object sender, ExecutionEventArgs e)
		{
			Browser.Synchronize(e);
			Workspace.Models.Synchronize(e);
		}

		/// <summary>
		/// Only the two command ids below are handled. Notifications for any other id keep Handled
		/// unset and reach other handlers.
		/// </summary>
		private void frmWorkspace_IdeMenuNotify(object sender, IdeMenuNotifyEventArgs e)
		{
			switch (e.CmdId)
			{
			case CmdIds.FetchPtr:
				// FetchPtr runs the selected item only when it was picked from the list, but
				// the notification is marked handled in every case so no other handler acts on it.
				if (e.Msg == IdeMenuNotifyMsg.SelectedFromList)
				{
					// The fetch pointer is set from the browser's current page before the
					// notification is sent on as a command execution for the same control.
					Menus.SetFetchPtr(_IdeBrowser.FromPage);
					frmWorkspace_IdeCmdExecute(sender, new IdeCmdExecuteEventArgs(e.Control));
				}
				e.Handled = true;
				break;
			case CmdIds.FilterResults:
				// The filter menu is updated from the notification first, so the filter text read
				// on the next line is current.
				Menus.UpdateFilter(e);
				_IdeBrowser.ApplyFilter(Menus.FilterExp.Text);
				e.Handled = true;
				break;
			}
		}

		/// <summary>
		/// Only ModelsFetched is acted on. LParam is unboxed straight to bool, so a value of any
		/// other type throws InvalidCastException, while a WParam of another type reaches
		/// Synchronize as null. Selection is raised again only when Synchronize returns true.
		/// </summary>
		private void frmWorkspace_IdeMessage(object sender, IdeMsgEventArgs e)
		{
			if (e.Msg == IdeMsg.ModelsFetched && Workspace.Models.Synchronize(e.WParam as API.Models, (bool)e.LParam))
			{
				base.Folders.RaiseOnAfterSelect();
			}
		}

		/// <summary>
		/// Stops pending work in the filters view, the browser, the workspace and all six charts.
		/// </summary>
		private void Abort()
		{
			FiltersView1.Abort();
			_IdeBrowser.Abort();
			Workspace.Abort();
			SeriesDataChart1.Abort();
			VectorDataChart1.Abort();
			CurveDataChart1.Abort();
			AggregatedCurveDataChart1.Abort();
			MatrixDataChart1.Abort();
			StructureDataChart1.Abort();
		}

		/// <summary>
		/// Unsaved state comes from the model manager alone. The closing handler checks the same
		/// flag.
		/// </summary>
		public override bool Changed
		{
			get
			{
				return _ModelMngr.Changed;
			}
		}

		private void IdeBrowser_OnPopulate(object sender, EventArgs e)
		{
			// The caption bar shows the browser's result text only when the parameterless
			// ownership check passes. Otherwise the text is cleared.
			cbModels.InfoText = IsKeyOwned() ? _IdeBrowser.ResultsText : null;
		}

		private void IdeBrowser_OnFetchComplete(object sender, EventArgs e)
		{
			// Unlike populate, fetch completion always shows the result text. It also gives the
			// browser's navigator to the menus so that paging matches the new results.
			cbModels.InfoText = _IdeBrowser.ResultsText;
			Menus.SetSearchNavigator(_IdeBrowser.Navigator);
		}

		private void IdeBrowser_OnSearchResult(object sender, SearchResultEventArgs e)
		{
			// A new search replaces the menus' navigator. A continued search only moves the fetch
			// pointer to the navigator's current page.
			if (e.IsNew)
			{
				Menus.SetSearchNavigator(e.Navigator);
			}
			else
			{
				Menus.SetFetchPtr(e.Navigator.CurrentPage);
			}
			// When the selected node's reference type is 193 and the result carries data, property
			// tables build up across results. The first table becomes SelPropertyTable, and later
			// tables add their rows to it. For example, two results of 50 rows each leave a
			// 100-row table.
			if ((int)base.Folders.SelNodeRefType == 193 && e.HasData)
			{
				API.SearchResult searchResult = e.Data as API.SearchResult;
				if (!(searchResult.PropertyTable is null))
				{
					if (_ModelMngr.SelPropertyTable is null)
					{
						_ModelMngr.SelPropertyTable = searchResult.PropertyTable;
					}
					else
					{
						_ModelMngr.SelPropertyTable.Rows.AddRange(searchResult.PropertyTable.Rows);
					}
				}
			}
		}

		/// <summary>
		/// Ownership of a key is decided by the folders implementation.
		/// </summary>
		protected override bool IsKeyOwned(KeyInfo key)
		{
			return IdeFoldersImpl.IsKeyOwned(key);
		}

		/// <summary>
		/// Activates pane 451 in DkPane1, then selects and focuses the models report so that
		/// keyboard input goes to the list.
		/// </summary>
		public void SelectBrowser()
		{
			DkPane1.SelectPane(451);
			rptModels.Select();
			rptModels.Focus();
		}

		public WorkspaceTabInfo TabInfo
		{
			get
			{
				return _TabInfo;
			}
		}

		public ReportColumn SelColumn
		{
			get
			{
				return _SelCol;
			}
		}

		public IdeViewMode HandledViews
		{
			get
			{
				// The set of handled views is a fixed constant and does not depend on the form's
				// state.
				return (IdeViewMode)946;
			}
		}

		public CaptionBar CaptionBar
		{
			get
			{
				return cbModels;
			}
		}

		public IdeBrowserExt Browser
		{
			get
			{
				return _IdeBrowser;
			}
		}

		public ModelManager Manager
		{
			get
			{
				return _ModelMngr;
			}
		}

		public IdeViewMode ViewMode
		{
			get
			{
				return _ViewMode;
			}
			set
			{
				// Setting the current value does nothing, so no needless reselection is raised.
				if (_ViewMode == value)
				{
					return;
				}
				// The new mode is stored in the view-info slot that matches the selected node's
				// reference type, so each kind of node keeps its own mode. Any other type stores
				// nothing, but the form still switches mode.
				switch ((int)base.Folders.SelNodeRefType)
				{
				case 194:
					_ViewInfo.Models = value;
					break;
				case 191:
					_ViewInfo.Model = value;
					break;
				case 41:
				case 177:
				case 248:
					_ViewInfo.Profile = value;
					break;
				case 363:
					_ViewInfo.Version = value;
					break;
				case 139:
				case 170:
				case 313:
					_ViewInfo.Group = value;
					break;
				}
				_ViewMode = value;
				// Raising after-select runs the selection handling again, so the view refreshes in
				// the new mode.
				base.Folders.RaiseOnAfterSelect();
			}
		}

		public IdeErrorListImpl ErrorList
		{
			get
			{
				return MyApp.IdeCom.ErrorList;
			}
		}

		public IdeExplorerImpl Explorer
		{
			get
			{
				return (IdeExplorerImpl)base.Explorer;
			}
		}

		public FolderManager IdeFolders
		{
			get
			{
				return _FldrMngr;
			}
		}

		private void frmWorkspace_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_ModelMngr.Changed)
			{
				// The save prompt appears only when there are changes and the close came from the
				// user or the task manager. Any other reason goes straight to teardown and
				// discards the changes.
				if (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.UserClosing)
				{
					KeyInfo selNodeInfo = base.Folders.SelNodeInfo;
					switch ((int)selNodeInfo.RefType)
					{
					case 192:
					case 193:
						// Only reference types 192 and 193 show the prompt. Result 2 saves the
						// model properties. Result 8 cancels the close and returns before any
						// teardown, so the form stays fully working. Any other result closes
						// without saving.
						switch (TaskDialog.Show(ResModule.LoadResString(494, "model properties"), (TaskDialogIcon)99, (TaskDialogButton)6, null, null))
						{
						case (TaskDialogButton)2:
							_ModelMngr.SaveModelProperties();
							break;
						case (TaskDialogButton)8:
							e.Cancel = true;
							return;
						}
						break;
					}
				}
			}
			Hide();
			if (!(_FldrMngr is null))
			{
				_FldrMngr.Uninitialize();
				// Setting the field to null makes a later pass skip the folder manager.
				_FldrMngr = null;
			}
			if (!(_IdeBrowser is null))
			{
				// The handlers are removed before Abort and SaveState, so browser events raised
				// during teardown no longer reach this form.
				_IdeBrowser.OnPopulate -= IdeBrowser_OnPopulate;
				_IdeBrowser.OnFetchComplete -= IdeBrowser_OnFetchComplete;
				_IdeBrowser.OnSearchResult -= IdeBrowser_OnSearchResult;
				_IdeBrowser.Abort();
				_IdeBrowser.SaveState();
			}
			KillRelaying();
		}

		private void frmExplorer_Shown(object sender, EventArgs e)
		{
			// Every chart recalculates its layout, and pending messages are processed before any
			// content is loaded.
			SeriesDataChart1.RecalcLayout();
			VectorDataChart1.RecalcLayout();
			CurveDataChart1.RecalcLayout();
			AggregatedCurveDataChart1.RecalcLayout();
			MatrixDataChart1.RecalcLayout();
			StructureDataChart1.RecalcLayout();
			Application.DoEvents();
			// URIs take priority over saved data. With neither, the workspace starts empty, but
			// populate is still raised and the task commands are shown.
			if (_TabInfo.HasUris)
			{
				AddToWorkspace(_TabInfo.Uris);
			}
			else if (_TabInfo.HasData)
			{
				RestoreWorkspace();
			}
			_IdeBrowser.RaiseOnPopulate();
			IdeFolders.ShowTaskCmds();
		}

		private void InitializeControls()
		{
			// Each chart is created, added to pnlClient, wired to the shared exception and
			// skipped-URI handlers, and initialized with the IDE application. Layout stays
			// suspended until all six are added.
			SuspendLayout();
			pnlClient.SuspendLayout();
			SeriesDataChart1 = new SeriesDataChart();
			SeriesDataChart1.Name = "SeriesDataChart1";
			SeriesDataChart1.Location = new Point(34, 272);
			SeriesDataChart1.Size = new Size(373, 189);
			SeriesDataChart1.TabIndex = 2;
			pnlClient.Controls.Add(SeriesDataChart1);
			SeriesDataChart1.OnException += DataChart_OnException;
			SeriesDataChart1.OnSkippedUris += DataChart_SkippedUris;
			SeriesDataChart1.Initialize(base.IdeApp);
			VectorDataChart1 = new VectorDataChart();
			VectorDataChart1.Name = "VectorDataChart1";
			VectorDataChart1.Location = new Point(413, 272);
			VectorDataChart1.Size = new Size(392, 189);
			VectorDataChart1.TabIndex = 3;
			pnlClient.Controls.Add(VectorDataChart1);
			VectorDataChart1.OnException += DataChart_OnException;
			VectorDataChart1.OnSkippedUris += DataChart_SkippedUris;
			VectorDataChart1.Initialize(base.IdeApp);
			CurveDataChart1 = new CurveDataChart();
			CurveDataChart1.Name = "CurveDataChart1";
			CurveDataChart1.Location = new Point(34, 467);
			CurveDataChart1.Size = new Size(373, 189);
			CurveDataChart1.TabIndex = 4;
			pnlClient.Controls.Add(CurveDataChart1);
			CurveDataChart1.OnException += DataChart_OnException;
			CurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
			CurveDataChart1.Initialize(base.IdeApp);
			MatrixDataChart1 = new MatrixDataChart();
			MatrixDataChart1.Name = "MatrixDataChart1";
			MatrixDataChart1.Location = new Point(206, 284);
			MatrixDataChart1.Size = new Size(439, 224);
			MatrixDataChart1.TabIndex = 6;
			pnlClient.Controls.Add(MatrixDataChart1);
			MatrixDataChart1.OnException += DataChart_OnException;
			MatrixDataChart1.OnSkippedUris += DataChart_SkippedUris;
			MatrixDataChart1.Initialize(base.IdeApp);
			StructureDataChart1 = new StructureDataChart();
			StructureDataChart1.Name = "StructureDataChart1";
			StructureDataChart1.Location = new Point(162, 420);
			StructureDataChart1.Size = new Size(439, 224);
			StructureDataChart1.TabIndex = 7;
			pnlClient.Controls.Add(StructureDataChart1);
			StructureDataChart1.OnException += DataChart_OnException;
			StructureDataChart1.OnSkippedUris += DataChart_SkippedUris;
			StructureDataChart1.Initialize(base.IdeApp);
			AggregatedCurveDataChart1 = new AggregatedCurveDataChart();
			AggregatedCurveDataChart1.Name = "AggregatedCurveDataChart1";
			AggregatedCurveDataChart1.Location = new Point(413, 467);
			AggregatedCurveDataChart1.Size = new Size(391, 189);
			AggregatedCurveDataChart1.TabIndex = 5;
			pnlClient.Controls.Add(AggregatedCurveDataChart1);
			AggregatedCurveDataChart1.OnException += DataChart_OnException;
			AggregatedCurveDataChart1.OnSkippedUris += DataChart_SkippedUris;
			AggregatedCurveDataChart1.Initialize(base.IdeApp);
			pnlClient.ResumeLayout();
			ResumeLayout();
			// The parts are constructed first and then initialized in sequence. The workspace
			// receives the whole ComImpl so that it can reach the other parts. AppInitialized is
			// processed before the browser exists.
			_ComImpl = new ComImpl
			{
				MdiOwner = this,
				Menus = new MenusImpl(CmdBar1),
				Panes = new PanesImpl(DkPane1),
				TaskPanel = new TaskPanelImpl(TskMngr1),
				Folders = new FoldersImpl(TreeView1),
				Workspace = new IdeWorkspaceImpl(),
				Explorer = MyApp.IdeCom.Explorer
			};
			_ComImpl.Menus.Initialize();
			_ComImpl.Panes.Initialize(CmdBar1);
			_ComImpl.TaskPanel.Initialize();
			_ComImpl.Folders.Initialize();
			_ComImpl.Workspace.Initialize(_ComImpl, MyApp.IdeApp);
			ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.AppInitialized, _ComImpl));
			// The browser must exist before the folder and model managers, because the model
			// manager takes it in its constructor. Its events are subscribed last, after both
			// managers are initialized.
			_IdeBrowser = new IdeBrowserExt(rptModels, (IdeViewMode)0);
			_IdeBrowser.Initialize(_ComImpl, base.IdeApp);
			_IdeBrowser.ShowColumns(IdeViewMode.Name);
			FiltersView1.Initialize(base.IdeApp);
			_FldrMngr = new FolderManager(this);
			((IHandler)_FldrMngr).Initialize(_ComImpl, base.IdeApp);
			_ModelMngr = new ModelManager(this, _IdeBrowser);
			((IHandler)_ModelMngr).Initialize(_ComImpl, base.IdeApp);
			_IdeBrowser.OnSearchResult += IdeBrowser_OnSearchResult;
			_IdeBrowser.OnFetchComplete += IdeBrowser_OnFetchComplete;
			_IdeBrowser.OnPopulate += IdeBrowser_OnPopulate;
		}

		private void frmWorkspace_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			Text = _TabInfo.Name;
			Icon = GlobalResources.LoadGlbResIcon(716);
			// Saved window state is restored and the theme applied before the tab's desktop and
			// child layout are set.
			SettingsManager.RestoreState(null, this, 70, 85);
			SettingsManager.ApplyTheme(this);
			_TabInfo.SetDesktop(this);
			// The caption bar is 26 high but the models panel starts at 25, so they overlap by one
			// pixel. Both resize with pnlBrowser through their anchors.
			cbModels.Location = new Point(0, 0);
			cbModels.Size = new Size(pnlBrowser.Width, 26);
			cbModels.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right);
			pnlModels.Location = new Point(0, 25);
			pnlModels.Size = new Size(pnlBrowser.Width, pnlBrowser.Height - 25);
			pnlModels.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
			FiltersView1.Location = new Point(0, 0);
			FiltersView1.Size = pnlFltBase.ClientSize;
			FiltersView1.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
			rptModels.Location = new Point(0, 0);
			rptModels.Size = pnlRptBase.ClientSize;
			rptModels.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom);
			rptModels.PreviewMode = true;
			rptModels.EnableMarkup = true;
			rptModels.ToolTipContext.Style = XtremeReportControl.XTPToolTipStyle.xtpToolTipStandard;
			rptModels.SetCustomDraw(XTPReportCustomDraw.xtpCustomBeforeDrawRow);
			rptModels.Icons = ResourceManager.ReportIcons;
			rptModels.PaintManager.TreeIndent = 10;
			rptModels.PaintManager.SetPreviewIndent(20, -3, 9, 1);
			rptModels.PaintManager.PreviewTextFont.Size = 8m;
			// DkPane2 panes cannot be closed, floated or captioned. Each chart pane is created
			// docked below the pane at index 1, with a minimum size of 300 by 123.
			DkPane2.Options.DefaultPaneOptions = (PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption);
			DkPane2.Options.HideClient = true;
			DkPane2.CreatePane(PaneId.Browser, "Browser", 150, 157, DockingDirection.DockTopOf).SetMinSize(300, 100);
			DkPane2.CreatePane(PaneId.SeriesDataChart, "Series", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.CreatePane(PaneId.VectorDataChart, "Vectors", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.CreatePane(PaneId.CurveDataChart, "Curves", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.CreatePane(PaneId.AggregatedCurveDataChart, "Aggregated Curves", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.CreatePane(PaneId.MatrixDataChart, "Matrices", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.CreatePane(PaneId.StructureDataChart, "Structures", 100, 140, DockingDirection.DockBottomOf, DkPane2.get_Panes(1)).SetMinSize(300, 123);
			DkPane2.PaintManager.DrawSingleTab = DkPane2.PanesCount > 1;
			PaneTabLayout layout = _TabInfo.Layout;
			// The tab's layout value picks how the panes are docked and arranged. A value outside
			// 0 to 4 leaves the panes as they were created.
			switch (layout)
			{
			case (PaneTabLayout)0:
				DkPane2.DockPane(453, DockingDirection.DockBottomOf, 451);
				DkPane2.ArrangePanes(new int[] {453, 454, 455, 456, 457, 458}, PaneTabLayout.Ribbon);
				break;
			case (PaneTabLayout)1:
				DkPane2.DockPane(455, DockingDirection.DockBottomOf, 451);
				DkPane2.ArrangePanes(new int[] {455, 456, 457, 458}, PaneTabLayout.Row);
				DkPane2.DockPane(453, DockingDirection.DockBottomOf, 451);
				DkPane2.DockPane(454, DockingDirection.DockRightOf, 453);
				break;
			case (PaneTabLayout)2:
				DkPane2.ArrangePanes(new int[] {451, 453, 454, 455, 456, 457, 458}, PaneTabLayout.MergedTabs);
				break;
			case (PaneTabLayout)3:
				DkPane2.ArrangePanes(new int[] {451, 453, 454, 455, 456, 457, 458}, PaneTabLayout.Ribbon);
				break;
			case (PaneTabLayout)4:
				DkPane2.DockPane(453, DockingDirection.DockRightOf, 451);
				DkPane2.ArrangePanes(new int[] {453, 454, 455, 456, 457, 458}, PaneTabLayout.Ribbon);
				break;
			}
			// The selection list runs in the reverse order of the ids and ends with 451.
			DkPane2.SelectPanes(new int[] {458, 457, 456, 455, 454, 453, 451});
			DkPane3.Options.SyncActiveFloatingFrames = true;
			DkPane3.Options.DefaultPaneOptions = (PaneOptions.PaneNoCloseable | PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption);
			DkPane3.Options.HideClient = true;
			DkPane3.Options.UseSplitterTracker = false;
			DkPane3.PaintManager.HighlightActiveCaption = false;
			// The filters pane is limited to the view's minimum height. It is selected and then
			// closed, so it starts hidden.
			Pane pane = DkPane3.CreatePane(PaneId.ViewFilters, "Filters", FiltersView1.MinimumSize.Height, FiltersView1.MinimumSize.Height, DockingDirection.DockTopOf);
			pane.SetHeightLimit(FiltersView1.MinimumSize.Height);
			pane.Select();
			pane.Close();
			DkPane3.CreatePane(PaneId.Browser, "Models", 100, 140, DockingDirection.DockBottomOf, DkPane3.get_Panes(1)).Select();
			// The filters view mode is read from the settings, with 0 as the default.
			FiltersView1.ViewMode = (FiltersViewMode)SettingsManager.GetValueAsInteger("DefaultFiltersView", 0);
			// The series and vector charts take their ranges from the tab's URIs, with range kinds
			// 1 and 2.
			SeriesDataChart1.SetRange(new RangeUri(_TabInfo.SeriesRangeUri, (RangeKind)1));
			VectorDataChart1.SetRange(new RangeUri(_TabInfo.VectorRangeUri, (RangeKind)2));
			ResumeLayout();
			// Relaying starts only after layout resumes, and the caption is set for reference type
			// 194 before the report takes the selection.
			InitRelaying();
			SetCaption(new KeyInfo((KeyRefType)194));
			rptModels.Select();
		}

		private void frmWorkspace_IdeSettingsChanged(object sender, SettingEventArgs e)
		{
			SuspendLayout();
			string key = e.Key;
			// The settings key decides what is refreshed. Environment changes reset the page size
			// and the navigator. Theme changes re-theme every part and chart. General chart or
			// formatting keys update all six charts, and chart-specific keys update one chart. Any
			// other key changes nothing.
			switch (key)
			{
			case "Settings.Environment":
				_IdeBrowser.SetPageInfo(GlobalSettings.DefaultPageSize);
				Menus.SetSearchNavigator(_IdeBrowser.Navigator);
				break;
			case "Settings.VisualThemes":
				_ComImpl.Menus.UpdateTheme();
				_ComImpl.Panes.UpdateTheme();
				_ComImpl.TaskPanel.UpdateTheme();
				SettingsManager.ApplyTheme(DkPane2);
				SettingsManager.ApplyTheme(DkPane3);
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
			case "Settings.ChartViewer.Matrices":
				MatrixDataChart1.UpdateSettings();
				break;
			case "Settings.ChartViewer.Structures":
				StructureDataChart1.UpdateSettings();
				break;
			case "Settings.ChartViewer.Vectors":
				VectorDataChart1.UpdateSettings();
				break;
			case "Settings.ChartViewer.AggCurves":
				AggregatedCurveDataChart1.UpdateSettings();
				break;
			}
			ResumeLayout();
		}

		private void DkPane1_Action(object sender, _DDockingPaneEvents_ActionEvent e)
		{
			// The folders focus flag is true only while the folders pane is being activated. Any
			// other action on any pane clears it.
			_ComImpl.Folders.HasFocus = (e.pane.Id == CmdIds.FoldersPane && e.action == DockingPaneAction.PaneActionActivated);
		}

		private void DkPane2_Action(object sender, _DDockingPaneEvents_ActionEvent e)
		{
			// Only activation of an existing pane matters. Focus moves from the folder tree to the
			// report only when the browser pane becomes active.
			if (e.action != DockingPaneAction.PaneActionActivated || e.pane is null)
			{
				return;
			}
			if (e.pane.Id == PaneId.Browser && base.Folders.Focused)
			{
				rptModels.Focus();
			}
		}

		private void DkPane2_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
		{
			// Each docked pane is given the window handle of its matching control. Panes with an
			// unknown id keep their current handle.
			Pane item = e.item;
			int handle;
			switch (e.item.Id)
			{
			case PaneId.Browser:
				handle = pnlBrowser.Handle.ToInt32();
				break;
			case PaneId.SeriesDataChart:
				handle = SeriesDataChart1.Handle.ToInt32();
				break;
			case PaneId.VectorDataChart:
				handle = VectorDataChart1.Handle.ToInt32();
				break;
			case PaneId.CurveDataChart:
				handle = CurveDataChart1.Handle.ToInt32();
				break;
			case PaneId.AggregatedCurveDataChart:
				handle = AggregatedCurveDataChart1.Handle.ToInt32();
				break;
			case PaneId.MatrixDataChart:
				handle = MatrixDataChart1.Handle.ToInt32();
				break;
			case PaneId.StructureDataChart:
				handle = StructureDataChart1.Handle.ToInt32();
				break;
			default:
				handle = e.item.Handle;
				break;
			}
			item.Handle = handle;
		}
	}
}
