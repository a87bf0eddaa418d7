/*
 * Lists the IDE's message kinds, from connection state through menus, panes, folders, browser
 * grids, monitoring and subscriptions. Values are explicit and consecutive from 0x0001 to 0x006B,
 * 107 in all. The enum is not marked Flags, so members are distinct codes, not bits. The
 * Description text is what gets displayed, and in places it differs from the member name, so match
 * by member or value rather than by text.
 */
using System.ComponentModel;

namespace ObteTo.Gdm.Extensibility
{
	public enum IdeMsg
	{
		/// <summary>
		/// Connection codes run from 1 to 3. ORing Connected and Disconnected gives 3, which reads
		/// as Disconnecting, so these codes must not be combined.
		/// </summary>
		[Description( "Connected" )] Connected = 0x0001,
		[Description( "Disconnected" )] Disconnected = 0x0002,
		[Description( "Disconnecting" )] Disconnecting = 0x0003,
		//The first message sent after the server closes on its own.
		//for indeterminate reasons the server is in the process
		//or has closed itself.  This is the final notification before
		//the session ends. 'Closing' will not be sent if the client
		//closes the server.  Client and server wrapup before the 
		//server terminates. 
		[Description( "Closing" )] Closing = 0x0004,
		//The second and final message sent after the server closes.
		//Informs client (and server) of important information 
		//to save before the session ends.
		[Description( "Close" )] Close = 0x0005,

		/// <summary>
		/// Menu execution and update are separate codes, 6 and 7; CmdExecute and CmdUpdate later
		/// form a similar pair.
		/// </summary>
		[Description( "Menu execute" )] MenuExecute = 0x0006,
		[Description( "Menu update" )] MenuUpdate = 0x0007,

		[Description( "Pane attach" )] PaneAttach = 0x0008,
		[Description( "Task execute" )] TaskExecute = 0x0009,
		/// <summary>
		/// 0x00A is written with three digits but equals 10, continuing the sequence after
		/// TaskExecute at 9.
		/// </summary>
		[Description( "Task update" )] TaskUpdate = 0x00A,

		/// <summary>
		/// Folder tree codes start here; more folder codes follow in later blocks, such as
		/// FolderBeforeSelect at 0x21.
		/// </summary>
		[Description( "Folder before expand" )] FolderBeforeExpand = 0x000B,
		[Description( "Folder after select" )] FolderAfterSelect = 0x000C,
		[Description( "Folder right-click" )] FolderRightClick = 0x000D,
		[Description( "Settings changed" )] SettingsChanged = 0x000E,
		/// <summary>
		/// Initialize, Initiate and Terminate are three distinct codes, 15 to 17, not aliases.
		/// </summary>
		[Description( "Initialize" )] Initialize = 0x000F,
		[Description( "Initiate" )] Initiate = 0x0010,
		[Description( "Terminate" )] Terminate = 0x0011,

		[Description( "Pane popup menu" )] PanePopupMenu = 0x0012,
		[Description( "Folder focused" )] FolderFocused = 0x0013,
		[Description( "Focused" )] Focused = 0x0014,
		[Description( "Folder item drag" )] FolderItemDrag = 0x0015,
		[Description( "Folder drag over" )] FolderDragOver = 0x0016,
		[Description( "Folder drag drop" )] FolderDragDrop = 0x0017,

		[Description( "Menu notify" )] MenuNotify = 0x0018,
		/// <summary>
		/// MenuTab is displayed as "Menu focused", so its description does not match its name.
		/// </summary>
		[Description( "Menu focused" )] MenuTab = 0x0019,
		[Description( "Folder click" )] FolderClick = 0x001A,
		[Description( "Folder double-click" )] FolderDoubleClick = 0x001B,

		[Description( "Command execute" )] CmdExecute = 0x001C,
		[Description( "Command update" )] CmdUpdate = 0x001D,

		/// <summary>
		/// PoliciesChanged, ComOverride and AppOverride take 0x1E to 0x20, just after the command
		/// codes.
		/// </summary>
		[Description( "Policies changed" )] PoliciesChanged = 0x001E,
		[Description( "COM override" )] ComOverride = 0x001F,
		[Description( "App override" )] AppOverride = 0x0020,

		[Description( "Folder before select" )] FolderBeforeSelect = 0x0021,
		[Description( "Enmerate plugins" )] EnumPlugins = 0x0022,
		[Description( "Plugin message" )] PluginMessage = 0x0023,

		/// <summary>
		/// Browser codes begin here at 0x24 and continue, broken by codes for other areas, up to
		/// BrowserFilterChanging at 0x55.
		/// </summary>
		[Description( "Browser selection changed" )] BrowserSelectionChanged = 0x0024,
		[Description( "Browser right-click" )] BrowserRightClick = 0x0025,
		[Description( "Browser double-click" )] BrowserDoubleClick = 0x0026,
		[Description( "Browser request tool tip" )] BrowserRequestToolTip = 0x0027,
		[Description( "Child activate" )] ChildActivate = 0x0028,
		[Description( "Workspace snychronized" )] SyncWorkspace = 0x0029,
		[Description( "Browse filters changed" )] BrowserFiltersChanged = 0x002A,
		[Description( "Subscribed to update" )] Subscribed = 0x002B,
		[Description( "Ubsubscribed from update" )] Unsubscribed = 0x002C,

		/// <summary>
		/// Monitoring and timer codes, 0x2D to 0x31, sit in the middle of the browser run, which
		/// resumes with BrowserBeginDrag.
		/// </summary>
		[Description( "Notification from service/monitor" )] Notification = 0x002D,
		[Description( "Configure monitor" )] ConfigureMonitor = 0x002E,
		[Description( "Monitor is closing" )] MonitorClosing = 0x002F,
		[Description( "Offline timer" )] OfflineTimer = 0x0030,
		[Description( "Discard timer" )] DiscardTimer = 0x0031,
		[Description( "Browser begin drag" )] BrowserBeginDrag = 0x0032,

