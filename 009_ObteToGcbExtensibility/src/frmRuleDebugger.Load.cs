/*
 * Sets up the rule debugger window when it loads and keeps its commands current afterwards. The
 * Load handler restores saved state and theme, adds numbered commands to the toolbar, and creates
 * the status panes and the shortcut popup. It then lays out three docking managers whose panes are
 * keyed by ePaneExIDs. The update handler enables or checks those same command ids from shared
 * form fields: _Running, _Acquired, _PackageChanged, _Changed, _HasTestCases, _SelTestCase and the
 * selected tree node.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using AxXtremeCommandBars;
using XtremeCommandBars;
using XtremeDockingPane;

using ObteTo.Gdm;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.Extensibility
{
    // The rule debugger's Load and command-update handlers (its designer binds them; they set up
    // the commands CmdBar1_Execute runs, the panes the attach handlers fill and the status panes,
    // progress bar and shortcut menu the test runs use).
    internal partial class frmRuleDebugger
    {
        private void frmRuleDebugger_Load(object sender, EventArgs e)
        {
            // Paired with ResumeLayout at the end, so the many toolbar, status and pane additions
            // cause a single layout pass.
            SuspendLayout();
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);
            // The caption is the package name, set after the saved state is restored.
            Text = _Package.Name;

            // Toolbar: the commands CmdBar1_Execute runs.
            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();
            var bar = CmdBar1.Add("Standard");
            bar.AddEx(XTPControlType.xtpControlButton, 559);
            // BeginGroup starts a new separated group. Ids added here are enabled or checked only
            // if CmdBar1_UpdateEvent has a matching case.
            bar.AddEx(XTPControlType.xtpControlButton, 1537, CommandBarControlOption.BeginGroup);
            bar.AddEx(XTPControlType.xtpControlButton, 1536);
            bar.AddEx(XTPControlType.xtpControlButton, 1501);
            // Ids 600, 754, 755 and 804 have no case in the update handler, so that handler never
            // changes their state.
            bar.AddEx(XTPControlType.xtpControlButton, 600, CommandBarControlOption.BeginGroup);
            bar.AddEx(XTPControlType.xtpControlButton, 538);
            bar.AddEx(XTPControlType.xtpControlButton, 758);
            bar.AddEx(XTPControlType.xtpControlButton, 759);
            bar.AddEx(XTPControlType.xtpControlButton, 503);
            bar.AddEx(XTPControlType.xtpControlButton, 754, CommandBarControlOption.BeginGroup);
            bar.AddEx(XTPControlType.xtpControlButton, 755);
            bar.AddEx(XTPControlType.xtpControlButton, 1123, CommandBarControlOption.BeginGroup);
            bar.AddEx(XTPControlType.xtpControlButton, 508);
            bar.AddEx(XTPControlType.xtpControlButton, 804, CommandBarControlOption.BeginGroup);
            // The update handler passes these three ids straight to DkPane1.IsPaneClosed, so they
            // must match pane ids created in DkPane1.
            bar.AddEx(XTPControlType.xtpControlButton, 1452, CommandBarControlOption.BeginGroup);
            bar.AddEx(XTPControlType.xtpControlButton, 1729);
            bar.AddEx(XTPControlType.xtpControlButton, 1910);

            // Status bar: text, progress text and the marquee pane that hosts the progress bar.
            _StatusPane = CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Visible | StatusPaneOption.ShowContent);
            // Status pane ids are 0, 1 and 2; the progress text pane is 300 wide and the marquee
            // pane 100.
            _ProgressPane = CmdBar1.StatusBar.AddPane(1, 300, StatusPaneOption.Visible | StatusPaneOption.NoBorders);
            _MarqueePane = CmdBar1.StatusBar.AddPane(2, 100, StatusPaneOption.Visible | StatusPaneOption.NoPaint);
            // The marquee pane shows pbStatus by taking its window handle. It starts hidden.
            _MarqueePane.Handle = pbStatus.Handle.ToInt32();
            _MarqueePane.Visible = false;
            CmdBar1.StatusBar.Visible = true;

            // Shortcut menu of the test tree and the data grids.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);

            // Panes: the attach handlers put each pane's control in by its id.
            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.HideClient = true;
            // The last argument is the neighbour pane: null docks against the frame edge, while a
            // pane docks relative to it. So Tasks sits below Test Cases and Errors below Debug
            // Log.
            var folders = DkPane1.CreatePane(ePaneExIDs.Folders, 220, 220, DockingDirection.xtpPaneDockLeft, null);
            folders.Title = "Test Cases";
            DkPane1.CreatePane(ePaneExIDs.Actions, 220, 150, DockingDirection.xtpPaneDockBottom, folders).Title = "Tasks";
            DkPane1.CreatePane(ePaneExIDs.Variables, 220, 220, DockingDirection.xtpPaneDockRight, null).Title = "Variables";
            var log = DkPane1.CreatePane(ePaneExIDs.Debug_Log, 200, 150, DockingDirection.xtpPaneDockBottom, null);
            log.Title = "Debug Log";
            DkPane1.CreatePane(ePaneExIDs.Review_List, 200, 150, DockingDirection.xtpPaneDockBottom, log).Title = "Errors";

            DkPane2.Options.HideClient = true;
            var collection = DkPane2.CreatePane(ePaneExIDs.Collection, 300, 200, DockingDirection.xtpPaneDockTop, null);
            // Formula curve packages list formulas in this pane, and all other package types list
            // rules.
            collection.Title = _Package.Type == Gcb.API.RulePackageType.FormulaCurveConstruction ? "Formulas" : "Rules";
            DkPane2.CreatePane(ePaneExIDs.Script_View, 300, 200, DockingDirection.xtpPaneDockBottom, collection).Title = "Script";
            DkPane2.CreatePane(ePaneExIDs.Results, 300, 200, DockingDirection.xtpPaneDockBottom, null).Title = "Results";

            DkPane3.Options.HideClient = true;
            var options = DkPane3.CreatePane(ePaneExIDs.Options, 250, 200, DockingDirection.xtpPaneDockTop, null);
            options.Title = "Test Case";
            DkPane3.CreatePane(ePaneExIDs.Input, 250, 200, DockingDirection.xtpPaneDockBottom, options).Title = "Inputs";
            DkPane3.CreatePane(ePaneExIDs.Expectation, 250, 200, DockingDirection.xtpPaneDockBottom, null).Title = "Expectations";

            ResumeLayout();
        }

        /// <summary>
        /// Rule saving and the package edits need the package lock; test runs are one at a time
        /// (Stop only while running); test case commands need a test case selected; the pane
        /// toggles show whether their pane is open.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e)
        {
            // Built from the selected node's name, or null when no node is selected. Only the 759
            // case reads it.
            KeyInfo key = new KeyInfo(tvFolders.SelectedNode?.Name);
            // Ids without a case keep whatever state they already had.
            switch (e.control.Id)
            {
                case 559:
                    // For example, acquired and changed while a run is in progress still gives
                    // disabled.
                    e.control.Enabled = _Acquired && _PackageChanged && !_Running;
                    break;
                case 1537:
                    // This is the same condition used for 538, 758, 1123 and 508.
                    e.control.Enabled = !_Running && _SelTestCase != null;
                    break;
                case 1536:
                    e.control.Enabled = !_Running && _HasTestCases;
                    break;
                case 1501:
                    e.control.Enabled = _Running;
                    break;
                case 538:
                case 758:
                    e.control.Enabled = !_Running && _SelTestCase != null;
                    break;
                case 759:
                    // This depends on the tree node type, not on _SelTestCase, so a selected test
                    // set also enables it.
                    e.control.Enabled = !_Running && (key.RefType == KeyRefType.TestCase || key.RefType == KeyRefType.TestSet);
                    break;
                case 503:
                    e.control.Enabled = !_Running && _Changed;
                    break;
                case 1123:
                case 508:
                    e.control.Enabled = !_Running && _SelTestCase != null;
                    break;
                case 1452:
                case 1729:
                case 1910:
                    // These set Checked rather than Enabled. A pane that is open shows its toggle
                    // checked.
                    e.control.Checked = !DkPane1.IsPaneClosed(e.control.Id);
                    break;
            }
        }
    }
}
