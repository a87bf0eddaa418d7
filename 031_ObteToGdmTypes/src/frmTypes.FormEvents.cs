/*
 * Builds and tears down a window that lists metadata types by category. The constructor stores the
 * manager and the requested MetaType flags, initialises the calendar view and reads the read-only
 * calendar setting from the server. Load builds the command actions, then either a ribbon or a
 * standard toolbar, the two docking layouts and the category tree. For each category it adds a
 * tree node and subscribes to that category's change event on the manager. The attach-pane
 * handlers put controls into the panes by pane id. FormClosing removes the subscriptions and saves
 * the grid, pane and form state that Load restored.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
    internal partial class frmTypes : System.Windows.Forms.Form
    {
        //*--------------------*/
        //*--- Constructor(s) */
        //*------------------*/
        public frmTypes(TypesManager manager, MetaType metaType)
        {
            // Initialize components
            InitializeComponent();

            // Set types manager
            _MngRef = manager;

            // Set type visibility
            _MetaType = metaType;

            // Initialize calendar view
            CalendarView1.Initialize(_MngRef);

            // Gets readonly calendars settings from server
            _ReadOnlyCalendars = _MngRef.Security.ServerSettings.GetValueAsBoolean(SectionSettingReadOnlyCalendars, KeySettingReadOnlyCalendars, false);
        }

        /// <summary>
        /// Disposes designer components only on an explicit Dispose(true); the finally makes sure
        /// the base Form is disposed even if component disposal throws. Manager and settings event
        /// subscriptions are not removed here; frmTypes_FormClosing removes them.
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
        /// Exports the rows selected in rptClient by turning them into URIs. When nothing is
        /// selected, the list instead gets a single URI built from the current category _SelType
        /// and "*", so the wizard still opens with something to work on.
        /// </summary>
        private void ExportTypes()
        {
            StringCollection selUris = new StringCollection(UriBase.GetUris(rptClient.GetSelItems<IReadOnlyUri>(TriState.True)));
            if (selUris.Count == 0)
            {
                selUris.Add(UriBase.GetUri(_SelType, "*"));
            }
            _MngRef.Transforms.ShowExportWizard(selUris, this, false);
        }
        /// <summary>
        /// Shows or hides pane 2 of DkPane2, the pane that DkPane2_AttachPaneEvent fills with
        /// pnlCalendar. Pane 1, which holds the grid, is never touched here, so the grid stays
        /// visible either way.
        /// </summary>
        private void ShowDetails(bool value)
        {
            if (value)
            {
                DkPane2.ShowPane(2);
            }
            else
            {
                DkPane2.ClosePane(2);
            }
        }

        /// <summary>
        /// Shows a fixed help topic for the whole form, whichever control has focus.
        /// </summary>
        private void frmTypes_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_typesmanager");
        }
        /// <summary>
        /// Builds all runtime UI in a fixed order: actions, then bars that refer to them, then
        /// panes, then the tree. Layout is suspended for the whole build and resumed only near the
        /// end, so the intermediate states are not laid out.
        /// </summary>
        private void frmTypes_Load(object sender, System.EventArgs e)
        {
            SuspendLayout();

            // Set icon
            Icon = Resources.GlobalResources.LoadGlbResIcon(1100);

            // Restore status
            SettingsManager.RestoreState(this, 55, 65);

            // Apply theme
            SettingsManager.ApplyTheme(this);

            // These colours are set after ApplyTheme, so they replace whatever the theme gave the
            // calendar command panel and its toolbar.
            pnlCalCmds.BackColor = System.Drawing.Color.FromArgb(206, 227, 253);
            tsCalCmds.BackColor = System.Drawing.Color.FromArgb(206, 227, 253);
            // Toolbar images are looked up by string resource id at 16-pixel size.
            tbCopyIndexes.Image = Resources.GlobalResources.LoadGlbResImage("754", ImageSize.Size16);
            tbExportIndexes.Image = Resources.GlobalResources.LoadGlbResImage("513", ImageSize.Size16);
            tbReport.Image = Resources.GlobalResources.LoadGlbResImage("512", ImageSize.Size16);
            tbPreview.Image = Resources.GlobalResources.LoadGlbResImage("505", ImageSize.Size16);
            tbPrint.Image = Resources.GlobalResources.LoadGlbResImage("506", ImageSize.Size16);

            // Set commandbars resources
            CmdBar1.Icons = Resources.ResourceManager.MenuIcons;
            // Each action registered below carries its caption from the resource module. The
            // ribbon and toolbar controls added later refer to these actions only by id, so every
            // id used in AddEx needs an action here.
            CmdBar1.EnableActions();

            // Add icon for "new" menu item
            CmdBar1.AddAction(CmdIds.New, "New", string.Empty, ResModule.LoadResMenuString("Types", 500), true, false, true);
            CmdBar1.AddAction(CmdIds.OpenEdit, "Edit", string.Empty, ResModule.LoadResMenuString(CmdIds.OpenEdit), true, false, true);
            CmdBar1.AddAction(CmdIds.Delete, "Delete", string.Empty, ResModule.LoadResMenuString(CmdIds.Delete), true, false, true);
            CmdBar1.AddAction(CmdIds.Copy, "Copy", string.Empty, ResModule.LoadResMenuString(CmdIds.Copy), true, false, true);
            CmdBar1.AddAction(CmdIds.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(CmdIds.Paste), true, false, true);
            CmdBar1.AddAction(CmdIds.Report, "Entity Report", string.Empty, ResModule.LoadResMenuString(CmdIds.Report), true, false, true);
            CmdBar1.AddAction(CmdIds.AuditReport, "History Report", string.Empty, ResModule.LoadResMenuString(CmdIds.AuditReport), true, false, true);
            // This action uses the literal id 516 rather than a CmdIds constant, and its caption
            // comes from the "Types" resource with the same number. It is not placed on the ribbon
            // or the standard bar below.
            CmdBar1.AddAction(516, "View Dependent Units", string.Empty, ResModule.LoadResMenuString("Types", 516), true, false, true);
            CmdBar1.AddAction(CmdIds.Export, "Export", string.Empty, ResModule.LoadResMenuString(CmdIds.Export), true, false, true);
            CmdBar1.AddAction(CmdIds.Refresh, "Refresh", string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh), true, false, true);
            CmdBar1.AddAction(CmdIds.FilterResults, "Filter", string.Empty, ResModule.LoadResMenuString(CmdIds.FilterResults), true, false, true);

            // Add "Ribbon" or a "Standard Toolbar" options to Forms' menu
            XtremeCommandBars.CommandBar cmdForm;
            // Both branches must assign _CmdFilter and _CmdUri, because the code after the if uses
            // both without a null check. cmdForm is only assigned in the standard-toolbar branch.
            if (GlobalSettings.RibbonUI)
            {
                // The theme is applied to CmdBar1 again once the ribbon bar exists; the first call
                // in Load ran before there was a ribbon.
                XtremeCommandBars.RibbonBar cmdRibbon = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
                SettingsManager.ApplyTheme(CmdBar1);

                // The Home tab holds three groups in order: type commands, reports, and the
                // results edit boxes. Copy, Paste and 516 get no buttons, so Copy and Paste are
                // reached through the shortcuts below.
                XtremeCommandBars.RibbonTab cmdRibbonTabNavigation = cmdRibbon.AddTab(309, "&Home", RibbonTabOption.None);
                XtremeCommandBars.RibbonGroup cmdRibbonGroup = cmdRibbonTabNavigation.AddGroup("Types Management", 500, RibbonGroupOption.None);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.New, "New Type");
                // Edit and Delete each start a new visual group and are right-aligned; only Edit
                // shows its caption.
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpFlagBeginGroup | CommandBarControlOption.xtpFlagRightAlign);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.xtpFlagBeginGroup | CommandBarControlOption.xtpFlagRightAlign);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Export, CommandBarControlOption.xtpFlagShowCaption);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.xtpFlagShowCaption);
                cmdRibbonGroup = cmdRibbonTabNavigation.AddGroup("Reports", 512, RibbonGroupOption.None);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Report);
                cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.AuditReport);

                // Add results commandbar edit control..
                cmdRibbonGroup = cmdRibbonTabNavigation.AddGroup("Results", 313, RibbonGroupOption.None);

                // Uri readonly textbox
                _CmdUri = cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, 0).AsType<XtremeCommandBars.CommandBarEdit>();
                // On the ribbon the URI box comes before the filter box, which is the reverse of
                // the standard toolbar.
                _CmdUri.Width = 250;

                // Filter textbox
                _CmdFilter = cmdRibbonGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FilterResults, CommandBarControlOption.xtpFlagShowCaption).AsType<XtremeCommandBars.CommandBarEdit>();
                // Both edit boxes are 250 wide on the ribbon; on the standard toolbar only the
                // filter box has a width set.
                _CmdFilter.Width = 250;
            }
            else
            {
                // The standard bar gets the same commands as the ribbon, except that Report and
                // AuditReport sit in line with the others instead of in a separate group.
                cmdForm = CmdBar1.Add("Standard", CommandBarOption.Default);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.New, CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpFlagBeginGroup | CommandBarControlOption.xtpFlagRightAlign);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.OpenEdit, CommandBarControlOption.xtpFlagShowCaption);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Export, CommandBarControlOption.xtpFlagShowCaption);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Report, CommandBarControlOption.xtpFlagShowCaption);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.AuditReport);
                cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.xtpFlagShowCaption);

                // Filter textbox
                _CmdFilter = cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FilterResults, CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpFlagRightAlign).AsType<XtremeCommandBars.CommandBarEdit>();
                // The filter box is right-aligned and shows its caption, so it is labelled and
                // kept apart from the command buttons.
                _CmdFilter.Width = 250;

                // Uri readonly textbox
                _CmdUri = cmdForm.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, 0, (CommandBarControlOption.xtpFlagShowCaption | CommandBarControlOption.xtpFlagRightAlign | CommandBarControlOption.xtpFlagNoMovable)).AsType<XtremeCommandBars.CommandBarEdit>();
            }

            // Set edit icon Id to standard search icon
            _CmdFilter.EditIconId = 1780;

            // Set edit searchprompt to filter expression hint
            _CmdFilter.EditHint = "Type expression to filter results";

            _CmdUri.EditIconId = 1740;
            _CmdUri.ReadOnly = true;
            _CmdUri.TooltipText = "Uri";
            _CmdUri.Text = "type://";

            // Create shortcuts
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.N, CmdIds.New);
            // Ctrl+Return opens the selected item for editing; F5 refreshes without a modifier.
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Return, CmdIds.OpenEdit);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Delete, CmdIds.Delete);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.C, CmdIds.Copy);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.V, CmdIds.Paste);
            CmdBar1.AddShortcut(Keys.F5, CmdIds.Refresh);

            // Add status bar panes
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.xtpStatusPaneStretch);
            // Status pane 0 stretches to fill the bar, and pane 1 has a fixed width of 120.
            CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.None);

            // Show status bar
            CmdBar1.StatusBar.Visible = true;

            // Create popup for selected rows
            _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup);

            // Set commandbars
            DkPane1.SetCommandBars(CmdBar1.GetDispatch());

            // Hide the client pane
            DkPane1.Options.DefaultPaneOptions = (XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoCaption);
            // With the client area hidden, the docked panes take up the whole form.
            DkPane1.Options.HideClient = true;

            // Pane 1 docks left, 200 wide and never narrower. Pane 2 docks to the right of pane 1
            // at 550 wide with a 500 minimum. DkPane1_AttachPaneEvent fills them with tvTypes and
            // pnlClient.
            XtremeDockingPane.Pane p1 = DkPane1.CreatePane(1, 200, 100, XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
            p1.Title = "Folders";
            p1.MinTrackSize.Width = 200;
            p1.Select();
            XtremeDockingPane.Pane p2 = DkPane1.CreatePane(2, 550, 100, XtremeDockingPane.DockingDirection.xtpPaneDockRight, DkPane1.get_Panes(1));
            p2.MinTrackSize.Width = 500;
            p2.Select();

            // DkPane2 splits the client side vertically: pane 1 on top holds the grid, and pane 2
            // below it holds the calendar. Each is at least 150 high.
            DkPane2.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoCaption;
            DkPane2.Options.HideClient = true;
            XtremeDockingPane.Pane p3 = DkPane2.CreatePane(1, 200, 300, XtremeDockingPane.DockingDirection.xtpPaneDockTop, null);
            p3.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCaption;
            p3.MinTrackSize.Height = 150;
            p3.Select();
            XtremeDockingPane.Pane p4 = DkPane2.CreatePane(2, 200, 201, XtremeDockingPane.DockingDirection.xtpPaneDockBottom, DkPane2.get_Panes(1));
            p4.MinTrackSize.Height = 150;
            p4.Select();

            // Saved layouts are restored only after both pane sets exist, so the restored sizes
            // override the defaults above. ShowDetails(false) runs afterwards, so the details pane
            // starts hidden even if the saved layout had it open.
            SettingsManager.RestoreState(DkPane1);
            SettingsManager.RestoreState(DkPane2);

            // Hide details
            ShowDetails(false);

            // Set client icons
            rptClient.Icons = Resources.ResourceManager.ReportIcons;
            // The grid allows multi-select only when the server version is 4.3.3 or later; older
            // servers give single selection. That in turn limits what ExportTypes can collect.
            rptClient.MultipleSelection = _MngRef.VersionInfo.IsGreaterThanEqualTo("4.3.3");
            // Asks the grid to raise its custom-draw callback before each row is drawn.
            rptClient.SetCustomDraw(XtremeReportControl.XTPReportCustomDraw.xtpCustomBeforeDrawRow);

            // Set small icons imagelist to Types treeview
            tvTypes.ImageList = Resources.ResourceManager.SmallImageList;

            // Add Types root node
            var nodeMetaTypes = tvTypes.Nodes.Add("1100", "Types", "1100", "1100");
            // The root node carries MetaType.None, which the closing code treats as "no type
            // selected" and skips saving the grid state for.
            nodeMetaTypes.Tag = MetaType.None;

            // Add "Access Type" node
            if (_MetaType.HasFlag(MetaType.AccessTypes))
            {
                Text = "Access Types";
                // Each category whose flag is set in _MetaType adds a child node, tagged with that
                // MetaType, under the root. Every category except Access Types also subscribes to
                // its change event. Text is overwritten each time, so a single category gives the
                // window that category's name.
                var nodeType = nodeMetaTypes.Nodes.Add("1101", "Access Types", "1101", "1101");
                nodeType.Tag = MetaType.AccessTypes;
            }

            if (_MetaType.HasFlag(MetaType.DataTypes))
            {
                Text = "Data Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1103", "Data Types", "1103", "1103");
                nodeType.Tag = MetaType.DataTypes;
                _MngRef.OnDataType += Sync_OnDataType;
            }

            if (_MetaType.HasFlag(MetaType.GroupTypes))
            {
                Text = "Group Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1105", "Group Types", "1105", "1105");
                nodeType.Tag = MetaType.GroupTypes;
                _MngRef.OnGroupType += Sync_OnGroupType;
            }

            if (_MetaType.HasFlag(MetaType.ModelTypes))
            {
                Text = "Model Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1107", "Model Types", "1107", "1107");
                nodeType.Tag = MetaType.ModelTypes;
                _MngRef.OnModelType += Sync_OnModelType;
            }

            if (_MetaType.HasFlag(MetaType.IdentityTypes))
            {
                Text = "Identity Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1109", "Identity Types", "1109", "1109");
                nodeType.Tag = MetaType.IdentityTypes;
                _MngRef.OnIdentityType += Sync_OnIdentityType;
            }

            if (_MetaType.HasFlag(MetaType.LinkTypes))
            {
                Text = "Link Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1157", "Link Types", "1157", "1157");
                nodeType.Tag = MetaType.LinkTypes;
                _MngRef.OnLinkType += Sync_OnLinkType;
            }

            // Reason Types also need a server version of 4.4.2 or later, and TimeZone Types need
            // 4.4.3 or later. Below that, the node is left out even when its flag is set.
            if (_MetaType.HasFlag(MetaType.ReasonTypes) && _MngRef.VersionInfo.IsGreaterThanEqualTo("4.4.2"))
            {
                Text = "Reason Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1167", "Reason Types", "1167", "1167");
                nodeType.Tag = MetaType.ReasonTypes;
                _MngRef.OnReasonType += Sync_OnReasonType;
            }

            if (_MetaType.HasFlag(MetaType.EventTypes))
            {
                Text = "Event Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1111", "Event Types", "1111", "1111");
                nodeType.Tag = MetaType.EventTypes;
                _MngRef.OnEventType += Sync_OnEventType;
            }

            if (_MetaType.HasFlag(MetaType.CalendarTypes))
            {
                Text = "Calendar Types";
                // For the calendar category the calendar view is shown with null before the node
                // is added.
                ShowCalendar(null);

                var nodeType = nodeMetaTypes.Nodes.Add("1133", "Calendar Types", "1133", "1133");
                nodeType.Tag = MetaType.CalendarTypes;
                _MngRef.OnCalendarType += Sync_OnCalendarType;
            }

            if (_MetaType.HasFlag(MetaType.Units))
            {
                Text = "Unit Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1115", "Unit Types", "1115", "1115");
                nodeType.Tag = MetaType.Units;
                _MngRef.OnUnitType += Sync_OnUnitType;
            }

            if (_MetaType.HasFlag(MetaType.Transforms))
            {
                Text = "Transform Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1137", "Transform Types", "1137", "1137");
                nodeType.Tag = MetaType.Transforms;
                _MngRef.OnTransformType += Sync_OnTransformType;
            }

            if (_MetaType.HasFlag(MetaType.TimeZoneTypes) && _MngRef.VersionInfo.IsGreaterThanEqualTo("4.4.3"))
            {
                Text = "TimeZone Types";
                var nodeType = nodeMetaTypes.Nodes.Add("1170", "TimeZone Types", "1170", "1170");
                nodeType.Tag = MetaType.TimeZoneTypes;
                _MngRef.OnTimeZoneType += Sync_OnTimeZoneType;
            }

            // Expand all nodes
            nodeMetaTypes.ExpandAll();

            // If more than one node is shown
            if (tvTypes.Nodes[0].Nodes.Count > 1)
            {
                // When more than one category is shown, the window is titled "Types Manager" and
                // the root is selected. For example, DataTypes|GroupTypes first sets Text to "Data
                // Types", then "Group Types", then "Types Manager". With one category, its node is
                // selected and the Folders pane is closed, leaving only the grid.
                Text = "Types Manager";
                tvTypes.SelectedNode = tvTypes.Nodes[0]; // show the root type ( hide the first object )
            }
            else
            {
                tvTypes.SelectedNode = tvTypes.Nodes[0].Nodes[0];
                DkPane1.ClosePane(1);
            }

            // Add event handling
            SettingsManager.OnChange += SettingsManager_OnChange;

            // Layout resumes only after the tree and selection are in place, and focus then moves
            // to the tree.
            ResumeLayout();

            // Set focus to nodes
            tvTypes.Select();
        }

        /// <summary>
        /// Puts a control's window handle into a DkPane1 pane by pane id: 1 gets the tree and 2
        /// gets the client panel. Any other pane keeps its own handle.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            XtremeDockingPane.Pane p = e.item;
            switch (e.item.Id)
            {
                case 1:
                    p.Handle = tvTypes.Handle.ToInt32();
                    break;
                case 2:
                    p.Handle = pnlClient.Handle.ToInt32();
                    break;
                default:
                    p.Handle = e.item.Handle;
                    break;
            }
        }
        /// <summary>
        /// Same mapping for DkPane2: pane 1 gets rptClient and pane 2 gets pnlCalendar, which is
        /// the pane ShowDetails toggles.
        /// </summary>
        private void DkPane2_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            XtremeDockingPane.Pane p = e.item;
            switch (p.Id)
            {
                case 1:
                    p.Handle = rptClient.Handle.ToInt32();
                    break;
                case 2:
                    p.Handle = pnlCalendar.Handle.ToInt32();
                    break;
                default:
                    p.Handle = e.item.Handle;
                    break;
            }
        }

        /// <summary>
        /// The window is hidden before the clean-up so the saving below is not seen. All eleven
        /// category handlers are removed whether or not Load subscribed them, so the manager stops
        /// calling into this closed form.
        /// </summary>
        private void frmTypes_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();

            // Release event
            _MngRef.OnTimeZoneType -= Sync_OnTimeZoneType;
            _MngRef.OnTransformType -= Sync_OnTransformType;
            _MngRef.OnUnitType -= Sync_OnUnitType;
            _MngRef.OnCalendarType -= Sync_OnCalendarType;
            _MngRef.OnEventType -= Sync_OnEventType;
            _MngRef.OnReasonType -= Sync_OnReasonType;
            _MngRef.OnLinkType -= Sync_OnLinkType;
            _MngRef.OnIdentityType -= Sync_OnIdentityType;
            _MngRef.OnModelType -= Sync_OnModelType;
            _MngRef.OnGroupType -= Sync_OnGroupType;
            _MngRef.OnDataType -= Sync_OnDataType;

            // Save FramesGrid State
            if (_SelType > MetaType.None && rptClient.Columns.Count > 0)
            {
                // The grid layout is saved under a key made from the selected category. It is
                // skipped when the root (MetaType.None) is selected or the grid has no columns.
                // For example, with _SelType = DataTypes the key comes from
                // GetStateKey((int)MetaType.DataTypes).
                SettingsManager.SaveState(rptClient.GetStateKey((int)_SelType), rptClient);
            }

            // Save pane1 status
            SettingsManager.OnChange -= SettingsManager_OnChange;
            // These saves match the RestoreState calls in Load, so pane and window layout come
            // back on the next open. The settings OnChange handler is removed first.
            SettingsManager.SaveState(DkPane1);
            SettingsManager.SaveState(DkPane2);
            SettingsManager.SaveState(this);
        }
        private void frmTypes_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if there is one, once this form has closed.
            Owner?.Activate();
        }
    }
}
