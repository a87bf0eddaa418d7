/*
 * A user control that lists uris as a tree of report records with a tri-state check column, and
 * returns the checked ones to its host. Root records are added by AddUris, Search or Paste, and
 * each root uri is recorded in Uris so it is not added twice; Expand adds child records for
 * concrete model versions. Every check change goes down to visible descendants through
 * SetCheckIcon, up through each ancestor in UpdateCheckParent, and then to the column header,
 * followed by Populate to redraw. Initialize must be called with an application before Search,
 * Expand queries and ApplySelectionRules do anything.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

using XtremeReportControl;
using AxXtremeReportControl;

#endregion

namespace ObteTo.Gdm.Extensibility {
    /// <summary>
    /// Represents a control that displays a set of uris with description. 
    /// </summary>
    public partial class ModelSelectionView : UserControl {
        #region Private Fields (5) 

        /// <summary>
        /// Supplies the API, tools and dialogs used by Search, AddUris, Expand and the column menu;
        /// set once by Initialize.
        /// </summary>
        private IdeAppExt _IdeApp;
        private bool _Initialized;
        /// <summary>
        /// Model uris of the root records. AddUri and Search check it for duplicates, Remove and
        /// ClearAll take entries out.
        /// </summary>
        private readonly StringCollection _Uris;
        /// <summary>
        /// The last rules accepted in the selection-rules dialog, passed back so the dialog opens
        /// with them.
        /// </summary>
        private SelectionRules _SelRules;

        #endregion Private Fields 

        #region Public Constructors (1) 

        /// <summary>
        /// Creates an instance of the ObteTo.Gdm.Extensibility.ModelSelectionView class.
        /// </summary>
        public ModelSelectionView() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Runs after InitializeComponent because it sets images and adds columns on controls
            // that call creates. The images it loads replace the ones read from the form
            // resources.
            InitializeControls();
            _Uris = new StringCollection();
        }

        #endregion Public Constructors 

        #region Public Events (1) 

        /// <summary>
        /// Only root records are checked. A visible root counts when its check icon is anything but
        /// TickGray, so a partly checked root (CheckGray) also returns true.
        /// </summary>
        public bool HasSelUris() {
            return rptItems.Records
                .Cast<ReportRecord>()
                .Any(rc => rc.Visible && (rc[1].Icon != CmdIds.TickGray));
        }

        /// <summary>
        /// Collects uris depth-first through the check column. An empty or fully unchecked list
        /// gives an empty collection.
        /// </summary>
        public IEnumerable<string> GetSelUris() {
            var uris = new StringCollection();
            GetSelUris(rptItems.Records, uris);

            return uris;
        }

        /// <summary>
        /// A ticked record contributes its own uri and its children are not visited. A partly
        /// checked record is descended into so only its ticked children are taken. Unchecked and
        /// hidden records are skipped with their subtrees.
        /// </summary>
        private void GetSelUris(ReportRecords records, StringCollection uris) {
            foreach (var child in records.Cast<ReportRecord>().Where(p => p.Visible)) {
                if (child[1].Icon == CmdIds.Ticked) {
                    string uri = child[2].Value as string;

                    // Column 2 must hold a string that passes the uri test. Duplicates reached
                    // through different branches are kept once.
                    if ((uri != null) && UriBase.IsUri(uri) && !uris.Contains(uri)) {
                        uris.Add(uri);
                    }
                }
                else if ((child[1].Icon == CmdIds.CheckGray)
                    && (child.Childs.Count > 0)) {
                    GetSelUris(child.Childs, uris);
                }
            }
        }

        public void AddUris(IEnumerable<string> uris) {
            using (new WaitCursor()) {
                // Input uris are translated through the application API first, then reduced to
                // model info uris. Each one goes through AddUri, which rejects invalid or
                // duplicate entries.
                foreach (var uri in ModelUri.GetModelInfoUris(_IdeApp.API.TranslateUris(uris, true))) {
                    AddUri(new ModelUri(uri));
                }

                // The header and the redraw run once after the whole batch rather than per uri.
                UpdateCheckHeader();
                rptItems.Populate();
            }
        }

        /// <summary>
        /// Adds one root record without repainting, so callers must run UpdateCheckHeader and
        /// Populate afterwards.
        /// </summary>
        public void AddUri(ModelUri uri) {
            if (!uri.IsValid || Uris.Contains(uri.GetModelUri())) {
                return;
            }

            var child = rptItems.Records.Add();
            // Column 0 holds the icon, column 1 the check state (new rows start ticked), column 2
            // the uri and column 3 the trimmed Name parameter.
            child.AddItem(string.Empty).Icon = 0;
            child.AddItem(string.Empty).Icon = CmdIds.Ticked;
            child.AddItem(uri.GetModelUri());
            child.AddItem(Strings.Trim(uri.GetParameter("Name")));
            // The record tag keeps the model uri that Remove takes out of Uris and that Expand
            // looks records up by.
            child.Tag = uri.GetModelUri();
            Uris.Add(uri.GetModelUri());
        }

        public void Search() {
            if (!_Initialized || !_IdeApp.Connected) {
                return;
            }

            // Nothing is added unless the search dialog closes with OK.
            if (_IdeApp.Tools.ShowSearchModels() != DialogResult.OK) {
                return;
            }

            if (_IdeApp.Tools.SelModels != null) {
                WaitCursor.Show();

                // Models already listed are skipped by uri, so repeating a search adds only new
                // ones.
                foreach (var info in _IdeApp.Tools.SelModels.Where(info => !Uris.Contains(info.Uri))) {
                    var child = rptItems.Records.Add();
                    child.AddItem(string.Empty).Icon = 0;
                    child.AddItem(string.Empty).Icon = CmdIds.Ticked;
                    child.AddItem(info.Uri);
                    child.AddItem(info.Name);
                    child.Tag = info.Uri;
                    Uris.Add(info.Uri);
                }
            }
            // Runs even when the dialog returned no selected models, which only refreshes the
            // header and the view.
            UpdateCheckHeader();
            rptItems.Populate();
        }

        public void Remove() {
            // Only selected root rows are removed. The lazy selection is copied to an array first
            // because removing rows changes the selection being enumerated.
            foreach (var row in GetSelRootRows().ToArray()) {
                // Taking the uri out of Uris lets the same uri be added again later.
                Uris.Remove((string)row.Record.Tag);
                rptItems.RemoveRowEx(row);
            }

            UpdateCheckHeader();
            rptItems.Populate();
        }

        public void Paste() {
            AddUris(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
        }

        public void ApplySelectionRules() {
            // The dialog starts from the rules chosen last time. Cancelling leaves both the rules
            // and the checks unchanged.
            if (!_Initialized || (_IdeApp.Dialogs
                .ShowSelectionRules(_SelRules, SelectionRuleOption.None) != DialogResult.OK)) {
                return;
            }

            // Lets pending window messages run, such as repainting after the dialog closes, before
            // the long update starts.
            Application.DoEvents();

            using (new WaitCursor()) {
                _SelRules = _IdeApp.Dialogs.SelSelectionRules;

                // Every visible record at any depth that passes the rules is ticked together with
                // its visible descendants, and its ancestors are then recomputed.
                foreach (var record in GetSelRecords(_SelRules)) {
                    SetCheckIcon(record, CmdIds.Ticked);
                    UpdateCheckParent(record);
                }

                UpdateCheckHeader();
                rptItems.Populate();
            }
        }

        public void Expand() {
            var rows = GetSelRootRows().ToArray();
            var modelUris = new SortedList<string, ReportRow>();
            bool expandAll = false;

            foreach (var r in rows) {
                var record = r.Record;
                // The Tag of the check item marks a record as already expanded, so each root asks
                // the API for its versions only once.
                if ((record[1].Tag == null) || !Convert.ToBoolean(record[1].Tag)) {
                    var uri = (string)record.Tag;
                    // Only model uris are queried. Other selected roots are still opened below if
                    // they already have children.
                    if (UriBase.IsModelUri(uri)) {
                        modelUris.Add(uri, r);
                    }
                }
            }

            if (_Initialized && _IdeApp.Connected && (modelUris.Count > 0)) {
                using (new WaitCursor()) {
                    // CompleteUris asks the API for the full uris. Each result is mapped back to
                    // its row through its model uri.
                    foreach (var uri in _IdeApp.API.ValidateUris(new StringCollection(modelUris.Keys.ToArray()),
                        ValidationCriteriaOption.CompleteUris)) {
                        var modelUri = new ModelUri(uri);
                        var row = modelUris[modelUri.GetModelUri()];
                        if (row != null) {
                            var record = row.Record;
                            // A result missing any of profile, curve, matrix or option gives no
                            // child. It only fills an empty Details cell with the Name parameter.
                            if (!modelUri.HasProfile || !modelUri.HasCurve || !modelUri.HasMatrix || !modelUri.HasOption) {
                                if (string.IsNullOrEmpty(Strings.Trim(Convert.ToString(record[3].Value)))) {
                                    record[3].Value = Strings.Trim(modelUri.GetParameter("Name"));
                                }
                            }
                            else {
                                var child = record.Childs.Add();

                                // A child takes its parent's current check icon, so a ticked root
                                // gets ticked versions. Column 3 holds the version instead of a
                                // name.
                                child.AddItem(string.Empty).Icon = CmdIds.Checked;
                                child.AddItem(string.Empty).Icon = record[1].Icon;
                                child.AddItem(modelUri.GetUri(false));
                                child.AddItem(modelUri.Version);
                                child.Tag = modelUri.GetUri(false);
                                expandAll = true;
                            }

                            // Set whether or not a child was added, so a model without versions is
                            // not queried again.
                            record[1].Tag = true;
                        }
                    }
                }
            }

            // When no new children were added, only the selected root rows are opened. Otherwise
            // all selected root rows are expanded after the list has
            // changed.
            if (!expandAll) {
                foreach (var row in rows) {
                    if ((row.Childs.Count > 0) && !row.Expanded) {
                        row.Expanded = true;
                    }
                }
            }
            else {
                foreach (var row in rows) {
                    row.Expanded = true;
                }
            }

            rptItems.Populate();
        }

        public void Collapse() {
            // GetSelRows returns only selected rows that are currently expanded, at any tree
            // level.
            foreach (var row in GetSelRows()) {
                row.Expanded = false;
            }

            rptItems.Populate();
        }

        public void CheckAll() {
            // Ticks every visible record at every depth. The header is set directly because the
            // outcome is known.
            SetCheckIcon(rptItems.Records, CmdIds.Ticked);
            SetCheckHeaderIcon(CmdIds.Ticked);
            rptItems.Populate();
        }

        public void CheckSelected() {
            foreach (var record in GetSelRecords()) {
                SetCheckIcon(record, CmdIds.Ticked);
                UpdateCheckParent(record);
            }

            UpdateCheckHeader();
            rptItems.Populate();
        }

        public void UncheckAll() {
            // Mirrors CheckAll with the unchecked icon. Hidden records keep their state in both.
            SetCheckIcon(rptItems.Records, CmdIds.TickGray);
            SetCheckHeaderIcon(CmdIds.TickGray);
            rptItems.Populate();
        }

        public void UncheckSelected() {
            foreach (var record in GetSelRecords()) {
                SetCheckIcon(record, CmdIds.TickGray);
                UpdateCheckParent(record);
            }

            UpdateCheckHeader();
            rptItems.Populate();
        }

        /// <summary>
        /// Shared click handler for all toolbar buttons; it picks the action by comparing the
        /// sender with each button. The key handler calls it with a button as sender to run the
        /// same action.
        /// </summary>
        private void tbSearch_Click(object sender, System.EventArgs e) {
            if (sender.Equals(tbSearch)) {
                Search();
                return;
            }

            if (sender.Equals(tbExpand)) {
                Expand();
                return;
            }

            if (sender.Equals(tbCollapse)) {
                Collapse();
                return;
            }

            if (sender.Equals(tbSelRules)) {
                ApplySelectionRules();
                return;
            }

            if (sender.Equals(tbCheck)) {
                CheckSelected();
                return;
            }

            if (sender.Equals(tbUncheck)) {
                UncheckSelected();
                return;
            }

            if (sender.Equals(tbPaste)) {
                Paste();
                return;
            }

            if (sender.Equals(tbRemove)) {
                Remove();
            }
        }

        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e) {
            rptItems.SelectRow(e.GetKeyData());
        }

        private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e) {
            var hitTest = rptItems.HitTest(e.x, e.y);

            // Only a left press on the check column (item index 1) is handled.
            if ((e.GetMouseButtons() != MouseButtons.Left)
                || (hitTest.Column == null) || (hitTest.Column.ItemIndex != 1)) {
                return;
            }

            switch (hitTest.GetLocation()) {
                case XTPReportHitTestInfoCode.xtpHitTestHeader:
                    // A header that is not fully ticked, including the partial icon, checks
                    // everything; a fully ticked header unchecks everything.
                    if (hitTest.Column.Icon != CmdIds.Ticked) {
                        CheckAll();
                    }
                    else {
                        UncheckAll();
                    }
                    break;
                case XTPReportHitTestInfoCode.xtpHitTestReportArea:
                    if (hitTest.Row != null) {
                        // A click anywhere in a row's check cell flips that row's record.
                        ToggleCheck(hitTest.Row.Record);
                    }
                    break;
            }
        }

        private void rptItems_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e) {
            var hitTest = rptItems.HitTest(e.x, e.y);

            if ((e.GetMouseButtons() != MouseButtons.Right)
                || (hitTest.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestHeader)) {
                return;
            }

            // A right button release on any header opens the column menu. Choosing the
            // selection-rules entry runs the same path as the toolbar button.
            if (_IdeApp.Dialogs.ShowSelectColumns(rptItems,
                ColumnMenuOption.SelectionRules) == ColumnMenuOption.SelectionRules) {
                ApplySelectionRules();
            }
        }

        private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e) {
            bool handled = true;

            // With Shift held, V pastes, plus expands and minus collapses. Each runs only when its
            // Allow property is set and its button is enabled.
            if (e.IsShiftPressed()) {
                switch ((Keys)Convert.ToInt32(e.keyCode)) {
                    case Keys.V:
                        if (AllowPaste && tbPaste.Enabled) {
                            tbSearch_Click(tbPaste, System.EventArgs.Empty);
                        }
                        break;
                    case Keys.Oemplus:
                        if (AllowExpand && tbExpand.Enabled) {
                            tbSearch_Click(tbExpand, System.EventArgs.Empty);
                        }
                        break;
                    case Keys.OemMinus:
                        if (AllowExpand && tbCollapse.Enabled) {
                            tbSearch_Click(tbCollapse, System.EventArgs.Empty);
                        }
                        break;
                    default:
                        handled = false;
                        break;
                }
            }
            else if (Convert.ToInt32(e.keyCode) == (int)Keys.F3) {
                if (AllowSearch && tbSearch.Enabled) {
                    tbSearch_Click(tbSearch, System.EventArgs.Empty);
                }
            }
            else {
                handled = false;
            }

            // Space toggles the focused row only when no shortcut above took the key. Shift+Space
            // falls to the default case, so it toggles as well.
            if ((!handled) && (e.GetKeyCode() == Keys.Space) && (rptItems.FocusedRow != null)) {
                ToggleCheck(rptItems.FocusedRow.Record);
            }
        }

        private void ToggleCheck(ReportRecord record) {
            // A ticked record becomes unchecked, and an unchecked or partly checked one becomes
            // ticked. For example CheckGray becomes Ticked.
            SetCheckIcon(record, (record[1].Icon != CmdIds.Ticked)
                ? CmdIds.Ticked : CmdIds.TickGray);
            UpdateCheckParent(record);
            UpdateCheckHeader();
            rptItems.Populate();
        }

        private void UpdateCheckParent(ReportRecord child) {
            // Walks from the direct parent up to the root. Going bottom-up matters because each
            // level's state is read from children already updated on the step before.
            for (var record = child.ParentRecord; record != null; record = record.ParentRecord) {
                var item = record[1];
                // For example a parent whose visible children are Ticked and TickGray gets
                // CheckGray; two Ticked children give Ticked.
                switch (GetCheckState(record)) {
                    case TriState.True:
                        item.Icon = CmdIds.Ticked;
                        break;

                    case TriState.False:
                        item.Icon = CmdIds.TickGray;
                        break;

                    default:
                        item.Icon = CmdIds.CheckGray;
                        break;
                }
            }
        }

        private void SetCheckIcon(string uri, int icon) {
            SetCheckIcon(new string[] { uri }, icon);
        }

        private void SetCheckIcon(string uri, int icon, bool children) {
            SetCheckIcon(new string[] { uri }, icon, children);
        }

        private void SetCheckIcon(IEnumerable<string> uris, int icon) {
            SetCheckIcon(rptItems.Records, uris, icon, true);
        }

        private void SetCheckIcon(IEnumerable<string> uris, int icon, bool children) {
            SetCheckIcon(rptItems.Records, uris, icon, children);
        }

        /// <summary>
        /// Matches records by the uri text in column 2. A match is set with its visible descendants
        /// and its ancestors are recomputed.
        /// </summary>
        private void SetCheckIcon(ReportRecords records, IEnumerable<string> uris, int icon, bool children) {
            var uriArray = uris.ToArray();

            foreach (ReportRecord record in records) {
                if (uriArray.Contains(Convert.ToString(record[2].Value))) {
                    SetCheckIcon(record, icon);
                    UpdateCheckParent(record);
                }

                // When children is true the search continues into every child list, including
                // those of hidden records, unlike the visibility-filtered overloads.
                if (children && (record.Childs.Count > 0)) {
                    SetCheckIcon(record.Childs, uriArray, icon, true);
                }
            }
        }

        /// <summary>
        /// The record itself is set even when hidden; only its visible descendants follow.
        /// </summary>
        private void SetCheckIcon(ReportRecord record, int icon) {
            record[1].Icon = icon;

            if (record.Childs.Count > 0) {
                SetCheckIcon(record.Childs, icon);
            }
        }

        private void SetCheckIcon(ReportRecords records, int icon) {
            // Hidden records are skipped with their whole subtree, so their checks stay as they
            // were.
            foreach (var record in records.Cast<ReportRecord>().Where(p => p.Visible)) {
                record[1].Icon = icon;

                if (record.Childs.Count > 0) {
                    SetCheckIcon(record.Childs, icon);
                }
            }
        }

        private void SetCheckHeaderIcon(int icon) {
            rptItems.Columns.get_Column(1).Icon = icon;
        }

        private void UpdateCheckHeader() {
            // An empty list gives TickGray. Mixed roots give the partial CheckGray.
            switch (GetCheckState(rptItems.Records)) {
                case TriState.True:
                    SetCheckHeaderIcon(CmdIds.Ticked);
                    break;

                case TriState.False:
                    SetCheckHeaderIcon(CmdIds.TickGray);
                    break;

                default:
                    SetCheckHeaderIcon(CmdIds.CheckGray);
                    break;
            }
        }

        private TriState GetCheckState(ReportRecord record) {
            return GetCheckState(record.Childs);
        }

        private TriState GetCheckState(ReportRecords records) {
            bool checkLeft = false, checkRight = false, checkShadow = false;

            // A record without children counts as unchecked, which turns an ancestor whose only
            // child is a leaf to TickGray.
            if (records.Count == 0) {
                return TriState.False;
            }

            foreach (var child in records.Cast<ReportRecord>().Where(p => p.Visible)) {
                switch (child[1].Icon) {
                    case CmdIds.Ticked:
                        checkLeft = true;
                        break;
                    case CmdIds.TickGray:
                        checkRight = true;
                        break;
                    case CmdIds.CheckGray:
                        checkShadow = true;
                        break;
                }
            }

            // Only visible children are counted. With children present but none visible, no flag
            // is set and the result is Default.
            if (checkLeft && !checkRight && !checkShadow) {
                return TriState.True;
            }

            if (checkRight && !checkLeft && !checkShadow) {
                return TriState.False;
            }

            return TriState.Default;
        }

        private IEnumerable<ReportRecord> GetSelRecords(SelectionRules rules) {
            var selRecords = new List<ReportRecord>();
            GetSelRecords(rules, rptItems.Records, selRecords);

            return selRecords;
        }

        /// <summary>
        /// Depth-first and parent before children. Children are searched even when their parent
        /// does not pass the rules.
        /// </summary>
        private void GetSelRecords(SelectionRules rules, ReportRecords records, List<ReportRecord> selRecords) {
            foreach (var child in records.Cast<ReportRecord>().Where(p => p.Visible)) {
                if (rules.Test(child)) {
                    selRecords.Add(child);
                }

                if (child.Childs.Count > 0) {
                    GetSelRecords(rules, child.Childs, selRecords);
                }
            }
        }

        private IEnumerable<ReportRecord> GetSelRecords() {
            // Records of selected rows are copied into a list, so later changes to the selection
            // do not alter the result.
            return rptItems.SelectedRows.Cast<ReportRow>()
                .Where(p => p.Record.Visible).Select(rw => rw.Record).ToList();
        }

        private IEnumerable<ReportRow> GetSelRows() {
            return rptItems.SelectedRows.Cast<ReportRow>().Where(rw => rw.Expanded).ToList();
        }

        private IEnumerable<ReportRow> GetSelRootRows() {
            // Lazy filter on tree level 0, so callers that change rows copy it first.
            return rptItems.SelectedRows.Cast<ReportRow>().Where(rw => rw.RowTreeLevel == 0);
        }

        public void ClearAll() {
            // Clearing Uris too is what lets the same uris be added again after clearing.
            rptItems.Records.DeleteAll();
            rptItems.Populate();
            Uris.Clear();
        }

        [Browsable(false)]
        public bool HasUris {
            get { return Uris.Count > 0; }
        }

        /// <summary>
        /// Gets the uris of this instance. 
        /// </summary>
        [Browsable(false)]
        public StringCollection Uris {
            get { return _Uris; }
        }

        private bool Initialized {
            get { return _Initialized; }
        }

        /// <summary>
        /// Initializes this instance with the specified application.
        /// </summary>
        public void Initialize(IdeAppExt ideApp) {
            // Only the first call with a non-null application takes effect; later calls are
            // ignored.
            if (_Initialized || (ideApp == null)) {
                return;
            }

            _IdeApp = ideApp;
            _Initialized = true;
            // The theme is applied to the report only here, once the control is tied to an
            // application.
            SettingsManager.ApplyTheme(rptItems);
        }

        #endregion Public Events 
    }
}
