/*
 * Shows a MatrixDataChart beneath an XtremeCommandBars command bar and status bar. The constructor
 * stores the tools manager, an optional copy of the model URIs and the chart options. Load
 * registers the actions, builds either a ribbon or a single toolbar depending on
 * GlobalSettings.RibbonUI, and then initializes the chart. Shown lays the chart out and only then
 * adds the stored models. Command bar execute and update events go straight to the chart, and the
 * bar's resize event fits the chart into the space the bars leave free.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	using Base;
	using Resources;
	using Settings;

	// ***************************************************************************

	partial class frmMatrixView : Form
	{
		/// <summary>
		/// Set once in the constructor; Load uses its IdeApp to initialize the chart.
		/// </summary>
		private readonly ToolsManager _MngRef;
		/// <summary>
		/// Copied onto the chart in Load; the constructor ORs in LabelButton, so that flag is
		/// always set here.
		/// </summary>
		private readonly DataChartOption _Options;
		/// <summary>
		/// Null when the constructor received null, in which case Shown adds no models.
		/// </summary>
		private readonly StringCollection _Uris;

		// ***************************************************************************

		private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
			// The form handles no command itself; every id the bar fires, including entries
			// DataCharts placed in the split button popups, is passed to the chart.
			MatrixDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
		}

		private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e) {
			// Update queries go to the chart too, so each control's state is decided there rather
			// than in this form.
			MatrixDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
		}

		// ***************************************************************************

		private void frmMatrixView_Shown(object sender, EventArgs e) {
			// Layout is recalculated and queued messages are pumped before models are added, so
			// the visible form is sized and painted before loading starts.
			MatrixDataChart1.RecalcLayout();
			Application.DoEvents();
			if (_Uris != null) {
				MatrixDataChart1.AddModels(_Uris);
			}
		}

		private void frmMatrixView_Load(object sender, EventArgs e) {
			SuspendLayout();
			Icon = GlobalResources.LoadGlbResIcon(2018);
			SettingsManager.RestoreState(this, 55, 65);
			SettingsManager.ApplyTheme(this);
			CmdBar1.Icons = ResourceManager.MenuIcons;
			// Actions must be registered before the ribbon or toolbar below places them by id with
			// AddEx, and before AddShortcut maps F5 onto id 804.
			CmdBar1.EnableActions();
			CmdBar1.AddAction(1417, "Copy as &Picture", String.Empty, ResModule.LoadResMenuString(1417), true, false);
			CmdBar1.AddAction(766, "Copy &Table", String.Empty, ResModule.LoadResMenuString(766), true, false);
			CmdBar1.AddAction(558, "&Export to Excel", String.Empty, ResModule.LoadResMenuString(558), true, false);
			CmdBar1.AddAction(804, "&Refresh", String.Empty, ResModule.LoadResMenuString(804), true, false);
			CmdBar1.AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410), true, false);
			CmdBar1.AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411), true, false);
			CmdBar1.AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479), true, false);
			CmdBar1.AddAction(1215, "Actions", "Show/hide actions", ResModule.LoadResMenuString(1215), true, false);
			CmdBar1.AddAction(1452, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString(1452), true, false);
			CmdBar1.AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413), true, false);
			CmdBar1.AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438), true, false);
			CmdBar1.AddAction(1418, "3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418), true, false);
			CmdBar1.AddAction(1412, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412), true, false);
			CmdBar1.AddAction(1414, "Zoom In", String.Empty, ResModule.LoadResMenuString(1414), true, false);
			CmdBar1.AddAction(1415, "Zoom Out", String.Empty, ResModule.LoadResMenuString(1415), true, false);
			CmdBar1.AddAction(1439, "Zoom 100%", String.Empty, ResModule.LoadResMenuString(1439), true, false);
			CmdBar1.AddAction(505, "Print Preview", String.Empty, ResModule.LoadResMenuString(505), true, false);
			CmdBar1.AddAction(506, "Print", String.Empty, ResModule.LoadResMenuString(506), true, false);
			CmdBar1.AddAction(1007, "Dock &Left", String.Empty, ResModule.LoadResMenuString(1007), true, false);
			CmdBar1.AddAction(1009, "Dock &Right", String.Empty, ResModule.LoadResMenuString(1009), true, false);
			CmdBar1.AddAction(1008, "Dock &Top", String.Empty, ResModule.LoadResMenuString(1008), true, false);
			CmdBar1.AddAction(1010, "Dock &Bottom", String.Empty, ResModule.LoadResMenuString(1010), true, false);
			// Both branches place the same action ids in the same order; the ribbon spreads them
			// over Data, View, Chart Tools and Print groups on one Home tab, while the toolbar
			// puts them all on one bar.
			if (GlobalSettings.RibbonUI) {
				var xCmdRibbon = CmdBar1.AddRibbonBar("Ribbon",
                    RibbonBarOption.EnableFrameTheme);
				// The command bar is themed again once the ribbon exists, in addition to the
				// form-wide ApplyTheme call above.
				SettingsManager.ApplyTheme(CmdBar1);
				var xCmdTab1 = xCmdRibbon.AddTab(309, "&Home", RibbonTabOption.None);
				var xCmdGrp11 = xCmdTab1.AddGroup("Data", 766, RibbonGroupOption.ShowOptionButton);
				xCmdGrp11.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 766);
				xCmdGrp11.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 558);
				xCmdGrp11.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804, CommandBarControlOption.Icon);
				var xCmdGrp12 = xCmdTab1.AddGroup("View", 1410, RibbonGroupOption.ShowOptionButton);
				// DataCharts fills this split button popup with chart type entries bound to
				// MatrixDataChart1; the next line does the same for grid placements.
				DataCharts.AddChartTypes(xCmdGrp12.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.Icon), MatrixDataChart1);
				DataCharts.AddGridPlacements(xCmdGrp12.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1411), MatrixDataChart1);
				xCmdGrp12.AddSpacer(3);
				xCmdGrp12.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1479);
				var xCmdGrp13 = xCmdTab1.AddGroup("Chart Tools", 1215, RibbonGroupOption.ShowOptionButton);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1215);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1452);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1413, CommandBarControlOption.Icon);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1438);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1417, CommandBarControlOption.Icon);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1418, CommandBarControlOption.Icon);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1412);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1414, CommandBarControlOption.Icon);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1415);
				xCmdGrp13.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1439);
				var xCmdGrp14 = xCmdTab1.AddGroup("Print", 505, RibbonGroupOption.ShowOptionButton);
				xCmdGrp14.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 505, CommandBarControlOption.Icon);
				xCmdGrp14.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 506);
			}
			else {
				var xCmdBar1 = CmdBar1.Add("Chart", CommandBarOption.Default);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 766);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 558);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804, CommandBarControlOption.Icon);
				DataCharts.AddChartTypes(xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.Icon), MatrixDataChart1);
				DataCharts.AddGridPlacements(xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1411), MatrixDataChart1);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1479, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1215, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1452);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1413, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1438);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1417, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1418, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1412);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1414, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1415);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1439);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 505, CommandBarControlOption.Icon);
				xCmdBar1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 506);
			}
			// F5 with no modifier fires id 804, the same command as the Refresh action.
			CmdBar1.AddShortcut(Keys.None, Keys.F5, 804);
			// Pane 0 takes whatever width panes 1 and 2 leave over, since those two have fixed
			// widths of 150 and 90.
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.AutoFill);
			CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.None);
			CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.None);
			CmdBar1.StatusBar.Visible = true;
			// This replaces the designer's Options value and comes before Initialize, which
			// receives the IDE application from the tools manager.
			MatrixDataChart1.Options = _Options;
			MatrixDataChart1.Initialize(_MngRef.IdeApp);
			// The handler stays attached until FormClosing removes it.
			SettingsManager.OnChange += SettingsManager_OnChange;
			ResumeLayout();
		}

		/// <summary>
		/// Only the "Settings.VisualThemes" key has an effect; any other key still suspends and
		/// resumes layout but changes nothing.
		/// </summary>
		private void SettingsManager_OnChange(object sender, SettingEventArgs e) {
			SuspendLayout();
			switch (e.Key) {
				case "Settings.VisualThemes":
					SettingsManager.ApplyTheme(this);
					break;
			}
			ResumeLayout();
		}

		private void frmMatrixView_FormClosing(object sender, FormClosingEventArgs e) {
			Hide();
			SettingsManager.OnChange -= SettingsManager_OnChange;
			// Pairs with RestoreState in Load, so the next time the form opens it takes back the
			// state saved here.
			SettingsManager.SaveState(this);
		}

		// ***************************************************************************

		private void CmdBar1_ResizeEvent(object sender, EventArgs e) {
			// The client rect is the area the bars leave free; with Left 0, Top 60, Width 734 and
			// Height 490 the chart is placed at (0, 60) with size 734 by 430.
			var xBounds = CmdBar1.GetClientRect();
			MatrixDataChart1.SetBounds(xBounds.Left, xBounds.Top, xBounds.Width - xBounds.Left, xBounds.Height - xBounds.Top);
		}

		// ***************************************************************************

		public frmMatrixView(ToolsManager manager, IEnumerable<String> uris, DataChartOption options) {
			// Must run first so CmdBar1 and MatrixDataChart1 exist before any handler can use
			// them.
			InitializeComponent();
			_MngRef = manager;
			// The URIs are copied into a StringCollection here, so Shown adds them later; a null
			// sequence stays null.
			_Uris = (uris != null) ? new StringCollection(uris) : null;
			// Whatever flags the caller passes, LabelButton is added to them.
			_Options = options | DataChartOption.LabelButton;
		}

		// ***************************************************************************

		private void frmMatrixView_FormClosed(object sender, FormClosedEventArgs e) {
			// Activating the owner returns focus to it once this form is gone; a form shown
			// without an owner skips this.
			var xOwner = Owner;
			if (xOwner != null) {
				xOwner.Activate();
			}
		}

		// ***************************************************************************
	}
}
