/*
 * Implements a dialog for editing an ordered list of selection rules. The type and condition
 * combos and two value boxes form an editor, and a report grid shows one row per rule, with the
 * SelectionRule object kept in each record's Tag. The constructor works on a clone of the passed
 * rules and Load fills the combos and the grid. Selecting a row loads its rule into the editor,
 * and Add/Update, Remove, Clear All, the move buttons and drag and drop change the grid and the
 * collection. On OK the collection is rebuilt in grid row order and either passed to the manager's
 * callback or stored on the manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixbetia.WinACL;
using XtremeReportControl;
using AxXtremeReportControl;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Dialog for creating selection rules.
    /// </summary>
    internal partial class frmSelectionRules : Form
    {
        /// <summary>
        /// Manager that supplies the date picker and the callback, and receives the result when no
        /// callback handles OK.
        /// </summary>
        private readonly CommonDialogs _MngRef;
        /// <summary>
        /// Acquired once in the constructor; when null, OK goes straight to storing the result on
        /// _MngRef.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Working collection edited by the dialog; btnOK_Click rebuilds it from the grid before
        /// handing it out.
        /// </summary>
        private readonly SelectionRules _SelRules;
        /// <summary>
        /// Options passed in by the caller; read only in Load to set the three check boxes.
        /// </summary>
        private readonly SelectionRuleOption _Options;

        /// <summary>
        /// Mirror the current cmbType and cmbKind selections, set by their SelectedIndexChanged
        /// handlers. btnAdd_Click, the value-box handlers and the new-rule path read them.
        /// </summary>
        private BaseType _SelType;
        private SelectionRuleKind _SelKind;

        /// <summary>
        /// Executes the OK click.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Gather rule options.
            var options = SelectionRuleOption.None;
            // Only ResetSelection is dialog-wide; match case and whole word are stored on each
            // rule by btnAdd_Click.
            if (chkResetSelection.Checked) options |= SelectionRuleOption.ResetSelection;

            // Take the rule order from the grid, which reflects moves and drops.
            _SelRules.Clear();
            // Rows are read in display order, so moves and drag-and-drop reordering decide the
            // final rule order even where _SelRules was never updated.
            for (var i = 0; i < rptRules.Rows.Count; i++)
                _SelRules.Add((SelectionRule)rptRules.Rows.get_Row(i).Record.Tag);

            // Invoke the callback if any.
            if (_Callback != null)
            {
                // The callback can veto or take over. With Cancel set the dialog stays open. With
                // Handled set it closes with DialogResult.None and skips storing the result on the
                // manager.
                var ee = new DialogActionEventArgs(DialogAction.OK, _SelRules, options);
                _Callback(this, ee);
                if (ee.Cancel) return;
                if (ee.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }

            // Reached with no callback, or when the callback neither cancelled nor handled the
            // action.
            _MngRef.SelSelectionOptions = options;
            _MngRef.SelSelectionRules = _SelRules;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Adds / changes a rule to / in the selection if one of the "Add" button type is clicked and a valid left value is specified.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // l and r stay null unless the text passes the check for the current type, so null
            // means missing or invalid.
            string l = null;
            string r = null;

            // Validate the values.
            switch (_SelType)
            {
                // Numeric and DateTime values must parse as such; for example "12a" leaves l null
                // and the rule is rejected below.
                case BaseType.Numeric:
                    if (Information.IsNumeric(cmbLeftValue.Text)) l = cmbLeftValue.Text;
                    if (Information.IsNumeric(cmbRightValue.Text)) r = cmbRightValue.Text;
                    break;
                case BaseType.DateTime:
                    if (Information.IsDate(cmbLeftValue.Text)) l = cmbLeftValue.Text;
                    if (Information.IsDate(cmbRightValue.Text)) r = cmbRightValue.Text;
                    break;
                // Any other type accepts any non-empty text.
                default:
                    if (cmbLeftValue.Text.Length > 0) l = cmbLeftValue.Text;
                    if (cmbRightValue.Text.Length > 0) r = cmbRightValue.Text;
                    break;
            }

            // Between kinds need both bounds and report the first missing one by moving focus to
            // it. Other kinds need only the left value; r is stored as-is and may hold text from
            // the disabled right box.
            if (_SelKind == SelectionRuleKind.Between || _SelKind == SelectionRuleKind.NotBetween)
            {
                if (l == null || r == null)
                {
                    TaskDialog.Show(ResModule.LoadResString(346), TaskDialogIcon.Information, TaskDialogButton.OK);
                    if (l == null)
                        cmbLeftValue.Select();
                    else if (r == null)
                        cmbRightValue.Select();
                    return;
                }
            }
            else
            {
                if (l == null)
                {
                    TaskDialog.Show(ResModule.LoadResString(347), TaskDialogIcon.Information, TaskDialogButton.OK);
                    cmbLeftValue.Select();
                    return;
                }
            }

            // No selected row means the editor is in Add mode; a selected row means Update mode,
            // matching the button text set in rptRules_SelectionChanged.
            if (rptRules.SelectedRows.Count == 0)
            {
                // New.
                var rule = new SelectionRule();
                // A new rule takes its match flags from the check boxes only.
                var options = SelectionRuleOption.None;
                if (chkMatchCase.Checked) options |= SelectionRuleOption.MatchCase;
                if (chkMatchWord.Checked) options |= SelectionRuleOption.MatchWholeWord;
                rule.Type = _SelType;
                rule.Kind = _SelKind;
                rule.LeftValue = l;
                rule.RightValue = r;
                rule.Options = options;
                // The rule joins both _SelRules and the grid; AddRule populates and scrolls to the
                // new row.
                _SelRules.Add(rule);
                AddRule(rule, true);
            }
            else
            {
                // Update.
                var rule = (SelectionRule)rptRules.SelectedRows.get_Row(0).Record.Tag;
                // An updated rule keeps any other flags it already has and only sets or clears
                // MatchCase and MatchWholeWord.
                var options = rule.Options;
                options = chkMatchCase.Checked ? options | SelectionRuleOption.MatchCase : options & ~SelectionRuleOption.MatchCase;
                options = chkMatchWord.Checked ? options | SelectionRuleOption.MatchWholeWord : options & ~SelectionRuleOption.MatchWholeWord;
                rule.Type = _SelType;
                rule.Kind = _SelKind;
                rule.LeftValue = l;
                rule.RightValue = r;
                rule.Options = options;
                UpdateRule(rule);
            }

            // Resets the editor to Add mode with empty values and no selected row.
            btnNew.PerformClick();
            btnClear.Enabled = true;
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Removes a rule from the selection collection.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Acts only with exactly one selected row and a Yes answer to the confirmation.
            if (rptRules.SelectedRows.Count != 1 || TaskDialog.Show(ResModule.LoadResString(348), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes) return;

            _SelRules.Remove((SelectionRule)rptRules.SelectedRows.get_Row(0).Record.Tag);
            rptRules.ExecSelCmd(ListSelectMethod.Remove);
            // If the grid left a focused row, it is selected and loaded into the editor. Otherwise
            // the grid is treated as empty and Clear All is disabled.
            if (rptRules.FocusedRow != null)
            {
                rptRules.FocusedRow.Selected = true;
                rptRules_SelectionChanged(rptRules, EventArgs.Empty);
                rptRules.Select();
            }
            else
            {
                btnNew.PerformClick();
                btnClear.Enabled = false;
            }
            // OK stays enabled even with no rules left, so an empty list can be confirmed.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Clears / resets the selection rules.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Empties both the collection and the grid after confirmation; OK keeps its current
            // enabled state.
            if (TaskDialog.Show(ResModule.LoadResString(349), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes) return;

            _SelRules.Clear();
            rptRules.Records.DeleteAll();
            rptRules.Populate();
            btnNew.PerformClick();
            btnClear.Enabled = false;
        }

        /// <summary>
        /// Prepares the controls for adding a single (logical) screening rule.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Set focus to Left Value combo box.
            rptRules.SelectedRows.DeleteAll();
            // Called directly so the editor switches to Add mode and the move and remove buttons
            // are disabled once the selection is cleared.
            rptRules_SelectionChanged(rptRules, EventArgs.Empty);
            cmbLeftValue.Text = null;
            cmbRightValue.Text = null;
            cmbLeftValue.Select();
            // Must follow the Text resets: clearing the boxes raises TextChanged, and
            // cmbLeftValue_TextChanged would leave Add enabled.
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// Moves the focused item one position up or down.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Handles both arrow buttons, told apart by sender. It relies on a focused row and on
            // the enabled state from rptRules_SelectionChanged to keep newPos inside the grid.
            var recs = rptRules.CreateRecords();
            var oldPos = rptRules.FocusedRow.Index;
            // Example: the focused row at index 2 goes to index 1 with Up, or to index 3 with
            // Down.
            var newPos = (sender.Equals(btnUp)) ? (oldPos - 1) : (oldPos + 1);
            // The focused record is first held in a temporary records collection so it survives
            // RemoveAt and can be reinserted at newPos.
            recs.InsertAt(0, rptRules.FocusedRow.Record);
            var recs2 = rptRules.Records;
            recs2.RemoveAt(oldPos);
            recs2.InsertAt(newPos, recs.get_Record(0));
            // Focus and selection are moved to the row of the moved record, then the editor and
            // button states are refreshed.
            rptRules.FocusedRow = rptRules.Rows.FindRow(recs.get_Record(0));
            rptRules.FocusedRow.Selected = true;
            rptRules.Populate();
            rptRules_SelectionChanged(rptRules, EventArgs.Empty);
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Loads the selected rule contents into the editing controls.
        /// </summary>
        private void rptRules_SelectionChanged(object sender, EventArgs e)
        {
            // Exactly one selected row switches the editor to Update mode for that rule.
            if (rptRules.SelectedRows.Count == 1)
            {
                var rule = (SelectionRule)rptRules.SelectedRows.get_Row(0).Record.Tag;
                // Type is selected first because cmbType_SelectedIndexChanged refills the
                // condition list and clears both value boxes; kind, values and flags are set after
                // it.
                cmbType.SelectByData(rule.Type);
                cmbKind.SelectByData(rule.Kind);
                cmbLeftValue.Text = rule.LeftValue;
                cmbRightValue.Text = rule.RightValue;
                chkMatchCase.Checked = rule.Options.HasFlag(SelectionRuleOption.MatchCase);
                chkMatchWord.Checked = rule.Options.HasFlag(SelectionRuleOption.MatchWholeWord);
                btnAdd.Text = "&Update";
                // Disabled after the fields are filled, since setting them raises TextChanged and
                // CheckedChanged, which enable the button. Any later user edit enables it again.
                btnAdd.Enabled = false;
                btnRemove.Enabled = true;
                // Up is enabled only below the first row and Down only above the last, which keeps
                // btnUp_Click in range.
                btnDown.Enabled = rptRules.FocusedRow.Index < (rptRules.Rows.Count - 1);
                btnUp.Enabled = rptRules.FocusedRow.Index > 0;
            }
            else
            {
                btnAdd.Text = "&Add";
                // Without a selection, Add is enabled as soon as either value box has text.
                btnAdd.Enabled = (cmbLeftValue.Text.Length > 0) || (cmbRightValue.Text.Length > 0);
                btnRemove.Enabled = false;
                btnDown.Enabled = false;
                btnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Executes the mouse down event of the rules df.
        /// </summary>
        private void rptRules_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
        {
            // Ctrl-clicks are left to the grid's own handling and never toggle anything.
            if (GdmGlobals.IsCtrlPressed) return;

            var ht = rptRules.HitTest(e.x, e.y);

            // Only clicks on an actual cell inside the report area are handled.
            if (ht.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea || ht.Column == null || ht.Row == null)
                return;

            var rec = ht.Row.Record;
            var rule = (SelectionRule)rec.Tag;
            var modified = false;

            switch (ht.Column.Index)
            {
                // Column 3 (Linked) and column 4 (Stop If True) act as click toggles. Each flips
                // the flag on the rule and swaps the cell between its two icons; other columns are
                // ignored.
                case 3:
                    rule.Linked = !rule.Linked;
                    rec[3].Icon = (rule.Linked) ? 1754 : 1755;
                    modified = true;
                    break;
                case 4:
                    rule.StopIfFound = !rule.StopIfFound;
                    rec[4].Icon = (rule.StopIfFound) ? 1702 : 1703;
                    modified = true;
                    break;
            }

            if (!modified) return;

            // Repopulates so the swapped icon is shown, and marks the dialog as changed.
            rptRules.Populate();
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Executes the key down event of the rules df.
        /// </summary>
        private void rptRules_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptRules.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// Clicks the Add button once Enter is pressed in the last value combo box.
        /// </summary>
        private void cmbLeftValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Shared by the value boxes: Enter triggers Add only from the last box the current
            // kind uses, the right box for Between kinds and the left box otherwise.
            if (e.KeyCode != Keys.Return) return;

            if (_SelKind == SelectionRuleKind.Between || _SelKind == SelectionRuleKind.NotBetween)
            {
                if (sender.Equals(cmbRightValue))
                    btnAdd.PerformClick();
            }
            else
            {
                if (sender.Equals(cmbLeftValue))
                    btnAdd.PerformClick();
            }
        }

        /// <summary>
        /// Allows selecting the DateTime once the drop arrow is clicked.
        /// </summary>
        private void cmbLeftValue_MouseUp(object sender, MouseEventArgs e)
        {
            // Only mouse-ups in the rightmost 20 pixels, the drop arrow area, count. For a box 175
            // wide that is x from 155 to 175.
            var cmbo = (ComboBox)sender;
            if (e.X < cmbo.Width - 20 || e.X > cmbo.Width) return;

            if (_SelType == BaseType.DateTime)
            {
                // For DateTime rules the manager's picker opens just below the combo, and its
                // chosen date replaces the box text.
                var location = PointToScreen(new System.Drawing.Point(cmbo.Left, cmbo.Bottom + 1));
                if (_MngRef.ShowPickDateTime(location, DateTimePart.DateTime) == DialogResult.OK)
                    cmbo.Text = _MngRef.SelStartDate.ToString();
            }
        }

        /// <summary>
        /// Enables OK once records have been reordered by drag and drop.
        /// </summary>
        private void rptRules_RecordsDropped(object sender, _DReportControlEvents_RecordsDroppedEvent e)
        {
            // Drops only reorder grid rows; btnOK_Click reads the new order from the rows.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Executes preview key down event of the rules df.
        /// </summary>
        private void rptRules_PreviewKeyDownEvent(object sender, _DReportControlEvents_PreviewKeyDownEvent e)
        {
            // Delete removes the selected rule and Shift+Up/Down move it, going through the
            // buttons so their enabled state applies. Handled keys are cancelled for the grid.
            var key = e.GetKeyCode();
            if (key == Keys.Delete)
            {
                if (btnRemove.Enabled)
                    btnRemove.PerformClick();
                e.cancel = true;
            }
            else if (e.IsShiftPressed())
            {
                switch (key)
                {
                    case Keys.Up:
                        btnUp.PerformClick();
                        e.cancel = true;
                        break;
                    case Keys.Down:
                        btnDown.PerformClick();
                        e.cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// While a value box has focus, the form has no accept button, so Enter reaches
        /// cmbLeftValue_KeyUp instead of pressing OK. Shared by both value boxes.
        /// </summary>
        private void cmbLeftValue_GotFocus(object sender, EventArgs e)
        {
            AcceptButton = null;
            ((ComboBox)sender).SelectAll();
        }

        /// <summary>
        /// Restores OK as the accept button once a value box loses focus.
        /// </summary>
        private void cmbLeftValue_LostFocus(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
        }

        /// <summary>
        /// Also wired to both value boxes and to the match check boxes, so any edit enables
        /// Add/Update.
        /// </summary>
        private void cmbLeftValue_TextChanged(object sender, EventArgs e)
        {
            btnAdd.Enabled = true;
        }

        /// <summary>
        /// Condition changed, check for Right Value usage.
        /// </summary>
        private void cmbKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The right value box and the "and" label are usable only for the two Between kinds.
            _SelKind = (SelectionRuleKind)cmbKind.GetSelData(0);

            if (_SelKind == SelectionRuleKind.Between || _SelKind == SelectionRuleKind.NotBetween)
            {
                cmbRightValue.Enabled = true;
                Label4.Enabled = true;
            }
            else
            {
                cmbRightValue.Enabled = false;
                Label4.Enabled = false;
            }

            // In Update mode, changing the condition counts as an edit.
            if (btnAdd.Text == "&Update")
                btnAdd.Enabled = true;
        }

        /// <summary>
        /// Type changed, populate the conditions list for that type.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _SelType = (BaseType)cmbType.GetSelData(0);

            // For DateTime the drop-down list shrinks to one pixel, so the arrow opens the date
            // picker from cmbLeftValue_MouseUp instead of a list.
            if (_SelType == BaseType.DateTime)
            {
                cmbLeftValue.DropDownHeight = 1;
                cmbRightValue.DropDownHeight = 1;
            }
            else
            {
                cmbLeftValue.DropDownHeight = 106;
                cmbRightValue.DropDownHeight = 106;
            }

            // The condition list is rebuilt per type. String gets five text-only kinds ahead of
            // the eight common ones, giving 13 entries; the other types get 8.
            cmbKind.Items.Clear();
            var idas = new List<ItemData>(20);
            if (_SelType == BaseType.String)
            {
                idas.Add(new ItemData("Like", SelectionRuleKind.Like));
                idas.Add(new ItemData("Not Like", SelectionRuleKind.NotLike));
                idas.Add(new ItemData("Starts With", SelectionRuleKind.StartsWith));
                idas.Add(new ItemData("Ends With", SelectionRuleKind.EndsWith));
                idas.Add(new ItemData("Contains", SelectionRuleKind.Contains));
            }
            idas.Add(new ItemData("Between", SelectionRuleKind.Between));
            idas.Add(new ItemData("Not Between", SelectionRuleKind.NotBetween));
            idas.Add(new ItemData("Equal To", SelectionRuleKind.EqualTo));
            idas.Add(new ItemData("Not Equal To", SelectionRuleKind.NotEqualTo));
            idas.Add(new ItemData("Greater Than", SelectionRuleKind.GreaterThan));
            idas.Add(new ItemData("Less Than", SelectionRuleKind.LessThan));
            idas.Add(new ItemData("Greater Than or Equal To", SelectionRuleKind.GreaterThanOrEqualTo));
            idas.Add(new ItemData("Less Than or Equal To", SelectionRuleKind.LessThanOrEqualTo));
            cmbKind.Items.AddRange(idas.ToArray());
            // The previous kind is kept when the new type offers it. Otherwise the first entry is
            // chosen, for example Contains becomes Between when switching from String to Number.
            cmbKind.SelectByData(_SelKind);
            if (cmbKind.SelectedIndex < 0) cmbKind.SelectedIndex = 0;

            // Values typed for the old type are discarded.
            cmbLeftValue.Text = null;
            cmbRightValue.Text = null;
        }

        /// <summary>
        /// Updates the rule in the report.
        /// </summary>
        private ReportRecord UpdateRule(SelectionRule rule)
        {
            // Rewrites the visible cells and preview of the first selected row in place; callers
            // must ensure a row is selected. The rule object in Tag is already the edited one.
            var rec = rptRules.SelectedRows.get_Row(0).Record;
            rec[1].Value = rule.RuleDescription;
            rec[2].Value = rule.Type.ToString();
            rec[3].Icon = (rule.Linked) ? 1754 : 1755;
            rec[4].Icon = (rule.StopIfFound) ? 1702 : 1703;
            rec.PreviewText = GetOptionsDescription(rule.Options);
            rptRules.Populate();
            return rec;
        }

        /// <summary>
        /// Adds the rule to the report.
        /// </summary>
        private ReportRecord AddRule(SelectionRule rule, bool populate)
        {
            // Creates five items in column order 0 to 4, matching the columns set up in Load. Tag
            // holds the rule so every handler can get it back from a row.
            var rec = rptRules.Records.Add();
            rec.AddItem(string.Empty).Icon = 1144;
            rec.AddItem(rule.RuleDescription);
            rec.AddItem(rule.Type.ToString());
            rec.AddItem(string.Empty).Icon = (rule.Linked) ? 1754 : 1755;
            rec.AddItem(string.Empty).Icon = (rule.StopIfFound) ? 1702 : 1703;
            rec.PreviewText = GetOptionsDescription(rule.Options);
            rec.Tag = rule;
            // With populate false, the caller can add many records and populate once, as Load
            // does.
            if (!populate) return rec;
            rptRules.Populate();
            rptRules.Rows.FindRow(rec).EnsureVisible();
            return rec;
        }

        /// <summary>
        /// Builds the preview line under each row from the two match flags; both flags are tested
        /// first, and ResetSelection never appears in the text.
        /// </summary>
        private static string GetOptionsDescription(SelectionRuleOption options)
        {
            if ((options & (SelectionRuleOption.MatchCase | SelectionRuleOption.MatchWholeWord)) == (SelectionRuleOption.MatchCase | SelectionRuleOption.MatchWholeWord)) return "Options: Match Case and Match Whole Word";
            else if (options.HasFlag(SelectionRuleOption.MatchCase)) return "Options: Match Case";
            else if (options.HasFlag(SelectionRuleOption.MatchWholeWord)) return "Options: Match Whole Word";
            else return "Options: None";
        }

        /// <summary>
        /// Executes event calls after the form has been loaded.
        /// </summary>
        private void frmSelectionRules_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // Apply form theme.
            SettingsManager.ApplyTheme(this);

            // Initialize Type combo box then apply RuleKinds
            btnUp.Image = GlobalResources.LoadGlbResImage(1733, ImageSize.Small);
            btnDown.Image = GlobalResources.LoadGlbResImage(1718, ImageSize.Small);

            cmbType.Items.Clear();
            cmbType.Items.AddRange(new object[]{ new ItemData("DateTime", BaseType.DateTime),
                                                 new ItemData("Number", BaseType.Numeric),
                                                 new ItemData("String", BaseType.String) });
            // Index 2 is String. Selecting it runs cmbType_SelectedIndexChanged, which fills the
            // condition list.
            cmbType.SelectedIndex = 2;

            // Initialize the rules report.
            rptRules.AllowColumnResize = true;
            // The grid is display-only with single selection; editing goes through the combos and
            // the two click-toggle columns.
            rptRules.AllowColumnRemove = false;
            rptRules.AllowColumnReorder = false;
            rptRules.AllowColumnSort = false;
            rptRules.AllowEdit = false;
            rptRules.EditOnClick = false;
            rptRules.FocusSubItems = false;
            rptRules.MultipleSelection = false;
            rptRules.ShowRowFocus = false;
            rptRules.PreviewMode = true;
            // Drag and drop reorders rows only in the grid; OK takes the rule order from the grid.
            rptRules.EnableDragDrop("gdm.dialogs.selrules", XTPReportDragDrop.xtpReportAllowDragCopy | XTPReportDragDrop.xtpReportAllowDrop);
            // Preview text shows each rule's options under its row, indented by these amounts.
            rptRules.PaintManager.SetPreviewIndent(20, 0, 75, 4);
            rptRules.Icons = ResourceManager.ReportIcons;
            
            // Column indices 0 to 4 must match the item order in AddRule and the indices used in
            // UpdateRule and rptRules_MouseDownEvent.
            rptRules.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.ShowInMenu);
            rptRules.Columns.Add(1, "Rule (applied in order shown)", 300);
            rptRules.Columns.Add(2, "Type", 60).MinimumWidth = 60;
            rptRules.Columns.Add(3, "Linked",  45, ReportColumnOption.TreeColumn).Alignment = XTPColumnAlignment.xtpAlignmentIconCenter;
            rptRules.Columns.Add(4, "Stop If True", 72, ReportColumnOption.TreeColumn).Alignment = XTPColumnAlignment.xtpAlignmentIconCenter;

            // Sync options.
            chkMatchCase.Checked = _Options.HasFlag(SelectionRuleOption.MatchCase);
            chkMatchWord.Checked = _Options.HasFlag(SelectionRuleOption.MatchWholeWord);
            chkResetSelection.Checked = _Options.HasFlag(SelectionRuleOption.ResetSelection);

            ResumeLayout();

            // Populate the rules report.
            var srs = _SelRules;
            // With no rules the dialog opens with Clear All and OK still disabled, as set in the
            // designer.
            if (srs.Count == 0) return;
            foreach (var sr in srs)
                AddRule(sr, false);
            rptRules.Populate();
            // Rows start unselected so the editor opens in Add mode.
            rptRules.SelectedRows.DeleteAll();
            btnClear.Enabled = true;
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Reactivates the owner form.
        /// </summary>
        private void frmSelectionRules_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reactivates the owner window, if there is one, once the dialog closes.
            Owner?.Activate();
        }

        #region Construction

        /// <summary>
        /// Initializes the <see cref="frmSelectionRules"/>.
        /// </summary>
        public frmSelectionRules(CommonDialogs manager, SelectionRules rules, SelectionRuleOption options)
        {
            // Controls must exist before Load; the fields below are set before the form is shown.
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            // A null rules argument starts the dialog with an empty collection.
            _SelRules = (rules != null) ? rules.Clone() : new SelectionRules();
            _Options = options;
        }
        #endregion
    }
}
