/*
 * Dialog that either creates a user (when no existing User is passed in) or edits one, and is
 * gated by the manager's PolicyControl permissions. The constructor captures the manager, its
 * callback, the company code and a read-only flag. Load then fills the login-type and company
 * lists, adapts the layout to the tenancy mode and the caller's rights, and copies an existing
 * user's values into the fields. Every edit re-enables OK. The OK handler validates the input,
 * builds a User or changes a clone, lets the callback cancel or take over, then calls CreateUser
 * or UpdateUser and stores the result in SelUser. The password button keeps _PwdInfo and _PwdSet
 * in sync for new users.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ObteTo.Gdm.Security.ResModule;

namespace ObteTo.Gdm.Security
{
    internal partial class frmUser
    {
        public frmUser(SecurityManager manager, User selItem, string companyCode)
        {
            InitializeComponent();
            // The callback may be null, and both OK paths check for that before using it.
            _MngRef = manager; _Callback = manager.AcquireCallback();
            _SelItem = selItem;
            // A null or empty companyCode falls back to the signed-in policy's company.
            _CompanyCode = string.IsNullOrEmpty(companyCode) ? _MngRef.PolicyControl.CompanyCode : companyCode;
            // A new user is never read-only. An existing user is read-only only when it is not the
            // current user and the policy denies update on its Uri.
            _ReadOnly = _SelItem != null && _SelItem.Id != _MngRef.PolicyControl.UserId && !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Supplies -1 as the fallback value, so an empty selection matches none of the login
            // types tested below.
            var login = cmbLoginType.GetSelData((AuthenticationMethod)(-1));
            var username = Strings.Trim(txtLoginName.Text);
            var fname = Strings.Trim(txtFirstName.Text);
            var lname = Strings.Trim(txtLastName.Text);
            // In multi-tenant mode, the selected company id is mapped to its code, with an empty
            // string if it is not found, and validation then rejects it. In other modes, the
            // policy's own company is always used.
            var compCode = ServerGlobals.IsMultiTenant ? _MngRef.Companies.GetCode(cmbCompany.GetSelData(0), string.Empty) : _MngRef.PolicyControl.CompanyCode;

            // The login name is always required. Outside MarketView, first and last names are also
            // required, and so is a company code in multi-tenant mode. For example, in MarketView
            // a user with only a login name passes.
            if (string.IsNullOrEmpty(username) || !ServerGlobals.IsMarketView && (string.IsNullOrEmpty(fname) || string.IsNullOrEmpty(lname) || ServerGlobals.IsMultiTenant && string.IsNullOrEmpty(compCode)))
            {
                TaskDialog.Show(LoadResString((int)LogRes.rs_invalid_fullname), TaskDialogIcon.Information);
                return;                
            }
            if (_SelItem == null) // create new
            {
                // The duplicate-name check runs only on create, because the login name is
                // read-only when editing.
                if (_MngRef.Users.Find(username) != null)
                {
                    TaskDialog.Show(LoadResString((int)LogRes.rs_user_exists, username), TaskDialogIcon.Information);
                    txtLoginName.SelectAll(); txtLoginName.Select();
                    return;
                }
                // _PwdSet becomes true only after the set-password dialog returns OK, and it is
                // cleared whenever another login type is chosen.
                if (login == AuthenticationMethod.Veldelia && !_PwdSet)
                {
                    TaskDialog.Show(LoadResString((int)LogRes.rs_pwd_notset), TaskDialogIcon.Information);
                    btnPwd.Select();
                    return;
                }
                var user = new User
                {
                    AuthenticationMethod = login,
                    Username = username,
                    FirstName = fname,
                    LastName = lname,
                    CompanyCode = compCode,
                    Company = Strings.Trim(cmbCompany.Text),
                    Department = Strings.Trim(txtDepartment.Text),
                    JobFunction = Strings.Trim(txtJob.Text),
                    ManagerName = Strings.Trim(txtManager.Text),
                    Telephone = Strings.Trim(txtPhone.Text),
                    Mobile = Strings.Trim(txtMobile.Text),
                    Email = Strings.Trim(txtEmail.Text),
                    AuditDisabled = chkDisableAudit.Checked
                };
                if (login == AuthenticationMethod.Windows)
                {
                    // For Windows logins, the lower-cased login name is stored as Password, so
                    // "Admin" becomes "admin". OpenId takes neither branch and leaves Password
                    // unset.
                    user.Password = Strings.LCase(username);
                }
                else if (login == AuthenticationMethod.Veldelia)
                {
                    user.Password = _PwdInfo.NewPassword;
                    // The OR keeps any option flags already on the new User and adds those chosen
                    // in the password dialog.
                    user.OptionFlags |= _PwdInfo.Options;
                }
                // Create rights are checked against the new user's own Uri, so they can depend on
                // the user being built.
                if (_MngRef.PolicyControl.CanCreate(user.Uri))
                {
                    if (_Callback != null)
                    {
                        // The callback may cancel, which leaves the dialog open. It may instead
                        // handle the action, which closes the dialog with DialogResult.None and
                        // skips CreateUser.
                        var arg = new DialogActionEventArgs(DialogAction.Create, user);
                        _Callback(this, arg);
                        if (arg.Cancel)
                            return;
                        if (arg.Handled)
                        {
                            DialogResult = DialogResult.None; Close();
                            return;
                        }
                    }
                    // CreateUser can replace user through ref. On false the dialog stays open so
                    // the input can be corrected.
                    if (_MngRef.CreateUser(ref user))
                    {
                        _MngRef.SelUser = user;
                        DialogResult = DialogResult.OK; Close();
                    }
                }
                else
                {
                    ErrorDialog.Show(GenericError.CreateDenied, LoadResString((int)LogRes.rs_obj_action_notallowed, user.Username));
                    txtLoginName.SelectAll(); txtLoginName.Select();
                }
            }
            else // update existing
            {
                if (_ReadOnly)
                {
                    // This is reached only if OK is clicked in view mode, because editing fields
                    // are disabled there.
                    ErrorDialog.Show(GenericError.ReadDenied, _SelItem.Uri);
                    return;
                }
                // Edits are applied to the object returned by Clone, and _SelItem is left as
                // loaded. Login name and login type are never changed on update.
                var user = _SelItem.Clone();
                user.FirstName = fname;
                user.LastName = lname;
                user.Company = Strings.Trim(cmbCompany.Text);
                user.Department = Strings.Trim(txtDepartment.Text);
                user.JobFunction = Strings.Trim(txtJob.Text);
                user.ManagerName = Strings.Trim(txtManager.Text);
                user.Telephone = Strings.Trim(txtPhone.Text);
                user.Mobile = Strings.Trim(txtMobile.Text);
                user.Email = Strings.Trim(txtEmail.Text);
                // MarketView keeps the stored company code, because its company combo is disabled.
                if (!ServerGlobals.IsMarketView)
                    user.CompanyCode = compCode;
                // _OnlyDetails is set in Load when the login group is hidden, so password and
                // audit settings are left untouched.
                if (!_OnlyDetails)
                {
                    if (login == AuthenticationMethod.Veldelia && _PwdSet)
                    {
                        user.Password = _PwdInfo.NewPassword;
                    }
                    // The checkbox is enabled only with full control over Users. Without it, the
                    // stored audit flag is kept.
                    if (chkDisableAudit.Enabled)
                        user.AuditDisabled = chkDisableAudit.Checked;
                }
                if (_Callback != null)
                {
                    var arg = new DialogActionEventArgs(DialogAction.Update, user);
                    _Callback(this, arg);
                    if (arg.Cancel)
                        return;
                    if (arg.Handled)
                    {
                        DialogResult = DialogResult.None; Close();
                        return;
                    }
                }
                if (_MngRef.UpdateUser(ref user))
                {
                    _MngRef.SelUser = user;
                    DialogResult = DialogResult.OK; Close();
                }
            }
        }

        private void btnPwd_Click(object sender, EventArgs e)
        {
            // For a new user, the entered names go into _PwdInfo before the dialog. After OK,
            // _PwdInfo is replaced by the manager's SelPassword and OK is enabled. For an existing
            // user, the change dialog works on its own PasswordInfo and leaves _PwdInfo alone.
            if (_SelItem == null)
            {
                _PwdInfo.SetUser(Strings.Trim(txtLoginName.Text), Strings.Trim(txtFirstName.Text), Strings.Trim(txtLastName.Text));
                if (_MngRef.ShowSetPassword(_PwdInfo) != DialogResult.OK)
                    return;
                _PwdInfo = _MngRef.SelPassword;
                _PwdSet = true; btnOK.Enabled = true;
            }
            else
                _MngRef.ShowChangeUserPassword(new PasswordInfo(_SelItem, _MngRef.ServerUri.Password));
        }

        private void cmbLoginType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLoginType.GetSelData((AuthenticationMethod)(-1)) == AuthenticationMethod.Veldelia) // login db changed
            {
                btnPwd.Text = _SelItem == null ? "Set &Password..." : "Change &Password...";
                btnPwd.Enabled = true; 
            }
            else
            {
                // Clearing _PwdSet means that switching away from Veldelia and back requires the
                // password to be set again before create succeeds.
                _PwdSet = false;
                btnPwd.Text = "Set &Password...";
                btnPwd.Enabled = false; 
            }
        }

        /// <summary>
        /// A shared handler for every editable field and the audit checkbox (wired in
        /// InitializeComponent). Any change enables OK.
        /// </summary>
        private void txtLoginName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
        }

        private void frmUser_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);

            pbLogin.Image = GlobalResources.LoadGlbResImage((int)GlbRes.glb_pwd);
            Label7.Text = LoadResString((int)LogRes.rs_logininfo);
            pbUser.Image = GlobalResources.LoadGlbResImage((int)GlbRes.glb_person);
            Label1.Text = LoadResString((int)LogRes.rs_userinfo);
            cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.Windows.GetDescription(), AuthenticationMethod.Windows));
            cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.Veldelia.GetDescription(), AuthenticationMethod.Veldelia));
            // The Key and SL login kinds have no 014 AuthenticationMethod (the base refused them): not offered.
            cmbLoginType.Items.Add(new ItemData(AuthenticationMethod.OpenId.GetDescription(), AuthenticationMethod.OpenId));
            // Veldelia is selected before Windows is removed, so tenant modes start with a valid
            // login type and cannot choose Windows.
            if (ServerGlobals.IsMultiTenant || ServerGlobals.IsTenant)
            {
                cmbLoginType.SelectByData(AuthenticationMethod.Veldelia);
                cmbLoginType.RemoveByData(AuthenticationMethod.Windows);
                if (ServerGlobals.IsMultiTenant)
                {
                    GlobalResources.AddFieldReqIcon(cmbCompany);
                    cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbCompany.MaxLength = 32767;
                    _MngRef.PopulateSecurityList(cmbCompany, SecurityType.Companies, PopulateOption.None);
                    cmbCompany.SelectByData(_MngRef.Companies.GetId(_CompanyCode));
                    // The company stays editable only when the context company is not found in the
                    // list. For example, a code with no matching id gives SelectedIndex -1 and
                    // leaves the combo enabled.
                    cmbCompany.Enabled = cmbCompany.SelectedIndex == -1;
                }
                else if (ServerGlobals.IsTenant)
                {
                    lblCompany.Visible = false; cmbCompany.Visible = false;
                    // gbUser is anchored top and bottom, so it shrinks by the same 24 pixels and
                    // its bottom-anchored fields move up over the hidden company row.
                    Height -= 24;
                }
            }
            else
            {
                cmbLoginType.SelectByData(AuthenticationMethod.Windows);
                cmbCompany.MaxLength = 75;
                // Without tenancy, the company is free text of up to 75 characters, with
                // suggestions taken from existing users' companies.
                _MngRef.Dialogs.PopulateList(cmbCompany, _MngRef.Users.QuickList(p => p.Company));
            }
            GlobalResources.AddFieldReqIcon(new Control[] { cmbLoginType, txtLoginName, btnPwd, txtFirstName, txtLastName });
            ResumeLayout();

            // Without update rights on Users or on this user, only personal details remain. gbUser
            // moves from y=152 to gbLogin's y=8, which is 144 pixels, and the form shrinks by the
            // same amount. The Top|Left anchor stops gbUser itself from shrinking.
            if (_SelItem != null && (!_MngRef.PolicyControl.CanUpdate(SecurityType.Users) || !_MngRef.PolicyControl.CanUpdate(_SelItem.Uri)))
            {
                SuspendLayout();
                gbLogin.Visible = false;
                gbUser.Location = gbLogin.Location; gbUser.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                Height -= 144;
                ResumeLayout();
                _OnlyDetails = true;
            }


            txtDepartment.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.Department).ToArray());
            txtJob.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.JobFunction).ToArray());
            txtManager.AutoCompleteCustomSource.AddRange(_MngRef.Users.QuickList(p => p.ManagerName).ToArray());

            if (_SelItem != null) // update existing user
            {
                // Selecting the type fires cmbLoginType_SelectedIndexChanged, which enables btnPwd
                // for Veldelia. The next lines must run after it to apply the real rules.
                cmbLoginType.SelectByData(_SelItem.AuthenticationMethod);
                txtLoginName.Text = _SelItem.Username;
                chkDisableAudit.Checked = _SelItem.AuditDisabled;
                chkDisableAudit.Enabled = _MngRef.PolicyControl.HasFullControl(SecurityType.Users);
                // The password button is enabled only for a Veldelia user who is editing their own
                // account.
                btnPwd.Enabled = _SelItem.AuthenticationMethod == AuthenticationMethod.Veldelia && _SelItem.Id == _MngRef.PolicyControl.UserId;
                txtFirstName.Text = _SelItem.FirstName;
                txtLastName.Text = _SelItem.LastName;
                txtDepartment.Text = _SelItem.Department;
                txtJob.Text = _SelItem.JobFunction;
                txtManager.Text = _SelItem.ManagerName;
                txtPhone.Text = _SelItem.Telephone;
                txtMobile.Text = _SelItem.Mobile;
                txtEmail.Text = _SelItem.Email;
                if (ServerGlobals.IsMultiTenant)
                {
                    cmbCompany.SelectByData(_MngRef.Companies.GetId(_SelItem.CompanyCode));
                    // In multi-tenant mode, an existing user's company cannot be changed.
                    cmbCompany.Enabled = false;
                }
                else
                    cmbCompany.Text = _SelItem.Company;
                _PwdInfo = new PasswordInfo(_SelItem);
                txtLoginName.ReadOnly = true;
                cmbLoginType.Enabled = false;
                if (_ReadOnly)
                {
                    Text = LoadResString((int)LogRes.rs_viewing, Text);
                    // View mode makes every detail read-only and disables password, company and
                    // audit controls. The title is wrapped by the viewing resource text.
                    new[] { txtFirstName, txtLastName, txtDepartment, txtEmail, txtJob, txtManager, txtMobile, txtPhone }.SetReadOnlyState(true);
                    new Control[] { btnPwd, cmbCompany, chkDisableAudit }.SetEnabledState(false);
                }
                else if (ServerGlobals.IsMarketView)
                {
                    // MarketView locks the details but leaves the audit checkbox as set above.
                    new[] { txtFirstName, txtLastName, txtDepartment, txtEmail, txtJob, txtManager, txtMobile, txtPhone }.SetReadOnlyState(true);
                    new Control[] { btnPwd, cmbCompany }.SetEnabledState(false);
                }
            }
            else
            {
                // A new user starts with ChangePasswordAtNextLogon in _PwdInfo, which is handed to
                // the set-password dialog.
                _PwdInfo = new PasswordInfo(LoginOption.ChangePasswordAtNextLogon);
            }
            txtLoginName.Select();
            // This must come last, because filling the fields above fired the change handlers and
            // enabled OK.
            btnOK.Enabled = false;
        }

        private void frmUser_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_users");
        }

        private void frmUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Brings the owning window back to the front once the dialog closes.
            Owner?.Activate();
        }

        /// <summary>
        /// Disposes the designer container first, and calls base disposal in finally even if that
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private readonly SecurityManager _MngRef;
        /// <summary>
        /// Null when the manager returns no callback. It lets the host cancel or take over a Create
        /// or Update.
        /// </summary>
        private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
        private readonly string _CompanyCode;
        private readonly User _SelItem;
        private readonly bool _ReadOnly;
        private PasswordInfo _PwdInfo;
        /// <summary>
        /// _PwdSet is true once a password has been set for a new Veldelia user. _OnlyDetails is
        /// set when the login group is hidden for lack of update rights.
        /// </summary>
        private bool _PwdSet, _OnlyDetails;
    }
}
