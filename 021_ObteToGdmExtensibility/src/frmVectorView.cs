/*
 * Shows vector data in a chart control placed inside an Xtreme command bars host, with commands
 * offered either as a ribbon or as a classic toolbar. The constructors store the tools manager and
 * chart options (with CachedData always added) and one model source: either a sequence of uris or
 * a NormeZas object. Load restores the saved window state and theme, registers the command
 * actions, builds the bars and status panes, then initializes the chart; Shown then loads models
 * from whichever source was given. Command bar Execute and Update events are passed to the chart,
 * and resize events keep the chart filling the command bar client area. A settings-change
 * subscription made in Load is removed again in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Hosts two controls: CmdBar1, which owns the ribbon or toolbar and the status bar, and
    /// VectorDataChart1, which runs the commands and draws the models.
    /// </summary>
    internal class frmVectorView : Form
    {
        /// <summary>
        /// Held until Load, where its IdeApp is passed to the chart's Initialize call.
        /// </summary>
        private readonly ToolsManager _MngRef;
        /// <summary>
        /// Caller's options combined with CachedData; Load assigns this to the chart and replaces
        /// the designer default.
        /// </summary>
        private readonly DataChartOption _Options;
        /// <summary>
        /// Null when the form was built from a NormeZas object, so Shown skips the uri branch.
        /// </summary>
        private readonly StringCollection _Uris;
        /// <summary>
        /// Null when the form was built from uris, so Shown skips this branch.
        /// </summary>
        private readonly NormeZas _NormeZas;

        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal VectorDataChart VectorDataChart1;

        #region Constructors

        /// <summary>
        /// The cast on null picks the uri overload, since a bare null would match both
        /// constructors. Control creation and option merging therefore happen there, and only the
        /// NormeZas reference is set here.
        /// </summary>
        public frmVectorView(ToolsManager manager, NormeZas normeZas, DataChartOption options)
            : this(manager, (IEnumerable<string>)null, options)
        {
            _NormeZas = normeZas;
        }

        /// <summary>
        /// InitializeComponent has to run first because it creates CmdBar1 and VectorDataChart1,
        /// which every later handler uses.
        /// </summary>
        public frmVectorView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
        {
            InitializeComponent();

            _MngRef = manager;

            // A null sequence stays null rather than becoming an empty collection, and that null
            // is what Shown tests.
            _Uris    = uris != null ? new StringCollection(uris) : null;
            // The bitwise OR keeps every caller flag and forces CachedData on; for example,
            // passing None stores just CachedData.
            _Options = options | DataChartOption.CachedData;
        }

        #endregion
       
        #region CommandBar events

        /// <summary>
        /// The form maps no command ids itself; the chart receives the clicked control and decides
        /// what to run.
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Whether a command is enabled or checked is also left to the chart, which receives
            // each control the command bar asks about.
            VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs once the window is visible. RecalcLayout sizes the chart, and DoEvents handles
        /// pending window messages so the form can paint before models are added.
        /// </summary>
        private void frmVectorView_Shown(object sender, EventArgs e)
        {
            VectorDataChart1.RecalcLayout();            
            Application.DoEvents();

            // The two sources are independent. A form built from NormeZas passes null uris
            // through the chained constructor, so only the second branch runs. A form built from
            // uris leaves _NormeZas null, so only the first branch runs.
            if (_Uris != null)
            {
                VectorDataChart1.AddModels(_Uris);
            }
                    
            if (_NormeZas != null)
            {
                VectorDataChart1.AddModels(_NormeZas);
            }            
        }

        /// <summary>
        /// Layout stays suspended from here until the ResumeLayout at the end, so the many bar,
        /// pane and chart changes apply in one pass.
        /// </summary>
        private void frmVectorView_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(2018);

            // Counterpart of SaveState in FormClosing.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);
            
            //
            // Menu,Toolbar & StatusBar.
            //                 
            CmdBar1.Options.UseDisabledIcons = true;
            CmdBar1.Options.IconsWithShadow = false;
            CmdBar1.Options.UseFadedIcons = false;
            CmdBar1.Options.UpdatePeriod = 75;
            CmdBar1.Options.ToolBarAccelTips = true;

            // Only the ribbon or the toolbar built below is shown; the menu bar stays hidden.
            CmdBar1.ActiveMenuBar.Visible = false;
            CmdBar1.PaintManager.FlatToolBar = true;
            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions are enabled on the command bar before any AddAction call registers them.
            CmdBar1.EnableActions();

            // Each action is registered by command id with a caption, a tooltip and a description
            // loaded from the menu resources. Controls added later by the same id show this text.
            CmdBar1.AddAction(CmdIds.Range,     "Range",  "Range picker", ResModule.LoadResMenuString(CmdIds.Range),                  true, false, true);
            CmdBar1.AddAction(CmdIds.ChartToPicture, "Copy as &Picture",   string.Empty, ResModule.LoadResMenuString(CmdIds.ChartToPicture),  true, false, true);
            CmdBar1.AddAction(CmdIds.CopyTable, "Copy &Table",        string.Empty, ResModule.LoadResMenuString(CmdIds.CopyTable),  true, false, true);
            CmdBar1.AddAction(CmdIds.ExportToExcel,    "&Export to Excel",   string.Empty, ResModule.LoadResMenuString(CmdIds.ExportToExcel),     true, false, true);
            CmdBar1.AddAction(CmdIds.Refresh,   "&Refresh",           string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh),    true, false, true);
            CmdBar1.AddAction(CmdIds.CorrectionReport,     "Correction Report",           string.Empty, ResModule.LoadResMenuString(CmdIds.CorrectionReport),    true, false, true);
            CmdBar1.AddAction(CmdIds.Chart,     "Chart",      "Show/hide chart",                   
                              ResModule.LoadResMenuString(CmdIds.Chart),   true, false, true);
            CmdBar1.AddAction(CmdIds.Grid,      "Grid",       "Show/hide grid",                    
                              ResModule.LoadResMenuString(CmdIds.Grid),    true, false, true);
            CmdBar1.AddAction(CmdIds.ChartSettings, "Chart Settings",     "Displays chart settings",   
                              ResModule.LoadResMenuString(CmdIds.ChartSettings), true, false, true);
            CmdBar1.AddAction(CmdIds.Actions,   "Actions",    "Show/hide actions",                 
                              ResModule.LoadResMenuString(CmdIds.Actions), true, false, true);
            CmdBar1.AddAction(CmdIds.Statuses,  "Statuses",   "Show/hide statuses",                
                              ResModule.LoadResMenuString(CmdIds.Statuses), true, false, true);
            CmdBar1.AddAction(CmdIds.Legends,   "Legends",    "Show/hide legends",                 
                              ResModule.LoadResMenuString(CmdIds.Legends), true, false, true);
            CmdBar1.AddAction(CmdIds.Labels,    "Labels",     "Show/hide labels",                  
                              ResModule.LoadResMenuString(CmdIds.Labels), true, false, true);
            CmdBar1.AddAction(CmdIds.View3D,   "3D View",    "Enable/disable 3D View",            
                              ResModule.LoadResMenuString(CmdIds.View3D), true, false, true);
            CmdBar1.AddAction(CmdIds.FreeRotate, "Free Rotate","Enable/disable free rotate",        
                              ResModule.LoadResMenuString(CmdIds.FreeRotate), true, false, true);
            CmdBar1.AddAction(CmdIds.ZoomIn,    "Zoom In",    string.Empty,                        
                              ResModule.LoadResMenuString(CmdIds.ZoomIn), true, false, true);
            CmdBar1.AddAction(CmdIds.ZoomOut,   "Zoom Out",   string.Empty,                        
                              ResModule.LoadResMenuString(CmdIds.ZoomOut), true, false, true);
            CmdBar1.AddAction(CmdIds.Zoom100Percent,   "Zoom 100%",  string.Empty,                        
                              ResModule.LoadResMenuString(CmdIds.Zoom100Percent), true, false, true);            
            CmdBar1.AddAction(CmdIds.Preview,   "Print Preview",      string.Empty,                    
                              ResModule.LoadResMenuString(CmdIds.Preview), true, false, true);
            CmdBar1.AddAction(CmdIds.Print,     "Print",              string.Empty,                    
                              ResModule.LoadResMenuString(CmdIds.Print),   true, false, true);
            CmdBar1.AddAction(CmdIds.DockLeft,  "Dock &Left",    string.Empty,                     
                              ResModule.LoadResMenuString(CmdIds.DockLeft), true, false, true);
            CmdBar1.AddAction(CmdIds.DockRight, "Dock &Right",   string.Empty,                      
                              ResModule.LoadResMenuString(CmdIds.DockRight), true, false, true);
            CmdBar1.AddAction(CmdIds.DockTop,   "Dock &Top",     string.Empty,                      
                              ResModule.LoadResMenuString(CmdIds.DockTop), true, false, true);
            CmdBar1.AddAction(CmdIds.DockBottom,"Dock &Bottom",  string.Empty,                   
                              ResModule.LoadResMenuString(CmdIds.DockBottom), true, false, true);

            // Both branches place the same commands in the same order, from Range through Print.
            // The ribbon arranges them in Data, View, Chart Tools and Print groups, while the
            // toolbar separates them with BeginGroup dividers.
            if (GlobalSettings.RibbonUI)
            {
                XtremeCommandBars.RibbonBar rbar = CmdBar1.AddRibbonBar("Ribbon",
                      RibbonBarOption.None);

                // Applied to the command bar right after the ribbon is created, in addition to the
                // form-wide theme applied earlier.
                SettingsManager.ApplyTheme(CmdBar1);

                XtremeCommandBars.RibbonTab rtab = rbar.AddTab(CmdIds.Home, "&Home", RibbonTabOption.None);

                XtremeCommandBars.RibbonGroup rgrp1 = rtab.AddGroup("Data", CmdIds.Range, RibbonGroupOption.None);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Range);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.CopyTable, CommandBarControlOption.BeginGroup);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ExportToExcel);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.CorrectionReport);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);

                XtremeCommandBars.RibbonGroup rgrp2 = rtab.AddGroup("View", CmdIds.Chart, RibbonGroupOption.None);
                // AddEx returns the new split button, and DataCharts fills its popup with
                // chart-type entries tied to this chart. The Grid button below gets grid-placement
                // entries the same way.
                DataCharts.AddChartTypes(rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, CmdIds.Chart, CommandBarControlOption.BeginGroup), VectorDataChart1);
                DataCharts.AddGridPlacements(rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid), VectorDataChart1);
                rgrp2.AddSpacer(3);          
                rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ChartSettings);                

                XtremeCommandBars.RibbonGroup rgrp3 = rtab.AddGroup("Chart Tools", CmdIds.Actions, RibbonGroupOption.None);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Actions);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Statuses);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Legends, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Labels);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ChartToPicture, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.View3D, CommandBarControlOption.BeginGroup);                
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.FreeRotate);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ZoomOut);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Zoom100Percent);

                XtremeCommandBars.RibbonGroup rgrp4 = rtab.AddGroup("Print", CmdIds.Preview, RibbonGroupOption.None);
                rgrp4.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Preview, CommandBarControlOption.BeginGroup);
                rgrp4.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Print);
            }
            else
            {
                // Classic single toolbar named "Chart", used when the ribbon setting is off.
                XtremeCommandBars.CommandBar cbar = CmdBar1.Add("Chart", CommandBarOption.None);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Range);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.CopyTable, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ExportToExcel);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.CorrectionReport);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);

                DataCharts.AddChartTypes(cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, CmdIds.Chart, CommandBarControlOption.BeginGroup), VectorDataChart1);
                DataCharts.AddGridPlacements(cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, CmdIds.Grid), VectorDataChart1);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ChartSettings, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Actions, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Statuses);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Legends, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Labels);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ChartToPicture, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.View3D, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.FreeRotate);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.ZoomOut);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Zoom100Percent);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Preview, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Print);               
            }

            // F5 runs the same Refresh command as the button.
            CmdBar1.AddShortcut(Keys.F5, CmdIds.Refresh);
            // Pane 0 stretches to fill the row; panes 1 and 2 use fixed widths of 150 and 90 (the
            // literal 090 is plain decimal 90 in C#).
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.StretchRow);

            CmdBar1.StatusBar.AddPane(1, 150, 
                               StatusPaneOption.NoBorders);

            CmdBar1.StatusBar.AddPane(2, 090, 
                               StatusPaneOption.NoBorders);

            CmdBar1.StatusBar.Visible = true;
            
            //
            // Chart
            //
            VectorDataChart1.Options = _Options;
            // Called after Options is assigned, so the chart starts with the merged flags,
            // including CachedData.
            VectorDataChart1.Initialize(_MngRef.IdeApp);

            // SettingsManager is used through its type name, so this static event keeps a
            // reference to the form until FormClosing removes the handler.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);
            ResumeLayout();
        }

        #region SettingsManager

        /// <summary>
        /// Only the visual themes key is handled; every other settings key falls through the switch
        /// with no effect.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        #endregion

        /// <summary>
        /// The form is hidden first, then it stops listening for settings changes, then its window
        /// state is saved for the next RestoreState.
        /// </summary>
        private void frmVectorView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // A new delegate instance removes the subscription because delegate equality compares
            // the target and method, not the instance.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);            
        }

        /// <summary>
        /// Fills the command bar's client area with the chart. For example, Left 0, Top 40, Width
        /// 734, Height 512 gives bounds (0, 40, 734, 472).
        /// </summary>
        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            Rectangle rc = CmdBar1.GetClientRect();
            VectorDataChart1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
        }

        /// <summary>
        /// Activation returns to the owning window, if there is one, once this form has closed.
        /// </summary>
        private void frmVectorView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if(Owner != null)
                Owner.Activate();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The finally block makes sure the base form is disposed even if disposing components
        /// throws.
        /// </summary>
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

        /// <summary>
        /// Creates both controls, restores the command bar's ActiveX state from resources, and
        /// wires the command bar and form events. The designer positions and sizes here are
        /// replaced at run time by CmdBar1_ResizeEvent.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVectorView));
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            VectorDataChart1 = new VectorDataChart();
            ((ISupportInitialize)CmdBar1).BeginInit();
            SuspendLayout();
            //
            // CmdBar1
            //
            CmdBar1.Enabled = true;
            CmdBar1.Location = new Point(12, 12);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = (AxHost.State)resources.GetObject("CmdBar1.OcxState");
            CmdBar1.Size = new Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(CmdBar1_Execute);
            CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(CmdBar1_UpdateEvent);
            CmdBar1.ResizeEvent += new EventHandler(CmdBar1_ResizeEvent);
            //
            // VectorDataChart1
            //
            VectorDataChart1.AllowDragPoint = false;
            VectorDataChart1.Location = new Point(12, 42);
            VectorDataChart1.Name = "VectorDataChart1";
            VectorDataChart1.Options = DataChartOption.CachedData;
            VectorDataChart1.Size = new Size(710, 443);
            VectorDataChart1.TabIndex = 1;
            //
            // frmVectorView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(734, 512);
            Controls.Add(VectorDataChart1);
            Controls.Add(CmdBar1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmVectorView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Vector Viewer";
            FormClosing += new FormClosingEventHandler(frmVectorView_FormClosing);
            FormClosed += new FormClosedEventHandler(frmVectorView_FormClosed);
            Load += new EventHandler(frmVectorView_Load);
            Shown += new EventHandler(frmVectorView_Shown);
            ((ISupportInitialize)CmdBar1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
