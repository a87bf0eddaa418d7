/*
 * Fills and saves the alert group dialog. Load sets images, texts and report columns, then
 * InitializeAlert copies the working item into the controls and drops the tabs that are not
 * requested. Each edit handler enables btnOK. btnOK_Click checks the Details fields, asks about a
 * missing event list and writes the user-grid checks back. It then lets the callback handle the
 * item, or creates or updates the group through the manager. The Users grid keeps each row's
 * included state as the icon in column 1, and the load, click, count and save steps all read that
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Dialogs;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    partial class frmAlertGroup
    {
        /// <summary>
        /// Each failed check shows a message and returns, so the dialog stays open with the edits
        /// kept. The dialog closes only after a callback marks the item handled or after a
        /// successful create or update.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When the Details tab is hidden, these fields are not read and the cloned values are
            // saved unchanged.
            if (_Pages.HasFlag(AlertGroupPage.Details))
            {
                _SelItem.Name = txtName.Text.Trim();
                _SelItem.Description = txtDescription.Text.Trim();

                // The name is trimmed first, so a name made only of spaces fails this check.
                if (string.IsNullOrEmpty(_SelItem.Name))
                {
                    TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                    return;
                }

                // The duplicate check is skipped when txtName is read-only. InitializeAlert makes
                // it read-only when the item's UserId differs from the current user. Find is also
                // given the item's own Id.
                if (!txtName.ReadOnly && _MngRef.AlertGroups.Find(_SelItem.Name, FindByMethod.Name, _SelItem.Id) != null)
                {
                    TaskDialog.Show(ResModule.LoadResString(247, _SelItem.Name), TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                    tbPages.SelectedTab = tpDetails;
                    txtName.SelectAll();
                    txtName.Select();
                    return;
                }

                _SelItem.IsEnabled = chkEnabled.Checked;
                // Each line sets or clears one flag and leaves the other AlertOptions bits as they
                // were. For example, DirectAlert|DigestEmail with Direct alert cleared and Direct
                // email ticked becomes DirectEmail|DigestEmail.
                _SelItem.AlertOptions = chkDirectAlert.Checked ? _SelItem.AlertOptions | AlertOption.DirectAlert : _SelItem.AlertOptions & ~AlertOption.DirectAlert;
                _SelItem.AlertOptions = chkDirectEmail.Checked ? _SelItem.AlertOptions | AlertOption.DirectEmail : _SelItem.AlertOptions & ~AlertOption.DirectEmail;
                _SelItem.AlertOptions = chkDigestEmail.Checked ? _SelItem.AlertOptions | AlertOption.DigestEmail : _SelItem.AlertOptions & ~AlertOption.DigestEmail;
                _SelItem.AlertOptions = chkSummaryEmail.Checked ? _SelItem.AlertOptions | AlertOption.SummaryEmail : _SelItem.AlertOptions & ~AlertOption.SummaryEmail;

                // At least one of the four delivery flags must be set. Any other bits in
                // AlertOptions do not count for this check.
                if ((_SelItem.AlertOptions & (AlertOption.DirectAlert | AlertOption.DirectEmail | AlertOption.DigestEmail | AlertOption.SummaryEmail)) == 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.Exclamation, TaskDialogButton.Ok);
                    tbPages.SelectedTab = tpDetails;
                    chkDirectAlert.Select();
                    return;
                }

                // An unticked expiry is stored as DateTime.MinValue. InitializeAlert tests the
                // stored value with IsMissing when it fills the picker.
                _SelItem.Expires = dtpExpiry.Checked ? dtpExpiry.Value : DateTime.MinValue;
            }

            // The question is asked only when the Events tab is shown. Yes saves without events,
            // and No returns to the Events tab.
            if (_Pages.HasFlag(AlertGroupPage.Events) && !_SelItem.HasEvents)
                if (TaskDialog.Show(ResModule.LoadResString(248), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
                {
                    tbPages.SelectedTab = tpEvents;
                    btnEvents.Select();
                    return;
                }

            // This uses the same condition that decides whether InitializeAlert builds the Users
            // grid. Group header rows are skipped, and only the records behind the data rows are
            // examined.
            if (_Pages.HasFlag(AlertGroupPage.Users) && _MngRef.API.Is5X)
            {
                foreach (var rw in rptUsers.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow).Select(rw => rw.Record))
                {
                    if (rw.Tag is Workgroup)
                    {
                        var wg = rw.Tag as Workgroup;
                        // An icon of 1702 in column 1 adds the workgroup. Any other icon removes
                        // it, including the read-only icons 1704 and 1705.
                        if (rw[1].Icon == 1702)
                            _SelItem.AddUser(wg.Id, NotificationUserType.Workgroup);
                        else
                            _SelItem.RemoveUser(wg.Id, NotificationUserType.Workgroup);
                    }
                    else
                    {
                        // Any record whose Tag is not a Workgroup is handled as a User.
                        var u = rw.Tag as User;
                        if (rw[1].Icon == 1702)
                            _SelItem.AddUser(u.Id, NotificationUserType.User);
                        else
                            _SelItem.RemoveUser(u.Id, NotificationUserType.User);
                    }
                }
            }

            // A group is never saved without recipients: if none remain, the current user is
            // added.
            if (!_SelItem.HasUsers)
                _SelItem.AddUser(_MngRef.PolicyControl.UserId, NotificationUserType.User);

            // An Id of 0 means the item is new and is created. Any other Id takes the update path.
            if (_SelItem.Id == 0)
            {
                // The current user becomes the owner of a new group.
                _SelItem.UserId = _MngRef.PolicyControl.UserId;

                // The callback may be null. Cancel keeps the dialog open. Handled closes it with
                // DialogResult.None, so the manager does not create the group and the caller does
                // not receive OK.
                if (_Callback != null)
                {
                    var e1 = new DialogActionEventArgs(DialogAction.Approve, _SelItem);
                    _Callback(this, e1);

                    if (e1.Cancel) return;

                    if (e1.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // Creating needs CanCreate on the group's Uri.
                if (_MngRef.PolicyControl.CanCreate(_SelItem.Uri))
                {
                    // _SelItem is passed by ref and may be replaced by the manager. On failure the
                    // dialog stays open. On success, the new Id is used to look up the stored
                    // group and make it the manager's selection.
                    if (!_MngRef.CreateAlertGroup(ref _SelItem)) return;
                    _MngRef.SelAlertGroup = _MngRef.AlertGroups.Find(_SelItem.Id);
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // Without create permission the group is not saved, and focus goes back to the
                // name so the user can change it.
                ErrorDialog.Show(GenericError.CreateDenied,
                                 ResModule.LoadResString(411, _SelItem.Name),
                                 TaskDialogIcon.Stop,
                                 TaskDialogButton.Ok);

                tbPages.SelectedTab = tpDetails;
                txtName.SelectAll();
                txtName.Select();
            }
            else
            {
                // A read-only item is refused before the callback runs, so no handler sees an
                // update that was never allowed.
                if (_ReadOnly)
                {
                    ErrorDialog.Show(GenericError.UpdateDenied,
                                     _SelItem.Uri,
                                     TaskDialogIcon.Stop,
                                     TaskDialogButton.Ok);
                    return;
                }

                if (_Callback != null)
                {
                    var e1 = new DialogActionEventArgs(DialogAction.Approve, _SelItem);
                    _Callback(this, e1);

                    if (e1.Cancel) return;

                    if (e1.Handled)
                    {
                        DialogResult = DialogResult.None;
                        Close();
                        return;
                    }
                }

                // This follows the same pattern as create: on failure the dialog stays open, and
                // on success the updated group becomes the manager's selection.
                if (!_MngRef.UpdateAlertGroup(ref _SelItem)) return;
                _MngRef.SelAlertGroup = _MngRef.AlertGroups.Find(_SelItem.Id);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnEvents_Click(object sender, EventArgs e)
        {
            // Only an OK result from the picker replaces the events. The grid is then rebuilt and
            // the form is marked as changed.
            if (_MngRef.ShowSelectNotificationEvents(_SelItem.Events, this) != DialogResult.OK) return;
            _SelItem.Events = _MngRef.SelNotificationEvents;
            LoadEvents();
            btnOK.Enabled = true;
        }

        private void btnPolicies_Click(object sender, EventArgs e)
        {
            // Policies are converted to the security picker's type and back again when stored.
            if (_MngRef.Security.ShowSelectPolicies(_SelItem.Policies.ToPolicies(), this) != DialogResult.OK) return;
            _SelItem.Policies = _MngRef.Security.SelPolicies.ToNotificationPolicies();
            LoadPolicies();
            btnOK.Enabled = true;
        }

        private void btnExpiry_Click(object sender, EventArgs e)
        {
            // The manager shows the picker. Its result is read from SelStartDate unless Canceled
            // is set. Setting Value raises dtpExpiry_ValueChanged, which enables btnOK.
            _MngRef.ShowPickDateTime(new DateTimeCriteria(dtpExpiry.Value), DateTimePart.Date | DateTimePart.Time);

            if (!_MngRef.Canceled)
                dtpExpiry.Value = _MngRef.SelStartDate;
        }

        /// <summary>
        /// The grid is cleared and redrawn empty, then one record per policy is added: an icon item
        /// and the Uri. Tag keeps the policy object. The final Populate shows the new records.
        /// </summary>
        private void LoadPolicies()
        {
            rptPolicies.Records.DeleteAll();
            rptPolicies.Populate();

            if (_SelItem.HasPolicies)
                foreach (var p in _SelItem.Policies)
                {
                    var rec = rptPolicies.Records.Add();
                    rec.AddItem(string.Empty).Icon = 1605;
                    rec.AddItem(Strings.Trim(p.Uri));
                    rec.Tag = p;
                }

            rptPolicies.Populate();
        }

        /// <summary>
        /// Each record has five items in the order of the five columns created in Load: icon, Name,
        /// Module, Entity and Action.
        /// </summary>
        private void LoadEvents()
        {
            rptEvents.Records.DeleteAll();
            rptEvents.Populate();

            if (_SelItem.HasEvents)
                foreach (var ev in _SelItem.Events)
                {
                    var rec = rptEvents.Records.Add();
                    rec.AddItem(string.Empty).Icon = 1142;
                    rec.AddItem(Strings.Trim(ev.Name));
                    rec.AddItem(Strings.Trim(ev.Module));
                    rec.AddItem(Strings.Trim(ev.Entity));
                    rec.AddItem(Strings.Trim(ev.Action));
                    rec.Tag = ev;
                }

            rptEvents.Populate();
        }

        /// <summary>
        /// Workgroups are listed first, then users. Column 3 holds a group caption, and Load groups
        /// the grid by that column.
        /// </summary>
        private void LoadUsers()
        {
            rptUsers.Records.DeleteAll();
            rptUsers.Populate();

            foreach (var wg in _MngRef.Security.Workgroups)
            {
                var rec = rptUsers.Records.Add();
                rec.AddItem(string.Empty).Icon = 1609;
                // The column-1 icon is 1702 when the item includes the workgroup and is editable,
                // and 1704 when it includes it but is read-only. Otherwise it is 1703, or 1705
                // when read-only. The users loop below uses the same rule.
                rec.AddItem(string.Empty).Icon = _SelItem.ContainsUser(wg.Id, NotificationUserType.Workgroup) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
                rec.AddItem(Strings.Trim(wg.Name));
                rec.AddItem(string.Empty).GroupCaption = "Workgroups";
                rec.Tag = wg;
            }

            foreach (var u in _MngRef.Security.Users)
            {
                var rec = rptUsers.Records.Add();
                rec.AddItem(string.Empty).Icon = 1603;
                rec.AddItem(string.Empty).Icon = _SelItem.ContainsUser(u.Id, NotificationUserType.User) ? _ReadOnly ? 1704 : 1702 : _ReadOnly ? 1705 : 1703;
                rec.AddItem(Strings.Trim(u.FullName));
                rec.AddItem(string.Empty).GroupCaption = "Users";
                rec.Tag = u;
            }

            rptUsers.Populate();
            ShowStatistics();
        }

        /// <summary>
        /// Counts the rows, not the records, so it must run after Populate. Both included icons,
        /// 1702 and 1704, are counted. For example, two ticked users and one ticked workgroup give
        /// LoadResString(407, 2, 1).
        /// </summary>
        private void ShowStatistics()
        {
            int uc = 0;
            int wc = 0;

            foreach (ReportRow rw in rptUsers.Rows.Cast<ReportRow>().Where(rw => !rw.GroupRow && (rw.Record[1].Icon == 1702 || rw.Record[1].Icon == 1704)))
            {
                if (rw.Record.Tag is Workgroup)
                    wc += 1;
                else
                    uc += 1;
            }

            lblStatistics.Text = ResModule.LoadResString(407, uc, wc);
        }

        /// <summary>
        /// txtName and txtDescription share this handler; any text change marks the form as
        /// changed.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        /// <summary>
        /// chkEnabled and all four delivery boxes share this handler.
        /// </summary>
        private void chkDirectAlert_CheckedChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void dtpExpiry_ValueChanged(object sender, EventArgs e)
        {
            // The picker button is enabled only while the expiry box is ticked and the picker
            // itself is enabled.
            btnExpiry.Enabled = dtpExpiry.Enabled && dtpExpiry.Checked;
            btnOK.Enabled = true;
        }

        private void dtpExpiry_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel movement is sent as arrow keys so that it steps the focused date part. A delta
            // of zero or less is sent as Down.
            SendKeys.Send(e.Delta > 0 ? "{UP}" : "{DOWN}");
        }

        private void rptEvents_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // The key data is passed to SelectRow so that the keyboard moves the row selection;
            // the other two grids do the same.
            rptEvents.SelectRow(e.GetKeyData());
        }

        private void rptPolicies_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptPolicies.SelectRow(e.GetKeyData());
        }

        private void rptUsers_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptUsers.SelectRow(e.GetKeyData());
        }

        /// <summary>
        /// A left click in the report area on an item in column 1 toggles the recipient. A 1702
        /// icon becomes 1703, and any other icon becomes 1702. Clicks are ignored when the item is
        /// read-only. After a toggle the grid is redrawn, the counts are refreshed and the form is
        /// marked as changed.
        /// </summary>
        private void rptUsers_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            if (_ReadOnly || e.GetMouseButtons() != MouseButtons.Left) return;
            var ht = rptUsers.HitTest(e.x, e.y);

            if (ht.GetLocation() != XTPReportHitTestInfoCode.xtpHitTestReportArea || ht.Column == null || ht.Column.ItemIndex != 1 || ht.Item == null) return;
            ht.Item.Icon = ht.Item.Icon == 1702 ? 1703 : 1702;
            rptUsers.Populate();
            ShowStatistics();
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Load calls this after the report columns exist, because the record loaders depend on
        /// them. Setting texts and check states here raises the edit handlers, which enable btnOK,
        /// so btnOK is disabled again at the end.
        /// </summary>
        private void InitializeAlert()
        {
            SuspendLayout();

            if (_Pages.HasFlag(AlertGroupPage.Details))
            {
                txtName.Text = _SelItem.Name;
                txtDescription.Text = _SelItem.Description;
                // A new item (Id 0 or less) starts enabled, whatever value IsEnabled holds.
                chkEnabled.Checked = _SelItem.Id <= 0 || _SelItem.IsEnabled;
                chkDirectAlert.Checked = _SelItem.AlertOptions.HasFlag(AlertOption.DirectAlert);
                chkDirectEmail.Checked = _SelItem.AlertOptions.HasFlag(AlertOption.DirectEmail);
                chkDigestEmail.Checked = _SelItem.AlertOptions.HasFlag(AlertOption.DigestEmail);
                chkSummaryEmail.Checked = _SelItem.AlertOptions.HasFlag(AlertOption.SummaryEmail);
                if (!_SelItem.Expires.IsMissing())
                {
                    dtpExpiry.Checked = true;
                    dtpExpiry.SetValue(_SelItem.Expires);
                }
                else
                    dtpExpiry.Checked = false;

                txtName.ReadOnly = !(_SelItem.UserId == _MngRef.PolicyControl.UserId);
            }
            else
                tbPages.TabPages.Remove(tpDetails);

            if (_Pages.HasFlag(AlertGroupPage.Events))
                LoadEvents();
            else
                tbPages.TabPages.Remove(tpEvents);

            if (_Pages.HasFlag(AlertGroupPage.Policies))
                LoadPolicies();
            else
                tbPages.TabPages.Remove(tpPolicies);

            // The Users tab appears only on a 5X API. The current user is
            // pre-selected when there are no recipients, which mirrors the fallback applied at
            // save time.
            if (_Pages.HasFlag(AlertGroupPage.Users) && _MngRef.API.Is5X)
            {
                if (!_SelItem.HasUsers)
                    _SelItem.AddUser(_MngRef.PolicyControl.UserId, NotificationUserType.User);

                LoadUsers();
            }
            else
                tbPages.TabPages.Remove(tpUsers);

            if (_ReadOnly)
            {
                // In read-only mode the title is formatted through resource 145, both text boxes
                // become read-only, and every editing control is disabled.
                Text = ResModule.LoadResString(145, Text);
                new TextBox[] { txtName, txtDescription }.SetReadOnlyState(true);
                new Control[] { chkDigestEmail, chkDirectAlert, chkDirectEmail, chkEnabled, chkSummaryEmail, dtpExpiry, btnEvents, btnExpiry, btnPolicies }.SetEnabledState(false);
            }

            ResumeLayout();
            txtName.Select();
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Theme, images, resource texts and the three report column sets are prepared first.
        /// InitializeAlert then fills them.
        /// </summary>
        private void frmAlertGroup_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this);
            new Control[] { txtName }.AddFieldReqIcon(false);
            imgAlert.Image = GlobalResources.LoadGlbResImage(1562, ImageSize.Size32);
            imgAlertMethods.Image = GlobalResources.LoadGlbResImage(1563, ImageSize.Size32);
            imgOptions.Image = GlobalResources.LoadGlbResImage(903, ImageSize.Size32);
            imgEvents.Image = GlobalResources.LoadGlbResImage(1141, ImageSize.Size32);
            imgPolicies.Image = GlobalResources.LoadGlbResImage(1604, ImageSize.Size32);
            imgUsers.Image = GlobalResources.LoadGlbResImage(1609, ImageSize.Size32);
            imgDirectAlert.Image = GlobalResources.LoadGlbResImage(1566, ImageSize.Size16);
            imgDirectEmail.Image = GlobalResources.LoadGlbResImage(1568, ImageSize.Size16);
            imgDigestEmail.Image = GlobalResources.LoadGlbResImage(1567, ImageSize.Size16);
            imgSummaryEmail.Image = GlobalResources.LoadGlbResImage(1569, ImageSize.Size16);
            imgPoliciesNote.Image = GlobalResources.LoadGlbResIconImage("1759", ImageSize.Size16);
            imgUsersNote.Image = GlobalResources.LoadGlbResIconImage("1759", ImageSize.Size16);
            btnExpiry.Image = GlobalResources.LoadGlbResImage(1401, ImageSize.Size16);
            btnEvents.Image = GlobalResources.LoadGlbResImage(1572, ImageSize.Size16);
            btnPolicies.Image = GlobalResources.LoadGlbResImage(1626, ImageSize.Size16);
            lblInfo.Text = ResModule.LoadResString(231);
            lblAlertsInfo.Text = ResModule.LoadResString(232);
            lblOptionsInfo.Text = ResModule.LoadResString(233);
            lblExpiryInfo.Text = ResModule.LoadResString(234);
            lblEventsInfo.Text = ResModule.LoadResString(235);
            lblPoliciesInfo.Text = ResModule.LoadResString(236);
            lblPoliciesNote.Text = ResModule.LoadResString(237);
            lblUsersInfo.Text = ResModule.LoadResString(405);
            lblUsersNote.Text = ResModule.LoadResString(406);
            lblStatistics.Text = ResModule.LoadResString(407, 0, 0);

            rptEvents.Icons = ResourceManager.ReportIcons;
            rptEvents.Columns.DeleteAll();
            rptEvents.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.NoHeaderSplitters);
            rptEvents.Columns.Add(1, "Name", 100, ReportColumnOption.AutoColumnSizing | ReportColumnOption.UserSortable | ReportColumnOption.ShowInGroupBy);
            rptEvents.Columns.Add(2, "Module", 75, ReportColumnOption.ShowInGroupBy);
            rptEvents.Columns.Add(3, "Entity", 100, ReportColumnOption.AutoColumnSizing | ReportColumnOption.UserSortable | ReportColumnOption.UserGroupable);
            rptEvents.Columns.Add(4, "Action", 100, ReportColumnOption.AutoColumnSizing | ReportColumnOption.UserSortable | ReportColumnOption.UserGroupable);
            rptEvents.Populate();

            rptPolicies.Icons = ResourceManager.ReportIcons;
            rptPolicies.Columns.DeleteAll();
            rptPolicies.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.NoHeaderSplitters);
            rptPolicies.Columns.Add(1, "Uri", 100, ReportColumnOption.AutoColumnSizing | ReportColumnOption.UserSortable | ReportColumnOption.ShowInGroupBy);
            rptPolicies.Populate();

            rptUsers.Icons = ResourceManager.ReportIcons;
            rptUsers.Columns.DeleteAll();
            rptUsers.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.NoHeaderSplitters);
            // Column 1 is the check column; its item icons are read by the click handler,
            // ShowStatistics and btnOK_Click.
            rptUsers.Columns.Add(1, "Check/Uncheck", 1701, string.Empty, ReportColumnOption.NoHeaderSplitters | ReportColumnOption.ShowInGroupBy);
            rptUsers.Columns.Add(2, "Name", 100, ReportColumnOption.AutoColumnSizing | ReportColumnOption.UserSortable | ReportColumnOption.ShowInGroupBy);
            rptUsers.Columns.Add(3, "Type", 100, ReportColumnOption.ShowInGroupBy);
            // Grouping by the Type column splits the grid into the Workgroups and Users captions
            // set in LoadUsers. These produce the group rows that the other code skips.
            rptUsers.GroupsOrder.Add(rptUsers.Columns[3]);
            rptUsers.Populate();

            ResumeLayout();

            InitializeAlert();
        }

        private void frmAlertGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Owner may be null; when it is set, it is activated again after the dialog closes.
            Owner?.Activate();
        }
    }
}
