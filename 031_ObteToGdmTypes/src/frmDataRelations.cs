/*
 * Lets the user edit which items are related to one source item, where the source is a data
 * content file, a data output file or a data subscription, and turns the edits into relation URIs.
 * The Shown handler picks the mode, loads the opposite item kind into the report grid and seeds a
 * per-key set of checked codes in _SelStates, with an untouched copy in _OrgStates. Check clicks,
 * keyboard toggles, selection rules and copy-from all change the grid's check column through
 * SetCheckIcon, which keeps _SelStates[_SelCode] in step with the icons. On OK, the difference
 * between the two dictionaries becomes map=true or map=false URIs, which go first to an optional
 * callback and then to the manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeReportControl;

namespace ObteTo.Gdm.Types
{
    
    /// <summary> 
    /// The Data \ Subscription relations form.
    /// </summary>
    internal partial class frmDataRelations : Form
    {
        /// <summary>
        /// Shared manager that supplies the item lists, the API, the selection dialogs and, on
        /// success, receives the chosen URIs through SelUris.
        /// </summary>
        private readonly TypesManager         _MngRef;
        /// <summary>
        /// May be null; btnOK_Click only raises it when it is set.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Incoming relation URIs; SyncSelRelations removes each one it applies, and btnOK_Click
        /// passes along whatever is left.
        /// </summary>
        private readonly StringCollection _SelRelations;
        private          object               _Source;
        /// <summary>
        /// Set in the Shown handler from the runtime type of _Source; it picks the URI format in
        /// btnOK_Click and the lookup in ShowCopyFrom.
        /// </summary>
        private          KeyRefType           _Type;
        /// <summary>
        /// Rules and options from the last accepted selection-rules dialog, passed back to it on
        /// the next open.
        /// </summary>
        private          SelectionRules    _SelRules;
        private          SelectionRuleOption _SelOptions;
        private readonly bool                 _ReadOnly;
        /// <summary>
        /// Grid filter: Checked shows checked rows, Unchecked shows unchecked rows, Indeterminate
        /// shows all, matching the designer's default of Show All.
        /// </summary>
        private          CheckState           _View      = CheckState.Indeterminate;
        /// <summary>
        /// Key of the set currently shown in the grid: the chosen output file's code in
        /// content-file mode, else the source's own code. Every state-updating SetCheckIcon call
        /// writes into _SelStates under this key, so the key must be added first.
        /// </summary>
        private          string               _SelCode;

        /// <summary>
        /// Current checked codes per key, case-insensitive. A key is added at the same time as its
        /// _OrgStates entry, so lookups across the two dictionaries in btnOK_Click always find a
        /// match.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _SelStates =
            new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Snapshot of each key's codes taken before any incoming URI or user edit is applied;
        /// btnOK_Click compares it with _SelStates.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _OrgStates =
            new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Class constructor.
        /// </summary>
        public frmDataRelations(TypesManager manager, object source, IEnumerable<string> selRelations, bool readOnly)
        {
            InitializeComponent();
            
            _MngRef      = manager;
            // The callback is taken once here and used again on every OK click.
            _Callback    = manager.AcquireCallback();
            _Source      = source;
            // A null sequence becomes an empty collection, so later code never has to test for
            // null.
            _SelRelations = selRelations != null
                                ? new StringCollection(selRelations)
                                : new StringCollection();
            _ReadOnly    = readOnly;
        }

        // Strips
        internal ImageList.ImageCollection CloseStrip
        {
            // Built on first use and kept in _CloseStrip; the clear-filter handlers use index 0 as
            // normal, 1 on hover and 2 while pressed.
            get
            {
                _CloseStrip ??= GlobalResources.NewImageStrip(GlobalResources.LoadGlbResImage("CLOSE_STRIP", ImageSize._16));
                return _CloseStrip.Images;
            }
        }
        private ImageList        _CloseStrip;

        private void btnOK_Click(object sender, EventArgs e)
        {
            string fmt = string.Empty;

            // The key is always the item from the _SelStates dictionary and the code is the
            // related item, so the scheme follows which side the key stands for. Any other _Type
            // leaves fmt empty.
            switch (_Type)
            {
                case KeyRefType.DataOutputFile:
                case KeyRefType.DataOutputFileRoot:
                    fmt = "dataoutputfile://{0}?datasubscription={1}&map={2}";
                    break;

                case KeyRefType.DataSubscription:
                    fmt = "datasubscription://{0}?dataoutputfile={1}&map={2}";
                    break;
            }

            // Starts from the incoming URIs that no key consumed, so those pass through unchanged.
            var uset = new HashSet<string>(_SelRelations, StringComparer.OrdinalIgnoreCase);

            // Adds codes checked now but not at first as map=true. Example: original {A,B} and
            // current {B,C} under key X give C with map=true and, in the next loop, A with
            // map=false; B gives nothing.
            foreach (KeyValuePair<string, HashSet<string>> kv in _SelStates)
            {
                uset.AddRange(from code in kv.Value where !_OrgStates[kv.Key].Contains(code) select 
                              string.Format(fmt, kv.Key, code, "true"));
            }

            // Codes present at first but unchecked now become map=false URIs.
            foreach (KeyValuePair<string, HashSet<string>> kv in _OrgStates)
            {
                uset.AddRange(from code in kv.Value where !_SelStates[kv.Key].Contains(code) select 
                              string.Format(fmt, kv.Key, code, "false"));
            }

            StringCollection uris = new StringCollection(uset.ToArray(), true);

            if (_Callback != null)
            {
                // The callback may set Cancel to keep the dialog open, or Handled to close it with
                // no result and skip the manager's own mapping.
                var args = new DialogActionEventArgs(DialogAction.ButtonClick, uris);
                _Callback(this, args);
                if (args.Cancel)
                    return;
                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // If the manager fails to map the relations the dialog stays open and SelUris is not
            // changed.
            if (!_MngRef.MapDataContentRelations(uris))
                return;
            
            _MngRef.SelUris = uris;
            DialogResult    = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Asks the user to pick another item of the source's kind, gathers that item's related
        /// codes and checks any matching rows; the existing checks remain. If the pick dialog is
        /// not confirmed, uset stays empty and CheckIds changes nothing.
        /// </summary>
        private void ShowCopyFrom()
        {
            var uset = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            switch (_Type)
            {
                case KeyRefType.DataOutputFile:
                    if (_MngRef.ShowSelectType(QuickType.DataContentFiles) != DialogResult.OK)
                        break;
                    // Lets the closed pick dialog repaint away before the wait cursor and the API
                    // call.
                    Application.DoEvents();
                    using (new WaitCursor())
                        uset.AddRange(
                            _MngRef.API
                                   .GetDataOutputFiles(((DataContentFileInfo)_MngRef.SelDataContentFile).Uri)
                                   .SelectMany(df => df.Subscriptions.QuickList(
                            p => p.Code)));
                    break;

                case KeyRefType.DataOutputFileRoot:
                    if (_MngRef.ShowSelectType(MetaType.DataOutputFiles) != DialogResult.OK)
                        break;
                    Application.DoEvents();
                    using (new WaitCursor())
                    {
                        DataOutputFile df1 = _MngRef.API.GetDataOutputFile(_MngRef.SelDataOutputFile.Id);
                        // A null result from the API leaves the set empty.
                        if (df1 != null)
                            uset.AddRange(df1.Subscriptions.QuickList(p => p.Code));
                    }
                    break;

                case KeyRefType.DataSubscription:
                    if (_MngRef.ShowSelectType(MetaType.DataSubscriptions) != DialogResult.OK)
                        break;
                    Application.DoEvents();
                    using (new WaitCursor())
                        uset.AddRange(
                            _MngRef.API
                                   .GetDataOutputFiles(_MngRef.SelDataSubscription.Uri)
                                   .Select(df => df.Code));
                    break;
            }

            CheckIds(uset);
        }

        /// <summary>
        /// Applies incoming URIs whose first fragment equals _SelCode to the current key's set:
        /// map=true adds the code read from param, otherwise it is removed. Needs
        /// _SelStates[_SelCode] to exist and runs after the _OrgStates snapshot, so the applied
        /// URIs show up as differences on OK.
        /// </summary>
        private void SyncSelRelations(string param)
        {
            for (int i = 0; i < _SelRelations.Count; i++)
            {
                string uri = _SelRelations[i];

                if (string.Compare(_SelCode, UriBase.GetFragment(uri, 0), StringComparison.OrdinalIgnoreCase) != 0)
                    continue;

                string code = UriBase.GetParameter(uri, param);

                if (UriBase.GetParameterAsBoolean(uri, "map"))
                    _SelStates[_SelCode].Add(code);
                else
                    _SelStates[_SelCode].Remove(code);

                // Consumed URIs are dropped so btnOK_Click does not pass them along as well.
                // Stepping i back keeps the scan in place: with [u0, u1] and u0 matching, removing
                // at 0 and decrementing to -1 makes the next pass read u1 at index 0.
                _SelRelations.RemoveAt(i);
                i--;
            }
        }

        /// <summary>
        /// Fills the grid with one record per data output file: column 0 holds a type icon, column
        /// 1 the check icon, then code and name. The record Tag holds the item, later read as
        /// IMetaType for its Code.
        /// </summary>
        private void LoadDataFiles()
        {
            rptItems.Records.DeleteAll();
            // Repaints the emptied grid before the new records are added.
            rptItems.Populate();

            foreach (DataOutputFileInfo df in _MngRef.DataOutputFiles)
            {
                ReportRecord rc = rptItems.Records.Add();

                rc.AddItem(string.Empty).Icon = 1165;
                // New rows start unchecked, gray when read-only; CheckIds sets checks later.
                rc.AddItem(string.Empty).Icon = _ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked;
                rc.AddItem(Strings.Trim(df.Code));
                rc.AddItem(Strings.Trim(df.Name));
                rc.Tag = df;
            }

            SetCheckHeaderIcon(_ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked);
            // An empty list leaves the grid disabled.
            rptItems.Enabled = rptItems.Records.Count > 0;
            rptItems.Populate();
        }

        /// <summary>
        /// Same layout as LoadDataFiles, but with one record per data subscription.
        /// </summary>
        private void LoadDataSubscriptions()
        {
            rptItems.Records.DeleteAll();
            rptItems.Populate();

            foreach (DataSubscription ds in _MngRef.DataSubscriptions)
            {
                ReportRecord rc = rptItems.Records.Add();

                rc.AddItem(string.Empty).Icon = 1163;
                rc.AddItem(string.Empty).Icon = _ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked;
                rc.AddItem(Strings.Trim(ds.Code));
                rc.AddItem(Strings.Trim(ds.Name));
                rc.Tag = ds;
            }

            SetCheckHeaderIcon(_ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked);
            rptItems.Enabled = rptItems.Records.Count > 0;
            rptItems.Populate();
        }

        /// <summary>
        /// Content-file mode only: switches the grid to the chosen output file's set of
        /// subscription codes. The set is built the first time an output file is picked, by loading
        /// it from the API, taking the snapshot and applying incoming URIs. Later picks reuse the
        /// edited set, so changes survive switching between output files.
        /// </summary>
        private void cmbOutputFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOutputFile.SelectedItem == null)
                return;

            using (new WaitCursor())
            {
                // Reads the output file id stored with the selected combo item when the Shown
                // handler filled the combo.
                int          id   = cmbOutputFile.GetSelData<int>(0);
                DataOutputFileInfo info = _MngRef.DataOutputFiles.Find(id);
                if (info != null)
                {
                    // Must change before ResetChecks and CheckIds, because SetCheckIcon writes
                    // into the set under this key.
                    _SelCode = info.Code;

                    if (!_SelStates.ContainsKey(info.Code))
                    {
                        DataOutputFile df = _MngRef.API.GetDataOutputFile(info.Id);
                        _SelStates.Add(_SelCode, df != null 
                                                    ? new HashSet<string>(df.Subscriptions.QuickList(p => p.Code, true),
                                                                          StringComparer.OrdinalIgnoreCase)
                                                    : new HashSet<string>());
                        _OrgStates.Add(_SelCode, new HashSet<string>(_SelStates[info.Code], StringComparer.OrdinalIgnoreCase));
                        SyncSelRelations("datasubscription");
                    }
                    // Clears icons without touching any set, then checks the codes saved for the
                    // new key.
                    ResetChecks();
                    CheckIds(_SelStates[_SelCode]);
                    return;
                }

                // When the id is not found, an empty set is kept for the current key so that later
                // check changes have somewhere to go.
                if (!_SelStates.ContainsKey(_SelCode))
                {
                    _SelStates.Add(_SelCode, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                    _OrgStates.Add(_SelCode, new HashSet<string>(_SelStates[_SelCode], StringComparer.OrdinalIgnoreCase));
                    ResetChecks();
                }
            }
        }

        /// <summary>
        /// One handler serves every toolbar button and view menu item; it acts on whichever item is
        /// the sender.
        /// </summary>
        private void tbSelRules_Click(object sender, EventArgs e)
        {
            if (sender.Equals(tbSelRules))
            {
                ApplySelectionRules();
                return;
            }
            if (sender.Equals(tbCheckAll))
            {
                CheckAll();
                return;
            }
            if (sender.Equals(tbUncheckAll))
            {
                UncheckAll();
                return;
            }
            if (sender.Equals(tbCopyFrom))
            {
                ShowCopyFrom();
                return;
            }
            // Clicking the split button's main part cycles the view all, checked, unchecked, all.
            // PerformClick runs this handler again with the menu item as sender, which then
            // updates the state.
            if (sender.Equals(tbView))
            {
                switch (_View)
                {
                    case CheckState.Checked:
                        tbViewUnchecked.PerformClick();
                        return;
                    case CheckState.Unchecked:
                        tbViewAll.PerformClick();
                        return;
                    case CheckState.Indeterminate:
                        tbViewChecked.PerformClick();
                        break;
                }
                return;
            }

            // Toggle view
            if (!sender.Equals(tbViewChecked) && 
                !sender.Equals(tbViewUnchecked) &&
                !sender.Equals(tbViewAll))
                return;

            // The three view items act as a radio group: all are cleared, then only the chosen one
            // is checked.
            tbViewChecked.Checked   = false;
            tbViewUnchecked.Checked = false;
            tbViewAll.Checked       = false;

            if (sender.Equals(tbViewChecked))
            {
                _View = CheckState.Checked;
                tbViewChecked.Checked = true;
            }
            else if (sender.Equals(tbViewUnchecked))
            {
                _View = CheckState.Unchecked;
                tbViewUnchecked.Checked = true;
            }
            else if (sender.Equals(tbViewAll))
            {
                _View = CheckState.Indeterminate;
                tbViewAll.Checked = true;
            }

            // The split button shows the chosen mode's image.
            tbView.Image = ((ToolStripItem)sender).Image;
            ToggleView();
        }

        /// <summary>
        /// Only left clicks on column 1 matter. On the header, a Checked header icon unchecks all
        /// rows and any other icon checks all; on a row, that row toggles. Nothing changes in
        /// read-only mode or when the grid is empty.
        /// </summary>
        private void rptItems_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            if (rptItems.Records.Count == 0)
                return;
            if (_ReadOnly || e.GetMouseButtons() != MouseButtons.Left)
                return;

            ReportHitTestInfo hit = rptItems.HitTest(e.x, e.y);
            if (hit.Column == null || hit.Column.ItemIndex != 1)
                return;

            if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                if (hit.Column.Icon == CmdIds.Checked)
                    UncheckAll();
                else
                    CheckAll();
                return;
            }
            if (hit.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea && hit.Row != null)
                ToggleCheck(hit.Row);
        }

        /// <summary>
        /// Space toggles the focused row, the same as a click in the check column.
        /// </summary>
        private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            if (_ReadOnly || e.GetKeyCode() != Keys.Space || rptItems.FocusedRow == null)
                return;
            ToggleCheck(rptItems.FocusedRow);
        }

        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            var args = new KeyEventArgs(e.GetKeyData());

            // Ctrl+C copies the selected rows' URIs.
            if (args.Control && args.KeyCode == Keys.C)
                rptItems.CopySelUris(TriState.True);
        }

        private void rptItems_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            // Custom drawing is turned on in the Load handler so that rows can highlight the
            // current filter text.
            rptItems.HighlightFilter(e);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            rptItems.FilterText = txtFilter.Text;
            rptItems.Populate();

            // The clear button inside the text box shows only while there is filter text.
            pbClearFilter.Visible = txtFilter.TextLength > 0;
        }

        private void pbClearFilter_Click(object sender, EventArgs e)
        {
            txtFilter.Clear();
        }

        private void pbClearFilter_MouseDown(object sender, MouseEventArgs e)
        {
            pbClearFilter.Image = CloseStrip[2];
        }

        private void pbClearFilter_MouseEnter(object sender, EventArgs e)
        {
            pbClearFilter.Image = CloseStrip[1];
        }

        private void pbClearFilter_MouseLeave(object sender, EventArgs e)
        {
            pbClearFilter.Image = CloseStrip[0];
        }

        /// <summary>
        /// Sets each record's Visible flag from an exact match of its column 1 icon with the
        /// current _View, then repaints.
        /// </summary>
        private void ToggleView()
        {
            switch (_View)
            {
                case CheckState.Checked:
                    rptItems.Records.Cast<ReportRecord>().ForEach(rc => rc.Visible = rc[1].Icon == CmdIds.Checked);
                    break;

                case CheckState.Unchecked:
                    rptItems.Records.Cast<ReportRecord>().ForEach(rc => rc.Visible = rc[1].Icon == CmdIds.Unchecked);
                    break;

                default:
                    rptItems.Records.Cast<ReportRecord>().ForEach(rc => rc.Visible = true);
                    break;
            }

            rptItems.Populate();
        }

        /// <summary>
        /// Opens the selection-rules dialog with the last rules and options; on OK it saves the new
        /// ones and checks every visible row that passes the rules. With UncheckAllBefore set, the
        /// visible rows are cleared first; otherwise existing checks remain.
        /// </summary>
        private void ApplySelectionRules()
        {
            if (_MngRef.ShowSelectionRules(_SelRules, _SelOptions) != DialogResult.OK)
                return;

            _SelOptions = _MngRef.SelSelectionOptions;
            _SelRules   = _MngRef.SelSelectionRules;

            Application.DoEvents();

            using (new WaitCursor())
            {
                if (_SelOptions.HasFlag(SelectionRuleOption.UncheckAllBefore))
                    UncheckAll();

                foreach (var rw in rptItems.Rows.Cast<ReportRow>().Where(rw => rw.Record.Visible && _SelRules.Test(rw.Record)))
                {
                    SetCheckIcon(rw, CmdIds.Checked);
                }

                UpdateCheckHeader();
                rptItems.Populate();
            }

            // Enabled even if no row matched, since UncheckAll may still have changed the state.
            btnOK.Enabled = !_ReadOnly;
        }
        
        /// <summary>
        /// Checks every row whose tagged item's Code is in ids, adds those codes to the current
        /// key's set and selects the first match. If no row matches, the header, selection and OK
        /// button stay as they are.
        /// </summary>
        private void CheckIds(HashSet<string> ids)
        {
            ReportRecord   first     = null;
            var modified  = false;

            foreach (ReportRow row in rptItems.Rows.Cast<ReportRow>()
                                                   .Where(row => ids.Contains(((IMetaType)row.Record.Tag).Code)))
            {
                // Read-only rows get the gray icon, which SetCheckIcon still counts as checked.
                SetCheckIcon(row, _ReadOnly ? CmdIds.CheckGray : CmdIds.Checked);
                first ??= row.Record;
                modified = true;
            }

            if (!modified)
                return;

            UpdateCheckHeader();
            rptItems.Populate();
            rptItems.SelectRow(first);

            btnOK.Enabled = !_ReadOnly;
        }

        private void ToggleCheck(ReportRow row)
        {
            // Any icon other than Checked, gray ones included, becomes Checked; only Checked
            // becomes Unchecked.
            SetCheckIcon(row, row.Record[1].Icon != CmdIds.Checked ? CmdIds.Checked : CmdIds.Unchecked);
            UpdateCheckHeader();
            rptItems.Populate();

            btnOK.Enabled = !_ReadOnly;
        }

        /// <summary>
        /// Sets the header icon of the check column from the combined state of the visible rows,
        /// gray in read-only mode.
        /// </summary>
        private void UpdateCheckHeader()
        {
            switch (GetCheckState())
            {
                case TriState.True:
                    SetCheckHeaderIcon(_ReadOnly ? CmdIds.CheckGray : CmdIds.Checked);
                    break;
                case TriState.False:
                    SetCheckHeaderIcon(_ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked);
                    break;
                default:
                    SetCheckHeaderIcon(_ReadOnly ? CmdIds.IndeterminateGray : CmdIds.Indeterminate);
                    break;
            }
        }

        /// <summary>
        /// Scans only visible rows: True if each one is checked (normal or gray), False if each one
        /// is unchecked, Default if they are mixed or none set a flag. A grid with no rows counts
        /// as False.
        /// </summary>
        private TriState GetCheckState()
        {
            var  check   = false;
            var  uncheck = false;
            var  other   = false;

            if (rptItems.Rows.Count == 0)
                return TriState.False;

            foreach (ReportRecord record in rptItems.Rows.Cast<ReportRow>()
                                                         .Where(rw => rw.Record.Visible)
                                                         .Select(rw => rw.Record))
            {
                switch (record[1].Icon)
                {
                    case CmdIds.Checked:
                    case CmdIds.CheckGray:
                        check = true;
                        break;

                    case CmdIds.Unchecked:
                    case CmdIds.UncheckGray:
                        uncheck = true;
                        break;

                    case CmdIds.Indeterminate:
                    case CmdIds.IndeterminateGray:
                        other = true;
                        break;
                }
            }

            if (check && !uncheck && !other)
                return TriState.True;
            if (uncheck && !check && !other)
                return TriState.False;

            return TriState.Default;
        }

        /// <summary>
        /// Checks rows whether or not they are visible and sets the header directly rather than
        /// working it out.
        /// </summary>
        private void CheckAll()
        {
            rptItems.Rows.Cast<ReportRow>().ForEach(rw => SetCheckIcon(rw, CmdIds.Checked));
            SetCheckHeaderIcon(CmdIds.Checked);
            rptItems.Populate();

            btnOK.Enabled = !_ReadOnly;
        }

        /// <summary>
        /// Only visible rows are unchecked, so rows hidden by the view keep their checks and their
        /// codes in the set.
        /// </summary>
        private void UncheckAll()
        {
            rptItems.Rows.Cast<ReportRow>()
                .Where(rw => rw.Record.Visible)
                .ForEach(rw => SetCheckIcon(rw, CmdIds.Unchecked));

            SetCheckHeaderIcon(CmdIds.Unchecked);
            rptItems.Populate();

            btnOK.Enabled = !_ReadOnly;
        }

        /// <summary>
        /// Passes updateState false, so the icons are cleared without removing codes from
        /// _SelStates; the set under the current key must survive being repainted.
        /// </summary>
        private void ResetChecks()
        {
            rptItems.Rows.Cast<ReportRow>().ForEach(rw => SetCheckIcon(rw, _ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked, false));
            SetCheckHeaderIcon(_ReadOnly ? CmdIds.UncheckGray : CmdIds.Unchecked);
            rptItems.Populate();
        }

        /// <summary>
        /// Sets the row's check icon and, unless told not to, adds the row's code to or removes it
        /// from the current key's set. Gray checked counts as checked; every other icon removes the
        /// code.
        /// </summary>
        private void SetCheckIcon(ReportRow row, int icon, bool updateState = true)
        {
            ReportRecord record = row.Record;

            record[1].Icon = icon;
            if (!updateState)
                return;

            if (icon == CmdIds.Checked || icon == CmdIds.CheckGray)
                _SelStates[_SelCode].Add(((IMetaType)record.Tag).Code);
            else
                _SelStates[_SelCode].Remove(((IMetaType)record.Tag).Code);
        }

        /// <summary>
        /// Column 1 is the check column added in the Load handler; its header icon shows the
        /// combined state.
        /// </summary>
        private void SetCheckHeaderIcon(int icon)
        {
            rptItems.Columns.Find(1).Icon = icon;
        }

        /// <summary>
        /// Chooses the mode from the runtime type of _Source, fills the title's {0} placeholder
        /// with the source name, loads the grid and seeds the state for the first key. It runs
        /// after Load, so the grid columns already exist.
        /// </summary>
        private void frmDataRelations_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();

            using (new WaitCursor())
            {
                if (_Source is DataContentFileInfo)
                {
                    _Type = KeyRefType.DataOutputFile;
                    Text  = string.Format(Text, ((DataContentFileInfo)_Source).Name);
                    
                    cmbOutputFile.Populate(_MngRef.DataOutputFiles.GetOutputFiles(((DataContentFileInfo)_Source).Uri),
                                           info => new ItemData(info.Name, info.Id));

                    if (cmbOutputFile.Items.Count > 0)
                    {
                        // Subscriptions are loaded before the index is set, because setting
                        // SelectedIndex raises SelectedIndexChanged, which builds the state and
                        // checks rows in this grid.
                        LoadDataSubscriptions();
                        cmbOutputFile.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no output files there is nothing to edit, so the commands and the
                        // grid are disabled.
                        tsCmds.Enabled        = false;
                        pnlCmds.Enabled       = false;
                        rptItems.Enabled = false;
                        rptItems.Populate();
                    }

                    // A single output file needs no choice, so the combo is enabled only when
                    // there are two or more.
                    cmbOutputFile.Enabled = cmbOutputFile.Items.Count > 1;
                }
                else if (_Source is DataOutputFileInfo)
                {
                    _Type       = KeyRefType.DataOutputFileRoot;
                    _SelCode    = ((DataOutputFileInfo)_Source).Code;
                    Text        = string.Format(Text, ((DataOutputFileInfo)_Source).Name);
                    
                    LoadDataSubscriptions();
                    
                    // The related subscriptions are read from a full DataOutputFile, so one is
                    // fetched by code when the source is not one already.
                    if (!(_Source is DataOutputFile))
                        _Source = _MngRef.API.GetDataOutputFile(_SelCode);
                    
                    _SelStates.Add(_SelCode,
                                   new HashSet<string>(((DataOutputFile)_Source).Subscriptions.QuickList(p => p.Code, true),
                                                       StringComparer.OrdinalIgnoreCase));
                    _OrgStates.Add(_SelCode, new HashSet<string>(_SelStates[_SelCode], StringComparer.OrdinalIgnoreCase));
                    SyncSelRelations("datasubscription");
                    CheckIds(_SelStates[_SelCode]);
                }
                else if (_Source is DataSubscription)
                {
                    _Type    = KeyRefType.DataSubscription;
                    _SelCode = ((DataSubscription)_Source).Code;
                    Text     = string.Format(Text, ((DataSubscription)_Source).Name);
                    
                    LoadDataFiles();
                    
                    _SelStates.Add(_SelCode,
                                   new HashSet<string>(_MngRef.API
                                                        .GetDataOutputFiles(((DataSubscription)_Source).Uri)
                                                        .Select(df => df.Code),
                                                      StringComparer.OrdinalIgnoreCase));
                    _OrgStates.Add(_SelCode, new HashSet<string>(_SelStates[_SelCode], StringComparer.OrdinalIgnoreCase));
                    // Here the key is the subscription and the values are output file codes, so
                    // incoming URIs are read for their dataoutputfile parameter.
                    SyncSelRelations("dataoutputfile");
                    CheckIds(_SelStates[_SelCode]);
                }
            }

            if (_ReadOnly)
            {
                Text = ResModule.LoadResString(145, Text);
            }

            // Disabled again after the CheckIds calls above, so OK only becomes available once the
            // user changes something.
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Prepares the layout and the grid before Shown fills them: it restores the saved window
        /// state, sets the toolbar images, puts the filter icon and the clear button inside the
        /// filter text box and adds the four grid columns.
        /// </summary>
        private void frmDataRelations_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Takes the designer size as the smallest allowed size before the saved state is
            // restored.
            MinimumSize = Size;
            SettingsManager.RestoreState(this);
            SettingsManager.ApplyTheme(this);
            
            tbCopyFrom.Image    = GlobalResources.LoadGlbResImage(508, ImageSize._16);
            tbSelRules.Image    = GlobalResources.LoadGlbResImage(1144, ImageSize._16);
            tbCheckAll.Image    = GlobalResources.LoadGlbResImage(1767, ImageSize._16);
            tbUncheckAll.Image  = GlobalResources.LoadGlbResImage(1768, ImageSize._16);
            tbView.Image        = GlobalResources.LoadGlbResImage(1854, ImageSize._16);
            tbViewChecked.Image = GlobalResources.LoadGlbResImage(1851, ImageSize._16);
            tbViewUnchecked.Image = GlobalResources.LoadGlbResImage(1852, ImageSize._16);
            tbViewAll.Image     = GlobalResources.LoadGlbResImage(1854, ImageSize._16);

            // Places the clear button at the right end inside the text box; the next steps make it
            // a child of the text box.
            pbClearFilter.Location = new Point(txtFilter.Width - 20, 2);
            pbClearFilter.Image    = CloseStrip[0];
            pbClearFilter.Cursor   = Cursors.Arrow;

            WinGlobals.SetCueBanner(txtFilter.Handle, "Type expression to filter results");
            WinGlobals.SetExtendedFlags(txtFilter.Handle, TextBoxStyle.CaptureTab | TextBoxStyle.RichEdit40, 18, 18);

            txtFilter.Controls.Clear();
            txtFilter.Controls.Add(new PictureBox
                                       {
                                           Name   = "pbFilterIcon", 
                                           Left   = 0, 
                                           Top    = 1, 
                                           Height = 16, 
                                           Width  = 16, 
                                           Image  = GlobalResources.LoadGlbResImage(1780, ImageSize._16), 
                                           Cursor = Cursors.Arrow
                                       });
            txtFilter.Controls.Add(pbClearFilter);

            // Only content-file mode uses the output file combo, so the label and combo are hidden
            // and the client panel moves up into their space.
            if (!(_Source is DataContentFileInfo))
            {
                pnlClient.SuspendLayout();

                lblSource.Visible = false;
                cmbOutputFile.Visible = false;

                pnlClient.SetBounds(0, 6, pnlClient.Width, Height - 78);
                
                pnlClient.ResumeLayout();
            }

            // Disable commands
            if (_ReadOnly)
            {
                tsCmds.Enabled  = false;
                pnlCmds.Enabled = false;
            }

            ResumeLayout();

            rptItems.AllowColumnRemove = false;
            rptItems.AllowColumnReorder = false;
            rptItems.SortRecordChildren = true;
            rptItems.PaintManager.TreeIndent = 10;
            rptItems.Icons = ResourceManager.ReportIcons;
            rptItems.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);

            rptItems.Columns.Add(0, "Icon",  1700, "Icon", ReportColumnOption.None);
            // Column 1 is the check column that the hit test, SetCheckIcon and SetCheckHeaderIcon
            // all use by index.
            rptItems.Columns.Add(1, "Check", CmdIds.Unchecked, "Check/uncheck", ReportColumnOption.None);
            rptItems.Columns.Add(2, "Code",  60, ReportColumnOption.None);
            rptItems.Columns.Add(3, "Name",  60, ReportColumnOption.None);
        }

        private void frmDataRelations_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the window state that the Load handler restores the next time.
            SettingsManager.SaveState(this);
        }

        private void frmDataRelations_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
    }

}
