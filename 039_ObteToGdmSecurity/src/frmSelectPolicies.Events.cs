/*
 * Runs a dialog where the user edits a list of policy URIs shown in a report grid. Rows start from
 * the policies passed to the constructor. The user can type a URI into a text box placed over the
 * header row, copy or import URIs from a popup menu, or delete selected rows. Each record's Tag
 * holds its Policy. Deleted policies that have a nonzero Id are kept in _DelPolicies, so that
 * adding the same URI again gives back its Id. OK collects the rows' policies and either passes
 * them to the manager's callback or stores them in the manager's SelPolicies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;
using XtremeReportControl;
using Icons = ObteTo.Gdm.Resources.ResourceManager;

namespace ObteTo.Gdm.Security
{
    internal partial class frmSelectPolicies : Form
    {
        #region Private Variables

        /// <summary>
        /// A new worker is created for each click on header button 1, and it is disposed and set to
        /// null when it completes. Only RunWorkerCompleted is attached here, so that completion
        /// handler is what finally calls AddPolicy.
        /// </summary>
        private BackgroundWorker PolicyWorker = null;

        private readonly SecurityManager _MngRef;
        private readonly Policies _Policies;
        /// <summary>
        /// Holds policies removed from the grid that had a nonzero Id, looked up by URI;
        /// SyncDelPolicies takes entries back out when the same URI is added again.
        /// </summary>
        private readonly Policies _DelPolicies = new Policies();
        /// <summary>
        /// Comes from the manager in the constructor and may be null, in which case btnOK_Click
        /// stores the result in the manager directly.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        private readonly PolicyCategory _Category;

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Builds two columns and a header record with an icon item and an editable item carrying
        /// two buttons, then loads one record per starting policy and overlays txtPolicy on the
        /// header area.
        /// </summary>
        private void frmSelectPolicies_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            MinimumSize = new Size(328, 340);

            SettingsManager.ApplyTheme(this);

            rptItems.ShowHeaderRows = true;
            rptItems.HeaderRowsAllowEdit = false;
            rptItems.HeaderRowsEnableSelection = false;
            rptItems.HeaderRowsAllowAccess = false;
            rptItems.AllowEdit = false;

            rptItems.Icons = Icons.ReportIcons;
            rptItems.Columns.DeleteAll();

            rptItems.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.None);
            rptItems.Columns.Add(1, "Uri", 100, ReportColumnOption.AutoSize);

            ReportRecord rw = rptItems.HeaderRecords.Add();
            // rptItems_ItemButtonClick switches on button Index 0 (copy/import menu) and 1 (add
            // the typed URI).
            rw.AddItem(string.Empty).Icon = 610;

            ReportRecordItem item = rw.AddItem(string.Empty);
            item.CreateEditOptions();
            item.Editable = true;
            item.EditOptions.AllowEdit = true;
            item.EditOptions.ConstraintEdit = true;

            item.AddButton(0, 1716, XTPReportItemControlAlignment.xtpItemControlRight);
            item.AddButton(0, 1718, XTPReportItemControlAlignment.xtpItemControlRight);

            // A null or empty starting list leaves the grid empty.
            if (_Policies != null && _Policies.Count > 0)
            {
                foreach (Policy policy in _Policies)
                {
                    ReportRecord record = rptItems.Records.Add();

                    record.AddItem(string.Empty).Icon = 1605;
                    record.AddItem(Strings.Trim(policy.Uri));

                    // IsUriNew, CopyPolicies, DeletePolicies and btnOK_Click all cast Tag back to
                    // Policy, so every record in Records must carry one.
                    record.Tag = policy;
                }
            }

            rptItems.Populate();

            rptItems.Controls.Add(txtPolicy);

            Rectangle rect = rptItems.GetElementRect(XTPReportElementRect.xtpReportElementRectHeaderRecordsArea);

            txtPolicy.Location = new Point(20, rect.Top + 2);
            // The width is computed as rect.Width minus rect.Left minus 76; for example, a rect
            // with Left 0 and Width 330 gives a text box 254 wide.
            txtPolicy.Size = new Size(rect.Width - rect.Left - 76, rect.Height - rect.Top);
            txtPolicy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            txtPolicy.AutoCompleteCustomSource.AddRange(_MngRef.Policies.Select(policy => Strings.LCase(policy.Uri.EndsWith("*") ? Strings.Mid(policy.Uri, 1, Strings.Len(policy.Uri) - 1) : policy.Uri)).ToArray());

            ResumeLayout();

            WinGlobals.SetCueBanner(txtPolicy, "Click here to add a new Policy");

            // Calling the handler directly sets the initial state: the cue banner flag is off and
            // Enter triggers OK.
            txtPolicy_LostFocus(null, null);

            // OK stays disabled until an add, a copy or import that adds rows, or a delete.
            btnOK.Enabled = false;
        }

        private void frmSelectPolicies_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner can be null when the dialog has no owner, hence the null-conditional call.
            Owner?.Activate();
        }

        #endregion

        #region ReportControl Event Handlers

        private void rptItems_ItemButtonClick(object sender, _DReportControlEvents_ItemButtonClickEvent e)
        {
            switch (e.button.Index)
            {
                case 0:
                    // The popup is shared through the manager's dialogs, so it is cleared before
                    // it is filled and again after use.
                    CommandBar popup = ((ObteTo.Gdm.Dialogs.CommonDialogs)_MngRef.Dialogs).CmdPopup;

                    popup.Clear();

                    popup.AddEx(XTPControlType.xtpControlButton, 1607, "Copy From Policy Group");
                    popup.AddEx(XTPControlType.xtpControlButton, 768, "Copy From Clipboard").Enabled = ClipboardManager.ContainsUris();
                    popup.AddEx(XTPControlType.xtpControlButton, 1604, "Import From Global Cache", CommandBarControlOption.Default);
                    popup.AddEx(XTPControlType.xtpControlButton, 501, "Import From File");

                    // Returns the chosen command id. Any id not listed below, including a
                    // dismissed menu, does nothing.
                    int sel = popup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd);

                    switch (sel)
                    {
                        case 768:
                        case 1607:
                            CopyPolicies(sel);
                            break;
                        case 501:
                        case 1604:
                            ImportPolicies(sel);
                            break;
                    }

                    popup.Clear();
                    break;

                case 1:
                    // The add is deferred through the worker's completion rather than called
                    // inside the button event.
                    PolicyWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

                    PolicyWorker.RunWorkerCompleted += PolicyWorker_RunWorkerCompleted;

                    PolicyWorker.RunWorkerAsync();
                    break;
            }
        }

        private void rptItems_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            rptItems.SelectRow(e.GetKeyData());
        }

        private void rptItems_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            if (e.GetKeyCode() == Keys.Delete) DeletePolicies();

            rptItems.SimulateMenuEvent(e, rptItems_MouseUpEvent);
        }

        private void rptItems_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            // The hit test runs first, but only a right-button release continues past the next
            // check.
            ReportHitTestInfo info = rptItems.HitTest(e.x, e.y);

            if (e.GetMouseButtons() != System.Windows.Forms.MouseButtons.Right) return;

            if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                CommandBar popup = ((ObteTo.Gdm.Dialogs.CommonDialogs)_MngRef.Dialogs).CmdPopup;

                popup.Clear();

                popup.AddEx(XTPControlType.xtpControlButton, 1607, "Copy From Policy Group");
                popup.AddEx(XTPControlType.xtpControlButton, 768, "Copy From Clipboard").Enabled = ClipboardManager.ContainsUris();
                popup.AddEx(XTPControlType.xtpControlButton, 1604, "Import From Global Cache", CommandBarControlOption.Default);
                popup.AddEx(XTPControlType.xtpControlButton, 501, "Import From File");
                // Delete is offered only in this context menu and is enabled only when at least
                // one row is selected.
                popup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, "&Delete", CommandBarControlOption.Default).Enabled = rptItems.SelectedRows.Count > 0;

                int sel = popup.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd);

                switch (sel)
                {
                    case 768:
                    case 1607:
                        CopyPolicies(sel);
                        break;
                    case 501:
                    case 1604:
                        ImportPolicies(sel);
                        break;
                    case CmdIds.Delete:
                        DeletePolicies();
                        break;
                }

                popup.Clear();

                return;
            }

            if (info.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                ((ObteTo.Gdm.Dialogs.CommonDialogs)_MngRef.Dialogs).ShowSelectColumns(rptItems);
            }
        }

        #endregion

        #region Control Event Handlers

        private void txtPolicy_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the text box adds the URI. While the box has focus, AcceptButton is null,
            // so Enter does not also press OK.
            if (e.KeyCode == Keys.Return) AddPolicy();
        }

        private void txtPolicy_LostFocus(object sender, EventArgs e)
        {
            WinGlobals.SetExtendedStyle(txtPolicy, TextBoxStyle.CueBannerActive, false);

            AcceptButton = btnOK;
        }

        private void txtPolicy_GotFocus(object sender, EventArgs e)
        {
            WinGlobals.SetExtendedStyle(txtPolicy, TextBoxStyle.CueBannerActive, true);

            AcceptButton = null;
        }

        #endregion

        #region Private Procedures

        private void PolicyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handler is detached and the field is set to null so that the next click builds a
            // fresh worker.
            PolicyWorker.RunWorkerCompleted -= PolicyWorker_RunWorkerCompleted;

            PolicyWorker.Dispose();
            PolicyWorker = null;

            AddPolicy();
        }

        private void AddPolicy()
        {
            string uri = Strings.Trim(txtPolicy.Text);

            // IsUriValid takes the URI by ref and may rewrite it. If the URI is a duplicate
            // (compared case-insensitively), IsUriNew selects the existing row and the typed text
            // is kept.
            if (!ResModule.IsUriValid(ref uri) || !IsUriNew(uri, true)) return;

            // The Id is 0 for a new URI, or the Id of a policy deleted earlier in this dialog with
            // the same URI.
            Policy policy = new Policy { Id = SyncDelPolicies(uri), Uri = uri };
            ReportRecord record = rptItems.Records.Add();

            record.AddItem(string.Empty).Icon = 1605;
            record.AddItem(Strings.Trim(policy.Uri));

            record.Tag = policy;

            rptItems.Populate();
            rptItems.SelectRow(record);

            txtPolicy.Clear();
            txtPolicy.AutoCompleteCustomSource.Add(uri);
            // Focus goes back to the text box so further URIs can be typed one after another.
            txtPolicy.Select();

            btnOK.Enabled = true;
        }

        private void CopyPolicies(int cmdId)
        {
            Policies policies = _MngRef.CopyPolicies(cmdId);

            // OK is enabled only when the manager returned policies and at least one of them was
            // added as a new row.
            if (policies != null && policies.Count > 0 && CopyPolicies(policies)) btnOK.Enabled = true;
        }

        private void ImportPolicies(int cmdId)
        {
            Policies policies = _MngRef.ImportPolicies(cmdId);

            if (policies != null && policies.Count > 0 && CopyPolicies(policies)) btnOK.Enabled = true;
        }

        /// <summary>
        /// Adds clones of the source policies whose URIs are not already in the grid, then selects
        /// every row whose URI the source contains, including rows that were already present.
        /// Returns true only if a row was added.
        /// </summary>
        private bool CopyPolicies(Policies policies)
        {
            bool refresh = false;

            // Where is evaluated lazily, so a URI that appears twice in the source finds the
            // record added on the first pass and is added once.
            foreach (Policy policy in policies.Where(item => IsUriNew(Strings.LCase(item.Uri))))
            {
                ReportRecord record = rptItems.Records.Add();

                // The clone keeps grid rows from sharing instances with the manager's collection.
                // Its Id is then restored from _DelPolicies by the original-case URI.
                Policy wPolicy = policy.Clone();
                wPolicy.Id = SyncDelPolicies(policy.Uri);

                record.AddItem(string.Empty).Icon = 1605;
                record.AddItem(Strings.Trim(wPolicy.Uri));

                record.Tag = wPolicy;

                refresh = true;
            }

            rptItems.Populate();

            rptItems.SelectedRows.DeleteAll();
            foreach (ReportRow row in rptItems.Rows.Cast<ReportRow>().Where(rw => policies.Contains(Strings.LCase(((Policy)rw.Record.Tag).Uri))))
            {
                rptItems.SelectedRows.Add(row);
            }

            if (rptItems.SelectedRows.Count > 0) rptItems.SelectedRows[0].EnsureVisible();

            rptItems.Select();

            return refresh;
        }

        /// <summary>
        /// For example, if a row with Id 42 is deleted and its URI is then added again, the new
        /// policy gets 42 and the entry leaves _DelPolicies. A URI that is not found gives 0.
        /// </summary>
        private int SyncDelPolicies(string uri)
        {
            int id = 0;

            if (!_DelPolicies.Contains(uri)) return id;

            id = _DelPolicies[uri].Id;
            _DelPolicies.Remove(uri);

            return id;
        }

        private void DeletePolicies()
        {
            // Only selected policies with a nonzero Id are remembered. Rows with Id 0 are removed
            // without a prompt.
            Policies delPolicies = new Policies(rptItems.SelectedRows.Cast<ReportRow>().Select(rw => (Policy)rw.Record.Tag).Where(pl => pl.Id != 0));
            if (delPolicies.Count > 0)
            {
                // The prompt text depends on the number of selected rows, not the number of
                // policies being remembered. Answering No leaves both the grid and _DelPolicies
                // unchanged.
                if (rptItems.SelectedRows.Count == 1)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(156), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No) return;
                }
                else
                {
                    if (TaskDialog.Show(ResModule.LoadResString(157, rptItems.SelectedRows.Count), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No) return;
                }

                _DelPolicies.AddRange(delPolicies);

                rptItems.ExecSelCmd(ListSelectMethod.Remove);
            }
            else
            {
                rptItems.ExecSelCmd(ListSelectMethod.Remove);
            }

            // OK is enabled even when nothing was selected, for example after Delete is pressed
            // with no selection.
            btnOK.Enabled = true;
        }

        private bool IsUriNew(string uri, bool autoSelect = false)
        {
            // Compares URIs case-insensitively against every record's Policy and returns true when
            // none matches. With autoSelect set, the matching row is selected.
            ReportRecord record = rptItems.Records.Cast<ReportRecord>().FirstOrDefault(dups => string.Compare(((Policy)dups.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

            if (record == null) return true;

            if (autoSelect) rptItems.SelectRow(record);

            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list is built from the grid's current Policy items.
            Policies policies = new Policies(rptItems.GetItems<Policy>());

            if (_Callback != null)
            {
                DialogActionEventArgs arg = new DialogActionEventArgs(DialogAction.OK, policies);

                // Invoke the event handler
                _Callback.Invoke(this, arg);

                // User canceled the action
                if (arg.Cancel) return;

                // User handled the action
                if (arg.Handled)
                {
                    // When the callback has handled the result, the dialog closes without OK and
                    // SelPolicies is left untouched.
                    DialogResult = DialogResult.None;
                    Close();

                    return;
                }
            }

            // Without a callback, or when the callback neither cancels nor handles, the selection
            // is stored in the manager.
            _MngRef.SelPolicies = policies;

            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
