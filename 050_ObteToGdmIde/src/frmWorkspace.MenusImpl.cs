/*
 * Builds the workspace window's command UI in one pass: it registers every command as a numbered
 * action, binds keyboard shortcuts to those numbers, then lays the same numbers out either as a
 * ribbon or as classic toolbars, depending on GlobalSettings.RibbonUI. Each control is created by
 * passing an action id that was registered earlier in Initialize, so the AddAction calls must run
 * before the layout code. Both layout branches fill the same shared fields (FileNewMenu,
 * FilterExp, FetchPtr, FetchLbl), and the common tail after the branch configures them without any
 * null check. The status bar panes are added last, for either layout.
 */
using System;
using System.Windows.Forms;

using XtremeCommandBars;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        private partial class MenusImpl : IdeMenusExt
        {
            /// <summary>
            /// Runs the whole setup in one fixed order: icons and actions first, then shortcuts,
            /// then the layout chosen by GlobalSettings.RibbonUI, then the settings shared by both
            /// layouts. Any control added later refers to an action only by its number, so adding a
            /// button means first registering its id with AddAction here.
            /// </summary>
            public void Initialize()
            {
                // The icon set is assigned before any action or control is created below.
                CommandBars.Icons = ResourceManager.MenuIcons;
                // Neither layout adds anything to the classic menu bar, so it is hidden and every
                // command is reached through the ribbon or the toolbars instead.
                CommandBars.ActiveMenuBar.Visible = false;
                // Actions are enabled before the first AddAction call below registers one.
                CommandBars.EnableActions();

                // Action 500 is the only one whose resource text is loaded through the
                // two-argument LoadResMenuString overload, with "WS" as the first argument; all
                // the others pass just the id.
                AddAction(500, "&New", string.Empty, ResModule.LoadResMenuString("WS", 500));

                // The items registered from here down to 607 later fill FileNewMenu, the popup
                // under split button 500; each also gets a Shift+Ctrl shortcut further down.
                AddAction(603, "&Model", "New Model", ResModule.LoadResMenuString(603));
                AddAction(604, "&Profile", "New Profile", ResModule.LoadResMenuString(604));
                AddAction(623, "&Curve", "New Curve", ResModule.LoadResMenuString(623));
                AddAction(631, "Ma&trix", "New Matrix", ResModule.LoadResMenuString(631));
                AddAction(605, "&Version", "New Version", ResModule.LoadResMenuString(605));
                AddAction(606, "&Event", "New Event", ResModule.LoadResMenuString(606));
                AddAction(607, "&Identity", "New Identity", ResModule.LoadResMenuString(607));
                // 2001 has no shortcut and is placed right after 603 in FileNewMenu, not in id
                // order.
                AddAction(2001, "Model &Wizard...", string.Empty, ResModule.LoadResMenuString(2001));

                // Unlike the actions around it, 539 passes its resource string as the third
                // argument and a typed null as the fourth.
                AddAction(539, "Save &Table", ResModule.LoadResMenuString(539), (string)null);
                // The ids in this block are saving and moving commands; 527 is placed in the
                // layouts only when MyApp.IdeApp.HasServerStore is true.
                AddAction(503, "&Save", string.Empty, ResModule.LoadResMenuString(503));
                AddAction(527, "&Save Workspace", string.Empty, ResModule.LoadResMenuString(527));
                AddAction(509, "&Move To", string.Empty, ResModule.LoadResMenuString(509));
                AddAction(508, "&Copy To", string.Empty, ResModule.LoadResMenuString(508));
                AddAction(520, "C&lone", string.Empty, ResModule.LoadResMenuString(520));

                // 523 is placed in the Workspace groups of both ribbon tabs, or twice on the
                // Standard toolbar, once in its plain form and once with the Icon option.
                AddAction(523, "Add to &Chart", string.Empty, ResModule.LoadResMenuString(523));
                AddAction(519, "Add to &Group", string.Empty, ResModule.LoadResMenuString(519));
                AddAction(517, "Add to &Workspace", string.Empty, ResModule.LoadResMenuString(517));
                AddAction(518, "&Remove from Workspace", string.Empty, ResModule.LoadResMenuString(518));
                // 765 is registered here but is not placed by any AddEx call in this method.
                AddAction(765, "Remove All", string.Empty, ResModule.LoadResMenuString(765));

                // These edit commands, 751 to 760, carry the standard Ctrl shortcuts bound below:
                // Z, Y, X, C, V, Enter, Delete and A.
                AddAction(751, "&Undo", string.Empty, ResModule.LoadResMenuString(751));
                AddAction(752, "&Redo", string.Empty, ResModule.LoadResMenuString(752));
                AddAction(753, "Cu&t", string.Empty, ResModule.LoadResMenuString(753));
                AddAction(754, "&Copy", string.Empty, ResModule.LoadResMenuString(754));
                AddAction(755, "&Paste", string.Empty, ResModule.LoadResMenuString(755));
                AddAction(758, "&Edit", string.Empty, ResModule.LoadResMenuString(758));
                AddAction(759, "&Delete", string.Empty, ResModule.LoadResMenuString(759));
                AddAction(760, "Select &All", string.Empty, ResModule.LoadResMenuString(760));

                // These view-switching actions go into the "Current View" ribbon group or the
                // middle of the Standard toolbar.
                AddAction(1203, "&Models", string.Empty, ResModule.LoadResMenuString(1203));

                // Action 1224 loads its description from resource 1200, not 1224, and both layouts
                // later set its icon to 1200 as well, so it shares text and icon with id 1200.
                AddAction(1224, "&Versions", "Consolidated Versions", ResModule.LoadResMenuString(1200));
                AddAction(1316, "Model &Links", string.Empty, ResModule.LoadResMenuString(1316));
                AddAction(1209, "&Events", string.Empty, ResModule.LoadResMenuString(1209));
                AddAction(1211, "&Identities", string.Empty, ResModule.LoadResMenuString(1211));

                // 804 (Refresh) is also bound to F5 below, and both layouts place it.
                AddAction(835, "&History", string.Empty, ResModule.LoadResMenuString(835));
                AddAction(830, "&Folders", string.Empty, ResModule.LoadResMenuString(830));
                AddAction(831, "&Task Manager", string.Empty, ResModule.LoadResMenuString(831));
                AddAction(804, "Refresh", string.Empty, ResModule.LoadResMenuString(804));
                AddAction(512, "Entity &Report", string.Empty, ResModule.LoadResMenuString(512));
                AddAction(1625, "Hist&ory Report", string.Empty, ResModule.LoadResMenuString(1625));
                AddAction(1444, "&Correction Report", string.Empty, ResModule.LoadResMenuString(1444));
                AddAction(833, "&Properties", string.Empty, ResModule.LoadResMenuString(833));
                AddAction(921, "View &Relationships", string.Empty, ResModule.LoadResMenuString(921));
                AddAction(837, "View Ca&lendar", string.Empty, ResModule.LoadResMenuString(837));

                // These navigation actions are registered but not placed by this method.
                AddAction(852, "Navigate &To", string.Empty, ResModule.LoadResMenuString(852));
                AddAction(1324, "&Category", string.Empty, ResModule.LoadResMenuString(1324));
                AddAction(1319, "&Template", string.Empty, ResModule.LoadResMenuString(1319));
                AddAction(1318, "&View", string.Empty, ResModule.LoadResMenuString(1318));
                AddAction(1322, "&Supplier", string.Empty, ResModule.LoadResMenuString(1322));
                AddAction(1323, "&Package", string.Empty, ResModule.LoadResMenuString(1323));

                // The paging actions from 961 to 953 make up the Results group or the Results
                // toolbar; 961 and 956 become edit boxes and 958 a label, not buttons.
                AddAction(961, "Filter", "Results Filter", ResModule.LoadResMenuString(961));
                AddAction(954, "First", string.Empty, ResModule.LoadResMenuString(954));
                AddAction(955, "Previous", string.Empty, ResModule.LoadResMenuString(955));
                // 956 and 958 are the page-number edit box and the " of 0" label; the caption " of
                // 0" is what the label shows when it is created.
                AddAction(956, "Page:", "Current Page", ResModule.LoadResMenuString(956));
                AddAction(958, " of 0", "Available Pages", ResModule.LoadResMenuString(958));
                AddAction(959, "Next", string.Empty, ResModule.LoadResMenuString(959));
                AddAction(960, "Last", string.Empty, ResModule.LoadResMenuString(960));
                AddAction(977, "Show All", string.Empty, ResModule.LoadResMenuString(977));
                AddAction(953, "Stop", string.Empty, ResModule.LoadResMenuString(953));

                // The actions from 1404 to 1439 are placed only on the DataCharts tab or the Chart
                // toolbar, apart from 766 and 1444, which also sit in Home-tab groups or on the
                // Standard toolbar.
                AddAction(1404, "Range", "Range picker", ResModule.LoadResMenuString(1404));
                AddAction(1417, "Copy as &Picture", string.Empty, ResModule.LoadResMenuString(1417));
                AddAction(766, "Copy &Table", string.Empty, ResModule.LoadResMenuString(766));
                AddAction(558, "&Export to Excel", string.Empty, ResModule.LoadResMenuString(558));

                // 1410 and 1411 become split buttons whose popups are filled by
                // DataCharts.AddChartTypes and DataCharts.AddGridPlacements.
                AddAction(1400, "Chart Type", "Chart Type", ResModule.LoadResMenuString(1400));
                AddAction(1410, "Chart", "Show/hide chart", ResModule.LoadResMenuString(1410));
                AddAction(1411, "Grid", "Show/hide grid", ResModule.LoadResMenuString(1411));
                AddAction(1479, "Chart Settings", "Displays chart settings", ResModule.LoadResMenuString(1479));
                AddAction(1215, "Actions", "Show/hide actions", ResModule.LoadResMenuString(1215));
                AddAction(1452, "Statuses", "Show/hide statuses", ResModule.LoadResMenuString(1452));
                // 938 sits in the Chart Tools group in the ribbon layout and on the Chart toolbar
                // in the classic one.
                AddAction(938, "Live Data Updates", "Enable/disable Live data updates", ResModule.LoadResMenuString(938));
                AddAction(1413, "Legends", "Show/hide legends", ResModule.LoadResMenuString(1413));
                AddAction(1438, "Labels", "Show/hide labels", ResModule.LoadResMenuString(1438));
                AddAction(1418, "&3D View", "Enable/disable 3D View", ResModule.LoadResMenuString(1418));
                AddAction(1412, "Free Rotate", "Enable/disable free rotate", ResModule.LoadResMenuString(1412));
                AddAction(1414, "Zoom In", string.Empty, ResModule.LoadResMenuString(1414));
                AddAction(1415, "Zoom Out", string.Empty, ResModule.LoadResMenuString(1415));
                AddAction(1439, "Zoom 100%", string.Empty, ResModule.LoadResMenuString(1439));

                // The four dock actions are registered but not placed by this method.
                AddAction(1007, "Dock &Left", string.Empty, ResModule.LoadResMenuString(1007));
                AddAction(1009, "Dock &Right", string.Empty, ResModule.LoadResMenuString(1009));
                AddAction(1008, "Dock &Top", string.Empty, ResModule.LoadResMenuString(1008));
                AddAction(1010, "Dock &Bottom", string.Empty, ResModule.LoadResMenuString(1010));
                // Print Preview and Print go into the Quick Access bar in the ribbon layout, or at
                // the end of the Standard toolbar.
                AddAction(505, "Print Preview", string.Empty, ResModule.LoadResMenuString(505));
                AddAction(506, "Print", string.Empty, ResModule.LoadResMenuString(506));

                // Chart-type actions pass only a caption; the (string)null casts are there so C#
                // overload resolution picks the string-typed AddAction overload for the two null
                // arguments.
                AddAction(1421, "Fast Line", (string)null, (string)null);
                AddAction(1429, "Line", (string)null, (string)null);
                AddAction(1423, "Vertical Bar", (string)null, (string)null);
                AddAction(1424, "Horizontal Bar", (string)null, (string)null);
                AddAction(1420, "Area", (string)null, (string)null);
                AddAction(1432, "Scatter", (string)null, (string)null);
                AddAction(1436, "Pyramid", (string)null, (string)null);
                AddAction(1425, "Donut", (string)null, (string)null);
                AddAction(1422, "Pie", (string)null, (string)null);
                AddAction(1431, "Radar", (string)null, (string)null);
                AddAction(1434, "Bar", (string)null, (string)null);
                AddAction(1437, "Bezier", (string)null, (string)null);
                AddAction(1435, "Histogram", (string)null, (string)null);
                AddAction(1477, "Volume", (string)null, (string)null);
                AddAction(1475, "Arrow", (string)null, (string)null);
                AddAction(1478, "Polar", (string)null, (string)null);
                AddAction(1474, "Smith", (string)null, (string)null);
                AddAction(1433, "Surface", (string)null, (string)null);
                AddAction(1455, "Tri-Surface", (string)null, (string)null);
                AddAction(1457, "Iso-Surface", (string)null, (string)null);
                AddAction(1456, "Points", (string)null, (string)null);
                AddAction(1454, "Vector", (string)null, (string)null);
                AddAction(1464, "Contour", (string)null, (string)null);
                AddAction(1465, "Tower", (string)null, (string)null);
                AddAction(1430, "Bubble", (string)null, (string)null);
                AddAction(1473, "Candle", (string)null, (string)null);
                AddAction(1476, "Gantt", (string)null, (string)null);
                AddAction(1463, "High-Low", (string)null, (string)null);

                // 1857 is registered but not placed here; only 1858 is added to the ribbon bar,
                // and only in the ribbon layout.
                AddAction(1857, "Expand the Ribbon", string.Empty, ResModule.LoadResMenuString(1857));
                AddAction(1858, "Collapse the Ribbon", string.Empty, ResModule.LoadResMenuString(1858));

                // Each shortcut is registered as modifier, key, action id, so pressing the
                // combination fires the action registered above under that number.
                AddShortcut(Keys.Control, Keys.N, 500);
                AddShortcut(Keys.Control, Keys.S, 503);
                AddShortcut(Keys.Shift, Keys.Delete, 518);
                // The Shift modifier is what separates these from the plain edit shortcuts:
                // Shift+Ctrl+C fires 623 (New Curve), while Ctrl+C below fires 754 (Copy);
                // likewise Shift+Ctrl+V fires 605 and Ctrl+V fires 755.
                AddShortcut(Keys.Shift | Keys.Control, Keys.M, 603);
                AddShortcut(Keys.Shift | Keys.Control, Keys.P, 604);
                AddShortcut(Keys.Shift | Keys.Control, Keys.C, 623);
                AddShortcut(Keys.Shift | Keys.Control, Keys.T, 631);
                AddShortcut(Keys.Shift | Keys.Control, Keys.V, 605);
                AddShortcut(Keys.Shift | Keys.Control, Keys.E, 606);
                AddShortcut(Keys.Shift | Keys.Control, Keys.I, 607);
                // The edit shortcuts are bound whatever the layout, even though undo through paste
                // appear only in Quick Access or as icon buttons.
                AddShortcut(Keys.Control, Keys.Z, 751);
                AddShortcut(Keys.Control, Keys.Y, 752);
                AddShortcut(Keys.Control, Keys.X, 753);
                AddShortcut(Keys.Control, Keys.C, 754);
                AddShortcut(Keys.Control, Keys.V, 755);
                // Ctrl+Return fires 758 (Edit) and Ctrl+Delete fires 759 (Delete), while
                // Shift+Delete, bound above, fires 518 (Remove from Workspace).
                AddShortcut(Keys.Control, Keys.Return, 758);
                AddShortcut(Keys.Control, Keys.Delete, 759);
                AddShortcut(Keys.Control, Keys.A, 760);

                // Keys.None is passed so that F5 alone fires Refresh.
                AddShortcut(Keys.None, Keys.F5, 804);
                // In the Keys enum, Prior and Next are Page Up and Page Down, so Ctrl+Home,
                // Ctrl+PageUp, Ctrl+PageDown and Ctrl+End fire First 954, Previous 955, Next 959
                // and Last 960.
                AddShortcut(Keys.Control, Keys.Home, 954);
                AddShortcut(Keys.Control, Keys.End, 960);
                AddShortcut(Keys.Control, Keys.Prior, 955);
                AddShortcut(Keys.Control, Keys.Next, 959);
                // Escape is bound to Stop through the two-argument overload, with no modifier
                // argument.
                AddShortcut(Keys.Escape, 953);

                // GlobalSettings.RibbonUI picks one of two complete layouts. Whichever branch runs
                // must assign FileNewMenu, FilterExp, FetchPtr and FetchLbl, because the code
                // after the branch uses all four unconditionally.
                if (GlobalSettings.RibbonUI)
                {
                    // The ribbon is created with the Quick Access bar, minimize, expand and help
                    // buttons, and the frame theme enabled, all combined as flags.
                    RibbonBar = CommandBars.AddRibbonBar("Ribbon",
                        RibbonBarOption.ShowQuickAccess | RibbonBarOption.AllowMinimize | RibbonBarOption.ShowExpandButton |
                        RibbonBarOption.ShowHelpButton | RibbonBarOption.EnableFrameTheme);
                    // In this branch UpdateTheme runs only after RibbonBar has been assigned; the
                    // toolbar branch calls it before creating anything.
                    UpdateTheme();

                    // A spacer starts the Quick Access bar, followed by undo through paste, then
                    // the print pair.
                    QuickAccess.AddSpacer(1);
                    // Undo and redo have no Tear option; cut and preview do, and so does save
                    // workspace when it is present.
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 751);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 752);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 753,
                        CommandBarControlOption.Tear);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 754);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 755);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 505,
                        CommandBarControlOption.Tear);
                    QuickAccess.AddEx(XTPControlType.xtpControlButton, 506);

                    // Save Workspace (527) is placed only when there is a server store; the
                    // toolbar branch applies the same check.
                    if (MyApp.IdeApp.HasServerStore)
                    {
                        QuickAccess.AddEx(XTPControlType.xtpControlButton, 527,
                            CommandBarControlOption.Tear);
                    }

                    // The Home tab holds five groups, added in this order: Workspace, Current
                    // View, Results, Reports and Show.
                    HomeTab = RibbonBar.AddTab(309, "&Home", RibbonTabOption.None);

                    // The Workspace group is given 500 as its id, the same number as the New
                    // action that leads it.
                    RibbonGroup grpMain = HomeTab.AddGroup("Workspace", 500, RibbonGroupOption.CenterControls);
                    // The New split button's popup CommandBar is kept in FileNewMenu; its items
                    // are added after the branch so both layouts share one list.
                    FileNewMenu = grpMain.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500).CommandBar;
                    grpMain.AddEx(XTPControlType.xtpControlButton, 523,
                        CommandBarControlOption.Tear);
                    // Edit, Delete and Save take Visible and Place flags here; in the toolbar
                    // layout only the New button gets them.
                    grpMain.AddEx(XTPControlType.xtpControlButton, 758,
                        CommandBarControlOption.Tear | CommandBarControlOption.Visible | CommandBarControlOption.Place);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 759, CommandBarControlOption.Visible | CommandBarControlOption.Place);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.Visible | CommandBarControlOption.Place);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 509, CommandBarControlOption.Tear);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 508);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 833,
                        CommandBarControlOption.Tear);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 766,
                        CommandBarControlOption.Tear);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 539);
                    grpMain.AddEx(XTPControlType.xtpControlButton, 804,
                        CommandBarControlOption.Tear);

                    // "Current View" and "Results" use ShowOptionButton, while Workspace, Reports
                    // and Show use CenterControls.
                    RibbonGroup grpView = HomeTab.AddGroup("Current View", 1203, RibbonGroupOption.ShowOptionButton);
                    grpView.AddEx(XTPControlType.xtpControlButton, 1203);
                    // 1224's icon is set through the returned control's Action to 1200, matching
                    // the resource text it was registered with.
                    grpView.AddEx(XTPControlType.xtpControlButton, 1224)
                        .Action.IconId = 1200;
                    grpView.AddEx(XTPControlType.xtpControlButton, 1316,
                        CommandBarControlOption.Tear);
                    grpView.AddEx(XTPControlType.xtpControlButton, 1209,
                        CommandBarControlOption.Tear);
                    grpView.AddEx(XTPControlType.xtpControlButton, 1211);
                    grpView.AddEx(XTPControlType.xtpControlButton, 835,
                        CommandBarControlOption.Tear);

                    // The Results group's id, 313, is not an action id registered in this method.
                    RibbonGroup grpResults = HomeTab.AddGroup("Results", 313, RibbonGroupOption.ShowOptionButton);
                    // The filter edit box is kept in FilterExp; its icon, hint and width are set
                    // after the branch.
                    FilterExp = grpResults.AddEx(XTPControlType.xtpControlEdit, 961,
                        CommandBarControlOption.Tear).AsType<CommandBarEdit>();
                    grpResults.AddEx(XTPControlType.xtpControlButton, 954,
                        CommandBarControlOption.Tear);
                    grpResults.AddEx(XTPControlType.xtpControlButton, 955);
                    // Here the page box is obtained with a direct cast; the toolbar branch uses
                    // AsType instead for the same control.
                    FetchPtr = (CommandBarEdit)grpResults.AddEx(XTPControlType.xtpControlEdit, 956);
                    // The label text " of 0" is passed explicitly here; the toolbar branch relies
                    // on the action caption alone.
                    FetchLbl = grpResults.AddEx(XTPControlType.xtpControlLabel, 958, " of 0");
                    grpResults.AddEx(XTPControlType.xtpControlButton, 959);
                    grpResults.AddEx(XTPControlType.xtpControlButton, 960);
                    grpResults.AddEx(XTPControlType.xtpControlButton, 977);
                    grpResults.AddEx(XTPControlType.xtpControlButton, 953);

                    // Reports holds entity, history and correction reports, then relationships and
                    // calendar.
                    RibbonGroup grpReports = HomeTab.AddGroup("Reports", 512, RibbonGroupOption.CenterControls);
                    grpReports.AddEx(XTPControlType.xtpControlButton, 512);
                    grpReports.AddEx(XTPControlType.xtpControlButton, 1625);
                    grpReports.AddEx(XTPControlType.xtpControlButton, 1444);
                    grpReports.AddEx(XTPControlType.xtpControlButton, 921,
                        CommandBarControlOption.Tear);
                    grpReports.AddEx(XTPControlType.xtpControlButton, 837);

                    // Show holds only Folders and Task Manager.
                    RibbonGroup grpShow = HomeTab.AddGroup("Show", 830, RibbonGroupOption.CenterControls);
                    grpShow.AddEx(XTPControlType.xtpControlButton, 830);
                    grpShow.AddEx(XTPControlType.xtpControlButton, 831);

                    // The DataCharts tab reuses ids already placed on Home (523, 766, 1444, 804),
                    // so the same action appears on both tabs.
                    ChartTab = RibbonBar.AddTab(320, "&DataCharts", RibbonTabOption.None);

                    // The chart Workspace group is given 523 as its id, matching its first button.
                    RibbonGroup grpChartMain = ChartTab.AddGroup("Workspace", 523, RibbonGroupOption.CenterControls);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 523);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 1404,
                        CommandBarControlOption.Tear);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 766,
                        CommandBarControlOption.Tear);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 558);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 1444,
                        CommandBarControlOption.Tear);
                    grpChartMain.AddEx(XTPControlType.xtpControlButton, 804,
                        CommandBarControlOption.Tear);

                    // The split button for 1410 is passed to DataCharts.AddChartTypes, which
                    // receives the control AddEx returns, and 1411 is passed likewise to
                    // AddGridPlacements.
                    RibbonGroup grpView3D = ChartTab.AddGroup("View", 1410, RibbonGroupOption.CenterControls);
                    // The split button for 1410 is passed straight to AddChartTypes without being
                    // kept in a field.
                    DataCharts.AddChartTypes(grpView3D.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410,
                        CommandBarControlOption.Tear));
                    // Like 1410, the 1411 split button is not stored; it is handed directly to
                    // AddGridPlacements.
                    DataCharts.AddGridPlacements(grpView3D.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
                    grpView3D.AddSpacer(3);
                    grpView3D.AddEx(XTPControlType.xtpControlButton, 1479);

                    // Chart Tools groups the show/hide toggles, live updates, picture copy, 3D,
                    // rotation and zoom.
                    RibbonGroup grpChartSettings = ChartTab.AddGroup("Chart Tools", 1215, RibbonGroupOption.ShowOptionButton);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1215);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1452);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 938);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1413,
                        CommandBarControlOption.Tear);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1438);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1417,
                        CommandBarControlOption.Tear);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1418,
                        CommandBarControlOption.Tear);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1412);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1414,
                        CommandBarControlOption.Tear);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1415);
                    grpChartSettings.AddEx(XTPControlType.xtpControlButton, 1439);

                    // After the spacer, Clone, Remove, Select All and Collapse are added to
                    // RibbonBar itself rather than to a tab group.
                    grpChartSettings.AddSpacer(18);
                    // These RibbonBar controls use the Icon option, as the matching Standard
                    // toolbar buttons do in the other layout.
                    RibbonBar.AddEx(XTPControlType.xtpControlButton, 520,
                        CommandBarControlOption.Icon);
                    RibbonBar.AddEx(XTPControlType.xtpControlButton, 518,
                        CommandBarControlOption.Icon);
                    RibbonBar.AddEx(XTPControlType.xtpControlButton, 760,
                        CommandBarControlOption.Icon);
                    // 1858 is the only control here flagged DontHide, alongside the trailing
                    // spacer that carries the same flag.
                    RibbonBar.AddEx(XTPControlType.xtpControlButton, 1858,
                        CommandBarControlOption.Visible | CommandBarControlOption.DontHide);
                    // The spacer closing the ribbon branch also carries DontHide.
                    RibbonBar.AddSpacer(1, CommandBarControlOption.DontHide);
                }
                else
                {
                    // In this layout the theme is applied before any toolbar exists, the reverse
                    // of the ribbon branch.
                    UpdateTheme();

                    // Three toolbars are created: Standard and Results with VisibleAlways, and
                    // Chart with Hidden.
                    StdToolBar = CommandBars.Add("Standard", CommandBarOption.VisibleAlways);
                    // The New split button gets Visible and Place here, and its popup is stored in
                    // FileNewMenu as in the ribbon branch.
                    FileNewMenu = StdToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 500, CommandBarControlOption.Visible | CommandBarControlOption.Place).CommandBar;
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 503, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 539, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 758, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 759);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 509, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 508);
                    // Undo through paste are added with the Icon option; in the ribbon they sit in
                    // Quick Access instead.
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 751, CommandBarControlOption.Tear | CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 752, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 753, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 755, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1203, CommandBarControlOption.Tear);
                    // As in the ribbon, 1224 takes icon 1200.
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1224).Action.IconId = 1200;
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1316);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1209);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1211);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 835);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 512, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1625);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 1444);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 833);
                    // Only here does 921 receive an extra string argument, "&Relationships", a
                    // shorter text than the action caption "View &Relationships".
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 921, "&Relationships");
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 830, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 831);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 505, CommandBarControlOption.Tear);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 506);
                    // The same server-store check as in the ribbon branch decides whether Save
                    // Workspace appears.
                    if (MyApp.IdeApp.HasServerStore)
                    {
                        StdToolBar.AddEx(XTPControlType.xtpControlButton, 527, CommandBarControlOption.Tear);
                    }
                    // The icon-only block at the end duplicates 523 and 804, which also appear
                    // earlier on this toolbar with the Tear option.
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 520, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 523, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 518, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 760, CommandBarControlOption.Icon);
                    StdToolBar.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.Icon);

                    // The Results toolbar carries the same paging controls as the ribbon Results
                    // group, and stores the same three fields.
                    ResultsToolBar = CommandBars.Add("Results", CommandBarOption.VisibleAlways);
                    // The filter edit box is stored in FilterExp through AsType, as in the ribbon
                    // branch.
                    FilterExp = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 961).
                        AsType<CommandBarEdit>();
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 954, CommandBarControlOption.Tear);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 955);
                    // Here 956 gets the Tear option and is converted with AsType, unlike the
                    // ribbon version.
                    FetchPtr = ResultsToolBar.AddEx(XTPControlType.xtpControlEdit, 956, CommandBarControlOption.Tear).
                        AsType<CommandBarEdit>();
                    // The label gets no explicit text; the code after the branch sets only its
                    // width.
                    FetchLbl = ResultsToolBar.AddEx(XTPControlType.xtpControlLabel, 958);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 959, CommandBarControlOption.Tear);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 960);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 977, CommandBarControlOption.Tear);
                    ResultsToolBar.AddEx(XTPControlType.xtpControlButton, 953, CommandBarControlOption.Tear);

                    // The Chart toolbar starts hidden, and this method does nothing further to
                    // show or dock it.
                    ChartToolBar = CommandBars.Add("Chart", CommandBarOption.Hidden);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1404, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1417, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 766);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 558);
                    // The 1410 and 1411 split buttons feed DataCharts the same way as in the
                    // ribbon layout.
                    DataCharts.AddChartTypes(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1410, CommandBarControlOption.Tear));
                    DataCharts.AddGridPlacements(ChartToolBar.AddEx(XTPControlType.xtpControlSplitButtonPopup, 1411));
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1479, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1215, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1452);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 938);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1413, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1438);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1418, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1412);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1414, CommandBarControlOption.Tear);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1415);
                    ChartToolBar.AddEx(XTPControlType.xtpControlButton, 1439);

                    // This runs after both StdToolBar and ResultsToolBar exist, placing the
                    // Results toolbar relative to the Standard one.
                    DockToRightOf(ResultsToolBar, StdToolBar);
                }

                // FileNewMenu now holds the popup from whichever branch ran, so this list is built
                // once for both layouts.
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 603);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 2001);
                // The Tear options split the popup into Model and Wizard, then profile, curve and
                // matrix, then version, then event and identity.
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 604, CommandBarControlOption.Tear);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 623);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 631);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 605, CommandBarControlOption.Tear);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 606, CommandBarControlOption.Tear);
                FileNewMenu.AddEx(XTPControlType.xtpControlButton, 607);

                // FilterExp was assigned in both branches, so its icon, hint text and 278 width
                // apply to either layout.
                FilterExp.EditIconId = 1780;
                FilterExp.EditHint = "Type expression to filter results";
                FilterExp.Width = 278;

                // The page box is 75 wide and the label after it 65.
                FetchPtr.Width = 75;
                // SetFetchPtr(0) runs only after both branches have assigned FetchPtr.
                SetFetchPtr(0);
                // The page number in the edit box is right-aligned.
                FetchPtr.EditStyle = XTPCommandBarEditStyle.xtpEditStyleRight;

                // FetchLbl was set in both branches, so its width is applied once here.
                FetchLbl.Width = 65;

                // Pane 0 is added without a width, panes 1 and 2 with widths 250 and 90, and all
                // three use AutoFill.
                StatusBar.AddPane(0, StatusPaneOption.AutoFill);
                StatusBar.AddPane(1, 250, StatusPaneOption.AutoFill);
                StatusBar.AddPane(2, 90, StatusPaneOption.AutoFill);

                // The status bar is made visible only after its three panes have been added.
                StatusBar.Visible = true;
            }
        }
    }
}
