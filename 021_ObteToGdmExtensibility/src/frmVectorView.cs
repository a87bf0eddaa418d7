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
    internal class frmVectorView : Form
    {
        private readonly ToolsManager _MngRef;
        private readonly DataChartOption _Options;
        private readonly StringCollection _Uris;
        private readonly NormeZas _NormeZas;

        private System.ComponentModel.IContainer components;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal VectorDataChart VectorDataChart1;

        #region Constructors

        public frmVectorView(ToolsManager manager, NormeZas normeZas, DataChartOption options)
            : this(manager, (IEnumerable<string>)null, options)
        {
            // This assignment runs after the chained constructor has finished. _Uris is therefore
            // null here, and _Options already includes CachedData. Assigning a readonly field is
            // still allowed because this is a constructor body.
            _NormeZas = normeZas;
        }

        public frmVectorView(ToolsManager manager, IEnumerable<string> uris, DataChartOption options)
        {
            InitializeComponent();

            _MngRef = manager;

            // The caller's sequence is copied into a StringCollection, so later changes to that
            // sequence do not affect this form. Null is kept as null, and Shown uses that to skip
            // adding uri models.
            _Uris    = uris != null ? new StringCollection(uris) : null;
            // CachedData is always OR-ed in, whatever flags the caller passes. Passing no flags
            // still yields CachedData.
            _Options = options | DataChartOption.CachedData;
        }

        #endregion
       
        #region CommandBar events

        /// <summary>
        /// Every command is forwarded to the chart, which decides what each id does. The form
        /// itself handles no ids.
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            VectorDataChart1.ExecCommand(new IdeCmdExecuteEventArgs(e.control));
        }

        /// <summary>
        /// The command bars raise this event on a timer, with the period set in Load, so the chart
        /// can enable and check each control. This handler should stay cheap.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            VectorDataChart1.UpdateCommand(new IdeCmdUpdateEventArgs(e.control));
        }

        #endregion

        #region Events

        private void frmVectorView_Shown(object sender, EventArgs e)
        {
            // The layout is recalculated and pending messages are pumped before any models are
            // added, so that the chart already has its final size and is painted when data loading
            // starts. Shown fires only once, after Load has already initialized the chart.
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

        private void frmVectorView_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(2018);

            // Placement saved by SaveState on closing is restored here, before the theme and
            // command bars are set up. The numbers 55 and 65 are passed through to SettingsManager
            // unchanged.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);
            
            //
            // Menu,Toolbar & StatusBar.
            //                 
            CmdBar1.Options.UseDisabledIcons = true;
            CmdBar1.Options.IconsWithShadow = false;
            CmdBar1.Options.UseFadedIcons = false;
            // This is the period, in milliseconds, between command state updates, so UpdateEvent
            // can fire up to about 13 times a second.
            CmdBar1.Options.UpdatePeriod = 75;
            CmdBar1.Options.ToolBarAccelTips = true;

            CmdBar1.ActiveMenuBar.Visible = false;
            CmdBar1.PaintManager.FlatToolBar = true;
            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions must be enabled before AddAction is called. The controls added below refer
            // to these action ids, so every id used in the ribbon or toolbar has to be registered
            // first.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(MainMenu.ID_EditRange,     "Range",  "Range picker", ResModule.LoadResMenuString(MainMenu.ID_EditRange),                  true, false, true);
            CmdBar1.AddAction(MainMenu.ID_EditCopyChart, "Copy as &Picture",   string.Empty, ResModule.LoadResMenuString(MainMenu.ID_EditCopyChart),  true, false, true);
            CmdBar1.AddAction(MainMenu.ID_EditCopyTable, "Copy &Table",        string.Empty, ResModule.LoadResMenuString(MainMenu.ID_EditCopyTable),  true, false, true);
            CmdBar1.AddAction(MainMenu.ID_FileExport,    "&Export to Excel",   string.Empty, ResModule.LoadResMenuString(MainMenu.ID_FileExport),     true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewRefresh,   "&Refresh",           string.Empty, ResModule.LoadResMenuString(MainMenu.ID_ViewRefresh),    true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewCorrectionReport,     "Correction Report",           string.Empty, ResModule.LoadResMenuString(MainMenu.ID_ViewCorrectionReport),    true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewChart,     "Chart",      "Show/hide chart",                   
                              ResModule.LoadResMenuString(MainMenu.ID_ViewChart),   true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewGrid,      "Grid",       "Show/hide grid",                    
                              ResModule.LoadResMenuString(MainMenu.ID_ViewGrid),    true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewChartSety, "Chart Settings",     "Displays chart settings",   
                              ResModule.LoadResMenuString(MainMenu.ID_ViewChartSety), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewActions,   "Actions",    "Show/hide actions",                 
                              ResModule.LoadResMenuString(MainMenu.ID_ViewActions), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewStatuses,  "Statuses",   "Show/hide statuses",                
                              ResModule.LoadResMenuString(MainMenu.ID_ViewStatuses), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewLegends,   "Legends",    "Show/hide legends",                 
                              ResModule.LoadResMenuString(MainMenu.ID_ViewLegends), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewLabels,    "Labels",     "Show/hide labels",                  
                              ResModule.LoadResMenuString(MainMenu.ID_ViewLabels), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewChart3D,   "3D View",    "Enable/disable 3D View",            
                              ResModule.LoadResMenuString(MainMenu.ID_ViewChart3D), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewChartRoat, "Free Rotate","Enable/disable free rotate",        
                              ResModule.LoadResMenuString(MainMenu.ID_ViewChartRoat), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewZoomIn,    "Zoom In",    string.Empty,                        
                              ResModule.LoadResMenuString(MainMenu.ID_ViewZoomIn), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewZoomOut,   "Zoom Out",   string.Empty,                        
                              ResModule.LoadResMenuString(MainMenu.ID_ViewZoomOut), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewZoom100,   "Zoom 100%",  string.Empty,                        
                              ResModule.LoadResMenuString(MainMenu.ID_ViewZoom100), true, false, true);            
            CmdBar1.AddAction(MainMenu.ID_ViewPreview,   "Print Preview",      string.Empty,                    
                              ResModule.LoadResMenuString(MainMenu.ID_ViewPreview), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewPrint,     "Print",              string.Empty,                    
                              ResModule.LoadResMenuString(MainMenu.ID_ViewPrint),   true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewDockLeft,  "Dock &Left",    string.Empty,                     
                              ResModule.LoadResMenuString(MainMenu.ID_ViewDockLeft), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewDockRight, "Dock &Right",   string.Empty,                      
                              ResModule.LoadResMenuString(MainMenu.ID_ViewDockRight), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewDockTop,   "Dock &Top",     string.Empty,                      
                              ResModule.LoadResMenuString(MainMenu.ID_ViewDockTop), true, false, true);
            CmdBar1.AddAction(MainMenu.ID_ViewDockBottom,"Dock &Bottom",  string.Empty,                   
                              ResModule.LoadResMenuString(MainMenu.ID_ViewDockBottom), true, false, true);

            // The same set of action ids is laid out either as a ribbon or as a single toolbar.
            // Command routing through Execute and UpdateEvent is identical in both cases, because
            // it goes by id.
            if (GlobalSettings.RibbonUI)
            {
                XtremeCommandBars.RibbonBar rbar = CmdBar1.AddRibbonBar("Ribbon",
                      RibbonBarOption.MinimizeAllowed
                    | RibbonBarOption.FullScreenButton
                    | RibbonBarOption.ThemeButton
                    | RibbonBarOption.HelpButton
                    | RibbonBarOption.TabsFill
                    | RibbonBarOption.TabsWrap);

                // The theme is applied again once a ribbon exists, so that the ribbon picks it up
                // as well as the form.
                SettingsManager.ApplyTheme(CmdBar1);

                XtremeCommandBars.RibbonTab rtab = rbar.AddTab(Viewport.ID_RibbonHome, "&Home", RibbonTabOption.Visible);

                XtremeCommandBars.RibbonGroup rgrp1 = rtab.AddGroup("Data", MainMenu.ID_EditRange, RibbonGroupOption.GroupLineVisible);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditRange);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditCopyTable, CommandBarControlOption.BeginGroup);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_FileExport);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewCorrectionReport);
                rgrp1.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewRefresh, CommandBarControlOption.BeginGroup);

                XtremeCommandBars.RibbonGroup rgrp2 = rtab.AddGroup("View", MainMenu.ID_ViewChart, RibbonGroupOption.GroupLineVisible);
                // The split button is created first, and its returned control is then filled with
                // the chart type entries. The chart is passed in so that those entries can act on
                // it.
                DataCharts.AddChartTypes(rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, MainMenu.ID_ViewChart, CommandBarControlOption.BeginGroup), VectorDataChart1);
                DataCharts.AddGridPlacements(rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, MainMenu.ID_ViewGrid), VectorDataChart1);
                rgrp2.AddSpacer(3);          
                rgrp2.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChartSety);                

                // This group is a popup, unlike the others, which show a group line.
                XtremeCommandBars.RibbonGroup rgrp3 = rtab.AddGroup("Chart Tools", MainMenu.ID_ViewActions, RibbonGroupOption.None);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewActions);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewStatuses);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewLegends, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewLabels);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditCopyChart, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChart3D, CommandBarControlOption.BeginGroup);                
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChartRoat);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoomIn, CommandBarControlOption.BeginGroup);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoomOut);
                rgrp3.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoom100);

                XtremeCommandBars.RibbonGroup rgrp4 = rtab.AddGroup("Print", MainMenu.ID_ViewPreview, RibbonGroupOption.GroupLineVisible);
                rgrp4.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewPreview, CommandBarControlOption.BeginGroup);
                rgrp4.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewPrint);
            }
            else
            {
                XtremeCommandBars.CommandBar cbar = CmdBar1.Add("Chart", CommandBarOption.Visible
                                                                       | CommandBarOption.Spin
                                                                       | CommandBarOption.TextAll
                                                                       | CommandBarOption.RotateText);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditRange);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditCopyTable, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_FileExport);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewCorrectionReport);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewRefresh, CommandBarControlOption.BeginGroup);

                // This mirrors the ribbon View group. When an action is added or moved, both
                // layouts have to be changed to keep them in step.
                DataCharts.AddChartTypes(cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, MainMenu.ID_ViewChart, CommandBarControlOption.BeginGroup), VectorDataChart1);
                DataCharts.AddGridPlacements(cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, MainMenu.ID_ViewGrid), VectorDataChart1);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChartSety, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewActions, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewStatuses);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewLegends, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewLabels);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_EditCopyChart, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChart3D, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewChartRoat);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoomIn, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoomOut);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewZoom100);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewPreview, CommandBarControlOption.BeginGroup);
                cbar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, MainMenu.ID_ViewPrint);               
            }

            // F5 is bound to the same id as the Refresh button, so both take the Execute path.
            CmdBar1.AddShortcut(Keys.F5, MainMenu.ID_ViewRefresh);
            // Pane 0 stretches to take the remaining width. The two fixed panes that follow are
            // 150 and 90 pixels wide.
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.StretchRow);

            CmdBar1.StatusBar.AddPane(StatuBar.ID_StatusPane1, 150, 
                               StatusPaneOption.NoBorders);

            CmdBar1.StatusBar.AddPane(StatuBar.ID_StatusPane2, 090, 
                               StatusPaneOption.NoBorders);

            CmdBar1.StatusBar.Visible = true;
            
            //
            // Chart
            //
            VectorDataChart1.Options = _Options;
            // Options must be assigned before Initialize, so the chart starts with the flags
            // merged in the constructor rather than the designer default.
            VectorDataChart1.Initialize(_MngRef.IdeApp);

            // The handler is attached only once the command bars and the chart exist, so a theme
            // change never reaches a half-built form. FormClosing detaches it again.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);
            ResumeLayout();
        }

        #region SettingsManager

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            // Layout is suspended while the theme is reapplied, so the form is laid out once
            // rather than once for each themed control.
            SuspendLayout();

            switch (e.Key)
            {
                // Only visual theme changes are handled here. Every other setting key is ignored.
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        #endregion

        private void frmVectorView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden before its state is saved and the handler is removed, so the user
            // sees the window close at once.
            Hide();
            // A new delegate built from the same target and method compares equal to the one added
            // in Load, so this removes that subscription. Without it, the static SettingsManager
            // event would keep this closed form alive and keep calling it on theme changes.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            // The saved placement is what RestoreState reads back the next time the form loads.
            SettingsManager.SaveState(this);            
        }

        private void CmdBar1_ResizeEvent(object sender, EventArgs e)
        {
            // The chart is fitted to the client area left over after the command bars and status
            // bar are placed. This runs on every command bar resize, so the designer location and
            // size of the chart are overridden.
            Rectangle rc = CmdBar1.GetClientRect();
            VectorDataChart1.SetBounds(rc.Left, rc.Top, rc.Width - rc.Left, rc.Height - rc.Top);
        }

        private void frmVectorView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Focus is handed back to the owning window after closing. A form shown without an
            // owner skips this step.
            if(Owner != null)
                Owner.Activate();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container components are disposed only on an explicit Dispose call. The base form is
        /// disposed even if that throws.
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
