using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using XtremeCommandBars;

using ObteTo.Gdm.Base;
using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
#pragma warning disable VSTHRD100 // Avoid async void methods
#pragma warning disable VSTHRD104 // Offer async methods
#pragma warning disable VSTHRD110 // Observe result of async calls
#pragma warning disable VSTHRD103 // Offer async methods

namespace ObteTo.Gdm.Extensibility
{
	
	internal class frmAggregatedCurveView : Form
	{
		readonly ToolsManager _MngRef;
		readonly DataChartOption _Options;
		readonly StringCollection _Uris;

		/// <summary>
		/// Every ribbon and toolbar command is passed to the chart, so the chart decides what each
		/// command id does.
		/// </summary>
		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			AggregatedCurveDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
		}

		/// <summary>
		/// Enabled and checked state for each control comes from the chart, so toggles such as
		/// Legend and 3D show the chart's current state.
		/// </summary>
		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{			
			AggregatedCurveDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
		}

		private void frmAggregatedCurveView_Shown(object sender, EventArgs e)
		{
			AggregatedCurveDataChart1.RecalcLayout();
			// Lets pending paint and layout messages run before the model load. Other events,
			// including commands from the bar, can also run inside this call.
			Application.DoEvents();
			// Models are added in Shown, not Load, so the chart already has its final layout when
			// the curves arrive. RecalcLayout and DoEvents above run first to make sure of that.
			if (_Uris != null) AggregatedCurveDataChart1.AddModels(_Uris);
		}

		private void frmAggregatedCurveView_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			Icon = GlobalResources.LoadGlbResIcon(GlobalIcons.Chart);
			// Restore Settings
			Settings.SettingsManager.RestoreState(this, 55, 65);
			Settings.SettingsManager.ApplyTheme(this);
			// Initialize Menu
			CmdBar1.Icons = ResourceManager.MenuIcons;
			// Every action must be registered before the ribbon or toolbar below adds controls
			// that refer to its id. Both layouts use only ids registered here.
			CmdBar1.EnableActions();

