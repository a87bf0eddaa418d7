using System;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    partial class frmCurveView
    {
        /// <summary>
        ///   [en] 
        ///   Required designer variable.
        ///   [de] 
        ///   Notwendige Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///   [en] 
        ///   Clean up any resources being used.
        ///   [de] 
        ///   Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">
        ///   [en] 
        ///   true if managed
        ///   resources should be disposed; otherwise, false.
        ///   [de] 
        ///   True, wenn verwaltete Ressourcen gel√∂scht werden sollen, anderenfalls False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///   [en] 
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        ///   [de] 
        ///   Erforderliche Methode f√ºr die Designer-Unterst√ºtzung
        ///   Der Inhalt der Methode darf nicht mit dem Code-Editor ge√§ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurveView));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.CurveDataChart1 = new ObteTo.Gdm.Extensibility.CurveDataChart();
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
            // CurveDataChart1
            // 
            this.CurveDataChart1.Location = new System.Drawing.Point(12, 42);
            this.CurveDataChart1.Name = "CurveDataChart1";
            this.CurveDataChart1.Options = DataChartOption.TitleRightAxis;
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

        #endregion

        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal ObteTo.Gdm.Extensibility.CurveDataChart CurveDataChart1;

        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            CurveDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            CurveDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
        }

        private void frmCurveView_Shown(object sender, EventArgs e)
        {
            CurveDataChart1.RecalcLayout();

            System.Windows.Forms.Application.DoEvents();

            if (_Uris != null)
            {
                CurveDataChart1.AddModels(_Uris);
            }

            if (_NormeZas != null)
            {
                CurveDataChart1.AddModels(_NormeZas);
            }
        }

        private void frmCurveView_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            Icon = GlobalResources.LoadGlbResIcon(2018);

            SettingsManager.RestoreState(this, 55, 65);

            SettingsManager.ApplyTheme(this);

            CmdBar1.Icons = ResourceManager.MenuIcons;

            CmdBar1.EnableActions();

            CmdBar1.AddAction(1417, "Copy as &Picture", string.Empty,
                              ResModule.LoadResMenuString(1417),
                              true, false, true);
            CmdBar1.AddAction(766, "Copy &Table", string.Empty,
                              ResModule.LoadResMenuString(766), true, false, true);
            CmdBar1.AddAction(558, "&Export to Excel", string.Empty,
                              ResModule.LoadResMenuString(558), true,
                              false, true);
            CmdBar1.AddAction(804, "&Refresh", string.Empty,
                              ResModule.LoadResMenuString(804), true,
                              false, true);
            CmdBar1.AddAction(1410, "Chart", @"Show/hide chart",
                              ResModule.LoadResMenuString(1410), true, false, true);
            CmdBar1.AddAction(1411, "Grid", @"Show/hide grid",
                              ResModule.LoadResMenuString(1411), true, false, true);
            CmdBar1.AddAction(1479, "Chart Settings", "Displays chart settings",
                              ResModule.LoadResMenuString(1479), true, false, true);
            CmdBar1.AddAction(1215, "Actions", "Show/hide actions",
                              ResModule.LoadResMenuString(1215), true, false, true);
            CmdBar1.AddAction(1452, "Statuses", "Show/hide statuses",
                              ResModule.LoadResMenuString(1452), true, false, true);
            CmdBar1.AddAction(1413, "Legends", @"Show/hide legends",
                              ResModule.LoadResMenuString(1413), true, false, true);
            CmdBar1.AddAction(1438, "Labels", @"Show/hide labels",
                              ResModule.LoadResMenuString(1438), true, false, true);
            CmdBar1.AddAction(1418, "3D View", @"Enable/disable 3D View",
                              ResModule.LoadResMenuString(1418), true, false, true);
            CmdBar1.AddAction(1412, "Free Rotate",
                              "Enable/disable free rotate", ResModule.LoadResMenuString(1412),
                              true, false, true);
            CmdBar1.AddAction(1414, "Zoom In", string.Empty,
                              ResModule.LoadResMenuString(1414), true,
                              false, true);
            CmdBar1.AddAction(1415, "Zoom Out", string.Empty,
                              ResModule.LoadResMenuString(1415), true,
                              false, true);
            CmdBar1.AddAction(1439, "Zoom 100%", string.Empty,
                              ResModule.LoadResMenuString(1439), true,
                              false, true);

            CmdBar1.AddAction(505, "Print Preview", string.Empty,
                              ResModule.LoadResMenuString(505), true, false, true);
            CmdBar1.AddAction(506, "Print", string.Empty,
                              ResModule.LoadResMenuString(506), true, false, true);

            CmdBar1.AddAction(1007, "Dock &Left", string.Empty,
                              ResModule.LoadResMenuString(1007), true, false,
                              true);
            CmdBar1.AddAction(1009, "Dock &Right", string.Empty,
                              ResModule.LoadResMenuString(1009), true, false,
                              true);
            CmdBar1.AddAction(1008, "Dock &Top", string.Empty,
                              ResModule.LoadResMenuString(1008), true,
                              false, true);
            CmdBar1.AddAction(1010, "Dock &Bottom", string.Empty,
                              ResModule.LoadResMenuString(1010),
                              true, false, true);

            if (Settings.GlobalSettings.RibbonUI)
            {
                var ribbon = CmdBar1.AddRibbonBar("Ribbon");

                Settings.SettingsManager.ApplyTheme(CmdBar1);

                var tab = ribbon.AddTab(309, "&Home");

                var ribbonGroup1 = tab.AddGroup("Data", 766,
                                                ObteTo.Gdm.RibbonGroupOption.CenterControls);
                ribbonGroup1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 766);
                ribbonGroup1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 558);
                ribbonGroup1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804,
                                   ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                var viewGroup = tab.AddGroup("View", 1410,
                                             ObteTo.Gdm.RibbonGroupOption.CenterControls);

                DataCharts.AddChartTypes(viewGroup.AddEx(
                  XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1410,
                  ObteTo.Gdm.CommandBarControlOption.BeginGroup));

                DataCharts.AddGridPlacements(
                  viewGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, 1411), (IDataChart) CurveDataChart1);

                viewGroup.AddSpacer(3);
                viewGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1479);

                var group1 = tab.AddGroup("Chart Tools", 1215, ObteTo.Gdm.RibbonGroupOption.EnableGrouping);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1215);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1452);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1413, ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1438);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1417, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1418, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1412);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1414, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1415);
                group1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1439);

                var printGroup = tab.AddGroup("Print", 505,
                                              ObteTo.Gdm.RibbonGroupOption.CenterControls);

                printGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 505,
                                 ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                printGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 506);
            }
            else
            {
                var menuBar = CmdBar1.Add("Chart", CommandBarOption.None);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 766);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 558);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 804,
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                DataCharts.AddChartTypes(
                  menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup,
                    1410,
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup));
                DataCharts.AddGridPlacements(
                  menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup,
                    1411), (IDataChart) CurveDataChart1);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1479,
                              ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1215,
                              ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1452);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1413, ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1438);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1417, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1418, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1412);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1414, 
                    ObteTo.Gdm.CommandBarControlOption.BeginGroup);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1415);
                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1439);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 505,
                              ObteTo.Gdm.CommandBarControlOption.BeginGroup);

                menuBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 506);
            }

            CmdBar1.AddShortcut(System.Windows.Forms.Keys.F5, 804);

            CmdBar1.StatusBar.AddPane(0,
                StatusPaneOption.None);

            CmdBar1.StatusBar.AddPane(1, 150,
                StatusPaneOption.None);

            CmdBar1.StatusBar.AddPane(2, 90,
                StatusPaneOption.None);

            CmdBar1.StatusBar.Visible = true;

            CurveDataChart1.Options = _Options;
            CurveDataChart1.Initialize(_MngRef.IdeApp);

            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();
        }

        void SettingsManager_OnChange(object sender, Settings.SettingEventArgs e)
        {
            SuspendLayout();

            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    {
                        Settings.SettingsManager.ApplyTheme(this);
                        break;
                    }
            }
            ResumeLayout();
        }

        private void frmCurveView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Hide();
            SettingsManager.OnChange -= SettingsManager_OnChange;
            SettingsManager.SaveState(this);
        }

        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            var clientRect = CmdBar1.GetClientRect();

            CurveDataChart1.SetBounds(clientRect.Left,
                clientRect.Top,
                clientRect.Width - clientRect.Left,
                clientRect.Height - clientRect.Top);
        }

        private void frmCurveView_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (Owner != null) Owner.Activate();
        }
    }
}
