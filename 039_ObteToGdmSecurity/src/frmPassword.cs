/*
 * Shows one dialog for setting, changing or resetting a password on a PasswordInfo supplied by a
 * SecurityManager, switching its layout by dialog kind when loaded. Typing in any password box
 * refreshes the strength bar and enables OK only when every box that kind uses holds non-blank
 * text. Pressing OK runs the checks in a fixed order: old password, minimum length, strength, then
 * the retyped match. A passing entry is either applied at once through the manager or left on the
 * manager's SelPassword for the caller.
 */
using System;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    ///     パスワードの設定、変更、リセットのためのダイアログフォームです。
    /// </summary>
    internal partial class frmPassword : Form
    {
        /// <summary>
        /// Manager that supplies the password policy and, in update mode, performs the change or
        /// reset.
        /// </summary>
        private readonly SecurityManager _MngRef;
        private readonly PasswordDialogKind _Kind;
        /// <summary>
        /// Item being edited; the OK handler writes NewPassword and, outside change mode, Options
        /// onto it.
        /// </summary>
        private PasswordInfo _SelItem;
        /// <summary>
        /// False unless the four-argument constructor passes true; decides whether OK applies the
        /// password itself or hands the item back.
        /// </summary>
        private readonly bool _Update;

        /// <summary>
        /// Each failed check warns, moves focus to the offending box and returns with the dialog
        /// still open; only a full pass sets DialogResult.OK and closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var oldPwd = txtOldPwd.Text;
            var pwd = txtNewPwd.Text;
            var retypedPwd = txtRetypePwd.Text;

            // check old password
            if (_Kind == PasswordDialogKind.ChangePassword)
            {
                // Ordinal comparison is case-sensitive and ignores culture, so the old password
                // must match the stored one exactly.
                if (string.CompareOrdinal(oldPwd, _SelItem.OriginalPassword) != 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(103), TaskDialogIcon.Warning);
                    txtOldPwd.Select();
                    return;
                }

                if (string.CompareOrdinal(oldPwd, pwd) == 0)
                {
                    TaskDialog.Show(ResModule.LoadResString(106), TaskDialogIcon.Warning);
                    txtNewPwd.Select();
                    return;
                }
            }
            else
            {
                // correct the ChangePassword option
                if (chkChangePwd.Checked)
                {
                    // Options is updated before the checks below, so the flag already sits on
                    // _SelItem even if a later check rejects the entry.
                    _SelItem.Options |= LoginOption.ChangePasswordAtNextLogon;
                }
                else
                {
                    _SelItem.Options &= ~LoginOption.ChangePasswordAtNextLogon;
                }
            }

            // does the new password meet the minimum length requirement?
            if (Strings.Len(pwd) < _SelItem.MinLength)
            {
                // The 50 passed here matches the MaxLength of all three text boxes.
                TaskDialog.Show(ResModule.LoadResString(105, _SelItem.MinLength, _SelItem.MinLength, 50),
                    TaskDialogIcon.Warning);
                txtNewPwd.Select();
                return;
            }

            // does the new password conform with the strength requirement?
            if (_SelItem.Strength > PasswordStrength.None && GetPwdStrength() < _SelItem.Strength)
            {
                // Reached only when the policy asks for more than None; a Strong requirement gets
                // its own wording, any lower level names the required strength.
                TaskDialog.Show(
                    _SelItem.Strength == PasswordStrength.Strong
                        ? ResModule.LoadResString(210, "must be Strong")
                        : ResModule.LoadResString(210, string.Format("should be at least {0}", _SelItem.Strength)),
                    TaskDialogIcon.Warning);
                txtNewPwd.Select();
                return;
            }

            // Comes after the length and strength checks, so a weak password is reported before a
            // mismatch.
            if (string.CompareOrdinal(pwd, retypedPwd) != 0)
            {
                TaskDialog.Show(ResModule.LoadResString(104), TaskDialogIcon.Warning);
                txtRetypePwd.Select();
            }
            else
            {
                // apply password to selected user
                _SelItem.NewPassword = pwd;

                // NewPassword has no case in this switch, so in update mode it closes with OK
                // without a manager call.
                if (_Update)
                {
                    switch (_Kind)
                    {
                        case PasswordDialogKind.ChangePassword:
                            // A false result keeps the dialog open so the user can retry or
                            // cancel.
                            if (_MngRef.ChangeUserPassword(_SelItem) == false)
                            {
                                return;
                            }

                            break;
                        case PasswordDialogKind.ResetPassword:
                            if (_MngRef.ResetUserPassword(_SelItem) == false)
                            {
                                return;
                            }

                            break;
                    }
                }
                else
                {
                    // Without update, the caller reads the accepted item back from the manager's
                    // SelPassword.
                    _MngRef.SelPassword = _SelItem;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Scores the new-password text against the user's login id, names and minimum length, so
        /// that personal data can lower the rating.
        /// </summary>
        private PasswordStrength GetPwdStrength()
        {
            return PasswordInfo.GetStrength(txtNewPwd.Text, _SelItem.LoginId, _SelItem.FirstName, _SelItem.LastName,
                _SelItem.MinLength);
        }

        /// <summary>
        /// Shared GotFocus handler for all three password boxes; selecting all lets a retyped value
        /// replace the old one.
        /// </summary>
        private void txtNewPwd_GotFocus(object sender, EventArgs e)
        {
            var s = (TextBox)sender;
            s.SelectAll();

            // The edit filter is attached afresh on each focus, to whichever box sent the event.
            GdmGlobals.EditFilter.Attach(s, EditFilterType.Passwords, "[A-Z][a-z][0-9] `~!@#$%^*()_+-={}|[]\\:\";'<>?,./");
        }

        /// <summary>
        /// Shared TextChanged handler for all three boxes; OK starts disabled in the designer and
        /// only this handler enables it.
        /// </summary>
        private void txtOldPwd_TextChanged(object sender, EventArgs e)
        {
            // Only edits to the new password move the strength bar; old and retyped text do not.
            if (sender.Equals(txtNewPwd))
            {
                psbStrength.SetStrength(GetPwdStrength());
            }

            switch (_Kind)
            {
                case PasswordDialogKind.NewPassword:
                case PasswordDialogKind.ResetPassword:
                    // The old-password box is hidden in these kinds, so it is left out of the
                    // test.
                    btnOK.Enabled = !string.IsNullOrWhiteSpace(txtNewPwd.Text) &&
                                    !string.IsNullOrWhiteSpace(txtRetypePwd.Text);
                    break;
                case PasswordDialogKind.ChangePassword:
                    btnOK.Enabled = !string.IsNullOrWhiteSpace(txtOldPwd.Text) &&
                                    !string.IsNullOrWhiteSpace(txtNewPwd.Text) &&
                                    !string.IsNullOrWhiteSpace(txtRetypePwd.Text);
                    break;
            }
        }

        private void lnkPwdStrength_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpManager.ShowHelp("idh_strong_passwords");
        }

        private void frmPassword_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpManager.ShowHelp("idh_change_password");
        }

        /// <summary>
        /// Layout is suspended while controls are hidden, moved and resized, then resumed once at
        /// the end.
        /// </summary>
        private void frmPassword_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            // adjust control appearance
            SettingsManager.ApplyTheme(this);
            GlobalResources.AddFieldReqIcon(new Control[] { txtOldPwd, txtNewPwd, txtRetypePwd });
            pbPwd.Image = GlobalResources.LoadGlbResImage(1629);

            // adjust user interface
            switch (_Kind)
            {
                case PasswordDialogKind.NewPassword:
                    Text = "Set Password";
                    lblPwdInfo.Text = ResModule.LoadResString(101);
                    lblNewPwd.Text = "&Password:";
                    chkChangePwd.Checked = _SelItem.Options.HasFlag(LoginOption.ChangePasswordAtNextLogon);
                    // Hiding the old panel and moving the new panel to its spot lifts it from y 72
                    // to y 40 with designer values, and the form shrinks by 30 - 2 = 28 pixels.
                    pnlOld.Visible = false;
                    pnlNew.Location = pnlOld.Location;
                    Height -= pnlOld.Height - 2;
                    txtNewPwd.Select();
                    break;
                case PasswordDialogKind.ChangePassword:
                    lblPwdInfo.Text = ResModule.LoadResString(102);
                    Text = "Change Password";
                    chkChangePwd.Visible = false;
                    // With the designer's 17-pixel checkbox, OK moves from 130 to 107, Cancel
                    // follows, and the panel becomes 107 + 24 + 8 = 139 pixels high.
                    btnOK.Top -= chkChangePwd.Height + 6;
                    btnCancel.Top = btnOK.Top;
                    pnlNew.Height = btnOK.Top + btnOK.Height + 8;
                    Height -= chkChangePwd.Height + 2;
                    txtOldPwd.Select();
                    break;
                case PasswordDialogKind.ResetPassword:
                    Text = "Reset Password";
                    lblPwdInfo.Text = ResModule.LoadResString(101);
                    lblNewPwd.Text = "&Password:";
                    // A reset always requires a new password at next logon, and the box is locked
                    // so the user can't clear it.
                    chkChangePwd.Checked = true;
                    chkChangePwd.Enabled = false;
                    pnlOld.Visible = false;
                    pnlNew.Location = pnlOld.Location;
                    Height -= pnlOld.Height - 2;
                    txtNewPwd.Select();
                    break;
            }

            ResumeLayout();
        }

        private void frmPassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            // if launched by an asynchronous task, return focus to the parent form
            Owner?.Activate();
        }

        #region " construction... "

        /// <summary>
        ///     should be used for the synchronous action
        /// </summary>
        public frmPassword(SecurityManager manager, PasswordInfo selItem, PasswordDialogKind kind)
        {
            // Controls must exist before the fields below; the policy step runs before Load and
            // OK, which read MinLength and Strength.
            InitializeComponent();

            this._MngRef = manager;
            this._SelItem = selItem;
            this._Kind = kind;

            // An item with no policy takes the manager's PolicyControl; an item that has one only
            // has it validated.
            if (!_SelItem.HasPasswordPolicy)
            {
                _SelItem.SetPasswordPolicy(_MngRef.PolicyControl);
            }
            else
            {
                _SelItem.ValidatePasswordPolicy();
            }
        }

        /// <summary>
        ///     should be used for the asynchronous action
        /// </summary>
        /// <param name="update"><c>true</c> to execute asynchronously</param>
        /// <remarks>
        ///     this interface is only used by the Change/Reset password menu on the user manager
        /// </remarks>
        public frmPassword(SecurityManager manager, PasswordInfo selItem, PasswordDialogKind kind, bool update) : this(manager, selItem, kind)
        {
            // execute asynchronously
            this._Update = update;
        }

        #endregion
    }
}