			CmdBar1.AddAction((int)EditToolId.CopyAsEmfPicture, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString((uint)EditToolId.CopyAsEmfPicture), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.CopyDataTableAsHtml, "Copy &Table", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.CopyDataTableAsHtml), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.ExportToSpreadsheet, "&Export to Excel", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.ExportToSpreadsheet), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.Refresh), true, false, true);

			CmdBar1.AddAction((int)ViewToolId.CurveSeries, "Chart", "Show/hide chart", ResModule.LoadResMenuString((uint)ViewToolId.CurveSeries), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.CurveDataTable, "Grid", "Show/hide grid", ResModule.LoadResMenuString((uint)ViewToolId.CurveDataTable), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.ChartSettings, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString((uint)ViewToolId.ChartSettings), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.Legend, "Legends", "Show/hide legends", ResModule.LoadResMenuString((uint)ViewToolId.Legend), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.LabelsVisible, "Labels", "Show/hide labels", ResModule.LoadResMenuString((uint)ViewToolId.LabelsVisible), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.Graph3dView, "3D View", "Enable/disable 3D View", ResModule.LoadResMenuString((uint)ViewToolId.Graph3dView), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.Rotate, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString((uint)ViewToolId.Rotate), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.ZoomIn, "Zoom In", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.ZoomIn), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.ZoomOut, "Zoom Out", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.ZoomOut), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.Zoom100, "Zoom 100%", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.Zoom100), true, false, true);

			CmdBar1.AddAction((int)FileToolId.PrintPreview, "Print Preview", string.Empty, ResModule.LoadResMenuString((uint)FileToolId.PrintPreview), true, false, true);
			CmdBar1.AddAction((int)FileToolId.Print, "Print", string.Empty, ResModule.LoadResMenuString((uint)FileToolId.Print), true, false, true);

			CmdBar1.AddAction((int)ViewToolId.DockLeft, "Dock &Left", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.DockLeft), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.DockRight, "Dock &Right", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.DockRight), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.DockTop, "Dock &Top", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.DockTop), true, false, true);
			CmdBar1.AddAction((int)ViewToolId.DockBottom, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString((uint)ViewToolId.DockBottom), true, false, true);

			// The ribbon and the floating toolbar hold the same commands. A new command must be
			// added to both branches to appear in either layout.
			if (Settings.GlobalSettings.RibbonUI)
			{
				var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.ShowText | RibbonBarOption.ShowQuickAccess);

				// The theme is applied to the command bars again after the ribbon exists, because
				// the earlier call on the form ran before there was a ribbon to style.
				Settings.SettingsManager.ApplyTheme(CmdBar1);

				var homeTab = ribbonBar.AddTab((int)RibbonTabId.Home, "&Home");

				var groupData = homeTab.AddGroup("Data", (int)ViewToolId.CopyDataTableAsHtml, RibbonGroupOption.ShowOptionButton);
				groupData.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.CopyDataTableAsHtml);
				groupData.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ExportToSpreadsheet);
				groupData.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Refresh, CommandBarControlOption.ShowTextBelow);

				var groupView = homeTab.AddGroup("View", (int)ViewToolId.CurveSeries, RibbonGroupOption.ShowOptionButton);
				groupView.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.CurveSeries, CommandBarControlOption.ShowTextBelow);
				var it = groupView.AddEx(XTPControlType.xtpControlSplitButtonPopup, (int)ViewToolId.CurveDataTable);
				// The grid button is a split popup. Its dropdown lists where the grid can be
				// placed relative to the chart.
				DataCharts.AddGridPlacements(it, AggregatedCurveDataChart1);
				groupView.AddSpacer(3);
				groupView.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ChartSettings);

				var groupChartTools = homeTab.AddGroup("Chart Tools", (int)ViewToolId.Legend, RibbonGroupOption.ShowGroupCaption);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Legend);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.LabelsVisible);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Graph3dView, CommandBarControlOption.ShowTextBelow);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Rotate);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ZoomIn, CommandBarControlOption.ShowTextBelow);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ZoomOut);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Zoom100);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, (int)EditToolId.CopyAsEmfPicture, CommandBarControlOption.ShowTextBelow);

				var groupPrint = homeTab.AddGroup("Print", (int)FileToolId.PrintPreview, RibbonGroupOption.ShowOptionButton);
				groupPrint.AddEx(XTPControlType.xtpControlButton, (int)FileToolId.PrintPreview, CommandBarControlOption.ShowTextBelow);
				groupPrint.AddEx(XTPControlType.xtpControlButton, (int)FileToolId.Print);
			}
			else
			{
				var commandBar1Chart = CmdBar1.Add("Chart", CommandBarOption.Visible | CommandBarOption.Floating | CommandBarOption.Popup);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.CopyDataTableAsHtml);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ExportToSpreadsheet);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Refresh, CommandBarControlOption.ShowTextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.CurveSeries, CommandBarControlOption.ShowTextBelow);
				var it = commandBar1Chart.AddEx(XTPControlType.xtpControlSplitButtonPopup, (int)ViewToolId.CurveDataTable);
				DataCharts.AddGridPlacements(it, AggregatedCurveDataChart1);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ChartSettings, CommandBarControlOption.ShowTextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Legend, CommandBarControlOption.ShowTextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.LabelsVisible);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Graph3dView, CommandBarControlOption.ShowTextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Rotate);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ZoomIn, CommandBarControlOption.ShowTextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.ZoomOut);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)ViewToolId.Zoom100);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)EditToolId.CopyAsEmfPicture, CommandBarControlOption.ShowTextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)FileToolId.PrintPreview, CommandBarControlOption.ShowTextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, (int)FileToolId.Print);
			}

			// F5 runs the same command id as the Refresh button, so it goes through the same chart
			// handler.
			CmdBar1.AddShortcut(Keys.F5, (int)ViewToolId.Refresh);
			// Pane 0 stretches over the free width, and panes 1 and 2 keep fixed widths of 150 and
			// 90.
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Visible | StatusPaneOption.Stretch);
			CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.Visible | StatusPaneOption.Border);
			CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.Visible | StatusPaneOption.Border);

			CmdBar1.StatusBar.Visible = true;
			// Initialize Chart
			AggregatedCurveDataChart1.Options = _Options;
			AggregatedCurveDataChart1.Initialize(_MngRef.IdeApp);
			// Subscribe only after the chart is initialized, because the handler applies the theme
			// to this form and its chart.
			Settings.SettingsManager.OnChange += SettingsManager_OnChange;
			ResumeLayout();
		}

		private void SettingsManager_OnChange(object sender, Settings.SettingEventArgs e)
		{
			SuspendLayout();
			// Only the visual theme key is handled. Any other setting key still runs SuspendLayout
			// and ResumeLayout but changes nothing.
			switch (e.Key)
			{
				case "Settings.VisualThemes":
					Settings.SettingsManager.ApplyTheme(this);
					break;
			}
			ResumeLayout();
		}

		private void frmAggregatedCurveView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hides the window before saving, so the user does not see the window change while its
			// state is written.
			Hide();
			// The handler is added in Load on a manager that outlives this form. Remove it here,
			// or a closed form keeps receiving theme changes.
			Settings.SettingsManager.OnChange -= SettingsManager_OnChange;
			Settings.SettingsManager.SaveState(this);
		}

		private void CmdBar1_ResizeEvent(object sender, EventArgs e)
		{
			var rc = CmdBar1.GetClientRect();
			// The client rectangle is what CmdBar1 leaves free after the ribbon or toolbar and the
			// status bar. Width and height subtract Left and Top. Example: rc = (0, 120, 734, 480)
			// gives bounds 0, 120, 734, 360.
			AggregatedCurveDataChart1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
		}

		private void frmAggregatedCurveView_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After this window closes, its owner, if it has one, gets focus back and is not left
			// behind other windows.
			Owner?.Activate();
		}

		public frmAggregatedCurveView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
		{
			InitializeComponent();
			_MngRef = manager;
			// Copies the caller's sequence once, so later changes to it do not reach the chart. A
			// null sequence stays null, and Shown then adds no models.
			_Uris = uris != null ? new StringCollection(uris) : null;
			// Forces WarnNoSeries on top of whatever the caller passes, so the warning cannot be
			// turned off from outside. Example: options = None gives WarnNoSeries; if the caller
			// already set it, OR leaves it unchanged.
			_Options = options | DataChartOption.WarnNoSeries;
		}

		#region Windows Form Designer generated code
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Do NOT modify!
		internal AxXtremeCommandBars.AxCommandBars CmdBar1;
		internal AggregatedCurveDataChart AggregatedCurveDataChart1;
		private IContainer components;

		//Do NOT modify!
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAggregatedCurveView));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.AggregatedCurveDataChart1 = new AggregatedCurveDataChart();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// CmdBar1
			// 
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(12, 12);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 0;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ResizeEvent += new System.EventHandler(this.CmdBar1_ResizeEvent);
			// 
			// AggregatedCurveDataChart1
			// 
			this.AggregatedCurveDataChart1.Location = new System.Drawing.Point(12, 42);
			this.AggregatedCurveDataChart1.Name = "AggregatedCurveDataChart1";
			this.AggregatedCurveDataChart1.Options = ObteTo.Gdm.DataChartOption.WarnNoSeries;
			this.AggregatedCurveDataChart1.Size = new System.Drawing.Size(710, 282);
			this.AggregatedCurveDataChart1.TabIndex = 1;
			// 
			// frmAggregatedCurveView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 512);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.AggregatedCurveDataChart1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAggregatedCurveView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aggregated Curve Viewer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAggregatedCurveView_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAggregatedCurveView_FormClosed);
			this.Load += new System.EventHandler(this.frmAggregatedCurveView_Load);
			this.Shown += new System.EventHandler(this.frmAggregatedCurveView_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
