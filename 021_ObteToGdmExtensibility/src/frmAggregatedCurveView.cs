/*
 * Shows an aggregated curve chart inside a form whose menus, ribbon and status bar come from a
 * command bar ActiveX control. The constructor keeps the tools manager, the model URIs and the
 * chart options. Load builds the command layout, then hands the options and the manager's IDE
 * application to the chart. Shown adds the models once the form is visible. Command bar execute
 * and update events are passed straight to the chart, and a settings-change subscription made in
 * Load is removed again in FormClosing.
 */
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
		/// <summary>
		/// Options exactly as passed to the constructor, with WarnNoSeries always added; Load
		/// assigns them to the chart, replacing the WarnNoSeries value set by the designer code.
		/// </summary>
		readonly DataChartOption _Options;
		/// <summary>
		/// Null when the constructor received null URIs, in which case Shown adds no models at all.
		/// </summary>
		readonly StringCollection _Uris;

		/// <summary>
		/// Each command clicked on the bar, whether in the ribbon or the popup layout, is handed to
		/// the chart's ExecCommand together with the control that raised it; the form handles no
		/// command itself.
		/// </summary>
		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
		{
			AggregatedCurveDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
		}

		/// <summary>
		/// The command bar raises this when it refreshes a control, and the chart's UpdateCommand
		/// receives that control, so the chart decides the control's state.
		/// </summary>
		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
		{			
			AggregatedCurveDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
		}

		/// <summary>
		/// Shown runs after Load, so the chart is already initialized here; layout is recalculated
		/// and pending window messages are processed before any model is added.
		/// </summary>
		private void frmAggregatedCurveView_Shown(object sender, EventArgs e)
		{
			AggregatedCurveDataChart1.RecalcLayout();
			Application.DoEvents();
			if (_Uris != null) AggregatedCurveDataChart1.AddModels(_Uris);
		}

		/// <summary>
		/// Every control placed below refers to an action id registered here with AddAction, so an
		/// action must be registered before it can be placed.
		/// </summary>
		private void frmAggregatedCurveView_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			Icon = GlobalResources.LoadGlbResIcon(2018);
			// Restore Settings
			Settings.SettingsManager.RestoreState(this, 55, 65);
			Settings.SettingsManager.ApplyTheme(this);
			// Initialize Menu
			CmdBar1.Icons = ResourceManager.MenuIcons;
			CmdBar1.EnableActions();

			CmdBar1.AddAction(CmdIds.ChartToPicture, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString(CmdIds.ChartToPicture), true, false, true);
			CmdBar1.AddAction(CmdIds.CopyTable, "Copy &Table", string.Empty, ResModule.LoadResMenuString(CmdIds.CopyTable), true, false, true);
			CmdBar1.AddAction(CmdIds.Excel, "&Export to Excel", string.Empty, ResModule.LoadResMenuString(CmdIds.Excel), true, false, true);
			CmdBar1.AddAction(CmdIds.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh), true, false, true);

			CmdBar1.AddAction(CmdIds.Chart, "Chart", "Show/hide chart", ResModule.LoadResMenuString(CmdIds.Chart), true, false, true);
			CmdBar1.AddAction(CmdIds.Grid, "Grid", "Show/hide grid", ResModule.LoadResMenuString(CmdIds.Grid), true, false, true);
			CmdBar1.AddAction(CmdIds.ChartSettings, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(CmdIds.ChartSettings), true, false, true);
			CmdBar1.AddAction(CmdIds.Legends, "Legends", "Show/hide legends", ResModule.LoadResMenuString(CmdIds.Legends), true, false, true);
			CmdBar1.AddAction(CmdIds.Labels, "Labels", "Show/hide labels", ResModule.LoadResMenuString(CmdIds.Labels), true, false, true);
			CmdBar1.AddAction(CmdIds.View3D, "3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(CmdIds.View3D), true, false, true);
			CmdBar1.AddAction(CmdIds.FreeRotate, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(CmdIds.FreeRotate), true, false, true);
			CmdBar1.AddAction(CmdIds.ZoomIn, "Zoom In", string.Empty, ResModule.LoadResMenuString(CmdIds.ZoomIn), true, false, true);
			CmdBar1.AddAction(CmdIds.ZoomOut, "Zoom Out", string.Empty, ResModule.LoadResMenuString(CmdIds.ZoomOut), true, false, true);
			CmdBar1.AddAction(CmdIds.Zoom100Percent, "Zoom 100%", string.Empty, ResModule.LoadResMenuString(CmdIds.Zoom100Percent), true, false, true);

			CmdBar1.AddAction(CmdIds.Preview, "Print Preview", string.Empty, ResModule.LoadResMenuString(CmdIds.Preview), true, false, true);
			CmdBar1.AddAction(CmdIds.Print, "Print", string.Empty, ResModule.LoadResMenuString(CmdIds.Print), true, false, true);

			CmdBar1.AddAction(CmdIds.DockLeft, "Dock &Left", string.Empty, ResModule.LoadResMenuString(CmdIds.DockLeft), true, false, true);
			CmdBar1.AddAction(CmdIds.DockRight, "Dock &Right", string.Empty, ResModule.LoadResMenuString(CmdIds.DockRight), true, false, true);
			CmdBar1.AddAction(CmdIds.DockTop, "Dock &Top", string.Empty, ResModule.LoadResMenuString(CmdIds.DockTop), true, false, true);
			CmdBar1.AddAction(CmdIds.DockBottom, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString(CmdIds.DockBottom), true, false, true);

			// Both layouts place the same sixteen commands; the four Dock actions are registered
			// but placed in neither. The command bar is themed separately only in the ribbon
			// branch.
			if (Settings.GlobalSettings.RibbonUI)
			{
				var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.None);

				Settings.SettingsManager.ApplyTheme(CmdBar1);

				var homeTab = ribbonBar.AddTab(CmdIds.Home, "&Home");

				var groupData = homeTab.AddGroup("Data", CmdIds.CopyTable, RibbonGroupOption.ShowOptionButton);
				groupData.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable);
				groupData.AddEx(XTPControlType.xtpControlButton, CmdIds.Excel);
				groupData.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.TextBelow);

				var groupView = homeTab.AddGroup("View", CmdIds.Chart, RibbonGroupOption.ShowOptionButton);
				groupView.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, CommandBarControlOption.TextBelow);
				// Grid is a split button whose drop-down entries are filled in by
				// DataCharts.AddGridPlacements for this chart.
				var it = groupView.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid);
				DataCharts.AddGridPlacements(it, AggregatedCurveDataChart1);
				groupView.AddSpacer(3);
				groupView.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings);

				var groupChartTools = homeTab.AddGroup("Chart Tools", CmdIds.Legends, RibbonGroupOption.None);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, CommandBarControlOption.TextBelow);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.TextBelow);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.Zoom100Percent);
				groupChartTools.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, CommandBarControlOption.TextBelow);

				var groupPrint = homeTab.AddGroup("Print", CmdIds.Preview, RibbonGroupOption.ShowOptionButton);
				groupPrint.AddEx(XTPControlType.xtpControlButton, CmdIds.Preview, CommandBarControlOption.TextBelow);
				groupPrint.AddEx(XTPControlType.xtpControlButton, CmdIds.Print);
			}
			else
			{
				var commandBar1Chart = CmdBar1.Add("Chart", XTPBarPosition.xtpBarPopup, CommandBarOption.Floating);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.CopyTable);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Excel);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.TextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Chart, CommandBarControlOption.TextBelow);
				// Same Grid split button as in the ribbon branch, filled with the chart's grid
				// placements.
				var it = commandBar1Chart.AddEx(XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid);
				DataCharts.AddGridPlacements(it, AggregatedCurveDataChart1);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartSettings, CommandBarControlOption.TextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Legends, CommandBarControlOption.TextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Labels);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.View3D, CommandBarControlOption.TextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.FreeRotate);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.TextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Zoom100Percent);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.ChartToPicture, CommandBarControlOption.TextBelow);

				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Preview, CommandBarControlOption.TextBelow);
				commandBar1Chart.AddEx(XTPControlType.xtpControlButton, CmdIds.Print);
			}

			// F5 runs the same Refresh action as the Refresh button.
			CmdBar1.AddShortcut(Keys.F5, CmdIds.Refresh);
			// Three panes: pane 0 stretches over the free width, while panes 1 and 2 keep fixed
			// widths of 150 and 90 with a border.
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Stretch);
			CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.Border);
			CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.Border);

			CmdBar1.StatusBar.Visible = true;
			// Initialize Chart
			AggregatedCurveDataChart1.Options = _Options;
			// Options are assigned before Initialize, so the chart is initialized with the
			// constructor's options rather than the designer default.
			AggregatedCurveDataChart1.Initialize(_MngRef.IdeApp);
			// This subscription is removed in FormClosing; adding or removing one side without the
			// other leaves the two out of step.
			Settings.SettingsManager.OnChange += SettingsManager_OnChange;
			ResumeLayout();
		}

		/// <summary>
		/// Only a change to the visual themes key does anything; any other key just suspends and
		/// resumes layout.
		/// </summary>
		private void SettingsManager_OnChange(object sender, Settings.SettingEventArgs e)
		{
			SuspendLayout();
			switch (e.Key)
			{
				case "Settings.VisualThemes":
					Settings.SettingsManager.ApplyTheme(this);
					break;
			}
			ResumeLayout();
		}

		/// <summary>
		/// The form is hidden first, then stops listening for settings changes, and then saves its
		/// state.
		/// </summary>
		private void frmAggregatedCurveView_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			Settings.SettingsManager.OnChange -= SettingsManager_OnChange;
			Settings.SettingsManager.SaveState(this);
		}

		/// <summary>
		/// The chart is placed at the client rectangle the command bar reports, with Left and Top
		/// taken off Width and Height; for Left 0, Top 60, Width 734 and Height 480 the chart gets
		/// location (0, 60) and size 734 by 420.
		/// </summary>
		private void CmdBar1_ResizeEvent(object sender, EventArgs e)
		{
			var rc = CmdBar1.GetClientRect();
			AggregatedCurveDataChart1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
		}

		private void frmAggregatedCurveView_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After the form closes, its owner, if any, is activated; with no owner the
			// null-conditional call does nothing.
			Owner?.Activate();
		}

		/// <summary>
		/// The flags are combined with a bitwise OR, so None becomes WarnNoSeries and options that
		/// already contain it stay unchanged. Null URIs stay null; otherwise they are wrapped in a
		/// new StringCollection for Shown.
		/// </summary>
		public frmAggregatedCurveView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
		{
			InitializeComponent();
			_MngRef = manager;
			_Uris = uris != null ? new StringCollection(uris) : null;
			_Options = options | DataChartOption.WarnNoSeries;
		}

		#region Windows Form Designer generated code
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// base.Dispose sits in finally so it still runs if disposing the component container
			// throws.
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
		/// <summary>
		/// Designer container of components; Dispose releases it only when disposing is true and it
		/// is not null.
		/// </summary>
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
			this.AggregatedCurveDataChart1.Options = ObteTo.Gdm.Extensibility.DataChartOption.WarnNoSeries;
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
