/*
 * Runs a three-step wizard that builds one new NotificationAlert and hands it to the TypesManager
 * to create. Next and Back move a shared step counter across three overlapping panels: details,
 * then event/policy/user tabs, then delivery options. Each step's validator checks its page before
 * the wizard advances. The validators, the pickers and the users report all write into the single
 * alert held in _SelItem, so it is complete by the last step. The Load handler builds the report
 * columns and, only under the 5X API with rights to create users, fills the recipient list.
 * Finishing runs the manager's callback, then a permission check, then CreateAlertGroup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    internal class frmAlertGroupWiz : Form
    {
        /// <summary>
        /// Supplies the pickers, the lists of groups, workgroups and users, the permission checks
        /// and the create operation; it is set once and read everywhere.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// Taken from the manager once, at construction. It can be null, and then SaveAlertGroup
        /// goes straight to the permission check and create.
        /// </summary>
        private readonly DialogActionEventHandler _Callback;
        /// <summary>
        /// Starts as Private and is changed only by the type combo. It decides whether recipients
        /// are read from the users report, which permission applies and which step-2 banner is
        /// shown.
        /// </summary>
        private NotificationAlertType _Type;
        /// <summary>
        /// The alert under construction. It is passed by ref to CreateAlertGroup, and its Id
        /// afterwards is used to find the stored group.
        /// </summary>
        private NotificationAlert _SelItem;
        /// <summary>
        /// 0 = details, 1 = data tabs, 2 = options. Only the Next and Back handlers change it, and
        /// SetPageInfo reads it to pick the banner text.
        /// </summary>
        private int _Step;
        public frmAlertGroupWiz(TypesManager manager)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            _SelItem = new NotificationAlert();
            // Matches the combo default selected in Load, so the type is consistent even when the
            // combo is hidden.
            _Type = NotificationAlertType.Private;
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // A step advances only when its validator returns true. On false the validator has
            // already shown its message and moved focus, and the wizard stays put.
            switch (_Step)
            {
                case 0:
                    if (IsDetailsSet())
                    {
                        // The three panels occupy the same spot, so swapping their Visible flags
                        // is what changes the page.
                        pnlData.Visible = true;
                        pnlDetails.Visible = false;
                        _Step = 1;
                        // Must come after _Step is updated, because SetPageInfo reads the new
                        // value.
                        SetPageInfo();
                        btnBack.Enabled = true;
                    }
                    break;
                case 1:
                    if (IsDataSet())
                    {
                        pnlOptions.Visible = true;
                        pnlData.Visible = false;
                        _Step = 2;
                        SetPageInfo();
                        // On the last page Next acts as Finish; the Back handler restores the
                        // label when leaving that page.
                        btnNext.Text = @"&Finish";
                    }
                    break;
                case 2:
                    // The save closes the form only on success, so a failed or cancelled save
                    // leaves the options page open.
                    if (IsOptionsSet())
                        SaveAlertGroup();
                    break;
            }
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            // There is no case for step 0, because Back is disabled there and the step can never
            // drop below 0.
            switch (_Step)
            {
                case 1:
                    pnlDetails.Visible = true;
                    pnlData.Visible = false;
                    _Step = 0;
                    SetPageInfo();
                    btnBack.Enabled = false;
                    break;
                case 2:
                    pnlData.Visible = true;
                    pnlOptions.Visible = false;
                    _Step = 1;
                    SetPageInfo();
                    btnNext.Text = @"&Next >";
                    break;
            }
        }
        private void SaveAlertGroup()
        {
            // The type is reapplied at every save attempt because the user may go back and change
            // the combo after step 1.
            _SelItem.Type = _Type; _SelItem.UserId = _MngRef.PolicyControl.UserId;
            // For Public groups the report is the source of truth: rows showing the alert icon are
            // added and all other rows are removed. Unchecking a row that Load pre-checked
            // therefore drops that recipient. Group header rows are skipped because they hold no
            // record.
            if (_Type == NotificationAlertType.Public)
            {
                foreach (var record in rptUsers.Rows.Cast<XtremeReportControl.ReportRow>()
                    .Where(rw => !rw.GroupRow).Select(rw => rw.Record))
                {
                    // Load tags each row with either a Workgroup or a User, so anything that is
                    // not a Workgroup is treated as a User.
                    if (record.Tag is Workgroup)
                    {
                        var wgrp = (Workgroup)record.Tag;
                        // Column 1 holds the check icon that the mouse handler toggles.
                        if (record[1].Icon == 1702)
                            _SelItem.AddUser(wgrp.Id, NotificationUserType.Workgroup);
                        else
                            _SelItem.RemoveUser(wgrp.Id, NotificationUserType.Workgroup);
                    }
                    else
                    {
                        var user = (User)record.Tag;
                        if (record[1].Icon == 1702)
                            _SelItem.AddUser(user.Id);
                        else
                            _SelItem.RemoveUser(user.Id);
                    }
                }
            }
            // Guarantees at least one recipient. Private groups, or Public groups with every row
            // unchecked, fall back to the current user.
            if (!_SelItem.HasUsers)
                _SelItem.AddUser(_MngRef.PolicyControl.UserId);
            if (_Callback != null)
            {
                // If the callback sets Cancel, the save is abandoned with the wizard still open.
                // Handled means the callback took over, so the form closes with DialogResult.None
                // instead of OK.
                var e = new DialogActionEventArgs(DialogAction.Create, _SelItem);
                _Callback(this, e); if (e.Cancel) return;
                if (e.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }
            // Private groups skip the check; Public groups need create rights on the alert's Uri.
            // When that check fails, an access-denied error is shown with the group name and the
            // wizard stays open.
            if (_Type == NotificationAlertType.Private || _MngRef.PolicyControl.CanCreate(_SelItem.Uri))
            {
                // A false result leaves the wizard open. On success the manager's selection is set
                // to the stored group found by Id, so the caller can read it after an OK result.
                if (!_MngRef.CreateAlertGroup(ref _SelItem)) return;
                _MngRef.SelAlertGroup = _MngRef.AlertGroups.Find(_SelItem.Id);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                #region Condition/Disclaimer
                ErrorDialog.Show(GenericError.AccessDenied, ResModule.LoadResString(411, _SelItem.Name));
            #endregion
        }
        /// <summary>
        /// Copies the trimmed name and description into the alert before validating. It returns
        /// false on an empty name, a name already used by an existing group, or (under 5X) a Public
        /// type without workgroup-create rights.
        /// </summary>
        private bool IsDetailsSet()
        {
            _SelItem.Name = Strings.Trim(txtName.Text);
            _SelItem.Description = Strings.Trim(txtDescription.Text);
            #region Condition/Disclaimer
            if (string.IsNullOrEmpty(_SelItem.Name))
            {
                TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.SecurityWarning);
                return false;
            }
            #endregion
            #region Condition/Disclaimer
            // The name is matched against existing groups. Selecting the text lets the user retype
            // it directly.
            if (_MngRef.AlertGroups.Find(_SelItem.Name) != null)
            {
                TaskDialog.Show(ResModule.LoadResString(247, _SelItem.Name), TaskDialogIcon.SecurityWarning);
                txtName.SelectAll(); txtName.Select();
                return false;
            }
            #endregion
            #region Condition/Disclaimer
            // The Users tab is added or removed on every pass through step 0 under 5X, so going
            // Back and switching the type updates the data page. Add places the tab after Events
            // and Policies.
            if (_MngRef.API.Is5X)
            {
                if ((_Type == NotificationAlertType.Public) &&
                    (!_MngRef.PolicyControl.CanCreate(typeof(Workgroup))))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    return false;
                }
                if ((_Type == NotificationAlertType.Private) && (tbPages.TabPages.Contains(tpUsers)))
                {
                    pnlData.SuspendLayout();
                    tbPages.TabPages.Remove(tpUsers);
                    pnlData.ResumeLayout();
                }
                else if ((_Type == NotificationAlertType.Public) && (!tbPages.TabPages.Contains(tpUsers)))
                {
                    pnlData.SuspendLayout();
                    tbPages.TabPages.Add(tpUsers);
                    pnlData.ResumeLayout();
                }
            }
            #endregion
            // Set on each pass, so every group this wizard creates starts enabled.
            _SelItem.IsEnabled = true;
            return true;
        }
        private bool IsDataSet()
        {
            #region Condition/Disclaimer
            // An empty event list asks for confirmation. Only a No answer returns the user to the
            // Events tab with the add button focused; any other answer continues with no events.
            if ((!_SelItem.HasEvents) &&
                (TaskDialog.Show(ResModule.LoadResString(248), TaskDialogIcon.SecurityError, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No))
            {
                tbPages.SelectedTab = tpEvents; btnEvents.Select();
                return false;
            }
            #endregion
            return true;
        }
        private bool IsOptionsSet()
        {
            // Each checkbox sets or clears only its own flag and leaves the other bits of
            // AlertOptions untouched. Example: starting from DirectEmail, with Direct alert
            // checked and Direct email unchecked, the result is DirectAlert.
            _SelItem.AlertOptions = (chkDirectAlert.Checked) ? _SelItem.AlertOptions | AlertOption.DirectAlert : _SelItem.AlertOptions & ~AlertOption.DirectAlert;
            _SelItem.AlertOptions = (chkDirectEmail.Checked) ? _SelItem.AlertOptions | AlertOption.DirectEmail : _SelItem.AlertOptions & ~AlertOption.DirectEmail;
            _SelItem.AlertOptions = (chkDigestEmail.Checked) ? _SelItem.AlertOptions | AlertOption.DigestEmail : _SelItem.AlertOptions & ~AlertOption.DigestEmail;
            _SelItem.AlertOptions = (chkSummaryEmail.Checked) ? _SelItem.AlertOptions | AlertOption.SummaryEmail : _SelItem.AlertOptions & ~AlertOption.SummaryEmail;
            #region Condition/Disclaimer
            // At least one of the four delivery flags must survive the updates above; otherwise
            // the wizard refuses to finish and focuses the first checkbox.
            if ((_SelItem.AlertOptions & (AlertOption.SummaryEmail | AlertOption.DirectEmail | AlertOption.DigestEmail | AlertOption.DirectAlert)) == AlertOption.None)
            {
                TaskDialog.Show(ResModule.LoadResString(249), TaskDialogIcon.SecurityWarning);
                chkDirectAlert.Select(); return false;
            }
            #endregion
            // An unticked expiry picker is stored as DateTime.MinValue.
            _SelItem.Expires = dtpExpiry.Checked ? dtpExpiry.Value : DateTime.MinValue;
            return true;
        }
        private void btnEvents_Click(object sender, EventArgs e)
        {
            // The picker opens with the current events. Only an OK result replaces the list and
            // rebuilds the report from the manager's selection.
            if (_MngRef.ShowSelectNotificationEvents(_SelItem.Events) != DialogResult.OK) return;
            _SelItem.Events = _MngRef.SelNotificationEvents; LoadEvents();
        }
        private void btnPolicies_Click(object sender, EventArgs e)
        {
            // Policies are converted to the security module's type for the picker and converted
            // back after an OK result.
            if (_MngRef.Security.ShowSelectPolicies(_SelItem.Policies.ToPolicies()) != DialogResult.OK) return;
            _SelItem.Policies = _MngRef.Security.SelPolicies.ToNotificationPolicies(); LoadPolicies();
        }
        private void btnExpiry_Click(object sender, EventArgs e)
        {
            // The picker starts from the current expiry value. The manager's Canceled flag and
            // SelStartDate carry the outcome back.
            _MngRef.ShowPickDateTime(new DateTimeCriteria(dtpExpiry.Value), DateTimePart.Date | DateTimePart.Time);
            if (!_MngRef.Canceled)
                dtpExpiry.Value = _MngRef.SelStartDate;
        }
        /// <summary>
        /// Rebuilds the policies report from _SelItem: an icon cell, then the trimmed Uri, with the
        /// policy stored in Tag. Populate runs after clearing and again after filling.
        /// </summary>
        private void LoadPolicies()
        {
            rptPolicies.Records.DeleteAll(); rptPolicies.Populate();
            if (_SelItem.HasPolicies)
            {
                foreach (var item in _SelItem.Policies)
                {
                    var record = rptPolicies.Records.Add();
                    record.AddItem(string.Empty).Icon = 1605; record.AddItem(Strings.Trim(item.Uri));
                    record.Tag = item;
                }
            }
            rptPolicies.Populate();
        }
        /// <summary>
        /// Rebuilds the events report from _SelItem. The four text cells follow the Name, Module,
        /// Entity and Action columns defined in Load, and each row keeps its event in Tag.
        /// </summary>
        private void LoadEvents()
        {
            rptEvents.Records.DeleteAll(); rptEvents.Populate();
            if (_SelItem.HasEvents)
            {
                foreach (var item in _SelItem.Events)
                {
                    var record = rptEvents.Records.Add();
                    record.AddItem(string.Empty).Icon = 1142; record.AddItem(Strings.Trim(item.Name));
                    record.AddItem(Strings.Trim(item.Module)); record.AddItem(Strings.Trim(item.Entity));
                    record.AddItem(Strings.Trim(item.Action)); record.Tag = item;
                }
            }
            rptEvents.Populate();
        }
        private void dtpExpiry_ValueChanged(object sender, EventArgs e)
        {
            // The date-time button is usable only while the picker is enabled and its checkbox is
            // ticked; this is recomputed on each value change.
            btnExpiry.Enabled = dtpExpiry.Enabled && dtpExpiry.Checked;
        }
        private void dtpExpiry_MouseWheel(object sender, MouseEventArgs e)
        {
            // Converts wheel motion into Up/Down keystrokes sent to the active control, so
            // scrolling over the up-down picker steps its value.
            SendKeys.Send((e.Delta > 0) ? "{UP}" : "{DOWN}");
        }
        private void rptEvents_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            var keyData = e.GetKeyData();
            rptEvents.SelectRow(keyData);
        }
        private void rptPolicies_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            var keyData = e.GetKeyData();
            rptPolicies.SelectRow(keyData);
        }
        private void rptUsers_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            var keyData = e.GetKeyData();
            rptUsers.SelectRow(keyData);
        }
        private void rptUsers_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            // Only left clicks on an item in column 1 within the report area toggle the state.
            // Clicks on headers, other columns or empty space are ignored. The state lives only in
            // the icon and is read back at save.
            if (e.GetMouseButtons() != MouseButtons.Left) return;
            var hitTest = rptUsers.HitTest(e.x, e.y);
            if (hitTest.GetLocation() != XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea ||
                hitTest.Column == null || hitTest.Column.ItemIndex != 1 || hitTest.Item == null) return;
            hitTest.Item.Icon = (hitTest.Item.Icon == 1702) ? 1703 : 1702; // Alert = 1702, No-Alert = 1703
            rptUsers.Populate();
        }
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items carry the enum value as data, as set in Load. The info label text
            // follows the choice, and this also fires when Load selects Private.
            _Type = (NotificationAlertType)cmbType.GetSelData(0);
            lblTypeInfo.Text = ResModule.LoadResString((_Type == NotificationAlertType.Private) ? 408 : 409);
        }
        private void SetPageInfo()
        {
            // The step-2 title and text depend on _Type, because only Public groups get the Users
            // tab.
            switch (_Step)
            {
                case 0:
                    lblPageTitle.Text = @"Alert Group Details (Step 1 of 3)";
                    lblPageText.Text = ResModule.LoadResString(250);
                    break;
                case 1:
                    if (_Type == NotificationAlertType.Public)
                    {
                        lblPageTitle.Text = @"Event, Policies and Users (Step 2 of 3)";
                        lblPageText.Text = ResModule.LoadResString(410);
                    }
                    else
                    {
                        lblPageTitle.Text = @"Event and Policies (Step 2 of 3)";
                        lblPageText.Text = ResModule.LoadResString(251);
                    }
                    break;
                case 2:
                    lblPageTitle.Text = @"Alerts and Options (Step 3 of 3)";
                    lblPageText.Text = ResModule.LoadResString(252);
                    break;
            }
        }
        private void frmAlertGroupWiz_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            // Banner Icons
            pbWizard.BackgroundImage = GlobalResources.LoadGlbResImage(2010, ImageSize.Size48);
            pbWizard.Image = GlobalResources.LoadGlbResImage(1574, ImageSize.Size32);
            // Details Page
            GlobalResources.AddFieldReqIcon(new Control[] { txtName }, false);
            // Options Page
            imgAlertOptions.Image = GlobalResources.LoadGlbResImage(1563, ImageSize.Size32);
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
            imgTypeInfo.Image = GlobalResources.LoadGlbResIconImage("1759", ImageSize.Size16);
            btnExpiry.Image = GlobalResources.LoadGlbResImage(1401, ImageSize.Size16);
            btnEvents.Image = GlobalResources.LoadGlbResImage(1572, ImageSize.Size16);
            btnPolicies.Image = GlobalResources.LoadGlbResImage(1626, ImageSize.Size16);
            // Text Page
            lblAlertsInfo.Text = ResModule.LoadResString(232);
            lblOptionsInfo.Text = ResModule.LoadResString(233);
            lblExpiryInfo.Text = ResModule.LoadResString(234);
            lblEventsInfo.Text = ResModule.LoadResString(235);
            lblPoliciesInfo.Text = ResModule.LoadResString(236);
            lblPoliciesNote.Text = ResModule.LoadResString(237);
            lblUsersInfo.Text = ResModule.LoadResString(405);
            lblUsersNote.Text = ResModule.LoadResString(406);
            // SelectByData raises SelectedIndexChanged, which sets _Type and fills the info label.
            cmbType.Items.AddRange(new object[] { new ItemData("Private", (int)NotificationAlertType.Private),
                                                  new ItemData("Public", (int)NotificationAlertType.Public)});
            cmbType.SelectByData((int)NotificationAlertType.Private);
            //--------------
            // Events Report
            //--------------
            rptEvents.Icons = ResourceManager.ReportIcons;
            // Column indexes line up with the cell order that LoadEvents adds.
            rptEvents.Columns.DeleteAll();
            rptEvents.Columns.Add(0, @"Icon", 1700, string.Empty, ReportColumnOption.Visible);
            rptEvents.Columns.Add(1, @"Name", 100, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptEvents.Columns.Add(2, @"Module", 75, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptEvents.Columns.Add(3, @"Entity", 100, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptEvents.Columns.Add(4, @"Action", 100, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptEvents.Populate();
            //----------------
            // Policies Report
            //----------------
            rptPolicies.Icons = ResourceManager.ReportIcons;
            rptPolicies.Columns.DeleteAll();
            rptPolicies.Columns.Add(0, @"Icon", 1700, string.Empty, ReportColumnOption.Visible);
            rptPolicies.Columns.Add(1, @"Uri", 100, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptPolicies.Populate();
            //-------------
            // Users Report
            //-------------
            rptUsers.Icons = ResourceManager.ReportIcons;
            rptUsers.Columns.DeleteAll();
            rptUsers.Columns.Add(0, @"Icon", 1700, string.Empty, ReportColumnOption.Visible);
            // This is the check column toggled by the mouse handler and read by SaveAlertGroup.
            rptUsers.Columns.Add(1, @"Check/Uncheck", 1701, string.Empty, ReportColumnOption.Visible | ReportColumnOption.Draggable);
            rptUsers.Columns.Add(2, @"Name", 100, ReportColumnOption.Visible | ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            rptUsers.Columns.Add(3, @"Type", 100, ReportColumnOption.ShowInChooser | ReportColumnOption.AutoSize | ReportColumnOption.Resizable | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable);
            // Grouping by the Type column splits rows into Workgroups and Users by each record's
            // GroupCaption. The group rows this creates are skipped at save.
            rptUsers.GroupsOrder.Add(rptUsers.Columns.get_Column(3));
            rptUsers.Populate();
            // Adding the current user first makes their row start checked. Without 5X or
            // user-create rights, the type controls and Users tab are removed, so _Type stays
            // Private and the report is never read.
            if (_MngRef.API.Is5X && _MngRef.PolicyControl.CanCreate(typeof(User)))
            {
                _SelItem.AddUser(_MngRef.PolicyControl.UserId);
                foreach (var wgrp in _MngRef.Security.Workgroups)
                {
                    var record = rptUsers.Records.Add();
                    record.AddItem(string.Empty).Icon = 1609; // Group Icon image
                    // Workgroups are checked against the recipient list with the Workgroup kind;
                    // users use the plain overload below.
                    record.AddItem(string.Empty).Icon = _SelItem.ContainsUser(wgrp.Id, NotificationUserType.Workgroup) ? 1702 : 1703; // Alert = 1702, No-Alert = 1703
                    record.AddItem(Strings.Trim(wgrp.Name));
                    record.AddItem(string.Empty).GroupCaption = "Workgroups"; record.Tag = wgrp;
                }
                foreach (var user in _MngRef.Security.Users)
                {
                    var record = rptUsers.Records.Add();
                    record.AddItem(string.Empty).Icon = 1603; // User Icon image
                    record.AddItem(string.Empty).Icon = _SelItem.ContainsUser(user.Id) ? 1702 : 1703; // Alert = 1702, No-Alert = 1703
                    record.AddItem(Strings.Trim(user.FullName));
                    record.AddItem(string.Empty).GroupCaption = "Users"; record.Tag = user;
                }
                rptUsers.Populate();
            }
            else
            {
                lblType.Visible = false; cmbType.Visible = false;
                imgTypeInfo.Visible = false; lblTypeInfo.Visible = false;
                tbPages.TabPages.Remove(tpUsers);
            }
            ResumeLayout();
            // Shows the step-0 banner, then focuses the first visible input.
            SetPageInfo();
            if (cmbType.Visible) cmbType.Select();
            else txtName.Select();
        }
        private void frmAlertGroupWiz_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reactivates the owning window when one is set.
            Owner?.Activate();
        }
        /// <summary>
        /// The designer container is disposed only on an explicit dispose; the base dispose always
        /// runs because it sits in finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private IContainer components;
        internal Panel pnlBanner;
        internal Label lblPageText;
        internal Label lblPageTitle;
        internal PictureBox pbWizard;
        internal Separator Separator1;
        internal Separator Separator2;
        internal Panel pnlDetails;
        internal Panel pnlData;
        internal Panel pnlOptions;
        internal Label lblDescription;
        internal Label lblName;
        internal TabControl tbPages;
        internal TabPage tpEvents;
        internal TabPage tpPolicies;
        internal PictureBox imgEvents;
        internal Label lblEventsInfo;
        internal Label Label3;
        internal PictureBox imgPolicies;
        internal Label lblPoliciesInfo;
        internal PictureBox imgDirectAlert;
        internal Label lblOptionsInfo;
        internal PictureBox imgOptions;
        internal Label lblAlertsInfo;
        internal PictureBox imgAlertOptions;
        internal PictureBox imgPoliciesNote;
        internal Label lblPoliciesNote;
        internal Label lblExpiryInfo;
        internal PictureBox imgSummaryEmail;
        internal PictureBox imgDigestEmail;
        internal PictureBox imgDirectEmail;
        internal Button btnBack;
        internal Button btnCancel;
        internal Button btnNext;
        internal TextBox txtDescription;
        internal TextBox txtName;
        internal AxXtremeReportControl.AxReportControl rptEvents;
        internal Button btnEvents;
        internal AxXtremeReportControl.AxReportControl rptPolicies;
        internal Button btnPolicies;
        internal Button btnExpiry;
        internal DateTimePicker dtpExpiry;
        internal CheckBox chkSummaryEmail;
        internal CheckBox chkDirectEmail;
        internal CheckBox chkDigestEmail;
        internal CheckBox chkDirectAlert;
        /// <summary>
        /// Kept as a field because the tab is removed and re-added at runtime.
        /// </summary>
        private TabPage tpUsers;
        internal AxXtremeReportControl.AxReportControl rptUsers;
        internal PictureBox imgUsersNote;
        internal Label lblUsersNote;
        internal PictureBox imgUsers;
        internal Label lblUsersInfo;
        private ComboBox cmbType;
        internal Label lblType;
        internal PictureBox imgTypeInfo;
        internal Label lblTypeInfo;
        /// <summary>
        /// The three content panels share one location and size. pnlOptions starts hidden, and the
        /// step handlers swap visibility from there. btnCancel is the form's CancelButton and
        /// returns Cancel. The expiry picker starts unticked, so its button starts disabled. Name
        /// input is capped at 50 characters and description at 250.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmAlertGroupWiz));
            pnlBanner = new Panel();
            lblPageText = new Label();
            lblPageTitle = new Label();
            pbWizard = new PictureBox();
            Separator1 = new Separator();
            Separator2 = new Separator();
            btnBack = new Button();
            btnCancel = new Button();
            btnNext = new Button();
            pnlDetails = new Panel();
            imgTypeInfo = new PictureBox();
            lblTypeInfo = new Label();
            lblType = new Label();
            cmbType = new ComboBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            txtName = new TextBox();
            lblName = new Label();
            pnlData = new Panel();
            tbPages = new TabControl();
            tpEvents = new TabPage();
            rptEvents = new AxXtremeReportControl.AxReportControl();
            btnEvents = new Button();
            imgEvents = new PictureBox();
            lblEventsInfo = new Label();
            tpPolicies = new TabPage();
            rptPolicies = new AxXtremeReportControl.AxReportControl();
            imgPoliciesNote = new PictureBox();
            lblPoliciesNote = new Label();
            btnPolicies = new Button();
            imgPolicies = new PictureBox();
            lblPoliciesInfo = new Label();
            tpUsers = new TabPage();
            rptUsers = new AxXtremeReportControl.AxReportControl();
            imgUsersNote = new PictureBox();
            lblUsersNote = new Label();
            imgUsers = new PictureBox();
            lblUsersInfo = new Label();
            pnlOptions = new Panel();
            Label3 = new Label();
            btnExpiry = new Button();
            dtpExpiry = new DateTimePicker();
            lblExpiryInfo = new Label();
            imgSummaryEmail = new PictureBox();
            imgDigestEmail = new PictureBox();
            imgDirectEmail = new PictureBox();
            chkSummaryEmail = new CheckBox();
            chkDirectEmail = new CheckBox();
            chkDigestEmail = new CheckBox();
            chkDirectAlert = new CheckBox();
            imgDirectAlert = new PictureBox();
            lblOptionsInfo = new Label();
            imgOptions = new PictureBox();
            lblAlertsInfo = new Label();
            imgAlertOptions = new PictureBox();
            pnlBanner.SuspendLayout();
            ((ISupportInitialize)pbWizard).BeginInit();
            pnlDetails.SuspendLayout();
            ((ISupportInitialize)imgTypeInfo).BeginInit();
            pnlData.SuspendLayout();
            tbPages.SuspendLayout();
            tpEvents.SuspendLayout();
            ((ISupportInitialize)rptEvents).BeginInit();
            ((ISupportInitialize)imgEvents).BeginInit();
            tpPolicies.SuspendLayout();
            ((ISupportInitialize)rptPolicies).BeginInit();
            ((ISupportInitialize)imgPoliciesNote).BeginInit();
            ((ISupportInitialize)imgPolicies).BeginInit();
            tpUsers.SuspendLayout();
            ((ISupportInitialize)rptUsers).BeginInit();
            ((ISupportInitialize)imgUsersNote).BeginInit();
            ((ISupportInitialize)imgUsers).BeginInit();
            pnlOptions.SuspendLayout();
            ((ISupportInitialize)imgSummaryEmail).BeginInit();
            ((ISupportInitialize)imgDigestEmail).BeginInit();
            ((ISupportInitialize)imgDirectEmail).BeginInit();
            ((ISupportInitialize)imgDirectAlert).BeginInit();
            ((ISupportInitialize)imgOptions).BeginInit();
            ((ISupportInitialize)imgAlertOptions).BeginInit();
            SuspendLayout();
            //
            // pnlBanner
            //
            pnlBanner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlBanner.BackColor = Color.White;
            pnlBanner.Controls.Add(lblPageText);
            pnlBanner.Controls.Add(lblPageTitle);
            pnlBanner.Controls.Add(pbWizard);
            pnlBanner.Controls.Add(Separator1);
            pnlBanner.Location = new Point(0, 0);
            pnlBanner.Name = "pnlBanner";
            pnlBanner.Size = new Size(474, 60);
            pnlBanner.TabIndex = 1;
            //
            // lblPageText
            //
            lblPageText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPageText.Location = new Point(8, 21);
            lblPageText.Name = "lblPageText";
            lblPageText.Size = new Size(389, 32);
            lblPageText.TabIndex = 1;
            lblPageText.Text = "Description";
            //
            // lblPageTitle
            //
            lblPageTitle.AutoSize = true;
            lblPageTitle.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            lblPageTitle.Location = new Point(8, 8);
            lblPageTitle.Name = "lblPageTitle";
            lblPageTitle.Size = new Size(29, 13);
            lblPageTitle.TabIndex = 0;
            lblPageTitle.Text = "Title";
            //
            // pbWizard
            //
            pbWizard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbWizard.BackgroundImageLayout = ImageLayout.None;
            pbWizard.Location = new Point(418, 5);
            pbWizard.Name = "pbWizard";
            pbWizard.Padding = new Padding(8);
            pbWizard.Size = new Size(48, 48);
            pbWizard.TabIndex = 21;
            pbWizard.TabStop = false;
            //
            // Separator1
            //
            ((Control)Separator1).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)Separator1).Enabled = false;
            ((Control)Separator1).Location = new Point(0, 58);
            ((Control)Separator1).Name = "Separator1";
            ((Control)Separator1).Size = new Size(525, 2);
            Separator1.TabIndex = 2;
            Separator1.TabStop = false;
            //
            // Separator2
            //
            ((Control)Separator2).Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)Separator2).Enabled = false;
            ((Control)Separator2).Location = new Point(0, 324);
            ((Control)Separator2).Name = "Separator2";
            ((Control)Separator2).Size = new Size(525, 2);
            Separator2.TabIndex = 17;
            Separator2.TabStop = false;
            //
            // btnBack
            //
            btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBack.Enabled = false;
            btnBack.Location = new Point(218, 332);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(80, 24);
            btnBack.TabIndex = 2;
            btnBack.Text = "< &Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(386, 332);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // btnNext
            //
            btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNext.Location = new Point(299, 332);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(80, 24);
            btnNext.TabIndex = 1;
            btnNext.Text = "&Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            //
            // pnlDetails
            //
            pnlDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlDetails.Controls.Add(imgTypeInfo);
            pnlDetails.Controls.Add(lblTypeInfo);
            pnlDetails.Controls.Add(lblType);
            pnlDetails.Controls.Add(cmbType);
            pnlDetails.Controls.Add(lblDescription);
            pnlDetails.Controls.Add(txtDescription);
            pnlDetails.Controls.Add(txtName);
            pnlDetails.Controls.Add(lblName);
            pnlDetails.Location = new Point(0, 60);
            pnlDetails.Name = "pnlDetails";
            pnlDetails.Padding = new Padding(12);
            pnlDetails.Size = new Size(474, 263);
            pnlDetails.TabIndex = 0;
            //
            // imgTypeInfo
            //
            imgTypeInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            imgTypeInfo.Location = new Point(54, 164);
            imgTypeInfo.Name = "imgTypeInfo";
            imgTypeInfo.Size = new Size(16, 16);
            imgTypeInfo.TabIndex = 34;
            imgTypeInfo.TabStop = false;
            //
            // lblTypeInfo
            //
            lblTypeInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblTypeInfo.Location = new Point(78, 163);
            lblTypeInfo.Name = "lblTypeInfo";
            lblTypeInfo.Size = new Size(322, 47);
            lblTypeInfo.TabIndex = 33;
            lblTypeInfo.Text = "info...";
            //
            // lblType
            //
            lblType.AutoSize = true;
            lblType.Location = new Point(51, 48);
            lblType.Name = "lblType";
            lblType.Size = new Size(34, 13);
            lblType.TabIndex = 0;
            lblType.Text = "&Type:";
            //
            // cmbType
            //
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Location = new Point(130, 45);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(270, 21);
            cmbType.TabIndex = 1;
            cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;
            //
            // lblDescription
            //
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(51, 101);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(63, 13);
            lblDescription.TabIndex = 4;
            lblDescription.Text = "&Description:";
            //
            // txtDescription
            //
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDescription.Location = new Point(130, 98);
            txtDescription.MaxLength = 250;
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(270, 45);
            txtDescription.TabIndex = 5;
            //
            // txtName
            //
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtName.Location = new Point(130, 72);
            txtName.MaxLength = 50;
            txtName.Name = "txtName";
            txtName.Size = new Size(270, 20);
            txtName.TabIndex = 3;
            //
            // lblName
            //
            lblName.AutoSize = true;
            lblName.Location = new Point(51, 75);
            lblName.Name = "lblName";
            lblName.Size = new Size(38, 13);
            lblName.TabIndex = 2;
            lblName.Text = "&Name:";
            //
            // pnlData
            //
            pnlData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlData.Controls.Add(tbPages);
            pnlData.Location = new Point(0, 60);
            pnlData.Name = "pnlData";
            pnlData.Padding = new Padding(8);
            pnlData.Size = new Size(474, 263);
            pnlData.TabIndex = 22;
            //
            // tbPages
            //
            tbPages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbPages.Controls.Add(tpEvents);
            tbPages.Controls.Add(tpPolicies);
            tbPages.Controls.Add(tpUsers);
            tbPages.Location = new Point(8, 11);
            tbPages.Name = "tbPages";
            tbPages.SelectedIndex = 0;
            tbPages.Size = new Size(458, 241);
            tbPages.TabIndex = 0;
            //
            // tpEvents
            //
            tpEvents.Controls.Add(rptEvents);
            tpEvents.Controls.Add(btnEvents);
            tpEvents.Controls.Add(imgEvents);
            tpEvents.Controls.Add(lblEventsInfo);
            tpEvents.Location = new Point(4, 22);
            tpEvents.Name = "tpEvents";
            tpEvents.Padding = new Padding(8);
            tpEvents.Size = new Size(450, 215);
            tpEvents.TabIndex = 0;
            tpEvents.Text = "Events";
            tpEvents.UseVisualStyleBackColor = true;
            //
            // rptEvents
            //
            ((Control)rptEvents).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)rptEvents).Location = new Point(11, 50);
            ((Control)rptEvents).Name = "rptEvents";
            ((AxHost)rptEvents).OcxState = (AxHost.State)resources.GetObject("rptEvents.OcxState");
            ((Control)rptEvents).Size = new Size(428, 124);
            ((Control)rptEvents).TabIndex = 0;
            rptEvents.KeyDownEvent += rptEvents_KeyDownEvent;
            //
            // btnEvents
            //
            btnEvents.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEvents.ImageAlign = ContentAlignment.MiddleLeft;
            btnEvents.Location = new Point(275, 180);
            btnEvents.Name = "btnEvents";
            btnEvents.Size = new Size(164, 24);
            btnEvents.TabIndex = 1;
            btnEvents.Text = "  Add/Remove &Events...";
            btnEvents.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnEvents.UseVisualStyleBackColor = true;
            btnEvents.Click += btnEvents_Click;
            //
            // imgEvents
            //
            imgEvents.Location = new Point(12, 12);
            imgEvents.Name = "imgEvents";
            imgEvents.Size = new Size(32, 32);
            imgEvents.TabIndex = 18;
            imgEvents.TabStop = false;
            //
            // lblEventsInfo
            //
            lblEventsInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblEventsInfo.Location = new Point(62, 12);
            lblEventsInfo.Name = "lblEventsInfo";
            lblEventsInfo.Size = new Size(399, 32);
            lblEventsInfo.TabIndex = 17;
            lblEventsInfo.Text = "info...";
            //
            // tpPolicies
            //
            tpPolicies.Controls.Add(rptPolicies);
            tpPolicies.Controls.Add(imgPoliciesNote);
            tpPolicies.Controls.Add(lblPoliciesNote);
            tpPolicies.Controls.Add(btnPolicies);
            tpPolicies.Controls.Add(imgPolicies);
            tpPolicies.Controls.Add(lblPoliciesInfo);
            tpPolicies.Location = new Point(4, 22);
            tpPolicies.Name = "tpPolicies";
            tpPolicies.Padding = new Padding(8);
            tpPolicies.Size = new Size(450, 215);
            tpPolicies.TabIndex = 1;
            tpPolicies.Text = "Policies";
            tpPolicies.UseVisualStyleBackColor = true;
            //
            // rptPolicies
            //
            ((Control)rptPolicies).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)rptPolicies).Location = new Point(11, 50);
            ((Control)rptPolicies).Name = "rptPolicies";
            ((AxHost)rptPolicies).OcxState = (AxHost.State)resources.GetObject("rptPolicies.OcxState");
            ((Control)rptPolicies).Size = new Size(428, 124);
            ((Control)rptPolicies).TabIndex = 0;
            rptPolicies.KeyDownEvent += rptPolicies_KeyDownEvent;
            //
            // imgPoliciesNote
            //
            imgPoliciesNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            imgPoliciesNote.Location = new Point(11, 180);
            imgPoliciesNote.Name = "imgPoliciesNote";
            imgPoliciesNote.Size = new Size(16, 16);
            imgPoliciesNote.TabIndex = 27;
            imgPoliciesNote.TabStop = false;
            //
            // lblPoliciesNote
            //
            lblPoliciesNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblPoliciesNote.Location = new Point(33, 180);
            lblPoliciesNote.Name = "lblPoliciesNote";
            lblPoliciesNote.Size = new Size(236, 32);
            lblPoliciesNote.TabIndex = 26;
            lblPoliciesNote.Text = "info...";
            //
            // btnPolicies
            //
            btnPolicies.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPolicies.ImageAlign = ContentAlignment.MiddleLeft;
            btnPolicies.Location = new Point(275, 180);
            btnPolicies.Name = "btnPolicies";
            btnPolicies.Size = new Size(165, 24);
            btnPolicies.TabIndex = 1;
            btnPolicies.Text = "  Add/Remove &Policies...";
            btnPolicies.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnPolicies.UseVisualStyleBackColor = true;
            btnPolicies.Click += btnPolicies_Click;
            //
            // imgPolicies
            //
            imgPolicies.Location = new Point(12, 12);
            imgPolicies.Name = "imgPolicies";
            imgPolicies.Size = new Size(32, 32);
            imgPolicies.TabIndex = 20;
            imgPolicies.TabStop = false;
            //
            // lblPoliciesInfo
            //
            lblPoliciesInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPoliciesInfo.Location = new Point(62, 12);
            lblPoliciesInfo.Name = "lblPoliciesInfo";
            lblPoliciesInfo.Size = new Size(377, 32);
            lblPoliciesInfo.TabIndex = 19;
            lblPoliciesInfo.Text = "info...";
            //
            // tpUsers
            //
            tpUsers.Controls.Add(rptUsers);
            tpUsers.Controls.Add(imgUsersNote);
            tpUsers.Controls.Add(lblUsersNote);
            tpUsers.Controls.Add(imgUsers);
            tpUsers.Controls.Add(lblUsersInfo);
            tpUsers.Location = new Point(4, 22);
            tpUsers.Name = "tpUsers";
            tpUsers.Padding = new Padding(3);
            tpUsers.Size = new Size(450, 215);
            tpUsers.TabIndex = 2;
            tpUsers.Text = "Users";
            tpUsers.UseVisualStyleBackColor = true;
            //
            // rptUsers
            //
            ((Control)rptUsers).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)rptUsers).Location = new Point(11, 50);
            ((Control)rptUsers).Name = "rptUsers";
            ((AxHost)rptUsers).OcxState = (AxHost.State)resources.GetObject("rptUsers.OcxState");
            ((Control)rptUsers).Size = new Size(428, 124);
            ((Control)rptUsers).TabIndex = 28;
            rptUsers.KeyDownEvent += rptUsers_KeyDownEvent;
            rptUsers.MouseDownEvent += rptUsers_MouseDownEvent;
            //
            // imgUsersNote
            //
            imgUsersNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            imgUsersNote.Location = new Point(11, 180);
            imgUsersNote.Name = "imgUsersNote";
            imgUsersNote.Size = new Size(16, 16);
            imgUsersNote.TabIndex = 32;
            imgUsersNote.TabStop = false;
            //
            // lblUsersNote
            //
            lblUsersNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblUsersNote.Location = new Point(33, 180);
            lblUsersNote.Name = "lblUsersNote";
            lblUsersNote.Size = new Size(406, 32);
            lblUsersNote.TabIndex = 31;
            lblUsersNote.Text = "info...";
            //
            // imgUsers
            //
            imgUsers.Location = new Point(12, 12);
            imgUsers.Name = "imgUsers";
            imgUsers.Size = new Size(32, 32);
            imgUsers.TabIndex = 30;
            imgUsers.TabStop = false;
            //
            // lblUsersInfo
            //
            lblUsersInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblUsersInfo.Location = new Point(62, 12);
            lblUsersInfo.Name = "lblUsersInfo";
            lblUsersInfo.Size = new Size(377, 32);
            lblUsersInfo.TabIndex = 29;
            lblUsersInfo.Text = "info...";
            //
            // pnlOptions
            //
            pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlOptions.Controls.Add(Label3);
            pnlOptions.Controls.Add(btnExpiry);
            pnlOptions.Controls.Add(dtpExpiry);
            pnlOptions.Controls.Add(lblExpiryInfo);
            pnlOptions.Controls.Add(imgSummaryEmail);
            pnlOptions.Controls.Add(imgDigestEmail);
            pnlOptions.Controls.Add(imgDirectEmail);
            pnlOptions.Controls.Add(chkSummaryEmail);
            pnlOptions.Controls.Add(chkDirectEmail);
            pnlOptions.Controls.Add(chkDigestEmail);
            pnlOptions.Controls.Add(chkDirectAlert);
            pnlOptions.Controls.Add(imgDirectAlert);
            pnlOptions.Controls.Add(lblOptionsInfo);
            pnlOptions.Controls.Add(imgOptions);
            pnlOptions.Controls.Add(lblAlertsInfo);
            pnlOptions.Controls.Add(imgAlertOptions);
            pnlOptions.Location = new Point(0, 60);
            pnlOptions.Name = "pnlOptions";
            pnlOptions.Padding = new Padding(12);
            pnlOptions.Size = new Size(474, 263);
            pnlOptions.TabIndex = 23;
            pnlOptions.Visible = false;
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new Point(60, 182);
            Label3.Name = "Label3";
            Label3.Size = new Size(38, 13);
            Label3.TabIndex = 4;
            Label3.Text = "&Expiry:";
            //
            // btnExpiry
            //
            btnExpiry.BackgroundImageLayout = ImageLayout.Center;
            btnExpiry.Enabled = false;
            btnExpiry.Location = new Point(275, 179);
            btnExpiry.Name = "btnExpiry";
            btnExpiry.Size = new Size(22, 22);
            btnExpiry.TabIndex = 6;
            btnExpiry.UseVisualStyleBackColor = true;
            btnExpiry.Click += btnExpiry_Click;
            //
            // dtpExpiry
            //
            dtpExpiry.Checked = false;
            dtpExpiry.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            dtpExpiry.Format = DateTimePickerFormat.Custom;
            dtpExpiry.Location = new Point(120, 180);
            dtpExpiry.Name = "dtpExpiry";
            dtpExpiry.ShowCheckBox = true;
            dtpExpiry.ShowUpDown = true;
            dtpExpiry.Size = new Size(152, 20);
            dtpExpiry.TabIndex = 5;
            dtpExpiry.ValueChanged += dtpExpiry_ValueChanged;
            dtpExpiry.MouseWheel += dtpExpiry_MouseWheel;
            //
            // lblExpiryInfo
            //
            lblExpiryInfo.Location = new Point(119, 203);
            lblExpiryInfo.Name = "lblExpiryInfo";
            lblExpiryInfo.Size = new Size(324, 32);
            lblExpiryInfo.TabIndex = 48;
            lblExpiryInfo.Text = "info...";
            //
            // imgSummaryEmail
            //
            imgSummaryEmail.Location = new Point(247, 93);
            imgSummaryEmail.Name = "imgSummaryEmail";
            imgSummaryEmail.Size = new Size(16, 16);
            imgSummaryEmail.TabIndex = 47;
            imgSummaryEmail.TabStop = false;
            //
            // imgDigestEmail
            //
            imgDigestEmail.Location = new Point(120, 93);
            imgDigestEmail.Name = "imgDigestEmail";
            imgDigestEmail.Size = new Size(16, 16);
            imgDigestEmail.TabIndex = 46;
            imgDigestEmail.TabStop = false;
            //
            // imgDirectEmail
            //
            imgDirectEmail.Location = new Point(247, 70);
            imgDirectEmail.Name = "imgDirectEmail";
            imgDirectEmail.Size = new Size(16, 16);
            imgDirectEmail.TabIndex = 45;
            imgDirectEmail.TabStop = false;
            //
            // chkSummaryEmail
            //
            chkSummaryEmail.AutoSize = true;
            chkSummaryEmail.Location = new Point(269, 93);
            chkSummaryEmail.Name = "chkSummaryEmail";
            chkSummaryEmail.Size = new Size(76, 17);
            chkSummaryEmail.TabIndex = 3;
            chkSummaryEmail.Text = "Daily email";
            chkSummaryEmail.UseVisualStyleBackColor = true;
            //
            // chkDirectEmail
            //
            chkDirectEmail.AutoSize = true;
            chkDirectEmail.Location = new Point(269, 70);
            chkDirectEmail.Name = "chkDirectEmail";
            chkDirectEmail.Size = new Size(81, 17);
            chkDirectEmail.TabIndex = 1;
            chkDirectEmail.Text = "Direct email";
            chkDirectEmail.UseVisualStyleBackColor = true;
            //
            // chkDigestEmail
            //
            chkDigestEmail.AutoSize = true;
            chkDigestEmail.Location = new Point(142, 93);
            chkDigestEmail.Name = "chkDigestEmail";
            chkDigestEmail.Size = new Size(83, 17);
            chkDigestEmail.TabIndex = 2;
            chkDigestEmail.Text = "Hourly email";
            chkDigestEmail.UseVisualStyleBackColor = true;
            //
            // chkDirectAlert
            //
            chkDirectAlert.AutoSize = true;
            chkDirectAlert.Location = new Point(142, 70);
            chkDirectAlert.Name = "chkDirectAlert";
            chkDirectAlert.Size = new Size(77, 17);
            chkDirectAlert.TabIndex = 0;
            chkDirectAlert.Text = "Direct alert";
            chkDirectAlert.UseVisualStyleBackColor = true;
            //
            // imgDirectAlert
            //
            imgDirectAlert.Location = new Point(120, 70);
            imgDirectAlert.Name = "imgDirectAlert";
            imgDirectAlert.Size = new Size(16, 16);
            imgDirectAlert.TabIndex = 44;
            imgDirectAlert.TabStop = false;
            //
            // lblOptionsInfo
            //
            lblOptionsInfo.Location = new Point(119, 133);
            lblOptionsInfo.Name = "lblOptionsInfo";
            lblOptionsInfo.Size = new Size(324, 32);
            lblOptionsInfo.TabIndex = 38;
            lblOptionsInfo.Text = "info...";
            //
            // imgOptions
            //
            imgOptions.Location = new Point(54, 133);
            imgOptions.Name = "imgOptions";
            imgOptions.Size = new Size(32, 32);
            imgOptions.TabIndex = 43;
            imgOptions.TabStop = false;
            //
            // lblAlertsInfo
            //
            lblAlertsInfo.Location = new Point(119, 29);
            lblAlertsInfo.Name = "lblAlertsInfo";
            lblAlertsInfo.Size = new Size(324, 32);
            lblAlertsInfo.TabIndex = 33;
            lblAlertsInfo.Text = "info...";
            //
            // imgAlertOptions
            //
            imgAlertOptions.Location = new Point(54, 29);
            imgAlertOptions.Name = "imgAlertOptions";
            imgAlertOptions.Size = new Size(32, 32);
            imgAlertOptions.TabIndex = 42;
            imgAlertOptions.TabStop = false;
            //
            // frmAlertGroupWiz
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(474, 366);
            Controls.Add(btnBack);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            Controls.Add(Separator2);
            Controls.Add(pnlBanner);
            Controls.Add(pnlDetails);
            Controls.Add(pnlData);
            Controls.Add(pnlOptions);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAlertGroupWiz";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Alert Group Wizard";
            FormClosed += frmAlertGroupWiz_FormClosed;
            Load += frmAlertGroupWiz_Load;
            pnlBanner.ResumeLayout(false);
            pnlBanner.PerformLayout();
            ((ISupportInitialize)pbWizard).EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            ((ISupportInitialize)imgTypeInfo).EndInit();
            pnlData.ResumeLayout(false);
            tbPages.ResumeLayout(false);
            tpEvents.ResumeLayout(false);
            ((ISupportInitialize)rptEvents).EndInit();
            ((ISupportInitialize)imgEvents).EndInit();
            tpPolicies.ResumeLayout(false);
            ((ISupportInitialize)rptPolicies).EndInit();
            ((ISupportInitialize)imgPoliciesNote).EndInit();
            ((ISupportInitialize)imgPolicies).EndInit();
            tpUsers.ResumeLayout(false);
            ((ISupportInitialize)rptUsers).EndInit();
            ((ISupportInitialize)imgUsersNote).EndInit();
            ((ISupportInitialize)imgUsers).EndInit();
            pnlOptions.ResumeLayout(false);
            pnlOptions.PerformLayout();
            ((ISupportInitialize)imgSummaryEmail).EndInit();
            ((ISupportInitialize)imgDigestEmail).EndInit();
            ((ISupportInitialize)imgDirectEmail).EndInit();
            ((ISupportInitialize)imgDirectAlert).EndInit();
            ((ISupportInitialize)imgOptions).EndInit();
            ((ISupportInitialize)imgAlertOptions).EndInit();
            ResumeLayout(false);
        }
    }
}
