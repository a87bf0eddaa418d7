/*
 * Hosts the main MDI window of the IDE and drives the connect and disconnect cycle against a
 * server. It builds the shared command bar, docking panes, task panel, folder tree, error list,
 * document viewer, calendar and find/replace components. It then hooks their events so that each
 * is re-sent as an IDE message to child forms and to the plugin. Load must call InitIdeComponents
 * before InitializeIdeRelaying, because the relaying subscribes to members that the first call
 * creates. A 300 ms timer refreshes command states from the flags that GetCmdActionStateFlags
 * builds. Closing the window runs Shutdown, which disconnects silently, unhooks the relayed events
 * and disposes the tool windows.
 */
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gcb.Ide
{
    internal class frmIde : ObteTo.Gcb.Extensibility.IdeFormExt, System.Windows.Forms.IMessageFilter
    {
        #region Private Members
        /// <summary>
        /// Win32 close message. WndProc intercepts it so that the save prompt and Shutdown run
        /// before the base class lets the window close.
        /// </summary>
        private const int WM_CLOSE = 0x0010;
        /// <summary>
        /// Win32 key-down message. PreFilterMessage checks for it to catch Ctrl+A before normal
        /// dispatch.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Popup flag that makes ShowPopup return the id of the chosen item instead of posting a
        /// command, so the folder-pane context menu can switch on the returned value.
        /// </summary>
        private const int TPM_RETURNCMD = 0x0100;

        /// <summary>
        /// Component bundle taken from MyApp in InitIdeComponents and set to null at the end of
        /// UninitializeIdeRelaying. Handlers that run after that point and dereference it would
        /// fail.
        /// </summary>
        private IdeComImpl _IdeComImpl;
        private IdeAppImpl _IdeAppImpl;
        private IdeManager _IdeManager;
        /// <summary>
        /// Refresh timer created and started in InitializeIdeRelaying and stopped and dropped in
        /// UninitializeIdeRelaying.
        /// </summary>
        private System.Windows.Forms.Timer _IdeTimer;
        /// <summary>
        /// Plugin instance created in Connect only after the API reports a connection, and disposed
        /// and set to null in Disconnect. It is null whenever no server session is open.
        /// </summary>
        private Extensibility.GdmPlugin _Plugin;
        /// <summary>
        /// True while the server selection dialog is open. The update handler uses it to disable
        /// the connect and disconnect commands for that whole span.
        /// </summary>
        private bool _Connecting;
        /// <summary>
        /// Set for the duration of a timer tick so that a second tick arriving before the first one
        /// finishes returns at once.
        /// </summary>
        private bool _TimerIsBusy;
        /// <summary>
        /// Tool-window forms. IdePaneAttach hands each one's window handle to a docking pane, and
        /// Shutdown closes and disposes each one.
        /// </summary>
        private frmFolders _IdeFolders;
        private frmTaskManager _IdeTaskManager;
        private frmErrorList _IdeErrorList;
        private frmEvents _IdeEvents;
        private frmDocViewer _IdeDocViewer;
        private frmFindReplace _IdeFindReplace;
        private frmCalendarView _IdeCalendars;
        private System.ComponentModel.IContainer components;
        internal AxXtremeCommandBars.AxCommandBars CmdBar1;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;
        /// <summary>
        /// Insert/overwrite state, flipped by the Insert key and by a double click on status pane
        /// 2158.
        /// </summary>
        private bool _OverwriteMode;
        /// <summary>
        /// OpenId token cached across activations. It is fetched lazily and refetched only when it
        /// reports itself expired.
        /// </summary>
        private Microsoft.Web.Services3.Security.Tokens.SecurityToken _CacheSecurityToken;
        /// <summary>
        /// Starts true, goes false on Deactivate and back to true on Activated. The timer skips
        /// ticks while it is false, and the Activated handler only checks the token on a
        /// false-to-true transition.
        /// </summary>
        private bool _IsActive = true;
        /// <summary>
        /// Initial count of one, so overlapping async Activated handlers check and refresh the
        /// token one at a time.
        /// </summary>
        private readonly SemaphoreSlim _SemaphoreSlim = new SemaphoreSlim(1);
        #endregion Private Members

        #region Constructors
        /// <summary>
        /// Only the designer controls are built here; the IDE components are created later, in the
        /// Load handler.
        /// </summary>
        public frmIde()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Designer
        /// <summary>
        /// Places the two ActiveX hosts, restores their saved control state from the form's
        /// resources, and attaches the base-class IDE events and the standard form events to the
        /// handlers below. Layout is suspended around the whole setup and resumed without forcing a
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIde));
            this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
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
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(42, 12);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 1;
            // 
            // frmIde
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 910);
            this.Controls.Add(this.CmdBar1);
            this.Controls.Add(this.DkPane1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "frmIde";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Veldelia CurveBuilder Enterprise Edition";
            this.IdeFolderAfterSelect += new IdeFolderAfterSelectEventHandler(this.frmIde_IdeFolderAfterSelect);
            this.IdePaneAction += new IdePaneActionEventHandler(this.frmIde_IdePaneAction);
            this.IdePanePopupMenu += new IdePaneEventHandler(this.frmIde_IdePanePopupMenu);
            this.IdePaneAttach += new IdePaneEventHandler(this.frmIde_IdePaneAttach);
            this.IdeStatusPaneDoubleClick += new IdeStatusPaneEventHandler(this.frmIde_IdeStatusPaneDoubleClick);
            this.IdeStatusPaneClick += new IdeStatusPaneEventHandler(this.frmIde_IdeStatusPaneClick);
            this.IdeMenuPopup += new IdeMenuPopupEventHandler(this.frmIde_IdeMenuPopup);
            this.IdeCmdUpdate += new IdeCmdUpdateEventHandler(this.frmIde_IdeCmdUpdate);
            this.IdeCmdExecute += new IdeCmdExecuteEventHandler(this.frmIde_IdeCmdExecute);
            this.IdeSettingsChanged += new OnSettingPageEventHandler(this.frmIde_IdeSettingsChanged);
            this.IdeMessage += new IdeMsgEventHandler(this.frmIde_IdeMessage);
            this.Activated += new System.EventHandler(this.frmIde_Activated);
            this.Deactivate += new System.EventHandler(this.frmIde_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIde_FormClosing);
            this.Load += new System.EventHandler(this.frmIde_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmIde_MdiChildActivate);
            this.Shown += new System.EventHandler(this.frmIde_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmIde_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block runs the base disposal even if disposing the designer container
            // throws.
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
        #endregion Designer

        #region Properties
        public override bool OverwriteMode
        {
            // Backed by _OverwriteMode, which frmIde_KeyUp toggles.
            get { return _OverwriteMode; }
        }
        public override bool Focused
        {
            // Reports whether keyboard focus is in any of the tool windows. It returns false until
            // the folders, task manager and error list forms exist. The events, document viewer
            // and find/replace forms are null-checked because they may be absent.
            get
            {
                if (_IdeFolders == null || _IdeTaskManager == null || _IdeErrorList == null) return false;

                // Side effect: when the form has no active control and the navigation bar is not
                // focused, the folder tree is selected. Every caller, including the timer's flag
                // computation, can therefore move focus into the tree.
                if (this.ActiveControl == null && !_IdeFolders.NavBarFocused)
                    _IdeFolders.TreeView1.Select();

                if (_IdeFolders.Focused || _IdeTaskManager.Focused || _IdeErrorList.Focused) return true;
                if (_IdeEvents != null && _IdeEvents.Focused) return true;
                if (_IdeDocViewer != null && _IdeDocViewer.Focused) return true;

                return _IdeFindReplace != null && _IdeFindReplace.Focused;
            }
        }
        public bool FoldersFocused
        {
            // Used by the edit commands to exclude the folder tree, so Cut, Copy, Paste and the
            // others run only in the other tool windows.
            get { return _IdeFolders != null && _IdeFolders.Focused; }
        }
        #endregion Properties

        #region Form Events
        private async void frmIde_Activated(object sender, System.EventArgs e)
        {
            // Runs only when returning from deactivation on an OpenId connection whose client is
            // set. Other authentication methods skip straight to marking the form active.
            if (!_IsActive && _IdeAppImpl != null && this.ServerUri != null && this.ServerUri.IsClientSet &&
                this.ServerUri.AuthenticationMethod == AuthenticationMethod.OpenId)
            {
                try
                {
                    // Waits for the semaphore so that only one activation at a time checks or
                    // replaces the cached token.
                    await _SemaphoreSlim.WaitAsync();

                    // The first fetch also happens inside the semaphore, so two quick activations
                    // can't both fetch a token.
                    if (_CacheSecurityToken == null)
                        _CacheSecurityToken = await this.ServerUri.GetSecurityTokenAsync();

                    // Expired tokens are replaced while the wait cursor shows, and the refresh is
                    // logged. A token that is still valid is left as it is.
                    if (_CacheSecurityToken.IsExpired)
                    {
                        Application.UseWaitCursor = true;
                        AppLogger.Add("Expired Token, getting new one");
                        _CacheSecurityToken = await this.ServerUri.GetSecurityTokenAsync();
                        Application.UseWaitCursor = false;
                    }
                }
                finally
                {
                    // Clears the wait cursor, marks the form active and releases the semaphore
                    // even if fetching the token throws, so a later activation is not blocked.
                    Application.UseWaitCursor = false;
                    _IsActive = true;
                    _SemaphoreSlim.Release();
                }
            }

            // Path taken when no token check is needed; it sets the same flag the finally block
            // sets.
            _IsActive = true;
        }
        private void frmIde_Deactivate(object sender, System.EventArgs e)
        {
            _IsActive = false;
        }
        private void frmIde_MdiChildActivate(object sender, System.EventArgs e)
        {
            // While shutting down or disconnecting, child forms are being torn down, so no
            // activation messages are sent to them.
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) 
                return;

            // Broadcasts the activation before any per-form work, so recipients see it even if a
            // later step throws.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.ChildActivate, e));

            try
            {
                // Clears the document viewer and the line status for the old child before the new
                // one can fill them.
                this.DocView.Clear();
                this.Menus.ClearLineStatusInfo();

                if (this.ActiveMdiChild is IdeForm)
                {
                    IdeForm frm = (IdeForm)this.ActiveMdiChild;

                    // A newly activated form first receives Initialize with both implementation
                    // objects, then Initiate. The order matters because Initiate is sent only
                    // after Initialize has been sent.
                    if (!frm.Initialized)
                        SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.Initialize, _IdeComImpl, _IdeAppImpl));

                    if (!frm.Initiated)
                        SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.Initiate));
                }
            }
            catch { }
        }
        private void frmIde_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Persists window position and size so that RestoreState in Load can reapply them next
            // time.
            SettingsManager.SaveState(this);
        }
        private void frmIde_Load(object sender, System.EventArgs e)
        {
            // Layout stays suspended until ResumeLayout at the end of this handler, so the
            // component setup below does not trigger repeated relayouts.
            this.SuspendLayout();
            this.Activate();

            // -------------- add additional global icons --------
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewCurve"), 112001);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("NewShape"), 112006);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("CloneCurve"), 112004);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("Curves"), 112002);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("Shapes"), 112007);
            ResourceManager.MenuIcons.AddIcon(ResModule.LoadResIcon("CurveHierarchy"), 112025);

            // -------------- add reused global icons ------------
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1264), 1264);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(714), 714);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(641), 112009);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(660), 112010);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(555), 112011);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(619), 112014);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(602), 112015);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(622), 112016);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(519), 112017);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1495), 112018);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(1219), 112019);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(602), 112022);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(622), 112023);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(519), 112024);
            ResourceManager.MenuIcons.AddIcon(GlobalResources.LoadGlbResIcon(538), 112026);

            // Two batches of command ids are passed to AddActions before the components are built.
            AddActions(new int[] { 500, 902, 915, 832, 501, 502, 758, 759, 765, 1601, 1600, 833, 506, 507, 505,
                                   753, 751, 752, 953, 754, 755, 760, 1100, 921, 508, 509, 1629, 510, 511, 1646, 1902 });

            AddActions(new int[] { 112009, 112001, 112015, 112018, 1512, 112019, 917, 112006, 112010, 112022 });

            // initialize objects and ide comps
            this.InitIdeComponents();

            // initialize ide events and relaying
            this.InitializeIdeRelaying();

            // restore position and size
            SettingsManager.RestoreState(this, 90);

            // notify globals that Ide is loading
            IdeAppEvents.RaiseOnLoading();

            // Resumes the layout suspended at the top of this handler.
            this.ResumeLayout();
        }
        /// <summary>
        /// Picks a connection source in priority order: first the Server entry in the recovery
        /// data, then a /server command-line argument, then a StartupMode setting of 0, which opens
        /// the dialog in automatic mode. With none of these the IDE stays disconnected with the
        /// Connect task group shown.
        /// </summary>
        private void frmIde_Shown(object sender, System.EventArgs e)
        {
            // hide splash screen
            MyApp.HideSplashScreen();
            // Lets the hidden splash screen repaint away before a modal connect dialog can appear.
            Application.DoEvents();

            // update task panel
            ShowTaskCmds("902");

            // process recovery data
            if (RecoveryManager.RestoreData.ContainsKey("Server"))
            {
                // Shows the wait cursor while the recovered server is read and connected to.
                WaitCursor.Show();

                MyApp.IdeCom.Menus.SetStatusText(ResModule.LoadResString(529));
                // The stored entry is deserialized as a ServerUri. A null result skips connecting,
                // but the status text is still cleared.
                ServerUri server = RecoveryManager.RestoreData.RemoveSerialized<ServerUri>("Server");
                // A recovered server uses manual mode, while the command-line path below passes
                // automatic mode.
                if (server != null) ShowConnect(server, false);
                MyApp.IdeCom.Menus.ClearStatusText();
            }
            else if (CommandLineArgs.Current.IsSpecified("/server", true))
                ShowConnect(CommandLineArgs.Current.GetParamValue("/server", true), true);
            else if (SettingsManager.GetValueAsInteger("StartupMode", 0) == 0)
                ShowConnect(null, true); 
        }
        private void frmIde_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Insert key matters; all other key releases are ignored.
            if (e.KeyCode != Keys.Insert) return;

            _OverwriteMode = !_OverwriteMode;
            MyApp.IdeCom.Menus.InsertStatusPane.Text = _OverwriteMode ? "OVR" : "INS";
            // Broadcast to all recipients, so every open form learns the new insert/overwrite
            // state.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.OverwriteMode, IdeMsgOption.AllRecipients, EventArgs.Empty));
        }
        /// <summary>
        /// Handles IDE commands by id. Most cases set Handled. Close, SaveAll, CloseAll, the
        /// chevron pair, edit commands that do not apply, and Help when no connection is made leave
        /// it false.
        /// </summary>
        private void frmIde_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                case CmdIds.Close: this.Windows.CloseActiveChild(CloseReason.UserClosing); break;
                case CmdIds.SaveAll: this.Windows.SaveAllForms(IdeMsgOption.AllRecipients); break;
                case CmdIds.CloseAll: CloseAll(); break;
                case CmdIds.Connect:
                    // When already connected, Disconnect(false) must succeed first. The user can
                    // cancel it through the warning dialog or the save prompt, and any recipient
                    // can veto it through the Closing message. DoEvents lets the torn-down UI
                    // repaint before the dialog opens.
                    if (!this.Connected || Disconnect(false)) { Application.DoEvents(); ShowConnect(null, false); }
                    e.Handled = true; break;
                case CmdIds.Disconnect: Disconnect(false); e.Handled = true; break;
                case CmdIds.ServerRegistrations: this.Dialogs.ShowRegisterServers(null); e.Handled = true; break;
                case CmdIds.ConnectServer:
                    // Passes the command control's Parameter, which ShowConnect accepts as a
                    // ServerUri or a server name string, and opens the dialog in automatic mode.
                    if (!this.Connected || (this.Connected && Disconnect(false))) { Application.DoEvents(); ShowConnect(e.Control.Parameter, true); }
                    e.Handled = true; break;
                case CmdIds.Options: SettingsManager.ShowOptions(this); e.Handled = true; break;
                case CmdIds.Explorer: _Plugin.ShowExplorer(); e.Handled = true; break;
                case CmdIds.Dashboard: _Plugin.ShowDashboard(); e.Handled = true; break;
                case CmdIds.PageSetup: this.Dialogs.ShowPageSetup(); e.Handled = true; break;
                case CmdIds.Undo: case CmdIds.Redo: case CmdIds.Cut: case CmdIds.Copy: case CmdIds.Paste: case CmdIds.SelectAll:
                    // Edit commands are processed only when focus is in a tool window other than
                    // the folder tree. Otherwise they are left unhandled.
                    if (!FoldersFocused && Focused) { GdmGlobals.ProcessEditCmd(e.CmdId); e.Handled = true; }
                    break;
                case CmdIds.FoldersPane: case CmdIds.TaskManager: case CmdIds.ErrorList: case CmdIds.ViewDocument:
                // These commands pass their own id to ShowPane to bring up the matching pane.
                case CmdIds.NotificationEvents: case CmdIds.Calendar: case CmdIds.QuickFind: this.Panes.ShowPane(e.CmdId); e.Handled = true; break;
                case CmdIds.StatusBar: this.Menus.StatusBar.Visible = !this.Menus.StatusBar.Visible; e.Handled = true; break;
                case CmdIds.Exit: this.Close(); e.Handled = true; break;
                case CmdIds.TypesManager: this.Manager.ShowTypesManager(MetaType.All, this, true); e.Handled = true; break;
                case CmdIds.Auditing: this.Security.ShowAuditingManager(this, true); e.Handled = true; break;
                case CmdIds.Security: this.Security.ShowSecurityManager(this, true); e.Handled = true; break;
                case CmdIds.UserPolicies: this.Security.ShowUserPolicies(this, true); e.Handled = true; break;
                case CmdIds.Password: this.Security.ShowChangeUserPassword(null); e.Handled = true; break;
                // Opens the import/export wizard for settings.
                case 2026: SettingsManager.ShowImportExportWizard(this); e.Handled = true; break;
                case CmdIds.ResetSettings: SettingsManager.ShowResetStateInfo(this); e.Handled = true; break;
                case CmdIds.TileHorizontal: this.LayoutMdi(MdiLayout.TileHorizontal); e.Handled = true; break;
                case CmdIds.TileVertical: this.LayoutMdi(MdiLayout.TileVertical); e.Handled = true; break;
                case CmdIds.Cascade: this.LayoutMdi(MdiLayout.Cascade); e.Handled = true; break;
                case CmdIds.Arrange: this.LayoutMdi(MdiLayout.ArrangeIcons); e.Handled = true; break;
                case CmdIds.Windows: _IdeManager.ShowWindows(); e.Handled = true; break;
                case CmdIds.Help:
                    // Help needs a connection. The connect dialog is offered first, and if the
                    // user still is not connected the case breaks with Handled false and no help
                    // is shown.
                    if (!this.IdeApp.Connected)
                    {
                        ShowConnect(null, false);
                        if (!this.IdeApp.Connected) break;
                    }
                    HelpManager.ShowHelp(); e.Handled = true; break;
                case CmdIds.KeywordHelp:
                    // Looks up the typed keyword from the combo box. Empty or whitespace-only text
                    // does nothing, but the command still counts as handled.
                    CommandBarComboBox comboBox = e.Control.AsType<CommandBarComboBox>();
                    string helpText = Strings.Trim(comboBox.Text);
                    if (!string.IsNullOrEmpty(helpText))
                    {
                        HelpManager.ShowHelp(helpText);
                        // When the combo's ListIndex is 0, the looked-up text is added as a new
                        // list item.
                        if (comboBox.ListIndex == 0) comboBox.AddItem(helpText, Type.Missing);
                    }
                    e.Handled = true; break;
                case CmdIds.TechnicalSupport: HelpManager.ShowSupportLink(); e.Handled = true; break;
                case CmdIds.ProductLicensing: HelpManager.ShowLicensingLink(); e.Handled = true; break;
                case CmdIds.AppAbout: _IdeManager.ShowAppAbout(null); e.Handled = true; break;
                case CmdIds.CollapseChevron:
                    // Minimizes the ribbon and swaps this button's action to the expand action, so
                    // the same control toggles back on the next click.
                    this.Menus.ActiveRibbonBar.Minimized = true;
                    e.Control.Action = this.Menus.FindAction(CmdIds.ExpandChevron); break;
                case CmdIds.ExpandChevron:
                    // Restores the ribbon and swaps the button back to the collapse action.
                    this.Menus.ActiveRibbonBar.Minimized = false;
                    e.Control.Action = this.Menus.FindAction(CmdIds.CollapseChevron); break;
            }
        }
        /// <summary>
        /// Fallback for menu commands that no recipient handled; IdeMenus_Execute calls it only
        /// when e.Handled is still false. The import and export wizards open only through this
        /// path.
        /// </summary>
        private void frmIde_IdeCmdExecuteAfter(IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                case CmdIds.Export: this.Transforms.ShowExportWizard(this, true); e.Handled = true; break;
                case CmdIds.Import: this.Transforms.ShowImportWizard(this, true); e.Handled = true; break;
            }
        }
        private void frmIde_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // Sets the enabled or checked state for each known command id. Ids without a case are
            // left untouched for other handlers.
            switch (e.CmdId)
            {
                case CmdIds.New: e.Handled = true; break;

                // The four id-only commands are enabled only while connected.
                case 112001: case 112006:
                case 112009: case 112010:
                    e.Enabled = this.Connected; e.Handled = true; break;

                // Close needs at least one MDI child.
                case CmdIds.Close: e.Enabled = this.MdiChildren.Length > 0; e.Handled = true; break;
                case CmdIds.Connect: case CmdIds.Disconnect:
                    // From the task panel, the item itself is disabled while connecting; from
                    // menus, the connect menu command is. Handled is not set in either case.
                    if (e.Origin == IdeCmdOrigin.TaskPanel) ((XtremeTaskPanel.ITaskPanelGroupItem)e.Item).Enabled = !_Connecting;
                    else _IdeComImpl.Menus.CmdConnect.Enabled = !_Connecting; break;
                case CmdIds.CloseAll: case CmdIds.SaveAll: e.Enabled = true; e.Handled = true; break;
                // Disabled when the group policy turns off server registrations.
                case CmdIds.ServerRegistrations: e.Enabled = !GroupPolicies.DisableServerRegistrations; e.Handled = true; break;
                case CmdIds.Explorer: case CmdIds.Dashboard: e.Enabled = this.Connected; e.Handled = true; break;
                // Enabled only when all three conditions hold: a server connection, a policy that
                // does not disable the tool, and a feature flag that turns it on. The same pattern
                // applies to auditing, security, import and export below.
                case CmdIds.TypesManager: e.Enabled = this.Connected && !GroupPolicies.DisableTypesManager && this.FeatureControl.TypesManager; e.Handled = true; break;
                case CmdIds.Password: e.Enabled = this.Connected; e.Handled = true; break;
                case CmdIds.Auditing: e.Enabled = this.Connected && !GroupPolicies.DisableAuditManager && this.FeatureControl.Auditing; e.Handled = true; break;
                case CmdIds.Security: e.Enabled = this.Connected && !GroupPolicies.DisableServerAdministration && this.FeatureControl.ServerAdministration; e.Handled = true; break;
                case CmdIds.UserPolicies: e.Enabled = this.Connected; e.Handled = true; break;
                case CmdIds.Import: e.Enabled = this.Connected && !GroupPolicies.DisableImportWizard && this.FeatureControl.Importing; e.Handled = true; break;
                case CmdIds.Export: e.Enabled = this.Connected && !GroupPolicies.DisableExportWizard && this.FeatureControl.Exporting; e.Handled = true; break;
                case CmdIds.StatusBar: e.Checked = this.Menus.StatusBar.Visible; e.Handled = true; break;
                // Tiling and arranging need at least two children. With a single child these stay
                // disabled.
                case CmdIds.TileHorizontal: case CmdIds.TileVertical: case CmdIds.Arrange: case CmdIds.Cascade: e.Enabled = this.MdiChildren.Length > 1; e.Handled = true; break;
                case CmdIds.PageSetup: e.Enabled = true; e.Handled = true; break;
                // Preview and Print are always disabled here.
                case CmdIds.Preview: case CmdIds.Print: e.Enabled = false; e.Handled = true; break;
                case CmdIds.Undo: case CmdIds.Redo: case CmdIds.Cut: case CmdIds.Copy: case CmdIds.Paste: case CmdIds.SelectAll:
                    // Uses the same focus rule as the execute handler. Outside a non-folder tool
                    // window the state is left for other handlers.
                    if (!FoldersFocused && Focused) { e.Enabled = true; e.Handled = true; } break;
            }
        }
        private void frmIde_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            // Selecting the server node switches the task panel to the connected group, with
            // Disconnect and the server details.
            if (e.NodeInfo.RefType == KeyRefType.Server) ShowTaskCmds("915");
        }
        private void frmIde_IdePanePopupMenu(object sender, IdePaneEventArgs e)
        {
            // Only the pane with id 830, which IdePaneAttach fills with the folders form, gets
            // this context menu.
            if (e.Pane.Id == 830)
            {
                CommandBar cms = this.Menus.ContextMenu;
                // The shared context menu is cleared first, so entries from a previous popup do
                // not carry over.
                cms.Clear();

                // When connected, the menu lists shortcuts to the main folder nodes. When
                // disconnected, it holds only the single command 902.
                if (this.Connected)
                {
                    cms.AddEx(XTPControlType.xtpControlButton, 900, "Active Server");
                    cms.AddEx(XTPControlType.xtpControlButton, 112002, "Curves");
                    cms.AddEx(XTPControlType.xtpControlButton, 112025, "Curve Hierarchy");
                    cms.AddEx(XTPControlType.xtpControlButton, 712, "Groups");
                    cms.AddEx(XTPControlType.xtpControlButton, 714, "Products");
                    cms.AddEx(XTPControlType.xtpControlButton, 112007, "Shapes");
                    cms.AddEx(XTPControlType.xtpControlButton, 1264, "Rules");
                    cms.AddEx(XTPControlType.xtpControlButton, 1177, "Scripts");
                }
                else
                    cms.AddEx(XTPControlType.xtpControlButton, 902);

                // With TPM_RETURNCMD, ShowPopup returns the chosen id. A dismissed menu or an id
                // without a case falls through with no action.
                switch (cms.ShowPopup(TPM_RETURNCMD, Type.Missing, Type.Missing))
                {
                    // Each returned id selects the matching root folder node. The false argument
                    // is passed through to SelectNode unchanged.
                    case 900: this.Folders.SelectNode(this.Folders.ServerNode, false); break;
                    case 112002: this.Folders.SelectNode(this.Folders[KeyRefType.CurveCategory], false); break;
                    case 112025: this.Folders.SelectNode(this.Folders[KeyRefType.CurveHierarchy], false); break;
                    case 712: this.Folders.SelectNode(this.Folders[KeyRefType.Group], false); break;
                    case 714: this.Folders.SelectNode(this.Folders[KeyRefType.Product], false); break;
                    case 112007: this.Folders.SelectNode(this.Folders[KeyRefType.ShapeCategory], false); break;
                    case 1264: this.Folders.SelectNode(this.Folders[KeyRefType.RuleCategory], false); break;
                    case 1177: this.Folders.SelectNode(this.Folders[KeyRefType.ScriptCategory], false); break;
                    case 902: ShowConnect(null, false); break;
                }

                // Marked handled for pane 830 whatever was chosen, including a dismissed menu.
                e.Handled = true;
            }
        }
        private void frmIde_IdePaneAttach(object sender, IdePaneEventArgs e)
        {
            // Gives each docking pane the window handle of the tool form it hosts, as a 32-bit
            // value. Pane ids without a case are left unhandled.
            switch (e.Pane.Id)
            {
                case 830: e.Pane.Handle = _IdeFolders.Handle.ToInt32(); e.Handled = true; break;
                case 831: e.Pane.Handle = _IdeTaskManager.Handle.ToInt32(); e.Handled = true; break;
                case 836: e.Pane.Handle = _IdeErrorList.Handle.ToInt32(); e.Handled = true; break;
                case 839: e.Pane.Handle = _IdeDocViewer.Handle.ToInt32(); e.Handled = true; break;
                case 1405: e.Pane.Handle = _IdeCalendars.Handle.ToInt32(); e.Handled = true; break;
                case 1532: e.Pane.Handle = _IdeFindReplace.Handle.ToInt32(); e.Handled = true; break;
                case 1141:
                    // The events form exists only in the extended version. Without it, pane 1141
                    // is left unhandled.
                    if (_IdeEvents != null) { e.Pane.Handle = _IdeEvents.Handle.ToInt32(); e.Handled = true; }
                    break;
            }
        }
        private void frmIde_IdePaneAction(object sender, IdePaneActionEventArgs e)
        {
            // Reacts only to pane activation.
            if (e.Action != DockingPaneAction.PaneActionActivated) return;

            if (e.Pane.Id == 1532)
                _IdeFindReplace?.SelectNextControl(this.ActiveControl, true, true, true, true);
        }
        private void frmIde_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            // Layout is suspended while the theme is reapplied to menus, panes and the task panel.
            this.SuspendLayout();

            switch (e.Key)
            {
                // A theme change is pushed to all three themed components.
                case "Settings.VisualThemes":
                    _IdeComImpl.Menus.UpdateTheme();
                    _IdeComImpl.Panes.UpdateTheme();
                    _IdeComImpl.TaskPanel.UpdateTheme();
                    break;
                case "Settings.ImportExport":
                    // An import/export settings change reloads the format handlers.
                    ObteTo.Gdm.Transforms.ImportExportFormatHandler.UpdateHandlers();
                    break;
            }

            (_Plugin as IMsgProcessor)?.ProcessMessage(sender, new IdeMsgEventArgs(IdeMsg.SettingsChanged, e));

            this.ResumeLayout();
        }
        private void frmIde_IdeMenuPopup(object sender, IdeMenuPopupEventArgs e)
        {
            // Only menu controls 902 and 915 are handled; other popups are left alone.
            if (e.Control == null || (e.Control.Id != 902 && e.Control.Id != 915)) return;

            // Refreshes the recent-servers list just before the menu opens, so it reflects the
            // latest registrations.
            MyApp.IdeCom.Menus.SyncRecentServers();
            e.Handled = true;
        }
        private void frmIde_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            // Pane 836 does nothing on double click because the single click already toggles its
            // pane. Pane 2158 flips overwrite mode through the same path as the Insert key. Any
            // other pane is forwarded to the active IdeForm if there is one.
            switch (e.CmdId)
            {
                case 836: break;
                case 2158: frmIde_KeyUp(this, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Insert)); break;
                default:
                    if (ActiveMdiChild is IdeForm)
                        SendIdeMessage(this, (IdeForm)ActiveMdiChild, new IdeMsgEventArgs(IdeMsg.StatusPaneDoubleClick, e));
                    break;
            }

            // Always marked handled, even when there is no active IdeForm to receive it.
            e.Handled = true;
        }
        private void frmIde_IdeStatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            // Pane 836 toggles docking pane 836, which holds the error list. Any other status pane
            // click goes to the active IdeForm.
            if (e.CmdId == 836)
                _IdeComImpl.Panes.TogglePane(836);
            else if (this.ActiveMdiChild is IdeForm)
                SendIdeMessage(this, (IdeForm)this.ActiveMdiChild, new IdeMsgEventArgs(IdeMsg.StatusPaneClick, e));

            e.Handled = true;
        }
        private void frmIde_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            // Subscription lists are handed to the app implementation, and relay requests to
            // RelayNotification. The as casts yield null when the payload has a different type.
            switch (e.Msg)
            {
                case IdeMsg.Subscribed: _IdeAppImpl.Subscribe(e.WParam as List<ReadOnlySubscription>); break;
                case IdeMsg.Unsubscribed: _IdeAppImpl.Unsubscribe(e.WParam as List<ReadOnlySubscription>); break;
                case IdeMsg.RelayNotification: RelayNotification(e.WParam as NotificationEventArgs); break;
            }
        }
        #endregion Form Events

        #region Ide Events
        private void API_OnSyncPolicies(object sender, EventArgs e)
        {
            // Tells all recipients that policies were synchronized, so each can recompute what it
            // allows.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PoliciesChanged, IdeMsgOption.AllRecipients, e));
        }
        private void Transforms_OnImport(object sender, ExecutionEventArgs e)
        {
            // The same message object goes to the plugin's dispatcher first and then to the IDE
            // recipients.
            IdeMsgEventArgs ie = new IdeMsgEventArgs(IdeMsg.Imported, IdeMsgOption.AllRecipients, e);
            (_Plugin as IMsgDispatcher)?.SendMessage(this, ie);
            SendIdeMessage(this, ie);
        }
        /// <summary>
        /// The handlers from here down each wrap a component event in an IdeMsgEventArgs of the
        /// matching kind and send it through SendIdeMessage. A few of them first check the shutdown
        /// and disconnect flags.
        /// </summary>
        private void IdePanes_Attach(object sender, IdePaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PaneAttach, e));
        }
        private void IdePanes_PopupMenu(object sender, IdePaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PanePopupMenu, e));
        }
        private void IdePanes_Action(object sender, IdePaneActionEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PaneAction, e));
        }
        private void Settings_OnChange(object sender, SettingEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.SettingsChanged, IdeMsgOption.AllRecipients, e));
        }
        private void IdeFolders_DragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderDragDrop, e));
        }
        private void IdeFolders_DragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderDragOver, e));
        }
        private void IdeFolders_ItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderItemDrag, e));
        }
        private void IdeFolders_RightClick(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderRightClick, e));
        }
        private void IdeFolders_DoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderDoubleClick, e));
        }
        private void IdeFolders_Click(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderClick, e));
        }
        private void IdeFolders_ToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderToolTip, e));
        }
        private void IdeFolders_AfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            // Selection changes during shutdown or disconnect come from nodes being cleared, not
            // from the user, so they are not relayed.
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) return;
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderAfterSelect, e));
        }
        private void IdeFolders_BeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) return;
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderBeforeSelect, e));
        }
        private void IdeFolders_BeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderBeforeExpand, e));
        }
        private void IdeFolders_Focused(object sender, HandleableEventArgs e)
        {
            // The folder focus flag is set before the shutdown check, so it stays accurate even
            // while tearing down.
            _IdeComImpl.Folders.HasFocus = true;

            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) return;

            // Removes focus from the active child, so only the folder tree appears focused.
            if (this.ActiveMdiChild != null)
                GdmGlobals.KillFocus(this.ActiveMdiChild);

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderFocused, e));
        }
        private void IdeTskMngr_Execute(object sender, IdeTaskCmdEventArgs e)
        {
            // Sends with the item state and the current flags. If no recipient handled the command
            // and no MDI child is active, the plugin gets it when it declares that action. With a
            // child active, the plugin never receives the unhandled command.
            this.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.TaskExecute, e), e.State, this.GetCmdActionStateFlags());

            if (!e.Handled && !e.State.HasFlag(IdeCmdActionState.Active) && _Plugin != null && ((IMsgHandler)_Plugin).HasAction(e.CmdId))
                ((IMsgProcessor)_Plugin).ProcessMessage(sender, new IdeMsgEventArgs(IdeMsg.TaskExecute, e));
        }
        private void IdeTskMngr_Update(object sender, IdeTaskCmdEventArgs e)
        {
            // Works like the execute handler, but uses the flags carried by the event instead of
            // recomputing them.
            this.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.TaskUpdate, e), e.State, e.Flags);

            if (!e.Handled && !e.State.HasFlag(IdeCmdActionState.Active) && _Plugin != null && ((IMsgHandler)_Plugin).HasAction(e.CmdId))
                ((IMsgProcessor)_Plugin).ProcessMessage(sender, new IdeMsgEventArgs(IdeMsg.TaskUpdate, e));
        }
        private void IdeMenus_Execute(object sender, IdeMenuCmdEventArgs e)
        {
            this.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuExecute, e), e.State, this.GetCmdActionStateFlags());

            // Commands no recipient handled fall through to frmIde_IdeCmdExecuteAfter.
            if (!e.Handled) frmIde_IdeCmdExecuteAfter(new IdeCmdExecuteEventArgs(e));
        }
        private void IdeMenus_Notify(object sender, IdeMenuNotifyEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuNotify, e));
        }
        private void IdeMenus_Popup(object sender, IdeMenuPopupEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuPopup, e));
        }
        private void IdeMenus_StatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.StatusPaneClick, e));
        }
        private void IdeMenus_StatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.StatusPaneDoubleClick, e));
        }

        private void IdeMenus_Tab(object sender, IdeMenuTabEventArgs e)
        {
            // Tab changes are ignored during shutdown and disconnect, when CloseAll and Disconnect
            // set the flag while windows close.
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) return;
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuTab, e));
        }
        private void IdeMenus_Update(object sender, IdeMenuActionEventArgs e)
        {
            this.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuUpdate, e), e.State, e.Flags);
        }
        private void IdeMdiClient_Enter(object sender, System.EventArgs e)
        {
            // Entering the MDI client takes the focus flag away from the folders. The Leave
            // handler gives it back.
            _IdeComImpl.Folders.HasFocus = false;

            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting || !(this.ActiveMdiChild is IdeForm)) return;

            IdeForm frm = (IdeForm)this.ActiveMdiChild;
            // Only the active IdeForm is told it gained focus; other form types receive nothing.
            SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.Focused, new HandleableEventArgs()));
        }
        private void IdeMdiClient_Leave(object sender, System.EventArgs e)
        {
            _IdeComImpl.Folders.HasFocus = true;
        }
        private void IdeQuickFindReplace_StatusChanged(object sender, ObteTo.Gdm.StatusEventArgs e)
        {
            // Mirrors quick find/replace status on the main status bar.
            this.SetStatusText(e.Text);
        }
        #endregion Ide Events

        #region Ide Event Relaying
        /// <summary>
        /// Subscribes to the recovery, MDI client, menu, pane, task panel, folder, quick find, API
        /// and settings events, then starts the timer and installs the message filter.
        /// UninitializeIdeRelaying must remove each subscription added here. Any subscription left
        /// in place keeps this form referenced by the component that raises the event.
        /// </summary>
        private void InitializeIdeRelaying()
        {
            Logger.Add("Initializing Ide Relaying...");

            // sync routine
            RecoveryManager.OnSave += new System.EventHandler(this.RecoveryManager_OnSave);

            // mdi client
            _IdeComImpl.MdiClient.Enter += new System.EventHandler(IdeMdiClient_Enter);
            _IdeComImpl.MdiClient.Leave += new System.EventHandler(IdeMdiClient_Leave);

            // menus
            _IdeComImpl.Menus.IdeMenuExecute += new IdeMenuCmdEventHandler(IdeMenus_Execute);
            _IdeComImpl.Menus.IdeMenuUpdate += new IdeMenuActionEventHandler(IdeMenus_Update);
            _IdeComImpl.Menus.IdeMenuNotify += new IdeMenuNotifyEventHandler(IdeMenus_Notify);
            _IdeComImpl.Menus.IdeMenuPopup += new IdeMenuPopupEventHandler(IdeMenus_Popup);
            _IdeComImpl.Menus.IdeTab += new IdeMenuTabEventHandler(IdeMenus_Tab);
            _IdeComImpl.Menus.IdeStatusPaneClick += new IdeStatusPaneEventHandler(IdeMenus_StatusPaneClick);
            _IdeComImpl.Menus.IdeStatusPaneDoubleClick += new IdeStatusPaneEventHandler(IdeMenus_StatusPaneDoubleClick);

            // panes
            _IdeComImpl.Panes.IdePaneAttach += new IdePaneEventHandler(IdePanes_Attach);
            _IdeComImpl.Panes.IdePanePopupMenu += new IdePaneEventHandler(IdePanes_PopupMenu);
            _IdeComImpl.Panes.IdePaneAction += new IdePaneActionEventHandler(IdePanes_Action);

            // task panel
            _IdeComImpl.TaskPanel.IdeTaskExecute += new IdeTaskCmdEventHandler(IdeTskMngr_Execute);
            _IdeComImpl.TaskPanel.IdeTaskUpdate += new IdeTaskCmdEventHandler(IdeTskMngr_Update);

            // server folders
            _IdeComImpl.Folders.IdeFolderFocused += new IdeEventHandler(IdeFolders_Focused);
            _IdeComImpl.Folders.IdeFolderBeforeSelect += new IdeFolderBeforeSelectEventHandler(IdeFolders_BeforeSelect);
            _IdeComImpl.Folders.IdeFolderAfterSelect += new IdeFolderAfterSelectEventHandler(IdeFolders_AfterSelect);
            _IdeComImpl.Folders.IdeFolderClick += new IdeFolderNodeClickEventHandler(IdeFolders_Click);
            _IdeComImpl.Folders.IdeFolderDoubleClick += new IdeFolderNodeClickEventHandler(IdeFolders_DoubleClick);
            _IdeComImpl.Folders.IdeFolderBeforeExpand += new IdeFolderBeforeExpandEventHandler(IdeFolders_BeforeExpand);
            _IdeComImpl.Folders.IdeFolderRightClick += new IdeFolderRightClickEventHandler(IdeFolders_RightClick);
            _IdeComImpl.Folders.IdeFolderItemDrag += new IdeFolderDragNodeEventHandler(IdeFolders_ItemDrag);
            _IdeComImpl.Folders.IdeFolderDragOver += new IdeFolderDragNodeEventHandler(IdeFolders_DragOver);
            _IdeComImpl.Folders.IdeFolderDragDrop += new IdeFolderDragNodeEventHandler(IdeFolders_DragDrop);
            _IdeComImpl.Folders.IdeFolderToolTip += new IdeFolderNodeToolTipEventHandler(IdeFolders_ToolTip);

            // quick find
            _IdeComImpl.QuickFindReplace.StatusChanged += new ObteTo.Gdm.OnStatusEventHandler(IdeQuickFindReplace_StatusChanged);

            // api events
            _IdeAppImpl.API.OnSyncPolicies += new System.EventHandler(this.API_OnSyncPolicies);
            _IdeAppImpl.Transforms.OnImport += new ExecutionEventHandler(Transforms_OnImport);

            // settings
            SettingsManager.OnChange += new OnSettingPageEventHandler(Settings_OnChange);

            // init and start update timer
            _IdeTimer = new ThreadSafeObjectProvider<System.Windows.Forms.Timer>().GetInstance();
            _IdeTimer.Tick += new System.EventHandler(IdeTimer_Tick);
            // 300 ms gives about three refreshes of command states per second while the window is
            // active.
            _IdeTimer.Interval = 300; _IdeTimer.Start();

            // click on any ide control
            System.Windows.Forms.Application.AddMessageFilter(this);
        }
        /// <summary>
        /// Undoes InitializeIdeRelaying. The message filter goes first and the timer next, so
        /// neither fires into half-removed components. Each component is unhooked and then
        /// uninitialized. Both implementation fields end up null, so this must run after
        /// Disconnect, which still uses them.
        /// </summary>
        private void UninitializeIdeRelaying()
        {
            Logger.Add("Uninitializing Ide Relaying...");

            System.Windows.Forms.Application.RemoveMessageFilter(this);

            // stop and uninitialize update timer
            if (_IdeTimer != null)
            {
                // Removing with a new delegate works because delegate equality compares the target
                // object and the method.
                _IdeTimer.Tick -= new System.EventHandler(IdeTimer_Tick);
                _IdeTimer.Stop(); _IdeTimer = null;
            }

            // settings
            SettingsManager.OnChange -= new OnSettingPageEventHandler(Settings_OnChange);

            // ide events
            if (_IdeAppImpl != null)
            {
                _IdeAppImpl.Transforms.OnImport -= new ExecutionEventHandler(Transforms_OnImport);
                _IdeAppImpl.API.OnSyncPolicies -= new System.EventHandler(this.API_OnSyncPolicies);
                // Dropping the reference means later code that reaches _IdeAppImpl sees null.
                _IdeAppImpl = null;
            }

            // ide component events
            if (_IdeComImpl != null)
            {
                // quick find
                _IdeComImpl.QuickFindReplace.StatusChanged -= new ObteTo.Gdm.OnStatusEventHandler(IdeQuickFindReplace_StatusChanged);

                // component relaying
                if (_IdeComImpl.Folders != null)
                {
                    _IdeComImpl.Folders.IdeFolderFocused -= new IdeEventHandler(IdeFolders_Focused);
                    _IdeComImpl.Folders.IdeFolderBeforeSelect -= new IdeFolderBeforeSelectEventHandler(IdeFolders_BeforeSelect);
                    _IdeComImpl.Folders.IdeFolderAfterSelect -= new IdeFolderAfterSelectEventHandler(IdeFolders_AfterSelect);
                    _IdeComImpl.Folders.IdeFolderClick -= new IdeFolderNodeClickEventHandler(IdeFolders_Click);
                    _IdeComImpl.Folders.IdeFolderDoubleClick -= new IdeFolderNodeClickEventHandler(IdeFolders_DoubleClick);
                    _IdeComImpl.Folders.IdeFolderBeforeExpand -= new IdeFolderBeforeExpandEventHandler(IdeFolders_BeforeExpand);
                    _IdeComImpl.Folders.IdeFolderRightClick -= new IdeFolderRightClickEventHandler(IdeFolders_RightClick);
                    _IdeComImpl.Folders.IdeFolderItemDrag -= new IdeFolderDragNodeEventHandler(IdeFolders_ItemDrag);
                    _IdeComImpl.Folders.IdeFolderDragOver -= new IdeFolderDragNodeEventHandler(IdeFolders_DragOver);
                    _IdeComImpl.Folders.IdeFolderDragDrop -= new IdeFolderDragNodeEventHandler(IdeFolders_DragDrop);
                    _IdeComImpl.Folders.IdeFolderToolTip -= new IdeFolderNodeToolTipEventHandler(IdeFolders_ToolTip);

                    // Uninitialized only after its handlers are removed, so teardown events from
                    // the tree do not reach this form.
                    _IdeComImpl.Folders.Uninitialize();
                }

                if (_IdeComImpl.TaskPanel != null)
                {
                    _IdeComImpl.TaskPanel.IdeTaskExecute -= new IdeTaskCmdEventHandler(IdeTskMngr_Execute);
                    _IdeComImpl.TaskPanel.IdeTaskUpdate -= new IdeTaskCmdEventHandler(IdeTskMngr_Update);

                    _IdeComImpl.TaskPanel.Uninitialize();
                }

                if (_IdeComImpl.Panes != null)
                {
                    _IdeComImpl.Panes.IdePaneAction -= new IdePaneActionEventHandler(IdePanes_Action);
                    _IdeComImpl.Panes.IdePaneAttach -= new IdePaneEventHandler(IdePanes_Attach);
                    _IdeComImpl.Panes.IdePanePopupMenu -= new IdePaneEventHandler(IdePanes_PopupMenu);

                    // Layout state is saved before uninitializing, while the panes still exist.
                    _IdeComImpl.Panes.SaveState(); _IdeComImpl.Panes.Uninitialize();
                }

                if (_IdeComImpl.Menus != null)
                {
                    _IdeComImpl.Menus.IdeStatusPaneDoubleClick -= new IdeStatusPaneEventHandler(IdeMenus_StatusPaneDoubleClick);
                    _IdeComImpl.Menus.IdeStatusPaneClick -= new IdeStatusPaneEventHandler(IdeMenus_StatusPaneClick);
                    _IdeComImpl.Menus.IdeTab -= new IdeMenuTabEventHandler(IdeMenus_Tab);
                    _IdeComImpl.Menus.IdeMenuPopup -= new IdeMenuPopupEventHandler(IdeMenus_Popup);
                    _IdeComImpl.Menus.IdeMenuNotify -= new IdeMenuNotifyEventHandler(IdeMenus_Notify);
                    _IdeComImpl.Menus.IdeMenuUpdate -= new IdeMenuActionEventHandler(IdeMenus_Update);
                    _IdeComImpl.Menus.IdeMenuExecute -= new IdeMenuCmdEventHandler(IdeMenus_Execute);

                    // Menu state is saved the same way, before the menus are uninitialized.
                    _IdeComImpl.Menus.SaveState(); _IdeComImpl.Menus.Uninitialize();
                }

                // mdi client
                if (_IdeComImpl.MdiClient != null)
                {
                    _IdeComImpl.MdiClient.Leave -= new System.EventHandler(IdeMdiClient_Leave);
                    _IdeComImpl.MdiClient.Enter -= new System.EventHandler(IdeMdiClient_Enter);
                }

                _IdeComImpl = null;
            }

            // The recovery save hook is removed last, after all components are released.
            RecoveryManager.OnSave -= new System.EventHandler(this.RecoveryManager_OnSave);
        }
        #endregion Ide Event Relaying

        #region Ide Components
        /// <summary>
        /// Takes the shared objects from MyApp and builds each tool form, wrapping its inner
        /// control in an implementation object. Menus are created before Folders because the folder
        /// tree uses the menus' context menu. Panes get the MDI client and the same command bar.
        /// Cross-linking and the Initialize message come last, once every part exists.
        /// </summary>
        private void InitIdeComponents()
        {
            Logger.Add("Initializing Ide Components...");

            _IdeComImpl = MyApp.IdeCom;
            _IdeAppImpl = MyApp.IdeApp;
            _IdeManager = MyApp.IdeManager;

            // initialize ide windows
            _IdeComImpl.MdiOwner = this;

            // intialize fundamental components
            _IdeFindReplace = new frmFindReplace();
            // Find/replace is created first, and its inner control becomes the quick find
            // component.
            _IdeComImpl.QuickFindReplace = _IdeFindReplace.QuickFindReplace1;
            
            _IdeComImpl.Menus = new IdeMenusImpl(this.CmdBar1); _IdeComImpl.Menus.Initialize();
            _IdeComImpl.Panes = new IdePanesImpl(this.DkPane1);
            _IdeComImpl.Panes.Initialize(_IdeComImpl.MdiClient, this.CmdBar1);

            _IdeTaskManager = new frmTaskManager();
            _IdeComImpl.TaskPanel = new IdeTaskPanelImpl(_IdeTaskManager.TskMngr1); _IdeComImpl.TaskPanel.Initialize();

            _IdeFolders = new frmFolders();
            _IdeComImpl.Folders = new IdeFoldersImpl(_IdeFolders.TreeView1, _IdeFolders.TreeNavBar1, _IdeComImpl.Menus.ContextMenu); _IdeComImpl.Folders.Initialize();

            _IdeErrorList = new frmErrorList();
            _IdeComImpl.ErrorList = new IdeErrorListImpl(_IdeErrorList.ErrorListView1);
            _IdeComImpl.ErrorList.Initialize();

            // The calendar form is initialized itself before being wrapped, unlike the error list
            // and viewer, whose wrappers are initialized.
            _IdeCalendars = new frmCalendarView(); 
            _IdeCalendars.Initialize();
            _IdeComImpl.CalViewer = new IdeCalViewImpl(_IdeCalendars);

            _IdeDocViewer = new frmDocViewer();
            _IdeComImpl.DocViewer = new IdeDocViewImpl(_IdeDocViewer.RtfViewer);
            _IdeComImpl.DocViewer.Initialize();

            // initialize only for extended version
            if (CommandLineArgs.Current.IsExtendedVersion)
            {
                _IdeEvents = new frmEvents();
                _IdeEvents.Initialize();
            }

            // shared client settings and features control
            _IdeAppImpl.InitializeShared(_IdeComImpl);
            _IdeComImpl.InitializeShared(_IdeAppImpl);

            // send loaded message
            SendIdeMessage(this, this, new IdeMsgEventArgs(IdeMsg.Initialize, _IdeComImpl, _IdeAppImpl));
        }
        #endregion Ide Components

        #region Sync Updates
        private void RecoveryManager_OnSave(object sender, System.EventArgs e)
        {
        }
        internal void RelayNotification(NotificationEventArgs notification)
        {
            // Events are logged to the events window only in the extended version.
            RelayNotification(notification, CommandLineArgs.Current.IsExtendedVersion);
        }
        /// <summary>
        /// Delivers a notification to this form, then to the plugin, then to each open IdeForm that
        /// reports itself subscribed. Each recipient decides through IsSubscribed. Nothing is
        /// delivered during shutdown or disconnect.
        /// </summary>
        internal void RelayNotification(NotificationEventArgs notification, bool logEvents)
        {
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting) return;

            // With logEvents true, the notification is added to the events window when that window
            // exists.
            if (logEvents) _IdeEvents?.AddEvent(notification);

            if (((ISubscriber)this).IsSubscribed(notification))
                ((IMsgProcessor)this).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.Notification, notification));

            if (_Plugin != null && ((ISubscriber)_Plugin).IsSubscribed(notification))
                ((IMsgProcessor)_Plugin).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.Notification, notification));

            // Forms that do not implement ISubscriber are skipped by the filter.
            foreach (IdeForm frm in MyApp.IdeWindows.GetForms<IdeForm>(IdeMsgOption.AllRecipients)
                .Where(f => f is ISubscriber && ((ISubscriber)f).IsSubscribed(notification)))
                ((IMsgProcessor)frm).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.Notification, notification));
        }
        internal void AddEvent(ReadOnlyNotification notification)
        {
            // Same extended-version rule as RelayNotification, without delivering to any
            // recipient.
            if (CommandLineArgs.Current.IsExtendedVersion)
                _IdeEvents?.AddEvent(notification);
        }
        internal void RelayMessage(IdeMsgEventArgs e)
        {
            // Sends to the IDE recipients first, then to the plugin when it implements
            // IMsgProcessor.
            SendIdeMessage(this, e);
            (_Plugin as IMsgProcessor)?.ProcessMessage(this, e);
        }
        #endregion Sync Updates

        #region Ide Shutdown
        private void Shutdown()
        {
            // The shutdown flag is set first, so guarded handlers, the timer and RelayNotification
            // stop reacting before teardown starts.
            Logger.Add("Shutting down...");
            MyApp.IsShuttingDown = true;

            // A silent disconnect skips the prompts, hides the window and does not reset the UI
            // controls.
            Disconnect(true);
            UninitializeIdeRelaying();

            // Each tool window is closed, disposed and set to null in turn, with a null check so a
            // missing one is skipped.
            if (_IdeEvents != null)
            {
                _IdeEvents.Close(); _IdeEvents.Dispose();
                _IdeEvents = null;
            }

            if (_IdeDocViewer != null)
            {
                _IdeDocViewer.Close(); _IdeDocViewer.Dispose();
                _IdeDocViewer = null;
            }

            if (_IdeCalendars != null)
            {
                _IdeCalendars.Close(); _IdeCalendars.Dispose(); _IdeCalendars = null;
            }

            if (_IdeErrorList != null)
            {
                _IdeErrorList.Close(); _IdeErrorList.Dispose();
                _IdeErrorList = null;
            }

            if (_IdeFindReplace != null)
            {
                _IdeFindReplace.Close(); _IdeFindReplace.Dispose();
                _IdeFindReplace = null;
            }

            if (_IdeTaskManager != null)
            {
                _IdeTaskManager.Close(); _IdeTaskManager.Dispose();
                _IdeTaskManager = null;
            }

            if (_IdeFolders != null)
            {
                _IdeFolders.Close(); _IdeFolders.Dispose();
                _IdeFolders = null;
            }

            _IdeAppImpl?.Dispose();
            _IdeAppImpl = null;
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Intercepts close requests before the base class handles them.
            if (m.Msg == WM_CLOSE)
            {
                // If the user cancels the save prompt, returning without calling the base drops
                // the message, so the window stays open.
                if (this.SaveChangedForms(TriState.Default)) return;

                // Listeners hear about the close before Shutdown tears the components down.
                IdeAppEvents.RaiseOnClosing();
                Shutdown();
            }

            // Other messages, and a close that was not cancelled, go on to normal processing.
            base.WndProc(ref m);
        }
        #endregion

        #region Active Server
        private void ShowTaskCmds(string key)
        {
            // Key 902 builds the disconnected group and returns without details. Key 915 builds
            // the connected group and falls through to the server and user details. Any other key
            // does nothing. Commands are rebuilt only when NewKey returns true.
            switch (key)
            {
                case "902":
                    if (this.TaskPanel.NewKey("902"))
                    {
                        this.TaskPanel.Clear();
                        this.TaskPanel.AddGroup(1, "Server");
                        this.TaskPanel.AddCommand(1, 902, "Connect", 902, IdeCmdActionState.Supported | IdeCmdActionState.Visible);
                        this.TaskPanel.AddCommand(1, 914, "Server Registrations", 914, IdeCmdActionState.Supported | IdeCmdActionState.Visible);
                    }
                    return;

                case "915":
                    if (this.TaskPanel.NewKey("915"))
                    {
                        this.TaskPanel.Clear();
                        this.TaskPanel.AddGroup(1, "Server");
                        this.TaskPanel.AddCommand(1, 915, "Disconnect", 915, IdeCmdActionState.Supported | IdeCmdActionState.Visible);

                        // Change Password is offered only outside market view and only for one
                        // authentication method.
                        if (!ServerGlobals.IsMarketView && this.ServerUri.AuthenticationMethod == AuthenticationMethod.Veldelia)
                            this.TaskPanel.AddCommand(1, 1629, "Change Password", 1629, IdeCmdActionState.Supported | IdeCmdActionState.Visible);

                        this.TaskPanel.AddCommand(1, 914, "Server Registrations", 914, IdeCmdActionState.Supported | IdeCmdActionState.Visible);
                    }
                    break;

                default:
                    return;
            }

            // The details come from the current server and policy control. The Url line is left
            // out when the policy hides server URLs.
            this.TaskPanel.ClearDetails();
            this.TaskPanel.AddDetail(this.ServerUri.Name);

            this.TaskPanel.AddDetail("Version", this.IdeApp.Version);

            if (!GroupPolicies.HideServerUrls)
                this.TaskPanel.AddDetail("Url", this.ServerUri.GetServerUrl());

            this.TaskPanel.AddDetail("User Details");
            this.TaskPanel.AddDetail("Login", this.PolicyControl.LoginId);
            this.TaskPanel.AddDetail("Name", this.PolicyControl.FullName);
            this.TaskPanel.AddDetail("Company", this.PolicyControl.Company);
            this.TaskPanel.AddDetail("Department", this.PolicyControl.Department);
            this.TaskPanel.AddDetail("Email", this.PolicyControl.Email);
        }
        /// <summary>
        /// Accepts a ServerUri, a server name string or null. The type switch picks the matching
        /// ShowSelectServer overload, and an empty string is treated like null. Login happens
        /// inside the dialog through the OnConnection handler, which is subscribed only while the
        /// dialog is open.
        /// </summary>
        private void ShowConnect(object server = null, bool automatic = false)
        {
            _Connecting = true;
            // Clears the disconnecting flag, so guarded handlers react again during the new
            // connection.
            MyApp.IsDisconnecting = false;

            this.Dialogs.Banner = ResModule.LoadResImage("GcbCBanner", ImageSize.Size16);
            this.Dialogs.OnConnection += Dialogs_OnConnection;

            DialogResult conRes;
            switch (server)
            {
                case ServerUri uri: conRes = this.Dialogs.ShowSelectServer(uri, this); break;
                case string urlName:
                    if (!string.IsNullOrEmpty(urlName)) conRes = this.Dialogs.ShowSelectServer(urlName, this);
                    else conRes = this.Dialogs.ShowSelectServer(automatic, this);
                    break;
                default: conRes = this.Dialogs.ShowSelectServer(automatic, this); break;
            }

            // If the dialog did not end with OK, pane 831 is shown, which IdePaneAttach fills with
            // the task manager form.
            if (conRes != DialogResult.OK) _IdeComImpl.Panes.ShowPane(831);
            this.Dialogs.OnConnection -= Dialogs_OnConnection;

            _Connecting = false;

            // DoEvents runs only once a plugin exists, which Connect sets up after a successful
            // connection.
            if (_Plugin != null)
                Application.DoEvents();
            this.ClearStatusText();
        }
        private void Dialogs_OnConnection(object sender, ConnectionEventArgs e)
        {
            // The client name and the executing assembly's four-part version string are stamped
            // onto the server URI.
            string appName = "GcbApplication";
            string appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // In test mode, a clone of the URI gets the client stamps and is handed back for the
            // dialog to update, with no login or connect.
            if (e.Testing)
            {
                e.UpdateUri = e.ServerUri.Clone(ServerCloneOption.None);
                e.UpdateUri.ClientName = appName;
                e.UpdateUri.ClientVersion = appVersion;
                e.Update = true; return;
            }

            ObteTo.Gdm.WaitCursor.Show();
            ServerUri uri = this.Dialogs.SelServerUri;

            uri.ClientName = appName;
            uri.ClientVersion = appVersion;

            // Runs the login checks and reports options through LoginOption. On success, an
            // expiring password that the dialog replaced with an updated URI is adopted before
            // connecting.
            if (_IdeAppImpl.PerformLoginTasks(uri, e, out LoginOption option))
            {
                if (option.HasFlag(LoginOption.PasswordExpires) && e.Update && e.UpdateUri != null)
                {
                    TaskDialog.Show("Change Password", ResModule.LoadResString(448),
                        TaskDialogIcon.Information, TaskDialogButton.OK);

                    uri.Password = e.UpdateUri.Password;
                }

                ObteTo.Gdm.WaitCursor.Show();
                // The fixed client options added here (UseObjectPooling, UseRouteGetNext,
                // NoShowHidden, UseRouteGetRelReference, UseCookies, NotSynchronized,
                // NoRegisterStubs, NoCachePrimed) have no counterpart in 014's ServerOption.

                this.SetStatusText((GroupPolicies.HideServerUrls ?
                    "Connecting: " + uri.Name : "Connecting: " + uri.Name + " (" + uri.GetUri(false) + ")"));
                this.Connect(uri);
                this.ClearStatusText();
            }
            // (A disabled-account branch, LoginOption.AccountDisabled, has no counterpart in 014.)
            else if (option.HasFlag(LoginOption.PasswordExpires))
                TaskDialog.Show(ResModule.LoadResString(449), TaskDialogIcon.Error, TaskDialogButton.OK);

            // Cancel is set on every path except test mode, whether the login succeeded or failed.
            e.Cancel = true;
        }
        /// <summary>
        /// Connects through the app implementation. Only when the API then reports a connection
        /// does it set up the color scheme, menus, recovery entry, folders, plugin, calendar and
        /// notifications. Startup exceptions are added to the error list in either case.
        /// </summary>
        private void Connect(ServerUri uri)
        {
            _IdeAppImpl.Connect(uri);

            if (this.GcbAPI.Connected)
            {
                // When the server names a color and SetColorScheme returns false, the connection
                // color is set from the scheme color instead.
                if (!string.IsNullOrEmpty(MyApp.ServerUri.Color) && !SettingsManager.SetColorScheme(Enum<ColorScheme>.FromValue(MyApp.ServerUri.Color, true, GlobalSettings.ColorScheme)))
                    this.Menus.SetConnectionColor(SettingsManager.GetSchemeColor(MyApp.ServerUri.Color));

                _IdeComImpl.Menus.SetServerStatus(ConnectionStatus.Connected);
                _IdeComImpl.Menus.OnConnect();

                GdmGlobals.AddAppCookie(this.Handle, "GcbServer", uri.Name);
                // Stores the server in the recovery data under "Server", the key that the Shown
                // handler checks at the next start.
                RecoveryManager.RecoveryData.SetSerialized<ServerUri>("Server", uri);
                SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Connected, IdeMsgOption.AllRecipients));

                _IdeComImpl.Folders.InitializeRootFolders();
                _IdeComImpl.Panes.ShowPane(830);
                
                // A new plugin is created for each connection; Disconnect shuts it down and
                // disposes it.
                _Plugin = new Extensibility.GdmPlugin();
                ((IPlugin)_Plugin).Initialize(_IdeComImpl, _IdeAppImpl, new PluginInfo(AppInfo.Title, typeof(Extensibility.GdmPlugin)));
                ((IPlugin)_Plugin).OnStartup(); _Plugin.ShowExplorer();

                _IdeCalendars.Connected();
                // Notifications start only after the plugin and calendar are ready. API exceptions
                // are routed to GcbActions_OnException from here until Disconnect removes the
                // handler.
                _IdeAppImpl.StartNotifications(); ServiceAPI.OnException += GcbActions_OnException;

                IdeAppEvents.RaiseOnConnect();
            }

            // display startup exceptions
            this.ErrorList.AddRange(_IdeAppImpl.GetStartupExceptions(), "Connection", "Startup", ErrorKind.Error);
        }
        #endregion Active Server

        #region Active Disconnect
        private bool Disconnect(bool silent = false)
        {
            // When not silent and connected, any of three steps can abort and return false: the
            // optional warning, the save prompt, or a Closing message that a recipient marks
            // handled. Otherwise, when silent or not connected, the window is hidden.
            if (!silent && Connected)
            {
                // determine if user wants to disconnect first
                if (SettingsManager.GetValueAsBoolean("ShowDisconnectWarning", false))
                {
                    TaskDialog td = new TaskDialog(ResModule.LoadResString(400), ResModule.LoadResString(401),
                        TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null)
                    { VerificationText = "Do not show this dialog again.", VerifyCheckState = false };

                    // Choosing No aborts. Ticking the checkbox turns the warning off and saves the
                    // settings at once.
                    if (td.Show(this, out bool verified) == TaskDialogButton.No) return false;
                    else if (verified)
                    {
                        SettingsManager.SetValue("ShowDisconnectWarning", false); // save changes
                        SettingsManager.Save();
                    }
                }

                // determine if app forms have changes
                if (this.SaveChangedForms(TriState.True)) return false;

                // raise close ide event
                HandleableEventArgs e = new HandleableEventArgs();
                SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Closing, IdeMsgOption.AllRecipients, e));
                // Any recipient can veto the disconnect by setting Handled.
                if (e.Handled) return false;
            }
            else this.Hide();

            IdeRecovery.Current.Reset();
            using (WaitCursor w = new WaitCursor())
            {
                // Teardown runs with the disconnecting flag set, so guarded handlers ignore the
                // events fired as forms and nodes close.
                MyApp.IsDisconnecting = true;
                _IdeAppImpl?.Abort();
                _IdeAppImpl?.StopNotifications();

                Application.DoEvents();

                SettingsManager.SetColorScheme(ColorScheme.Undefined);
                this.Menus.SetConnectionColor(Color.Transparent);

                // The disconnect event and message go out only when Connected still reports true
                // at this point, before _IdeAppImpl.Disconnect runs.
                if (this.Connected)
                {
                    IdeAppEvents.RaiseOnDisconnect();
                    SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Disconnected, IdeMsgOption.AllRecipients));
                }

                if(_Plugin != null)
                {
                    ((IPlugin)_Plugin).OnShutdown(0); ((IDisposable)_Plugin).Dispose();
                    _Plugin = null;
                }

                // Disposes all MDI children, passing the silent flag through.
                this.Windows.DisposeAllForms(CloseReason.MdiFormClosing, silent, IdeMsgOption.AllRecipients);

                Application.DoEvents();

                _IdeCalendars?.DisableTracking();
                _IdeEvents?.ClearEvents();

                _IdeComImpl.ErrorList?.Clear();
                _IdeComImpl.DocViewer?.Clear();
                _IdeComImpl.Folders?.ClearAll();

                _IdeAppImpl.Disconnect();

                _IdeCalendars?.Disconnected(silent);

                Application.DoEvents();

                ServiceAPI.OnException -= GcbActions_OnException;
                GdmGlobals.RemoveAppCookie(this.Handle, "GcbServer");

                // The flag is cleared again before the UI reset, so the MdiChildActivate call
                // below is not skipped.
                MyApp.IsDisconnecting = false;

                if (!silent) // reset ui controls
                {
                    _IdeComImpl.Menus.ClearMessageBar(true);
                    _IdeComImpl.Menus.SetServerStatus(ConnectionStatus.Disconnected);
                    _IdeComImpl.Menus.OnDisconnect();

                    // Restores the disconnected command group on the task panel.
                    ShowTaskCmds("902");

                    if (this.ActiveMdiChild != null && this.ActiveMdiChild.WindowState != FormWindowState.Maximized)
                        this.ActiveMdiChild.WindowState = FormWindowState.Maximized;

                    // Re-runs the activation logic, so the document view and status reflect
                    // whichever child is left.
                    this.frmIde_MdiChildActivate(this, EventArgs.Empty);
                    Application.DoEvents();
                }
            }

            Application.DoEvents();
            // Forces a garbage collection after the teardown.
            GC.Collect();

            // Reaching here means the disconnect went ahead; false is returned only from the veto
            // points above.
            return true;
        }
        #endregion Active Disconnect

        #region Active License
        private void ShowLicenseExpiry()
        {
            // Whole days from today to the license expiry date. For example, expiry three days
            // ahead gives 3, and expiry today gives 0.
            Int32 expireDay = Convert.ToInt32(ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Day, DateTime.Today, this.LicenseControl.ExpiryDate, ObteTo.Gdm.Core.FirstDayOfWeek.Sunday, ObteTo.Gdm.Core.FirstWeekOfYear.Jan1));
            // Values outside 0 to 7, such as an already expired license or one still weeks away,
            // show nothing.
            if (!CoreExtensions.IsBetween(expireDay, 0d, 7d)) return;
            // At 0 the message bar shows one message; otherwise it shows a different one formatted
            // with the day count.
            MyApp.IdeCom.Menus.ShowMessageBar(1760, "Licensing", expireDay == 0 ? ResModule.LoadResString(503) : ResModule.LoadResString(462, expireDay));
        }
        #endregion Active License

        #region Active Forms
        private void CloseAll()
        {
            // Stops if the user cancels the save prompt.
            if (this.SaveChangedForms(TriState.Default)) return;

            // Remembers the selected folder node, so any change caused by closing the windows can
            // be detected.
            KeyInfo nodeKey = this.Folders.SelNodeInfo;

            // Sets the disconnecting flag while windows close, so guarded activation, selection
            // and tab handlers stay quiet.
            MyApp.IsDisconnecting = true;
            this.Windows.CloseAll(CloseReason.UserClosing, IdeMsgOption.AllRecipients);
            MyApp.IsDisconnecting = false;

            this.frmIde_MdiChildActivate(this, EventArgs.Empty);
            // If the selection changed during the close, AfterSelect is raised so listeners see
            // the final node.
            if (!nodeKey.Equals(this.Folders.SelNodeInfo)) this.Folders.RaiseOnAfterSelect();
            this.Menus.UnhighlightAllTabs();
        }
        /// <summary>
        /// Returns true only when the user chose Cancel, meaning the caller must stop. Yes saves
        /// all forms and No continues without saving; both return false. The state is passed
        /// through to the change check and the dialog unchanged.
        /// </summary>
        private bool SaveChangedForms(TriState state)
        {
            if (this.Windows.HasFormsChanged(state, IdeMsgOption.AllRecipients))
            {
                DialogResult answer = this.Windows.ShowSaveChanges(state, IdeMsgOption.AllRecipients, null);

                switch (answer)
                {
                    case DialogResult.Cancel: Application.DoEvents(); return true;
                    case DialogResult.Yes: Application.DoEvents(); this.Windows.SaveAllForms(IdeMsgOption.AllRecipients); break;
                }
            }

            return false;
        }
        #endregion Active Forms

        #region Server Event
        private void GcbActions_OnException(object sender, ObteTo.Gdm.Base.ExceptionEventArgs e)
        {
            // API exceptions are listed only in the extended version.
            if (!CommandLineArgs.Current.IsExtendedVersion) return;

            // When raised off the UI thread, the handler re-posts itself asynchronously with
            // BeginInvoke, so the error list is touched only on the UI thread.
            if (this.InvokeRequired)
                this.BeginInvoke(new Action<object, ObteTo.Gdm.Base.ExceptionEventArgs>(GcbActions_OnException), sender, e);
            else
                this.ErrorList.Add(e, "API", "Veldelia CurveBuilder", ErrorKind.Error);
        }
        #endregion Server Event

        #region IDE Timer
        private void IdeTimer_Tick(object sender, System.EventArgs e)
        {
            // Skips the tick while one is already running, while the window is inactive or
            // minimized, and during shutdown.
            if (_TimerIsBusy || !_IsActive || MyApp.IsShuttingDown || this.WindowState == System.Windows.Forms.FormWindowState.Minimized) return;

            _TimerIsBusy = true;

            try
            {
                // Flags are computed once and shared by the menu and task panel refreshes.
                IdeCmdActionState flags = this.GetCmdActionStateFlags();
                _IdeComImpl.Menus.UpdateActions(flags);

                // The task panel is refreshed only while its pane is shown.
                if (_IdeComImpl.Panes.IsTaskPaneShown)
                    _IdeComImpl.TaskPanel.UpdateActions(flags);
            }
            catch { }

            _TimerIsBusy = false;
        }
        #endregion IDE Timer

        #region Helper methods
        private IdeCmdActionState GetCmdActionStateFlags()
        {
            // Builds the action-state flags. For example, a connected session with an open child
            // and focus in the error list gives Server | Active | AppActive. Reading Focused can
            // also move focus into the folder tree.
            IdeCmdActionState flags = 0;

            try
            {
                if (this.Connected) flags |= IdeCmdActionState.Server;
                if (this.ActiveMdiChild != null) flags |= IdeCmdActionState.Active;
                if (this.Focused) flags |= IdeCmdActionState.AppActive;
            }
            catch { }

            return flags;
        }
        /// <summary>
        /// These overloads forward to the base class overloads unchanged, by recipient form,
        /// recipient type or broadcast.
        /// </summary>
        public IdeMsgEventArgs SendIdeMessage(object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }
        public IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, e);
        }
        public IdeMsgEventArgs SendIdeMessage(object sender, Form recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }
        public IdeMsgEventArgs SendIdeMessage(object sender, Type recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }
        /// <summary>
        /// On a Ctrl+A key-down aimed at a multiline TextBox, edit command 760 is sent to that box.
        /// Single-line boxes and other controls are untouched. The filter always returns false, so
        /// the key still reaches normal dispatch.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg != WM_KEYDOWN || m.WParam.ToInt32() != (int)Keys.A || !GdmGlobals.IsCtrlPressed) return false;

            TextBox textBox = Control.FromHandle(m.HWnd) as TextBox;
            if (textBox != null && textBox.Multiline)
                GdmGlobals.ProcessEditCmd(textBox.Handle, 760);

            return false;
        }
        #endregion Helper Methods
    }
}
