/*
 * Builds and runs the security manager window. The constructor stores the manager and caches its
 * company code and composite flag. The Load handler then registers command actions, builds either
 * a ribbon or a toolbar, and adds shortcuts, the status bar, two docking managers, the report
 * controls and the security tree. The two AttachPane handlers place controls into panes by pane
 * id. The filter edit box created in Load is what ControlNotify later reads and clears. Load
 * subscribes to settings changes and FormClosing unsubscribes after saving any pending edits and
 * persisting the layout.
 */
using Ixbetia;
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Security
{
    internal partial class frmSecurity : Form, IListNavigator<ServerSetting>
    {
        /// <summary>
        /// When a filter notification carries this code, the edit text is pushed into rptClient and
        /// the report is repopulated. The clear branch also reuses this value so it can re-dispatch
        /// through that same path.
        /// </summary>
        private const int FilterTextChangedCode = 768;
        /// <summary>
        /// When a filter notification carries this code, the edit box is emptied and the
        /// notification is re-run as a text change.
        /// </summary>
        private const int FilterClearCode = 4106;

        /// <summary>
        /// Only notifications from the filter control are handled; any other control makes the loop
        /// condition false at once. The loop runs at most twice: a clear notification rewrites e
        /// into a text-changed one and loops back, so clearing repopulates through the same branch
        /// with empty text.
        /// </summary>
        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
            while (e.control.Id == CmdIds.FilterResults)
            {
                if (e.code == FilterTextChangedCode)
                {
                    // The buddy button id is nonzero only while there is filter text. For example,
                    // typing "abc" sets 1782, and emptying the box sets 0.
                    _CmdFilter.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilter.Text) ? 1782 : 0;
                    // FilterText is set before Populate so the repopulated rows use the new
                    // expression.
                    rptClient.FilterText = _CmdFilter.Text;
                    rptClient.Populate();
                    return;
                }
                if (e.code == FilterClearCode)
                {
                    _CmdFilter.Text = string.Empty;
                    _CmdFilter.BuddyButtonId = 0;
                    // The new event keeps the same control, so the next pass re-enters the loop
                    // and takes the text-changed branch. That branch sees empty text, sets the
                    // buddy id to 0 and the filter to "", and then repopulates.
                    e = new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent(e.control, FilterTextChangedCode, null, null);
                    continue;
                }
                // Any other notification code from the filter control is ignored.
                break;
            }
        }

        /// <summary>
        /// Reacts to global setting changes. Only the "Settings.VisualThemes" key re-themes the
        /// form; other keys pass through, leaving only the layout suspend and resume.
        /// </summary>
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();
            var value = e.Key;
            switch (value)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }
            ResumeLayout();
        }

        /// <summary>
        /// The later steps depend on the fields set by the constructor: _CompositeView,
        /// _AdminCompany and _MngRef.
        /// </summary>
        private void frmSecurity_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            Icon = GlobalResources.LoadGlbResIcon(1600);
            SettingsManager.RestoreState(this, 70, 80);
            SettingsManager.ApplyTheme(this);

            // ReSharper disable once AssignNullToNotNullAttribute
            CmdBar1.Icons = ResourceManager.MenuIcons;
            // The actions are registered before any ribbon, toolbar or shortcut entry refers to
            // them by id.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(CmdIds.New, "New", string.Empty, ResModule.LoadResMenuString(CmdIds.New));
            CmdBar1.AddAction(CmdIds.NewCompany, "New &Company", string.Empty, ResModule.LoadResMenuString(CmdIds.NewCompany));
            CmdBar1.AddAction(CmdIds.NewPolicyGroup, "New &Policy Group", string.Empty, ResModule.LoadResMenuString(CmdIds.NewPolicyGroup));
            CmdBar1.AddAction(CmdIds.NewWorkgroup, "New &Workgroup", string.Empty, ResModule.LoadResMenuString(CmdIds.NewWorkgroup));
            CmdBar1.AddAction(CmdIds.NewUser, "New &User", string.Empty, ResModule.LoadResMenuString(CmdIds.NewUser));
            CmdBar1.AddAction(CmdIds.Save, "&Save", string.Empty, ResModule.LoadResMenuString(CmdIds.Save));
            CmdBar1.AddAction(CmdIds.OpenEdit, "&Edit", string.Empty, ResModule.LoadResMenuString(CmdIds.OpenEdit));
            CmdBar1.AddAction(CmdIds.Delete, "&Delete", string.Empty, ResModule.LoadResMenuString(CmdIds.Delete));
            CmdBar1.AddAction(CmdIds.Copy, "&Copy", string.Empty, ResModule.LoadResMenuString(CmdIds.Copy));
            CmdBar1.AddAction(CmdIds.Paste, "Paste", string.Empty, ResModule.LoadResMenuString(CmdIds.Paste));
            CmdBar1.AddAction(CmdIds.Report, "Entity &Report", string.Empty, ResModule.LoadResMenuString(CmdIds.Report));
            CmdBar1.AddAction(CmdIds.AuditReport, "&History Report", string.Empty, ResModule.LoadResMenuString(CmdIds.AuditReport));
            CmdBar1.AddAction(CmdIds.Refresh, "&Refresh", string.Empty, ResModule.LoadResMenuString(CmdIds.Refresh));
            // These actions use literal ids and take their strings from the "Security" resource
            // group, not from CmdIds.
            CmdBar1.AddAction(1607, "Copy From Policy Group", string.Empty, ResModule.LoadResMenuString("Security", 1607));
            CmdBar1.AddAction(1609, "Copy From Workgroup", string.Empty, ResModule.LoadResMenuString("Security", 1609));
            CmdBar1.AddAction(768, "Copy From Clipboard", string.Empty, ResModule.LoadResMenuString("Security", 768));
            CmdBar1.AddAction(1604, "Import From Global Cache", string.Empty, ResModule.LoadResMenuString("Security", 1604));
            CmdBar1.AddAction(501, "Import From File", string.Empty, ResModule.LoadResMenuString("Security", 501));
            // The Password action takes its string from the "Security" group under 1629 rather
            // than under its own id.
            CmdBar1.AddAction(CmdIds.Password, "C&hange Password", string.Empty, ResModule.LoadResMenuString("Security", 1629));
            CmdBar1.AddAction(764, "Rese&t Password", string.Empty, ResModule.LoadResMenuString("Security", 764));
            CmdBar1.AddAction(CmdIds.Relationships, "View &Relationships", string.Empty, ResModule.LoadResMenuString(CmdIds.Relationships));
            CmdBar1.AddAction(CmdIds.FilterResults, "Filter", string.Empty, ResModule.LoadResMenuString(CmdIds.FilterResults));

            // Both branches must assign _CmdFilter, because the lines after the if/else and
            // ControlNotify use it. In both layouts, New Company appears only for multi-tenant
            // servers, New Policy Group is left out in composite view, and New User is left out in
            // market view.
            if (GlobalSettings.RibbonUI)
            {
                var ribbon = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
                // Theming is applied to the command bars right after the ribbon exists.
                SettingsManager.ApplyTheme(CmdBar1);
                var tab = ribbon.AddTab(309, ResModule.LoadResMenuString(309));

                var group = tab.AddGroup(ResModule.LoadResMenuString(CmdIds.New), 500);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlPopup, CmdIds.New, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaptionBelow);
                if (ServerGlobals.IsMultiTenant) group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewCompany);
                if (!_CompositeView) group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewPolicyGroup, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);
                // The Workgroup button's style depends on composite view. With the Policy Group
                // button left out, it takes the icon-and-caption style that button would otherwise
                // have.
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewWorkgroup, null, _CompositeView ? XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption : XtremeCommandBars.XTPButtonStyle.xtpButtonCaptionBelow);
                if (!ServerGlobals.IsMarketView) group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewUser);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Save, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.OpenEdit, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaptionBelow);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaptionBelow);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);

                group = tab.AddGroup(ResModule.LoadResMenuString(CmdIds.Report), 512);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Report, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaptionBelow);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.AuditReport);
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Relationships, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);

                group = tab.AddGroup(ResModule.LoadResMenuString(313), 313);
                // The cast relies on an edit-type control coming back as a CommandBarEdit.
                _CmdFilter = (XtremeCommandBars.CommandBarEdit)group.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FilterResults);
            }
            else
            {
                var cbSTD = CmdBar1.Add("Standard", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                var newBtn = cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlSplitButtonPopup, CmdIds.New);
                if (ServerGlobals.IsMultiTenant) newBtn.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewCompany, "&Company");
                if (!_CompositeView) newBtn.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewPolicyGroup, "&Policy Group");
                newBtn.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewWorkgroup, "&Workgroup", _CompositeView ? XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption : XtremeCommandBars.XTPButtonStyle.xtpButtonCaptionBelow);
                if (!ServerGlobals.IsMarketView) newBtn.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.NewUser, "&User");
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Save);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.OpenEdit);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Delete);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Report, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaptionBelow);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.AuditReport);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Relationships);
                cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CmdIds.Refresh, null, XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption);
                _CmdFilter = (XtremeCommandBars.CommandBarEdit)cbSTD.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, CmdIds.FilterResults);
            }

            // These settings apply to the filter box from either layout.
            _CmdFilter.EditIconId = 1780;
            _CmdFilter.EditHint = "Type expression to filter results";
            _CmdFilter.Width = 250;
            
            // Shortcuts follow the same tenant and market-view conditions as the buttons, except
            // that the Policy Group shortcut is registered whether or not composite view is on.
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.N | Keys.Control, CmdIds.New);
            if (ServerGlobals.IsMultiTenant) CmdBar1.AddShortcut(System.Windows.Forms.Keys.C | Keys.Shift | Keys.Control, CmdIds.NewCompany);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.P | Keys.Shift | Keys.Control, CmdIds.NewPolicyGroup);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.W | Keys.Shift | Keys.Control, CmdIds.NewWorkgroup);
            if (!ServerGlobals.IsMarketView) CmdBar1.AddShortcut(System.Windows.Forms.Keys.U | Keys.Shift | Keys.Control, CmdIds.NewUser);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.C | Keys.Control, CmdIds.Copy);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.V | Keys.Control, CmdIds.Paste);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.S | Keys.Control, CmdIds.Save);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Enter | Keys.Control, CmdIds.OpenEdit);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.Delete | Keys.Control, CmdIds.Delete);
            CmdBar1.AddShortcut(System.Windows.Forms.Keys.F5, CmdIds.Refresh);

            // Pane 0 takes the default size; pane 1 is fixed at width 120.
            CmdBar1.StatusBar.AddPane(0);
            CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.None);
            CmdBar1.StatusBar.Visible = true;

            // The popup bar is kept in _CmdPopup for use as a shortcut menu.
            _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup);

            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoHideable;
            DkPane1.Options.HideClient = true;

            // The pane ids are significant: DkPane1_AttachPaneEvent puts tvSecurity into id 1 and
            // pnlClient into id 2. Pane 2 is docked to the right of Panes[1].
            var pane1 = (XtremeDockingPane.Pane)DkPane1.CreatePane(1, 200, 100,
                XtremeDockingPane.DockingDirection.xtpPaneDockLeft, null);
            pane1.MinTrackSize.Width = 200;
            pane1.Select();

            var pane2 = (XtremeDockingPane.Pane)DkPane1.CreatePane(2, 1000, 100,
                XtremeDockingPane.DockingDirection.xtpPaneDockRight, DkPane1.Panes[1]);
            pane2.MinTrackSize.Width = 500;
            pane2.Select();

            // Panes in the inner docking manager cannot be closed, floated or hidden.
            DkPane2.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable |
                                                XtremeDockingPane.PaneOptions.xtpPaneNoFloatable |
                                                XtremeDockingPane.PaneOptions.xtpPaneNoHideable;
            DkPane2.Options.HideClient = true;

            // DkPane2_AttachPaneEvent maps ids 1, 2 and 3 to rptClient, pnlItems and pnlPolicies.
            // Pane 4 docks above Panes[1], and pane 5 docks on the right.
            var pane3 = (XtremeDockingPane.Pane)DkPane2.CreatePane(1, 200, 100, XtremeDockingPane.DockingDirection.xtpPaneDockBottom, null);
            pane3.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCaption;
            pane3.MinTrackSize.Height = 153;
            pane3.Select();
            
            var pane4 = (XtremeDockingPane.Pane)DkPane2.CreatePane(2, 500, 195,
                XtremeDockingPane.DockingDirection.xtpPaneDockTop, DkPane2.Panes[1]);
            pane4.MinTrackSize.Height = 150;
            pane4.Select();
            
            var pane5 = (XtremeDockingPane.Pane)DkPane2.CreatePane(3, 250, 100,
                XtremeDockingPane.DockingDirection.xtpPaneDockRight, null);
            pane5.Title = "Effective Policies";
            pane5.MinTrackSize.Width = 100;
            pane5.Select();

            // This runs after every pane has been created, so the saved state is applied to the
            // panes just built.
            SettingsManager.RestoreState(DkPane1);
            SettingsManager.RestoreState(DkPane2);
            ToggleClientView(false, false);
            rptClient.Icons = ResourceManager.ReportIcons;
            rptClient.SetCustomDraw(XtremeReportControl.XTPReportCustomDraw.xtpCustomItemFontStrikeOut);
            rptClient.Tag = -1;
            rptItems.Icons = ResourceManager.ReportIcons;
            rptItems.ShowHeaderRows = false;
            rptItems.HeaderRowsAllowEdit = false;
            rptItems.HeaderRowsEnableSelection = false;
            rptItems.HeaderRowsAllowAccess = false;
            rptItems.AllowEdit = false;
            rptItems.Tag = -1;
            // txtPolicy is hosted inside rptItems and sized from the footer rectangle. For
            // example, a rectangle with Top 300 and Height 340 places it at y 302 with a height of
            // 40.
            rptItems.Controls.Add(txtPolicy);
            var rect = rptItems.GetElementRect(XtremeReportControl.XTPReportElementRect.xtpElementFooter);
            txtPolicy.Location = new Point(20, rect.Top + 2);
            txtPolicy.Size = new Size(383, rect.Height - rect.Top);
            txtPolicy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rptPolicies.Icons = ResourceManager.ReportIcons;
            rptPolicies.Tag = -1;
            ShowPolicyColumns();
            tvSecurity.ImageList = ResourceManager.SmallImageList;
            // Node keys are built from the admin company's code. The Policy Groups node is left
            // out in composite view, matching the hidden New Policy Group command.
            var tnode = tvSecurity.Nodes.Add(KeyInfo.GetKey(KeyRefType.SecMan, _AdminCompany), "Security", "1600", "1600");
            if (!_CompositeView) tnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.PolicyGroup, _AdminCompany), "Policy Groups", "1606", "1606").ToolTipText = ResModule.LoadResString(213);
            tnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.WorkGroup, _AdminCompany), "Workgroups", "1608", "1608").ToolTipText = ResModule.LoadResString(214);
            tnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.User, _AdminCompany), "Users", "1602", "1602").ToolTipText = ResModule.LoadResString(215);
            tnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.MyProfile, _AdminCompany), "My Policies", "1604", "1604").ToolTipText = ResModule.LoadResString(216);
            tnode.Expand();

            if (ServerGlobals.IsMultiTenant)
            {
                var cnode = tvSecurity.Nodes.Add(KeyInfo.GetKey(KeyRefType.SecManCompanies), "Companies", "1640", "1640");
                // Every company except the admin's own, compared by code without regard to case,
                // gets a node, which AddCompanyNode fills in.
                foreach (var info in _MngRef.Companies.Where(info => string.Compare(info.Code, _MngRef.PolicyControl.CompanyCode, StringComparison.OrdinalIgnoreCase) != 0))
                    AddCompanyNode(cnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.SecManCompany, info.Code), info.Name, "1641", "1641"), info);
            }

            // This subscription is removed in frmSecurity_FormClosing.
            SettingsManager.OnChange += new OnSettingPageEventHandler(SettingsManager_OnChange);
            ResumeLayout();

            // ReSharper disable once AssignNullToNotNullAttribute
            if ((_MngRef.PolicyControl.CanUpdate(SecurityType.ServerSettings) && !ServerGlobals.IsTenant) || ServerGlobals.IsMultiTenant)
            {
                var filter = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // filter.Add returns false for a section already seen, so only the first setting
                // of each section is kept, ignoring case. For example, "Mail", "MAIL" and "Audit"
                // yield two entries. ToArray runs the stateful filter once; enumerating it a
                // second time would return nothing.
                var sections = _MngRef.ServerSettings.GetConfigurable().Where(setting => filter.Add(setting.Section)).ToArray();
                if (sections.Length > 0)
                {
                    var snode = tvSecurity.Nodes.Add(KeyInfo.GetKey(KeyRefType.SecManSettings), "Settings", "936", "936");
                    foreach (var setting in sections)
                    {
                        // The key uses the lower-cased section, and the caption is proper-cased
                        // from it, so "MAIL" becomes key "mail" and caption "Mail".
                        var section = setting.Section.LCase();
                        snode.Nodes.Add(KeyInfo.GetKey(KeyRefType.SecManSetting, section), Strings.StrConv(section, StrConvType.ProperCase), "722", "722").ToolTipText = ResModule.LoadResString(217, section);
                    }
                }
            }

            // The root security node is selected only after the whole tree has been built, and
            // auto policies are loaded last.
            tvSecurity.SelectedNode = tnode;
            LoadAutoPolicies();
        }

        /// <summary>
        /// Pane id 1 receives the tree and id 2 the client panel. Any other id keeps its own
        /// handle.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            var pane = e.item;
            pane.Handle = e.item.Id == 1 ? tvSecurity.Handle.ToInt32() : e.item.Id == 2 ? pnlClient.Handle.ToInt32() : e.item.Handle;
        }

        /// <summary>
        /// Pane ids 1, 2 and 3 receive the client report, the items panel and the policies panel.
        /// Any other id keeps its own handle.
        /// </summary>
        private void DkPane2_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            var pane = e.item;
            pane.Handle = e.item.Id == 1 ? rptClient.Handle.ToInt32() : e.item.Id == 2 ? pnlItems.Handle.ToInt32() : e.item.Id == 3 ? pnlPolicies.Handle.ToInt32() : e.item.Handle;
        }

        /// <summary>
        /// If there are pending changes and SaveContext(true) returns false, closing is cancelled
        /// before any state is saved or the handler is removed.
        /// </summary>
        private void frmSecurity_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_CmdFlags.HasFlag(MenuCmdFlag.Changed) && !SaveContext(true))
            {
                e.Cancel = true;
                return;
            }

            // The form is hidden first, then the report views, both docking layouts and the window
            // state are persisted.
            Hide();
            SaveViewState(rptClient);
            SaveViewState(rptItems);
            SaveViewState(rptPolicies);
            SettingsManager.SaveState(DkPane1);
            SettingsManager.SaveState(DkPane2);
            // A new delegate instance removes the earlier subscription, because delegates compare
            // equal by target and method.
            SettingsManager.OnChange -= new OnSettingPageEventHandler(SettingsManager_OnChange);
            SettingsManager.SaveState(this);
            
            // The caller receives OK when _Changed is set, and Cancel otherwise.
            DialogResult = _Changed ? DialogResult.OK : DialogResult.Cancel;
        }

        private void frmSecurity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The owner is reactivated only when there is one.
            Owner?.Activate();
        }

        /// <summary>
        /// The My Policies node gets its own help topic; every other selection, or no selection,
        /// opens the general security manager topic.
        /// </summary>
        private void frmSecurity_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (tvSecurity.SelectedNode != null && _SelKey.RefType == KeyRefType.MyProfile)
            {
                HelpManager.ShowHelp("idh_mypolicies");
                return;
            }
            HelpManager.ShowHelp("idh_securitymanager");
        }

        /// <summary>
        /// The manager and the two values cached from it must be set here, because frmSecurity_Load
        /// reads them.
        /// </summary>
        public frmSecurity(SecurityManager manager)
        {
            InitializeComponent();
            _MngRef = manager;
            _AdminCompany = _MngRef.PolicyControl.CompanyCode;
            _CompositeView = _MngRef.CompositeView;
        }

        /// <summary>
        /// base.Dispose runs in the finally block, so it still runs if disposing the components
        /// throws.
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
    }
}
