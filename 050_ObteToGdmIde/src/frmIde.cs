/*
 * Hosts the main MDI shell. On load it builds the menu, docking-pane, task-panel, folder-tree and
 * other tool-window wrappers inside the shared IdeCom/IdeApp objects. It then turns their events
 * into IdeMsg messages for child forms and plugins. A connection runs through ShowConnect, the
 * dialog's OnConnection callback and Connect, which creates the folder manager, explorer and
 * plugins for that session. Disconnect tears those down again, and Shutdown also unhooks all
 * relaying and disposes the tool windows. A 300 ms timer recomputes command states from the
 * connection, active-child and focus flags, and crash-recovery data lets a restart reconnect and
 * restore the workspace.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using Ixbetia.WinACL;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeTaskPanel;

using Strings = ObteTo.Gdm.Core.Strings;

using Color = System.Drawing.Color;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Web.Services3.Security.Tokens;

#endregion //using

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// Main MDI window of the application.
    /// </summary>
    internal class frmIde : IdeFormExt, IMessageFilter
    {
        // Members
        private IdeComImpl _IdeComImpl;
        /// <summary>
        /// Shared application object taken from MyApp.IdeApp in InitIdeComponents; it performs
        /// login, connect and notifications, and it is set to null during shutdown.
        /// </summary>
        private IdeAppImpl _IdeAppImpl;
        /// <summary>
        /// Taken from MyApp.IdeManager; its Plugins collection is the route by which messages,
        /// notifications and setting changes reach plugins.
        /// </summary>
        private IdeManager _IdeManager;
        /// <summary>
        /// Drives IdeTimer_Tick; it is created and started in InitializeIdeRelaying and stopped,
        /// unhooked and cleared in UninitializeIdeRelaying.
        /// </summary>
        private Timer _IdeTimer;
        /// <summary>
        /// The explorer MDI child; it stays null until InitializeExplorer runs and goes back to
        /// null when that form closes, so every use checks it first.
        /// </summary>
        private frmExplorer _IdeExplorer;
        /// <summary>
        /// Created for each connection in Connect and uninitialized and cleared in Disconnect;
        /// while disconnected it is null, which the folder focus and select handlers test before
        /// showing task commands.
        /// </summary>
        private FolderManager _FldrMngr;
        /// <summary>
        /// Same object as _IdeManager.Plugins, cached at the end of InitIdeComponents; the task
        /// panel and tools handlers use it.
        /// </summary>
        private Plugins _Plugins;
        /// <summary>
        /// True only while ShowConnect has its server dialog open; frmIde_IdeCmdUpdate reads it to
        /// disable the Connect and Disconnect commands during that time.
        /// </summary>
        private bool _Connecting;
        /// <summary>
        /// Re-entrancy guard for IdeTimer_Tick, so that a tick arriving while the command states
        /// are still updating is ignored.
        /// </summary>
        private bool _TimerIsBusy;
        // Child forms of MDI parent form
        private frmFolders _IdeFolders;
        /// <summary>
        /// Each tool form below is created in InitIdeComponents, placed into a docking pane by
        /// giving its handle in frmIde_IdePaneAttach, and closed and disposed by Shutdown.
        /// </summary>
        private frmTaskManager _IdeTaskManager;
        private frmSearchOptions _IdeSearchOptions;
        private frmErrorList _IdeErrorList;
        /// <summary>
        /// Created only when CommandLineArgs reports the extended version, so it stays null
        /// otherwise and every use is null-checked.
        /// </summary>
        private frmEvents _IdeEvents;
        private frmCalendarView _IdeCalendars;
        private frmDocViewer _IdeDocViewer;
        private frmFindReplace _IdeFindReplace;

        /// <summary>
        /// Designer component container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Command bars ActiveX control that carries the menus, toolbars, ribbon and status bar;
        /// IdeMenusImpl wraps it, and it is also passed to IdePanesImpl.Initialize.
        /// </summary>
        internal AxCommandBars CmdBar1;
        /// <summary>
        /// Docking pane ActiveX control; IdePanesImpl wraps it and hosts the tool forms in its
        /// panes.
        /// </summary>
        internal AxDockingPane DkPane1;

        /// <summary>
        /// Set by Activated and cleared by Deactivate, starting as true; the timer skips ticks
        /// while it is false, and the token check in frmIde_Activated runs only when it was false.
        /// </summary>
        private bool _IsActive = true;
        
        /// <summary>
        /// Names the current thread and then runs the designer setup; all later setup happens in
        /// frmIde_Load.
        /// </summary>
        public frmIde()
        {
            Thread.CurrentThread.Name = "MainThread";
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmIde));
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
            this.Text = "Veldelia DataManager Enterprise Edition";
            this.IdeFolderFocused += new ObteTo.Gdm.Extensibility.IdeEventHandler(this.frmIde_IdeFolderFocused);
            this.IdeFolderAfterSelect += new ObteTo.Gdm.Extensibility.IdeFolderAfterSelectEventHandler(this.frmIde_IdeFolderAfterSelect);
            this.IdePaneAction += new ObteTo.Gdm.Extensibility.IdePaneActionEventHandler(this.frmIde_IdePaneAction);
            this.IdePanePopupMenu += new ObteTo.Gdm.Extensibility.IdePaneEventHandler(this.frmIde_IdePanePopupMenu);
            this.IdePaneAttach += new ObteTo.Gdm.Extensibility.IdePaneEventHandler(this.frmIde_IdePaneAttach);
            this.IdeStatusPaneDoubleClick += new ObteTo.Gdm.Extensibility.IdeStatusPaneEventHandler(this.frmIde_IdeStatusPaneDoubleClick);
            this.IdeStatusPaneClick += new ObteTo.Gdm.Extensibility.IdeStatusPaneEventHandler(this.frmIde_IdeStatusPaneClick);
            this.IdeMenuPopup += new ObteTo.Gdm.Extensibility.IdeMenuPopupEventHandler(this.frmIde_IdeMenuPopup);
            this.IdeCmdUpdate += new ObteTo.Gdm.Extensibility.IdeCmdUpdateEventHandler(this.frmIde_IdeCmdUpdate);
            this.IdeCmdExecute += new ObteTo.Gdm.Extensibility.IdeCmdExecuteEventHandler(this.frmIde_IdeCmdExecute);
            this.IdeItemExecution += new ObteTo.Gdm.Base.ExecutionEventHandler(this.frmIde_IdeItemExecution);
            this.IdeSettingsChanged += new ObteTo.Gdm.Settings.OnSettingPageEventHandler(this.frmIde_IdeSettingsChanged);
            this.IdeMessage += new ObteTo.Gdm.Extensibility.IdeMsgEventHandler(this.frmIde_IdeMessage);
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
        #endregion //Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer components, and calls base.Dispose in a finally block so the base
        /// form is disposed even if component disposal throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Startup order matters here: actions are registered, then the component wrappers are
        /// built, then their events are hooked, then the saved window state is restored, and only
        /// then is OnLoading raised. Layout is suspended for the whole sequence.
        /// </summary>
        private void frmIde_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            Activate();
            // Registers three batches of numeric command ids as actions before InitIdeComponents
            // creates the menu wrapper that will present them.
            AddActions(new[] { 500, 902, 915, 832, 501, 502, 758, 759, 765, 1601, 1600, 1560, 917, 833, 506, 507, 510, 511, 505, 753, 751, 752, 953, 754, 755, 760, 1629, 606, 607, 1646 });
            AddActions(new[] { 834, 1121, 1100, 1184, 921, 605, 602, 603, 2001, 604, 623, 631, 533, 518, 520, 508, 509, 620 });
            AddActions(new[] { 918, 628, 630, 837, 649, 553, 659, 852, 1324, 1323, 1322, 1319, 1318 });
            // Must run before InitializeIdeRelaying, because relaying subscribes to events on the
            // Menus, Panes, TaskPanel, Folders, Workspace and QuickFindReplace objects created
            // here.
            InitIdeComponents();
            InitializeIdeRelaying();
            // Restores the saved window placement only after the docking panes and menus exist;
            // frmIde_FormClosing saves it back.
            SettingsManager.RestoreState(this, 90);
            // Raised last, so OnLoading subscribers see fully initialized components and relaying.
            IdeAppEvents.RaiseOnLoading();
            ResumeLayout();
        }

        /// <summary>
        /// Runs once the window is visible. It hides the splash screen, pumps messages so the frame
        /// paints, fills the task panel with the server commands, and then picks one startup action
        /// in priority order: reconnect to a crash-recovery server, connect to a /server
        /// command-line value, or follow the StartupMode setting.
        /// </summary>
        private void frmIde_Shown(object sender, EventArgs e)
        {
            MyApp.HideSplashScreen();
            Application.DoEvents();
            // Builds the default Server group (plus File and Others in the extended version)
            // before any connection attempt.
            ShowTaskCmds("902");

            // Auto-reconnect - on process \ crash recovery
            if (RecoveryManager.RestoreData.ContainsKey("Server"))
            {
                // A wait cursor and a resource status text cover the reconnect; the status text is
                // cleared before returning.
                WaitCursor.Show();
                MyApp.IdeCom.Menus.SetStatusText(ResModule.LoadResString(529));
                // The saved server is read with RemoveSerialized, and Connect stores it again
                // under the same "Server" key once a connection succeeds.
                var server = RecoveryManager.RestoreData.RemoveSerialized<ServerUri>("Server");
                if (server != null)
                    ShowConnect(server);
                MyApp.IdeCom.Menus.ClearStatusText();
                // Returns even when the stored value deserialized to null, so the command-line and
                // StartupMode paths are skipped whenever a recovery entry existed.
                return;
            }

            // Server specified on the command line
            if (CommandLineArgs.Current.IsSpecified("/server", true))
            {
                // The value is passed as a string, so ShowConnect picks that server when the
                // string is non-empty and falls back to the automatic dialog when it is empty.
                ShowConnect(CommandLineArgs.Current.GetParamValue("/server", true), true);
                return;
            }

            // StartupMode defaults to 0. Values 0 and 1 both open the automatic connect dialog, 3
            // opens a new file, and any other value, for example 2, leaves the window idle.
            switch (SettingsManager.GetValueAsInteger("StartupMode", 0))
            {
                case 0:
                case 1:
                    ShowConnect(null, true);
                    break;
                case 3:
                    _IdeManager.NewFile();
                    break;
            }
        }

        /// <summary>
        /// Only persists the window state; the actual teardown runs from WndProc on WM_CLOSE,
        /// before this event.
        /// </summary>
        private void frmIde_FormClosing(object sender, FormClosingEventArgs e)
        {
            SettingsManager.SaveState(this);
        }

        /// <summary>
        /// Places a tool form into a docking pane by handing the pane the form's window handle as
        /// an int, chosen by pane id. The Events pane is attached only when that form exists;
        /// otherwise Handled stays false and the pane gets no content.
        /// </summary>
        private void frmIde_IdePaneAttach(object sender, IdePaneEventArgs e)
        {
            switch (e.Pane.Id)
            {
                case (int)MenuId.ViewFolders:
                    e.Pane.Handle = _IdeFolders.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTaskManager:
                    e.Pane.Handle = _IdeTaskManager.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewSearchOptions:
                    e.Pane.Handle = _IdeSearchOptions.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewErrorList:
                    e.Pane.Handle = _IdeErrorList.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewDocViewer:
                    e.Pane.Handle = _IdeDocViewer.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewCalViewer:
                    e.Pane.Handle = _IdeCalendars.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewFindReplace:
                    e.Pane.Handle = _IdeFindReplace.Handle.ToInt32();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewEvents:
                    if (_IdeEvents != null)
                    {
                        e.Pane.Handle = _IdeEvents.Handle.ToInt32();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the Activated action is of interest; any other pane action returns at once.
        /// </summary>
        private void frmIde_IdePaneAction(object sender, IdePaneActionEventArgs e)
        {
            if (e.Action != DockingPaneAction.PaneActionActivated)
                return;

            // Move focus into the find & replace pane
            if (e.Pane.Id == (int)MenuId.ViewFindReplace)
                _IdeFindReplace?.SelectNextControl(ActiveControl, true, true, true, true);
        }

        /// <summary>
        /// Skipped while shutting down or disconnecting, because forms are being torn down then.
        /// Otherwise it broadcasts ChildActivate, clears the document viewer and line status,
        /// resets the search bar unless the new child is an explorer or search tab, and lazily
        /// sends Initialize and then Initiate to the child. Disconnect and CloseAll also call it
        /// directly with EventArgs.Empty to resync after forms close.
        /// </summary>
        private void frmIde_MdiChildActivate(object sender, EventArgs e)
        {
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.ChildActivate, e));
            try
            {
                // Clear doc
                DocView.Clear();

                // Clear LineStatus
                Menus.ClearLineStatusInfo();

                if (ActiveMdiChild is IdeForm)
                {
                    // Validate SearchBar
                    var frm = (IdeForm)ActiveMdiChild;
                    // The explorer and search-tab forms keep the current search bar state; any
                    // other IdeForm, or a non-IdeForm child, resets it.
                    if (frm.GetType().EqualsNone(typeof(frmExplorer), typeof(frmSearchTab)))
                        SearchBar.Reset();

                    // Initialize Child Form
                    if (!frm.Initialized)
                        SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.Initialize, this._IdeComImpl, this._IdeAppImpl));
                    // Both flags are checked on every activation, so a child receives Initialize
                    // on its first activation and Initiate afterwards until it reports Initiated;
                    // any exception in this block is swallowed.
                    if (!frm.Initiated)
                        SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.Initiate));
                }
                else SearchBar.Reset();
            }
            catch { }
        }

        /// <summary>
        /// Forwards every item execution to the workspace models so they can synchronize with the
        /// executed item.
        /// </summary>
        private void frmIde_IdeItemExecution(object sender, ExecutionEventArgs e)
        {
            Workspace.Models.Synchronize(e);
        }

        /// <summary>
        /// Answers the IdeMsg messages that the shell itself owns; message kinds not listed fall
        /// through untouched.
        /// </summary>
        private void frmIde_IdeMessage(object sender, IdeMsgEventArgs e)
        {
            switch (e.Msg)
            {
                case IdeMsg.PluginDownload:
                    // Replies through WParam with the plugin info list and marks the message
                    // handled.
                    e.WParam = _IdeManager.Plugins.ToPluginInfos();
                    e.Handled = true;
                    break;
                case IdeMsg.PluginRunState:
                    // Check if sender is null
                    var pInfo = e.WParam as IPluginInfo;
                    // WParam must be an IPluginInfo; any other value leaves the message unhandled.
                    if (pInfo == null)
                        break;

                    // Check if sender is still loaded\running
                    var plugin = _IdeManager.Plugins.FindById(pInfo.Id);
                    // The plugin is looked up by Id, and the message goes on only if that plugin
                    // is still loaded and running; otherwise Handled stays false.
                    if (plugin == null || !plugin.IsRunning)
                        break;
                    
                    // Notify sender
                    plugin.Handle.ProcessMessage(sender, e);
                    e.Handled = true;
                    break;
                case IdeMsg.Subscribed:
                    // WParam is cast with as, so a value that is not a List<ReadOnlySubscription>
                    // reaches Subscribe as null; Unsubscribed below does the same.
                    _IdeAppImpl.Subscribe(e.WParam as List<ReadOnlySubscription>);
                    break;
                case IdeMsg.Unsubscribed:
                    _IdeAppImpl.Unsubscribe(e.WParam as List<ReadOnlySubscription>);
                    break;
                case IdeMsg.DataRegionBrowse:
                    // LParam is unboxed to bool, so it must carry one. When Synchronize returns
                    // true and the folder root is the workspace, AfterSelect is raised again so
                    // that views bound to the selected node refresh.
                    if (Workspace.Models.Synchronize(e.WParam as Models, (bool)e.LParam)
                        && Folders.RootNodeRefType == KeyRefType.Workspace)
                        Folders.RaiseOnAfterSelect();
                    break;
                case IdeMsg.FlagRefresh:
                    // Flag refreshes go through the same path as server notifications, with event
                    // logging decided by the extended-version switch.
                    RelayNotification(e.WParam as NotificationEventArgs);
                    break;
            }
        }

        /// <summary>
        /// Logs to the Events pane only in the extended version.
        /// </summary>
        internal void RelayNotification(NotificationEventArgs notification)
        {
            RelayNotification(notification, CommandLineArgs.Current.IsExtendedVersion);
        }

        /// <summary>
        /// Delivers one notification in a fixed order: it logs the event, then checks the shell's
        /// own subscriptions, then each subscribed IdeForm, and finally passes it to the plugins.
        /// Nothing is delivered while shutting down or disconnecting.
        /// </summary>
        internal void RelayNotification(NotificationEventArgs notification, bool logEvents)
        {
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            // Log event
            if (logEvents)
                _IdeEvents?.AddEvent(notification);

            // Notify subscribers
            if (IsSubscribed(notification))
                ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.Notification, notification));
            
            // Notify plugins
            foreach (var frm in MyApp.IdeWindows.GetForms<IdeForm>(IdeMsgOption.AllRecipients).Where(frm => frm is ISubscriber && ((ISubscriber)frm).IsSubscribed(notification)))
                ((IMsgProcessor)frm).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.Notification, notification));

            // Relay to clients based on service types
            _IdeManager.Plugins.RelayNotification(this, notification);
        }

        /// <summary>
        /// Adds a read-only notification to the Events pane without relaying it, and only in the
        /// extended version.
        /// </summary>
        internal void AddEvent(ReadOnlyNotification notification)
        {
            if (CommandLineArgs.Current.IsExtendedVersion)
                _IdeEvents?.AddEvent(notification);
        }

        /// <summary>
        /// Sends a message to the IDE forms first and then to plugins, using the same args object,
        /// so anything the forms set is visible to the plugins.
        /// </summary>
        internal void RelayMessage(IdeMsgEventArgs e)
        {
            SendIdeMessage(this, e);
            _IdeManager.Plugins.SendIdeMessage(this, e);
        }

        /// <summary>
        /// Last OpenID security token, fetched and refreshed in frmIde_Activated; it is null until
        /// the first activation that passes that method's conditions.
        /// </summary>
        private SecurityToken _CacheSecurityToken;

        /// <summary>
        /// Initial count 1, so only one Activated handler at a time can fetch or refresh the token,
        /// even though the handler is async and activations can overlap.
        /// </summary>
        private readonly SemaphoreSlim _SemaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Revalidates the OpenID token only when the window comes back from being deactivated and
        /// a client-configured OpenID server is set. Because _IsActive starts true, the first
        /// activation after load does not fetch a token; the first fetch happens on the first
        /// reactivation.
        /// </summary>
        private async void frmIde_Activated(object sender, EventArgs e)
        {
            if (!_IsActive && _IdeAppImpl != null && ServerUri != null
                && ServerUri.IsClientSet
                && ServerUri.AuthenticationMethod == AuthenticationMethod.OpenId)
            {
                try
                {
                    await _SemaphoreSlim.WaitAsync();

                    // The first fetch also happens inside the semaphore, so two quick activations
                    // can't both fetch a token.
                    if (_CacheSecurityToken == null)
                        _CacheSecurityToken = await ServerUri.GetSecurityTokenAsync();

                    // Revalidate active token
                    if (_CacheSecurityToken.IsExpired)
                    {
                        // The wait cursor covers only the refresh; the finally block clears it
                        // again in case GetSecurityTokenAsync throws.
                        Application.UseWaitCursor = true;
                        AppLogger.Add("Expired Token, getting new one");
                        _CacheSecurityToken = await ServerUri.GetSecurityTokenAsync();
                        Application.UseWaitCursor = false;
                    }
                }
                finally
                {
                    Application.UseWaitCursor = false;
                    // Marks the window active and releases the semaphore even if fetching fails.
                    _IsActive = true;
                    _SemaphoreSlim.Release();
                }
            }

            // Also reached when the OpenID conditions are false, so a plain activation still
            // re-enables the timer.
            _IsActive = true;
        }

        private void frmIde_Deactivate(object sender, EventArgs e)
        {
            // Stops timer-driven command updates while another window has focus, and makes the
            // next activation revalidate the token.
            _IsActive = false;
        }

        /// <summary>
        /// A click on the error-list status pane toggles that pane; any other pane click goes to
        /// the active IdeForm. The event is marked handled in every case, even when no IdeForm is
        /// active.
        /// </summary>
        private void frmIde_IdeStatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            // Handle CmdBar1 status bar clicks
            if (e.CmdId == (int)MenuId.ViewErrorList)
                _IdeComImpl.Panes.TogglePane((int)MenuId.ViewErrorList);
            else if (ActiveMdiChild is IdeForm)
                SendIdeMessage(this, (IdeForm)ActiveMdiChild, new IdeMsgEventArgs(IdeMsg.StatusPaneClick, e));
            e.Handled = true;
        }

        private void frmIde_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            switch (e.CmdId)
            {
                // Handle CmdBar1 status bar clicks
                case (int)MenuId.ViewErrorList:
                    // A double-click on the error-list pane is deliberately ignored by this
                    // handler.
                    break;
                case (int)MenuId.InsPane:
                    // The insert-mode pane reuses the Insert key handler, so a double-click
                    // toggles overwrite mode exactly as the key does.
                    frmIde_KeyUp(this, new KeyEventArgs(Keys.Insert));
                    break;
                default:
                    // Handle IdeForm clicks
                    if (ActiveMdiChild is IdeForm)
                        SendIdeMessage(this, (IdeForm)ActiveMdiChild, new IdeMsgEventArgs(IdeMsg.StatusPaneDoubleClick, e));
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Occurs when new policies are acquired.
        /// The license server updates the client with the latest policies automatically.
        /// </summary>
        private void API_OnSyncPolicies(object sender, EventArgs e)
        {
            // Broadcasts PoliciesChanged to all recipients so that open forms can re-evaluate what
            // is permitted.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.PoliciesChanged, IdeMsgOption.AllRecipients, e));
        }

        private void Transforms_OnImport(object sender, ExecutionEventArgs e)
        {
            // Plugins receive the Imported message before the forms, and the same args instance
            // goes to both.
            var args = new IdeMsgEventArgs(IdeMsg.Imported, IdeMsgOption.AllRecipients, e);
            _IdeManager.Plugins.SendIdeMessage(this, args);
            SendIdeMessage(this, args);
        }

        private void Settings_OnChange(object sender, SettingEventArgs e)
        {
            // Broadcasts setting changes to all forms; plugins are told separately in
            // frmIde_IdeSettingsChanged.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.SettingsChanged, IdeMsgOption.AllRecipients, e));
        }
        #region IdeFolders Relaying
        //
        private void IdeFolders_DragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            // Each folder tree event below is wrapped in the matching IdeMsg and broadcast; the
            // original event args travel inside, so recipients can act on them and set Handled.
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
            // Selection changes are ignored while shutting down or disconnecting, because
            // Disconnect clears the folders and would otherwise fire messages at forms being
            // disposed.
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderAfterSelect, e));
        }

        private void IdeFolders_BeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderBeforeSelect, e));
        }

        private void IdeFolders_BeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderBeforeExpand, e));
        }

        private void IdeFolders_Focused(object sender, HandleableEventArgs e)
        {
            // Indicate that Folders has the focus
            _IdeComImpl.Folders.HasFocus = true;

            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            // Removes focus from the active MDI child when the folder tree gains it, before
            // FolderFocused is broadcast.
            if (ActiveMdiChild != null)
                GdmGlobals.KillFocus(ActiveMdiChild);

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.FolderFocused, e));
        }
        #endregion

        #region IdeTaskPanel Relaying
        //
        private void IdeTskMngr_Execute(object sender, IdeTaskCmdEventArgs e)
        {
            // Open forms get the first chance with the current state flags. Plugins receive the
            // command only when no form handled it, the state lacks Active and a plugin registered
            // that command id; they receive the original sender, not this form.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.TaskExecute, e), e.State, GetCmdActionStateFlags());
            if (!e.Handled && !e.State.HasFlag(IdeCmdActionState.Active) && _Plugins.HasAction(e.CmdId))
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.TaskExecute, e));
        }

        private void IdeTskMngr_Update(object sender, IdeTaskCmdEventArgs e)
        {
            // Same fallback as execution, but it passes the flags already carried in the args
            // instead of recomputing them.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.TaskUpdate, e), e.State, e.Flags);
            if (!e.Handled && !e.State.HasFlag(IdeCmdActionState.Active) && _Plugins.HasAction(e.CmdId))
                _Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.TaskUpdate, e));
        }
        #endregion

        #region IdePanes Relaying
        //
        private void IdePanes_Attach(object sender, IdePaneEventArgs e)
        {
            // Pane events are broadcast as IdeMsg messages in addition to the form's own pane
            // handlers.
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
        #endregion

        #region IdeMenus Relaying
        //
        private void IdeMenus_Tab(object sender, IdeMenuTabEventArgs e)
        {
            // Ignored while shutting down or disconnecting. When a tab is selected and the active
            // child is an explorer or search tab, the tab takes the configured colour converted to
            // a Win32 COLORREF; in every other case the colour is unchanged. Colour errors are
            // swallowed, and the MenuTab message is still broadcast.
            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            if (ActiveMdiChild is IdeForm)
            {
                var frm = (IdeForm)ActiveMdiChild;
                try
                {
                    e.Item.Color = e.Action == IdeMenuTabAction.Selected ? (
                        frm is frmExplorer ? (uint)System.Drawing.ColorTranslator.ToWin32(GlobalSettings.ExplorerTabColor) :
                        frm is frmSearchTab ? (uint)System.Drawing.ColorTranslator.ToWin32(GlobalSettings.SearchTabColor) : e.Item.Color) : e.Item.Color;
                }
                catch { }
            }

            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuTab, e));
        }

        /// <summary>
        /// Broadcasts menu popups to the forms; the shell's own popup logic is in
        /// frmIde_IdeMenuPopup.
        /// </summary>
        private void IdeMenus_Popup(object sender, IdeMenuPopupEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuPopup, e));
        }

        private void IdeMenus_Notify(object sender, IdeMenuNotifyEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuNotify, e));
        }

        private void IdeMenus_StatusPaneClick(object sender, IdeStatusPaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.StatusPaneClick, e));
        }

        private void IdeMenus_StatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.StatusPaneDoubleClick, e));
        }

        private void IdeMenus_Execute(object sender, IdeMenuCmdEventArgs e)
        {
            // Open forms get first chance at a menu command; if none sets Handled,
            // frmIde_IdeCmdExecuteAfter tries its fallback set of commands.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuExecute, e), e.State, GetCmdActionStateFlags());
            if (!e.Handled)
                frmIde_IdeCmdExecuteAfter(new IdeCmdExecuteEventArgs(e));
        }

        private void IdeMenus_Update(object sender, IdeMenuActionEventArgs e)
        {
            // Update requests carry the flags already in the args, so forms see the state that the
            // timer computed.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.MenuUpdate, e), e.State, e.Flags);
        }

        /// <summary>
        /// The shell's own command dispatcher. Most cases set Handled, but the file, script,
        /// recent-file and ribbon-minimize cases do not. Commands not listed here are left alone.
        /// </summary>
        private void frmIde_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                case (int)MenuId.FileNew1:
                    _IdeManager.NewFile();
                    break;
                case (int)MenuId.FileOpen:
                    _IdeManager.OpenFile();
                    break;
                case (int)MenuId.FileOpenTransform:
                    _IdeManager.OpenTransform();
                    break;
                case (int)MenuId.FileClose:
                    Windows.CloseActiveChild(CloseReason.UserClosing);
                    break;
                case (int)MenuId.FileCloseAll:
                    CloseAll();
                    break;
                case (int)MenuId.FileSaveAll:
                    Windows.SaveAllForms(IdeMsgOption.AllRecipients);
                    break;
                case (int)MenuId.CreateCSharpScript:
                    _IdeManager.NewFile(FileTabInfo.NewCSharpScript());
                    break;
                case (int)MenuId.CreateVBScript:
                    _IdeManager.NewFile(FileTabInfo.NewVBScript());
                    break;
                case (int)MenuId.ConnectFilesRecent01:
                    // The parameter carries the recent file path; when OpenFile returns false, the
                    // entry is removed from the recent-files list.
                    if (!_IdeManager.OpenFile(e.Control.Parameter))
                        Menus.RemoveRecentFile(e.Control.Parameter);
                    break;
                case (int)MenuId.WindowCascade:
                    LayoutMdi(MdiLayout.Cascade);
                    e.Handled = true;
                    break;
                case (int)MenuId.WindowTileH:
                    LayoutMdi(MdiLayout.TileHorizontal);
                    e.Handled = true;
                    break;
                case (int)MenuId.WindowTileV:
                    LayoutMdi(MdiLayout.TileVertical);
                    e.Handled = true;
                    break;
                case (int)MenuId.WindowArrangeIcons:
                    LayoutMdi(MdiLayout.ArrangeIcons);
                    e.Handled = true;
                    break;
                case (int)MenuId.WindowDisplayWindows:
                    MyApp.IdeManager.ShowWindows();
                    e.Handled = true;
                    break;
                case (int)MenuId.HelpIndex:
                    // Help needs a connection, so the connect dialog is offered first; if the user
                    // still is not connected, the case exits without setting Handled.
                    if (!IdeApp.Connected)
                    {
                        ShowConnect();
                        if (!IdeApp.Connected)
                            break; // Exit If
                    }
                    HelpManager.ShowHelp();
                    e.Handled = true;
                    break;
                case (int)MenuId.HelpSearchInfo:
                    var cbo = e.Control.AsType<CommandBarComboBox>();
                    // Blank or whitespace-only text is ignored. The trimmed text is added to the
                    // combo's list only when ListIndex is 0.
                    if (!string.IsNullOrEmpty(Strings.Trim(cbo.Text)))
                    {
                        HelpManager.ShowHelp(Strings.Trim(cbo.Text));
                        if (cbo.ListIndex == 0)
                            cbo.AddItem(Strings.Trim(cbo.Text));
                    }
                    e.Handled = true;
                    break;
                case (int)MenuId.HelpSupport:
                    HelpManager.ShowSupportLink();
                    e.Handled = true;
                    break;
                case (int)MenuId.HelpLicensing:
                    HelpManager.ShowLicensingLink();
                    e.Handled = true;
                    break;
                case (int)MenuId.HelpAbout:
                    MyApp.IdeManager.ShowAppAbout(null);
                    e.Handled = true;
                    break;
                case (int)MenuId.Exit:
                    Close();
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateQuery:
                    _IdeManager.NewSearch();
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateFormula:
                    _IdeManager.ShowNewFormula();
                    e.Handled = true;
                    break;
                case (int)MenuId.ShowFormulaViewer:
                    _IdeManager.ShowFormulaViewer();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewSearchOptions:
                    // Acts as a toggle: hiding closes the search pane, while showing opens the
                    // pane unless the search mode is Formulas.
                    if (SearchBar.IsVisible)
                    {
                        // Click a second time to Hide activate panel.
                        SearchBar.Hide();
                        Panes.CloseSearchPane();
                    }
                    else
                    {
                        SearchBar.Show();
                        if (SearchBar.SearchMode != SearchOption.Formulas)
                            Panes.ShowSearchPane();
                    }
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewFolders:
                case (int)MenuId.ViewTaskManager:
                case (int)MenuId.ViewFindReplace:
                case (int)MenuId.ViewDocViewer:
                case (int)MenuId.ViewCalViewer:
                case (int)MenuId.ViewErrorList:
                case (int)MenuId.ViewEvents:
                    // These command ids double as pane ids (the same MenuId values used in
                    // frmIde_IdePaneAttach), so ShowPane can be called with the command id
                    // directly.
                    Panes.ShowPane(e.CmdId);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewExplorer:
                    // The explorer is created on first use, or after it was closed, and is only
                    // activated when it already exists.
                    if (_IdeExplorer == null)
                        InitializeExplorer();
                    else
                        _IdeExplorer.Activate();
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewResultsToolBar:
                    Menus.ResultsToolBar.Visible = !Menus.ResultsToolBar.Visible;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewStatusBar:
                    Menus.StatusBar.Visible = !Menus.StatusBar.Visible;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTaskPaneMinimized:
                    Menus.ActiveRibbonBar.Minimized = true;
                    // Minimizing or docking the ribbon swaps the control's action to the opposite
                    // command, so the same button alternates between the two states.
                    e.Control.Action = Menus.FindAction((int) MenuId.ViewTaskPaneDocked);
                    break;
                case (int)MenuId.ViewTaskPaneDocked:
                    Menus.ActiveRibbonBar.Minimized = false;
                    e.Control.Action = Menus.FindAction((int) MenuId.ViewTaskPaneMinimized);
                    break;
                case (int)MenuId.ToolsComponents:
                    _Plugins.ShowManager(null);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewResourceManager:
                    Types.ShowResourceManager(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTypesManager:
                    Types.ShowTypesManager(MetaType.All, this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTemplatesManager:
                    Types.ShowTemplatesManager(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.SecurityManager:
                    Security.ShowSecurityManager(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsAuditing:
                    Security.ShowAuditingManager(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ConnectServers:
                    ShowConnect();
                    e.Handled = true;
                    break;
                case (int)MenuId.Disconnect:
                    Disconnect();
                    e.Handled = true;
                    break;
                case (int)MenuId.ConnectServersRecent01:
                    if (!Connected // Proceed to next task in connection loop
                        || (Connected && Disconnect())) // Initiate disconnect before connecting to another server
                    {
                        // Lets pending UI messages from the disconnect settle before the connect
                        // dialog opens with the chosen recent server.
                        Application.DoEvents();
                        ShowConnect(e.Control.Parameter, true);
                    }
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateDashboard:
                    MyApp.IdeApp.LaunchDashboard();
                    e.Handled = true;
                    break;
                case (int)MenuId.ConnectRegistries:
                    Dialogs.ShowRegisterServers(null);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsSettings:
                    SettingsManager.ShowOptions(this);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsScheduledTasks:
                    ((ObteTo.Gdm.Dialogs.CommonDialogs)Dialogs).ShowTaskList(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewChangePassword:
                    MyApp.Security.ShowChangeUserPassword(null);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsUserPolicies:
                    Security.ShowUserPolicies(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsNotifications:
                    Types.ShowNotificationsManager(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.PrintPageSetup:
                    ((Ixbetia.WinACL.Dialogs)Dialogs).ShowPageSetup();
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsExportState:
                    SettingsManager.ShowImportExportWizard(this);
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsResetState:
                    SettingsManager.ShowResetStateInfo(this);
                    e.Handled = true;
                    break;
                case (int)MenuId.EditUndo:
                case (int)MenuId.EditRedo:
                case (int)MenuId.EditCut:
                case (int)MenuId.EditCopy:
                case (int)MenuId.EditPaste:
                case (int)MenuId.EditSelectAll:
                    // The intention of disabling menus is to solely rely on shortcut keys
                    if (FoldersFocused || !Focused)
                        break;

                    // Reached only when one of the IDE's own tool windows has focus and the folder
                    // tree does not; otherwise the edit command is left for other handlers.
                    GdmGlobals.ProcessEditCmd(e.CmdId);
                    e.Handled = true;
                    break;
                case (int)MenuId.FindNext:
                    // The find form can already be disposed, hence the null-conditional call; the
                    // command is marked handled either way.
                    _IdeFindReplace?.FindNext();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Fallback for menu commands that no form handled. New File here is available only in the
        /// extended version. Import and export open the full wizard when connected, and the offline
        /// settings dialog otherwise.
        /// </summary>
        private void frmIde_IdeCmdExecuteAfter(IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                case (int)MenuId.FileNew:
                    if (!CommandLineArgs.Current.IsExtendedVersion)
                        break;
                    _IdeManager.NewFile();
                    e.Handled = true;
                    break;
                case (int)MenuId.ExportLoad:
                    if (MyApp.Connected)
                        Transforms.ShowExportWizard(this, true);
                    else
                        Transforms.ShowExportSettings(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.ImportLoad:
                    if (MyApp.Connected)
                        Transforms.ShowImportWizard(this, true);
                    else
                        Transforms.ShowImportSettings(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateBatchUpdates:
                    Data.ShowBatchUpdates(this, true);
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateWorkspace:
                    _IdeManager.NewWorkspace();
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateDataChart:
                    _IdeManager.NewDataChart();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Supplies Enabled and Checked for the shell's commands. Most server features require
        /// Connected, no disabling group policy and, where checked, a licensed feature, all
        /// combined with &amp;&amp;. Commands not listed keep whatever state other handlers gave
        /// them.
        /// </summary>
        private void frmIde_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            switch (e.CmdId)
            {
                // Set to update main menus
                case (int) MenuId.FileNew:
                case (int)MenuId.FileNew1:
                case (int)MenuId.FileOpen:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case (int)MenuId.FileClose:
                    // Close needs at least one child, while the window-arrange commands below need
                    // two or more, for example 2 children enable Cascade and 1 does not.
                    e.Enabled = MdiChildren.Length != 0;
                    e.Handled = true;
                    break;
                case (int)MenuId.FileCloseAll:
                case (int)MenuId.FileSaveAll:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case (int)MenuId.FilePrint:
                case (int)MenuId.FilePrintPreview:
                    // Print and preview are disabled by the shell itself.
                    e.Enabled = false;
                    e.Handled = true;
                    break;
                case (int)MenuId.PrintPageSetup:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case (int)MenuId.WindowCascade:
                case (int)MenuId.WindowTileH:
                case (int)MenuId.WindowTileV:
                case (int)MenuId.WindowArrangeIcons:
                    e.Enabled = MdiChildren.Length > 1;
                    e.Handled = true;
                    break;
                case (int)MenuId.ConnectServers:
                case (int)MenuId.Disconnect:
                    // Set to update either Menus.CmdConnect or TskItem
                    if (e.Origin == IdeCmdOrigin.ConsolidatedTaskPanel)
                        ((ITaskPanelGroupItem)e.Item).Enabled = !_Connecting;
                    else _IdeComImpl.Menus.CmdConnect.Enabled = !_Connecting;
                    break;
                case (int)MenuId.EditUndo:
                case (int)MenuId.EditRedo:
                case (int)MenuId.EditCut:
                case (int)MenuId.EditCopy:
                case (int)MenuId.EditPaste:
                case (int)MenuId.EditSelectAll:
                    // Uses the same focus condition as execution, so a command is enabled exactly
                    // when frmIde_IdeCmdExecute would run it.
                    if (FoldersFocused || !Focused)
                        break;
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case (int)MenuId.ConnectRegistries:
                    e.Enabled = !GroupPolicies.DisableServerRegistrations;
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateFormula:
                    e.Enabled = Connected;
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsAuditing:
                    e.Enabled = Connected && !GroupPolicies.DisableAuditManager && FeatureControl.Auditing;
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsNotifications:
                    e.Enabled = Connected && !GroupPolicies.DisableNotificationsManager;
                    e.Handled = true;
                    break;
                case (int)MenuId.SecurityManager:
                    e.Enabled = Connected && !GroupPolicies.DisableServerAdministration && FeatureControl.ServerAdministration;
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsUserPolicies:
                    e.Enabled = Connected;
                    e.Handled = true;
                    break;
                case (int) MenuId.ToolsComponents:
                    e.Enabled = !GroupPolicies.DisablePluginManager;
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateDashboard:
                    e.Enabled = Connected && !GroupPolicies.DisableDashboard && FeatureControl.HasPermission(ProductKind.Dashboard);
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewExplorer:
                    e.Enabled = Connected;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewSearchOptions:
                    e.Checked = SearchBar.IsVisible;
                    e.Handled = true;
                    break;
                case (int)MenuId.CreateBatchUpdates:
                    e.Enabled = Connected && !GroupPolicies.DisableBatchUpdates && FeatureControl.BatchUpdates;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewResourceManager:
                    e.Enabled = Connected && !GroupPolicies.DisableResourceManager && FeatureControl.ResourceManager;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTypesManager:
                    e.Enabled = Connected && !GroupPolicies.DisableTypesManager && FeatureControl.TypesManager;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewTemplatesManager:
                    e.Enabled = Connected && !GroupPolicies.DisableTemplatesManager && FeatureControl.TemplatesManager;
                    e.Handled = true;
                    break;
                case (int)MenuId.ShowFormulaViewer:
                    e.Enabled = Connected && !GroupPolicies.DisableFormulaViewer && FeatureControl.FormulaViewer;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewChangePassword:
                case (int)MenuId.CreateDataChart:
                case (int)MenuId.CreateWorkspace:
                case (int)MenuId.CreateQuery:
                    e.Enabled = Connected;
                    e.Handled = true;
                    break;
                case (int)MenuId.FileOpenTransform:
                    e.Enabled = Connected;
                    e.Handled = true;
                    break;
                case (int)MenuId.ExportLoad:
                case (int)MenuId.ImportLoad:
                    e.Enabled = true;
                    e.Handled = true;
                    break;
                case (int)MenuId.ViewStatusBar:
                    e.Checked = Menus.StatusBar.Visible;
                    e.Handled = true;
                    break;
                case (int)MenuId.ToolsScheduledTasks:
                    e.Enabled = !GroupPolicies.DisableScheduledTasks;
                    e.Handled = true;
                    break;
            }
        }
        #endregion

        private void frmIde_IdeFolderFocused(object sender, HandleableEventArgs e)
        {
            // Shows the task commands for the selected folder node, but only after a connection
            // has created the folder manager and the tree has nodes.
            if (_FldrMngr != null && Folders.Nodes.Count > 0)
                _FldrMngr.ShowTaskCmds(new IdeFolderNodeEventArgs(Folders.SelNode));
        }

        private void frmIde_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            // Each new selection refreshes the task panel with that node's commands while a folder
            // manager exists.
            if (_FldrMngr != null)
                _FldrMngr.ShowTaskCmds(e);
        }

        private void frmIde_IdePanePopupMenu(object sender, IdePaneEventArgs e)
        {
            // Handles only the folder pane's context menu; other panes keep their default popup.
            if (e.Pane.Id != (int)MenuId.ViewFolders)
                return;

            // The context menu object is shared (it was also given to IdeFoldersImpl), so it is
            // cleared before being rebuilt.
            var cmds = Menus.ContextMenu; cmds.Clear();
            if (Connected)
            {
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderClearWork, "Workspace");
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderClearCtx, "Active Server");
                // Plugins and Saved Folders entries appear only when a plugins node or a server
                // store exists; disconnected users get only a Connect entry.
                if (Folders.HasPluginsNode)
                    cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderClearPlugins, "Plugins"); 
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderClearResults, "Search Results");
                if (HasServerStore)
                    cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderClearSaved, "Saved Folders");
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderShowLocal, "My Groups", CommandBarControlOption.BeginGroup);
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderShowShared, "Shared Groups");
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderShowGlobal, "Global Groups");
                cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.FolderShowAuto, "Auto Groups", CommandBarControlOption.BeginGroup);
            } else cmds.AddEx(XTPControlType.xtpControlButton, (int)MenuId.ConnectServers);

            // ShowPopup returns the id of the chosen item, and each id selects its root node with
            // false as the second argument; dismissing the menu matches no case, but the event is
            // still marked handled.
            switch (cmds.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnSelected))
            {
                case (int)MenuId.FolderClearWork:
                    Folders.SelectNode(Folders.WorkNode, false);
                    break;
                case (int)MenuId.FolderClearCtx:
                    Folders.SelectNode(Folders.ServerNode, false);
                    break;
                case (int)MenuId.FolderClearPlugins:
                    Folders.SelectNode(Folders.PluginsNode, false);
                    break;
                case (int)MenuId.FolderClearResults:
                    Folders.SelectNode(Folders.ResultsNode, false);
                    break;
                case (int)MenuId.FolderClearSaved:
                    Folders.SelectNode(Folders.SavedNode, false);
                    break;
                case (int)MenuId.FolderShowLocal:
                    Folders.SelectNode(Folders.LocalNode, false);
                    break;
                case (int)MenuId.FolderShowShared:
                    Folders.SelectNode(Folders.SharedNode, false);
                    break;
                case (int)MenuId.FolderShowGlobal:
                    Folders.SelectNode(Folders.GlobalNode, false);
                    break;
                case (int)MenuId.FolderShowAuto:
                    Folders.SelectNode(Folders.AutoNode, false);
                    break;
                case (int)MenuId.ConnectServers:
                    ShowConnect();
                    break;
            }
            e.Handled = true;
        }

        private void frmIde_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            // A theme change re-themes the menus, panes and task panel together; an import/export
            // change refreshes the format handlers; every change, including unlisted keys, is then
            // relayed to plugins.
            SuspendLayout();
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    _IdeComImpl.Menus.UpdateTheme();
                    _IdeComImpl.Panes.UpdateTheme();
                    _IdeComImpl.TaskPanel.UpdateTheme();
                    break;
                case "Settings.ImportExport":
                    ImportExportFormatHandler.UpdateHandlers();
                    break;
            }
            // Relay setting change - to plugins client
            _IdeManager.Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.SettingsChanged, e));
            ResumeLayout();
        }

        private void frmIde_IdeMenuPopup(object sender, IdeMenuPopupEventArgs e)
        {
            // Only a popup of the Connect or Disconnect control refreshes the recent-servers list;
            // any other popup returns unhandled.
            if (e.Control == null || (e.Control.Id != (int)MenuId.ConnectServers && e.Control.Id != (int)MenuId.Disconnect))
                return;

            // Refresh the recent servers list
            MyApp.IdeCom.Menus.SyncRecentServers();
            e.Handled = true;
        }

        /// <summary>
        /// Narrows the base Explorer to the IdeExplorerImpl created in InitIdeComponents; the cast
        /// would fail if something else were assigned.
        /// </summary>
        public IdeExplorerImpl Explorer => (IdeExplorerImpl)base.Explorer;

        public frmExplorer IdeExplorer => _IdeExplorer;

        public FolderManager IdeFolders => _FldrMngr;

        #region IIdeView

        public IdeViewMode ViewMode
        {
            // Without an open explorer the getter returns the enum default and the setter does
            // nothing.
            get => _IdeExplorer != null ? _IdeExplorer.ViewMode : default(IdeViewMode);
            set
            {
                if (_IdeExplorer != null)
                    _IdeExplorer.ViewMode = value;
            }
        }

        #endregion

        private void InitializeExplorer()
        {
            // Needs _FldrMngr to exist, because the folder manager is re-parented to the new
            // explorer; Connect creates it first, and ViewExplorer is enabled only while
            // connected.
            using (new WaitCursor())
            {
                _IdeExplorer = new frmExplorer { MdiParent = this };
                _IdeExplorer.FormClosing += new FormClosingEventHandler(frmExplorer_FormClosing);
                _FldrMngr.Parent = _IdeExplorer;
                _IdeExplorer.Show();
            }
        }

        /// <summary>
        /// Unhooks itself, saves the workspace only when the MDI parent is closing, detaches the
        /// folder manager and clears the field so that ViewExplorer creates a new explorer next
        /// time.
        /// </summary>
        private void frmExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_IdeExplorer != null)
            {
                _IdeExplorer.FormClosing -= new FormClosingEventHandler(frmExplorer_FormClosing);
                if (e.CloseReason == CloseReason.MdiFormClosing)
                    _IdeExplorer.SaveWorkspace();
                if (_FldrMngr != null)
                    _FldrMngr.Parent = null;
                _IdeExplorer = null;
            }
            _IdeExplorer = null;
        }

        /// <summary>
        /// Only the key "902" has content. The panel is rebuilt only when NewKey returns true, and
        /// the File and Others groups appear only in the extended version.
        /// </summary>
        private void ShowTaskCmds(string key)
        {
            switch (key)
            {
                case "902":
                    if (TaskPanel.NewKey("902"))
                    {
                        TaskPanel.Clear();
                        TaskPanel.AddGroup(1, "Server");
                        TaskPanel.AddCommand(1, (int)MenuId.ConnectServers, "Connect", (int)MenuId.ConnectServers, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
                        TaskPanel.AddCommand(1, (int)MenuId.ConnectRegistries, "Server Registrations", (int)MenuId.ConnectRegistries, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
                        if (CommandLineArgs.Current.IsExtendedVersion)
                        {
                            TaskPanel.AddGroup(2, "File");
                            TaskPanel.AddCommand(2, (int)MenuId.FileNew1, "New File", (int)MenuId.FileNew1, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
                            TaskPanel.AddCommand(2, (int)MenuId.FileOpen, "Open File", (int)MenuId.FileOpen, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
                            TaskPanel.AddGroup(3, "Others");
                            TaskPanel.AddCommand(3, (int)MenuId.ToolsScheduledTasks, "Scheduled Tasks", (int)MenuId.ToolsScheduledTasks, IdeCmdActionState.Enabled | IdeCmdActionState.Visible);
                        }
                    }
                    break;
            }
        }

        private void Workspace_OnSkippedUris(object sender, SkippedUrisEventArgs e)
        {
            // Workspace URIs that were skipped are listed in the error list under the Workspace
            // and Explorer headings.
            ErrorList.ShowSkippedUris("Workspace", "Explorer", e);
        }

        private void Workspace_OnException(object sender, ExceptionEventArgs e)
        {
            ErrorList.ShowExceptions("Workspace", "Explorer", e);
        }

        #region Connect/Disconnect

        /// <summary>
        /// Opens the modal server selection. _Connecting is true for the whole dialog, and
        /// Dialogs_OnConnection is subscribed only while it is open, because the actual login runs
        /// inside that callback. The server argument may be a ServerUri, a name string (an empty
        /// one falls back to the automatic dialog) or null.
        /// </summary>
        private void ShowConnect(object server = null, bool automatic = false)
        {
            _Connecting = true;
            MyApp.IsDisconnecting = false;
            Dialogs.OnConnection += Dialogs_OnConnection;

            DialogResult result;
            // A type-pattern switch: a ServerUri or a non-empty string preselects that server, and
            // anything else, null included, opens the normal automatic or manual selection.
            switch (server)
            {
                case ServerUri s:
                    result = Dialogs.ShowSelectServer(s, this);
                    break;
                case string s:
                    result = !string.IsNullOrEmpty(s)
                        ? Dialogs.ShowSelectServer(s, this)
                        : Dialogs.ShowSelectServer(automatic, this);
                    break;
                default:
                    result = Dialogs.ShowSelectServer(automatic, this);
                    break;
            }

            // Switch to the task manager pane, if the connection was canceled.
            if (result != DialogResult.OK)
                _IdeComImpl.Panes.ShowPane((int)MenuId.ViewTaskManager);

            // Clean-up
            Dialogs.OnConnection -= Dialogs_OnConnection;
            // Cleared only after the dialog closes, so the connect commands stay disabled during
            // the whole login.
            _Connecting = false;

            // Restore - active workspace
            if (_IdeExplorer != null)
            {
                // The explorer exists here only if Connect succeeded inside the dialog.
                // Crash-recovery workspace data is consumed and applied before RestoreWorkspace,
                // so the restored workspace reflects the last saved state.
                Application.DoEvents();
                SetStatusText("Restoring last workspace, please wait...");
                if (RecoveryManager.RestoreData.ContainsKey("IdeWorkspace"))
                {
                    var data = RecoveryManager.RestoreData.RemoveSerialized<StoreData>("IdeWorkspace");
                    if (data != null)
                        ((IPersistence)Workspace).SetPersistenceData(data);
                }
                _IdeExplorer.RestoreWorkspace();
            }
            ClearStatusText();
        }

        /// <summary>
        /// Called by the selection dialog. In testing mode it returns an updated clone stamped with
        /// client name and version. Otherwise it stamps the selected URI, runs the login tasks,
        /// copies the new password from UpdateUri after a forced password change, and connects.
        /// e.Cancel is set on every non-testing path, including success.
        /// </summary>
        private void Dialogs_OnConnection(object sender, ConnectionEventArgs e)
        {
            // Specify client name and version
            const string name = "GdmApplication";
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Test or update server uri?
            if (e.Testing)
            {
                // The clone is built with ServerCloneOption.None, so the dialog's selected URI is
                // not stamped during a test.
                e.UpdateUri = e.ServerUri.Clone(ServerCloneOption.None);
                e.UpdateUri.ClientName = name;
                e.UpdateUri.ClientVersion = version;
                e.Update = true;
                return;
            }

            WaitCursor.Show();

            var uri = Dialogs.SelServerUri;
            uri.ClientName = name;
            uri.ClientVersion = version;

            // PerformLoginTasks also reports LoginOption flags; when it returns false, the
            // connection is not attempted.
            if (_IdeAppImpl.PerformLoginTasks(uri, e, out LoginOption options))
            {
                // Reauthenticate
                if (options.HasFlag(LoginOption.ChangePasswordAtNextLogon) && e.Update && e.UpdateUri != null)
                {
                    TaskDialog.Show("Change Password", ResModule.LoadResString(448), TaskDialogIcon.ShieldSuccessGreenBar); // Reconnecting...
                    // After a password change at next logon, the new password from UpdateUri
                    // replaces the old one on the URI before Connect.
                    uri.Password = e.UpdateUri.Password;
                }
                WaitCursor.Show();

                // With the HideServerUrls policy the status shows only the server name, otherwise
                // the name followed by the address in parentheses.
                SetStatusText((GroupPolicies.HideServerUrls)
                    ? "Connecting: " + uri.Name
                    : "Connecting: " + uri.Name + " (" + uri.GetUri(false) + ")");
                Connect(uri);
                ClearStatusText();
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Connects, and on success runs a session setup whose order matters. Connected is
        /// broadcast before the folder roots exist. The folder manager is created before
        /// InitializeExplorer, which re-parents it. Plugins load after the explorer. Notifications
        /// start last, before OnConnect is raised.
        /// </summary>
        private void Connect(ServerUri uri)
        {
            // Connect
            _IdeAppImpl.Connect(uri);
            if (API.Connected)
            {
                // Relay server color
                if (!string.IsNullOrEmpty(MyApp.ServerUri.Color)
                    && !SettingsManager.SetColorScheme(Enum<ColorScheme>.FromValue(MyApp.ServerUri.Color, true, GlobalSettings.ColorScheme)))
                    Menus.SetConnectionColor(SettingsManager.GetSchemeColor(MyApp.ServerUri.Color));
                // Update server status
                _IdeComImpl.Menus.SetServerStatus(ConnectionStatus.Connected);
                _IdeComImpl.Menus.OnConnect();
                // Add lock file
                GdmGlobals.AddAppCookie(Handle, "GdmServer", uri.Name);
                // Prepare auto-reconnects - on process \ crash recovery
                RecoveryManager.RecoveryData.SetSerialized("Server", uri);
                // Check license expiry date
                ShowLicenseExpiry();
                // Notify Connected
                SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Connected, IdeMsgOption.AllRecipients));
                // Folders must be initialized (root nodes)
                _IdeComImpl.Folders.InitializeRootFolders();
                // Folders pane
                _IdeComImpl.Panes.ShowPane((int)MenuId.ViewFolders);
                // Create IDE \ client folders app
                _FldrMngr = new FolderManager();
                ((IHandler)_FldrMngr).Initialize(_IdeComImpl, _IdeAppImpl);
                // Initialize Explorer
                InitializeExplorer();
                // Notify calendars
                _IdeCalendars.Connected();
                // Load plugins
                _IdeManager.Plugins.LoadAll(true);
                // Enable hot deployment of plugins
                _IdeManager.Plugins.EnableHotDeploy();
                // Start subscriber service
                _IdeAppImpl.StartNotifications();
                // GDM processes client and server events
                ServiceAPI.OnException += GdmActions_OnException;
                // Explorer \ Group made active on Folders - to play back Group events messaging - as there are no forms to relay the events to.
                if (!_IdeExplorer.IsActiveTab())
                    _IdeExplorer.Activate();
                IdeAppEvents.RaiseOnConnect();
            }
            // Append Connection\Startup exceptions to EList
            ErrorList.AddRange(_IdeAppImpl.GetStartupExceptions(), "Connection", "Startup", ErrorKind.Stopped);
        }

        /// <summary>
        /// Returns false when the user declines, cancels the save prompt, or a recipient of
        /// IdeMsg.Disconnecting sets Handled. Returns true once teardown has run. When silent is true,
        /// or when not connected, no prompt is shown and the main window is hidden instead.
        /// </summary>
        private bool Disconnect(bool silent = false)
        {
            if (!silent && Connected)
            {
                // The confirmation appears only when ShowDisconnectWarning is true (default
                // false); ticking the checkbox writes false and saves settings at once.
                var showDisconnectWarning = SettingsManager.GetValueAsBoolean("ShowDisconnectWarning", false);
                if (showDisconnectWarning)
                {
                    var checkState = false;
                    // checkState supplies the initial checkbox value and is then overwritten
                    // through the out parameter with the user's choice.
                    var result = new TaskDialog(ResModule.LoadResString(400), ResModule.LoadResString(401), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No)
                    {
                        VerificationText = "Do not show this dialog again.",
                        VerifyCheckState = checkState
                    }.Show(this, out checkState); // 'Do you really want to disconnect?'

                    if (result == TaskDialogButton.No)
                        return false;

                    if (checkState)
                    {
                        SettingsManager.SetValue("ShowDisconnectWarning", false);
                        SettingsManager.Save();
                    }
                }

                // SaveChangedForms returns true only when the user cancels, which aborts the
                // disconnect.
                if (SaveChangedForms(TriState.True))
                    return false;

                // Before dispose tasks - to allow for disconnection cleanup - Plugins
                var notification = new HandleableEventArgs();
                // Recipients, plugins included, can veto the disconnect by setting Handled on the
                // notification.
                SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Disconnecting, IdeMsgOption.AllRecipients, notification));
                if (notification.Handled)
                    return false;
            }
            else Hide(); // Do not attempt to notify plugins, when connection is canceled
            IdeRecovery.Current.Reset();

            using (new WaitCursor())
            {
                // While this is true, activation, folder selection and notification relays return
                // early, so forms closing during teardown do not trigger more work; it is reset to
                // false further down.
                MyApp.IsDisconnecting = true;
                // Cancel login and operations
                _IdeAppImpl.Abort();

                // Shut down the notification service
                _IdeAppImpl.StopNotifications();

                // Reset connection color
                Application.DoEvents();
                SettingsManager.SetColorScheme(ColorScheme.Undefined);
                Menus.SetConnectionColor(Color.Transparent);

                // Notify Disconnected
                if (Connected)
                {
                    IdeAppEvents.RaiseOnDisconnect();
                    SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Disconnected, IdeMsgOption.AllRecipients));
                }

                // Dispose all forms
                Windows.DisposeAllForms(CloseReason.MdiFormClosing, silent, IdeMsgOption.AllRecipients);
                Application.DoEvents();
                // Disable hot deployment of plugins
                _IdeManager.Plugins.DisableHotDeploy();
                // Unload all plugins
                _IdeManager.Plugins.UnloadAll(0);

                Application.DoEvents();
                // Reset explorer trackers - RACE: Disconnect>>Logon>>API.Connected?
                _IdeCalendars?.DisableTracking();
                // Clear Events
                _IdeEvents?.ClearEvents();
                // Clear Workspace
                _IdeComImpl.Workspace?.Clear();
                // Clear ErrorList list view
                _IdeComImpl.ErrorList?.Clear();
                // Clear document viewer
                _IdeComImpl.DocViewer?.Clear();
                // Clear folders
                _IdeComImpl.Folders?.ClearAll();
                // The folder manager belongs to one connection, so it is released here and rebuilt
                // by the next Connect.
                if (_FldrMngr != null)
                {
                    _FldrMngr.Uninitialize();
                    _FldrMngr = null;
                }
                _IdeAppImpl.Disconnect();

                _IdeCalendars?.Disconnected(silent);
                Application.DoEvents();

                // Remove Exceptions Handler
                ServiceAPI.OnException -= GdmActions_OnException;
                // Remove lock file
                GdmGlobals.RemoveAppCookie(Handle, "GdmServer");
                // Remove IsDisconnecting flag
                MyApp.IsDisconnecting = false;

                // Reset UI
                if (!silent)
                {
                    // Clear server message - status bar
                    _IdeComImpl.Menus.ClearMessageBar(true);
                    _IdeComImpl.Menus.SetServerStatus(ConnectionStatus.Disconnected);
                    _IdeComImpl.Menus.OnDisconnect();
                    // Update task manager
                    ShowTaskCmds("902");
                    // Maximize active child form
                    if (ActiveMdiChild != null && ActiveMdiChild.WindowState != FormWindowState.Maximized)
                        ActiveMdiChild.WindowState = FormWindowState.Maximized;
                    // Called by hand after IsDisconnecting was cleared, so the search bar, doc
                    // view and line status reflect whatever child remains.
                    frmIde_MdiChildActivate(this, EventArgs.Empty);
                    Application.DoEvents();
                }
            }

            Application.DoEvents();
            // Forces a garbage collection after the objects of the session were released.
            GC.Collect();

            return true;
        }

        private void ShowLicenseExpiry()
        {
            // Whole days from today to the licence expiry date; an expiry three days away gives 3,
            // and an already expired licence gives a negative number that the range check rejects.
            var nDays = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, DateTime.Today, LicenseControl.ExpiryDate));
            // Outside the 0 to 7 window nothing is shown.
            if (!CoreExtensions.IsBetween(nDays, 0d, 7d)) // Expiry notification period (days), e.g. 7
                return;
            // Alert user on connect the number of days remaining for server license to expire
            MyApp.IdeCom.Menus.ShowMessageBar((int)MenuId.MsgBarServerLicense, "Licensing", nDays == 0 ? ResModule.LoadResString(503) : ResModule.LoadResString(462, nDays)); // license expire\expiring
        }
        #endregion //Connect/Disconnect

        #region Overrides

        /// <summary>
        /// Flipped by the Insert key in frmIde_KeyUp and exposed to the editors through the
        /// OverwriteMode override.
        /// </summary>
        private bool _OverwriteMode;

        public override bool OverwriteMode => _OverwriteMode;

        #endregion //Overrides

        #region Close or Abort related functions

        /// <summary>
        /// Closes every child after the user has had a chance to save. Cancel at the prompt aborts
        /// with nothing closed. IsDisconnecting is true during the close so per-form activation and
        /// selection handling is skipped. If the folder selection changed while forms closed,
        /// AfterSelect is raised again to refresh views.
        /// </summary>
        private void CloseAll()
        {
            if (SaveChangedForms(TriState.Default))
                return;

            // Preserve node critical info, whilst closing the forms.
            var key = Folders.SelNodeInfo;
            MyApp.IsDisconnecting = true;
            Windows.CloseAll(CloseReason.UserClosing, IdeMsgOption.AllRecipients);
            MyApp.IsDisconnecting = false;
            frmIde_MdiChildActivate(this, EventArgs.Empty);
            // Restore - selected node
            if (!key.Equals(Folders.SelNodeInfo))
                Folders.RaiseOnAfterSelect();
            Menus.UnhighlightAllTabs();
        }

        private bool SaveChangedForms(TriState state)
        {
            // Returns false without a prompt when no form reports changes for the given state.
            if (!Windows.HasFormsChanged(state, IdeMsgOption.AllRecipients))
                return false;

            // Yes saves all forms, No continues without saving, and only Cancel returns true,
            // which tells the caller to stop.
            var result = Windows.ShowSaveChanges(state, IdeMsgOption.AllRecipients, null);
            if (result == DialogResult.Cancel)
            {
                Application.DoEvents();
                return true;
            }
            if (result == DialogResult.Yes)
            {
                Application.DoEvents();
                Windows.SaveAllForms(IdeMsgOption.AllRecipients);
            }
            return false;
        }
        #endregion //Close or Abort related functions

        #region Crash recovery

        private void RecoveryManager_OnSave(object sender, EventArgs e)
        {
            // Stores the workspace persistence data under "IdeWorkspace" when the recovery manager
            // saves; ShowConnect reads it back after a reconnect.
            if (((IPersistence)Workspace)?.GetPersistenceData() is StoreData data)
                RecoveryManager.RecoveryData.SetSerialized("IdeWorkspace", data);
        }
        #endregion //Crash recovery

        #region Exception Handling

        private void GdmActions_OnException(object sender, ExceptionEventArgs e)
        {
            // API exceptions reach the error list only in the extended version.
            if (!CommandLineArgs.Current.IsExtendedVersion)
                return;

            if (InvokeRequired)
            {
                // The event can be raised on a worker thread, so it is re-posted to the UI thread
                // with BeginInvoke before it touches the error list.
                BeginInvoke(new Action<object, ExceptionEventArgs>(GdmActions_OnException), sender, e);
                return;
            }

            ErrorList.Add(e, "API", "Veldelia DataManager", ErrorKind.Stopped);
        }

        #endregion //Exception Handling


        // 
        private void InitIdeComponents()
        {
            // Creation order matters. Menus must exist before Folders (shared context menu) and
            // SearchBar (menus and panes). Panes needs CmdBar1 and the MDI client. Explorer and
            // Workspace need both shared objects. The two InitializeShared calls link IdeApp and
            // IdeCom only after every part exists, and Initialize is sent last.
            Logger.Add("Initializing Ide Components...");

            // Initialize IdeCom general properties
            _IdeComImpl = MyApp.IdeCom;
            _IdeAppImpl = MyApp.IdeApp;
            _IdeManager = MyApp.IdeManager;

            // Create Window References
            _IdeComImpl.MdiOwner = this;

            // Create Quick Find / Find & Replace
            _IdeFindReplace = new frmFindReplace();
            // Quick find is exposed through the shared object so that other components and
            // relaying can subscribe to its status.
            _IdeComImpl.QuickFindReplace = _IdeFindReplace.QuickFindReplace1;

            // Create MenusImpl
            _IdeComImpl.Menus = new IdeMenusImpl(CmdBar1);
            _IdeComImpl.Menus.Initialize();

            // Create PanesImpl
            _IdeComImpl.Panes = new IdePanesImpl(DkPane1);
            _IdeComImpl.Panes.Initialize(_IdeComImpl.MdiClient, CmdBar1);

            // Create TskPanelImpl
            _IdeTaskManager = new frmTaskManager();
            _IdeComImpl.TaskPanel = new IdeTaskPanelImpl(_IdeTaskManager.TskMngr1);
            _IdeComImpl.TaskPanel.Initialize();

            // Create FoldersImpl
            _IdeFolders = new frmFolders();
            _IdeComImpl.Folders = new IdeFoldersImpl(_IdeFolders.TreeView1, _IdeFolders.TreeNavBar1,_IdeComImpl.Menus.ContextMenu);
            _IdeComImpl.Folders.Initialize();

            // Create ExplorerImpl
            _IdeComImpl.Explorer = new IdeExplorerImpl();
            _IdeComImpl.Explorer.Initialize(_IdeComImpl, _IdeAppImpl);

            // Create WorkspaceImpl
            _IdeComImpl.Workspace = new IdeWorkspaceImpl();
            _IdeComImpl.Workspace.Initialize(_IdeComImpl, _IdeAppImpl);

            // Create SearchBarImpl
            _IdeSearchOptions = new frmSearchOptions();
            _IdeComImpl.SearchBar = new IdeSearchBarImpl(_IdeComImpl.Menus, _IdeComImpl.Panes, _IdeSearchOptions.SearchOptions1);
            _IdeComImpl.SearchBar.Initialize(_IdeAppImpl);

            // Create ErrorListImpl
            _IdeErrorList = new frmErrorList();
            _IdeComImpl.ErrorList = new IdeErrorListImpl(_IdeErrorList.ErrorListView1);
            _IdeComImpl.ErrorList.Initialize();

            // Create CalViewImpl
            _IdeCalendars = new frmCalendarView();
            _IdeCalendars.Initialize(_IdeAppImpl.Types);
            _IdeComImpl.CalViewer = new IdeCalViewImpl(_IdeCalendars);

            // Create DocViewImpl
            _IdeDocViewer = new frmDocViewer();
            _IdeComImpl.DocViewer = new IdeDocViewImpl(_IdeDocViewer.RtfViewer);
            _IdeComImpl.DocViewer.Initialize();

            // Create EventsImpl
            if (CommandLineArgs.Current.IsExtendedVersion)
            {
                _IdeEvents = new frmEvents();
                _IdeEvents.Initialize();
            }

            // Initialize IdeAppImpl - IdeComImpl
            _IdeAppImpl.InitializeShared(_IdeComImpl);

            // Initialize IdeComImpl - IdeAppImpl
            _IdeComImpl.InitializeShared(_IdeAppImpl);

            // Reference - Ide plugins
            _Plugins = _IdeManager.Plugins;

            // Notify Ide Initially - UI Components Are Visible And Ready
            SendIdeMessage(this, this, new IdeMsgEventArgs(IdeMsg.Initialize, _IdeComImpl, _IdeAppImpl));
        }

        private void Shutdown()
        {
            // Sets IsShuttingDown first so timer ticks and relays stop, then disconnects silently
            // and unhooks relaying before closing and disposing each tool form. The application
            // object is disposed last.
            Logger.Add("Shutting down...");
            MyApp.IsShuttingDown = true;
            Disconnect(true);

            // UnInitialize Ide Relaying
            UninitializeIdeRelaying();

            // Dispose Window References.
            if (_IdeEvents != null)
            {
                _IdeEvents.Close();
                _IdeEvents.Dispose();
                _IdeEvents = null;
            }
            if (_IdeDocViewer != null)
            {
                _IdeDocViewer.Close();
                _IdeDocViewer.Dispose();
                _IdeDocViewer = null;
            }
            if (_IdeCalendars != null)
            {
                _IdeCalendars.Close();
                _IdeCalendars.Dispose();
                _IdeCalendars = null;
            }
            if (_IdeSearchOptions != null)
            {
                _IdeSearchOptions.Close();
                _IdeSearchOptions.Dispose();
                _IdeSearchOptions = null;
            }
            if (_IdeErrorList != null)
            {
                _IdeErrorList.Close();
                _IdeErrorList.Dispose();
                _IdeErrorList = null;
            }
            if (_IdeFindReplace != null)
            {
                _IdeFindReplace.Close();
                _IdeFindReplace.Dispose();
                _IdeFindReplace = null;
            }
            if (_IdeTaskManager != null)
            {
                _IdeTaskManager.Close();
                _IdeTaskManager.Dispose();
                _IdeTaskManager = null;
            }
            if (_IdeFolders != null)
            {
                _IdeFolders.Close();
                _IdeFolders.Dispose();
                _IdeFolders = null;
            }
            _IdeAppImpl?.Dispose();
            _IdeAppImpl = null;
        }

        private void InitializeIdeRelaying()
        {
            // Every handler added here has a matching removal in UninitializeIdeRelaying. Removing
            // with a new delegate instance works because delegate equality compares the target and
            // the method.
            Logger.Add("Initializing Ide Relaying...");

            // Notify on crash
            RecoveryManager.OnSave += new EventHandler(RecoveryManager_OnSave);

            // MdiEnter and MdiLeave
            _IdeComImpl.MdiClient.Enter += new EventHandler(IdeMdiClient_Enter);
            _IdeComImpl.MdiClient.Leave += new EventHandler(IdeMdiClient_Leave);

            // Ide Menus Event Handlers
            _IdeComImpl.Menus.IdeMenuExecute += new IdeMenuCmdEventHandler(IdeMenus_Execute);
            _IdeComImpl.Menus.IdeMenuUpdate += new IdeMenuActionEventHandler(IdeMenus_Update);
            _IdeComImpl.Menus.IdeMenuNotify += new IdeMenuNotifyEventHandler(IdeMenus_Notify);
            _IdeComImpl.Menus.IdeMenuPopup += new IdeMenuPopupEventHandler(IdeMenus_Popup);
            _IdeComImpl.Menus.IdeTab += new IdeMenuTabEventHandler(IdeMenus_Tab);
            _IdeComImpl.Menus.IdeStatusPaneClick += new IdeStatusPaneEventHandler(IdeMenus_StatusPaneClick);
            _IdeComImpl.Menus.IdeStatusPaneDoubleClick += new IdeStatusPaneEventHandler(IdeMenus_StatusPaneDoubleClick);

            // Ide Panes Event Handlers
            _IdeComImpl.Panes.IdePaneAttach += new IdePaneEventHandler(IdePanes_Attach);
            _IdeComImpl.Panes.IdePanePopupMenu += new IdePaneEventHandler(IdePanes_PopupMenu);
            _IdeComImpl.Panes.IdePaneAction += new IdePaneActionEventHandler(IdePanes_Action);

            // Ide TskMngr Event Handlers
            _IdeComImpl.TaskPanel.IdeTaskExecute += new IdeTaskCmdEventHandler(IdeTskMngr_Execute);
            _IdeComImpl.TaskPanel.IdeTaskUpdate += new IdeTaskCmdEventHandler(IdeTskMngr_Update);

            // Folder Registry Event Handlers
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

            // Workspace Relaying - Initialize
            _IdeComImpl.Workspace.OnException += new ExceptionEventHandler(Workspace_OnException);
            _IdeComImpl.Workspace.OnSkippedUris += new OnSkippedUrisEventHandler(Workspace_OnSkippedUris);

            // QuickFindReplace Status Notify
            _IdeComImpl.QuickFindReplace.StatusChanged += new OnStatusEventHandler(IdeQuickFindReplace_StatusChanged);

            // Policies Background Worker: Process Relay
            _IdeAppImpl.API.OnSyncPolicies += new EventHandler(API_OnSyncPolicies);

            // Import Relay
            _IdeAppImpl.Transforms.OnImport += new ExecutionEventHandler(Transforms_OnImport);

            // Settings manager
            SettingsManager.OnChange += Settings_OnChange;

            // Periodically update command states
            _IdeTimer = new ThreadSafeObjectProvider<Timer>().GetInstance();
            _IdeTimer.Tick += new EventHandler(IdeTimer_Tick);
            // The 300 ms interval gives about three command-state refreshes per second while the
            // window is active.
            _IdeTimer.Interval = 300;
            _IdeTimer.Start();

            // Filter and relay keyboard presses messages - to IDE and its componenets
            Application.AddMessageFilter(this);
        }

        private void UninitializeIdeRelaying()
        {
            // The message filter is removed and the timer stopped first, so no key or tick
            // handling runs against components being uninitialized. Panes and Menus save their
            // state before Uninitialize.
            Logger.Add("Uninitializing Ide Relaying...");

            Application.RemoveMessageFilter(this);

            if (_IdeTimer != null)
            {
                _IdeTimer.Tick -= new EventHandler(IdeTimer_Tick);
                _IdeTimer.Stop();
                _IdeTimer = null;
            }

            // Settings manager
            SettingsManager.OnChange -= Settings_OnChange;

            if (_IdeAppImpl != null)
            {
                // Import Relay
                _IdeAppImpl.Transforms.OnImport -= new ExecutionEventHandler(Transforms_OnImport);
                // Policies Background Worker: Process Relay
                _IdeAppImpl.API.OnSyncPolicies -= new EventHandler(API_OnSyncPolicies);
                // Clearing these fields here means later code that reaches them sees null, which
                // the Shutdown checks allow for.
                _IdeAppImpl = null;
            }
            if (_IdeComImpl != null)
            {
                // QuickFindReplace Status Notify
                _IdeComImpl.QuickFindReplace.StatusChanged -= new OnStatusEventHandler(IdeQuickFindReplace_StatusChanged);

                // SearchBarImpl
                _IdeComImpl.SearchBar?.Uninitialize();

                // Workspace Relaying
                if (_IdeComImpl.Workspace != null)
                {
                    _IdeComImpl.Workspace.OnException -= new ExceptionEventHandler(Workspace_OnException);
                    _IdeComImpl.Workspace.OnSkippedUris -= new OnSkippedUrisEventHandler(Workspace_OnSkippedUris);
                    _IdeComImpl.Workspace.Uninitialize();
                }

                // FoldersImpl Raiser: Folder Registry Event Handlers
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
                    _IdeComImpl.Folders.Uninitialize();
                }

                // IdeTaskPanel Raiser
                if (_IdeComImpl.TaskPanel != null)
                {
                    _IdeComImpl.TaskPanel.IdeTaskExecute -= new IdeTaskCmdEventHandler(IdeTskMngr_Execute);
                    _IdeComImpl.TaskPanel.IdeTaskUpdate -= new IdeTaskCmdEventHandler(IdeTskMngr_Update);
                    _IdeComImpl.TaskPanel.Uninitialize();
                }

                // IdePanes Raiser
                if (_IdeComImpl.Panes != null)
                {
                    _IdeComImpl.Panes.IdePaneAction -= new IdePaneActionEventHandler(IdePanes_Action);
                    _IdeComImpl.Panes.IdePaneAttach -= new IdePaneEventHandler(IdePanes_Attach);
                    _IdeComImpl.Panes.IdePanePopupMenu -= new IdePaneEventHandler(IdePanes_PopupMenu);
                    _IdeComImpl.Panes.SaveState();
                    _IdeComImpl.Panes.Uninitialize();
                }

                // IdeMenus Raiser
                if (_IdeComImpl.Menus != null)
                {
                    _IdeComImpl.Menus.IdeStatusPaneDoubleClick -= new IdeStatusPaneEventHandler(IdeMenus_StatusPaneDoubleClick);
                    _IdeComImpl.Menus.IdeStatusPaneClick -= new IdeStatusPaneEventHandler(IdeMenus_StatusPaneClick);
                    _IdeComImpl.Menus.IdeTab -= new IdeMenuTabEventHandler(IdeMenus_Tab);
                    _IdeComImpl.Menus.IdeMenuPopup -= new IdeMenuPopupEventHandler(IdeMenus_Popup);
                    _IdeComImpl.Menus.IdeMenuNotify -= new IdeMenuNotifyEventHandler(IdeMenus_Notify);
                    _IdeComImpl.Menus.IdeMenuUpdate -= new IdeMenuActionEventHandler(IdeMenus_Update);
                    _IdeComImpl.Menus.IdeMenuExecute -= new IdeMenuCmdEventHandler(IdeMenus_Execute);
                    _IdeComImpl.Menus.SaveState();
                    _IdeComImpl.Menus.Uninitialize();
                }

                // MDI Client
                if (_IdeComImpl.MdiClient != null)
                {
                    _IdeComImpl.MdiClient.Leave -= new EventHandler(IdeMdiClient_Leave);
                    _IdeComImpl.MdiClient.Enter -= new EventHandler(IdeMdiClient_Enter);
                }

                // Clearing the shared reference here means any late handler using _IdeComImpl
                // would see null.
                _IdeComImpl = null;
            }

            // Notify on crash
            RecoveryManager.OnSave -= new EventHandler(RecoveryManager_OnSave);
        }

        /// <summary>
        /// Skips the tick while a previous tick is running, the window is inactive or minimized, or
        /// the app is shutting down. It computes the state flags once and applies them to the menus
        /// and, when its pane is shown, the task panel. Errors are swallowed and the busy flag is
        /// reset after the try.
        /// </summary>
        private void IdeTimer_Tick(object sender, EventArgs e)
        {
            // Ignore recursive calls, disposed or minmized windows
            if (_TimerIsBusy || !_IsActive || MyApp.IsShuttingDown || WindowState == FormWindowState.Minimized)
                return;

            _TimerIsBusy = true;
            // Update the enabled\disabled state...
            // of menus, toolbars and whatever class object that implements IdeCommand... and is linked to the wrapper
            try
            {
                var flags = GetCmdActionStateFlags();
                _IdeComImpl.Menus.UpdateActions(flags);
                if (_IdeComImpl.Panes.IsTaskPaneShown)
                    _IdeComImpl.TaskPanel.UpdateActions(flags);
            }
            catch { }
            _TimerIsBusy = false;
        }

        /// <summary>
        /// Combines Server when connected, Active when an MDI child exists, and AppActive when one
        /// of the tool windows has focus. For example, connected with one child open and the folder
        /// tree focused gives Server | Active | AppActive; with nothing open and not connected it
        /// stays None.
        /// </summary>
        private IdeCmdActionState GetCmdActionStateFlags()
        {
            var flags = IdeCmdActionState.None;
            try
            {
                // Indicate client connection
                if (Connected)
                    flags |= IdeCmdActionState.Server;
                // Indicate MDI child state
                if (ActiveMdiChild != null)
                    flags |= IdeCmdActionState.Active;
                // Indicate application state
                if (Focused)
                    flags |= IdeCmdActionState.AppActive;
            }
            catch { }
            return flags;
        }

        /// <summary>
        /// True only when one of the IDE's tool windows has focus; an MDI child having focus does
        /// not count. The getter also selects the folder tree when no control is active and the
        /// navigation bar is not focused, and since GetCmdActionStateFlags reads it on each timer
        /// tick, that selection can happen on any tick.
        /// </summary>
        public override bool Focused
        {
            // Folders\Explorer forms can close any time - references removed - from memory
            get
            {
                // The folders, task manager and error list forms are treated as required; if any
                // is gone, as after Shutdown, the result is false.
                if (_IdeFolders == null || _IdeTaskManager == null || _IdeErrorList == null)
                    return false;

                // Focus Folders TreeView - when Navbar is not focused
                if (ActiveControl == null && !_IdeFolders.NavBarFocused)
                    _IdeFolders.TreeView1.Select();

                if (_IdeFolders.Focused || _IdeTaskManager.Focused || _IdeErrorList.Focused)
                    return true; // Exit Function

                // Can be closed at the client user's will
                if (_IdeSearchOptions != null && _IdeSearchOptions.Focused)
                    return true;
                if (_IdeEvents != null && _IdeEvents.Focused)
                    return true;
                if (_IdeDocViewer != null && _IdeDocViewer.Focused)
                    return true;
                if (_IdeFindReplace != null && _IdeFindReplace.Focused)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// True only while the folder tree form exists and has focus; the edit-command handlers use
        /// it to leave Cut, Copy and Paste to the tree.
        /// </summary>
        public bool FoldersFocused => _IdeFolders != null && _IdeFolders.Focused;

        /// <summary>
        /// These overloads forward unchanged to the base implementation; they differ only in how
        /// the recipient is chosen: broadcast, one IdeForm, any Form, or forms of a given type.
        /// </summary>
        public IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, e);
        }

        public IdeMsgEventArgs SendIdeMessage(object sender, IdeForm recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }

        public IdeMsgEventArgs SendIdeMessage(object sender, Form recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }

        public IdeMsgEventArgs SendIdeMessage(object sender, Type recipient, IdeMsgEventArgs e)
        {
            return base.SendIdeMessage(sender, recipient, e);
        }

        #region MESSAGE FILTERS and Related Handlers

        protected override void WndProc(ref Message m)
        {
            // WM_CLOSE
            if (m.Msg == 0x0010)
            {
                // TriState.Default is passed here and in CloseAll, while Disconnect
                // passes IndeterminateValue; the value decides which changed forms Windows treats
                // as needing a prompt.
                if (SaveChangedForms(TriState.Default))
                    return;
                // Closing is raised and Shutdown runs before base.WndProc destroys the window.
                // Returning without calling the base handler, as the cancel branch does, leaves
                // the window open.
                IdeAppEvents.RaiseOnClosing();
                Shutdown();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 0x0100 is WM_KEYDOWN and 65 is the virtual-key code for A. With Ctrl held in a multiline
        /// TextBox it runs Select All on that box. It returns false, so the key message is still
        /// delivered normally.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            // Handle 'Ctrl+A' from control is pressed, only
            if (m.Msg == 0x0100 && m.WParam.ToInt32() == 65 && GdmGlobals.IsCtrlPressed)
            {
                var txt = Control.FromHandle(m.HWnd) as TextBox;
                if (txt != null && txt.Multiline)
                    GdmGlobals.ProcessEditCmd(txt.Handle, (int) MenuId.EditSelectAll);
            }
            return false;
        }

        #endregion

        #region MdiClient Event Handlers

        /// <summary>
        /// Entering the MDI client area clears the folder focus flag and, when an IdeForm is active
        /// and no teardown is running, sends it ActivateLoad.
        /// </summary>
        private void IdeMdiClient_Enter(object sender, EventArgs e)
        {
            // Indicate that Folders do not has the focus
            _IdeComImpl.Folders.HasFocus = false;

            if (MyApp.IsShuttingDown || MyApp.IsDisconnecting)
                return;

            if (!(ActiveMdiChild is IdeForm))
                return;

            var frm = (IdeForm)ActiveMdiChild;
            SendIdeMessage(this, frm, new IdeMsgEventArgs(IdeMsg.ActivateLoad, new HandleableEventArgs()));
        }

        private void IdeMdiClient_Leave(object sender, EventArgs e)
        {
            // Indicate that we have come back and that we again have the focus
            _IdeComImpl.Folders.HasFocus = true;
        }

        #endregion

        private void IdeQuickFindReplace_StatusChanged(object sender, StatusEventArgs e)
        {
            // Status text from quick find is shown in the main status bar.
            SetStatusText(e.Text);
        }

        #region Insert\Overwrite Handler

        private void frmIde_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Insert before child controls. Each press flips
            // the mode, shows OVR or INS in the status pane and broadcasts OverwriteMode to all
            // recipients.
            if (e.KeyCode != Keys.Insert)
                return;
            // Toggle Mode
            _OverwriteMode = !_OverwriteMode;
            // Reflect Mode
            MyApp.IdeCom.Menus.InsertStatusPane.Text = (_OverwriteMode) ? "OVR" : "INS";
            // Notify mode changed
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.OverwriteMode, IdeMsgOption.AllRecipients, EventArgs.Empty));
        }

        #endregion //Insert\Overwrite Handler
    }
}
