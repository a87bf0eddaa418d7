/*
 * Hosts a diagram window built from a command bar and a flow graph control. Save, print, arrange
 * and zoom are handled here, and every other command is passed to the IRelationshipHandler given
 * to the constructor. Setup runs in order: the constructor creates the controls and hands them to
 * the handler. Load then builds actions, ribbon or toolbar, status bar and graph settings, and
 * calls the handler's initialize and load hooks. Closing tears down in reverse and saves the
 * window state under the handler's string key.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QuaroNix;
using ObteTo.Gdm.Settings;
using XtremeCommandBars;
using System.Drawing;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Dialogs
{
    #region frmRelationships

    class frmRelationships : Form
    {
        /// <summary>
        /// Shared dialog helper; its Title serves as the form caption and also as the save-dialog
        /// title.
        /// </summary>
        private readonly CommonDialogs _MngRef;
        /// <summary>
        /// Receives every lifecycle hook and every command id the form does not handle itself.
        /// </summary>
        private readonly IRelationshipHandler _Handler;

        #region Methods

        /// <summary>
        /// Asks for a file name and saves the diagram there. Cancelling the dialog leaves nothing
        /// written.
        /// </summary>
        private void SaveDiagram()
        {
            // This overwrites the shared Title, which Load reads for the caption.
            _MngRef.Title = "Save";
            _MngRef.Filter = ResModule.LoadResString(255);
            _MngRef.FilterIndex = 0;
            _MngRef.DefaultExt = "png";
            if (_MngRef.ShowSaveFile() != DialogResult.OK)
                return;

            // The wait cursor lasts only for the save call and is reset when the using block ends.
            using (new WaitCursor())
                fgCtl.SaveToFile(_MngRef.Filename);
        }
        #endregion

        #region Events

        /// <summary>
        /// Built-in ids are handled here; any other id goes to the handler, so ids the handler adds
        /// also run through this method.
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.Save: //save
                    SaveDiagram();
                    break;
                case CmdIds.Print: // print
                    _MngRef.ShowPrintPreview(fgCtl.CreatePrintView() as IPrintView, this, false);
                    break;
                case CmdIds.Arrange: // arrange
                    fgCtl.Arrange();
                    break;
                // Zoom to fit covers the whole page when nothing is selected, and otherwise only
                // the selected items.
                case 1439:// zoomtofit
                    if (fgCtl.ActivePage.Selection.Count == 0)
                        fgCtl.ZoomFitToWindow();
                    else
                        fgCtl.ZoomToSelection();
                    break;
                // Each zoom command changes the level by 0.1. The limits come from the UpdateEvent
                // checks, not from here.
                case CmdIds.ZoomIn: // zoom
                    fgCtl.ActivePage.ZoomLevel += .1d;
                    break;
                case CmdIds.ZoomOut: // unzoom
                    fgCtl.ActivePage.ZoomLevel -= .1d;
                    break;
                default:
                    _Handler.OnCmdExecute(e);
                    break;
            }
        }
        /// <summary>
        /// Enables or disables the commands. Ids this form does not manage are passed to the
        /// handler.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.ZoomIn:
                    // The check runs before the step, so the level can pass a limit by one step.
                    // For example, 4.95 can zoom in to 5.05, after which Zoom In is disabled;
                    // likewise 0.25 can zoom out to 0.15.
                    e.control.Enabled = fgCtl.Visible && fgCtl.ActivePage != null && fgCtl.ActivePage.ZoomLevel < 5;
                    break;
                case CmdIds.ZoomOut:
                    e.control.Enabled = fgCtl.Visible && fgCtl.ActivePage != null && fgCtl.ActivePage.ZoomLevel > 0.2;
                    break;
                case 1439:
                    e.control.Enabled = fgCtl.Visible && fgCtl.ActivePage.Nodes.Count > 0;
                    break;
                default:
                    _Handler.OnCmdUpdate(e);
                    break;
            }
        }

        private void fgCtl_DblClick(object sender, EventArgs e)
        {
            _Handler.OnDoubleClick(e);
        }
        private void fgCtl_SelectionChanged(object sender, EventArgs e)
        {
            _Handler.OnSelectionChange(e);
        }
        /// <summary>
        /// Pending messages are processed first so the form is drawn before the handler's OnShow
        /// work runs.
        /// </summary>
        private void frmRelationships_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            _Handler.OnShow();
        }
        /// <summary>
        /// Layout is suspended while bars and panes are added. The handler's OnLoad runs only after
        /// ResumeLayout.
        /// </summary>
        private void frmRelationships_Load(object sender, EventArgs e)
        {   
            this.SuspendLayout();
            
            // Set images
            Icon = GlobalResources.LoadGlbResIcon(921);
            
            // Restore form size, location and settings
            SettingsManager.RestoreState(_Handler.ToString(), this, 55, 65);

            // Apply theme
            SettingsManager.ApplyTheme(this);

            // Set title
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;

            #region CommandBar

            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions must be enabled and registered before the bar controls that refer to these
            // ids are added.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(CmdIds.Arrange, "Arrange", string.Empty, ResModule.LoadResMenuString("Relationships", 1004));
            CmdBar1.AddAction(1439, "Zoom to Fit", string.Empty, ResModule.LoadResMenuString("Relationships", 1439));
            CmdBar1.AddAction(CmdIds.ZoomIn, "Zoom In", string.Empty, ResModule.LoadResMenuString("Relationships", 1414));
            CmdBar1.AddAction(CmdIds.ZoomOut, "Zoom Out", string.Empty, ResModule.LoadResMenuString("Relationships", 1415));
            CmdBar1.AddAction(CmdIds.Save, "Save", string.Empty, ResModule.LoadResMenuString("Relationships", 503));
            CmdBar1.AddAction(CmdIds.Print, "Print", string.Empty, ResModule.LoadResMenuString("Relationships", 506));

            // The handler registers its own actions here, after the built-in ones and before any
            // bar is built.
            _Handler.InitializeActions();

            // Add command bar items
            // 2007 - UI style
            if (GlobalSettings.RibbonUI)
            {
                #region Ribbon bar

                // The ribbon is themed right after it is created, before tabs and groups are
                // added.
                RibbonBar rb = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
                SettingsManager.ApplyTheme(CmdBar1);

                RibbonTab rt0 = rb.AddTab(309, "&Home");

                #region Home

                // work-around 'FlowGraph' - xfge can never receive command target via ribbonbar SetCommandBars as it is not child of main control
                _Handler.InitializeRibbonBar(rb, rt0);

                // Home - Print
                RibbonGroup gr00 = rt0.AddGroup("Diagram", 503, RibbonGroupOption.CenterControls);
                gr00.AddEx(XTPControlType.xtpControlButton, CmdIds.Save);
                gr00.AddEx(XTPControlType.xtpControlButton, CmdIds.Print);

                // Home - Layout
                RibbonGroup gr01 = rt0.AddGroup("Layout", 1414, RibbonGroupOption.CenterControls);
                gr01.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn);
                gr01.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut);
                gr01.AddEx(XTPControlType.xtpControlButton, 1439, CommandBarControlOption.BeginGroup);
                gr01.AddEx(XTPControlType.xtpControlButton, CmdIds.Arrange);

                #endregion
                #endregion
            }
            // 2003 - UI style
            else
            {
                // Used when the ribbon UI setting is off. The handler gets the bar before the
                // built-in buttons are added.
                CommandBar barStd = CmdBar1.Add("Standard", CommandBarOption.Floating | CommandBarOption.ShowGrabber | CommandBarOption.ToolTips);
                _Handler.InitializeToolBar(barStd);

                barStd.AddEx(XTPControlType.xtpControlButton, CmdIds.Save, CommandBarControlOption.BeginGroup);
                barStd.AddEx(XTPControlType.xtpControlButton, CmdIds.Print);
                barStd.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomIn, CommandBarControlOption.BeginGroup);
                barStd.AddEx(XTPControlType.xtpControlButton, CmdIds.ZoomOut);
                barStd.AddEx(XTPControlType.xtpControlButton, 1439, CommandBarControlOption.BeginGroup);
                barStd.AddEx(XTPControlType.xtpControlButton, CmdIds.Arrange);
            }

            // Status bar    
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.AutoFill);
            // Three panes: pane 0 fills the remaining width, pane 1 is 150 wide and pane 2 is 90
            // wide.
            CmdBar1.StatusBar.AddPane(1, 150, StatusPaneOption.None);
            CmdBar1.StatusBar.AddPane(2, 90, StatusPaneOption.None);
            CmdBar1.StatusBar.Visible = true;
            
            #endregion
            
            // Initialize GraphFlow control
            fgCtl.AllowResizeNodes = FlowGraphResize.NoResize;
            // Nodes cannot be resized and connections cannot be changed in this view.
            fgCtl.AllowModifyConnections = false; 
            // work-around
            fgCtl.ActivePage = fgCtl.Pages.AddPage();

            // set style
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);
            
            // OnInitialize runs before InitializeFlowGraph, and both run after the page exists and
            // the settings subscription is in place.
            _Handler.OnInitialize();
            _Handler.InitializeFlowGraph();

            this.ResumeLayout();
            _Handler.OnLoad();
        }
        /// <summary>
        /// Reapplies the theme only when the visual theme setting changes; other keys are ignored.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {   
            this.SuspendLayout();
            
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            
            this.ResumeLayout();
        }
        private void frmRelationships_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden first so the teardown below cannot be seen.
            this.Hide();

            _Handler.OnUninitialize();

            // Uninitialize data controls
            _Handler.UninitializeControls();
            
            // A new delegate for the same target and method counts as equal, so this removes the
            // subscription added in Load.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            // Uses the same key as RestoreState in Load, so the next open restores this size and
            // position.
            SettingsManager.SaveState(_Handler.ToString(), this);
        }
        private void frmRelationships_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Activates the owning window after this one closes.
            if (Owner != null)
                Owner.Activate();
        }
        private void CmdBar1_ResizeEvent(object sender, System.EventArgs e)
        {
            try
            {
                // resize layout frame
                Rectangle rect = CmdBar1.GetClientRect();
                // Every control except the command bar is stretched to fill the client area that
                // the command bar reports.
                foreach (Control ctl in Controls.Cast<Control>().Where(ctl => !(ctl is AxXtremeCommandBars.AxCommandBars)))
                    ctl.SetBounds(rect.Left, rect.Top, rect.Width - rect.Left, rect.Height - rect.Top);
            }
            // Ignore the control has not yet been fully initialized error
            catch { }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because it creates CmdBar1 and fgCtl, which are
        /// handed to the handler.
        /// </summary>
        public frmRelationships(CommonDialogs manager, IRelationshipHandler handler)
        {
            InitializeComponent();
            
            _MngRef = manager;
            _Handler = handler;

            _Handler.InitializeControls(this, CmdBar1, fgCtl);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Command bar control; all actions, the ribbon or toolbar and the status bar hang off it.
        /// </summary>
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        /// <summary>
        /// Diagram control; the Execute and UpdateEvent handlers act on its ActivePage.
        /// </summary>
        internal AxQuaroNix.AxFlowGraph fgCtl;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelationships));
            CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            fgCtl = new AxQuaroNix.AxFlowGraph();
            ((System.ComponentModel.ISupportInitialize)(CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fgCtl)).BeginInit();
            SuspendLayout();
            // 
            // CmdBar1
            // 
            CmdBar1.Enabled = true;
            CmdBar1.Location = new System.Drawing.Point(2, 3);
            CmdBar1.Name = "CmdBar1";
            CmdBar1.OcxState = ((AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
            CmdBar1.Size = new System.Drawing.Size(24, 24);
            CmdBar1.TabIndex = 0;
            CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(CmdBar1_Execute);
            CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(CmdBar1_UpdateEvent);
            CmdBar1.ResizeEvent += new EventHandler(CmdBar1_ResizeEvent);
            // 
            // fgCtl
            // 
            fgCtl.Enabled = true;
            fgCtl.Location = new System.Drawing.Point(12, 33);
            fgCtl.Name = "fgCtl";
            fgCtl.OcxState = ((AxHost.State)(resources.GetObject("fgCtl.OcxState")));
            fgCtl.Size = new System.Drawing.Size(760, 517);
            fgCtl.TabIndex = 3;
            fgCtl.DblClick += new EventHandler(fgCtl_DblClick);
            fgCtl.SelectionChanged += new EventHandler(fgCtl_SelectionChanged);
            // 
            // frmRelationships
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 562);
            Controls.Add(CmdBar1);
            Controls.Add(fgCtl);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRelationships";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Relationships";
            FormClosing += new FormClosingEventHandler(frmRelationships_FormClosing);
            FormClosed += new FormClosedEventHandler(frmRelationships_FormClosed);
            Load += new EventHandler(frmRelationships_Load);
            Shown += new EventHandler(frmRelationships_Shown);
            ((System.ComponentModel.ISupportInitialize)(CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fgCtl)).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }

    #endregion

}
