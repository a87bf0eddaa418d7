/*
 * Shows one user's security policies in a report grid, with a command bar offering a policy-report
 * action and a filter box. The constructor stores the manager, user and policy list, replacing a
 * null user or list with an empty one. Load builds either a ribbon or a standard toolbar, defines
 * four columns, restores the saved layout, subscribes to settings changes, then adds one record
 * per policy and populates the grid. Filter edits set the grid's filter text and repopulate it.
 * Closing hides the form, unsubscribes from settings changes, and saves grid state before form
 * state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

using Strings = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Security
{
    internal partial class frmUserPolicies : Form
    {
        /// <summary>
        /// Each ID is used both to register an action in Load and to match `e.control.Id` in the
        /// command-bar handlers, so the two uses must stay in step.
        /// </summary>
        private const int cmdPolicyReport = 512;
        private const int cmdFilterText = 961;
        private const int cmdClearFilterText = 1782;
        private const int cmdHeading3 = 313;
        private const int cmdHomeTab = 309;

        private const int iconUser = 1646;
        private const int iconFind = 1780;
        private const int iconLock = 1605;

        /// <summary>
        /// Notification codes compared against `e.code` in `CmdBar1_ControlNotify`.
        /// </summary>
        private const int notifyEditChanged = 768;
        private const int notifyBuddyButtonClicked = 4106;

        private const int helpIdUserPolicies = 55;
        private const int formSettingsSaveLayout = 65;

        private readonly SecurityManager _MngRef;

        private readonly Policies _Policies;

        private readonly User _User;

        /// <summary>
        /// Assigned in Load by both the ribbon branch and the standard-bar branch;
        /// `CmdBar1_ControlNotify` reads and changes its text and buddy button.
        /// </summary>
        private XtremeCommandBars.CommandBarEdit _CmdFilter;

        //----------------------------------------------------------
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Only the policy-report command is handled here; every other executed control is
            // ignored.
            if (e.control.Id == cmdPolicyReport)
            {
                _MngRef.ShowUserPoliciesReport(_User, _Policies);
            }
        }

        //----------------------------------------------------------
        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
            // The loop runs at most twice. A buddy-button click clears the text, rewrites `e` as
            // an edit-changed notice and continues, so clearing goes through the same refilter
            // path. Any other code breaks out straight away.
            while (e.control.Id == cmdFilterText)
            {
                if (e.code == notifyEditChanged)
                {
                    // The clear button appears only while there is text. For example, "ab" gives
                    // 1782 and an empty box gives 0.
                    _CmdFilter.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilter.Text) ? cmdClearFilterText : 0;

                    rptItems.FilterText = _CmdFilter.Text;
                    rptItems.Populate();
                }
                else if (e.code == notifyBuddyButtonClicked)
                {
                    _CmdFilter.Text = string.Empty;
                    _CmdFilter.BuddyButtonId = 0;

                    // A synthetic edit-changed event with null extra arguments, built only to
                    // drive the next pass of the loop.
                    e = new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent(e.control, notifyEditChanged, null, null);

                    continue;
                }
                break;
            }
        }

        //----------------------------------------------------------
        private void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        }

        //----------------------------------------------------------
        private void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
        }

        //----------------------------------------------------------
        private void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            // Right-clicks on the column header open the column chooser; right-clicks anywhere
            // else, and all other buttons, do nothing.
            if (e.GetMouseButtons() != MouseButtons.Right) return;

            if (rptItems.HitTest(e.x, e.y).GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                ((Dialogs.CommonDialogs)_MngRef.Dialogs).ShowSelectColumns(rptItems, Dialogs.ColumnMenuOption.All);
            }
        }

        //----------------------------------------------------------
        private void rptItems_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            // This handler fires only because Load turns on item custom drawing.
            rptItems.HighlightFilter(e);
        }

        //----------------------------------------------------------
        //----------------------------------------------------------
        //----------------------------------------------------------
        private void frmUserPolicies_Load(object sender, EventArgs e)
        {
            // Paired with the `ResumeLayout` call that comes after the column setup and before the
            // records are added.
            SuspendLayout();
            Icon = GlobalResources.LoadGlbResIcon(iconUser);

            // Saved form state is restored before the theme is applied.
            SettingsManager.RestoreState(this, helpIdUserPolicies, formSettingsSaveLayout);
            SettingsManager.ApplyTheme(this);

            //****************************************************************
            // Setup command bar controls
            //****************************************************************
            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Actions are enabled and registered by ID before any ribbon or toolbar control refers
            // to those IDs.
            CmdBar1.EnableActions();

            CmdBar1.AddAction(cmdPolicyReport, "Policy &Report", string.Empty, ResModule.LoadResMenuString(cmdPolicyReport), true, false, true);
            CmdBar1.AddAction(cmdFilterText, "Filter", string.Empty, ResModule.LoadResMenuString(cmdFilterText), true, false, true);

            // Both branches must assign `_CmdFilter`, because the lines after this block
            // dereference it.
            if (GlobalSettings.RibbonUI)
            {
                //------------------------------------------------------
                var mnuRibbon = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
                // The theme is applied to the command bar once the ribbon bar exists.
                SettingsManager.ApplyTheme((AxXtremeCommandBars.AxCommandBars)CmdBar1);
                var mnuTab = mnuRibbon.AddTab(cmdHomeTab, "&Home", default(RibbonTabOption));

                // The group reuses the report command ID; the Results group below uses the heading
                // ID.
                var mnuGroup = mnuTab.AddGroup("Reports", cmdPolicyReport, RibbonGroupOption.Default);
                mnuGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, cmdPolicyReport).Width = 65;

                mnuGroup = mnuTab.AddGroup("Results", cmdHeading3, RibbonGroupOption.Default);
                // The cast holds because the control is created as an edit control.
                _CmdFilter = (XtremeCommandBars.CommandBarEdit)mnuGroup.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, cmdFilterText);
            }
            else
            {
                var mnuStandardBar = CmdBar1.Add("Standard", CommandBarOption.Default);

                mnuStandardBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, cmdPolicyReport);
                // In the standard bar, the filter box is right-aligned after the report button.
                _CmdFilter = (XtremeCommandBars.CommandBarEdit)mnuStandardBar.AddEx(XtremeCommandBars.XTPControlType.xtpControlEdit, cmdFilterText, CommandBarControlOption.xtpFlagRightAlign);
            }

            _CmdFilter.EditIconId = iconFind;
            _CmdFilter.EditHint = "Type expression to filter results";

            _CmdFilter.Width = 300;

            // Two status panes; the second is 120 wide.
            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.None);
            CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.None);
            CmdBar1.StatusBar.Visible = true;

            //********************************************************
            // Report control.
            //********************************************************
            rptItems.Icons = ResourceManager.ReportIcons;
            // Turns on item custom drawing, which makes `rptItems_DrawItem` fire.
            rptItems.SetCustomDraw(XtremeReportControl.XTPReportCustomDraw.xtpCustomDrawItem);

            // Column indexes 0–3 match the order of the `AddItem` calls in the record loop: icon,
            // Uri, category, permissions.
            rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptItems.Columns.Add(1, "Uri", 100, ReportColumnOption.Filtrable | ReportColumnOption.Filtrable | ReportColumnOption.Editable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
            rptItems.Columns.Add(2, "Category", 100, ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);
            rptItems.Columns.Add(3, "Permissions", 100, ReportColumnOption.Filtrable | ReportColumnOption.Filtrable | ReportColumnOption.Editable | ReportColumnOption.Groupable | ReportColumnOption.Dragable | ReportColumnOption.Resizable | ReportColumnOption.Sortable);

            // Restore report column, sorting, and grouping settings.
            SettingsManager.RestoreState(rptItems);

            // Removed again in FormClosing; without that, the settings manager would keep calling
            // into a closed form.
            SettingsManager.OnChange += SettingsManager_OnChange;

            //---------------------------------------------------------
            //---------------------------------------------------------
            ResumeLayout();
            //---------------------------------------------------------
            // Add records for user defined policies.
            //---------------------------------------------------------
            foreach (var policy in _Policies.Where(policy => Base.PolicyCategory.All.HasFlag(policy.Category)))
            {
                // The filter keeps policies whose category flags all fall within
                // `PolicyCategory.All`. A category of zero also passes, because `HasFlag(0)` is
                // true.
                var row = rptItems.Records.Add();

                row.AddItem(string.Empty).Icon = iconLock;

                row.AddItem(Strings.Trim(policy.Uri));
                row.AddItem(policy.Category.ToString());
                row.AddItem(Strings.Trim(policy.PermissionText));

                // The policy object is stored on the record so a row can be mapped back to its
                // policy.
                row.Tag = policy;
            }

            // Records are added first and drawn by this single `Populate` call.
            rptItems.Populate();
        }

        //----------------------------------------------------------------
        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            // Only a visual-theme change is acted on; other keys just suspend and resume layout.
            switch (e.Key)
            {
                case "Settings.VisualThemes": SettingsManager.ApplyTheme(this); break;
            }

            ResumeLayout();
        }

        //----------------------------------------------------------------
        private void CmdBar1_ResizeClient(object sender, AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEvent e)
        {
            // Fits the panel to the client area left by the command bar. For example, left 0, top
            // 50, right 784, bottom 540 gives a 784×490 panel.
            pnlClient.SetBounds(e.left, e.top, (e.right - e.left), (e.bottom - e.top));
        }

        //----------------------------------------------------------------
        private void frmUserPolicies_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden first, then grid state and form state are saved in that order.
            Hide();

            SettingsManager.OnChange -= SettingsManager_OnChange;

            SettingsManager.SaveState(rptItems);

            SettingsManager.SaveState(this);

            // Every close reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;
        }

        //----------------------------------------------------------------
        private void frmUserPolicies_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns focus to the owning window, if there is one.
            Owner?.Activate();
        }

        //----------------------------------------------------------------
        private void frmUserPolicies_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_mypolicies");
        }
        //----------------------------------------------------------
        //----------------------------------------------------------
        //----------------------------------------------------------
        public frmUserPolicies(SecurityManager manager, User user, Policies policies)
        {
            // Controls are created before the fields are set. Because nulls are replaced with
            // empty objects, Load and the report command never receive a null user or policy list.
            InitializeComponent();

            _MngRef = manager;
            _User = user ?? new User();
            _Policies = policies ?? new Policies();
        }
        //----------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
