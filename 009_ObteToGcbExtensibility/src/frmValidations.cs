/*
 * Lets a user assign a validation rule package to each curve definition and edit that package's
 * rule parameters per tenor pattern. Curves come either from the definitions passed in, which are
 * cloned, or from URIs fetched from the service when the form is shown. Each curve is a row in
 * rptCurves whose record Tag holds its CurveDefinition. Selecting rows rebuilds dgvParams from the
 * selected curves' packages, and grid edits are written back into those same definitions through
 * CommitRules. Save sends every definition to the service; in edit mode OK instead hands the first
 * row's definition to the manager and closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinADL;
using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
{
    internal partial class frmValidations : Form
    {
        readonly GcbManager _Manager;
        XtremeCommandBars.StatusBarPane _StatusPane;
        XtremeCommandBars.StatusBarPane _ProgressPane;
        XtremeCommandBars.StatusBarPane _MarqueePane;
        XtremeCommandBars.CommandBar _CmdPopup;
        /// <summary>
        /// Null unless the URI constructor was used; a non-empty list makes LoadDefinitions replace
        /// _Definitions with what the service returns for these URIs.
        /// </summary>
        readonly StringCollection _Uris;
        /// <summary>
        /// The working copy that rows tag and edits change. The service and the manager's selection
        /// only see it through SaveValidations or CommitChanges.
        /// </summary>
        CurveDefinitions _Definitions;
        /// <summary>
        /// Set only by the single-definition constructor. It hides the curve list pane and the Save
        /// command, shows OK/Cancel, and keeps window and dock layout under a separate "edit" state
        /// key.
        /// </summary>
        readonly bool _EditMode;
        readonly bool _ReadOnly;
        /// <summary>
        /// Pale tints used as backgrounds for parameter columns, one tint per rule, cycling red,
        /// green, blue so neighbouring rules' columns can be told apart.
        /// </summary>
        readonly Color[] _Colors = new Color[] { Color.Red.Lighten(0.95f), Color.Green.Lighten(0.95f), Color.Blue.Lighten(0.95f) };
        /// <summary>
        /// True while the code itself changes dgvParams, so the grid event handlers skip
        /// CommitRules and don't rebuild configurations from a half-built grid.
        /// </summary>
        bool _ByCode;
        /// <summary>
        /// Becomes true on the first committed parameter edit. Save and OK stay disabled until
        /// then.
        /// </summary>
        bool _Changed;
        /// <summary>
        /// Set by Abort when the form closes. Start/StopProgress then return at once, so async
        /// loads or saves that finish later leave the status bar alone.
        /// </summary>
        bool _Aborted;

        /// <summary>
        /// Edit-mode constructor: wraps the one definition in a collection and chains to the main
        /// constructor, which clones it before the flags are set.
        /// </summary>
        public frmValidations(GcbManager manager, CurveDefinition definition, bool readOnly) : this(manager, new CurveDefinitions(new CurveDefinition[] { definition }))
        {
            _EditMode = true;
            _ReadOnly = readOnly;
        }

        /// <summary>
        /// Starts with an empty collection; the real definitions are fetched for these URIs in
        /// LoadDefinitions.
        /// </summary>
        public frmValidations(GcbManager manager, StringCollection uris) : this(manager, new CurveDefinitions())
        {
            _Uris = uris;
        }

        public frmValidations(GcbManager manager, CurveDefinitions definitions)
        {
            InitializeComponent();
            _Manager = manager;
            // Cloned so edits made in the form don't reach the caller's definitions unless they
            // are saved or committed.
            _Definitions = definitions.Clone();
        }

        /// <summary>
        /// Async void, so the Save command returns at once and the form stays responsive.
        /// Exceptions are caught here because none can reach the caller.
        /// </summary>
        async void SaveValidations()
        {
            StartProgress("Saving validation configurations");
            try
            {
                // All definitions are sent, not just edited ones. A null reply skips the
                // write-back and the event.
                var tmp = await _Manager.GcbAPI.Service.UpdateCurveDefinitionsAsync(_Definitions.ToArray());
                if (tmp != null)
                {
                    var results = new CurveDefinitions(tmp);
                    foreach (var value in _Definitions)
                    {
                        // Matches each local definition to its returned version by Uri, then
                        // copies the server state into the object the report row tags, so the rows
                        // stay bound to current data.
                        var result = results.Find(value.Uri, FindByMethod.Uri, int.MinValue, true);
                        value.CopyFrom(result);
                        _Manager.SyncCurveDefinition(value); // sync cache version
                    }
                    // Notifies listeners with the full returned set as an update.
                    _Manager.RaiseOnValidationConfiguration(_Manager, new ExecutionEventArgs(results, ExecutionMethod.Updated));
                }
            }
            catch (Exception e)
            {
                TaskDialog.Show("Validations", ResModule.LoadResString(722), e);
            }
            // Runs after both success and a reported failure, because the catch does not rethrow.
            StopProgress();
        }

        void CommitChanges()
        {
            // Uses the first report row. In edit mode the list holds only the single definition,
            // so that one becomes the manager's selection.
            _Manager.SelCurveDefinition = (CurveDefinition)rptCurves.Rows.get_Row(0).Record.Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Async void, called from Shown. Any failure is swallowed, which leaves the list as far as
        /// it was filled.
        /// </summary>
        async void LoadDefinitions()
        {
            // Clears first so a repeated load doesn't append duplicate rows.
            ClearAll();
            StartProgress("Loading curves...");
            try
            {
                if (_Uris != null && _Uris.Count > 0)
                {
                    CurveDefinition[] tmp = await _Manager.GcbAPI.Service.GetCurveDefinitionsForUrisAsync(_Uris.ToArray());
                    _Definitions = new CurveDefinitions(tmp);
                }
                foreach (CurveDefinition definition in _Definitions)
                {
                    var record = rptCurves.Records.Add();
                    // Items are added in column order: icon (0), name (1), package id (2). The
                    // package id is read back by index 2 in SelectionChanged and ValueChanged.
                    record.AddItem(string.Empty).Icon = 112003;
                    record.AddItem(Strings.Trim(((CurveDefinitionInfo)definition).Name));
                    // The package is stored by name on the configuration but shown by id. An
                    // unknown or empty name gives -1, which means no package.
                    var package = _Manager.ValidationRulePackages.Find(definition.ValidationConfiguration.RulePackage, FindByMethod.Name, int.MinValue, true);
                    record.AddItem(package != null ? package.Id : -1);
                    record.Tag = definition;
                }
                // Records only appear in the control after Populate.
                rptCurves.Populate();
            }
            catch { }
            StopProgress();
        }

        void LoadRulePackages()
        {
            // Fills the editor of column 2 with name/id pairs from the manager's packages. Shown
            // calls this before LoadDefinitions adds any rows.
            rptCurves.Columns.Find(2).Populate(_Manager.ValidationRulePackages, pkg => new KeyValuePair<string, int>(pkg.Name, pkg.Id));
        }

        void ClearAll()
        {
            // Deleting records and clearing columns can raise grid events, and those must not
            // commit.
            _ByCode = true;
            rptCurves.Records.DeleteAll();
            rptCurves.Populate();
            dgvParams.Columns.Clear();
            _ByCode = false;
        }

        /// <summary>
        /// Shows pbStatus as a marquee inside status pane 2. The pane gets the bar's window handle
        /// again and is redrawn so the style change shows.
        /// </summary>
        void StartProgress(string text)
        {
            if (_Aborted)
            {
                return;
            }
            _ProgressPane.Text = text;
            pbStatus.Style = ProgressBarStyle.Marquee;
            _MarqueePane.Handle = pbStatus.Handle.ToInt32();
            _MarqueePane.RedrawPane();
            _MarqueePane.Visible = true;
        }

        /// <summary>
        /// Mirrors StartProgress and hides the pane. It is called after every start, even when the
        /// operation failed.
        /// </summary>
        void StopProgress()
        {
            if (_Aborted)
            {
                return;
            }
            _ProgressPane.Text = string.Empty;
            pbStatus.Style = ProgressBarStyle.Blocks;
            _MarqueePane.Handle = pbStatus.Handle.ToInt32();
            _MarqueePane.RedrawPane();
            _MarqueePane.Visible = false;
        }

        /// <summary>
        /// DoEvents processes pending messages right after the flag is set, so continuations that
        /// run then already see _Aborted.
        /// </summary>
        void Abort()
        {
            _Aborted = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds dgvParams from the selected curves. Each distinct package gets one column per
        /// rule parameter, a Pattern column goes first, and each row is one tenor pattern.
        /// </summary>
        void LoadRules()
        {
            _ByCode = true;
            dgvParams.Columns.Clear();
            // Package names already turned into columns, so two curves sharing a package produce
            // its columns only once.
            HashSet<string> packages = new HashSet<string>();
            List<ValidationConfiguration> configurations = new List<ValidationConfiguration>();
            HashSet<string> patterns = new HashSet<string>();
            foreach (ReportRow row in rptCurves.SelectedRows)
            {
                var definition = (CurveDefinitionInfo)(CurveDefinition)row.Record.Tag;
                var config = definition.ValidationConfiguration;
                var package = _Manager.ValidationRulePackages.Find(config.RulePackage);
                configurations.Add(config);
                // Columns are added only the first time a package name is seen. Curves with no
                // package add no columns and no patterns.
                if (package != null && packages.Add(((RulePackageInfo)package).Name))
                {
                    // The colour index restarts at 0 for each package and moves on once per rule,
                    // not per parameter.
                    int cidx = 0;
                    foreach (var rule in package.Rules)
                    {
                        int pidx = 0; var ls = rule.GetParameters();
                        while (pidx < ls.Count)
                        {
                            var column = new DataGridViewTextBoxColumn();
                            // Encodes package, rule and parameter joined by "·", for example
                            // "PkgA·Spike·Threshold". Split later, index 0 picks the
                            // configurations by package and index 2 names the parameter.
                            column.Name = string.Format("{1}{0}{2}{0}{3}", "·", ((RulePackageInfo)package).Name, rule.Name, ls[pidx]);
                            // Only the first parameter of a rule shows the rule name, so a rule's
                            // columns read as one group over a second header line of parameter
                            // names.
                            column.HeaderText = (pidx == 0 ? rule.Name : string.Empty) + "\r\n" + ls[pidx];
                            column.DefaultCellStyle.BackColor = _Colors[cidx];
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                            column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            column.ValueType = typeof(string);
                            dgvParams.Columns.Add(column);
                            pidx++;
                        }
                        cidx++;
                        if (cidx >= _Colors.Length)
                        {
                            cidx = 0;
                        }
                    }
                }
                if (package != null)
                {
                    patterns.AddRange(config.Parameters.QuickList(p => p.TenorPattern, true));
                }
            }
            if (dgvParams.ColumnCount > 0)
            {
                lblParams.Visible = false;
                // Inserted after the parameter columns, so Cells[0] is always the pattern and
                // parameter cells start at index 1.
                dgvParams.Columns.Insert(0, new DataGridViewTextBoxColumn() { Name = "Pattern", HeaderText = "Pattern", Frozen = true, ValueType = typeof(string) });
                // ".*" is removed and then put back at index 0, so it always exists and always
                // comes first even if no configuration stores it.
                patterns.Remove(".*");
                var ps = new StringCollection(patterns, true);
                ps.Insert(0, ".*");
                for (int k = 0; k < ps.Count; k++)
                {
                    var row = dgvParams.Rows[dgvParams.Rows.Add()];
                    var cell = row.Cells[0]; cell.Value = ps[k];
                    if (k == 0)
                    {
                        // The ".*" row is frozen and its pattern cell is read-only.
                        // dgvParams_UserDeletingRow refuses to delete frozen rows, so this row
                        // can't be removed or renamed.
                        cell.ReadOnly = true; row.Frozen = true;
                        row.DefaultCellStyle.Font = new Font(dgvParams.Font, FontStyle.Bold);
                    }
                    for (int i = 1; i < row.Cells.Count; i++)
                    {
                        cell = row.Cells[i];
                        var parts = cell.OwningColumn.Name.Split(new string[] { "·" }, StringSplitOptions.None);
                        string value = null;
                        // A cell shows a value only when the configurations of that column's
                        // package agree. For example, "5" and "5" show "5", while "5" and "7"
                        // break out with a blank cell.
                        foreach (var config in configurations.Where(vc => string.Compare(vc.RulePackage, parts[0], StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            var val = config.Parameters.GetValue(parts[2], ps[k]);
                            if (value == null)
                            {
                                value = val;
                            }
                            else if (string.CompareOrdinal(value, val) != 0)
                            {
                                value = null; break;
                            }
                        }
                        cell.Value = value;
                    }
                }
            }
            else
            {
                // No selected curve has a known package, so the hint label stays over the empty
                // grid.
                lblParams.Visible = true;
            }
            _ByCode = false;
        }

        /// <summary>
        /// Rebuilds the parameters of every selected configuration from the whole grid. Each
        /// configuration is cleared first, so any blank cell, including one blanked because curves
        /// disagreed, ends up unset on all of them.
        /// </summary>
        void CommitRules()
        {
            var configurations = new List<ValidationConfiguration>();
            foreach (var configuration in rptCurves.SelectedRows.Cast<ReportRow>().Select(rw => ((CurveDefinitionInfo)(CurveDefinition)rw.Record.Tag).ValidationConfiguration))
            {
                configuration.Parameters.Clear();
                configurations.Add(configuration);
            }
            var done = new HashSet<string>();
            // The new-row placeholder is skipped. Later rows that repeat a pattern are ignored, so
            // the first row with a pattern wins.
            foreach (var row in dgvParams.Rows.Cast<DataGridViewRow>().Where(p=> !p.IsNewRow))
            {
                var pattern = row.Cells[0].Value as string;
                if (!string.IsNullOrEmpty(pattern) && done.Add(pattern))
                {
                    for (int i = 1; i < row.Cells.Count; i++)
                    {
                        var cell = row.Cells[i];
                        var value = cell.Value as string;
                        if (!string.IsNullOrEmpty(value))
                        {
                            var parts = cell.OwningColumn.Name.Split(new string[] { "·" }, StringSplitOptions.None);
                            // Writes to every selected configuration whose package matches the
                            // column's package. Configurations of other packages ignore the
                            // column.
                            foreach (var config in configurations.Where(vc => string.Compare(vc.RulePackage, parts[0], StringComparison.OrdinalIgnoreCase) == 0))
                            {
                                config.Parameters.SetValue(parts[2], pattern, value);
                            }
                        }
                    }
                }
            }
            // Enables Save and OK through CmdBar1_UpdateEvent.
            _Changed = true;
        }

        /// <summary>
        /// Dispatches command ids. These are the same ids registered in frmValidations_Load and
        /// used for ribbon and toolbar buttons.
        /// </summary>
        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case 503: //Save
                    SaveValidations();
                    break;
                case 1731: // OK
                    CommitChanges();
                    break;
                case 1894: //Test
                    // Tests all working definitions, not only the selected ones, including unsaved
                    // edits.
                    _Manager.ShowTestValidations(_Definitions, this);
                    break;
                case 1732: //Cancel
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Polled by the command bars to refresh enabled states. Ids not listed keep their default
        /// state.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            switch (e.control.Id)
            {
                case 503: //Save
                case 1731: // OK
                    e.control.Enabled = _Changed;
                    break;
                case 1894: //Test
                    e.control.Enabled = rptCurves.GetSelRowsSize() > 0;
                    break;
            }
        }

        /// <summary>
        /// Works out the package common to all selected rows and writes it into the header row's
        /// package cell. For example, ids 4 and 4 give 4, while 4 and 7 give -1 and an empty
        /// choice. The parameter grid is then rebuilt.
        /// </summary>
        private void rptCurves_SelectionChanged(object sender, EventArgs e)
        {
            var pid = -1;
            foreach (ReportRow row in rptCurves.SelectedRows)
            {
                if (pid == -1)
                {
                    pid = Convert.ToInt32(row.Record[2].Value);
                }
                else if (pid != Convert.ToInt32(row.Record[2].Value))
                {
                    pid = -1;  break;
                }
            }
            rptCurves.HeaderRecords.get_Record(0)[2].Value = pid;
            LoadRules();
        }

        private void rptCurves_ValueChanged(object sender, AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
        {
            // Only the package column is handled. The id picked in the combo is turned back into a
            // package object.
            if (e.column.ItemIndex == 2) // Package
            {
                var package = _Manager.ValidationRulePackages.Find(Convert.ToInt32(e.item.Value));
                // An edit in the header row applies the chosen package to every selected row. An
                // edit in a normal row affects only that curve.
                if (e.row.Equals(rptCurves.HeaderRows.get_Row(0))) // Applies to selected rows
                {
                    foreach (ReportRow row in rptCurves.SelectedRows)
                    {
                        row.Record[2].Value = package.Id;
                        var configuration = ((CurveDefinitionInfo)(CurveDefinition)row.Record.Tag).ValidationConfiguration;
                        // Parameters are cleared only when the package name really changes,
                        // because the old package's parameter names don't fit the new rules.
                        // Choosing the same package keeps them.
                        if (string.Compare(configuration.RulePackage, package.Name, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            configuration.RulePackage = package.Name;
                            configuration.Parameters.Clear();
                        }
                    }
                    rptCurves.Populate();
                }
                else
                {
                    var configuration = ((CurveDefinitionInfo)(CurveDefinition)e.row.Record.Tag).ValidationConfiguration;
                    if (string.Compare(configuration.RulePackage, package.Name, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        configuration.RulePackage = package.Name;
                        configuration.Parameters.Clear();
                    }
                    rptCurves.Populate();
                }
            }
        }

        /// <summary>
        /// Every user cell edit recommits all selected configurations from the grid.
        /// </summary>
        private void dgvParams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_ByCode)
            {
                CommitRules();
            }
        }

        private void dgvParams_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (!_ByCode)
            {
                CommitRules();
            }
        }

        private void dgvParams_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (!_ByCode)
            {
                // Only frozen rows, which means the ".*" row, are protected from deletion.
                e.Cancel = e.Row.Frozen;
            }
        }

        private void dgvParams_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                // Copies without header text, so pasted blocks line up with cells.
                dgvParams.CopyToClipboard(DataGridViewClipboardCopyMode.EnableWithoutHeaderText);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                dgvParams.PasteFromClipboard();
                // The pasted grid is committed in one pass here after the paste.
                CommitRules();
            }
        }

        private void frmValidations_Shown(object sender, EventArgs e)
        {
            // Lets the form finish painting before the loads start. Packages must be in column 2's
            // editor before LoadDefinitions adds rows, and the definition load then runs
            // asynchronously.
            Application.DoEvents();
            LoadRulePackages();
            LoadDefinitions();
        }

        private void frmValidations_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            Icon = GlobalResources.LoadGlbResIcon(1893);
            if (_EditMode)
            {
                // In edit mode a 600×500 size is set first, then restored state saved under the
                // "edit" key may override it.
                Size = new Size(600, 500);
                SettingsManager.RestoreState(this.GetStateKey("edit"), this);
            }
            else
            {
                // Non-edit mode restores its own state, with 55 and 65 passed through to
                // SettingsManager.
                SettingsManager.RestoreState(this, 55, 65);
            }
            rptCurves.Location = new Point(0, 0);
            // The report fills pnlCurves, which AttachPaneEvent hosts in the Curves docking pane.
            rptCurves.Size = pnlCurves.ClientSize;
            rptCurves.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            // Place hint label inside the grid
            dgvParams.Controls.Add(lblParams);
            // The hint label becomes a child of the grid, spanning its width minus a 3-pixel
            // margin on each side.
            lblParams.SetBounds(3, 3, dgvParams.Width - 6, 16);
            lblParams.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // Commands
            CmdBar1.Icons = ResourceManager.MenuIcons;
            // Each action is registered once by id. The ribbon and toolbar only place buttons for
            // those ids, and Execute/UpdateEvent use the same ids.
            CmdBar1.EnableActions();
            CmdBar1.AddAction(503, "Save", string.Empty, ResModule.LoadResMenuString("Validations", 503), true, false, true);
            CmdBar1.AddAction(1894, "Test", string.Empty, ResModule.LoadResMenuString("Validations", 1894), true, false, true);
            CmdBar1.AddAction(1731, "OK", string.Empty, ResModule.LoadResMenuString("Validations", 1731), true, false, true);
            CmdBar1.AddAction(1732, "Cancel", string.Empty, ResModule.LoadResMenuString("Validations", 1732), true, false, true);
            // Ribbon
            if (GlobalSettings.RibbonUI)
            {
                var ribbon = CmdBar1.AddRibbonBar();
                SettingsManager.ApplyTheme(CmdBar1);
                var tab = ribbon.AddTab(309, "&Home");
                var group = tab.AddGroup("Validations", 600);
                // Save is only offered outside edit mode; in edit mode OK and Cancel take its
                // place.
                if (!_EditMode)
                {
                    group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 503);
                }
                group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1894, CommandBarControlOption.BeginGroup);
                if (_EditMode)
                {
                    group = tab.AddGroup("Commit", 1731);
                    group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1731);
                    group.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1732);
                }
            }
            else
            {
                var bar = CmdBar1.Add("Standard");
                if (!_EditMode)
                {
                    bar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 503, CommandBarControlOption.TextBelow | CommandBarControlOption.IconAndCaption);
                }
                bar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1894, CommandBarControlOption.BeginGroup | CommandBarControlOption.TextBelow | CommandBarControlOption.IconAndCaption);
                if (_EditMode)
                {
                    bar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1731, CommandBarControlOption.BeginGroup | CommandBarControlOption.RightAlign | CommandBarControlOption.TextBelow | CommandBarControlOption.IconAndCaption);
                    bar.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1732, CommandBarControlOption.RightAlign | CommandBarControlOption.TextBelow | CommandBarControlOption.IconAndCaption);
                }
            }

            // StatusBar
            _StatusPane = CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Visible | StatusPaneOption.ShowContent);
            _ProgressPane = CmdBar1.StatusBar.AddPane(1, 300, StatusPaneOption.Visible | StatusPaneOption.NoBorders);
            _MarqueePane = CmdBar1.StatusBar.AddPane(2, 100, StatusPaneOption.Visible | StatusPaneOption.NoPaint);
            // Pane 2 hosts the hidden pbStatus through its window handle. StartProgress and
            // StopProgress reuse this pane.
            _MarqueePane.Handle = pbStatus.Handle.ToInt32();
            CmdBar1.StatusBar.Visible = true;

            // ContextMenu
            _CmdPopup = CmdBar1.Add("Shortcut", XtremeCommandBars.XTPBarPosition.xtpBarPopup);

            // Dock
            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.xtpPaneNoFloatable |
                XtremeDockingPane.PaneOptions.xtpPaneNoDockable | XtremeDockingPane.PaneOptions.xtpPaneNoCloseable | XtremeDockingPane.PaneOptions.xtpPaneNoHideable;
            DkPane1.Options.HideClient = true;
            // Pane 522 holds the curve list. AttachPaneEvent maps it to pnlCurves. In edit mode it
            // is closed because there is only one curve.
            var cp = DkPane1.CreatePane(522, 180, 180, XtremeDockingPane.DockingDirection.xtpPaneDockTop, null);
            cp.Options = XtremeDockingPane.PaneOptions.xtpPaneNoCloseable;
            cp.Title = "Curves";
            cp.SetMinSize(100, 100);
            cp.Select();
            if (_EditMode)
            {
                cp.Close();
            }
            // Pane 1225 holds the parameter grid, docked below pane 1, and is mapped to dgvParams.
            cp = DkPane1.CreatePane(1225, 300, 300, XtremeDockingPane.DockingDirection.xtpPaneDockBottom, DkPane1.get_Panes(1));
            cp.Title = "Parameters";
            cp.SetMinSize(100, 100);
            cp.Select();
            // The saved dock layout is restored after both panes exist. Edit mode uses its own
            // key.
            if (_EditMode)
            {
                SettingsManager.RestoreState(DkPane1.GetStateKey("edit"), DkPane1);
            }
            else
            {
                SettingsManager.RestoreState(DkPane1);
            }

            // Report
            rptCurves.Icons = ResourceManager.ReportIcons;
            rptCurves.AllowColumnRemove = false;
            rptCurves.AllowColumnReorder = false;
            rptCurves.SortRecordChildren = true;
            rptCurves.AllowEdit = true;
            rptCurves.EditOnClick = true;
            // Header rows are enabled and editable so the header's package cell can apply one
            // package to all selected rows.
            rptCurves.ShowHeaderRows = true;
            rptCurves.HeaderRowsAllowAccess = true;
            rptCurves.HeaderRowsAllowEdit = true;
            rptCurves.HeaderRowsEnableSelection = false;
            rptCurves.FocusSubItems = false;
            rptCurves.ShowRowFocus = false;
            rptCurves.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.Visible); // Icon
            rptCurves.Columns.Add(1, "Name", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.Visible); // Name
            var column = rptCurves.Columns.Add(2, "Validation rule package", 100, ReportColumnOption.Sortable | ReportColumnOption.Groupable |
                ReportColumnOption.Resizable | ReportColumnOption.ShowInFieldChooser | ReportColumnOption.Visible | ReportColumnOption.Editable); // Rule package
            // ConstraintEdit limits the package cell to the listed packages, picked with a combo
            // button inside the cell.
            column.EditOptions.ConstraintEdit = true;
            column.EditOptions.AddComboButton(false);
            column.EditOptions.GetInplaceButton(0).InsideCellButton = true;
            // The header record repeats the three-item layout of the curve records, so index 2
            // holds the common package id that SelectionChanged writes.
            var header = rptCurves.HeaderRecords.Add();
            header.AddItem(string.Empty).Icon = 112003;
            header.AddItem("Select validation rule package").ForeColor = (uint)ColorTranslator.ToWin32(SystemColors.GrayText);
            header.AddItem(string.Empty);
            rptCurves.Populate();

            // Params
            dgvParams.SetOptimizedDoubleBuffer(true);
            dgvParams.AllowUserToAddRows = true;
            dgvParams.AllowUserToDeleteRows = true;
            dgvParams.AllowUserToOrderColumns = false;
            dgvParams.AllowUserToResizeColumns = true;
            dgvParams.AllowUserToResizeRows = false;
            // Built-in copy is off; Ctrl+C is handled in dgvParams_KeyDown.
            dgvParams.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dgvParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvParams.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgvParams.BorderStyle = BorderStyle.Fixed3D;
            dgvParams.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvParams.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvParams.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
            dgvParams.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvParams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvParams.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            dgvParams.ShowCellToolTips = true;
            dgvParams.ShowCellErrors = true;
            dgvParams.ShowRowErrors = true;
            dgvParams.StandardTab = false;
            dgvParams.ColumnHeadersHeight = 40;
            // Read-only mode locks editing and adding and deleting rows. The rest of the setup is
            // unchanged.
            if (_ReadOnly)
            {
                dgvParams.ReadOnly = true;
                dgvParams.AllowUserToAddRows = false;
                dgvParams.AllowUserToDeleteRows = false;
            }
            ResumeLayout();
        }

        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            // Gives each docking pane its window by id: 522 gets pnlCurves, 1225 gets dgvParams,
            // and any other pane keeps its handle.
            var item = e.item; item.Handle = (item.Id == 522 ? pnlCurves.Handle.ToInt32() : item.Id == 1225 ? dgvParams.Handle.ToInt32() : item.Handle);
        }

        private void frmValidations_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden and aborted first, so async work that finishes while state is
            // saved doesn't touch the status bar.
            Hide();  Abort();
            if (_EditMode)
            {
                // In edit mode the size is set to 600×500 before the state is saved under the
                // "edit" key.
                Size = new Size(600, 500);
                SettingsManager.SaveState(DkPane1.GetStateKey("edit"), DkPane1);
                SettingsManager.SaveState(this.GetStateKey("edit"), this);
            }
            else
            {
                SettingsManager.SaveState(DkPane1);
                SettingsManager.SaveState(this);
            }
        }

        private void frmValidations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owning window, if any.
            Owner?.Activate();
        }
    }
}