		[Description( "Imported data" )] Imported = 0x0033,
		[Description( "Refreshed data" )] Refresh = 0x0034,
		[Description( "Timer" )] Timer = 0x0035,
		/// <summary>
		/// ServerStatus is displayed as "Status change".
		/// </summary>
		[Description( "Status change" )] ServerStatus = 0x0036,
		[Description( "Browser row draw" )] BrowserDrawItem = 0x0037,
		/// <summary>
		/// BrowserDrawPreviewItem is displayed as "Browser item drag", not as a draw message.
		/// </summary>
		[Description( "Browser item drag" )] BrowserDrawPreviewItem = 0x0038,
		[Description( "Pane action" )] PaneAction = 0x0039,
		[Description( "Browser button click" )] BrowserButtonClick = 0x003A,
		[Description( "Browser request edit" )] BrowserRequestEdit = 0x003B,
		[Description( "Browser value changing" )] BrowserValueChanging = 0x003C,
		[Description( "Browser value change" )] BrowserValueChanged = 0x003D,
		[Description( "Browser key down" )] BrowserKeyDown = 0x003E,
		[Description( "Browser key up" )] BrowserKeyUp = 0x003F,
		[Description( "Browser mouse down" )] BrowserMouseDown = 0x0040,
		[Description( "Browser mouse up" )] BrowserMouseUp = 0x0041,
		/// <summary>
		/// StatusPaneClick and StatusPaneDoubleClick are displayed as status bar clicks.
		/// </summary>
		[Description( "Status bar click" )] StatusPaneClick = 0x0042,
		[Description( "Status bar double-click" )] StatusPaneDoubleClick = 0x0043,
		[Description( "Overwrite mode" )] OverwriteMode = 0x0044,
		[Description( "Message (Error) double-click" )] ErrorListDoubleClick = 0x0045,
		/// <summary>
		/// LoadComplete, 0x46, is displayed as "Application loaded".
		/// </summary>
		[Description( "Application loaded" )] LoadComplete = 0x0046,

		[Description( "Browser sort order" )] BrowserSortOrderChanged = 0x0047,
		[Description( "Browser closed" )] BrowserClosed = 0x0048,
		[Description( "Browser closing" )] BrowserClosing = 0x0049,
		[Description( "Browser row expanded" )] BrowserRowExpanded = 0x004A,
		[Description( "Browser aborted" )] BrowserAbort = 0x004B,
		/// <summary>
		/// BrowserShown is displayed as "Browser initialized".
		/// </summary>
		[Description( "Browser initialized" )] BrowserShown = 0x004C,

		/// <summary>
		/// SocketStatus starts a mixed block of folder, menu, plugin and subscription codes that
		/// runs to the end.
		/// </summary>
		[Description( "Socket status" )] SocketStatus = 0x004D,
		[Description( "Folder node tool tip" )] FolderToolTip = 0x004E,
		[Description( "Menu popup" )] MenuPopup = 0x004F,
		[Description( "Relay notification" )] RelayNotification = 0x0050,
		/// <summary>
		/// PersistenceData is displayed as "Application data".
		/// </summary>
		[Description( "Application data" )] PersistenceData = 0x0051,
		[Description( "Item execution" )] ItemExecution = 0x0052,
		[Description( "Activate load" )] ActivateLoad = 0x0053,
		[Description( "Application initialized" )] AppInitialized = 0x0054,
		[Description( "Browser filter changing" )] BrowserFilterChanging = 0x0055,
		[Description( "Context menu" )] ContextMenu = 0x0056,
		[Description( "Data region browse" )] DataRegionBrowse = 0x0057,
		[Description( "Flag refresh" )] FlagRefresh = 0x0058,
		[Description( "Folder activated" )] FolderActivated = 0x0059,
		[Description( "Folder close state" )] FolderCloseState = 0x005A,
		[Description( "Folder initialize" )] FolderInit = 0x005B,
		[Description( "Folder save state" )] FolderSaveState = 0x005C,
		[Description( "Model" )] Model = 0x005D,
		[Description( "Models fetched" )] ModelsFetched = 0x005E,
		[Description( "Plugin download" )] PluginDownload = 0x005F,
		[Description( "Plugin run state" )] PluginRunState = 0x0060,
		[Description( "Selected node deselected" )] SelNodeDeselected = 0x0061,
		/// <summary>
		/// API_SUBSCRIBED_VALUES keeps its upper-case name, and code must refer to it exactly as
		/// written.
		/// </summary>
		[Description( "Subscribed values" )] API_SUBSCRIBED_VALUES = 0x0062,
		[Description( "Curve definition update" )] CurveDefinitionUpdate = 0x0063,
		[Description( "Execute transform" )] ExecuteTransform = 0x0064,
		[Description( "Multiple subscription" )] MultipleSubscription = 0x0065,
		[Description( "Multiple unsubscription" )] MultipleUnsubscription = 0x0066,
		[Description( "Rule debugger deactivated" )] RuleDebuggerDeactivated = 0x0067,
		[Description( "Subscription added" )] SubscriptionAdded = 0x0068,
		[Description( "Subscription removed" )] SubscriptionRemoved = 0x0069,
		[Description( "UI item select" )] UIItemSelect = 0x006A,
		/// <summary>
		/// UpDown, 0x006B, is the last code, so a new member takes 0x006C to keep the run unbroken.
		/// Changing an existing value alters the meaning of any raw number already in use.
		/// </summary>
		[Description( "Up-down" )] UpDown = 0x006B,
	}
}
