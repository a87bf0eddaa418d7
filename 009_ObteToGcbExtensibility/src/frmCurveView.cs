/*
 * Shows a CurveDataChart under a command bar and loads it with one kind of data, picked by the
 * constructor used: URI strings, a Curves collection, a Shape, or a product with a date. The
 * Curves, Shape and product constructors first run the URI constructor with a null list, which
 * builds the controls, keeps the manager and adds AsynchronousLoading to the options. Then each
 * sets its own field. On Load the form registers its actions, builds a ribbon or a plain toolbar,
 * hands the options to the chart and initializes it. On Shown it adds every data field that is not
 * null. Command bar events go to the chart, and the settings-change handler is attached on Load
 * and detached on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gcb.Extensibility;

using ObteTo.Gcb.API;

using XtremeCommandBars;

namespace ObteTo.Gcb.Extensibility {
	/// <summary>
	/// Window that charts curves, shapes or contract data.
	/// </summary>
	internal class frmCurveView : Form {
		private readonly GcbManager _MngRef;
		private readonly DataChartOption _Options;
		/// <summary>
		/// Null when the URI constructor gets a null list, as the other three constructors pass;
		/// Shown then skips URI loading.
		/// </summary>
		private readonly StringCollection _Uris;
		private readonly Curves _Curves;
		private readonly Shape _Shape;
		private readonly ProductInfo _Product;
		/// <summary>
		/// Used only together with _Product in AddContractData; otherwise it keeps its default
		/// value.
		/// </summary>
		private readonly DateTime _OnDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmCurveView(GcbManager manager, Curves curves, DataChartOption options) : this(manager, (IEnumerable<string>)null, options){
			// Runs after the chained constructor, so the controls, manager and options are already
			// set; only the data source differs.
			_Curves = curves;
		}

		public frmCurveView(GcbManager manager, Shape shape, DataChartOption options) : this(manager, (IEnumerable<string>)null, options){
			_Shape = shape;
		}

		/// <summary>
		/// The date travels with the product into AddContractData when the form is first shown.
		/// </summary>
		public frmCurveView(GcbManager manager, ProductInfo product, DateTime ondate, DataChartOption options) : this(manager, (IEnumerable<string>)null, options){
			_Product = product; _OnDate = ondate;
		}

		/// <summary>
		/// Every other constructor passes through here, so all instances share the same setup.
		/// </summary>
		public frmCurveView(GcbManager manager, IEnumerable<string> uris, DataChartOption options) {
			InitializeComponent();
			_MngRef = manager;
			// A null uris gives a null _Uris, which frmCurveView_Shown reads as no URIs to load.
			_Uris = uris != null ? new StringCollection(uris) : null;
			// The bitwise OR keeps the caller's flags and always adds AsynchronousLoading,
			// whatever options are passed in.
			_Options = options | DataChartOption.AsynchronousLoading;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The finally block makes base.Dispose run even if disposing the designer components
			// throws.
			try {
				if (disposing) {
					if (components != null){
						components.Dispose();
					}
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurveView));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.CurveDataChart1 = new ObteTo.Gcb.Extensibility.CurveDataChart();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			this.SuspendLayout();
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
			// CurveDataChart1
			// 
			this.CurveDataChart1.Location = new System.Drawing.Point(12, 42);
			this.CurveDataChart1.Name = "CurveDataChart1";
			this.CurveDataChart1.Options = ObteTo.Gdm.Extensibility.DataChartOption.AsynchronousLoading;
			this.CurveDataChart1.Size = new System.Drawing.Size(710, 436);
			this.CurveDataChart1.TabIndex = 1;
			// 
			// frmCurveView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(734, 512);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.CurveDataChart1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCurveView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Curve Viewer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCurveView_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCurveView_FormClosed);
			this.Load += new System.EventHandler(this.frmCurveView_Load);
			this.Shown += new System.EventHandler(this.frmCurveView_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			this.ResumeLayout(false);

		}

		internal AxXtremeCommandBars.AxCommandBars CmdBar1;
		internal CurveDataChart CurveDataChart1;

		/// <summary>
		/// Every executed command is wrapped with its control and handed to the chart; the form
		/// handles no command IDs itself.
		/// </summary>
		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
			CurveDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
		}

		/// <summary>
		/// Update requests are forwarded the same way, so the chart sets the state of each control.
		/// </summary>
		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e) {
			CurveDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
		}

		/// <summary>
		/// Layout is recalculated and pending messages are pumped before any data is added, so the
		/// window is sized when loading starts.
		/// </summary>
		private void frmCurveView_Shown(object sender, System.EventArgs e) {
			CurveDataChart1.RecalcLayout();
			Application.DoEvents();
			if (_Uris != null) {
				CurveDataChart1.AddCurves((IEnumerable<string>)_Uris);
			}
			if (_Curves != null) {
				CurveDataChart1.AddCurves((IEnumerable<Curve>)_Curves);
			}
			if (_Shape != null) {
				// The Shape is cast to ShapeInfo before it is passed to AddShape.
				CurveDataChart1.AddShape((ShapeInfo)_Shape);
			}
			if (_Product != null) {
				CurveDataChart1.AddContractData(_Product, _OnDate);
			}
		}

		/// <summary>
		/// Layout is suspended while theme, icon, saved state, actions and bars are set up, and
		/// resumed at the end.
		/// </summary>
		private void frmCurveView_Load(object sender, System.EventArgs e) {
			this.SuspendLayout();
			SettingsManager.ApplyTheme(this);
			this.Icon = GlobalResources.LoadGlbResIcon(2018);
			SettingsManager.RestoreState(this, 55, 65);
			CmdBar1.Icons = ResourceManager.MenuIcons;
			// Actions are enabled and registered by ID first, so the ribbon or toolbar controls
			// below can refer to them by ID alone.
			CmdBar1.EnableActions();
			CmdBar1.AddAction(1417, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString(1417), true, false, true);
			CmdBar1.AddAction(766, "Copy &Table", string.Empty, ResModule.LoadResMenuString(766), true, false, true);
			CmdBar1.AddAction(558, "&Export to Excel", string.Empty, ResModule.LoadResMenuString(558), true, false, true);
			CmdBar1.AddAction(804, "&Refresh", string.Empty, ResModule.LoadResMenuString(804), true, false, true);
			CmdBar1.AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410), true, false, true);
			CmdBar1.AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411), true, false, true);
			CmdBar1.AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479), true, false, true);
			CmdBar1.AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413), true, false, true);
			CmdBar1.AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438), true, false, true);
			CmdBar1.AddAction(1418, "3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418), true, false, true);
			CmdBar1.AddAction(1412, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412), true, false, true);
			CmdBar1.AddAction(1414, "Zoom In", string.Empty, ResModule.LoadResMenuString(1414), true, false, true);
			CmdBar1.AddAction(1415, "Zoom Out", string.Empty, ResModule.LoadResMenuString(1415), true, false, true);
			CmdBar1.AddAction(1439, "Zoom 100%", string.Empty, ResModule.LoadResMenuString(1439), true, false, true);
			CmdBar1.AddAction(505, "Print Preview", string.Empty, ResModule.LoadResMenuString(505), true, false, true);
			CmdBar1.AddAction(506, "Print", string.Empty, ResModule.LoadResMenuString(506), true, false, true);
			CmdBar1.AddAction(1007, "Dock &Left", string.Empty, ResModule.LoadResMenuString(1007), true, false, true);
			CmdBar1.AddAction(1009, "Dock &Right", string.Empty, ResModule.LoadResMenuString(1009), true, false, true);
			CmdBar1.AddAction(1008, "Dock &Top", string.Empty, ResModule.LoadResMenuString(1008), true, false, true);
			CmdBar1.AddAction(1010, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString(1010), true, false, true);
			// Both branches place the same control IDs; the ribbon sorts them into Data, View,
			// Chart Tools and Print groups on one Home tab.
			if (GlobalSettings.RibbonUI) {
				var ribbon = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
				SettingsManager.ApplyTheme(CmdBar1);
				var home = ((IRibbonBar)ribbon).AddTab(309, "&Home", RibbonTabOption.None);
				var grpData = ((IRibbonTab)home).AddGroup("Data", 766, RibbonGroupOption.Default);
				grpData.AddEx(XTPControlType.xtpControlButton, 766);
				grpData.AddEx(XTPControlType.xtpControlButton, 558);
				grpData.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
				var grpView = ((IRibbonTab)home).AddGroup("View", 1410, RibbonGroupOption.Default);
				// The split-button popup is filled with chart types linked to CurveDataChart1; the
				// grid placement popup below is filled the same way.
				DataCharts.AddChartTypes(grpView.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup), CurveDataChart1);
				DataCharts.AddGridPlacements(grpView.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411), CurveDataChart1);
				grpView.AddSpacer(3);
				grpView.AddEx(XTPControlType.xtpControlButton, 1479);
				var grpTool = ((IRibbonTab)home).AddGroup("Chart Tools", 1215, RibbonGroupOption.Compact);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1215);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1452);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1438);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1412);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1415);
				grpTool.AddEx(XTPControlType.xtpControlButton, 1439);
				var grpPrin = ((IRibbonTab)home).AddGroup("Print", 505, RibbonGroupOption.Default);
				grpPrin.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
				grpPrin.AddEx(XTPControlType.xtpControlButton, 506);
			}
			else {
				ICommandBar tbar = CmdBar1.Add("Chart", CommandBarOption.Default);
				tbar.AddEx(XTPControlType.xtpControlButton, 766);
				tbar.AddEx(XTPControlType.xtpControlButton, 558);
				tbar.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
				DataCharts.AddChartTypes(tbar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup), CurveDataChart1);
				DataCharts.AddGridPlacements(tbar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411), CurveDataChart1);
				tbar.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1452);
				tbar.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1438);
				tbar.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1412);
				tbar.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 1415);
				tbar.AddEx(XTPControlType.xtpControlButton, 1439);
				tbar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup);
				tbar.AddEx(XTPControlType.xtpControlButton, 506);
			}
			// F5 runs ID 804, the Refresh action.
			CmdBar1.AddShortcut(System.Windows.Forms.Keys.F5, 804);
			// Three panes: pane 0 stretches, pane 1 is 150 wide and pane 2 is 90 wide.
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Stretch);
			CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.Fixed);
			CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.Fixed);
			((IStatusBar)CmdBar1.StatusBar).Visible = true;
			// This replaces the designer's AsynchronousLoading value with the constructor's
			// options, and it comes before Initialize.
			CurveDataChart1.Options = _Options;
			CurveDataChart1.Initialize(_MngRef.IdeApp);
			// The handler is on a static event, so it must be removed in frmCurveView_FormClosing
			// to let go of this form.
			SettingsManager.OnChange += SettingsManager_OnChange;
			this.ResumeLayout();
		}

		/// <summary>
		/// Only the Settings.VisualThemes key causes a change, and it re-applies the theme; every
		/// other key leaves the form as it is.
		/// </summary>
		private void SettingsManager_OnChange(object sender, SettingEventArgs e) {
			this.SuspendLayout();
			switch (e.Key) {
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme(this);
					break;
			}
			this.ResumeLayout();
		}

		private void frmCurveView_FormClosing(object sender, FormClosingEventArgs e) {
			// The form is hidden first, then it stops listening for settings changes, then its
			// window state is saved.
			Hide();
			SettingsManager.OnChange -= SettingsManager_OnChange;
			SettingsManager.SaveState(this);
		}

		private void CmdBar1_ResizeEvent(object sender, System.EventArgs e) {
			// The chart fills the command bar's client area: with Left 0, Top 60, Width 734 and
			// Height 500, it gets bounds 0, 60, 734 by 440.
			var rcWork = CmdBar1.GetClientRect();
			CurveDataChart1.SetBounds(rcWork.Left, rcWork.Top, rcWork.Width - rcWork.Left, rcWork.Height - rcWork.Top);
		}

		private void frmCurveView_FormClosed(object sender, FormClosedEventArgs e) {
			// The null-conditional call skips activation when the form has no owner.
			Owner?.Activate();
		}
	}
}
