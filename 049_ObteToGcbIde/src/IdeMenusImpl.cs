/*
 * Builds and keeps up to date the IDE's command-bar interface on the AxCommandBars control passed
 * to the constructor. Initialize runs three steps in order. First it sets up the tab workspace and
 * status-bar panes. Then it registers every command action and keyboard shortcut. Last it lays out
 * either a ribbon or a classic menu bar with docked toolbars, and restores the saved layout.
 * Connection changes arrive through SetServerStatus, SetSocketStatus, OnConnect, OnDisconnect and
 * SyncRecentServers, which rewrite pane icons and tooltips, message bars, and the Connect
 * control's action and popup items. The _StockIds set, filled while menus are built, decides which
 * command bars SaveState keeps before it persists the layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxXtremeCommandBars;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using Ixbetia.WinACL;
using XtremeCommandBars;

namespace ObteTo.Gcb.Ide
{
	/// <summary>
	/// Menus
	/// </summary>
	internal class IdeMenusImpl : IdeMenus
	{
		/// <summary>
		/// Holds the ribbon's Rules tab. It is assigned only when InitMenus builds the ribbon
		/// layout, so it stays null under the classic menu layout.
		/// </summary>
		private RibbonTab _RulesTab;
		public RibbonTab RulesTab
		{
			get { return _RulesTab; }
			protected internal set { _RulesTab = value; }
		}

		/// <summary>
		/// Picks one of three icon and tooltip pairs for the socket pane. The first is online. The
		/// second is offline while MyApp is still listening and not disconnecting. The third is
		/// offline otherwise, which matches the state the pane is created with in InitResources
		/// (icon 931, "Offline"). Both offline cases share the tooltip and differ only in icon. The
		/// backing field is written directly, so InitResources must have created the pane before
		/// this is called.
		/// </summary>
		public void SetSocketStatus(ConnectionStatus status)
		{
			if (status == ConnectionStatus.Online)
			{
				_SocketStatusPane.ToolTip = "Online";
				_SocketStatusPane.IconIndex = 930;
			}
			else if (MyApp.Listening && !MyApp.IsDisconnecting)
			{
				_SocketStatusPane.ToolTip = "Offline";
				_SocketStatusPane.IconIndex = 948;
			}
			else
			{
				_SocketStatusPane.ToolTip = "Offline";
				_SocketStatusPane.IconIndex = 931;
			}

			// Runs after every status change, even when the pane's look did not change;
			// ShowConnectionStatus decides by itself whether any message bar is shown.
			ShowConnectionStatus();
		}

		/// <summary>
		/// Mirrors SetSocketStatus for the server pane, but the middle case keys on MyApp.Connected
		/// instead of MyApp.Listening. The initial pane state from InitResources (icon 932, "Not
		/// Connected") is the same as the last case here.
		/// </summary>
		public void SetServerStatus(ConnectionStatus status)
		{
			if (status == ConnectionStatus.Online)
			{
				_ServerStatusPane.IconIndex = 922;
				// The tooltip text comes from a resource string formatted with the status word,
				// the server name and the IDE version. With the HideServerUrls group policy on,
				// resource 506 is used and the URI is left out. Otherwise resource 505 also
				// receives GetServerUri(), so the address shows in the tooltip.
				_ServerStatusPane.ToolTip = GroupPolicies.HideServerUrls ? ResModule.LoadResString(506, "Online", MyApp.ServerUri.Name, MyApp.IdeApp.Version) :
						ResModule.LoadResString(505, "Online", MyApp.ServerUri.Name, MyApp.IdeApp.Version, MyApp.ServerUri.GetServerUri());
			}
			else if (MyApp.Connected && !MyApp.IsDisconnecting)
			{
				_ServerStatusPane.IconIndex = 947;
				// Same tooltip build as the online case with "Offline" as the status word, used
				// while MyApp still counts itself connected but the server reports not online.
				_ServerStatusPane.ToolTip = GroupPolicies.HideServerUrls ? ResModule.LoadResString(506, "Offline", MyApp.ServerUri.Name, MyApp.IdeApp.Version) :
						ResModule.LoadResString(505, "Offline", MyApp.ServerUri.Name, MyApp.IdeApp.Version, MyApp.ServerUri.GetServerUri());
			}
			else
			{
				// Reached when the client is not connected or is in the middle of disconnecting;
				// the tooltip is a fixed string and no server name or address is shown.
				_ServerStatusPane.IconIndex = 932;
				_ServerStatusPane.ToolTip = "Not Connected";
			}

			ShowConnectionStatus();
		}

		/// <summary>
		/// Shows at most one message bar per call. It checks offline problems first, in a fixed
		/// priority: network, then server, then socket. Only when all three are clear does it look
		/// for an earlier offline bar and answer it with the matching online bar. The server and
		/// socket checks read MyApp.ServerStatus and MyApp.SocketStatus rather than an argument, so
		/// the bar reflects whatever MyApp holds when this runs.
		/// </summary>
		private void ShowConnectionStatus()
		{
			// While disconnecting or shutting down, or with the ShowConnectionStatus setting off,
			// the call returns before any bar is shown.
			if (MyApp.IsDisconnecting || MyApp.IsShuttingDown || !GlobalSettings.ShowConnectionStatus)
			{
				return;
			}
				
			// Network loss outranks everything: with no network, the server and socket checks are
			// not reached even if those states are also offline.
			if (!NetworkStatusMonitor.IsNetworkAvailable())
			{
				ShowMessageBar(1760, "Network Offline", ResModule.LoadResString(542));
			}
			else if (MyApp.Connected && MyApp.ServerStatus != ConnectionStatus.Online)
			{
				// Only raised when MyApp counts itself connected, so a server that is offline
				// because no connection was made produces no bar.
				ShowMessageBar(1760, "Server Offline", ResModule.LoadResString(543));
			}
			else if (MyApp.Listening && MyApp.SocketStatus != ConnectionStatus.Online)
			{
				// Like the server check, this only applies while MyApp is listening; a socket that
				// was never opened raises nothing.
				ShowMessageBar(1760, "Socket Offline", ResModule.LoadResString(544));
			}
			else if (IsMessageBarShown("Network Offline"))
			{
				// Recovery path, reached only when none of the three offline conditions hold. The
				// key of a shown offline bar selects the online message; a visible "Network
				// Offline" bar is answered with "Network Online" and resource 548. Only the first
				// match in this order is answered per call.
				ShowMessageBar(1758, "Network Online", ResModule.LoadResString(548));
			}
			else if (IsMessageBarShown("Server Offline"))
			{
				ShowMessageBar(1758, "Server Online", ResModule.LoadResString(549));
			}
			else if (IsMessageBarShown("Socket Offline"))
			{
				ShowMessageBar(1758, "Socket Online", ResModule.LoadResString(550));
			}
		}

		/// <summary>
		/// Backing field for the socket pane. It is created in InitResources through the protected
		/// setter below and updated by SetSocketStatus.
		/// </summary>
		private StatusBarPane _SocketStatusPane;
		public StatusBarPane SocketStatusPane
		{
			get { return _SocketStatusPane; }
			protected set { _SocketStatusPane = value; }
		}

		/// <summary>
		/// Backing field for the server pane, created in InitResources and updated by
		/// SetServerStatus.
		/// </summary>
		private StatusBarPane _ServerStatusPane;
		public StatusBarPane ServerStatusPane
		{
			get { return _ServerStatusPane; }
			protected set { _ServerStatusPane = value; }
		}

		/// <summary>
		/// Builds the whole command-bar layout in one of two shapes chosen by
		/// GlobalSettings.RibbonUI. One shape is a ribbon with a system File button and Home,
		/// Rules, Charts, Tools and View tabs. The other is a classic menu bar plus Standard, Edit,
		/// View, Search, Results and Chart toolbars. Each bar created here has its title added to
		/// _StockIds, so SaveState keeps it. After the branch, the controls both layouts share are
		/// finished, and the saved layout is restored last, once every stock bar exists.
		/// </summary>
		private void InitMenus()
		{
			//
			// Create main menu-system
			//

			bool navToolbar = SettingsManager.GetValueAsBoolean("MenuNavigationBar", false);

			// navToolbar only matters in this branch. When it is false, the paging and filter
			// controls go into a Results group on the Home tab. When it is true, they go onto a
			// separate Navigation bar. The classic branch always builds a Results toolbar.
			if (GlobalSettings.RibbonUI)
			{
				// The title added here must match the title passed to AddRibbonBar exactly,
				// because the HashSet uses its default ordinal, case-sensitive comparison; a
				// mismatch would make DestroyNonStockBars delete the ribbon on save.
				_StockIds.Add("Ribbon Bar");

				RibbonBar = CommandBars.AddRibbonBar("Ribbon Bar", RibbonBarOption.ShowTabsInTitleBar | RibbonBarOption.UseTextAsToolTips);
				// UpdateTheme configures Tabs, which InitResources assigns, so InitResources has
				// to run before InitMenus; Initialize keeps that order.
				UpdateTheme();

				// The quick access bar gets a spacer, then undo and redo, then cut, copy and
				// paste. BeginGroup on the cut button starts a new group before it.
				QuickAccess.AddSpacer(1);
				QuickAccess.AddEx(XTPControlType.xtpControlButton, 751); // CmdIDs.IdCmdUndo
				QuickAccess.AddEx(XTPControlType.xtpControlButton, 752); // CmdIDs.IdCmdRedo
				QuickAccess.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdCut
				QuickAccess.AddEx(XTPControlType.xtpControlButton, 754); // CmdIDs.IdCmdCopy
				QuickAccess.AddEx(XTPControlType.xtpControlButton, 755); // CmdIDs.IdCmdPaste

				//
				// Create file menu
				//

				SysMenu = RibbonBar.AddSystemButton();
				SysMenu.Caption = "&File";
				SysMenu.Style = XTPButtonStyle.xtpButtonCaption;
				// The system (File) button's popup uses 32 by 32 icons, larger than the rest of
				// the ribbon.
				SysMenu.CommandBar.SetIconSize(32, 32);

				// In the ribbon layout, the File popup's New split button is stored as
				// StdToolBarNewMenu, while the Home tab's New button below becomes FileNewMenu.
				// After the branch both receive the same four new-item commands.
				StdToolBarNewMenu = SysMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar; // CmdIDs.IdCmdFileNew
				SysMenu.AddEx(XTPControlType.xtpControlButton, 501); // CmdIDs.IdCmdFileOpen
				SysMenu.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileClose
				SysMenu.AddEx(XTPControlType.xtpControlButton, 549); // CmdIDs.IdCmdUiCloseAll
				SysMenu.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileExport
				SysMenu.AddEx(XTPControlType.xtpControlButton, 511); // CmdIDs.IdCmdFileImport
				SysMenu.AddEx(XTPControlType.xtpControlButton, 507, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFilePageSetup
				SysMenu.AddEx(XTPControlType.xtpControlButton, 505); // CmdIDs.IdCmdPrintPreview
				SysMenu.AddEx(XTPControlType.xtpControlButton, 506); // CmdIDs.IdCmdFilePrint
				// The ampersand marks the access key, and the caption string is lengthened by 50
				// trailing spaces.
				SysMenu.AddEx(XTPControlType.xtpControlButton, 514, "E&xit" + new string(' ', 50), CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAppExit

				//
				// Create home tab
				//

				HomeTab = RibbonBar.AddTab(309, "&Home");

				var group = HomeTab.AddGroup("Server", 300, RibbonGroupOption.ControlLargePopup);
				// Assigned to the backing field because CmdConnect is a read-only
				// expression-bodied property. Here it is a split button whose popup holds Server
				// Registrations (914). OnConnect, OnDisconnect and SyncRecentServers later insert
				// and remove items in that popup relative to 914.
				_CmdConnect = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 902, "Connect", CommandBarControlOption.CaptionEdited); // CmdIDs.IdCmdServerConnect
				CmdConnect.AddEx(XTPControlType.xtpControlButton, 914, "Server Registrations...", CommandBarControlOption.BeginGroup | CommandBarControlOption.CaptionEdited); // CmdIDs.IdCmdServerRegistrations
				CmdConnect.Width = 65;

				group = HomeTab.AddGroup("Workspace", 500, RibbonGroupOption.ControlLargePopup);
				FileNewMenu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar; // CmdIDs.IdCmdFileNew
				group.AddEx(XTPControlType.xtpControlButton, 501, CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdFileOpen
				group.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdFileClose
				group.AddEx(XTPControlType.xtpControlButton, 549, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiCloseAll
				group.AddEx(XTPControlType.xtpControlButton, 758, "&Edit", CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdUiOpenForEdit
				group.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdEditDelete
				group.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiProperties
				group.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdFileSave
				group.AddEx(XTPControlType.xtpControlButton, 504, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdFileSaveAs
				group.AddEx(XTPControlType.xtpControlButton, 550, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiSaveAll
				group.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiRefresh

				group = HomeTab.AddGroup("Search", 314, RibbonGroupOption.ControlSmallToolBox);
				// The search combo box is only created here; its hint, icon, auto-complete and
				// width are set after the layout branch so the ribbon and classic copies get the
				// same settings.
				SearchFor = group.AddEx(XTPControlType.xtpControlComboBox, 952, "Look for", CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>(); // CmdIDs.IdCmdSearchFor
				// The height goes through GdmGlobals.SetDpiY, and the float result is cast to int,
				// which truncates toward zero, so a scaled value such as 28.75 becomes 28.
				group.AddEx(XTPControlType.xtpControlButton, 950, CommandBarControlOption.SplitButton).Height = (int)GdmGlobals.SetDpiY(23f); // CmdIDs.IdCmdSearch
				group.AddEx(XTPControlType.xtpControlButton, 969, CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdClearSearch

				// Without the Navigation bar, the filter box and paging controls live in a Results
				// group on the Home tab.
				if (!navToolbar)
				{
					group = HomeTab.AddGroup("Results", 313, RibbonGroupOption.ControlSmallToolBox);
					FilterExp = group.AddEx(XTPControlType.xtpControlEdit, 961, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>(); // CmdIDs.IdCmdUiModelGridFilter
					group.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelFirstPage
					group.AddEx(XTPControlType.xtpControlButton, 955); // CmdIDs.IdCmdUiModelPreviousPage
					// This is a direct cast, so it throws InvalidCastException if the returned
					// control is not a CommandBarEdit.
					FetchPtr = (CommandBarEdit)group.AddEx(XTPControlType.xtpControlEdit, 956); // CmdIDs.IdCmdUiModelFetchPtr
					// FetchPtr and FetchLbl are assigned together in each of the three layouts.
					// The FetchPtr null check after the branch relies on this when it sets
					// FetchLbl.Width. The initial " of 0" matches the caption registered for
					// action 958.
					FetchLbl = group.AddEx(XTPControlType.xtpControlLabel, 958, " of 0"); // CmdIDs.IdCmdUiModelFetchLbl
					group.AddEx(XTPControlType.xtpControlButton, 959); // CmdIDs.IdCmdUiModelNextPage
					group.AddEx(XTPControlType.xtpControlButton, 960); // CmdIDs.IdCmdUiModelLastPage
					group.AddEx(XTPControlType.xtpControlButton, 977); // CmdIDs.IdCmdUiModelShowAll
					group.AddEx(XTPControlType.xtpControlButton, 953); // CmdIDs.IdCmdStop
				}

				group = HomeTab.AddGroup("Build", 1512, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1512); // CmdIDs.IdCmdRun

				group = HomeTab.AddGroup("Table", 766, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 766); // CmdIDs.IdCmdEditCopyTable
				group.AddEx(XTPControlType.xtpControlButton, 539); // CmdIDs.IdCmdFileSaveTable

				group = HomeTab.AddGroup("Validations", 1893, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1893); // CmdIDs.IdCmdValidationsConfig
				group.AddEx(XTPControlType.xtpControlButton, 1894); // CmdIDs.IdCmdValidationsRun

				group = HomeTab.AddGroup("Statistics", 1895, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1895); // CmdIDs.IdCmdAnalysisRun

				group = HomeTab.AddGroup("Versions", 2119, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 2119); // CmdIDs.IdCmdUiVersions
				group.AddEx(XTPControlType.xtpControlButton, 2117); // CmdIDs.IdCmdUiCompare3D

				group = HomeTab.AddGroup("Widgets", 917, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 917); // CmdIDs.IdCmdUiDashboard
				group.AddEx(XTPControlType.xtpControlButton, 921, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiRelationships
				group.AddEx(XTPControlType.xtpControlButton, 1902); // CmdIDs.IdCmdUiHierarchy
				group.AddEx(XTPControlType.xtpControlButton, 837); // CmdIDs.IdCmdUiCalendarProperties

				//
				// Create rules tab
				//

				RulesTab = RibbonBar.AddTab(112013, " &Rules  ");
				RulesTab.ContextCaption = "Code Tools";

				group = RulesTab.AddGroup("Script", 649, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 2132, "Insert &File"); // CmdIDs.IdCmdInsertFile
				group.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileClose
				group.AddEx(XTPControlType.xtpControlButton, 549); // CmdIDs.IdCmdUiCloseAll
				group.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdFileSave
				group.AddEx(XTPControlType.xtpControlButton, 504, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdFileSaveAs
				group.AddEx(XTPControlType.xtpControlButton, 550, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiSaveAll

				group = RulesTab.AddGroup("Editor", 2133, RibbonGroupOption.ControlSmallToolBox);
				// Text-shaping commands (tabify, case changes, indent) sit in an Editor popup,
				// while the comment and IntelliSense commands are placed directly in the group.
				var menu = group.AddEx(XTPControlType.xtpControlPopup, 2133, CommandBarControlOption.AutomaticShowPopupBar | CommandBarControlOption.BeginGroup);
				menu.AddEx(XTPControlType.xtpControlButton, 2135, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAdvancedTabify
				menu.AddEx(XTPControlType.xtpControlButton, 2136); // CmdIDs.IdCmdAdvancedUntabify
				menu.AddEx(XTPControlType.xtpControlButton, 2125, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAdvancedLowercase
				menu.AddEx(XTPControlType.xtpControlButton, 2126); // CmdIDs.IdCmdAdvancedCaseToggle
				menu.AddEx(XTPControlType.xtpControlButton, 2127); // CmdIDs.IdCmdAdvancedUppercase
				menu.AddEx(XTPControlType.xtpControlButton, 2129); // CmdIDs.IdCmdAdvancedCaseProper
				menu.AddEx(XTPControlType.xtpControlButton, 2128); // CmdIDs.IdCmdAdvancedCaseSentence
				menu.AddEx(XTPControlType.xtpControlButton, 2110, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptIndentIncrease 
				menu.AddEx(XTPControlType.xtpControlButton, 2111); // CmdIDs.IdCmdScriptIndentDecrease 
				group.AddEx(XTPControlType.xtpControlButton, 1522, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptLineComment
				group.AddEx(XTPControlType.xtpControlButton, 1523); // CmdIDs.IdCmdScriptLineUncomment
				group.AddEx(XTPControlType.xtpControlButton, 1530, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptListMembers
				group.AddEx(XTPControlType.xtpControlButton, 1531); // CmdIDs.IdCmdScriptParameterInfo
				group.AddEx(XTPControlType.xtpControlButton, 1533); // CmdIDs.IdCmdScriptQuickInfo
				group.AddEx(XTPControlType.xtpControlButton, 1535, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptSnippetsInsert

				// The Rules tab's Build group adds Debug, Compile and Stop around Run, while the
				// Home tab's Build group holds only Run.
				group = RulesTab.AddGroup("Build", 1512, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1538); // CmdIDs.IdCmdDebug
				group.AddEx(XTPControlType.xtpControlButton, 1526); // CmdIDs.IdCmdCompile
				group.AddEx(XTPControlType.xtpControlButton, 1512, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdRun
				group.AddEx(XTPControlType.xtpControlButton, 1501); // CmdIDs.IdCmdStop

				group = RulesTab.AddGroup("Versions", 2119, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 2119); // CmdIDs.IdCmdUiVersions
				group.AddEx(XTPControlType.xtpControlButton, 2117); // CmdIDs.IdCmdUiCompare3D

				group = RulesTab.AddGroup("View", 836, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 836); // CmdIDs.IdCmdToggleErrorList
				group.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptFind
				group.AddEx(XTPControlType.xtpControlButton, 1529); // CmdIDs.IdCmdScriptGoToLine


				// The chained assignment stores the tab in the ChartTab property and in a local
				// used for the groups that follow.
				var chartTab = ChartTab = RibbonBar.AddTab(320, "&Charts");
				chartTab.ContextCaption = "Chart Tools";

				group = chartTab.AddGroup("Workspace", 628, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 766); // CmdIDs.IdCmdEditCopyTable
				group.AddEx(XTPControlType.xtpControlButton, 558); // CmdIDs.IdCmdChartExportExcel1
				group.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiRefresh

				group = chartTab.AddGroup("View", 1410, RibbonGroupOption.ControlLargePopup);
				// The contents of the 1410 and 1411 split popups are supplied by DataCharts rather
				// than listed here; DataChartAttribute.None is passed for the chart types.
				DataCharts.AddChartTypes(group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup), DataChartAttribute.None);
				DataCharts.AddGridPlacements(group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
				group.AddSpacer(3);
				group.AddEx(XTPControlType.xtpControlButton, 1479); // CmdIDs.IdCmdChartShowSettings

				group = chartTab.AddGroup("Chart Tools", 1215, RibbonGroupOption.ControlSmallToolBox);
				group.AddEx(XTPControlType.xtpControlButton, 1215); // CmdIDs.IdCmdChartShowActions
				group.AddEx(XTPControlType.xtpControlButton, 1452); // CmdIDs.IdCmdChartShowStatuses
				group.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartShowLegends
				group.AddEx(XTPControlType.xtpControlButton, 1438); // CmdIDs.IdCmdChartShowLabels
				group.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartGridCopy
				group.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartView3d
				group.AddEx(XTPControlType.xtpControlButton, 1412); // CmdIDs.IdCmdChartAutoRotation
				group.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartZoom_25
				group.AddEx(XTPControlType.xtpControlButton, 1415); // CmdIDs.IdCmdChartZoom25
				group.AddEx(XTPControlType.xtpControlButton, 1439); // CmdIDs.IdCmdChartZoom100


				//
				// Create tools menu
				//

				ToolsTab = RibbonBar.AddTab(303, "&Tools");

				group = ToolsTab.AddGroup("Data", 510, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileExport
				group.AddEx(XTPControlType.xtpControlButton, 511); // CmdIDs.IdCmdFileImport

				group = ToolsTab.AddGroup("Manage", 1100, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1100); // CmdIDs.IdCmdManageTypes

				group = ToolsTab.AddGroup("Administration", 1600, RibbonGroupOption.ControlLargePopup);
				// The same _userManagementEnabled flag gates both this control and the
				// registration of action 1600 in InitActions, so the button and its action appear
				// or disappear together. The classic Tools menu uses the same gate.
				if (_userManagementEnabled)
				{
					group.AddEx(XTPControlType.xtpControlButton, 1600); // CmdIDs.IdCmdUesrPermissions
				}
				group.AddEx(XTPControlType.xtpControlButton, 1601); // CmdIDs.IdCmdUiUserAudit
				group.AddEx(XTPControlType.xtpControlButton, 1646, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiMyPolicies

				group = ToolsTab.AddGroup("Customize", 903, RibbonGroupOption.ControlLargePopup);
				// Options is a split button whose popup carries the settings import/export (2026)
				// and usage reset (2025) commands. The same pair is repeated on the hidden
				// ribbon-level Options button and in the classic Tools menu.
				menu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 903); // CmdIDs.IdCmdUiOptions
				menu.AddEx(XTPControlType.xtpControlButton, 2026);
				menu.AddEx(XTPControlType.xtpControlButton, 2025);

				//
				// Create view menu
				//

				var viewTab = ViewTab = RibbonBar.AddTab(302, "&View");

				group = viewTab.AddGroup("Active Panes", 830, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 830); // CmdIDs.IdCmdUiTreeView
				group.AddEx(XTPControlType.xtpControlButton, 831); // CmdIDs.IdCmdUiTasks
				group.AddEx(XTPControlType.xtpControlButton, 832, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiExplorer
				group.AddEx(XTPControlType.xtpControlButton, 917); // CmdIDs.IdCmdUiDashboard
				group.AddEx(XTPControlType.xtpControlButton, 836); // CmdIDs.IdCmdToggleErrorList
				group.AddEx(XTPControlType.xtpControlButton, 1405, CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdUiCalendars
				group.AddEx(XTPControlType.xtpControlButton, 839, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiActivities
				// IsExtendedVersion gates this control and the registration of action 1141 in
				// InitActions alike. The classic View menu uses the same gate.
				if (CommandLineArgs.Current.IsExtendedVersion)
				{
					group.AddEx(XTPControlType.xtpControlButton, 1141, CommandBarControlOption.SplitButton); // CmdIDs.IdCmdUiEvents
				}

				group = viewTab.AddGroup("Window", 1006, RibbonGroupOption.ControlLargePopup);
				group.AddEx(XTPControlType.xtpControlButton, 1004); // CmdIDs.IdCmdWindowArrangeIcons
				group.AddEx(XTPControlType.xtpControlButton, 1005); // CmdIDs.IdCmdWindowCascade
				group.AddEx(XTPControlType.xtpControlButton, 1002, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdWindowTileHoriz
				group.AddEx(XTPControlType.xtpControlButton, 1003); // CmdIDs.IdCmdWindowTileVert

				menu = group.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1006, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdWindowMenu
				// Action 35000 is registered with an empty caption.
				menu.AddEx(XTPControlType.xtpControlButton, 35000);

				// The controls added straight onto the RibbonBar from here on are all given the
				// Hidden option. The help combo (1057) is styled later through FindControl, which
				// finds it in either layout.
				RibbonBar.AddEx(XTPControlType.xtpControlComboBox, 1057, CommandBarControlOption.Hidden); // CmdIDs.IdCmdHelpSearchFor
				RibbonBar.AddSpacer(1, CommandBarControlOption.Hidden);

				menu = RibbonBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1050, CommandBarControlOption.Hidden);
				menu.AddEx(XTPControlType.xtpControlButton, 1050); // CmdIDs.IdCmdHelpIndex
				menu.AddEx(XTPControlType.xtpControlButton, 1053, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdHelpSupport
				menu.AddEx(XTPControlType.xtpControlButton, 1054); // CmdIDs.IdCmdLicense
				menu.AddEx(XTPControlType.xtpControlButton, 1056, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdHelpAbout

				// The Navigation bar is created only in ribbon mode with the setting on. Apart
				// from the tree-view and tasks buttons, every control and spacer on it is added
				// with the Hidden option.
				if (navToolbar)
				{
					_StockIds.Add("Navigation");

					ResultsToolBar = CommandBars.Add("Navigation", CommandBarOption.TreeChanges | CommandBarOption.DockLeftAllowed | CommandBarOption.RightDockable);
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 830); // CmdIDs.IdCmdUiTreeView
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 831); // CmdIDs.IdCmdUiTasks
					FilterExp = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 961, CommandBarControlOption.Hidden).AsType<CommandBarEdit>(); // CmdIDs.IdCmdUiModelGridFilter
					ResultsToolBar.AddSpacer(6, CommandBarControlOption.Hidden);
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelFirstPage
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 955, CommandBarControlOption.Hidden); // CmdIDs.IdCmdUiModelPreviousPage
					ResultsToolBar.AddSpacer(6, CommandBarControlOption.Hidden);
					FetchPtr = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>(); // CmdIDs.IdCmdUiModelFetchPtr
					FetchLbl = ResultsToolBar.AddEx(XTPControlType.xtpControlLabel, 958, CommandBarControlOption.Hidden); // CmdIDs.IdCmdUiModelFetchLbl
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelNextPage
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 960, CommandBarControlOption.Hidden); // CmdIDs.IdCmdUiModelLastPage
					ResultsToolBar.AddSpacer(6, CommandBarControlOption.Hidden);
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelShowAll
					ResultsToolBar.AddSpacer(6, CommandBarControlOption.Hidden);
					ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.Hidden | CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdStop
					ResultsToolBar.AddSpacer(1, CommandBarControlOption.Hidden);
				}
				RibbonBar.AddSpacer(1, CommandBarControlOption.Hidden);

				menu = RibbonBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 903, CommandBarControlOption.Hidden); // CmdIDs.IdCmdUiOptions
				menu.AddEx(XTPControlType.xtpControlButton, 2026);
				menu.AddEx(XTPControlType.xtpControlButton, 2025);
				RibbonBar.AddSpacer(1, CommandBarControlOption.Hidden);
				// This ribbon-minimize button starts with action 1858 ("Collapse the Ribbon").
				// RestoreState switches it to 1857 ("Expand the Ribbon") when the restored ribbon
				// is minimized.
				RibbonBar.AddEx(XTPControlType.xtpControlButton, 1858, CommandBarControlOption.Hidden | CommandBarControlOption.AutomaticShowPopupBar); // CmdIDs.IdCmdUiRibbonMinimize
				RibbonBar.AddSpacer(1, CommandBarControlOption.Hidden);
			}
			else
			{
				// "Menu Bar" is the title the existing ActiveMenuBar must carry for
				// DestroyNonStockBars to keep it; this branch adds menus to it rather than
				// creating it.
				_StockIds.Add("Menu Bar");

				// Called before any menu is added, as in the ribbon branch; here ActiveMenuBar
				// already exists, so no new bar has to be created first.
				UpdateTheme();

				FileMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 300).CommandBar; // CmdIDs.IdCmdUiFile
				FileNewMenu = FileMenu.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar; // CmdIDs.IdCmdFileNew
				FileMenu.AddEx(XTPControlType.xtpControlButton, 501); // CmdIDs.IdCmdFileOpen
				FileMenu.AddEx(XTPControlType.xtpControlButton, 502, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileClose
				FileMenu.AddEx(XTPControlType.xtpControlButton, 549); // CmdIDs.IdCmdUiCloseAll

				// In the classic layout CmdConnect is a plain button in the File menu, and Server
				// Registrations (914) is its sibling. So OnConnect and OnDisconnect edit
				// FileMenu.Controls instead of a popup.
				_CmdConnect = FileMenu.AddEx(XTPControlType.xtpControlButton, 902, CommandBarControlOption.BeginGroup | CommandBarControlOption.CaptionEdited); // CmdIDs.IdCmdServerConnect
				FileMenu.AddEx(XTPControlType.xtpControlButton, 914); // CmdIDs.IdCmdServerRegistrations
				FileMenu.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileSave
				FileMenu.AddEx(XTPControlType.xtpControlButton, 504); // CmdIDs.IdCmdFileSaveAs
				FileMenu.AddEx(XTPControlType.xtpControlButton, 539); // CmdIDs.IdCmdFileSaveTable
				FileMenu.AddEx(XTPControlType.xtpControlButton, 550); // CmdIDs.IdCmdUiSaveAll

				FileMenu.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileExport
				FileMenu.AddEx(XTPControlType.xtpControlButton, 511); // CmdIDs.IdCmdFileImport

				FileMenu.AddEx(XTPControlType.xtpControlButton, 507, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFilePageSetup
				FileMenu.AddEx(XTPControlType.xtpControlButton, 505); // CmdIDs.IdCmdPrintPreview
				FileMenu.AddEx(XTPControlType.xtpControlButton, 506); // CmdIDs.IdCmdFilePrint

				FileMenu.AddEx(XTPControlType.xtpControlButton, 514, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAppExit

				_StockIds.Add("Standard");
				
				StdToolBar = CommandBars.Add("Standard", CommandBarOption.None);
				
				// The Standard toolbar's New split button becomes StdToolBarNewMenu, filled with
				// the same new-item commands as the File menu's New popup after the branch.
				StdToolBarNewMenu = StdToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar; // CmdIDs.IdCmdFileNew
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 501); // CmdIDs.IdCmdFileOpen
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdFileSave
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 504); // CmdIDs.IdCmdFileSaveAs
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 539, CommandBarControlOption.Caption); // CmdIDs.IdCmdFileSaveTable
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 550); // CmdIDs.IdCmdUiSaveAll
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 510, CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption); // CmdIDs.IdCmdFileExport
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 511, CommandBarControlOption.Caption); // CmdIDs.IdCmdFileImport
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption); // CmdIDs.IdCmdPrintPreview
				StdToolBar.AddEx(XTPControlType.xtpControlButton, 506, CommandBarControlOption.Caption); // CmdIDs.IdCmdFilePrint
				StdToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				EditMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 301).CommandBar; // CmdIDs.IdCmdUiEdit
				EditMenu.AddEx(XTPControlType.xtpControlButton, 751); // CmdIDs.IdCmdUndo
				EditMenu.AddEx(XTPControlType.xtpControlButton, 752); // CmdIDs.IdCmdRedo
				EditMenu.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdCut
				EditMenu.AddEx(XTPControlType.xtpControlButton, 754); // CmdIDs.IdCmdCopy
				EditMenu.AddEx(XTPControlType.xtpControlButton, 755); // CmdIDs.IdCmdPaste
				EditMenu.AddEx(XTPControlType.xtpControlButton, 766); // CmdIDs.IdCmdEditCopyTable
				EditMenu.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiOpenForEdit
				EditMenu.AddEx(XTPControlType.xtpControlButton, 759); // CmdIDs.IdCmdEditDelete
				EditMenu.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptFind
				EditMenu.AddEx(XTPControlType.xtpControlButton, 1529); // CmdIDs.IdCmdScriptGoToLine
				EditMenu.AddEx(XTPControlType.xtpControlButton, 2132); // CmdIDs.IdCmdInsertFile
				// The classic Advanced popup holds more than the ribbon's Editor popup. It also
				// has format document and format selection, and comment and uncomment, while
				// IntelliSense commands get their own popup below.
				var cbp2 = EditMenu.AddEx(XTPControlType.xtpControlButtonPopup, 2133); // CmdIDs.IdCmdUiScriptAdvanced
				cbp2.AddEx(XTPControlType.xtpControlButton, 1527); // CmdIDs.IdCmdScriptFormatDocument
				cbp2.AddEx(XTPControlType.xtpControlButton, 1528); // CmdIDs.IdCmdScriptFormatSelection
				cbp2.AddEx(XTPControlType.xtpControlButton, 2135, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAdvancedTabify
				cbp2.AddEx(XTPControlType.xtpControlButton, 2136); // CmdIDs.IdCmdAdvancedUntabify
				cbp2.AddEx(XTPControlType.xtpControlButton, 2125, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAdvancedLowercase
				cbp2.AddEx(XTPControlType.xtpControlButton, 2126); // CmdIDs.IdCmdAdvancedCaseToggle
				cbp2.AddEx(XTPControlType.xtpControlButton, 2127); // CmdIDs.IdCmdAdvancedUppercase
				cbp2.AddEx(XTPControlType.xtpControlButton, 2129); // CmdIDs.IdCmdAdvancedCaseProper
				cbp2.AddEx(XTPControlType.xtpControlButton, 2128); // CmdIDs.IdCmdAdvancedCaseSentence
				cbp2.AddEx(XTPControlType.xtpControlButton, 1522, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptLineComment
				cbp2.AddEx(XTPControlType.xtpControlButton, 1523); // CmdIDs.IdCmdScriptLineUncomment
				cbp2.AddEx(XTPControlType.xtpControlButton, 2110, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptIndentIncrease 
				cbp2.AddEx(XTPControlType.xtpControlButton, 2111); // CmdIDs.IdCmdScriptIndentDecrease 
				var cbp3 = EditMenu.AddEx(XTPControlType.xtpControlButtonPopup, 2134); // CmdIDs.IdCmdUiIntelliSense
				cbp3.AddEx(XTPControlType.xtpControlButton, 1530); // CmdIDs.IdCmdScriptListMembers
				cbp3.AddEx(XTPControlType.xtpControlButton, 1531); // CmdIDs.IdCmdScriptParameterInfo
				cbp3.AddEx(XTPControlType.xtpControlButton, 1533); // CmdIDs.IdCmdScriptQuickInfo
				cbp3.AddEx(XTPControlType.xtpControlButton, 1535, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptSnippetsInsert
				EditMenu.AddEx(XTPControlType.xtpControlButton, 760, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdEditSelectAll
				EditMenu.AddEx(XTPControlType.xtpControlButton, 762); // CmdIDs.IdCmdEditSelectInvert

				_StockIds.Add("Edit");

				EditToolBar = CommandBars.Add("Edit", CommandBarOption.None);
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 751, CommandBarControlOption.Caption); // CmdIDs.IdCmdUndo
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 752, CommandBarControlOption.Caption); // CmdIDs.IdCmdRedo
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.BeginGroup | CommandBarControlOption.Caption); // CmdIDs.IdCmdCut
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.Caption); // CmdIDs.IdCmdCopy
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 755, CommandBarControlOption.Caption); // CmdIDs.IdCmdPaste
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 766, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdEditCopyTable
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiOpenForEdit
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 759); // CmdIDs.IdCmdEditDelete
				EditToolBar.AddEx(XTPControlType.xtpControlButton, 1532, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdScriptFind
				EditToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				ViewMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 302).CommandBar; // CmdIDs.IdCmdUiView
				// Active Panes is a nested popup listing the dockable panes; the Events item at
				// its end is added only in the extended version.
				var viewBars = ViewMenu.AddEx(XTPControlType.xtpControlPopup, 801); // CmdIDs.IdCmdUiActivePanes
				viewBars.AddEx(XTPControlType.xtpControlButton, 830); // CmdIDs.IdCmdUiTreeView
				viewBars.AddEx(XTPControlType.xtpControlButton, 831); // CmdIDs.IdCmdUiTasks
				viewBars.AddEx(XTPControlType.xtpControlButton, 832); // CmdIDs.IdCmdUiExplorer
				viewBars.AddEx(XTPControlType.xtpControlButton, 917); // CmdIDs.IdCmdUiDashboard
				viewBars.AddEx(XTPControlType.xtpControlButton, 836, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdToggleErrorList
				viewBars.AddEx(XTPControlType.xtpControlButton, 1405); // CmdIDs.IdCmdUiCalendars
				viewBars.AddEx(XTPControlType.xtpControlButton, 839); // CmdIDs.IdCmdUiActivities
				if (CommandLineArgs.Current.IsExtendedVersion)
				{
					viewBars.AddEx(XTPControlType.xtpControlButton, 1141, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiEvents
				}
				// The Toolbars popup offers toolbar customization and tab customization.
				var viewExtras = ViewMenu.AddEx(XTPControlType.xtpControlPopup, 802); // CmdIDs.IdCmdUiToolbars
				viewExtras.AddEx(XTPControlType.xtpControlButton, 59392); // CmdIDs.IdCmdToolbarCustomize
				viewExtras.AddEx(XTPControlType.xtpControlButton, 35001, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdTabCustomize
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 803); // CmdIDs.IdCmdToggleStatusBar
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 2117, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiCompare3D
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 2119); // CmdIDs.IdCmdUiVersions
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiProperties
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 921, "&Relationships"); // CmdIDs.IdCmdUiRelationships
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 1902, "&Hierarchy"); // CmdIDs.IdCmdUiHierarchy
				ViewMenu.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiRefresh

				_StockIds.Add("View");
				
				// The View toolbar gathers version, build, validation, analysis and pane-toggle
				// commands that the ribbon spreads over several tabs.
				ViewToolBar = CommandBars.Add("View", CommandBarOption.None);
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 2117, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiCompare3D
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 2119); // CmdIDs.IdCmdUiVersions
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 833, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiProperties
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 921, "&Relationships"); // CmdIDs.IdCmdUiRelationships
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1902, "&Hierarchy"); // CmdIDs.IdCmdUiHierarchy
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1538, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdDebug
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1526); // CmdIDs.IdCmdCompile
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1512, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdRun
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1501); // CmdIDs.IdCmdStop
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1893, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdValidationsConfig
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1894); // CmdIDs.IdCmdValidationsRun
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1895, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdAnalysisRun
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 830, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiTreeView
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 831); // CmdIDs.IdCmdUiTasks
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 832); // CmdIDs.IdCmdUiExplorer
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 917); // CmdIDs.IdCmdUiDashboard
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 836, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdToggleErrorList
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 1405); // CmdIDs.IdCmdUiCalendars
				ViewToolBar.AddEx(XTPControlType.xtpControlButton, 839); // CmdIDs.IdCmdUiActivities
				ViewToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				ToolsMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 303).CommandBar; // CmdIDs.IdCmdUiTools
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1100); // CmdIDs.IdCmdManageTypes
				// Same user-management gate as in the ribbon Tools tab and in InitActions.
				if (_userManagementEnabled)
				{
					ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1600, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUesrPermissions
				}
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1601); // CmdIDs.IdCmdUiUserAudit
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 1646, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiMyPolicies
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 35001, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdTabCustomize
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 2026);
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 2025);
				ToolsMenu.AddEx(XTPControlType.xtpControlButton, 903); // CmdIDs.IdCmdUiOptions

				WindowMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 304).CommandBar; // CmdIDs.IdCmdUiWindow
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 1004); // CmdIDs.IdCmdWindowArrangeIcons
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 1005); // CmdIDs.IdCmdWindowCascade
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 1002); // CmdIDs.IdCmdWindowTileHoriz
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 1003); // CmdIDs.IdCmdWindowTileVert
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 1006, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdWindowMenu
				// 35000 is the same windows-list command placed in the ribbon's Windows popup.
				WindowMenu.AddEx(XTPControlType.xtpControlButton, 35000, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdTabWindowList

				//
				// Create help menu
				//

				HelpMenu = ActiveMenuBar.AddEx(XTPControlType.xtpControlPopup, 305).CommandBar; // CmdIDs.IdCmdUiHelp
				HelpMenu.AddEx(XTPControlType.xtpControlButton, 1050); // CmdIDs.IdCmdHelpIndex
				HelpMenu.AddEx(XTPControlType.xtpControlButton, 1053, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdHelpSupport
				HelpMenu.AddEx(XTPControlType.xtpControlButton, 1054); // CmdIDs.IdCmdLicense
				HelpMenu.AddEx(XTPControlType.xtpControlButton, 1056, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdHelpAbout

				// Hidden help search combo; it is styled with the ribbon's copy by the FindControl
				// lookup after the branch.
				ActiveMenuBar.AddEx(XTPControlType.xtpControlComboBox, 1057, CommandBarControlOption.Hidden); // CmdIDs.IdCmdHelpSearchFor

				//
				// Create and setup search toolbar
				//

				_StockIds.Add("Search");

				SearchToolBar = CommandBars.Add("Search", CommandBarOption.None);
				SearchFor = SearchToolBar.AddEx(XTPControlType.xtpControlComboBox, 952, "Look for", CommandBarControlOption.BeginGroup).AsType<CommandBarComboBox>(); // CmdIDs.IdCmdSearchFor
				// A label with id 0 and width 3 is placed between the search combo and the Find
				// button.
				SearchToolBar.AddEx(XTPControlType.xtpControlLabel, 0).Width = 3;
				SearchToolBar.AddEx(XTPControlType.xtpControlButton, 950, CommandBarControlOption.SplitButtonPopup); // CmdIDs.IdCmdSearch
				SearchToolBar.AddEx(XTPControlType.xtpControlButton, 969, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdClearSearch
				// The Search and Results toolbars are the only classic toolbars marked not
				// customizable.
				SearchToolBar.Customizable = false;
				SearchToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				//
				// Create and setup results toolbar
				//

				_StockIds.Add("Results");

				ResultsToolBar = CommandBars.Add("Results", CommandBarOption.None);
				FilterExp = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 961).AsType<CommandBarEdit>(); // CmdIDs.IdCmdUiModelGridFilter
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelFirstPage
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 955); // CmdIDs.IdCmdUiModelPreviousPage
				FetchPtr = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>(); // CmdIDs.IdCmdUiModelFetchPtr
				FetchLbl = ResultsToolBar.AddEx(XTPControlType.xtpControlLabel, 958); // CmdIDs.IdCmdUiModelFetchLbl
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelNextPage
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 960); // CmdIDs.IdCmdUiModelLastPage
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdUiModelShowAll
				ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdStop
				ResultsToolBar.Customizable = false;
				ResultsToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				//
				// Create and setup chart toolbar
				//

				_StockIds.Add("Chart");

				ChartToolBar = CommandBars.Add("Chart", CommandBarOption.None);
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1417); // CmdIDs.IdCmdChartGridCopy
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 558); // CmdIDs.IdCmdChartExportExcel1
				DataCharts.AddChartTypes(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.BeginGroup), DataChartAttribute.None);
				DataCharts.AddGridPlacements(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartShowSettings
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartShowActions
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1452); // CmdIDs.IdCmdChartShowStatuses
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartShowLegends
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1438); // CmdIDs.IdCmdChartShowLabels
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartGridCopy
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartView3d
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1412); // CmdIDs.IdCmdChartAutoRotation
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.BeginGroup); // CmdIDs.IdCmdChartZoom_25
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1415); // CmdIDs.IdCmdChartZoom25
				ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1439); // CmdIDs.IdCmdChartZoom100
				// The Chart toolbar is the only one whose Visible property is set explicitly here.
				ChartToolBar.Visible = true;
				ChartToolBar.EnableDocking(XTPToolBarFlags.xtpFlagAlignAny | XTPToolBarFlags.xtpFlagFloating | XTPToolBarFlags.xtpFlagHideWrap);

				// The chain places Edit right of Standard, View right of Edit, Search right of
				// View and Results right of Search; the Chart toolbar is not part of the chain.
				DockToRightOf(EditToolBar, StdToolBar);
				DockToRightOf(ViewToolBar, EditToolBar);
				DockToRightOf(SearchToolBar, ViewToolBar);
				DockToRightOf(ResultsToolBar, SearchToolBar);

				// Toolbar customization is turned on only in the classic layout; the ribbon branch
				// never calls this.
				CommandBars.EnableCustomization(true);
			}
			
			//
			// Populate some menu's
			//

			FileNewMenu?.AddEx(XTPControlType.xtpControlButton, 112001, CommandBarControlOption.BeginGroup); // IdCmdNewCurve
			FileNewMenu?.AddEx(XTPControlType.xtpControlButton, 112006); // IdCmdNewShape
			FileNewMenu?.AddEx(XTPControlType.xtpControlButton, 112009, CommandBarControlOption.BeginGroup); // IdCmdNewRule
			FileNewMenu?.AddEx(XTPControlType.xtpControlButton, 112010); // IdCmdNewScript

			// Same four new-item commands and grouping as FileNewMenu above. Both popups are
			// assigned in both layouts, so adding a new item type means adding it to both lists.
			// The Ctrl+Shift+C, H, R and T shortcuts in InitActions point at these same four ids.
			StdToolBarNewMenu?.AddEx(XTPControlType.xtpControlButton, 112001, CommandBarControlOption.BeginGroup); // IdCmdNewCurve
			StdToolBarNewMenu?.AddEx(XTPControlType.xtpControlButton, 112006); // IdCmdNewShape
			StdToolBarNewMenu?.AddEx(XTPControlType.xtpControlButton, 112009, CommandBarControlOption.BeginGroup); // IdCmdNewRule
			StdToolBarNewMenu?.AddEx(XTPControlType.xtpControlButton, 112010); // IdCmdNewScript

			// SearchFor is assigned in both layouts; the null check only skips styling if no combo
			// was returned.
			if (SearchFor != null)
			{
				SearchFor.EditHint = "Type an expression to search";
				SearchFor.EditIconId = 952;
				SearchFor.AutoComplete = true;
				SearchFor.DropDownListStyle = true;
				// A width of 300 applies to both the ribbon group copy and the classic toolbar
				// copy.
				SearchFor.Width = 300;
			}

			// FilterExp comes from the Home Results group, the Navigation bar or the classic
			// Results toolbar, depending on layout.
			if (FilterExp != null)
			{
				FilterExp.EditIconId = 1780;
				FilterExp.EditHint = "Type expression to filter results";
				FilterExp.Width = 278;
			}

			// SetFetchPtr(0) puts the page pointer into its starting state. FetchLbl is
			// dereferenced without its own check because it is always assigned together with
			// FetchPtr.
			if (FetchPtr != null)
			{
				FetchPtr.EditStyle = XTPCommandBarEditStyle.xtpEditStyleRight;
				FetchPtr.Width = 75;
				SetFetchPtr(0);
				FetchLbl.Width = 65;
			}

			// The help combo with id 1057 was added with the Hidden option in both layouts, so it
			// is found here by type and id rather than through a stored field.
			var helpBox = FindControl(XTPControlType.xtpControlComboBox, 1057).AsType<CommandBarComboBox>();
			if (helpBox != null)
			{
				helpBox.EditHint = "Type a keyword for help";
				helpBox.AutoComplete = true;
				helpBox.DropDownListStyle = true;
				helpBox.EditIconId = 1057;
				helpBox.ThemedItems = true;
				// Input in the help box is limited to 150 characters.
				helpBox.TextLimit = 150;
				helpBox.Width = 183;
			}

			// Restoring last lets the saved layout apply to every bar and control created above.
			RestoreState();
		}

		/// <summary>
		/// Called once a connection is made. The Connect control keeps its place, but its action
		/// becomes 915 (Disconnect), so the same control now disconnects. OnDisconnect swaps it
		/// back.
		/// </summary>
		public void OnConnect()
		{
			CmdConnect.Action = FindAction(915);

			// Change Password is added only for Windows authentication outside market view.
			// SyncRecentServers checks the same condition, plus Connected, to decide whether 1629
			// is present as its insertion anchor.
			if (!ServerGlobals.IsMarketView && MyApp.ServerUri.AuthenticationMethod == AuthenticationMethod.Windows)
			{
				// In the ribbon the items live in the Connect split button's popup. In the classic
				// layout they are siblings in the File menu.
				var cbcs = RibbonUI ? CmdConnect.CommandBar.Controls : FileMenu.Controls;
				// The new item is placed directly before Server Registrations (914).
				cbcs.InsertBefore(XTPControlType.xtpControlButton, 1629, "Change Password...", 914, CommandBarControlOption.CaptionEdited | CommandBarControlOption.DefaultItem | CommandBarControlOption.IconAndCaption);

				// Moves the separator so Change Password opens the group and Server Registrations
				// joins it. Before: [recent servers] | 914. After: [recent servers] | 1629, 914.
				if (RibbonUI)
				{
					cbcs.Find(XTPControlType.xtpControlButton, 1629).BeginGroup = true;
					cbcs.Find(XTPControlType.xtpControlButton, 914).BeginGroup = false;
				}
			}

			// The layout is redrawn once after the action swap and any inserted item.
			RedrawLayout();
		}

		/// <summary>
		/// Undoes OnConnect. It clears the search text, returns the Connect control to action 902,
		/// and removes Change Password (1629) from whichever container OnConnect used.
		/// </summary>
		public void OnDisconnect()
		{
			if (SearchFor != null)
			{
				SearchFor.Text = string.Empty;
			}

			CmdConnect.Action = FindAction(902);

			var cbcs = RibbonUI ? CmdConnect.CommandBar.Controls : FileMenu.Controls;
			cbcs.Remove(1629);

			if (RibbonUI)
			{
				// In the ribbon, every recent-server button (933) is removed too, and Server
				// Registrations gets back the group separator that OnConnect moved onto Change
				// Password.
				cbcs.RemoveAll(XTPControlType.xtpControlButton, 933);
				cbcs.Find(XTPControlType.xtpControlButton, 914).BeginGroup = true;
			}

			RedrawLayout();
		}

		/// <summary>
		/// Rebuilds the recent-server entries in the ribbon Connect popup; in the classic layout it
		/// returns at once. Every old 933 button is removed first, so repeated calls do not pile up
		/// duplicates.
		/// </summary>
		public void SyncRecentServers()
		{
			if (!RibbonUI)
			{
				return;
			}

			var cbcs = CmdConnect.CommandBar.Controls;
			cbcs.RemoveAll(XTPControlType.xtpControlButton, 933);
				
			// The anchor is Change Password (1629) under the same condition that makes OnConnect
			// insert it, otherwise Server Registrations (914). This keeps the server list above
			// the whole group.
			int beforeId = (MyApp.Connected && !ServerGlobals.IsMarketView && MyApp.ServerUri.AuthenticationMethod == AuthenticationMethod.Windows) ? 1629 : 914;
			// When not connected, currentServer is null. string.Compare then returns non-zero for
			// any non-null name, so every recent server is listed.
			string currentServer = MyApp.Connected ? MyApp.ServerUri.Name : null;

			foreach (var server in DialogsManager.GetRecentServerList())
			{
				var serverUri = new ServerUri(server);
				// The current server is skipped using a case-insensitive name match; connected to
				// "b", a recent entry named "B" is left out.
				if (string.Compare(serverUri.Name, currentServer, StringComparison.OrdinalIgnoreCase) != 0)
				{
					// Each button is inserted before the same anchor, so the buttons keep the
					// list's order; with recent servers A, B and C and B current, the popup shows
					// A, then C, then the anchor.
					var cbc = cbcs.InsertBefore(XTPControlType.xtpControlButton, 933, beforeId);
					// The caption is just the name when HideServerUrls is on; otherwise the URL is
					// appended in parentheses, for example "Prod (url)".
					cbc.Caption = GroupPolicies.HideServerUrls ? serverUri.Name : serverUri.Name + " (" + serverUri.GetServerUrl() + ")";
					cbc.IconId = 902;
					// The server name is stored in the control's Parameter, so each 933 button
					// carries which server it stands for.
					cbc.Parameter = serverUri.Name;
				}
			}
		}

		/// <summary>
		/// Set by InitMenus in both layouts; OnConnect, OnDisconnect and SyncRecentServers
		/// dereference it without a null check, so they require InitMenus to have run.
		/// </summary>
		private CommandBarControl _CmdConnect;
		public CommandBarControl CmdConnect => _CmdConnect;

		/// <summary>
		/// Passes the flags straight to the base implementation.
		/// </summary>
		public void UpdateActions(IdeCmdActionState flags)
		{
			base.UpdateActions(flags);
		}

		/// <summary>
		/// Registers every command id the menus use, with a caption, a second text, a description
		/// loaded from the menu resources, and initial state flags. It then binds keyboard
		/// shortcuts to those ids. Initialize runs it before InitMenus, and RestoreState and
		/// OnConnect look up actions registered here through FindAction.
		/// </summary>
		private void InitActions()
		{
			//
			// Create our action's
			//

			AddAction(300, "&File", "", ResModule.LoadResMenuString(300), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			// The top-level menu actions 300 to 305 start with Enabled set. Many document commands
			// further down start without Enabled, carrying Valid plus other flags.
			AddAction(301, "&Edit", "", ResModule.LoadResMenuString(301), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(302, "&View", "", ResModule.LoadResMenuString(302), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(303, "&Tools", "", ResModule.LoadResMenuString(303), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(304, "&Window", "", ResModule.LoadResMenuString(304), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(305, "&Help", "", ResModule.LoadResMenuString(305), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			// FILE

			AddAction(500, "&New", "", ResModule.LoadResMenuString(500), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(502, "&Close", "", ResModule.LoadResMenuString(502), IdeCmdActionState.Valid | IdeCmdActionState.Registered);
			AddAction(549, "Close All", "", ResModule.LoadResMenuString(549), IdeCmdActionState.Valid | IdeCmdActionState.Registered);
			// 902, 915 and 933 are the ids that OnConnect, OnDisconnect and SyncRecentServers swap
			// onto or insert into the Connect control's popup.
			AddAction(902, "Connect", "", ResModule.LoadResMenuString(902), IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Registered);
			AddAction(915, "Disconnect", "", ResModule.LoadResMenuString(915), IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Registered);
			AddAction(933, "Connect to Server", "", ResModule.LoadResMenuString(933), IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Registered);

			AddAction(501, "&Open", "Open File", ResModule.LoadResMenuString(501), IdeCmdActionState.Valid | IdeCmdActionState.Registered);
			AddAction(503, "&Save", "", ResModule.LoadResMenuString(503), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(504, "Save &As", "", ResModule.LoadResMenuString(504), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(550, "Save A&ll", "", ResModule.LoadResMenuString(550), IdeCmdActionState.Valid | IdeCmdActionState.Registered);

			AddAction(510, "&Export", "", ResModule.LoadResMenuString(510), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(511, "&Import", "", ResModule.LoadResMenuString(511), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);

			AddAction(507, "Page Set&up", "", ResModule.LoadResMenuString(507), IdeCmdActionState.Valid);
			AddAction(505, "Print Pre&view", "", ResModule.LoadResMenuString(505), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(506, "&Print", "", ResModule.LoadResMenuString(506), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(538, "C&lone", "", ResModule.LoadResMenuString(538), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(833, "&Properties", "", ResModule.LoadResMenuString(833), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(539, "Save &Table", "", ResModule.LoadResMenuString(539), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			// Browse is the one file action registered with an empty description string instead of
			// a resource string.
			AddAction(522, "Browse", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(509, "&Move To", "", ResModule.LoadResMenuString(509), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(508, "&Copy To", "", ResModule.LoadResMenuString(508), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			AddAction(514, "E&xit", "", ResModule.LoadResMenuString(514), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			// WIZARDS

			AddAction(112014, "&Product", "New Product", ResModule.LoadResMenuString(619), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(112001, "&Curve", "New Curve", ResModule.LoadResMenuString(112001), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(112009, "&Rule", "New Rule", ResModule.LoadResMenuString(641), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(112018, "&Run Group Finalizers", "", ResModule.LoadResMenuString(1495), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(112006, "&Shape", "New Shape", ResModule.LoadResMenuString(112006), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(112010, "&Script", "New Script", ResModule.LoadResMenuString(660), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(112004, "Clone", "", ResModule.LoadResMenuString(112004), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(112011, "Clone", "", ResModule.LoadResMenuString(112011), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(112026, "Clone", "", ResModule.LoadResMenuString(112026), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(112015, "Dashboard &Group", "New Dashboard Group", ResModule.LoadResMenuString(112015), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(112016, "New Dashboard Group", "", ResModule.LoadResMenuString(112016), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(112017, "Existing Dashboard &Group", "", ResModule.LoadResMenuString(112017), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(112022, "Curve &Folder", "New Curve Folder", ResModule.LoadResMenuString(112022), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(112023, "New Curve Folder", "", ResModule.LoadResMenuString(112023), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(112024, "Existing Curve &Folder", "", ResModule.LoadResMenuString(112024), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			// DATA

			AddAction(751, "&Undo", "", ResModule.LoadResMenuString(751), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(752, "&Redo", "", ResModule.LoadResMenuString(752), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(753, "Cu&t", "", ResModule.LoadResMenuString(753), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(754, "&Copy", "", ResModule.LoadResMenuString(754), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(755, "&Paste", "", ResModule.LoadResMenuString(755), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(758, "Open for &Editing", "", ResModule.LoadResMenuString(758), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(759, "&Delete", "", ResModule.LoadResMenuString(759), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			AddAction(760, "Select &All", "", ResModule.LoadResMenuString(760), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(762, "&Invert Selection", "", ResModule.LoadResMenuString(762), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			AddAction(766, "Copy &Table", "Copy Table", ResModule.LoadResMenuString(766), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(770, "Bring to &Front", "", ResModule.LoadResMenuString(770), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(769, "Send To &Back", "", ResModule.LoadResMenuString(769), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			// VIEW

			AddAction(801, "Active &Panes", "", ResModule.LoadResMenuString(801), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(802, "&Toolbars", "", ResModule.LoadResMenuString(802), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(35001, "&Customize", "", ResModule.LoadResMenuString(35001), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			AddAction(830, "&Folders", "", ResModule.LoadResMenuString(830), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(831, "&Task Manager", "", ResModule.LoadResMenuString(831), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(832, "&Explorer", "", ResModule.LoadResMenuString(832), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(917, "&Dashboard", "", ResModule.LoadResMenuString(917), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);

			AddAction(400, "&Standard", "", ResModule.LoadResMenuString(400), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(401, "&Edit", "", ResModule.LoadResMenuString(401), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(402, "&View", "", ResModule.LoadResMenuString(402), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(407, "&Results", "", ResModule.LoadResMenuString(407), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(836, "&Error List", "", ResModule.LoadResMenuString(836), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			// Registered only in the extended version, matching the Events controls that InitMenus
			// adds under the same condition.
			if (CommandLineArgs.Current.IsExtendedVersion)
			{
				AddAction(1141, "&Active Events", "", ResModule.LoadResMenuString(1141), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			}

			AddAction(803, "Stat&us Bar", "", ResModule.LoadResMenuString(803), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(804, "Refresh", "", ResModule.LoadResMenuString(804), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(512, "Entity &Report", "", ResModule.LoadResMenuString(512), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1625, "Hist&ory Report", "", ResModule.LoadResMenuString(1625), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(921, "View &Relationships", "", ResModule.LoadResMenuString(921), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			AddAction(1902, "View &Hierarchy", "", ResModule.LoadResMenuString(1902), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(1910, "&Process Log", "", ResModule.LoadResMenuString(1910), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2117, "View &Differences", "", ResModule.LoadResMenuString(2117), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2119, "Previous &Versions", "", ResModule.LoadResMenuString(2119), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			// The Snapshots action reads its description from resource 1219.
			AddAction(112019, "Snapshots", "", ResModule.LoadResMenuString(1219), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			AddAction(1538, "&Debug", "", ResModule.LoadResMenuString(1538), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1526, "&Compile", "", ResModule.LoadResMenuString(1526), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1512, "&Run", "", ResModule.LoadResMenuString(1512), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);
			AddAction(1501, "&Stop", "", ResModule.LoadResMenuString(1501), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(1893, "Configure", "", ResModule.LoadResMenuString(1893), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1894, "Run", "", ResModule.LoadResMenuString(1894), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1895, "Analyze", "", ResModule.LoadResMenuString(1895), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1798, "&Approve", "", ResModule.LoadResMenuString(1798), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);
			AddAction(1827, "&Lock", "", ResModule.LoadResMenuString(1827), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic);

			AddAction(914, "Server &Registrations", "", ResModule.LoadResMenuString(914), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1629, "Change &Password", "", ResModule.LoadResMenuString(1629), IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(1100, "T&ypes Manager", "", ResModule.LoadResMenuString(1100), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(1601, "&Audit Manager", "", ResModule.LoadResMenuString(1601), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			// Registered under the same flag as the Server Administration controls in both menu
			// layouts.
			if (_userManagementEnabled)
			{
				AddAction(1600, "&Server Administration", "", ResModule.LoadResMenuString(1600), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			}
			AddAction(1646, "&My Policies", "", ResModule.LoadResMenuString(1646), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup);
			AddAction(903, "&Options", "", ResModule.LoadResMenuString(903), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			// A doubled ampersand shows one literal "&" instead of marking an access key, so this
			// caption reads "Import & Export Settings...".
			AddAction(2026, "&Import && Export Settings...", "", ResModule.LoadResMenuString(2026), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(2025, "&Reset Usage Data", "", ResModule.LoadResMenuString(2025), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			AddAction(1002, "Tile &Horizontally", "", ResModule.LoadResMenuString(1002), IdeCmdActionState.Valid);
			AddAction(1003, "Tile &Vertically", "", ResModule.LoadResMenuString(1003), IdeCmdActionState.Valid);
			AddAction(1004, "&Arrange", "", ResModule.LoadResMenuString(1004), IdeCmdActionState.Valid);
			AddAction(1005, "&Cascade", "", ResModule.LoadResMenuString(1005), IdeCmdActionState.Valid);
			AddAction(1006, "&Windows", "", ResModule.LoadResMenuString(1006), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			// Action 35000 has an empty caption, like the help search combo 1057 below.
			AddAction(35000, string.Empty, "", ResModule.LoadResMenuString(35000), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			AddAction(1050, "Veldelia CurveBuilder &Help", "", ResModule.LoadResMenuString(1050), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1053, "&Technical Support...", "", ResModule.LoadResMenuString(1053), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1054, "Product &Licensing", "", ResModule.LoadResMenuString(1054), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1056, "&About Veldelia CurveBuilder", "", ResModule.LoadResMenuString(1056), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1057, string.Empty, "Type a keyword for help", ResModule.LoadResMenuString(1057), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			// 1706 reuses the description resource of 1056.
			AddAction(1706, "About Veldelia CurveBuilder", "", ResModule.LoadResMenuString(1056), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			// 1857 and 1858 are the expand and collapse pair that RestoreState switches on the
			// hidden ribbon button.
			AddAction(1857, "Expand the Ribbon", "", ResModule.LoadResMenuString(1857), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1858, "Collapse the Ribbon", "", ResModule.LoadResMenuString(1858), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			// These search and paging actions back the controls built in both layouts; 958's " of
			// 0" is the same starting text the ribbon page label is given.
			AddAction(952, "Look for:", "Look for", ResModule.LoadResMenuString(952), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(950, "Find", "Find now", ResModule.LoadResMenuString(950), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(969, "Clear Results", "Clear search results", ResModule.LoadResMenuString(969), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(961, "Filter", "Results Filter", ResModule.LoadResMenuString(961), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(954, "First", "", ResModule.LoadResMenuString(954), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(955, "Previous", "", ResModule.LoadResMenuString(955), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(956, "Page:", "Current Page", ResModule.LoadResMenuString(956), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(958, " of 0", "Available Pages", ResModule.LoadResMenuString(958), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(959, "Next", "", ResModule.LoadResMenuString(959), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(960, "Last", "", ResModule.LoadResMenuString(960), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(977, "Show All", "", ResModule.LoadResMenuString(977), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(953, "Stop", "", ResModule.LoadResMenuString(953), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);

			// The three-argument form takes modifier keys, a key and the command id; Control |
			// Shift combines modifiers, as in Ctrl+Shift+S for Save All (550).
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
			AddShortcut(Keys.Control, Keys.Return, 758);
			AddShortcut(Keys.Control, Keys.Delete, 759);
			AddShortcut(Keys.Control, Keys.A, 760);

			// Plain F5 and Ctrl+F5 both map to Refresh (804). Shift+F5 maps to Compile and Alt+F5
			// to Run.
			AddShortcut(Keys.None, Keys.F5, 804);
			AddShortcut(Keys.Control, Keys.F5, 804);
			AddShortcut(Keys.Shift, Keys.F5, 1526);
			AddShortcut(Keys.Alt, Keys.F5, 1512);
			AddShortcut(Keys.Control, Keys.Cancel, 1501);

			// Keys.Prior and Keys.Next are the Page Up and Page Down keys, so Alt with Home, End,
			// Page Up and Page Down moves through result pages. Escape alone stops (953).
			AddShortcut(Keys.Alt, Keys.Home, 954);
			AddShortcut(Keys.Alt, Keys.End, 960);
			AddShortcut(Keys.Alt, Keys.Prior, 955);
			AddShortcut(Keys.Alt, Keys.Next, 959);
			AddShortcut(Keys.None, Keys.Escape, 953);

			// A two-argument overload binds F1 with no separate modifier to the help index.
			AddShortcut(Keys.F1, 1050);

			// These four shortcuts open the same new-item commands placed in both New popups.
			AddShortcut(Keys.Control | Keys.Shift, Keys.C, 112001);
			AddShortcut(Keys.Control | Keys.Shift, Keys.H, 112006);
			AddShortcut(Keys.Control | Keys.Shift, Keys.R, 112009);
			AddShortcut(Keys.Control | Keys.Shift, Keys.T, 112010);

			// Charting menus

			AddAction(408, "&Chart", "", ResModule.LoadResMenuString(408), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1404, "Range", "Range picker", ResModule.LoadResMenuString(1404), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1417, "Copy as &Picture", "", ResModule.LoadResMenuString(1417), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(558, "&Export to Excel", "", ResModule.LoadResMenuString(558), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1400, "Chart Type", "Chart Type", ResModule.LoadResMenuString(1400), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1215, "Actions", "Show/hide actions", ResModule.LoadResMenuString(1215), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1452, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString(1452), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(938, "Live Data Updates", "Enable/disable Live data updates", ResModule.LoadResMenuString(938), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1418, "&3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1412, "Free &Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1414, "Zoom In", "", ResModule.LoadResMenuString(1414), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1415, "Zoom Out", "", ResModule.LoadResMenuString(1415), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1439, "Zoom 100%", "", ResModule.LoadResMenuString(1439), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(1007, "Dock &Left", "", ResModule.LoadResMenuString(1007), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1009, "Dock &Right", "", ResModule.LoadResMenuString(1009), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1008, "Dock &Top", "", ResModule.LoadResMenuString(1008), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1010, "Dock &Bottom", "", ResModule.LoadResMenuString(1010), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			// The chart type actions are registered with empty description strings and start with
			// Enabled set.
			AddAction(1421, "Fast Line", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1429, "Line", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
		
			AddAction(1423, "Vertical Bar", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1424, "Horizontal Bar", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1420, "Area", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1432, "Scatter", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1436, "Pyramid", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1425, "Donut", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1422, "Pie", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1431, "Radar", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1434, "Bar", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1437, "Bezier", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1435, "Histogram", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1477, "Volume", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1475, "Arrow", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1478, "Polar", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1474, "Smith", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1433, "Surface", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1455, "Tri-Surface", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1457, "Iso-Surface", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1456, "Points", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1454, "Vector", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1464, "Contour", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1465, "Tower", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1430, "Bubble", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1473, "Candle", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1476, "Gantt", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1463, "High-Low", "", "", IdeCmdActionState.Enabled | IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			// calendars

			AddAction(1405, "&Calendars", "", ResModule.LoadResMenuString(1405), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(837, "View Ca&lendar", "", ResModule.LoadResMenuString(837), IdeCmdActionState.Valid | IdeCmdActionState.SubGroup | IdeCmdActionState.Dynamic | IdeCmdActionState.Registered);

			// CODE TOOLS

			AddAction(1532, "Quick &Find", "", ResModule.LoadResMenuString(1532), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
			AddAction(1529, "&Go To Line", "", ResModule.LoadResMenuString(1529), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2132, "Insert File", "", ResModule.LoadResMenuString(2132), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(2133, "Ad&vanced", "", ResModule.LoadResMenuString(2133), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1527, "Form&at Document", "", ResModule.LoadResMenuString(1527), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1528, "&Format Selection", "", ResModule.LoadResMenuString(1528), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(2135, "&Tabify Selected Lines", "", ResModule.LoadResMenuString(2135), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2136, "Unta&bify Selected Lines", "", ResModule.LoadResMenuString(2136), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(2125, "&Sentence case", "", ResModule.LoadResMenuString(2125), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2126, "&lower case", "", ResModule.LoadResMenuString(2126), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2127, "&UPPER CASE", "", ResModule.LoadResMenuString(2127), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2129, "&Capitalize Each Word", "", ResModule.LoadResMenuString(2129), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2128, "tO&GGLE cASE", "", ResModule.LoadResMenuString(2128), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(1522, "Co&mment Selection", "", ResModule.LoadResMenuString(1522), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1523, "Uncomm&ent Selection", "", ResModule.LoadResMenuString(1523), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(2110, "&Increase Line Indent", "", ResModule.LoadResMenuString(2110), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(2111, "&Decrease Line Indent", "", ResModule.LoadResMenuString(2111), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddAction(2134, "&IntelliSense", "", ResModule.LoadResMenuString(2134), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1530, "&List Members", "", ResModule.LoadResMenuString(1530), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1531, "&Parameter Info", "", ResModule.LoadResMenuString(1531), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1533, "&Quick Info", "", ResModule.LoadResMenuString(1533), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);
			AddAction(1535, "&Insert Snippet", "", ResModule.LoadResMenuString(1535), IdeCmdActionState.Valid | IdeCmdActionState.Dynamic);

			AddShortcut(Keys.Control, Keys.F, 1532);
			AddShortcut(Keys.Control | Keys.Shift, Keys.U, 2127);
			AddShortcut(Keys.Control, Keys.U, 2126);
			AddShortcut(Keys.Control, Keys.J, 1530);
			AddShortcut(Keys.Control | Keys.Alt, Keys.I, 1531);
			AddShortcut(Keys.Control, Keys.I, 1533);

			// This overload takes a chord written as text: Ctrl+K followed by a second key, for
			// example Ctrl+K, Ctrl+C for Comment Selection.
			AddShortcut(1527, "Ctrl+K, Ctrl+D");
			AddShortcut(1528, "Ctrl+K, Ctrl+F");
			AddShortcut(1522, "Ctrl+K, Ctrl+C");
			AddShortcut(1523, "Ctrl+K, Ctrl+U");
			AddShortcut(1535, "Ctrl+K, Ctrl+X");

			// Registered last: 839, used by the Activities controls in both layouts.
			AddAction(839, "&Documentation", "", ResModule.LoadResMenuString(839), IdeCmdActionState.Enabled | IdeCmdActionState.Valid);
		}

		/// <summary>
		/// Prepares the command-bars control before actions and menus exist. It attaches the MDI
		/// client, enables actions, assigns the menu icons, caps the recent-file list at 10
		/// entries, opens the tab workspace into Tabs, and creates the status-bar panes.
		/// UpdateTheme, called from InitMenus, needs Tabs from here.
		/// </summary>
		private void InitResources()
		{
			CommandBars.SetMDIClient(MdiClient.Handle.ToInt32());
			CommandBars.EnableActions();
			CommandBars.Icons = ObteTo.Gdm.Resources.ResourceManager.MenuIcons;
			CommandBars.RecentFileList.MaxSize = 10;

			Tabs = CommandBars.ShowTabWorkspace(true);

			//
			// Create Status bar
			//

			StatusPane = StatusBar.AddPane(0, StatusPaneOption.AutoFill);
			// The server and socket panes start in the same state as the last case of
			// SetServerStatus and SetSocketStatus, so the bar looks disconnected until a status
			// call arrives.
			ServerStatusPane = StatusBar.AddPane(900, 932, string.Empty, "Not Connected", 22, StatusPaneOption.Default);
			SocketStatusPane = StatusBar.AddPane(949, 931, string.Empty, "Offline", 22, StatusPaneOption.Default);
			// The error-list pane shares id 836 with the Error List toggle action and is styled as
			// an icon-only button whose tooltip comes from resource 836.
			ErrorListStatusPane = StatusBar.AddPane(836, 1521, string.Empty, ResModule.LoadResMenuString(836), 22, StatusPaneOption.ButtonStyle|StatusPaneOption.IconOnly);
			// The line, column, insert, info and progress panes that follow are added in this
			// order with their own ids; the insert pane starts with the text "INS".
			LineStatusPane = StatusBar.AddPane(2156, 65, StatusPaneOption.Default);
			ColumnStatusPane = StatusBar.AddPane(2157, 65, StatusPaneOption.NoBorders);
			InsertStatusPane = StatusBar.AddPane(2158, "INS", 30, StatusPaneOption.Default);
			InfoStatusPane = StatusBar.AddPane(2159, 300, StatusPaneOption.Default);
			ProgressStatusPane = StatusBar.AddPane(2160, 120, StatusPaneOption.Default);
		}

		/// <summary>
		/// Applies the saved theme to the command bars and then re-applies the menu-bar and
		/// tab-workspace settings. Because these lines run after ApplyTheme, they take effect over
		/// any values it set for the same properties. InitMenus calls this before any menu is
		/// added.
		/// </summary>
		public void UpdateTheme()
		{
			SettingsManager.ApplyTheme(CommandBars);

			// The active menu bar is kept stretched across its dock row.
			ActiveMenuBar.EnableDocking(XTPToolBarFlags.xtpFlagStretched);
			ActiveMenuBar.ModifyStyle(XTPCommandBarStyle.XTP_CBRS_GRIPPER, XTPCommandBarStyle.XTP_CBRS_GRIPPER);

			Tabs.AutoTheme = true;
			Tabs.ThemedBackColor = true;
			Tabs.AutoUpdateTabCaption = true;
			Tabs.EnableMarkup = true;
			// Workspace buttons are limited to the active-files list and the close-tab button.
			Tabs.Flags = XTPWorkspaceButtons.xtpWorkspaceHideAll | XTPWorkspaceButtons.xtpWorkspaceShowActiveFiles | XTPWorkspaceButtons.xtpWorkspaceShowCloseTab;
			Tabs.PaintManager.ClientFrame = XtremeSuiteControls.XTPTabClientFrame.xtpTabFrameNone;
			// The tab frame is removed and the client margin set to zero, and tab icons are
			// hidden.
			Tabs.PaintManager.ClientMargin.SetRect(0, 0, 0, 0);
			Tabs.PaintManager.SelectTabOnDragOver = 1;
			Tabs.PaintManager.ShowIcons = false;
		}

		/// <summary>
		/// Deletes every command bar whose title is not in _StockIds. The collection is indexed
		/// from 1, and Count is read again on each pass. After a delete, i is stepped back so the
		/// bar that slid into slot i is checked next. Example: bars [Ribbon Bar, Foo, Other]. At i
		/// = 2, Foo is deleted and i drops to 1; the loop then moves to i = 2, now Other. Any
		/// exception ends the pass, and the remaining bars stay.
		/// </summary>
		private void DestroyNonStockBars()
		{
			try
			{
				for (int i = 1; i <= CommandBars.Count; ++i)
				{
					var cb = CommandBars[i];
					if (!_StockIds.Contains(cb.Title))
					{
						cb.Delete();
						--i;
					}
				}	
			} 
			catch { }
		}

		/// <summary>
		/// Titles of the bars InitMenus created; only bars whose title is listed here survive
		/// SaveState.
		/// </summary>
		private readonly HashSet<string> _StockIds = new HashSet<string>();
		/// <summary>
		/// Readonly and set to true here, with no other assignment in this class, so the
		/// server-administration action and controls are always added.
		/// </summary>
		private readonly bool _userManagementEnabled = true;

		/// <summary>
		/// Loads the saved command-bar layout. If the restored ribbon is minimized, the hidden
		/// minimize button (1858) is given action 1857 so it offers to expand the ribbon.
		/// </summary>
		private void RestoreState()
		{
			SettingsManager.RestoreState(CommandBars, true);
				
			// minimize ribbon, if it is configured that way
			if (RibbonBar != null && RibbonBar.Minimized)
			{
				// Missing.Value fills an optional argument of the COM call, and the final true
				// searches nested controls as well.
				var cbc = CommandBars.FindControl(XTPControlType.xtpControlButton, 1858, Missing.Value, true);
				if (cbc != null)
				{
					cbc.Action = FindAction(1857);
				}
			}
		}

		/// <summary>
		/// Deletes non-stock bars before saving, so the persisted layout holds only the bars
		/// InitMenus builds. Any bar other code added is removed from CommandBars at this point,
		/// not just left out of the saved state.
		/// </summary>
		public void SaveState()
		{
			DestroyNonStockBars();

			SettingsManager.SaveState(CommandBars, true);
		}

		/// <summary>
		/// Returns a screen point near the pane's upper-left corner, or Point.Empty when no pane
		/// has that id. The point is built from the client rectangle's left edge and height plus
		/// the pane rectangle, offset by 8 on each axis. Example: client height 600, pane at left
		/// 300 and top 2 gives (308, 610), which is then converted with the parent control's
		/// PointToScreen.
		/// </summary>
		public Point GetStatusPanePosition(int id)
		{
			var sbp = CommandBars.StatusBar.FindPane(id);
			if (sbp == null)
			{
				return Point.Empty;
			}
			
			Rectangle rect = CommandBars.GetClientRect();
			Point pt = new Point(rect.Left, rect.Height);
			rect = sbp.GetRect();
			pt = new Point(rect.Left + 8, pt.Y + rect.Top + 8);
			pt = CommandBars.Parent.PointToScreen(pt);

			return pt;
		}

		/// <summary>
		/// Backing field for the insert-mode pane created in InitResources.
		/// </summary>
		private StatusBarPane _InsertStatusPane;
		public StatusBarPane InsertStatusPane
		{
			get { return _InsertStatusPane; }
			protected set { _InsertStatusPane = value; }
		}

		/// <summary>
		/// Backing field for the error-list pane created in InitResources.
		/// </summary>
		private StatusBarPane _ErrorListStatusPane;
		public StatusBarPane ErrorListStatusPane
		{
			get { return _ErrorListStatusPane; }
			protected set { _ErrorListStatusPane = value; }
		}

		/// <summary>
		/// The order matters. InitResources supplies Tabs and enables actions. InitActions
		/// registers the ids that the menus and RestoreState look up. InitMenus builds the bars and
		/// finally restores the saved layout.
		/// </summary>
		public void Initialize()
		{
			Logger.Add("Initializing Menus...");

			InitResources();
			InitActions();
			InitMenus();
		}

		/// <summary>
		/// Logs, then hands teardown to the base class; SaveState is a separate call.
		/// </summary>
		public void Uninitialize()
		{
			Logger.Add("Uninitializing Menus...");

			base.Uninitialize();
		}

		/// <summary>
		/// Only hands the AxCommandBars control to the base class; nothing is built until
		/// Initialize is called.
		/// </summary>
		public IdeMenusImpl(AxCommandBars commandBars) : base(commandBars)
		{
		}
	}
}
