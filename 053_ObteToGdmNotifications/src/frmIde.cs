/*
 * Runs as a hidden tray host that connects to a notification server, queues the notifications
 * relayed to it and shows them as tray popups. RelayNotification adds each one to a queue, and a
 * one-second timer posts BeginDispatch once the configured interval has elapsed; BeginDispatch
 * takes the oldest entry, plus identical ones when grouping is on, keeps them as the recent list
 * and shows them in a popup whose actions open a report or dismiss them at the server. The tray
 * menu drives connect, disconnect, options, silent mode and exit, and flags set around modal calls
 * disable menu items while those calls run. Connecting goes Shown or menu → ShowConnect →
 * Dialogs_OnConnection → Connect → StartTimer; Disconnect and closing the form undo this. The
 * interface members forward to the objects exposed by MyApp.IdeApp.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ObteTo.Gdm.Notifications
{
    internal partial class frmIde : Form, ObteTo.Gdm.Extensibility.IAppExt, ObteTo.Gdm.Extensibility.IApp, IGdmAPI, IGdmBaseAPI
    {
        /// <summary>
        /// While true, the next relayed notification is shown at once instead of waiting for the
        /// timer; StartTimer sets it and StopTimer clears it.
        /// </summary>
        private bool _FirstDispatch = true;
        private bool _DisplayAlerts = true;
        /// <summary>
        /// Queue of pending notifications, oldest at index 0; BeginDispatch removes entries from it
        /// as it shows them.
        /// </summary>
        private readonly ReadOnlyNotificationsWrapper _Notifications;
        /// <summary>
        /// The notifications shown in the latest popup, which ShowDetails and BeginDismiss act on;
        /// null after StopTimer.
        /// </summary>
        private ReadOnlyNotificationsWrapper _RecentList;
        private bool _ConsolidateEvents = true;
        /// <summary>
        /// Number of one-second timer ticks between dispatches, recomputed by UpdateSettings.
        /// </summary>
        private int _DispatchInterval = 5;
        private Timer _IdeTimer;
        private int _DispatchCounter;
        private bool _Connecting;
        private bool _Started;
        private bool _Opened;
        /// <summary>
        /// Guards BeginDispatch against running again while it is still building or showing a
        /// popup.
        /// </summary>
        private bool _Busy;
        /// <summary>
        /// Set by StopTimer and cleared by StartTimer; the queued dispatch and dismiss steps check
        /// it and do nothing once it is set.
        /// </summary>
        private bool _Aborted;
        /// <summary>
        /// _DlgOpened and _TskOpened are true while a modal dialog or task dialog runs, so
        /// ContextMenu_Popup can disable items that would open another one.
        /// </summary>
        private bool _DlgOpened;
        private bool _TskOpened;

        public frmIde()
        {
            InitializeComponent();
            _Notifications = new ReadOnlyNotificationsWrapper();
        }

        /// <summary>
        /// Event handler to display a single notification on the TrayAlert popup.
        /// </summary>
        private void ShowNotification(NotificationEventArgs e)
        {
            // In silent mode or during shutdown the notification is dropped; it is still the
            // recent list, so the details and dismiss actions cover it.
            if (MyApp.IsShuttingDown || !_DisplayAlerts)
                return;
            var msg = new StringBuilder(512);
            // Each line is built from the notification fields; the status line is added last and
            // only when the status is positive.
            msg.AppendLine("Action: " + Strings.StrConv(e.Action, StrConvType.ProperCase));
            msg.AppendLine("Entity: " + Strings.StrConv(e.Entity, StrConvType.ProperCase));
            msg.AppendLine("Uri: " + e.Uri);
            if (e.Status > 0)
                msg.Append("Status:" + e.Status.ToString());
            // The action text holds two actions separated by a newline;
            // TrayAlert1_PopupActionClicked handles ids 1 and 2 as details and dismiss.
            TrayAlert1.ShowPopup("Veldelia Notification", msg.ToString(), "More Details" + Environment.NewLine + "Dismiss",
                                GetNotificationImage(e.Uri));
        }   // ShowNotification

        /// <summary>
        /// Event handler to display multiple notifications on the TrayAlert popup.
        /// </summary>
        private void ShowNotifications(MultipleNotificationsEventArgs e)
        {
            // Reached only for groups of two or more, which BeginDispatch builds only when every
            // extra item matched the first one through IsEventIdentical.
            if (MyApp.IsShuttingDown || !_DisplayAlerts)
                return;
            var msg = new StringBuilder(1024);
            // Action and entity come from the first notification, which stands for the whole
            // group.
            msg.AppendLine("Action: " + Strings.StrConv(e.Notifications[0].Action, StrConvType.ProperCase));
            msg.AppendLine("Entity: " + Strings.StrConv(e.Notifications[0].Entity, StrConvType.ProperCase));
            // Only the URIs differ between group members, so they are listed once each and joined
            // with commas.
            msg.AppendLine("Uris: " + e.Notifications.GetUris().Distinct(true).Join(", "));
            TrayAlert1.ShowPopup("Veldelia Notification", msg.ToString(), "More Details" + Environment.NewLine + "Dismiss",
                                 GetNotificationImage(e.Notifications[0].Uri, true));
        }   // ShowNotifications

        /// <summary>
        /// Show the "About Us" dialog modally.
        /// </summary>
        public void ShowAppAbout(IWin32Window owner = null)
        {
            WaitCursor.Show();
            // The owner defaults to MyApp.IdeMain when none is passed; the form's DialogResult
            // takes the About dialog's result.
            using (var dlg = new frmAbout())
                DialogResult = dlg.ShowDialog(owner ?? MyApp.IdeMain);
        }   // ShowAppAbout

        /// <summary>
        /// Clear the recent list of all notifications.
        /// </summary>
        public void Dismiss()
        {
            // The work is posted to the message queue, so it runs after the current handler, such
            // as the popup click, has returned.
            if (!_Aborted)
                this.BeginInvoke(new Action(BeginDismiss));
        }   // Dismiss

        /// <summary>
        /// Clear the recent list of all notifications (asynchronous).
        /// </summary>
        private void BeginDismiss()
        {
            // Does nothing after StopTimer or when no popup has been shown yet.
            if (_Aborted || _RecentList is null || _RecentList.Count == 0)
                return;
            // Sends the ids of every notification in the last popup to the server and then empties
            // the list, so a second dismiss has nothing to send.
            MyApp.API.DismissNotifications(_RecentList.GetIds(), null);
            _RecentList.Clear();
        }   // BeginDismiss

        /// <summary>
        /// Show the details of the recent notifications via the Report dialog.
        /// </summary>
        public void ShowDetails()
        {
            ShowDetails(null);
        }   // ShowDetails

        /// <summary>
        /// Show the details of the recent notifications via the Report dialog.
        /// </summary>
        /// <param name="owner">An object that implements System.Windows.Forms.IWin32Window.</param>
        public void ShowDetails(IWin32Window owner)
        {
            // Only opens the report when a popup has been shown since the last stop; the report
            // lists every notification in that popup.
            if (!_Aborted && _RecentList is object && _RecentList.Count > 0)
                MyApp.Transforms.ShowReport(new ReportTask(_RecentList.AsNotifications()), owner, true);
        }   // ShowDetails

        /// <summary>
        /// Get the current Notification settings.
        /// </summary>
        private void UpdateSettings()
        {
            // Both settings are summed into a tick count; with an auto-hide of 5 and a delay of 2,
            // IdeTimer_Tick dispatches every 7 ticks, about 7 seconds.
            _DispatchInterval = GlobalSettings.AlertAutoHideInterval + GlobalSettings.AlertDelayInterval;
            _ConsolidateEvents = GlobalSettings.AlertGrouping;
        }   // UpdateSettings

        /// <summary>
        /// Get the image that will be displayed on the TrayAlert.
        /// </summary>
        private static Image GetNotificationImage(string uri, bool multiple = false)
        {
            // Model URIs get one image for a single notification and another for a group; template
            // URIs get a third, and any other URI gets no image.
            if (UriBase.IsModelUri(uri))
                return GlobalResources.LoadGlbResImage(multiple ? 1203 : 1204, ImageSize.Large);
            if (UriBase.IsTemplateUri(uri))
                return GlobalResources.LoadGlbResImage(1201, ImageSize.Large);
            return null;
        }   // GetNotificationImage

        /// <summary>
        /// Show the balloon info tip.
        /// </summary>
        public void ShowBalloonTip(string description)
        {
            TrayAlert1.ShowBalloonTip(AppInfo.Title, description);
        }   // ShowBalloonTip

        /// <summary>
        /// Event handler that gets called when the tray context menu is about to be displayed.
        /// </summary>
        public void ContextMenu_Popup(object sender, EventArgs e)
        {
            // Connect is shown only while disconnected and Disconnect only while connected; both
            // are disabled during a connection attempt or while a dialog is open.
            TrayAlert1.ContextMenu.MenuItems["902"].Visible // Connect...
                = !Connected;
            TrayAlert1.ContextMenu.MenuItems["902"].Enabled
                = !_DlgOpened && !_Connecting && !_TskOpened;

            TrayAlert1.ContextMenu.MenuItems["915"].Visible // Disconnect
                = Connected;
            TrayAlert1.ContextMenu.MenuItems["915"].Enabled
                = !_DlgOpened && !_Connecting && !_TskOpened;

            // The notifications manager also needs a live connection and must not be disabled by
            // group policy.
            TrayAlert1.ContextMenu.MenuItems["1560"].Enabled
                = Connected && !_DlgOpened && !_TskOpened && !GroupPolicies.DisableNotificationsManager;

            TrayAlert1.ContextMenu.MenuItems["903"].Enabled // Options...
                = !_DlgOpened && !_TskOpened;

            TrayAlert1.ContextMenu.MenuItems["1056"].Enabled // About...
                = !_DlgOpened && !_TskOpened;

            // The check mark shows that silent mode is on, which means alerts are off.
            TrayAlert1.ContextMenu.MenuItems["1787"].Checked // Silent Mode
                = !_DisplayAlerts;

            // Brings an open owned dialog to the front so it is not hidden behind other windows
            // when the menu opens.
            if (OwnedForms.Length > 0)
                OwnedForms[0].BringToFront();
        }   // ContextMenu_Popup

        /// <summary>
        /// Event handler that gets called when the user clicks on the tray context menu.
        /// </summary>
        public void ContextMenu_Click(object sender, EventArgs e)
        {
            // The cases match the Name values given to the menu items in frmIde_Load.
            switch (((MenuItem)sender).Name ?? "")
            {
                case "902": // "Connect..."
                    {
                        // Each modal call is wrapped in _DlgOpened, so the menu disables
                        // conflicting items until the call returns.
                        _DlgOpened = true;
                        ShowConnect();
                        _DlgOpened = false;
                        break;
                    }

                case "915": // "Disconnect"
                    {
                        _DlgOpened = true;
                        Disconnect();
                        _DlgOpened = false;
                        break;
                    }

                case "1560": // "Notifications..."
                    {
                        _DlgOpened = true;
                        Types.ShowNotificationsManager(this, false);
                        _DlgOpened = false;
                        break;
                    }

                case "903": // "Options..."
                    {
                        _DlgOpened = true;
                        Types.ShowNotificationOptions(ObteTo.Gdm.Types.NotificationOptionPage.Alerts, this);
                        _DlgOpened = false;
                        break;
                    }

                case "1787": // "Turn on/off Silent Mode"
                    {
                        // Silent mode only stops popups and sounds; notifications keep being
                        // queued and dispatched.
                        _DisplayAlerts = !_DisplayAlerts;
                        break;
                    }

                case "1056": // "About..."
                    {
                        _DlgOpened = true;
                        ShowAppAbout();
                        _DlgOpened = false;
                        break;
                    }

                case "502": // "Exit"
                    {
                        // Closing the form runs frmIde_FormClosing, which disconnects and releases
                        // the app.
                        Close();
                        break;
                    }
            }   // switch
        }   // ContextMenu_Click

        /// <summary>
        /// Event handler that gets called when the user clicks on a popup action.
        /// </summary>
        private void TrayAlert1_PopupActionClicked(object sender, Controls.TrayAlertPopupEventArgs e)
        {
            // The popup is closed first, then the chosen action runs.
            TrayAlert1.ClosePopup();
            switch (e.Id)
            {
                // Show details
                case 1:
                    {
                        ShowDetails(this);
                        break;
                    }

                // Dismiss
                case 2:
                    {
                        Dismiss();
                        break;
                    }
            }   // switch
        }   // TrayAlert1_PopupActionClicked

        /// <summary>
        /// Event handler that gets called when the state of the TrayAlert popup changed.
        /// </summary>
        private void TrayAlert1_PopupStateChanged(object sender, EventArgs e)
        {
            // The sound plays once, when the popup starts expanding, and never in silent mode or
            // during shutdown.
            if (MyApp.IsShuttingDown || !_DisplayAlerts)
                return;
            // Play notification sound
            if (TrayAlert1.PopupState == ObteTo.Gdm.Controls.TrayAlertState.Expanding)
                GdmGlobals.PlaySound(GlobalSettings.AlertSound);
        }   // TrayAlert1_PopupStateChanged

        /// <summary>
        /// Handle the SettingsChanged event.
        /// </summary>
        private void IdeApp_SettingsChanged(object sender, SettingEventArgs e)
        {
            // Only the alert settings key is handled; other keys are ignored.
            switch (e.Key ?? "")
            {
                case "Settings.Alerts":
                    {
                        TrayAlert1.ApplyTheme(GlobalSettings.AlertTheme);
                        TrayAlert1.Animation = GlobalSettings.AlertAnimation;
                        TrayAlert1.Timeout = GlobalSettings.AlertTimeout;
                        // A running timer uses the new interval on its next tick, because
                        // IdeTimer_Tick reads _DispatchInterval each time.
                        UpdateSettings();
                        break;
                    }
            }   // switch
        }   // IdeApp_SettingsChanged

        /// <summary>
        /// Called from the IdeApp whenever a notification is received.
        /// </summary>
        internal void RelayNotification(NotificationEventArgs notification)
        {
            // Every notification is queued; only the first one after StartTimer triggers an
            // immediate dispatch, and later ones wait for the timer.
            _Notifications.Add(notification);
            if (_FirstDispatch == true)
            {
                _FirstDispatch = false;
                Dispatch();
            }
        }   // RelayNotification

        /// <summary>
        /// Start processing notifications.
        /// </summary>
        private void BeginDispatch()
        {
            // An empty queue, a dispatch already in progress or a stopped timer each end the call
            // at once.
            if (_Notifications.Count == 0 || _Busy || _Aborted)
                return;
            _Busy = true;
            try
            {
                var list = new ReadOnlyNotificationsWrapper();
                // The oldest queued notification always leads the popup.
                var item = _Notifications[0];
                list.Add(item);
                _Notifications.Remove(item);
                if (_ConsolidateEvents && _Notifications.Count > 0)
                {
                    // Identical notifications are moved into the popup; after each RemoveAt the
                    // index goes back one so the item that slid into that slot is checked.
                    // Example: queue [A, B, A2, C] with A2 identical to A gives popup [A, A2] and
                    // leaves [B, C].
                    for (int i = 0; i < _Notifications.Count; i++)
                    {
                        if (_Notifications[i].IsEventIdentical(item))
                        {
                            list.Add(_Notifications[i]);
                            _Notifications.RemoveAt(i);
                            i -= 1;
                        }
                    }
                }

                // The recent list is replaced even when the popup is later suppressed by silent
                // mode.
                _RecentList = list;
                if (list.Count == 1)
                {
                    // The InvokeRequired check keeps the popup call on the form's thread,
                    // whichever thread runs this code.
                    if (InvokeRequired)
                        Invoke(new Action<NotificationEventArgs>(ShowNotification), new object[] { new NotificationEventArgs(list[0]) });
                    else
                        ShowNotification(new NotificationEventArgs(list[0]));
                }
                else if (InvokeRequired)
                    Invoke(new Action<MultipleNotificationsEventArgs>(ShowNotifications), new object[] { new MultipleNotificationsEventArgs(list, true) });
                else
                    ShowNotifications(new MultipleNotificationsEventArgs(list, true));
            }
            catch
            {
            }

            // The empty catch above swallows any exception, so this line always resets the busy
            // flag.
            _Busy = false;
        }   // BeginDispatch

        /// <summary>
        /// Start or restart the IDE timer.
        /// </summary>
        private void StartTimer()
        {
            // The interval is read from the settings before the first tick.
            UpdateSettings();
            _IdeTimer = new Timer();
            _IdeTimer.Tick += IdeTimer_Tick;
            // Ticks every second; IdeTimer_Tick counts ticks up to _DispatchInterval.
            _IdeTimer.Interval = 1000;
            _IdeTimer.Enabled = true;
            // Arms an immediate dispatch for the first notification and clears the abort flag so
            // dispatching can run again after a stop.
            _FirstDispatch = true;
            _Started = true;
            _Aborted = false;
        }   // StartTimer

        /// <summary>
        /// Event handler that gets fired with each Timer tick.
        /// </summary>
        private void IdeTimer_Tick(object sender, EventArgs e)
        {
            // Once the count reaches the interval it resets and a dispatch is posted to the
            // message queue instead of running inside the tick.
            _DispatchCounter += 1;
            if (_DispatchCounter >= _DispatchInterval)
            {
                _DispatchCounter = 0;
                this.BeginInvoke(new Action(BeginDispatch));
            }
        }   // IdeTimer_Tick

        /// <summary>
        /// Stop the IDE timer.
        /// </summary>
        public void StopTimer()
        {
            if (!_Started)
                return;
            // The abort flag is set before DoEvents, so dispatch or dismiss calls still waiting in
            // the queue run now and return without doing anything.
            _Aborted = true;
            Application.DoEvents();
            // Pending notifications are dropped, and the recent list is cleared so details and
            // dismiss have nothing to act on.
            _Notifications.Clear();
            _RecentList = null;
            if (_IdeTimer is object)
            {
                _IdeTimer.Tick -= IdeTimer_Tick;
                _IdeTimer.Dispose();
                _IdeTimer = null;
            }

            _DispatchCounter = 0;
            _Started = false;
            // A notification arriving before the next StartTimer therefore does not dispatch at
            // once.
            _FirstDispatch = false;
        }   // StopTimer

        /// <summary>
        /// Reset the dispatch timer and process the notifications.
        /// </summary>
        public void Dispatch()
        {
            // Resetting the counter makes the next timed dispatch wait a full interval after this
            // one.
            _DispatchCounter = 0;
            if (!_Aborted)
                this.BeginInvoke(new Action(BeginDispatch));
        }   // Dispatch

        /// <summary>
        /// Update the TrayAlert icon based on current connection status.
        /// </summary>
        internal void SetSocketStatus(ConnectionStatus status)
        {
            // Status changes during disconnect or shutdown are ignored; Disconnect sets its own
            // icon and text.
            if (MyApp.IsDisconnecting || MyApp.IsShuttingDown)
                return;
            if (status == ConnectionStatus.Connected)
            {
                TrayAlert1.Icon = ResModule.LoadResIcon("GDMNS_ONLINE", ImageSize.Small);
                TrayAlert1.Text = AppInfo.Title + " - Online" + Environment.NewLine + MyApp.ServerUri.Name + " (" + MyApp.IdeApp.Version + ")";
                // The balloon text depends on whether a connection has been reported before; after
                // this the other string is used until Disconnect resets _Opened.
                ShowBalloonTip(ResModule.LoadResString(_Opened ? 107 : 105));
                _Opened = true;
            }
            else
            {
                TrayAlert1.Icon = ResModule.LoadResIcon("GDMNS_OFFLINE", ImageSize.Small);
                TrayAlert1.Text = AppInfo.Title + " - Offline" + Environment.NewLine + MyApp.ServerUri.Name + " (" + MyApp.IdeApp.Version + ")";
                // Only the first condition that holds picks the offline message: no network, then
                // the server not connected, then the socket not connected; if none holds, no
                // balloon is shown.
                if (!Ixbetia.WinACL.NetworkStatusMonitor.IsNetworkAvailable())
                {
                    ShowBalloonTip(ResModule.LoadResString(221));
                }
                else if (MyApp.Connected && MyApp.ServerStatus != ConnectionStatus.Connected)
                {
                    ShowBalloonTip(ResModule.LoadResString(222));
                }
                else if (MyApp.Listening && MyApp.SocketStatus != ConnectionStatus.Connected)
                {
                    ShowBalloonTip(ResModule.LoadResString(223));
                }
            }
        }   // SetSocketStatus

        /// <summary>
        /// Prompt the user to login to the notification server.
        /// If automatic login, then connect to the last connected notification server.
        /// </summary>
        private void ShowConnect(string serverName = null, bool automatic = false)
        {
            // An automatic start without a server name reconnects to the last server saved by
            // Connect and marks it to abort on failure; if GetServer returns null, nothing
            // happens.
            if (string.IsNullOrWhiteSpace(serverName) && automatic)
            {
                var uriLocal = Dialogs.GetServer(SettingsManager.GetRegValueAsString("Servers", "NotificationServer", ""));
                if (uriLocal == null)
                    return;
                uriLocal.SetParameterAsBoolean("AbortOnFailure", true);
                serverName = uriLocal.GetUri();
            }

            // _Connecting disables Connect and Disconnect in the tray menu until the select-server
            // dialog returns.
            _Connecting = true;
            MyApp.IsDisconnecting = false;
            Dialogs.Banner = ResModule.LoadResImage("GDMNS_CBANNER", ImageSize.Small);
            // The handler is attached only while the select-server dialog runs and is removed
            // afterwards, so repeated connects do not attach it more than once.
            Dialogs.OnConnection += Dialogs_OnConnection;
            if (!string.IsNullOrWhiteSpace(serverName))
                Dialogs.ShowSelectServer(serverName, null);
            else
                Dialogs.ShowSelectServer(automatic, null);
            Dialogs.OnConnection -= Dialogs_OnConnection;
            Dialogs.Banner = null;
            _Connecting = false;
        }   // ShowConnect

        /// <summary>
        /// Connect to notification server synchronously and perform additional login tasks.
        /// </summary>
        private void Connect(ServerUri uri)
        {
            // The connection is tried synchronously; if it fails, nothing else runs.
            MyApp.IdeApp.Connect(uri);
            if (!MyApp.IdeApp.Connected)
                return;
            // Without the notifications product permission the user sees an error and is
            // disconnected again.
            if (!MyApp.IdeApp.FeatureControl.HasPermission(ProductKind.Notifications))
            {
                _TskOpened = true;  // prevent any conflict attempts to show taskdialog
                ErrorDialog.Show(GenericError.ProductAccess, TaskDialogIcon.None, TaskDialogButton.OK, null, this);
                _TskOpened = false;
                Disconnect();
                return;
            }
            // The trimmed server name is saved so the next automatic start can reconnect to it.
            SettingsManager.SetRegValue("Servers", "NotificationServer", Strings.Trim(uri.Name));
            SettingsManager.Save();
            // StartTimer runs before notifications start, so the abort flag is already cleared and
            // the first notification is dispatched at once.
            StartTimer();
            MyApp.IdeApp.StartNotifications();
        }   // Connect

        /// <summary>
        /// Event handler that corresponds to the Dialogs OnConnection event.
        /// </summary>
        private void Dialogs_OnConnection(object sender, ConnectionEventArgs e)
        {
            // Test connections from the dialog are ignored.
            if (e.Testing) return;
            using (new WaitCursor())
            {
                // The URI is cloned, so setting the client name, version and password leaves the
                // dialog's URI unchanged.
                var uri = e.ServerUri.Clone();
                uri.ClientName = "GdmNotifications";
                uri.ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (MyApp.IdeApp.PerformLoginTasks(uri, e, out LoginOption options))
                {
                    if (options.HasFlag(LoginOption.ChangePasswordAtNextLogon))
                    {
                        // When the password had to be changed and the dialog supplies an updated
                        // URI, its password is used for this connection.
                        if (e.Update && e.UpdateUri is object)
                        {
                            TaskDialog.Show("Change Password", ResModule.LoadResString(218), TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.OK, null, null);
                            uri.Password = e.UpdateUri.Password;
                        }
                    }

                    WaitCursor.Show();
                    // The options added here (CorsOrigins, Encryption, CorsAllowCredentials,
                    // SecurityPolicyExt) have no counterpart in 014's ServerOption.
                    Connect(uri);
                }
                else if (options.HasFlag(LoginOption.PasswordExpires))
                {
                    // When login tasks fail, a warning is shown for an expiring password or for a
                    // required password change.
                    TaskDialog.Show(ResModule.LoadResString(217), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
                }
                else if (options.HasFlag(LoginOption.ChangePasswordAtNextLogon))
                {
                    TaskDialog.Show(ResModule.LoadResString(216), TaskDialogIcon.Warning, TaskDialogButton.OK, null, null);
                }

                // Cancel is set on every path that is not a test connection, whether or not the
                // login succeeded.
                e.Cancel = true;
            }
        }   // Dialogs_OnConnection

        /// <summary>
        /// Break the connection to notifications server.
        /// </summary>
        private void Disconnect()
        {
            using (new WaitCursor())
            {
                // IsDisconnecting makes SetSocketStatus ignore status changes while the connection
                // is torn down.
                MyApp.IsDisconnecting = true;
                // The timer stops before the app aborts and stops notifications, so no dispatch
                // runs during teardown.
                StopTimer();
                MyApp.IdeApp.Abort();
                MyApp.IdeApp.StopNotifications();
                Application.DoEvents();
                if (!MyApp.IsShuttingDown)
                {
                    // During shutdown the tray icon is not updated and no balloon is shown.
                    TrayAlert1.Icon = ResModule.LoadResIcon("GDMNS", ImageSize.Small);
                    TrayAlert1.Text = AppInfo.Title + " - Offline";
                    ShowBalloonTip(ResModule.LoadResString(108));
                }

                MyApp.IdeApp.Disconnect();
                // Owned dialogs are closed and disposed after the disconnect.
                DisposeAllForms();
                Application.DoEvents();
                // Resetting _Opened makes the next successful connection show the first-connect
                // balloon.
                _Opened = false;
                MyApp.IsDisconnecting = false;
            }

            Application.DoEvents();
        }   // Disconnect

        /// <summary>
        /// Dispose all open forms.
        /// </summary>
        private void DisposeAllForms()
        {
            // Any exception while closing owned forms is swallowed, so Disconnect always
            // continues.
            try
            {
                foreach (Form frm in OwnedForms)
                {
                    frm.Close();
                    frm.Dispose();
                }
            }
            catch
            {
            }
        }   // DisposeAllForms

        /// <summary>
        /// Returns the user permissions for a specified URI.
        /// </summary>
        private Permission GetPermission(string uri)
        {
            return PolicyControl.GetPermission(uri);
        }   // GetPermission

        /// <summary>
        /// Each interface member forwards to a protected property that reads the current value from
        /// MyApp.IdeApp or its API each time it is called.
        /// </summary>
        ServerUri IGdmBaseAPI.ServerUri { get => ServerUri; }
        protected ServerUri ServerUri { get => MyApp.IdeApp.ServerUri; }

        System.Version IGdmBaseAPI.VersionInfo { get => VersionInfo; }
        protected System.Version VersionInfo { get => MyApp.IdeApp.VersionInfo; }

        GdmActions IGdmAPI.API { get => API; }
        GdmBaseActions IGdmBaseAPI.API { get => API; }
        protected GdmActions API { get => MyApp.IdeApp.API; }

        ObteTo.Gdm.Extensibility.ToolsManager Extensibility.IAppExt.Tools { get => Tools; }
        protected ObteTo.Gdm.Extensibility.ToolsManager Tools { get => MyApp.IdeApp.Tools; }

        ObteTo.Gdm.Transforms.TransformManager Extensibility.IAppExt.Transforms { get => Transforms; }
        protected ObteTo.Gdm.Transforms.TransformManager Transforms { get => MyApp.IdeApp.Transforms; }

        ObteTo.Gdm.Security.SecurityManager Extensibility.IAppExt.Security { get => Security; }
        protected ObteTo.Gdm.Security.SecurityManager Security { get => MyApp.IdeApp.Security; }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get => ServerInfo; }
        protected ReadOnlyPropertyItems ServerInfo { get => API.ServerInfo; }

        LicenseControl IGdmBaseAPI.LicenseControl { get => LicenseControl; }
        protected LicenseControl LicenseControl { get => API.LicenseControl; }

        FeatureControl IGdmBaseAPI.FeatureControl { get => FeatureControl; }
        protected FeatureControl FeatureControl { get => API.FeatureControl; }

        PolicyControl IGdmBaseAPI.PolicyControl { get => PolicyControl; }
        protected PolicyControl PolicyControl { get => API.PolicyControl; }

        bool Extensibility.IAppExt.Connected { get => Connected; }
        protected bool Connected { get => MyApp.IdeApp.Connected; }

        ObteTo.Gdm.Data.IManagedDataActions Extensibility.IAppExt.ManagedAPI { get => ManagedAPI; }
        protected ObteTo.Gdm.Data.IManagedDataActions ManagedAPI { get => MyApp.IdeApp.ManagedAPI; }

        ObteTo.Gdm.Data.DataManager Extensibility.IAppExt.Data { get => Data; }
        protected ObteTo.Gdm.Data.DataManager Data { get => MyApp.IdeApp.Data; }

        ObteTo.Gdm.Types.TypesManager Extensibility.IAppExt.Types { get => Types; }
        protected ObteTo.Gdm.Types.TypesManager Types { get => MyApp.IdeApp.Types; }

        ObteTo.Gdm.Dialogs.CommonDialogs ObteTo.Gdm.Extensibility.IApp.Dialogs { get => Dialogs; }
        ObteTo.Gdm.Dialogs.DialogsManager ObteTo.Gdm.Extensibility.IAppExt.Dialogs { get => Dialogs; }
        protected ObteTo.Gdm.Dialogs.DialogsManager Dialogs { get => MyApp.IdeApp.Dialogs; }

        /// <summary>
        /// Event handler that gets called after the form is completely shown.
        /// </summary>
        private void frmIde_Shown(object sender, EventArgs e)
        {
            // The form only hosts the tray control, so it is hidden as soon as it is shown.
            Visible = false;
            var workbook = CommandLineArgs.Current.GetParamValue("/server", true);
            // Connects automatically to the /server argument, or to the last saved server when the
            // argument is missing or blank.
            ShowConnect(workbook, true);
        }

        /// <summary>
        /// Event handler that gets called when the form is first loded.
        /// </summary>
        private void frmIde_Load(object sender, EventArgs e)
        {
            // init TrayAlert1
            TrayAlert1.Icon = ResModule.LoadResIcon("GDMNS", ImageSize.Small);
            // The theme, animation and timeout from the settings override the designer values;
            // IdeApp_SettingsChanged applies them again when they change.
            TrayAlert1.ApplyTheme(GlobalSettings.AlertTheme);
            TrayAlert1.Animation = GlobalSettings.AlertAnimation;
            TrayAlert1.Timeout = GlobalSettings.AlertTimeout;
            TrayAlert1.Text = AppInfo.Title + " - Offline";
            TrayAlert1.ContextMenu = new ContextMenu();
            // The Name given to each item is the key that ContextMenu_Popup and ContextMenu_Click
            // use to find it, so the two must match.
            TrayAlert1.ContextMenu.MenuItems.Add("About Veldelia Notifications", new EventHandler(ContextMenu_Click)).Name = "1056";
            TrayAlert1.ContextMenu.MenuItems.Add("-");
            TrayAlert1.ContextMenu.MenuItems.Add("Connect", new EventHandler(ContextMenu_Click)).Name = "902";
            TrayAlert1.ContextMenu.MenuItems.Add("Disconnect", new EventHandler(ContextMenu_Click)).Name = "915";
            TrayAlert1.ContextMenu.MenuItems.Add("-");
            TrayAlert1.ContextMenu.MenuItems.Add("Notifications...", new EventHandler(ContextMenu_Click)).Name = "1560";
            TrayAlert1.ContextMenu.MenuItems.Add("Options", new EventHandler(ContextMenu_Click)).Name = "903";
            TrayAlert1.ContextMenu.MenuItems.Add("Turn on Silent Mode", new EventHandler(ContextMenu_Click)).Name = "1787";
            TrayAlert1.ContextMenu.MenuItems.Add("-");
            TrayAlert1.ContextMenu.MenuItems.Add("Close", new EventHandler(ContextMenu_Click)).Name = "502";
            TrayAlert1.ContextMenu.Popup += ContextMenu_Popup;

            // init events
            SettingsManager.OnChange += IdeApp_SettingsChanged;
        }   // frmIde_Load

        /// <summary>
        /// Event handler that gets called when the form is closing.
        /// </summary>
        private void frmIde_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting the shutdown flag first suppresses popups, sounds, status updates and the
            // offline balloon while Disconnect runs.
            MyApp.IsShuttingDown = true;
            Disconnect();
            TrayAlert1.ContextMenu.Popup -= ContextMenu_Popup;
            SettingsManager.OnChange -= IdeApp_SettingsChanged;
            // The app is disposed last, after the connection has been closed and the handlers
            // removed.
            MyApp.IdeApp.Dispose();
        }   // frmIde_FormClosing
    }
}
