/*
 * Builds a window that shows sample command bars, a task panel, a property grid and a report, so
 * the current visual theme can be seen on them. On Load it restores window state and applies the
 * theme. It registers task actions by numeric id, then builds either a ribbon or a plain toolbar
 * from those ids. It fills the panels with sample data and docks the task and grid panels as side
 * panes. The same ids are shared by ribbon or toolbar buttons, keyboard shortcuts and the report's
 * right-click popup, and CmdBar1_Execute reacts to two of them. Load subscribes to
 * SettingsManager.OnChange, Dispose unsubscribes, and in between a visual-theme change reapplies
 * the theme.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Console = System.Console;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.Settings {

  internal class frmThemePreview: Form {
    /// <summary>
    /// Popup bar created once in Load and reused for every right-click on the report; it stays null
    /// until Load has run.
    /// </summary>
    private XtremeCommandBars.CommandBar _CmdPopup;
    private System.ComponentModel.IContainer components;

    internal AxXtremeReportControl.AxReportControl Rpt1;
    internal AxXtremeCommandBars.AxCommandBars CmdBar1;
    internal AxXtremeTaskPanel.AxTaskPanel TskMngr1;
    internal AxXtremePropertyGrid.AxPropertyGrid pgSettings;
    internal AxXtremeDockingPane.AxDockingPane DkPane1;
    private Panel pnkTaskPanel;
    private Panel pnlGrid;
    private Panel pnlReport;
    internal CaptionBar cbBar;

    /// <summary>
    /// Dispatches on the icon id of the executed control. Ribbon, toolbar and popup buttons
    /// carrying id 904 open the options dialog, and those carrying 756 switch the color scheme.
    /// Every other id falls through the switch and does nothing here.
    /// </summary>
    void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
      switch (e.control.IconId) {
        case 904: //Settings
          SettingsManager.ShowOptions(null);
          break;
        case 756:
          SettingsManager.SetColorScheme(ColorScheme.BrickRed);
          break;
      }
    }

    private void Rpt1_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e) {
      // Hit-test at the release point to learn whether it landed in the report area and on which
      // row.
      var hTest = Rpt1.HitTest(e.x, e.y);
      // Only a right-button release inside the report area opens the menu; header clicks, other
      // areas and left clicks return at once.
      if ((hTest.GetLocation() != XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea) || (e.GetMouseButtons() != MouseButtons.Right))
        return;
      // A right-click on empty space below the rows clears the selection before the menu appears.
      if (hTest.Row == null)
        Rpt1.SelectedRows.DeleteAll();
      // Emptied before filling so that controls from an earlier popup do not pile up.
      _CmdPopup.Clear();
      _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 651);
      _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 756, CommandBarControlOption.BeginGroup);
      _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 904);
      _CmdPopup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 759, CommandBarControlOption.BeginGroup);
      _CmdPopup.ShowPopup();
      // Emptied again once ShowPopup returns, leaving the shared bar blank between uses.
      _CmdPopup.Clear();
    }

    private void CmdBar1_ResizeClient(object sender, AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEvent e) {
      // The event gives the client area left free by the command bars as edges, so width and
      // height are differences; left 0, top 120, right 1000, bottom 700 gives bounds (0, 120,
      // 1000, 580).
      pnlReport.SetBounds(e.left, e.top, e.right - e.left, e.bottom - e.top);
    }

    private void frmThemePreview_Load(object sender, System.EventArgs e) {
      // Layout stays suspended while the controls are built and is resumed as the last step of
      // this method.
      SuspendLayout();
      SettingsManager.RestoreState(this, 65, 80);

      Icon = GlobalResources.LoadGlbResIcon(1461);
      SettingsManager.ApplyTheme(this, TskMngr1);
      SettingsManager.ApplyTheme(TskMngr1, ThemeControlKind.TaskManager);

      CmdBar1.Icons = ResourceManager.MenuIcons;
      CmdBar1.ShowTabWorkspace(true);
      
      // Registers actions for the ids that the ribbon, toolbar, popup and shortcuts below refer
      // to. Id 651 loads its text without the "TaskList" section that the other ids use.
      CmdBar1.EnableActions();
      CmdBar1.AddAction(651, "New Task", String.Empty, ResModule.LoadResMenuString(651), true, false, true);
      CmdBar1.AddAction(756, "Edit Task", String.Empty, ResModule.LoadResMenuString("TaskList", 756), true, false, true);
      CmdBar1.AddAction(759, "Delete Task", String.Empty, ResModule.LoadResMenuString("TaskList", 759), true, false, true);
      CmdBar1.AddAction(904, "Task Settings", String.Empty, ResModule.LoadResMenuString("TaskList", 904), true, false, true);
      CmdBar1.AddAction(1512, "Run Task", String.Empty, ResModule.LoadResMenuString("TaskList", 1512), true, false, true);
      CmdBar1.AddAction(1501, "Stop Task", String.Empty, ResModule.LoadResMenuString("TaskList", 1501), true, false, true);
      CmdBar1.AddAction(804, "Refresh", String.Empty, ResModule.LoadResMenuString("TaskList", 804), true, false, true);

      // Both branches place the same seven task ids, 651, 756, 759, 904, 1512, 1501 and 804; only
      // the layout differs.
      if (GlobalSettings.RibbonUI) {
        var ribbonBar = CmdBar1.AddRibbonBar("Ribbon", (RibbonBarOption)236);
        // The command bars receive their own theme call only in the ribbon branch.
        SettingsManager.ApplyTheme(CmdBar1);

        // Quick-access ids 751 to 755 and the File menu ids below have no case in CmdBar1_Execute.
        ribbonBar.QuickAccessControls.AddSpacer();
        ribbonBar.QuickAccessControls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 751);
        ribbonBar.QuickAccessControls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 752);
        ribbonBar.QuickAccessControls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup);
        ribbonBar.QuickAccessControls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 754);
        ribbonBar.QuickAccessControls.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 755);

        var systemButton = ribbonBar.AddSystemButton();
        systemButton.Caption = "&File";
        systemButton.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
        systemButton.CommandBar.SetIconSize(32, 32);
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 501, "Open");
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 502, "Close", CommandBarControlOption.BeginGroup);
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 549, "Close All");
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 510, "Export", CommandBarControlOption.BeginGroup);
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 511, "Import");
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 507, "Page Setup", CommandBarControlOption.BeginGroup);
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 505, "Print Preview");
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 506, "Print");
        systemButton.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 514, ($"E&xit{new String(' ', 50)}"), CommandBarControlOption.BeginGroup);

        var tab1 = ribbonBar.AddTab(309, "&Home");
        var gr1 = tab1.AddGroup("Tasks", 651, RibbonGroupOption.xtpRibbonGroupShowOptionButton);
        gr1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 651);
        gr1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 756, CommandBarControlOption.BeginGroup);
        gr1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 759);
        gr1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 904, CommandBarControlOption.BeginGroup);

        var gr2 = tab1.AddGroup("Execute", 1512, RibbonGroupOption.xtpRibbonGroupShowOptionButton);
        gr2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1512);
        gr2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1501);
        gr2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
      } else {
        // Classic layout: one stretched toolbar with a grabber and group separators.
        var std = CmdBar1.Add("Standard", CommandBarOption.xtpFlagStretched | CommandBarOption.xtpFlagShowGrabber);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 651, CommandBarControlOption.xtpFlagRightAlign | CommandBarControlOption.xtpFlagShowPopupBarTip);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 756, CommandBarControlOption.BeginGroup);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 759);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 904, CommandBarControlOption.BeginGroup | CommandBarControlOption.xtpFlagRightAlign | CommandBarControlOption.xtpFlagShowPopupBarTip);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1512, CommandBarControlOption.BeginGroup | CommandBarControlOption.xtpFlagRightAlign | CommandBarControlOption.xtpFlagShowPopupBarTip);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1501);
        std.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
      }

      // Shortcuts map keys to the same ids. Enter alone maps to 904, the id that CmdBar1_Execute
      // answers with the options dialog.
      CmdBar1.AddShortcut(Keys.Control, Keys.N, 651);
      CmdBar1.AddShortcut(Keys.Control, Keys.Return, 756);
      CmdBar1.AddShortcut(Keys.Control, Keys.Delete, 759);
      CmdBar1.AddShortcut(Keys.Return, 904);
      CmdBar1.AddShortcut(Keys.F5, 1512);
      CmdBar1.AddShortcut(Keys.Control, Keys.End, 1501);

      CmdBar1.StatusBar.AddPane(0, StatusPaneOption.xtpStatusPaneNoBorders | StatusPaneOption.xtpStatusPaneBorder);
      // Pane 1 has a width of 120 and an auto-fill option.
      CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.xtpStatusPaneAutoFill | StatusPaneOption.xtpStatusPaneBorder);
      CmdBar1.StatusBar.Visible = true;

      // The popup is created after the actions are registered; Rpt1_MouseUpEvent fills it on
      // demand.
      _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup);
      // The report and menu icon sets have different interop types, so the cast goes through
      // object.
      TskMngr1.Icons = (XtremeTaskPanel.ImageManagerIcons)(object)ResourceManager.MenuIcons;
      var grp1 = TskMngr1.Groups.Add(1, "Server");
      grp1.Items.Add(902, "Connect", XtremeTaskPanel.XTPTaskPanelItemType.xtpTaskItemTypeLink, 902);
      grp1.Items.Add(914, "Server Registrations", XtremeTaskPanel.XTPTaskPanelItemType.xtpTaskItemTypeLink, 914);
      var grp2 = TskMngr1.Groups.Add(2, "File");
      grp2.Items.Add(649, "New File", XtremeTaskPanel.XTPTaskPanelItemType.xtpTaskItemTypeLink, 649);
      grp2.Items.Add(501, "Open File", XtremeTaskPanel.XTPTaskPanelItemType.xtpTaskItemTypeLink, 501);
      var grp3 = TskMngr1.Groups.Add(3, "Others");
      // Id 649 is used both here and for "New File" in group 2, in different groups.
      grp3.Items.Add(649, "Scheduled Tasks", XtremeTaskPanel.XTPTaskPanelItemType.xtpTaskItemTypeLink, 649);

      // Placeholder categories, expanded so their items show without a click; the "Settings"
      // category holds three items with the same caption.
      var gen = pgSettings.AddCategory("General");
      gen.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Test1");
      gen.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Test2");
      gen.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Test3");
      gen.Expanded = true;

      var tms = pgSettings.AddCategory("Settings");
      tms.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Setting2");
      tms.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Setting2");
      tms.AddChildItem(XtremePropertyGrid.PropertyItemType.PropertyItemString, "Setting2");
      tms.Expanded = true;

      Rpt1.Icons = ResourceManager.ReportIcons;
      Rpt1.PreviewMode = false;
      Rpt1.MultipleSelection = true;
      Rpt1.PaintManager.MaxPreviewLines = 3;
      Rpt1.PaintManager.SetPreviewIndent(22, 1, 9, 3);
      Rpt1.PaintManager.FixedRowHeight = false;
      // Column ids 0 to 6 match the order in which each record adds its items below.
      Rpt1.Columns.Add(0, "Icon", 1700, String.Empty, (ReportColumnOption)64);
      Rpt1.Columns.Add(1, "Enabled", 1703, String.Empty, (ReportColumnOption)68);
      Rpt1.Columns.Add(2, "Name", 75, (ReportColumnOption)119);
      var nCol = Rpt1.Columns.Add(3, "Program", 100, (ReportColumnOption)525439);
      nCol.NextVisualBlock = 3;
      Rpt1.Columns.Add(4, "Schedule", 150, (ReportColumnOption)127);
      Rpt1.Columns.Add(5, "Status", 50, (ReportColumnOption)127);
      Rpt1.Columns.Add(6, "Exit Code", 50, (ReportColumnOption)8319);
      // Rows are grouped by the "Enabled" column, id 1.
      Rpt1.GroupsOrder.Add(Rpt1.Columns[1]);

      // Twelve sample records with seven items each; the last item is the integer i, so "Exit
      // Code" holds a number and not text.
      for (int i = 1; i <= 12; i++) {
        var recItem = Rpt1.Records.Add();
        recItem.AddItem(string.Empty).Icon = 1216;
        recItem.AddItem(string.Empty).Icon = 1702;
        recItem.AddItem("Name " + i.ToString());
        recItem.AddItem("Program " + i.ToString());
        recItem.AddItem("Schedule " + i.ToString());
        recItem.AddItem("Status " + i.ToString());
        recItem.AddItem(i);
        recItem.PreviewText = "preview text";
      }

      // Records added above appear only after Populate, and Redraw then repaints the control.
      Rpt1.Populate();
      Rpt1.Redraw();

      // Linking the docking panes to the command bars lets the panes lay out inside the area the
      // bars leave free.
      DkPane1.SetCommandBars(CmdBar1.GetDispatch());

      // Pane 1 docks left and hosts the task panel's container, found by its window handle. Pane 2
      // docks right and hosts the property grid's container.
      var pane = DkPane1.CreatePane(1, 280, 200, XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
      pane.Title = "Task Manager";
      pane.IconId = 831;
      pane.Handle = pnkTaskPanel.Handle.ToInt32();
      pane.Select();

      pane = DkPane1.CreatePane(2, 280, 200, XtremeDockingPane.DockingDirection.xtpPaneDockRight, null);
      pane.Title = "Task Manager";
      pane.IconId = 831;
      pane.Handle = pnlGrid.Handle.ToInt32();
      pane.Select();

      // The subscription is made last and removed in Dispose, so settings changes reach this form
      // only while it exists.
      SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);
      ResumeLayout();
    }

    /// <summary>
    /// Only the visual-theme key is handled. It repeats the two theme calls from Load, and all
    /// other keys are ignored.
    /// </summary>
    void SettingsManager_OnChange(object sender, SettingEventArgs e) {
      switch (e.Key) {
        case "Settings.VisualThemes":
          SettingsManager.ApplyTheme(this, TskMngr1);
          SettingsManager.ApplyTheme(TskMngr1, ThemeControlKind.TaskManager);
          break;
      }
    }

    public frmThemePreview() {
      // Required for Windows Form Designer support
      InitializeComponent();
    }
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Handler removal and component disposal run only on an explicit Dispose, not from the
      // finalizer path.
      if (disposing) {
        // Removing a new delegate instance works because delegates compare equal when their target
        // and method match.
        SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
        if (components != null) {
          components.Dispose();
        }
      }
      // The base call disposes the form's child controls, including the ActiveX hosts.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The ActiveX controls take their OcxState from the form's resources, and BeginInit and
    /// EndInit bracket their property setup. The docked panels are placed at design positions until
    /// Load hands them to the docking panes.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmThemePreview));
      this.Rpt1 = new AxXtremeReportControl.AxReportControl();
      this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
      this.TskMngr1 = new AxXtremeTaskPanel.AxTaskPanel();
      this.pgSettings = new AxXtremePropertyGrid.AxPropertyGrid();
      this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
      this.pnkTaskPanel = new System.Windows.Forms.Panel();
      this.pnlGrid = new System.Windows.Forms.Panel();
      this.pnlReport = new System.Windows.Forms.Panel();
      this.cbBar = new ObteTo.Gdm.Controls.CaptionBar();
      ((System.ComponentModel.ISupportInitialize)(this.Rpt1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.TskMngr1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pgSettings)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
      this.pnkTaskPanel.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      this.pnlReport.SuspendLayout();
      this.SuspendLayout();
      // 
      // Rpt1
      // 
      this.Rpt1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Rpt1.Location = new System.Drawing.Point(0, 50);
      this.Rpt1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.Rpt1.Name = "Rpt1";
      this.Rpt1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Rpt1.OcxState")));
      this.Rpt1.Size = new System.Drawing.Size(1088, 456);
      this.Rpt1.TabIndex = 3;
      this.Rpt1.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.Rpt1_MouseUpEvent);
      //
      // CmdBar1
      //
      this.CmdBar1.Enabled = true;
      this.CmdBar1.Location = new System.Drawing.Point(12, 5);
      this.CmdBar1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.CmdBar1.Name = "CmdBar1";
      this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
      this.CmdBar1.Size = new System.Drawing.Size(24, 24);
      this.CmdBar1.TabIndex = 2;
      this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
      this.CmdBar1.ResizeClient += new AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEventHandler(this.CmdBar1_ResizeClient);
      //
      // TskMngr1
      //
      this.TskMngr1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TskMngr1.Location = new System.Drawing.Point(0, 0);
      this.TskMngr1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.TskMngr1.Name = "TskMngr1";
      this.TskMngr1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("TskMngr1.OcxState")));
      this.TskMngr1.Size = new System.Drawing.Size(330, 510);
      this.TskMngr1.TabIndex = 4;
      //
      // pgSettings
      //
      this.pgSettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pgSettings.Location = new System.Drawing.Point(0, 0);
      this.pgSettings.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.pgSettings.Name = "pgSettings";
      this.pgSettings.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgSettings.OcxState")));
      this.pgSettings.Size = new System.Drawing.Size(456, 492);
      this.pgSettings.TabIndex = 5;
      //
      // DkPane1
      //
      this.DkPane1.Enabled = true;
      this.DkPane1.Location = new System.Drawing.Point(42, 5);
      this.DkPane1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.DkPane1.Name = "DkPane1";
      this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
      this.DkPane1.Size = new System.Drawing.Size(24, 24);
      this.DkPane1.TabIndex = 6;
      //
      // pnkTaskPanel
      //
      this.pnkTaskPanel.Controls.Add(this.TskMngr1);
      this.pnkTaskPanel.Location = new System.Drawing.Point(24, 271);
      this.pnkTaskPanel.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.pnkTaskPanel.Name = "pnkTaskPanel";
      this.pnkTaskPanel.Size = new System.Drawing.Size(330, 510);
      this.pnkTaskPanel.TabIndex = 7;
      //
      // pnlGrid
      //
      this.pnlGrid.Controls.Add(this.pgSettings);
      this.pnlGrid.Location = new System.Drawing.Point(1452, 231);
      this.pnlGrid.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Size = new System.Drawing.Size(456, 492);
      this.pnlGrid.TabIndex = 8;
      //
      // pnlReport
      //
      this.pnlReport.Controls.Add(this.Rpt1);
      this.pnlReport.Controls.Add(this.cbBar);
      this.pnlReport.Location = new System.Drawing.Point(366, 271);
      this.pnlReport.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.pnlReport.Name = "pnlReport";
      this.pnlReport.Size = new System.Drawing.Size(1088, 506);
      this.pnlReport.TabIndex = 9;
      //
      // cbBar
      //
      this.cbBar.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      this.cbBar.Dock = System.Windows.Forms.DockStyle.Top;
      this.cbBar.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      this.cbBar.Image = null;
      this.cbBar.InfoText = "Page: 0 of 0";
      this.cbBar.InfoTextVisible = true;
      this.cbBar.Location = new System.Drawing.Point(0, 0);
      this.cbBar.Margin = new System.Windows.Forms.Padding(12, 12, 12, 12);
      this.cbBar.Name = "cbBar";
      this.cbBar.Size = new System.Drawing.Size(1088, 50);
      this.cbBar.StartColor = System.Drawing.Color.White;
      this.cbBar.TabIndex = 4;
      this.cbBar.Text = "Caption Bar";
      this.cbBar.TopBorderColor = System.Drawing.Color.White;
      //
      // frmThemePreview
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(2308, 1492);
      this.Controls.Add(this.pnlReport);
      this.Controls.Add(this.pnlGrid);
      this.Controls.Add(this.CmdBar1);
      this.Controls.Add(this.pnkTaskPanel);
      this.Controls.Add(this.DkPane1);
      this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.Name = "frmThemePreview";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Theme Preview";
      this.Load += new System.EventHandler(this.frmThemePreview_Load);
      ((System.ComponentModel.ISupportInitialize)(this.Rpt1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.TskMngr1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pgSettings)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
      this.pnkTaskPanel.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      this.pnlReport.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }

}
