/*
 * Builds and maintains the IDE's command surface on top of the command-bar host. It registers
 * every command action and keyboard shortcut, lays out either a ribbon or a classic
 * menu-and-toolbar interface, and creates the status bar panes. Initialize must run first and
 * calls InitResources, InitActions and InitMenus in that order: the tab workspace and status bar
 * come from the first step, and the menus add controls by action ids registered in the second.
 * After start-up, the connection handlers retarget the shared Connect control, insert or remove
 * the formula and password commands, and refresh the status icons and message bars. SaveState
 * drops user-created bars before persisting the layout, and static helpers build the context
 * popups that other code attaches to its own command bars.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Microsoft.VisualBasic.CompilerServices;

using AxXtremeCommandBars;
using AxXtremeReportControl;
using XtremeReportControl;
using AxXtremeDockingPane;
using XtremeDockingPane;
using XtremeCommandBars;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Ide;

namespace ObteTo.Gdm.Ide
{
    partial class IdeMenusImpl : IdeMenusExt
    {
        /// <summary>
        /// Titles of the command bars created in InitMenus. DestroyNonStockBars keeps any bar whose
        /// Title is in this set and deletes the rest, so every bar built here must add its exact
        /// title before SaveState runs. A title missing from the set would be deleted on save and
        /// left out of the saved layout. Which titles end up here depends on the ribbon and
        /// navigation-bar settings read at start-up.
        /// </summary>
        HashSet<string> _StockIds = new HashSet<string>();

        /// <summary>
        /// The Connect control. In the ribbon it is the split button in the Home tab's Server
        /// group, whose popup also holds Server Registrations and the recent-server entries; in the
        /// classic layout it is a plain File menu button. OnConnect and OnDisconnect swap its
        /// action between Disconnect (915) and Connect (902), and SyncRecentServers edits its
        /// popup, so InitMenus must set it before any of them run.
        /// </summary>
        CommandBarControl _CmdConnect;

        /// <summary>
        /// All construction work is deferred to Initialize. The constructor only hands the
        /// command-bar host to the base class, through which the CommandBars, StatusBar and action
        /// helpers used below are reached.
        /// </summary>
        public IdeMenusImpl(AxCommandBars commandBars)
            : base(commandBars)
        {
        }

        #region Public Static Methods

        /// <summary>
        /// Overload that starts the chart popup in a new group, the default for this helper.
        /// </summary>
        public static void AddSendToChartCmds(CommandBar control)
        {
            AddSendToChartCmds(control, true);
        }
        
        /// <summary>
        /// Adds an Add to Chart split button (523) whose popup offers a new chart window (628), an
        /// existing saved chart (536), and then one entry per chart already open. Open charts come
        /// from three sources, each listed in its own group: MDI child tabs as 524, owned chart
        /// windows as 525, and external chart windows as 525. Example: tabs 'Chart 1' and 'Chart 2'
        /// plus one floating 'Chart 3' give New, Existing, a separator, two 524 entries, another
        /// separator and one 525 entry described as 'Add to Chart 3 window'.
        /// </summary>
        public static void AddSendToChartCmds(CommandBar control, bool beginGroup)
        {
            // The split button is the popup root and uses the action registered as Add to Chart in
            // InitActions. The group break is set after creation because this AddEx call takes no
            // option flags.
            var cmd = control.AddEx(XTPControlType.xtpControlSplitButtonPopup, 523); cmd.BeginGroup = beginGroup;
            cmd.AddEx(XTPControlType.xtpControlButton, 628);
            // The saved-chart flag is read once, at the moment the popup is built.
            cmd.AddEx(XTPControlType.xtpControlButton, 536).Enabled = MyApp.IdeManager.HasSavedDataCharts;
            // i counts entries within the current loop only, so the first entry from each source
            // opens a group. It is reset before each loop, so three non-empty sources yield three
            // separators and an empty source adds none.
            int i = 0;
            // Takes MDI children of the IMsgHandler type and keeps only data-chart forms. Every
            // tab entry shares id 524, so the window title used as caption and description is what
            // tells the entries apart.
            foreach (Form frm in MyApp.IdeWindows.GetMdiChildren(typeof(IMsgHandler)).Where(p => p is frmDataChart))
            {
                var child = cmd.AddEx(XTPControlType.xtpControlButton, 524, frm.Text);
                child.BeginGroup = (i == 0);
                child.DescriptionText = "Add to " + frm.Text + " tab"; i++;
            }
            i = 0; foreach (Form frm in MyApp.IdeWindows.GetOwnedForms(typeof(IMsgHandler)).Where(p => p is frmDataChart))
            {
                var child = cmd.AddEx(XTPControlType.xtpControlButton, 525, frm.Text);
                child.BeginGroup = (i == 0);
                child.DescriptionText = "Add to " + frm.Text + " window"; i++;
            }
            // The extra filters keep only chart forms that are neither MDI children nor owned, the
            // two kinds the loops above take from their own lists.
            i = 0; foreach (Form frm in MyApp.IdeWindows.GetExternalForms(typeof(IMsgHandler)).Where(p => p is frmDataChart && !p.IsMdiChild && p.Owner == null))
            {
                var child = cmd.AddEx(XTPControlType.xtpControlButton, 525, frm.Text);
                child.BeginGroup = (i == 0);
                child.DescriptionText = "Add to " + frm.Text + " window"; i++;
            }
        }

        /// <summary>
        /// Unlike the chart helper, this overload does not start a new group by default.
        /// </summary>
        public static void AddSendToWorkspaceCmds(CommandBar control)
        {
            AddSendToWorkspaceCmds(control, false);
        }
        
        /// <summary>
        /// Builds the Add to Workspace split button (517): a new workspace window (630), an
        /// existing saved workspace (537, enabled only when saved workspaces exist), then one 526
        /// entry per open workspace window. Only owned windows and unowned external windows are
        /// listed, with no MDI-tab pass as in the chart helper. Example: one owned 'Workspace 1'
        /// and one external 'Workspace 2' give two 526 entries, each heading its own group and
        /// described as 'Add to ... window'.
        /// </summary>
        public static void AddSendToWorkspaceCmds(CommandBar control, bool beginGroup)
        {
            var cmd = control.AddEx(XTPControlType.xtpControlSplitButtonPopup, 517); cmd.BeginGroup = beginGroup;
            cmd.AddEx(XTPControlType.xtpControlButton, 630);
            cmd.AddEx(XTPControlType.xtpControlButton, 537).Enabled = MyApp.IdeManager.HasSavedWorkspaces;
            // Owned workspace windows come first, each as a 526 entry titled with the window's
            // text.
            int i = 0; foreach (Form frm in MyApp.IdeWindows.GetOwnedForms(typeof(IMsgHandler)).Where(p => p is frmWorkspace))
            {
                var child = cmd.AddEx(XTPControlType.xtpControlButton, 526, frm.Text);
                child.BeginGroup = (i == 0);
                child.DescriptionText = "Add to " + frm.Text + " window"; i++;
            }
            // External workspace forms are kept only when they have no owner; owned ones were
            // listed by the previous loop.
            i = 0; foreach (Form frm in MyApp.IdeWindows.GetExternalForms(typeof(IMsgHandler)).Where(p => p is frmWorkspace && p.Owner == null))
            {
                var child = cmd.AddEx(XTPControlType.xtpControlButton, 526, frm.Text);
                child.BeginGroup = (i == 0);
                child.DescriptionText = "Add to " + frm.Text + " window"; i++;
            }
        }

        /// <summary>
        /// Defaults to no leading separator.
        /// </summary>
        public static void AddInsertToGroupCmds(CommandBar control)
        {
            AddInsertToGroupCmds(control, false);
        }

        /// <summary>
        /// Adds the Add to Group split button (519) with a single New Group entry (622). Unlike the
        /// chart and workspace helpers, it lists no existing targets.
        /// </summary>
        public static void AddInsertToGroupCmds(CommandBar control, bool beginGroup)
        {
            var cmd = control.AddEx(XTPControlType.xtpControlSplitButtonPopup, 519); cmd.BeginGroup = beginGroup;
            cmd.AddEx(XTPControlType.xtpControlButton, 622);
        }

        /// <summary>
        /// Default set of views: every flag tested below except Components, so the 1316 entry is
        /// left out.
        /// </summary>
        public static void AddViewCmds(CommandBar control)
        {
            AddViewCmds(control, IdeViewMode.Profiles | IdeViewMode.Series | IdeViewMode.Events | IdeViewMode.Identities | IdeViewMode.Scripts);
        }

        /// <summary>
        /// Forwards with beginGroup true.
        /// </summary>
        public static void AddViewCmds(CommandBar control, IdeViewMode views)
        {
            AddViewCmds(control, views, true);
        }

        /// <summary>
        /// Builds a View popup with one button per requested IdeViewMode flag, always in the same
        /// order: 1203, 1224 and 1316 first, then 1209 and 1211 in a separate group, and 835 in a
        /// group of its own. The popup uses id 0 with a literal caption, so it has no registered
        /// action, and its description comes from menu string 840.
        /// </summary>
        public static void AddViewCmds(CommandBar control, IdeViewMode views, bool beginGroup)
        {
            var cmd = control.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&View"); cmd.BeginGroup = beginGroup;
            cmd.DescriptionText = ResModule.LoadResMenuString(840);        
            if (views.HasFlag(IdeViewMode.Profiles))
                cmd.AddEx(XTPControlType.xtpControlButton, 1203);
            if (views.HasFlag(IdeViewMode.Series))
                cmd.AddEx(XTPControlType.xtpControlButton, 1224);
            if (views.HasFlag(IdeViewMode.Components))
                cmd.AddEx(XTPControlType.xtpControlButton, 1316);
            if (views.HasFlag(IdeViewMode.Events))
                cmd.AddEx(XTPControlType.xtpControlButton, 1209, CommandBarControlOption.xtpOptionBeginGroup);
            // Identities starts its own group only when Events is absent, because Events already
            // opened that group. Example: Profiles | Identities gives 1203, a separator, then
            // 1211. Events | Identities gives one separator before 1209 and none between 1209 and
            // 1211.
            if (views.HasFlag(IdeViewMode.Identities))
                cmd.AddEx(XTPControlType.xtpControlButton, 1211).BeginGroup = !views.HasFlag(IdeViewMode.Events);
            if (views.HasFlag(IdeViewMode.Scripts))
                cmd.AddEx(XTPControlType.xtpControlButton, 835, CommandBarControlOption.xtpOptionBeginGroup);
        }

        /// <summary>
        /// Forwards with beginGroup true.
        /// </summary>
        public static void AddGoToCmds(CommandBar control, KeyRefType type)
        {
            AddGoToCmds(control, type, true);
        }

        /// <summary>
        /// The Go To popup (FolderManager.GoToView runs its commands): a model's category (1324),
        /// data supplier (1322) and data package (1323), then its template (1319) and template
        /// view (1318); template nodes have only the last two.
        /// </summary>
        public static void AddGoToCmds(CommandBar control, KeyRefType type, bool beginGroup)
        {
            var cmd = control.AddEx(XTPControlType.xtpControlButtonPopup, 0, "&Go To"); cmd.BeginGroup = beginGroup;
            // Any of the four template-related key types counts as a template. Every other
            // KeyRefType gets the three model entries as well.
            bool template = type == KeyRefType.Template || type == KeyRefType.TemplateView || type == KeyRefType.Templates || type == KeyRefType.TemplateViews;
            if (!template)
            {
                cmd.AddEx(XTPControlType.xtpControlButton, 1324);
                cmd.AddEx(XTPControlType.xtpControlButton, 1322);
                cmd.AddEx(XTPControlType.xtpControlButton, 1323);
            }
            // The template entry begins a group only when the three model entries precede it, so a
            // template node's popup does not open with a separator.
            cmd.AddEx(XTPControlType.xtpControlButton, 1319).BeginGroup = !template;
            cmd.AddEx(XTPControlType.xtpControlButton, 1318);
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Updates the socket pane for three cases: online; offline while the app still listens and
        /// is not disconnecting; and offline otherwise. The last case uses the same icon (931) and
        /// tooltip that InitResources gives the pane at creation, so it restores the pane's initial
        /// look.
        /// </summary>
        public void SetSocketStatus(ConnectionStatus status)
        {
            if (status == ConnectionStatus.Online)
            {
                SocketStatusPane.ToolTip = "Online";
                SocketStatusPane.IconIndex = 930;
            }
            else if (MyApp.Listening && !MyApp.IsDisconnecting)
            {
                SocketStatusPane.ToolTip = "Offline";
                SocketStatusPane.IconIndex = 948;
            }
            else
            {
                SocketStatusPane.ToolTip = "Offline";
                SocketStatusPane.IconIndex = 931;
            }

            // Runs for every status value, so a recovery is reported through the message bar as
            // well as a failure.
            ShowConnectionStatus();
        }

        /// <summary>
        /// Same three-way pattern for the server pane: online, offline while still marked connected
        /// and not disconnecting, and not connected. The tooltip for the first two is formatted
        /// from resource 505, which also receives the server URI, or from 506 without it when group
        /// policy hides server URLs. The remaining case restores the 932 icon and 'Not Connected'
        /// text that InitResources starts with.
        /// </summary>
        public void SetServerStatus(ConnectionStatus status)
        {
            if (status == ConnectionStatus.Online)
            {
                ServerStatusPane.IconIndex = 922;
                // Both resource strings get the status word, the server's display name and the IDE
                // version; only 505 also receives the URI from GetServerUri.
                ServerStatusPane.ToolTip = GroupPolicies.HideServerUrls ? ResModule.LoadResString(506,"Online", MyApp.ServerUri.Name, ((IdeApp)MyApp.IdeApp).Version) :
                    ResModule.LoadResString(505, "Online", MyApp.ServerUri.Name, ((IdeApp)MyApp.IdeApp).Version, MyApp.ServerUri.GetServerUri());
            }
            else if (MyApp.Connected && !MyApp.IsDisconnecting)
            {
                ServerStatusPane.IconIndex = 947;
                ServerStatusPane.ToolTip = GroupPolicies.HideServerUrls ? ResModule.LoadResString(506,"Offline", MyApp.ServerUri.Name, ((IdeApp)MyApp.IdeApp).Version) :
                    ResModule.LoadResString(505, "Offline", MyApp.ServerUri.Name, ((IdeApp)MyApp.IdeApp).Version, MyApp.ServerUri.GetServerUri());
            }
            else
            {
                ServerStatusPane.IconIndex = 932;
                ServerStatusPane.ToolTip = "Not Connected";
            }

            ShowConnectionStatus();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows at most one connection message bar per call. Failures are checked from the
        /// outermost layer inward (network, then server, then socket); the first one found is shown
        /// with icon 1760 and the method returns, so a network outage hides a simultaneous server
        /// or socket problem. Only when none fails does it look for a still-shown offline bar and
        /// show the matching online bar with icon 1758, again taking just the first match. Example:
        /// if the network returns while the server is still down, 'Server Offline' is shown rather
        /// than 'Network Online'.
        /// </summary>
        void ShowConnectionStatus()
        {
            // Nothing is shown while disconnecting or shutting down, or when the user has turned
            // the feature off in global settings. Status changes during those periods leave any
            // existing bar untouched.
            if (MyApp.IsDisconnecting || MyApp.IsShuttingDown || !GlobalSettings.ShowConnectionStatus)
                return;

            if (!NetworkStatusMonitor.IsNetworkAvailable())
            {
                ShowMessageBar(1760, "Network Offline", ResModule.LoadResString(515));
                return;
            }

            // Server and socket failures count only when the app is meant to be connected or
            // listening, so an intentional offline state raises no bar.
            if (MyApp.Connected && MyApp.ServerStatus != ConnectionStatus.Online)
            {
                ShowMessageBar(1760, "Server Offline", ResModule.LoadResString(516));
                return;
            }

            if (MyApp.Listening && MyApp.SocketStatus != ConnectionStatus.Online)
            {
                ShowMessageBar(1760, "Socket Offline", ResModule.LoadResString(517));
                return;
            }
            
            // Recovery is detected by title: the offline titles passed above are looked up here,
            // so the strings in both places must stay identical.
            if (IsMessageBarShown("Network Offline"))
            {
                ShowMessageBar(1758, "Network Online", ResModule.LoadResString(518));
                return;
            }

            if (IsMessageBarShown("Server Offline"))
            {
                ShowMessageBar(1758, "Server Online", ResModule.LoadResString(519));
                return;
            }

            if (IsMessageBarShown("Socket Offline"))
            {
                ShowMessageBar(1758, "Socket Online", ResModule.LoadResString(520));
                return;
            }
        }

        /// <summary>
        /// Created in InitResources; SetSocketStatus changes its tooltip and icon.
        /// </summary>
        public StatusBarPane SocketStatusPane { get; protected set; }

        /// <summary>
        /// Created in InitResources; SetServerStatus changes its tooltip and icon.
        /// </summary>
        public StatusBarPane ServerStatusPane { get; protected set; }

        /// <summary>
        /// Builds the whole visible command layout in one of two shapes, chosen by
        /// GlobalSettings.RibbonUI. The ribbon shape has a quick-access toolbar, a system File menu
        /// and Home, Search, DataCharts, Tools, Developer and View tabs; the classic shape has a
        /// menu bar with Standard, Edit, View, Search, Results and Chart toolbars. Both branches
        /// assign the shared fields (New menus, search combos, filter and paging controls) that the
        /// common code after the branch configures. The method relies on Tabs from InitResources
        /// and on ids registered by InitActions, and ends by restoring the saved layout on top.
        /// </summary>
        void InitMenus()
        {
            // When true, the ribbon's result-navigation controls (filter, paging, show all, stop)
            // move from the Home and Search tabs' Results groups to a separate Navigation toolbar.
            // The classic layout ignores this setting and always builds its Results toolbar.
            var ntb = SettingsManager.GetValueAsBoolean("MenuNavigationBar", false);

            if (GlobalSettings.RibbonUI)
            {
                // Recorded before the bar is created so that DestroyNonStockBars keeps it at save
                // time.
                _StockIds.Add("Ribbon Bar");

                RibbonBar = CommandBars.AddRibbonBar("Ribbon Bar", RibbonBarOption.xtpRibbonShowTabs | RibbonBarOption.xtpRibbonShowGroupCaptions | RibbonBarOption.xtpRibbonShowCaptionAlways);
                
                // Theme settings are applied once the ribbon bar exists and before its controls
                // are added. UpdateTheme also touches ActiveMenuBar and Tabs, so Tabs must already
                // exist from InitResources.
                UpdateTheme();

                QuickAccess.AddSpacer(1);

                // Quick-access toolbar: Undo and Redo, then Cut, Copy and Paste in their own
                // group, matching the ids registered in InitActions.
                QuickAccess.AddEx(XTPControlType.xtpControlButton, 751);
                QuickAccess.AddEx(XTPControlType.xtpControlButton, 752);
                QuickAccess.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.xtpOptionBeginGroup);
                QuickAccess.AddEx(XTPControlType.xtpControlButton, 754);
                QuickAccess.AddEx(XTPControlType.xtpControlButton, 755);
                
                // The system button serves as the ribbon's File menu, and its popup uses 32-pixel
                // icons. In ribbon mode its New popup is stored as StdToolBarNewMenu, so the New
                // items added after the branch fill it the same way as the classic Standard
                // toolbar's.
                SysMenu = RibbonBar.AddSystemButton();
                SysMenu.Caption = "&File";
                SysMenu.Style = XTPButtonStyle.xtpButtonCaption;
                SysMenu.CommandBar.SetIconSize(32, 32);

                StdToolBarNewMenu = SysMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar;
                // In the extended version, Open becomes a split popup with Existing Transform
                // (553); otherwise it is a plain button. The same choice recurs for the Home tab
                // and for the classic File menu and Standard toolbar.
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    StdToolBarOpenMenu = SysMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 501).CommandBar;
                    StdToolBarOpenMenu.AddEx(XTPControlType.xtpControlButton, 553);
                }
                else
                    SysMenu.AddEx(XTPControlType.xtpControlButton, 501);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.xtpOptionBeginGroup);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 549);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 533, CommandBarControlOption.xtpOptionBeginGroup);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.xtpOptionBeginGroup);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 511);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 507, CommandBarControlOption.xtpOptionBeginGroup);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 505);
                SysMenu.AddEx(XTPControlType.xtpControlButton, 506);
                // The Recent Files popup holds a single 35003 entry captioned 'Recent File List';
                // InitResources caps the list at 10 entries.
                var cmd = SysMenu.AddEx(XTPControlType.xtpControlPopup, 0, "Recent Files", CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 35003, "Recent File List");
                SysMenu.AddEx(XTPControlType.xtpControlButton, 514, "E&xit" + new string(' ', 50), CommandBarControlOption.xtpOptionBeginGroup);

                // The Home tab repeats the most used commands in groups. Controls that share an id
                // here and elsewhere use the action registered under that id.
                HomeTab = RibbonBar.AddTab(309, "&Home");

                // The Server group holds only the Connect split button, which is given a width of
                // 65.
                var group = HomeTab.AddGroup("Server", 300, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                // The ribbon Connect control is a split button so its popup can hold Server
                // Registrations and, later, Change Password (OnConnect) and recent-server entries
                // (SyncRecentServers). Both are inserted relative to 914, so it must stay in this
                // popup.
                _CmdConnect = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 902, "Connect", CommandBarControlOption.xtpOptionLeftAlignUnderIconText);
                _CmdConnect.AddEx(XTPControlType.xtpControlButton, 914, "Server Registrations...", CommandBarControlOption.xtpOptionLeftAlignUnderIconText | CommandBarControlOption.xtpOptionBeginGroup);
                _CmdConnect.Width = 65;
                
                group = HomeTab.AddGroup("Workspace", 500, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                // In ribbon mode FileNewMenu is this Home-tab New popup rather than a File menu
                // entry; the common code after the branch fills it.
                FileNewMenu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar;
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    FileOpenMenu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 501, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption).CommandBar;
                    FileOpenMenu.AddEx(XTPControlType.xtpControlButton, 553);
                }
                else
                    group.AddEx(XTPControlType.xtpControlButton, 501, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);

                // Close, Close All, Edit, Delete, Properties, Save and Save All use a small icon
                // with caption. Edit (758, registered as Open for Editing) gets the caption
                // '&Edit' here.
                group.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 549, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 758, "&Edit", CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);                
                group.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                // Save As is a split popup whose extra item is New Transform (554).
                FileSaveAsMenu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 504, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption).CommandBar;
                FileSaveAsMenu.AddEx(XTPControlType.xtpControlButton, 554);
                group.AddEx(XTPControlType.xtpControlButton, 550, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.xtpOptionBeginGroup);
                
                // Kept in HomeViewGroup. It holds the same buttons AddViewCmds produces with all
                // flags set, Components included.
                HomeViewGroup = HomeTab.AddGroup("Current View", 1203, RibbonGroupOption.Compactable);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 1203);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 1224);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 1316, CommandBarControlOption.xtpOptionBeginGroup);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 1209, CommandBarControlOption.xtpOptionBeginGroup);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 1211);
                HomeViewGroup.AddEx(XTPControlType.xtpControlButton, 835, CommandBarControlOption.xtpOptionBeginGroup);

                // The Home tab has a Results group only when the navigation toolbar is off. Its
                // filter edit, page edit and page label become FilterExp, FetchPtr and FetchLbl,
                // which the code after the branch sizes and styles.
                if (!ntb)
                {
                    group = HomeTab.AddGroup("Results", 313, RibbonGroupOption.Compactable);
                    FilterExp = group.AddEx(XTPControlType.xtpControlEdit, 961).AsType<CommandBarEdit>();
                    group.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 955);
                    FetchPtr = (CommandBarEdit)group.AddEx(XTPControlType.xtpControlEdit, 956);
                    // The page label starts as ' of 0', the same caption registered for 958.
                    FetchLbl = group.AddEx(XTPControlType.xtpControlLabel, 958, " of 0");
                    group.AddEx(XTPControlType.xtpControlButton, 959);
                    group.AddEx(XTPControlType.xtpControlButton, 960);
                    group.AddEx(XTPControlType.xtpControlButton, 977);
                    group.AddEx(XTPControlType.xtpControlButton, 953);
                }
                
                // The Build, Table, Versions, Reports and Widgets groups repeat commands also
                // reachable elsewhere: Compile, Run and Stop; Copy and Save Table; Previous
                // Versions and View Differences; entity, history and correction reports; Formula
                // Viewer, Relationships and View Calendar.
                group = HomeTab.AddGroup("Build", 1512, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 1526, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 1512, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                group.AddEx(XTPControlType.xtpControlButton, 1501, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                
                group = HomeTab.AddGroup("Table", 766, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 766);
                group.AddEx(XTPControlType.xtpControlButton, 539);

                group = HomeTab.AddGroup("Versions", 2119, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 2119);
                group.AddEx(XTPControlType.xtpControlButton, 2117);

                group = HomeTab.AddGroup("Reports", 512, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 512);
                group.AddEx(XTPControlType.xtpControlButton, 1625);
                group.AddEx(XTPControlType.xtpControlButton, 1444);

                group = HomeTab.AddGroup("Widgets", 918, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 918);
                group.AddEx(XTPControlType.xtpControlButton, 921);
                group.AddEx(XTPControlType.xtpControlButton, 837);
                
                // Search tab, labelled with the 'Search Tools' context caption.
                SearchTab = RibbonBar.AddTab(314, "  &Search ");
                SearchTab.ContextCaption = "Search Tools";

                // Search-tab Workspace group: new search window (620) and dynamic group (621) with
                // captions of their own, then Batch Updates, Export and Properties.
                group = SearchTab.AddGroup("Workspace", 620, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 620, "New Search Window");
                group.AddEx(XTPControlType.xtpControlButton, 621, "New Dynamic Group");
                group.AddEx(XTPControlType.xtpControlButton, 533, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 510);
                group.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpOptionBeginGroup);

                group = SearchTab.AddGroup("Search", 950, RibbonGroupOption.Compactable);
                // SearchFor, SearchBy and SearchExp are the ribbon's search combos. Their widths,
                // hint and list style are set after the branch, in a block that runs only when
                // SearchExp exists.
                SearchFor = group.AddEx(XTPControlType.xtpControlComboBox, 962).AsType<CommandBarComboBox>();
                group.AddSpacer(2);
                SearchBy = group.AddEx(XTPControlType.xtpControlComboBox, 963).AsType<CommandBarComboBox>();
                // Search options popup: Simple (965), Criteria (967) and Custom (968) as radio
                // choices, then Use Strict Matching (972) in its own group. Its height, and that
                // of the two larger buttons below, is 23 passed through GdmGlobals.SetDpiY.
                var pop = group.AddEx(XTPControlType.xtpControlPopup, 964, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                pop.Height = (int)GdmGlobals.SetDpiY(23.0F);
                pop.AddEx(XTPControlType.xtpControlRadioButton, 965);
                pop.AddEx(XTPControlType.xtpControlRadioButton, 967);
                pop.AddEx(XTPControlType.xtpControlRadioButton, 968);
                pop.AddEx(XTPControlType.xtpControlButton, 972, CommandBarControlOption.xtpOptionBeginGroup);
                var btn = group.AddEx(XTPControlType.xtpControlButton, 970, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                btn.Height = (int)GdmGlobals.SetDpiY(23.0F);
                group.AddEx(XTPControlType.xtpControlButton, 969);
                SearchExp = group.AddEx(XTPControlType.xtpControlComboBox, 952, CommandBarControlOption.xtpOptionBeginGroup).AsType<CommandBarComboBox>();
                btn = group.AddEx(XTPControlType.xtpControlButton, 950, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                btn.Height = (int)GdmGlobals.SetDpiY(23.0F);
                group.AddEx(XTPControlType.xtpControlButton, 804);

                // Second Results group, on the Search tab. Its controls are not stored in
                // FilterExp, FetchPtr or FetchLbl, which already point at the Home-tab copies, so
                // the common setup after the branch never reaches them. They are added to
                // SynchronizedControls instead and styled here with the same icon, hint and widths
                // (1780, 278, 75 and 65).
                if (!ntb)
                {
                    group = SearchTab.AddGroup("Results", 313, RibbonGroupOption.xtpRibbonGroupOptionDefault | RibbonGroupOption.Compactable);
                    var ctrl = group.AddEx(XTPControlType.xtpControlEdit, 961, CommandBarControlOption.xtpOptionBeginGroup);
                    SynchronizedControls.Add(ctrl);
                    CommandBarEdit edit = ctrl.AsType<CommandBarEdit>();
                    edit.EditIconId = 1780;
                    edit.EditHint = "Type expression to filter results";
                    edit.Width = 278;
                    
                    group.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 955);
                    
                    ctrl = group.AddEx(XTPControlType.xtpControlEdit, 956);
                    SynchronizedControls.Add(ctrl);
                    edit = ctrl.AsType<CommandBarEdit>();
                    // Numeric-only page edit starting at '0'; this mirrors the FetchPtr setup
                    // after the branch, which calls SetFetchPtr(0).
                    edit.EditStyle = XTPCommandBarEditStyle.xtpEditNumber;
                    edit.Width = 75;
                    edit.Text = "0";

                    ctrl = group.AddEx(XTPControlType.xtpControlLabel, 958, " of 0");
                    SynchronizedControls.Add(ctrl);
                    ctrl.Width = 65;

                    group.AddEx(XTPControlType.xtpControlButton, 959);
                    group.AddEx(XTPControlType.xtpControlButton, 960);
                    group.AddEx(XTPControlType.xtpControlButton, 977);
                    group.AddEx(XTPControlType.xtpControlButton, 953);
                }

                // The Table and Reports groups are repeated on the Search tab, Reports without the
                // correction report.
                group = SearchTab.AddGroup("Table", 766, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 766);
                group.AddEx(XTPControlType.xtpControlButton, 539);

                group = SearchTab.AddGroup("Reports", 512, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 512);
                group.AddEx(XTPControlType.xtpControlButton, 1625);

                // DataCharts tab, labelled with the 'Chart Tools' context caption.
                ChartTab = RibbonBar.AddTab(320, "Data&Charts"); 
                ChartTab.ContextCaption = "Chart Tools";

                // Chart Workspace group: New Chart Window, the range picker (1404), Copy Table and
                // Export to Excel, Correction Report, and Refresh.
                group = ChartTab.AddGroup("Workspace", 628, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 628, "New Chart Window");
                group.AddEx(XTPControlType.xtpControlButton, 1404, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 558);
                group.AddEx(XTPControlType.xtpControlButton, 1444, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.xtpOptionBeginGroup);

                group = ChartTab.AddGroup("View", 1410, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                // The Chart (1410) and Grid (1411) split buttons are handed to
                // Extensibility.DataCharts to fill their popups. The classic Chart toolbar calls
                // the same two helpers.
                Extensibility.DataCharts.AddChartTypes(group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.xtpOptionBeginGroup));
                Extensibility.DataCharts.AddGridPlacements(group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
                group.AddSpacer(3);
                group.AddEx(XTPControlType.xtpControlButton, 1479);

                // Chart Tools group: the actions, statuses and live-update toggles; legends and
                // labels; copy as picture; 3D view and free rotate; zoom in, zoom out and 100%.
                group = ChartTab.AddGroup("Chart Tools", 1215, RibbonGroupOption.Compactable);
                group.AddEx(XTPControlType.xtpControlButton, 1215);
                group.AddEx(XTPControlType.xtpControlButton, 1452);
                group.AddEx(XTPControlType.xtpControlButton, 938);
                group.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1438);
                group.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1412);
                group.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1415);
                group.AddEx(XTPControlType.xtpControlButton, 1439);
                group.AddSpacer(18);

                // Printing group with Print Preview and Print.
                group = ChartTab.AddGroup("Printing", 505, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 506);

                ToolsTab = RibbonBar.AddTab(303, "&Tools");

                // Tools tab. The Dashboard group appears only when that extension is installed,
                // and Scheduling only in the extended version, the same condition under which
                // InitActions registers action 912.
                group = ToolsTab.AddGroup("Plugins", 1507, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 1507);

                if (IdeAppExt.IsExtensionInstalled("Dashboard"))
                {
                    group = ToolsTab.AddGroup("DashBoard", 917, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                    group.AddEx(XTPControlType.xtpControlButton, 917);
                }

                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    group = ToolsTab.AddGroup("Scheduling", 912, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                    group.AddEx(XTPControlType.xtpControlButton, 912);
                }
                
                // Data group: Resource Manager (1121), then Export and Import in a second section.
                ToolsManageGroup = ToolsTab.AddGroup("Data", 1121, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1121);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.xtpOptionBeginGroup);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 511);

                // Manage group: Types and Templates Managers, then Notification Manager. The
                // Administration group that follows holds Server Administration, Audit Manager and
                // My Policies.
                ToolsManageGroup = ToolsTab.AddGroup("Manage", 1100, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1100);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1184);
                ToolsManageGroup.AddEx(XTPControlType.xtpControlButton, 1560, CommandBarControlOption.xtpOptionBeginGroup);
                
                ToolsAdminGroup = ToolsTab.AddGroup("Administration", 1600, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                ToolsAdminGroup.AddEx(XTPControlType.xtpControlButton, 1600);
                ToolsAdminGroup.AddEx(XTPControlType.xtpControlButton, 1601);
                ToolsAdminGroup.AddEx(XTPControlType.xtpControlButton, 1646, CommandBarControlOption.xtpOptionBeginGroup);

                group = ToolsTab.AddGroup("Customize", 903, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                // Options (903) split button whose popup holds Import & Export Settings (2026) and
                // Reset Usage Data (2025). The same trio is added again at the right end of the
                // ribbon bar.
                cmd = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 903);
                cmd.AddEx(XTPControlType.xtpControlButton, 2026);
                cmd.AddEx(XTPControlType.xtpControlButton, 2025);

                // Developer tab, with the 'Code Tools' context caption. Its Script group is
                // created with id 649, and OnConnect finds it by that id to insert New Formula, so
                // the id must stay even in the non-extended layout, where no 649 button is added.
                DevTab = RibbonBar.AddTab(306, "&Developer");
                DevTab.ContextCaption = "Code Tools";

                group = DevTab.AddGroup("Script", 649, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                // The extended version gets New File, C# and VB script buttons, Open, Close and
                // Close All, the save commands, Add Reference and Insert File. Otherwise the group
                // starts with Insert File, followed by Close, Close All, Save and Save All.
                // OnConnect anchors New Formula on 1541 in the first layout and on 2132 in the
                // second, so those buttons must remain in their layouts.
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    group.AddEx(XTPControlType.xtpControlButton, 649, "New &File");
                    group.AddEx(XTPControlType.xtpControlButton, 1542, "New &C# Script", CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 1541, "New &VB Script", CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                    group.AddEx(XTPControlType.xtpControlButton, 501, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 549);
                    group.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 504, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                    group.AddEx(XTPControlType.xtpControlButton, 550, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                    group.AddEx(XTPControlType.xtpControlButton, 552, "Add &Reference", CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 2132, "Insert &File");
                }
                else
                {
                    group.AddEx(XTPControlType.xtpControlButton, 2132, "Insert &File");
                    group.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 549);
                    group.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.xtpOptionBeginGroup);
                    group.AddEx(XTPControlType.xtpControlButton, 550);
                }

                group = DevTab.AddGroup("Editor", 2133, RibbonGroupOption.Compactable);
                // Advanced popup (2133) of editor commands: tabify and untabify, the five case
                // changes, and line indent. Comment, IntelliSense and snippet commands follow as
                // plain buttons in the group.
                var pot1 = group.AddEx(XTPControlType.xtpControlPopup, 2133, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpOptionBeginGroup);
                pot1.AddEx(XTPControlType.xtpControlButton, 2135, CommandBarControlOption.xtpOptionBeginGroup);
                pot1.AddEx(XTPControlType.xtpControlButton, 2136);
                pot1.AddEx(XTPControlType.xtpControlButton, 2125, CommandBarControlOption.xtpOptionBeginGroup);
                pot1.AddEx(XTPControlType.xtpControlButton, 2126);
                pot1.AddEx(XTPControlType.xtpControlButton, 2127);
                pot1.AddEx(XTPControlType.xtpControlButton, 2129);
                pot1.AddEx(XTPControlType.xtpControlButton, 2128);
                pot1.AddEx(XTPControlType.xtpControlButton, 2110, CommandBarControlOption.xtpOptionBeginGroup);
                pot1.AddEx(XTPControlType.xtpControlButton, 2111);
                group.AddEx(XTPControlType.xtpControlButton, 1522, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1523);
                group.AddEx(XTPControlType.xtpControlButton, 1530, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1531);
                group.AddEx(XTPControlType.xtpControlButton, 1533);
                group.AddEx(XTPControlType.xtpControlButton, 1535, CommandBarControlOption.xtpOptionBeginGroup);

                // Build, Versions and View groups on the Developer tab; View holds Error List,
                // Quick Find and Go To Line.
                group = DevTab.AddGroup("Build", 1512, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 1526);
                group.AddEx(XTPControlType.xtpControlButton, 1512);
                group.AddEx(XTPControlType.xtpControlButton, 1501);

                group = DevTab.AddGroup("Versions", 2119, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 2119);
                group.AddEx(XTPControlType.xtpControlButton, 2117);

                group = DevTab.AddGroup("View", 836, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 836);
                group.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1529);

                // View tab. Its Active Panes group is kept in ViewPanesGroup and gets Active
                // Events (1141) only in the extended version, matching that action's conditional
                // registration in InitActions.
                ViewTab = RibbonBar.AddTab(302, "&View");

                ViewPanesGroup = ViewTab.AddGroup("Active Panes", 830, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 830);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 831);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 832, CommandBarControlOption.xtpOptionBeginGroup);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 836);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 1405, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 839, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    ViewPanesGroup.AddEx(XTPControlType.xtpControlButton, 1141, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                }
                    
                // Window group: Arrange and Cascade, then tile horizontally and vertically.
                group = ViewTab.AddGroup("Window", 1006, RibbonGroupOption.xtpRibbonGroupOptionDefault);
                group.AddEx(XTPControlType.xtpControlButton, 1004);
                group.AddEx(XTPControlType.xtpControlButton, 1005);
                group.AddEx(XTPControlType.xtpControlButton, 1002, CommandBarControlOption.xtpOptionBeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, 1003);
                // Windows split button (1006) with the 35000 entry, which InitActions registers
                // with an empty caption.
                var cmd3 = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1006, CommandBarControlOption.xtpOptionBeginGroup);
                cmd3.AddEx(XTPControlType.xtpControlButton, 35000);
                // These controls are added to the ribbon bar itself rather than to a tab: the help
                // keyword combo (1057), which is found again by id after the branch, and the Help
                // split button with Help, Technical Support, Licensing and About.
                RibbonBar.AddEx(XTPControlType.xtpControlComboBox, 1057, CommandBarControlOption.Icon);
                RibbonBar.AddSpacer(1, CommandBarControlOption.Icon);
                var cmd9 = RibbonBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1050, CommandBarControlOption.Icon);
                cmd9.AddEx(XTPControlType.xtpControlButton, 1050);
                cmd9.AddEx(XTPControlType.xtpControlButton, 1052, CommandBarControlOption.xtpOptionShowDropDown | CommandBarControlOption.xtpOptionBeginGroup);
                cmd9.AddEx(XTPControlType.xtpControlButton, 1053, CommandBarControlOption.xtpOptionBeginGroup);
                cmd9.AddEx(XTPControlType.xtpControlButton, 1054);
                cmd9.AddEx(XTPControlType.xtpControlButton, 1056, CommandBarControlOption.xtpOptionBeginGroup);

                // Navigation toolbar for the ntb mode. It holds Folders and Task Manager plus the
                // result controls, and assigns FilterExp, FetchPtr and FetchLbl, which the Home
                // tab left unset in this mode. Its title is added to _StockIds first so it
                // survives SaveState.
                if (ntb)
                {
                    _StockIds.Add("Navigation");

                    // Created with the menu-toolbar and popup options. Spacers of 6 separate the
                    // filter, paging, show-all and stop sections.
                    ResultsToolBar = CommandBars.Add("Navigation", CommandBarOption.xtpMenuToolbar | CommandBarOption.Popup);
                    
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 830);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 831);
                    FilterExp = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 961, CommandBarControlOption.Icon).AsType<CommandBarEdit>();
                    
                    ResultsToolBar.AddSpacer(6, CommandBarControlOption.Icon);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 955, CommandBarControlOption.Icon);

                    ResultsToolBar.AddSpacer(6, CommandBarControlOption.Icon);
                    FetchPtr = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup).AsType<CommandBarEdit>();
                    FetchLbl = ResultsToolBar.AddEx(XTPControlType.xtpControlLabel, 958, CommandBarControlOption.Icon);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 960, CommandBarControlOption.Icon);

                    ResultsToolBar.AddSpacer(6, CommandBarControlOption.Icon);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);

                    ResultsToolBar.AddSpacer(6, CommandBarControlOption.Icon);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);

                    ResultsToolBar.AddSpacer(1, CommandBarControlOption.Icon);
                }
                
                // Right-hand ribbon-bar controls: the Options split button and Collapse the Ribbon
                // (1858). RestoreState gives 1858 the Expand action (1857) when the ribbon comes
                // back minimized.
                RibbonBar.AddSpacer(1, CommandBarControlOption.Icon);
                var cmd1 = RibbonBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 903, CommandBarControlOption.Icon);
                cmd1.AddEx(XTPControlType.xtpControlButton, 2026);
                cmd1.AddEx(XTPControlType.xtpControlButton, 2025);
                RibbonBar.AddSpacer(1, CommandBarControlOption.Icon);
                RibbonBar.AddEx(XTPControlType.xtpControlButton, 1858, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionSmallIcon);
                RibbonBar.AddSpacer(1, CommandBarControlOption.Icon);
            }
            else
            {
                // Classic layout. 'Menu Bar' is recorded as a stock title and theme settings are
                // applied. Menus are then added to ActiveMenuBar in the order File, Edit, View,
                // Tools, Window, Help, with a toolbar built after the menus that have one.
                _StockIds.Add("Menu Bar");

                UpdateTheme();

                // File menu: the same entries as the ribbon system menu, plus Connect and Server
                // Registrations, Add to and Remove from Workspace, and Save Table.
                FileMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 300).CommandBar;

                FileNewMenu = FileMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar;
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    FileOpenMenu = FileMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 501).CommandBar;
                    FileOpenMenu.AddEx(XTPControlType.xtpControlButton, 553);
                }
                else
                    FileMenu.AddEx(XTPControlType.xtpControlButton, 501);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 549);
                // The classic Connect control is a plain File menu button. OnConnect therefore
                // inserts Change Password into FileMenu.Controls and skips the group-break changes
                // it makes in the ribbon popup.
                _CmdConnect = FileMenu.AddEx(XTPControlType.xtpControlButton, 902, CommandBarControlOption.xtpOptionLeftAlignUnderIconText | CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 914, CommandBarControlOption.xtpOptionLeftAlignUnderIconText);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 517, CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 518);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.xtpOptionBeginGroup);
                FileSaveAsMenu = FileMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 504).CommandBar;
                FileSaveAsMenu.AddEx(XTPControlType.xtpControlButton, 554);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 539);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 550);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 533, CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 511);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 507, CommandBarControlOption.xtpOptionBeginGroup);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 505);
                FileMenu.AddEx(XTPControlType.xtpControlButton, 506);
                var cmd = FileMenu.AddEx(XTPControlType.xtpControlPopup, 0, "Recent Files", CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 35003, "Recent File List");
                FileMenu.AddEx(XTPControlType.xtpControlButton, 514, CommandBarControlOption.xtpOptionBeginGroup);
                
                _StockIds.Add("Standard");

                // Each toolbar is created with the title just added to _StockIds. The titles must
                // match exactly for DestroyNonStockBars to keep the bars.
                StdToolBar = CommandBars.Add("Standard", CommandBarOption.DockTopAllowed);
                StdToolBarNewMenu = StdToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar;
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    StdToolBarOpenMenu = StdToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 501).CommandBar;
                    StdToolBarOpenMenu.AddEx(XTPControlType.xtpControlButton, 553);
                }
                else
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 501);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarSaveAsMenu = StdToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 504).CommandBar;
                StdToolBarSaveAsMenu.AddEx(XTPControlType.xtpControlButton, 554);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 539, CommandBarControlOption.Icon);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 550);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 517, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 518, CommandBarControlOption.Icon);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 511, CommandBarControlOption.Icon);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 509, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 508, CommandBarControlOption.Icon);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBar.AddEx(XTPControlType.xtpControlButton, 506, CommandBarControlOption.Icon);
                StdToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

                // Edit menu: clipboard commands, Copy Table, editing and delete, Quick Find and Go
                // To Line, Add Reference and Insert File, two editor popups, and the selection
                // commands.
                EditMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 301).CommandBar;
                EditMenu.AddEx(XTPControlType.xtpControlButton, 751);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 752);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 754);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 755);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 766);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 759);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 1529);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 552, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 2132);
                // Here the Advanced popup (2133) also carries Format Document and Format
                // Selection. The IntelliSense commands go into a separate popup (2134), whereas
                // the ribbon puts them in the Editor group.
                cmd = EditMenu.AddEx(XTPControlType.xtpControlButtonPopup, 2133);
                cmd.AddEx(XTPControlType.xtpControlButton, 1527);
                cmd.AddEx(XTPControlType.xtpControlButton, 1528);
                cmd.AddEx(XTPControlType.xtpControlButton, 2135, CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 2136);
                cmd.AddEx(XTPControlType.xtpControlButton, 2125, CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 2126);
                cmd.AddEx(XTPControlType.xtpControlButton, 2127);
                cmd.AddEx(XTPControlType.xtpControlButton, 2129);
                cmd.AddEx(XTPControlType.xtpControlButton, 2128);
                cmd.AddEx(XTPControlType.xtpControlButton, 1522, CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 1523);
                cmd.AddEx(XTPControlType.xtpControlButton, 2110, CommandBarControlOption.xtpOptionBeginGroup);
                cmd.AddEx(XTPControlType.xtpControlButton, 2111);
                cmd = EditMenu.AddEx(XTPControlType.xtpControlButtonPopup, 2134);
                cmd.AddEx(XTPControlType.xtpControlButton, 1530);
                cmd.AddEx(XTPControlType.xtpControlButton, 1531);
                cmd.AddEx(XTPControlType.xtpControlButton, 1533);
                cmd.AddEx(XTPControlType.xtpControlButton, 1535, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 760, CommandBarControlOption.xtpOptionBeginGroup);
                EditMenu.AddEx(XTPControlType.xtpControlButton, 762);

                _StockIds.Add("Edit");

                // The Edit toolbar mirrors the first part of the Edit menu.
                EditToolBar = CommandBars.Add("Edit", CommandBarOption.DockTopAllowed);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 751, CommandBarControlOption.Icon);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 752, CommandBarControlOption.Icon);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.Icon | CommandBarControlOption.xtpOptionBeginGroup);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.Icon);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 755, CommandBarControlOption.Icon);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.xtpOptionBeginGroup);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.xtpOptionBeginGroup);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 759);
                EditToolBar.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.xtpOptionBeginGroup);
                EditToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

                // View menu: an Active Panes popup (Folders, Task Manager, Explorer, Error List,
                // Calendars, Documentation, and Active Events in the extended version), a Toolbars
                // popup, Status Bar, the six views, and the report, version, property,
                // relationship, search and refresh commands.
                ViewMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 302).CommandBar;
                PanesMenu = ViewMenu.AddEx(XTPControlType.xtpControlPopup, 801).CommandBar;
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 830);
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 831);
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 832);
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 836, CommandBarControlOption.xtpOptionBeginGroup);
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 1405);
                PanesMenu.AddEx(XTPControlType.xtpControlButton, 839);
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    PanesMenu.AddEx(XTPControlType.xtpControlButton, 1141, CommandBarControlOption.xtpOptionBeginGroup);
                }

                ToolBarsMenu = ViewMenu.AddEx(XTPControlType.xtpControlPopup, 802).CommandBar;
                ToolBarsMenu.AddEx(XTPControlType.xtpControlButton, 59392);
                ToolBarsMenu.AddEx(XTPControlType.xtpControlButton, 35001, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 803);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1203, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1224);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1316);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1209);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1211);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 835);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 918, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 512, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1625);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 1444);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 2117, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 2119);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 921, "&Relationships");
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 834, CommandBarControlOption.xtpOptionBeginGroup);
                ViewMenu.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.xtpOptionBeginGroup);
                
                _StockIds.Add("View");

                // The View toolbar repeats the View menu's views and reports and adds Compile, Run
                // and Stop, a captioned Search button, and the pane toggles.
                ViewToolBar = CommandBars.Add("View", CommandBarOption.DockTopAllowed);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1203);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1224);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1316);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1209);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1211);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 835);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 918, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 512, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1625);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1444);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 2117, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 2119);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 921, "&Relationships");
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1526, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1512);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1501);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 834, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 830, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 831);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 832);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 836, CommandBarControlOption.xtpOptionBeginGroup);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1405);
                ViewToolBar.AddEx(XTPControlType.xtpControlButton, 839);
                ViewToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

                // Tools menu: Scheduled Tasks and Dashboard under the same conditions as on the
                // ribbon, then the managers, administration, Customize, settings import and
                // export, usage reset and Options.
                ToolsMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 303).CommandBar;
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1507);
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    ToolsMenu.AddEx(XTPControlType.xtpControlButton, 912);
                }
                if (IdeAppExt.IsExtensionInstalled("Dashboard"))
                {
                    ToolsMenu.AddEx(XTPControlType.xtpControlButton, 917);
                }
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1121, CommandBarControlOption.xtpOptionBeginGroup);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1100);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1184);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1560);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1600, CommandBarControlOption.xtpOptionBeginGroup);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1601);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1646, CommandBarControlOption.xtpOptionBeginGroup);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 35001, CommandBarControlOption.xtpOptionBeginGroup);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 2026);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 2025);
                ToolsMenu.AddEx(XTPControlType.xtpControlButton, 903);

                // Window menu: the arrangement commands, then the Windows entry and the 35000
                // entry.
                WindowMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 304).CommandBar;
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 1004);
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 1005);
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 1002);
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 1003);
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 1006, CommandBarControlOption.xtpOptionBeginGroup);
                WindowMenu.AddEx(XTPControlType.xtpControlButton, 35000, CommandBarControlOption.xtpOptionBeginGroup);

                // Help menu: Help, Technical Support, Licensing and About.
                HelpMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 305).CommandBar;
                HelpMenu.AddEx(XTPControlType.xtpControlButton, 1050);
                HelpMenu.AddEx(XTPControlType.xtpControlButton, 1053, CommandBarControlOption.xtpOptionBeginGroup);
                HelpMenu.AddEx(XTPControlType.xtpControlButton, 1054);
                HelpMenu.AddEx(XTPControlType.xtpControlButton, 1056, CommandBarControlOption.xtpOptionBeginGroup);

                // Help keyword combo on the menu bar. The cast result is not kept here because the
                // combo is configured later through FindControl.
                ActiveMenuBar.AddEx(XTPControlType.xtpControlComboBox, 1057, CommandBarControlOption.Icon).AsType<CommandBarComboBox>();
                
                _StockIds.Add("Search");

                SearchToolBar = CommandBars.Add("Search", CommandBarOption.DockTopAllowed);
                SearchFor = SearchToolBar.AddEx(XTPControlType.xtpControlComboBox, 962).AsType<CommandBarComboBox>();
                SearchToolBar.AddSpacer(2);
                SearchBy = SearchToolBar.AddEx(XTPControlType.xtpControlComboBox, 963).AsType<CommandBarComboBox>();
                SearchToolBar.AddSpacer(2);
                // Same options popup as on the ribbon; here Strict Matching also starts a new row
                // group.
                cmd = SearchToolBar.AddEx(XTPControlType.xtpControlPopup, 964, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption);
                cmd.AddEx(XTPControlType.xtpControlRadioButton, 965);
                cmd.AddEx(XTPControlType.xtpControlRadioButton, 967);
                cmd.AddEx(XTPControlType.xtpControlRadioButton, 968);
                cmd.AddEx(XTPControlType.xtpControlButton, 972, CommandBarControlOption.xtpOptionBeginRowGroup | CommandBarControlOption.xtpOptionBeginGroup);
                SearchToolBar.AddSpacer(2);
                SearchExp = SearchToolBar.AddEx(XTPControlType.xtpControlComboBox, 952).AsType<CommandBarComboBox>();
                // A one-pixel empty label sits between the expression combo and Find.
                SearchToolBar.AddEx(XTPControlType.xtpControlLabel, 0).Width = 1;
                SearchToolBar.AddEx(XTPControlType.xtpControlButton, 950).Style = XTPButtonStyle.xtpButtonIconAndCaption;
                SearchToolBar.AddEx(XTPControlType.xtpControlButton, 970, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionBeginGroup);
                SearchToolBar.AddEx(XTPControlType.xtpControlButton, 969);
                SearchToolBar.AddEx(XTPControlType.xtpControlButton, 621, CommandBarControlOption.xtpOptionBeginGroup);
                SearchToolBar.AddEx(XTPControlType.xtpControlButton, 620);

                // The Search toolbar starts hidden and is excluded from customization. It docks
                // only as a stretched bar at the top or bottom edge.
                SearchToolBar.Visible = false;
                SearchToolBar.Customizable = false;
                SearchToolBar.EnableDocking(XTPToolBarFlags.xtpFlagStretched | XTPToolBarFlags.xtpFlagAlignTop | XTPToolBarFlags.xtpFlagAlignBottom);
               
                _StockIds.Add("Results");

                // Results toolbar, the classic home of FilterExp, FetchPtr and FetchLbl. Like
                // Search, it is excluded from customization.
                ResultsToolBar = CommandBars.Add("Results", CommandBarOption.DockTopAllowed);
                FilterExp = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 961).AsType<CommandBarEdit>();
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.xtpOptionBeginGroup);
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 955);
                FetchPtr = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.xtpOptionBeginGroup).AsType<CommandBarEdit>();
                FetchLbl = ResultsToolBar.AddEx(XTPControlType.xtpControlLabel, 958);
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.xtpOptionBeginGroup);
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 960);
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.xtpOptionBeginGroup);
                ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.xtpOptionBeginGroup);
                ResultsToolBar.Customizable = false;
                ResultsToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);
                
                _StockIds.Add("Chart");

                // Chart toolbar, visible from the start, with the chart commands of the ribbon
                // DataCharts tab and New Chart Window at its end.
                ChartToolBar = CommandBars.Add("Chart", CommandBarOption.DockTopAllowed);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1404);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 558);
                Extensibility.DataCharts.AddChartTypes(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.xtpOptionBeginGroup));
                Extensibility.DataCharts.AddGridPlacements(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1452);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 938);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1438);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1412);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.xtpOptionBeginGroup);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1415);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1439);
                ChartToolBar.AddEx(XTPControlType.xtpControlButton, 628, CommandBarControlOption.xtpOptionBeginGroup);       
                ChartToolBar.Visible = true;
                ChartToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

                // Chains the docked toolbars into one row: Standard, then Edit, View and Results
                // to its right. Search and Chart are not chained.
                DockToRightOf(EditToolBar, StdToolBar);
                DockToRightOf(ViewToolBar, EditToolBar);
                DockToRightOf(ResultsToolBar, ViewToolBar);
                
                // Customization is enabled only in the classic layout.
                CommandBars.EnableCustomization(true);
            }

            // Both layouts assign FileNewMenu and StdToolBarNewMenu: the Home tab and system menu
            // in the ribbon, the File menu and Standard toolbar in the classic layout. Both
            // receive the same New items here, so a change must be made to both lists. OnConnect
            // later inserts New Formula after Model Wizard (2001) in each.
            if (FileNewMenu != default(CommandBar))
            {
                // New File (649) leads only in the extended version, although its action is
                // registered in every version.
                if (CommandLineArgs.Current.IsExtendedVersion)
                {
                    FileNewMenu.AddEx(XTPControlType.xtpControlButton, 649);
                }
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 602, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 622, "Group for Selected Models");
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 621);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 603, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 2001);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 604, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 623);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 631);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 605, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 606, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 607);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 628, CommandBarControlOption.xtpOptionBeginGroup);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 620);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 630);
            }

            if (StdToolBarNewMenu != default(CommandBar))
            {
                if(CommandLineArgs.Current.IsExtendedVersion)
                {
                    StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 649);
                }
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 602, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 622, "Group for Selected Models");
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 621);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 603, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 2001);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 604, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 623);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 631);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 605, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 606, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 607);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 628, CommandBarControlOption.xtpOptionBeginGroup);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 620);
                StdToolBarNewMenu.AddEx(XTPControlType.xtpControlButton, 630);
            }

            // SearchExp is set in both layouts, always together with SearchFor and SearchBy, so
            // the three are sized together here. The expression combo also gets a hint, its own
            // icon and the drop-down list style.
            if (SearchExp != default(CommandBarComboBox))
            {
                SearchFor.Width = 90;
                SearchBy.Width = 130;
                SearchExp.EditHint = "Type an expression to search";
                SearchExp.DropDownListStyle = true;
                SearchExp.EditIconId = 952;
                SearchExp.Width = 352;
            }

            if (FilterExp != default(CommandBarEdit))
            {
                FilterExp.EditIconId = 1780;
                FilterExp.EditHint = "Type expression to filter results";
                FilterExp.Width = 278;
            }

            // FetchPtr and FetchLbl are assigned together on every path, so the label can be sized
            // whenever the page edit exists. The page edit starts at page 0 through SetFetchPtr.
            if (FetchPtr != default(CommandBarEdit))
            {
                FetchPtr.EditStyle = XTPCommandBarEditStyle.xtpEditNumber;
                FetchPtr.Width = 75;
                SetFetchPtr(0);
                FetchLbl.Width = 65;
            }

            // FindControl locates the help combo by type and id wherever it was added, on the
            // ribbon bar or the classic menu bar, so one block configures both layouts. Input is
            // capped at 150 characters and autocomplete is on.
            var cmbHlp = FindControl(XTPControlType.xtpControlComboBox, 1057).AsType<CommandBarComboBox>();
            if(cmbHlp != default(CommandBarComboBox))
            {
                cmbHlp.EditHint = "Type a keyword for help";
                cmbHlp.AutoComplete = true;
                cmbHlp.DropDownListStyle = true;
                cmbHlp.EditIconId = 1057;
                cmbHlp.ThemedItems = true;
                cmbHlp.TextLimit = 150;
                cmbHlp.Width = 183;
            }

            // Restoring last, after all stock controls exist, lets the saved layout override the
            // defaults built above.
            RestoreState();
        }

        /// <summary>
        /// Switches the menus to the connected state: the Connect control now runs Disconnect
        /// (915). Change Password is added only for non-market-view servers using the
        /// authentication method checked below, and New Formula only when the API reports formula
        /// support. OnDisconnect removes both again.
        /// </summary>
        public void OnConnect()
        {
            _CmdConnect.Action = FindAction(915);

            if (!ServerGlobals.IsMarketView && MyApp.ServerUri.AuthenticationMethod == AuthenticationMethod.Veldelia)
            {
                // The target collection depends on the layout: the ribbon Connect popup, or the
                // File menu that holds the classic Connect button.
                var ctrls = RibbonUI ? _CmdConnect.CommandBar.Controls : FileMenu.Controls;
                // Change Password (1629) goes before Server Registrations (914). In the ribbon
                // popup it then takes over 914's group break, so the separator sits above Change
                // Password, between the recent-server entries and the pair.
                ctrls.InsertBefore(XTPControlType.xtpControlButton, 1629, "Change Password...", 914, CommandBarControlOption.xtpOptionLeftAlignUnderIconText | CommandBarControlOption.xtpOptionShowOnToolPane | CommandBarControlOption.xtpOptionAllowReorder);
                if (RibbonUI)
                {
                    ctrls.Find(XTPControlType.xtpControlButton, 1629).BeginGroup = true;
                    ctrls.Find(XTPControlType.xtpControlButton, 914).BeginGroup = false;
                }
            }

            if (((GdmBaseActions)MyApp.API).SupportsFormulas)
            {
                // The New Formula action (659) is registered here rather than in InitActions, with
                // shortcut Ctrl+Shift+L. It is registered before its controls are inserted, just
                // as InitActions runs before InitMenus.
                AddAction(659, "New Formula", String.Empty, ResModule.LoadResMenuString(659), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Idle);
                AddShortcut(Keys.Shift | Keys.Control, Keys.L, 659);
                if (RibbonUI)
                {
                    // Placement follows the Script group's layout: after New VB Script (1541) in
                    // the extended version, or before Insert File (2132) otherwise. Nothing is
                    // inserted if the group is not found.
                    var group = DevTab.FindGroup(649);
                    if (CommandLineArgs.Current.IsExtendedVersion)
                    {
                        if (group != default(RibbonGroup))
                            group.InsertAfter(XTPControlType.xtpControlButton, 659, "New &Formula", 1541, CommandBarControlOption.xtpOptionSmallIcon | CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpOptionLeftAlignUnderIconText);
                    }
                    else
                    {
                        if (group != default(RibbonGroup))
                            group.InsertBefore(XTPControlType.xtpControlButton, 659, "New &Formula", 2132, CommandBarControlOption.xtpOptionLeftAlignUnderIconText);
                    }
                }

                // Both New menus get New Formula right after Model Wizard (2001).
                var newMenu = FileNewMenu; if (newMenu != default(CommandBar))
                newMenu.InsertAfter(XTPControlType.xtpControlButton, 659, 2001);

                newMenu = StdToolBarNewMenu; if (newMenu != default(CommandBar))
                newMenu.InsertAfter(XTPControlType.xtpControlButton, 659, 2001);
            }

            // The layout is recalculated once, after all insertions.
            RedrawLayout();
        }

        /// <summary>
        /// Reverses OnConnect. Connect (902) is restored and Change Password removed by id. In the
        /// ribbon, the recent-server entries (933) are also removed, Server Registrations gets its
        /// group break back, and New Formula is taken out of the Script group. New Formula is
        /// removed from both New menus in either layout.
        /// </summary>
        public void OnDisconnect()
        {
            _CmdConnect.Action = FindAction(902);
            var ctrls = RibbonUI ? _CmdConnect.CommandBar.Controls : FileMenu.Controls;
            // Change Password is removed from the same collection OnConnect inserted it into.
            GdmExtensions.Remove(ctrls, 1629);

            if (RibbonUI)
            {
                // Ribbon only: the recent-server entries are cleared, and Server Registrations
                // regains the group break that Change Password took over in OnConnect.
                ctrls.RemoveAll(XTPControlType.xtpControlButton, 933);
                ctrls.Find(XTPControlType.xtpControlButton, 914).BeginGroup = true;

                var group = DevTab.FindGroup(649);
                if (group != default(RibbonGroup))
                    GdmExtensions.Remove(group, 659);
            }

            var newMenu = FileNewMenu; if (newMenu != default(CommandBar)) GdmExtensions.Remove(newMenu, 659);
            newMenu = StdToolBarNewMenu; if (newMenu != default(CommandBar)) GdmExtensions.Remove(newMenu, 659);

            RedrawLayout();
        }

        /// <summary>
        /// Rebuilds the recent-server entries in the ribbon Connect popup; the classic layout has
        /// no such list, so the method returns at once. All existing 933 entries are removed first,
        /// so repeated calls do not duplicate them. Each remaining server is inserted before the
        /// same anchor, so entries keep list order above the separator.
        /// </summary>
        public void SyncRecentServers()
        {
            if (!RibbonUI)
                return;

            var controls = _CmdConnect.CommandBar.Controls;
            controls.RemoveAll(XTPControlType.xtpControlButton, 933);
            // The anchor is Change Password under the same condition OnConnect uses to add it,
            // plus MyApp.Connected; otherwise it is Server Registrations. The anchor must be a
            // control that is really present in the popup.
            int beg = MyApp.Connected && !ServerGlobals.IsMarketView && MyApp.ServerUri.AuthenticationMethod == AuthenticationMethod.Veldelia ? 1629 : 914;
            // Example: with recent servers A, B and C and a connection to b, the case-insensitive
            // comparison skips B, and the popup lists A, then C, then the anchor. When not
            // connected the name is null and every server is listed.
            var connectedname = MyApp.Connected ? MyApp.ServerUri.Name : null;
            foreach (var servertext in DialogsManager.GetRecentServerList())
            {
                // Each stored entry is parsed into a ServerUri to get its name and URL.
                var server = new ServerUri(servertext);
                if (String.Compare(server.Name, connectedname, StringComparison.OrdinalIgnoreCase) == 0)
                    continue;

                var ctrl = controls.InsertBefore(XTPControlType.xtpControlButton, 933, beg);       
                // The caption shows the URL in parentheses unless group policy hides server URLs.
                // Parameter carries only the name, and every entry shares the Connect to Server
                // action (933) and the Connect icon.
                ctrl.Caption = GroupPolicies.HideServerUrls ? server.Name : server.Name + " (" + server.GetServerUrl() + ")";
                ctrl.IconId = 902;
                ctrl.Parameter = server.Name;
            }
        }

        /// <summary>
        /// Registers every command the menus can show: id, caption, tooltip, description (mostly
        /// the menu resource string with the same id) and a set of IdeCmdActionState flags,
        /// followed by keyboard shortcuts. It runs before InitMenus so each control added there by
        /// id has its action ready; New Formula (659) is registered later, in OnConnect. Every
        /// registration is unconditional except Active Events (1141) and Scheduled Tasks (912),
        /// which exist only in the extended version.
        /// </summary>
        private void InitActions()
        {
            // Top-level menu captions (300 to 305) carry Always | Enabled, like the other
            // structural entries.
            AddAction(300, "&File", String.Empty, ResModule.LoadResMenuString(300), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(301, "&Edit", String.Empty, ResModule.LoadResMenuString(301), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(302, "&View", String.Empty, ResModule.LoadResMenuString(302), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(303, "&Tools", String.Empty, ResModule.LoadResMenuString(303), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(304, "&Window", String.Empty, ResModule.LoadResMenuString(304), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(305, "&Help", String.Empty, ResModule.LoadResMenuString(305), IdeCmdActionState.Always | IdeCmdActionState.Enabled);

            AddAction(500, "&New", String.Empty, ResModule.LoadResMenuString(500), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(502, "&Close", String.Empty, ResModule.LoadResMenuString(502), IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(549, "Close All", String.Empty, ResModule.LoadResMenuString(549), IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(902, "Connect", String.Empty, ResModule.LoadResMenuString(902), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(915, "Disconnect", String.Empty, ResModule.LoadResMenuString(915), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(933, "Connect to Server", String.Empty, ResModule.LoadResMenuString(933), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(501, "&Open", "Open File", ResModule.LoadResMenuString(501), IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(503, "&Save", String.Empty, ResModule.LoadResMenuString(503), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(504, "Save &As", String.Empty, ResModule.LoadResMenuString(504), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(550, "Save A&ll", String.Empty, ResModule.LoadResMenuString(550), IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(510, "&Export", String.Empty, ResModule.LoadResMenuString(510), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(511, "&Import", String.Empty, ResModule.LoadResMenuString(511), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(507, "Page Set&up", String.Empty, ResModule.LoadResMenuString(507), IdeCmdActionState.Enabled);
            AddAction(505, "Print Pre&view", String.Empty, ResModule.LoadResMenuString(505), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(506, "&Print", String.Empty, ResModule.LoadResMenuString(506), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(538, "C&lone", String.Empty, ResModule.LoadResMenuString(538), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(833, "&Properties", String.Empty, ResModule.LoadResMenuString(833), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(539, "Save &Table", String.Empty, ResModule.LoadResMenuString(539), IdeCmdActionState.Enabled | IdeCmdActionState.Document);       
            // Browse (522) has no description string.
            AddAction(522, "Browse", String.Empty, string.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(514, "E&xit", String.Empty, ResModule.LoadResMenuString(514), IdeCmdActionState.Always | IdeCmdActionState.Enabled);

            AddAction(751, "&Undo", String.Empty, ResModule.LoadResMenuString(751), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(752, "&Redo", String.Empty, ResModule.LoadResMenuString(752), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(753, "Cu&t", String.Empty, ResModule.LoadResMenuString(753), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(754, "&Copy", String.Empty, ResModule.LoadResMenuString(754), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(755, "&Paste", String.Empty, ResModule.LoadResMenuString(755), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(758, "Open for &Editing", String.Empty, ResModule.LoadResMenuString(758), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(759, "&Delete", String.Empty, ResModule.LoadResMenuString(759), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(760, "Select &All", String.Empty, ResModule.LoadResMenuString(760), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(762, "&Invert Selection", String.Empty, ResModule.LoadResMenuString(762), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(766, "Copy &Table", "Copy Table", ResModule.LoadResMenuString(766), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(770, "Bring to &Front", String.Empty, ResModule.LoadResMenuString(770), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(769, "Send To &Back", String.Empty, ResModule.LoadResMenuString(769), IdeCmdActionState.Enabled | IdeCmdActionState.Document);

            AddAction(801, "Active &Panes", String.Empty, ResModule.LoadResMenuString(801), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(802, "&Toolbars", String.Empty, ResModule.LoadResMenuString(802), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(35001, "&Customize", String.Empty, ResModule.LoadResMenuString(35001), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(830, "&Folders", String.Empty, ResModule.LoadResMenuString(830), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(831, "&Task Manager", String.Empty, ResModule.LoadResMenuString(831), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(832, "&Explorer", String.Empty, ResModule.LoadResMenuString(832), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(400, "&Standard", String.Empty, ResModule.LoadResMenuString(400), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(401, "&Edit", String.Empty, ResModule.LoadResMenuString(401), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(402, "&View", String.Empty, ResModule.LoadResMenuString(402), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(407, "&Results", String.Empty, ResModule.LoadResMenuString(407), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(836, "&Error List", String.Empty, ResModule.LoadResMenuString(836), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            if (CommandLineArgs.Current.IsExtendedVersion)
            {
                AddAction(1141, "&Active Events", String.Empty, ResModule.LoadResMenuString(1141), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            }
            AddAction(803, "Stat&us Bar", String.Empty, ResModule.LoadResMenuString(803), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(804, "Refresh", String.Empty, ResModule.LoadResMenuString(804), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(512, "Entity &Report", String.Empty, ResModule.LoadResMenuString(512), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1625, "Hist&ory Report", String.Empty, ResModule.LoadResMenuString(1625), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(921, "View &Relationships", String.Empty, ResModule.LoadResMenuString(921), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(1910, "&Process Log", String.Empty, ResModule.LoadResMenuString(1910), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2117, "View &Differences", String.Empty, ResModule.LoadResMenuString(2117), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2119, "Previous &Versions", String.Empty, ResModule.LoadResMenuString(2119), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1526, "&Compile", String.Empty, ResModule.LoadResMenuString(1526), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1512, "&Run", String.Empty, ResModule.LoadResMenuString(1512), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1501, "&Stop", String.Empty, ResModule.LoadResMenuString(1501), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1507, "&Plugin Manager", String.Empty, ResModule.LoadResMenuString(1507), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(917, "Veldelia &DashBoard", String.Empty, ResModule.LoadResMenuString(917), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Server);           
            AddAction(914, "Server &Registrations", String.Empty, ResModule.LoadResMenuString(914), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1629, "Change &Password", String.Empty, ResModule.LoadResMenuString(1629), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(1601, "&Audit Manager", String.Empty, ResModule.LoadResMenuString(1601), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(1560, "&Notification Manager", String.Empty, ResModule.LoadResMenuString(1560), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(1646, "&My Policies", String.Empty, ResModule.LoadResMenuString(1646), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
           
            AddAction(1600, "&Server Administration", String.Empty, ResModule.LoadResMenuString(1600), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(903, "&Options", String.Empty, ResModule.LoadResMenuString(903), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(2026, "&Import && Export Settings...", String.Empty, ResModule.LoadResMenuString(2026), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(2025, "&Reset Usage Data", String.Empty, ResModule.LoadResMenuString(2025), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1002, "Tile &Horizontally", String.Empty, ResModule.LoadResMenuString(1002), IdeCmdActionState.Enabled);
            AddAction(1003, "Tile &Vertically", String.Empty, ResModule.LoadResMenuString(1003), IdeCmdActionState.Enabled);
            AddAction(1004, "&Arrange", String.Empty, ResModule.LoadResMenuString(1004), IdeCmdActionState.Enabled);
            AddAction(1005, "&Cascade", String.Empty, ResModule.LoadResMenuString(1005), IdeCmdActionState.Enabled);
            AddAction(1006, "&Windows", String.Empty, ResModule.LoadResMenuString(1006), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            // 35000 has no caption of its own, so the control built with it in the Windows popup
            // gets none from here.
            AddAction(35000, String.Empty, String.Empty, ResModule.LoadResMenuString(35000), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1050, "Veldelia DataManager &Help", String.Empty, ResModule.LoadResMenuString(1050), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1053, "&Technical Support...", String.Empty, ResModule.LoadResMenuString(1053), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1054, "Product &Licensing", String.Empty, ResModule.LoadResMenuString(1054), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1056, "&About Veldelia DataManager", String.Empty, ResModule.LoadResMenuString(1056), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1057, String.Empty, "Type a keyword for help", ResModule.LoadResMenuString(1057), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            // 1706 reuses the About description string (1056) under a second id.
            AddAction(1706, "About Veldelia DataManager", String.Empty, ResModule.LoadResMenuString(1056), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1857, "Expand the Ribbon", String.Empty, ResModule.LoadResMenuString(1857), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1858, "Collapse the Ribbon", String.Empty, ResModule.LoadResMenuString(1858), IdeCmdActionState.Always | IdeCmdActionState.Enabled);

            // Result-navigation actions used by the filter and paging controls. The page label's
            // caption ' of 0' matches the text the label controls are created with.
            AddAction(961, "Filter", "Results Filter", ResModule.LoadResMenuString(961), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(954, "First", String.Empty, ResModule.LoadResMenuString(954), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(955, "Previous", String.Empty, ResModule.LoadResMenuString(955), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(956, "Page:", "Current Page", ResModule.LoadResMenuString(956), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(958, " of 0", "Available Pages", ResModule.LoadResMenuString(958), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(959, "Next", String.Empty, ResModule.LoadResMenuString(959), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(960, "Last", String.Empty, ResModule.LoadResMenuString(960), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(977, "Show All", String.Empty, ResModule.LoadResMenuString(977), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(953, "Stop", String.Empty, ResModule.LoadResMenuString(953), IdeCmdActionState.Always | IdeCmdActionState.Enabled);

            // Global shortcuts. F5 and Ctrl+F5 both refresh (804), Shift+F5 compiles, Alt+F5 runs
            // and Ctrl+Cancel stops. Alt+Home, End, PageUp and PageDown page the results (first,
            // last, previous, next), and Escape triggers the results Stop (953).
            AddShortcut(Keys.Control, Keys.N, 500);
            AddShortcut(Keys.Control, Keys.O, 501);
            AddShortcut(Keys.Control, Keys.S, 503);
            AddShortcut(Keys.Control | Keys.Shift, Keys.S, 550);
            AddShortcut(Keys.Control, Keys.P, 506);
            AddShortcut(Keys.Control, Keys.Z, 751);
            AddShortcut(Keys.Control, Keys.Y, 752);
            AddShortcut(Keys.Control, Keys.X, 753);
            AddShortcut(Keys.Control, Keys.C, 754);
            AddShortcut(Keys.Control, Keys.V, 755);
            AddShortcut(Keys.Control, Keys.Enter, 758);
            AddShortcut(Keys.Control, Keys.Delete, 759);
            AddShortcut(Keys.Control, Keys.A, 760);
            AddShortcut(Keys.None, Keys.F5, 804);
            AddShortcut(Keys.Control, Keys.F5, 804);
            AddShortcut(Keys.Shift, Keys.F5, 1526);
            AddShortcut(Keys.Alt, Keys.F5, 1512);
            AddShortcut(Keys.Control, Keys.Cancel, 1501);
            AddShortcut(Keys.Alt, Keys.Home, 954);
            AddShortcut(Keys.Alt, Keys.End, 960);
            AddShortcut(Keys.Alt, Keys.PageUp, 955);
            AddShortcut(Keys.Alt, Keys.PageDown, 959);
            AddShortcut(Keys.None, Keys.Escape, 953);
            // Two-argument overload: F1 with no modifier opens Help (1050).
            AddShortcut(Keys.F1, 1050);

            // Model and object commands. The new-item actions carry a short tooltip such as 'New
            // Group'. 622 has none, and its controls in the New menus caption themselves 'Group
            // for Selected Models'.
            AddAction(533, "&Batch Updates", String.Empty, ResModule.LoadResMenuString(533), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(509, "&Move To", String.Empty, ResModule.LoadResMenuString(509), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(508, "&Copy To", String.Empty, ResModule.LoadResMenuString(508), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(520, "C&lone Model", String.Empty, ResModule.LoadResMenuString(520), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(548, "&Open", String.Empty, ResModule.LoadResMenuString(548), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(602, "&Group", "New Group", ResModule.LoadResMenuString(602), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(603, "&Model", "New Model", ResModule.LoadResMenuString(603), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(604, "&Profile", "New Profile", ResModule.LoadResMenuString(604), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(623, "&Curve", "New Curve", ResModule.LoadResMenuString(623), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(631, "Ma&trix", "New Matrix", ResModule.LoadResMenuString(631), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(605, "&Version", "New Version", ResModule.LoadResMenuString(605), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(606, "&Event", "New Event", ResModule.LoadResMenuString(606), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(607, "&Identity", "New Identity", ResModule.LoadResMenuString(607), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(621, "&Dynamic Group", "New Dynamic Group", ResModule.LoadResMenuString(621), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(622, "New Group", String.Empty, ResModule.LoadResMenuString(622), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(2001, "Model &Wizard", String.Empty, ResModule.LoadResMenuString(2001), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(517, "Add to &Workspace", String.Empty, ResModule.LoadResMenuString(517), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(518, "&Remove from Workspace", String.Empty, ResModule.LoadResMenuString(518), IdeCmdActionState.Enabled);
            AddAction(765, "&Remove All", String.Empty, ResModule.LoadResMenuString(765), IdeCmdActionState.Enabled | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(519, "Add to &Group", String.Empty, ResModule.LoadResMenuString(519), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(523, "Add to &Chart", String.Empty, ResModule.LoadResMenuString(523), IdeCmdActionState.Enabled | IdeCmdActionState.Document);

            AddAction(1203, "&Models", String.Empty, ResModule.LoadResMenuString(1203), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1224, "&Group Models", String.Empty, ResModule.LoadResMenuString(1224), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1316, "Model &Links", String.Empty, ResModule.LoadResMenuString(1316), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1211, "&Identities", String.Empty, ResModule.LoadResMenuString(1211), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1209, "&Events", String.Empty, ResModule.LoadResMenuString(1209), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(835, "&History", String.Empty, ResModule.LoadResMenuString(835), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1444, "&Correction Report", String.Empty, ResModule.LoadResMenuString(1444), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1121, "Reso&urce Manager", String.Empty, ResModule.LoadResMenuString(1121), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(1100, "T&ypes Manager", String.Empty, ResModule.LoadResMenuString(1100), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(1184, "T&emplates Manager", String.Empty, ResModule.LoadResMenuString(1184), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            
            AddShortcut(Keys.Shift, Keys.Return, 517);
            AddShortcut(Keys.Shift, Keys.Delete, 518);
            AddShortcut(Keys.Shift | Keys.Control, Keys.G, 602);
            AddShortcut(Keys.Shift | Keys.Control, Keys.M, 603);
            AddShortcut(Keys.Shift | Keys.Control, Keys.P, 604);
            AddShortcut(Keys.Shift | Keys.Control, Keys.C, 623);
            AddShortcut(Keys.Shift | Keys.Control, Keys.T, 631);
            AddShortcut(Keys.Shift | Keys.Control, Keys.V, 605);
            AddShortcut(Keys.Shift | Keys.Control, Keys.E, 606);
            AddShortcut(Keys.Shift | Keys.Control, Keys.I, 607);
            AddShortcut(Keys.F3, 834);
           
            // Chart commands: range picker, copy as picture, export, chart and grid toggles, chart
            // settings, the display toggles and zooms, and four docking commands (1007 to 1010).
            AddAction(408, "&Chart", String.Empty, ResModule.LoadResMenuString(408), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1404, "Range", "Range picker", ResModule.LoadResMenuString(1404), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1417, "Copy as &Picture", String.Empty, ResModule.LoadResMenuString(1417), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(558, "&Export to Excel", String.Empty, ResModule.LoadResMenuString(558), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1400, "Chart Type", "Chart Type", ResModule.LoadResMenuString(1400), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1215, "Actions", "Show/hide actions", ResModule.LoadResMenuString(1215), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1452, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString(1452), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(938, "Live Data Updates", "Enable/disable Live data updates", ResModule.LoadResMenuString(938), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1418, "&3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1412, "Free &Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1414, "Zoom In", String.Empty, ResModule.LoadResMenuString(1414), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1415, "Zoom Out", String.Empty, ResModule.LoadResMenuString(1415), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1439, "Zoom 100%", String.Empty, ResModule.LoadResMenuString(1439), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1007, "Dock &Left", String.Empty, ResModule.LoadResMenuString(1007), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1009, "Dock &Right", String.Empty, ResModule.LoadResMenuString(1009), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1008, "Dock &Top", String.Empty, ResModule.LoadResMenuString(1008), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1010, "Dock &Bottom", String.Empty, ResModule.LoadResMenuString(1010), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            // Chart-type actions: caption only, with empty tooltip and description, all flagged
            // Always | Enabled | Document.
            AddAction(1421, "Fast Line", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1429, "Line", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1423, "Vertical Bar", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1424, "Horizontal Bar", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1420, "Area", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1432, "Scatter", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1436, "Pyramid", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1425, "Donut", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1422, "Pie", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1431, "Radar", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1434, "Bar", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1437, "Bezier", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1435, "Histogram", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1477, "Volume", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1475, "Arrow", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1478, "Polar", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1474, "Smith", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1433, "Surface", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1455, "Tri-Surface", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1457, "Iso-Surface", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1456, "Points", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1454, "Vector", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1464, "Contour", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1465, "Tower", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1430, "Bubble", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1473, "Candle", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1476, "Gantt", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1463, "High-Low", String.Empty, String.Empty, IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);

            // Search commands; 834 is also bound to F3 above.
            AddAction(834, "&Search", String.Empty, ResModule.LoadResMenuString(834), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(962, "Search for:", "Search for", ResModule.LoadResMenuString(962), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(963, "Search by:", "Search by", ResModule.LoadResMenuString(963), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(952, "Look for:", "Look for", ResModule.LoadResMenuString(952), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(950, "Find", "Find now", ResModule.LoadResMenuString(950), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(969, "Clear Results", "Clear search results", ResModule.LoadResMenuString(969), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(970, "Clear Settings", "Clear search settings", ResModule.LoadResMenuString(970), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(965, "&Simple Search", string.Empty, ResModule.LoadResMenuString(965), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(967, "&Criteria Search", String.Empty, ResModule.LoadResMenuString(967), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(968, "C&ustom Search", String.Empty, ResModule.LoadResMenuString(968), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(972, "Use Strict &Matching", String.Empty, ResModule.LoadResMenuString(972), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            AddAction(964, "Options", String.Empty, ResModule.LoadResMenuString(964), IdeCmdActionState.Always | IdeCmdActionState.Enabled);

            AddAction(1896, "Dismiss", String.Empty, ResModule.LoadResMenuString(1896), IdeCmdActionState.Always | IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(620, "Search Window", "New search window", ResModule.LoadResMenuString(620), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(971, "Save Search", "Save search", ResModule.LoadResMenuString(971), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document);
            // Chord shortcuts are given as text: 'Ctrl+W, Ctrl+S' opens a search window, and
            // Ctrl+W, Ctrl+C and Ctrl+W, Ctrl+W below do the same for chart and workspace windows.
            AddShortcut(620, "Ctrl+W, Ctrl+S");

            AddAction(918, "&Formula Viewer", String.Empty, ResModule.LoadResMenuString(918), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(628, "Chart Window", "New chart window", ResModule.LoadResMenuString(628), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(536, "Existing Chart Window", String.Empty, ResModule.LoadResMenuString(536), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddShortcut(628, "Ctrl+W, Ctrl+C");
            AddAction(630, "Workspace Window", "New workspace window", ResModule.LoadResMenuString(630), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddAction(537, "Existing Workspace Window", String.Empty, ResModule.LoadResMenuString(537), IdeCmdActionState.Enabled | IdeCmdActionState.Server);
            AddShortcut(630, "Ctrl+W, Ctrl+W");

            AddAction(1405, "&Calendars", String.Empty, ResModule.LoadResMenuString(1405), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(837, "View Ca&lendar", String.Empty, ResModule.LoadResMenuString(837), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(852, "Navigate &To", String.Empty, ResModule.LoadResMenuString(852), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            // Go To targets used by AddGoToCmds: category, template, template view, supplier and
            // package.
            AddAction(1324, "&Category", String.Empty, ResModule.LoadResMenuString(1324), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(1319, "&Template", String.Empty, ResModule.LoadResMenuString(1319), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(1318, "&View", String.Empty, ResModule.LoadResMenuString(1318), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(1322, "&Supplier", String.Empty, ResModule.LoadResMenuString(1322), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(1323, "&Package", String.Empty, ResModule.LoadResMenuString(1323), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);

            // Script and transform commands. 649 is registered in every version but placed on
            // menus only in the extended one.
            AddAction(649, "&File", String.Empty, ResModule.LoadResMenuString(649), IdeCmdActionState.Enabled | IdeCmdActionState.Idle);
            AddAction(1542, "New &C# Script...", String.Empty, ResModule.LoadResMenuString(1542), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1541, "New &VB Script...", String.Empty, ResModule.LoadResMenuString(1541), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(553, "Existing &Transform", String.Empty, ResModule.LoadResMenuString(553), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Idle);
            AddAction(554, "New &Transform", String.Empty, ResModule.LoadResMenuString(554), IdeCmdActionState.Enabled | IdeCmdActionState.Server | IdeCmdActionState.Document | IdeCmdActionState.Idle);
            AddAction(552, "Add Reference", String.Empty, ResModule.LoadResMenuString(552), IdeCmdActionState.Enabled | IdeCmdActionState.Document);

            AddShortcut(Keys.Shift | Keys.Control, Keys.F, 649);

            // Editor commands used by the Advanced and IntelliSense popups and the Developer tab.
            AddAction(1532, "Quick &Find", String.Empty, ResModule.LoadResMenuString(1532), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            AddAction(1529, "&Go To Line", String.Empty, ResModule.LoadResMenuString(1529), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2132, "Insert File", String.Empty, ResModule.LoadResMenuString(2132), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2133, "Ad&vanced", String.Empty, ResModule.LoadResMenuString(2133), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1527, "Form&at Document", String.Empty, ResModule.LoadResMenuString(1527), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1528, "&Format Selection", String.Empty, ResModule.LoadResMenuString(1528), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2135, "&Tabify Selected Lines", String.Empty, ResModule.LoadResMenuString(2135), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2136, "Unta&bify Selected Lines", String.Empty, ResModule.LoadResMenuString(2136), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2125, "&Sentence case", String.Empty, ResModule.LoadResMenuString(2125), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2126, "&lower case", String.Empty, ResModule.LoadResMenuString(2126), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2127, "&UPPER CASE", String.Empty, ResModule.LoadResMenuString(2127), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2129, "&Capitalize Each Word", String.Empty, ResModule.LoadResMenuString(2129), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2128, "tO&GGLE cASE", String.Empty, ResModule.LoadResMenuString(2128), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1522, "Co&mment Selection", String.Empty, ResModule.LoadResMenuString(1522), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1523, "Uncomm&ent Selection", String.Empty, ResModule.LoadResMenuString(1523), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2110, "&Increase Line Indent", String.Empty, ResModule.LoadResMenuString(2110), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2111, "&Decrease Line Indent", String.Empty, ResModule.LoadResMenuString(2111), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(2134, "&IntelliSense", String.Empty, ResModule.LoadResMenuString(2134), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1530, "&List Members", String.Empty, ResModule.LoadResMenuString(1530), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1531, "&Parameter Info", String.Empty, ResModule.LoadResMenuString(1531), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1533, "&Quick Info", String.Empty, ResModule.LoadResMenuString(1533), IdeCmdActionState.Enabled | IdeCmdActionState.Document);
            AddAction(1535, "&Insert Snippet", String.Empty, ResModule.LoadResMenuString(1535), IdeCmdActionState.Enabled | IdeCmdActionState.Document);

            AddShortcut(Keys.F3, 777);
            // Editor shortcuts: Ctrl+F Quick Find, Ctrl+U lower case and Ctrl+Shift+U upper case,
            // Ctrl+J List Members, Ctrl+Alt+I Parameter Info, Ctrl+I Quick Info, and Ctrl+K chords
            // for formatting, commenting and snippets.
            AddShortcut(Keys.Control, Keys.F, 1532);
            AddShortcut(Keys.Shift | Keys.Control, Keys.U, 2127);
            AddShortcut(Keys.Control, Keys.U, 2126);
            AddShortcut(Keys.Control, Keys.J, 1530);
            AddShortcut(Keys.Control | Keys.Alt, Keys.I, 1531);
            AddShortcut(Keys.Control, Keys.I, 1533);
            AddShortcut(1527, "Ctrl+K, Ctrl+D");
            AddShortcut(1528, "Ctrl+K, Ctrl+F");
            AddShortcut(1522, "Ctrl+K, Ctrl+C");
            AddShortcut(1523, "Ctrl+K, Ctrl+U");
            AddShortcut(1535, "Ctrl+K, Ctrl+X");

            // Scheduled Tasks is registered only in the extended version, the same condition under
            // which InitMenus places it.
            if (CommandLineArgs.Current.IsExtendedVersion)
            {
                AddAction(912, "Scheduled &Tasks", String.Empty, ResModule.LoadResMenuString(912), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
            }

            AddAction(839, "&Documentation", String.Empty, ResModule.LoadResMenuString(839), IdeCmdActionState.Always | IdeCmdActionState.Enabled);
        }

        /// <summary>
        /// Prepares the command-bar host before any menus exist. It binds the MDI client window,
        /// turns on action support, loads the icon set, caps the recent file list at 10 entries and
        /// shows the tabbed workspace, whose Tabs object UpdateTheme then styles. It also builds
        /// the status bar panes used by the status methods.
        /// </summary>
        private void InitResources()
        {
            CommandBars.SetMDIClient(MdiClient.Handle.ToInt32());
            CommandBars.EnableActions();
            CommandBars.Icons = ResourceManager.MenuIcons;
            CommandBars.RecentFileList.MaxSize = 10;
            Tabs = CommandBars.ShowTabWorkspace(true);

            UpdateTheme();

            // Panes from left to right: an auto-filling general pane; server and socket status
            // icons, 22 wide and starting as not connected and offline; error list; line and
            // column (65 each); insert mode (30); info (300); and progress (120). The column pane
            // is added without the Visible option, unlike the others.
            StatusPane = StatusBar.AddPane(0, StatusPaneOption.NoBorders | StatusPaneOption.AutoFill);
            ServerStatusPane = StatusBar.AddPane(900, 932, String.Empty, "Not Connected", 22, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
            SocketStatusPane = StatusBar.AddPane(949, 931, String.Empty, "Offline", 22, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
            ErrorListStatusPane = StatusBar.AddPane(836, 1521, String.Empty, ResModule.LoadResMenuString(836), 22, StatusPaneOption.NoBorders | StatusPaneOption.Visible | StatusPaneOption.xtpPaneActivePushStyle);
            LineStatusPane = StatusBar.AddPane(2156, 65, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
            ColumnStatusPane = StatusBar.AddPane(2157, 65, StatusPaneOption.NoBorders);
            InsertStatusPane = StatusBar.AddPane(2158, "INS", 30, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
            InfoStatusPane = StatusBar.AddPane(2159, 300, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
            ProgressStatusPane = StatusBar.AddPane(2160, 120, StatusPaneOption.NoBorders | StatusPaneOption.Visible);
        }

        /// <summary>
        /// Applies the saved theme to all command bars, then sets the menu-bar and workspace-tab
        /// options on every call. The strip hides its arrows and close box, each tab gets its own
        /// close button, icons are hidden, frame and margins are removed, and a tab is selected
        /// when something is dragged over it.
        /// </summary>
        public void UpdateTheme()
        {
            SettingsManager.ApplyTheme(CommandBars);
            ActiveMenuBar.EnableDocking(XTPToolBarFlags.xtpFlagStretched);
            ActiveMenuBar.ModifyStyle(XTPCommandBarStyle.xtpButtonHasMenuArrow, XTPCommandBarStyle.xtpButtonHasMenuArrow);
            Tabs.AutoTheme = true;
            Tabs.ThemedBackColor = true;
            Tabs.AutoUpdateTabCaption = true;
            Tabs.EnableMarkup = true;
            Tabs.Flags = XTPWorkspaceButtons.xtpWorkspaceHideArrows | XTPWorkspaceButtons.xtpWorkspaceHideClose | XTPWorkspaceButtons.xtpWorkspaceShowActiveFiles | XTPWorkspaceButtons.xtpWorkspaceShowCloseTab;
            Tabs.PaintManager.ClientFrame = XtremeSuiteControls.XTPTabClientFrame.xtpTabFrameNone;
            Tabs.PaintManager.ClientMargin.SetRect(0, 0, 0, 0);
            Tabs.PaintManager.SelectTabOnDragOver = 1;
            Tabs.PaintManager.ShowIcons = false;
        }

        /// <summary>
        /// Deletes every command bar whose title is not in _StockIds. The collection is 1-based and
        /// shrinks on delete, so the index steps back after each deletion to revisit the slot.
        /// Example: with bars [Ribbon Bar, Custom A, Custom B], index 1 is kept; index 2 deletes
        /// Custom A, B moves to slot 2 and is deleted next; the count drops to 1 and the loop ends.
        /// Any exception stops the sweep and is swallowed, so SaveState still saves.
        /// </summary>
        private void DestroyNonStockBars()
        {
            try
            {
                for (var i = 1; i <= CommandBars.Count; i++)
                {
                    var bar = CommandBars[i];
                    if (_StockIds.Contains(bar.Title))
                        continue;

                    bar.Delete(); i--;
                }
            }
            catch { }
        }

        /// <summary>
        /// Loads the saved layout with the same flag SaveState uses. If the ribbon comes back
        /// minimized, the collapse button (1858) is given the Expand action (1857) so it matches
        /// the restored state. The classic layout has no RibbonBar and returns.
        /// </summary>
        private void RestoreState()
        {
            SettingsManager.RestoreState(CommandBars, true);

            if (RibbonBar == default(CommandBar) || !RibbonBar.Minimized)
                return;

            // The search is recursive, and Missing.Value fills the optional argument, the COM way
            // to omit a parameter.
            var cmd = CommandBars.FindControl(XTPControlType.xtpControlButton, 1858, Missing.Value, true);
            if (cmd != default(CommandBarControl))
                cmd.Action = FindAction(1857);
        }

        /// <summary>
        /// User-created bars are deleted before saving, so the saved layout holds only the stock
        /// bars built in InitMenus.
        /// </summary>
        public void SaveState()
        {
            DestroyNonStockBars();
            SettingsManager.SaveState(CommandBars, true);
        }

        /// <summary>
        /// Returns a screen point 8 pixels inside the top-left corner of the given status pane, or
        /// Point.Empty when no pane has that id. The pane rectangle's top is offset by the command
        /// bars' client height before conversion. Example: a client height of 600 and a pane
        /// rectangle with left 400 and top 3 give (408, 611) in the host's coordinates, which
        /// PointToScreen then converts.
        /// </summary>
        public Point GetStatusPanePosition(int id)
        {
            var pane = CommandBars.StatusBar.FindPane(id);
            if (pane == default(StatusBarPane))
                return Point.Empty;

            var ctrlRect = CommandBars.GetClientRect();
            var point = new Point(ctrlRect.Left, ctrlRect.Height);
            var paneRect = pane.GetRect();
            point = new Point(paneRect.Left + 8, point.Y + paneRect.Top + 8);
            point = CommandBars.Parent.PointToScreen(point);
            return point;
        }

        /// <summary>
        /// Created in InitResources with the initial text 'INS'.
        /// </summary>
        public StatusBarPane InsertStatusPane { get; protected set; }

        /// <summary>
        /// Created in InitResources with the error-list icon and the push-style option.
        /// </summary>
        public StatusBarPane ErrorListStatusPane { get; protected set; }
        
        /// <summary>
        /// Read-only access to the Connect control, whose action OnConnect and OnDisconnect switch.
        /// </summary>
        public CommandBarControl CmdConnect { get { return _CmdConnect; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Forwards the state flags to the base implementation; they are of the same
        /// IdeCmdActionState type each action was registered with in InitActions.
        /// </summary>
        public void UpdateActions(IdeCmdActionState flags)
        {
            base.UpdateActions(flags);
        }

        /// <summary>
        /// The order is required. InitResources creates Tabs and the status bar used by UpdateTheme
        /// and the status methods, InitActions registers ids before InitMenus adds controls for
        /// them, and InitMenus ends by restoring the saved state.
        /// </summary>
        public void Initialize()
        {
            Logger.Add("Initializing Menus...");
            InitResources();
            InitActions();
            InitMenus();
        }

        /// <summary>
        /// Teardown is left to the base class; saving the layout is the separate SaveState call.
        /// </summary>
        public void Uninitialize()
        {
            Logger.Add("Uninitializing Menus...");
            base.Uninitialize();
        }

        #endregion
    }
}
