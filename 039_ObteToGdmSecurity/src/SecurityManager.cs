using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;

using Ixbetia;
using Ixbetia.WinACL;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    /// Provides an interface to manage the security
    /// </summary>
    public partial class SecurityManager : Ixbetia.WinACL.Dialogs, IGdmBaseAPI, IDialogsContext, ITransformContext,
        IStoreBase, ISecurityLists, IManagedSecurityActions, IPopulateLists<SecurityType>, IDisposable
    {
        private readonly DialogsManager _Dialogs;
        // The master transform manager that will be used by all transform related dialogs.
        private TransformManager _Transforms;

        // The API interface API class to use for full sever communication.
        private GdmBaseActions _API;
        private Boolean _CompositeView;
        private PasswordInfo _SelPassword;
        private List<OnStatusEventHandler> e_OnStatus;

        private Policies _Policies;
        private PolicyGroups _PolicyGroups;
        private Workgroups _Workgroups;
        private CompanyInfos _Companies;
        private Users _Users;

        private User _SelUser;
        private Users _SelUsers;
        private CompanyInfo _SelCompany;
        private CompanyInfos _SelCompanies;
        private PolicyGroup _SelPolicyGroup;
        private PolicyGroups _SelPolicyGroups;
        private Workgroup _SelWorkgroup;
        private Workgroups _SelWorkgroups;
        private Policy _SelPolicy;
        private Policies _SelPolicies;

        private ServerSettings _ServerSettings;
        private ServerSetting _SelServerSetting;
        private ServerSettings _SelServerSettings;

        private List<ExecutionEventHandler> e_OnServerSetting;
        private List<ExecutionEventHandler> e_OnPolicy;
        private List<ExecutionEventHandler> e_OnPolicyGroup;
        private List<ExecutionEventHandler> e_OnWorkgroup;
        private List<ExecutionEventHandler> e_OnUser;
        private List<ExecutionEventHandler> e_OnCompany;

        private AuditPolicies _AuditPolicies;
        private AuditEvents _AuditEvents;

        private List<ExecutionEventHandler> e_OnAuditAction;
        private List<ExecutionEventHandler> e_OnAuditPolicy;

        /// <summary>
        /// Gets the master interface used to communicate with the server.
        /// </summary>
        protected internal GdmBaseActions API
        {
            get { return this._API; }
        }

        #region Password methods

        /// <summary>
        /// Provides a GDM server password dialog interface to perform a reset password capability.
        /// </summary>
        /// <param name="password">An existing password to use as a template to create the dialog request</param>
        /// <param name="owner">The owner window to assign this modal dialog to</param>
        /// <returns>A value indicating the dialog process exit reason</returns>
        public DialogResult ShowResetPassword(PasswordInfo password, IWin32Window owner = null)
        {
            WaitCursor.Show();
            // The previous selection is cleared before the dialog opens, so SelPassword holds only
            // what this dialog sets.
            this._SelPassword = default(PasswordInfo);

            // A null owner falls back to the active form, which is itself null when no form of
            // this application has focus.
            if (owner == null)
                owner = Form.ActiveForm;

            using (var dlg = new frmPassword(this, password, PasswordDialogKind.ResetPassword))
            {
                // The result is also stored in DialogResult so callers can read it after this
                // method returns.
                return this.DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Provides a GDM server password dialog interface to perform a change password capability.
        /// </summary>
        /// <param name="password">An existing password to use as a template to create the dialog request</param>
        /// <param name="owner">The owner window to assign this modal dialog to</param>
        /// <returns>A value indicating the dialog process exit reason</returns>
        public DialogResult ShowChangePassword(PasswordInfo password, IWin32Window owner = null)
        {
            WaitCursor.Show();
            this._SelPassword = default(PasswordInfo);

            if (owner == null)
                owner = Form.ActiveForm;

            using (var dlg = new frmPassword(this, password, PasswordDialogKind.ChangePassword))
            {
                return this.DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Provides a GDM server password dialog interface to create a new account password capability.
        /// </summary>
        /// <param name="password">An existing password to use as a template to create the dialog request</param>
        /// <param name="owner">The owner window to assign this modal dialog to</param>
        /// <returns>A value indicating the dialog process exit reason</returns>
        public DialogResult ShowSetPassword(PasswordInfo password, IWin32Window owner = null)
        {
            WaitCursor.Show();
            this._SelPassword = default(PasswordInfo);

            if (owner == null)
                owner = Form.ActiveForm;

            using (var dlg = new frmPassword(this, password, PasswordDialogKind.NewPassword))
            {
                return this.DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Provides a GDM server password dialog interface to perform a reset user password capability.
        /// </summary>
        /// <param name="password">An existing password to use as a template to create the dialog request</param>
        /// <param name="owner">The owner window to assign this modal dialog to</param>
        /// <returns>A value indicating the dialog process exit reason</returns>
        public DialogResult ShowResetUserPassword(PasswordInfo password, IWin32Window owner = null)
        {
            // Two checks run in order: update rights on the User type first, then on the specific
            // account's Uri. Either refusal returns Abort before the wait cursor is shown or the
            // selected password is cleared.
            if (!this.PolicyControl.CanUpdate(SecurityType.Users))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                return this.DialogResult = DialogResult.Abort;
            }

            if (!this.PolicyControl.CanUpdate(password.Uri))
            {
                ErrorDialog.Show(GenericError.AccessDenied, password.Uri);
                return this.DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();
            this._SelPassword = default(PasswordInfo);

            if (owner == null)
                owner = Form.ActiveForm;

            // The trailing true selects the user-account form of the dialog; the plain
            // ShowResetPassword call leaves it off.
            using (var dlg = new frmPassword(this, password, PasswordDialogKind.ResetPassword, true))
            {
                this.DialogResult = dlg.ShowDialog(owner);
            }

            // Cancel, Abort and every other non-OK result return at once, so the success message
            // appears only for OK.
            if (this.DialogResult != DialogResult.OK)
                return this.DialogResult;

            // Pending window messages are pumped so the closed dialog is gone from the screen
            // before the task dialog opens.
            Application.DoEvents();
            TaskDialog.Show("Reset Password", ResModule.LoadResString(146),
                TaskDialogIcon.Information, TaskDialogButton.OK);

            return this.DialogResult;
        }

        /// <summary>
        /// Provides a GDM server password dialog interface to perform a change user password capability.
        /// </summary>
        public DialogResult ShowChangeUserPassword(IWin32Window owner = null)
        {
            // This builds a template from the current user and the password held in the server
            // URI. The overload below then requires that login to match the API login.
            return ShowChangeUserPassword(new PasswordInfo(GetCurrentUser(), this.ServerUri.Password), owner);
        }

        /// <summary>
        /// Provides a GDM server password dialog interface to perform a change user password capability.
        /// </summary>
        /// <param name="password">An existing password to use as a template to create the dialog request</param>
        /// <param name="owner">The owner window to assign this modal dialog to</param>
        /// <returns>A value indicating the dialog process exit reason</returns>
        public DialogResult ShowChangeUserPassword(PasswordInfo password, IWin32Window owner = null)
        {
            if (String.Compare(password.LoginId, this.API.LoginId, StringComparison.OrdinalIgnoreCase) != 0)
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                return this.DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();
            this._SelPassword = default(PasswordInfo);

            if (owner == null)
                owner = Form.ActiveForm;

            using (var dlg = new frmPassword(this, password, PasswordDialogKind.ChangePassword, true))
            {
                this.DialogResult = dlg.ShowDialog(owner);
            }

            if (this.DialogResult != DialogResult.OK)
                return this.DialogResult;

            Application.DoEvents();
            TaskDialog.Show("Change Password", ResModule.LoadResString(145),
                TaskDialogIcon.Information, TaskDialogButton.OK);

            return this.DialogResult;
        }

        /// <summary>
        /// Gets or sets the selected password generated by th FrmPassword dialog.
        /// </summary>
        public PasswordInfo SelPassword
        {
            get { return this._SelPassword; }

            protected internal set { this._SelPassword = value; }
        }


        internal Boolean ResetUserPassword(PasswordInfo password)
        {
            using (new WaitCursor())
            {
                if (this.API.ResetUserPassword(password.LoginId, password.NewPassword))
                    return true;
            }

            // An error dialog appears only when the API recorded an exception. A plain false
            // result with no exception returns false without showing anything.
            if (this.API.HasException)
                TaskDialog.Show("Reset Password", ResModule.LoadResString(211),
                    this.API.Exception, TaskDialogIcon.Stop, TaskDialogButton.OK);

            return false;
        }

        internal Boolean ChangeUserPassword(PasswordInfo password)
        {
            using (new WaitCursor())
            {
                // The stored server URI is cloned before the new password is written, so the live
                // ServerUri stays unchanged until Dialogs.UpdateServerPassword takes the copy.
                // This step runs only after the server accepts the change, which keeps the client
                // from holding a password the server never set.
                if (this.API.ChangeUserPassword(password.OriginalPassword, password.NewPassword))
                {
                    var svrUri = this.ServerUri.Clone();
                    svrUri.Password = password.NewPassword;
                    this.Dialogs.UpdateServerPassword(svrUri);
                    return true;
                }
            }

            // As with reset, a refused change with no recorded exception returns false without
            // telling the user.
            if (this.API.HasException)
                TaskDialog.Show("Change Password", ResModule.LoadResString(212),
                    this.API.Exception, TaskDialogIcon.Stop, TaskDialogButton.OK);

            return false;
        }

        #endregion

        #region Dialog Security List population methods

        /// <summary>
        /// An extension to the WinACL.ComboBox object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ComboBox control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        public void PopulateSecurityList(ComboBox control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the WinACL.ComboBox object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ComboBox control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        public void PopulateSecurityList(ComboBox control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            // Without create rights on the type, AllowNew is cleared whatever the caller passed,
            // so no "new" entry is offered. The AutoCompleteStringCollection overloads do no such
            // check because they take no options.
            if (!this.PolicyControl.CanCreate(type))
                options &= ~PopulateOption.IncludeOtherLink;

            control.Populate(EnumSecurityList(type, filter),
                p => new ItemData(p.Key, p.Value), options);
        }

        /// <summary>
        /// An extension to the WinACL.ListBox object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ListBox control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        public void PopulateSecurityList(ListBox control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the WinACL.ListBox object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ListBox control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        public void PopulateSecurityList(ListBox control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            if (!this.PolicyControl.CanCreate(type))
                options &= ~PopulateOption.IncludeOtherLink;

            control.Populate(EnumSecurityList(type, filter),
                p => new ItemData(p.Key, p.Value), options);
        }

        /// <summary>
        /// An extension to the standard StringCollection object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The StringCollection control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        public void PopulateSecurityList(AutoCompleteStringCollection control, SecurityType type)
        {
            PopulateSecurityList(control, type, null);
        }

        /// <summary>
        /// An extension to the standard StringCollection object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The StringCollection control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        public void PopulateSecurityList(AutoCompleteStringCollection control, SecurityType type, Object filter)
        {
            control.Populate(EnumSecurityList(type, filter), p => p.Key);
        }

        /// <summary>
        /// An extension to the Extreme PropertyGrid that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The PropertyGridItem control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(PropertyGridItem control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the Extreme PropertyGrid that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The PropertyGridItem control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(PropertyGridItem control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            if (!this.PolicyControl.CanCreate(type))
                options &= ~PopulateOption.IncludeOtherLink;

            control.Populate(EnumSecurityList(type, filter), options);
        }

        /// <summary>
        /// An extension to the Extreme ReportControl that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportColumn control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportColumn control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the Extreme ReportControl that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportColumn control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportColumn control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            // A report column is filled through its EditOptions, so the AllowNew check happens in
            // that overload.
            PopulateSecurityList(control.EditOptions, type, filter, options);
        }

        /// <summary>
        /// An extension to the Extreme ReportControl object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportRecordItem control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportRecordItem control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the Extreme ReportControl object that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportRecordItem control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportRecordItem control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            if (!this.PolicyControl.CanCreate(type))
                options &= ~PopulateOption.IncludeOtherLink;

            control.Populate(EnumSecurityList(type, filter), options);
        }

        /// <summary>
        /// An extension to the Extreme ReportControl that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportRecordItemEditOptions control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportRecordItemEditOptions control, SecurityType type, PopulateOption options = PopulateOption.None)
        {
            PopulateSecurityList(control, type, null, options);
        }

        /// <summary>
        /// An extension to the WinACL.ReportControl that enables lists to be atomatically populated
        /// to the SecurityType connection capabilities.
        /// </summary>
        /// <param name="control">The ReportRecordItemEditOptions control to populate</param>
        /// <param name="type">The security type list to populate the control with</param>
        /// <param name="filter">The optional filtering to be applied to the selected security asset</param>
        /// <param name="options">The options to consider for the set operation</param>
        [CLSCompliant(false)]
        public void PopulateSecurityList(ReportRecordItemEditOptions control, SecurityType type, Object filter, PopulateOption options = PopulateOption.None)
        {
            if (!this.PolicyControl.CanCreate(type))
                options &= ~PopulateOption.IncludeOtherLink;

            control.Populate(EnumSecurityList(type, filter), options);
        }

        /// <summary>
        /// This yields pairs of display text and Id. Items are produced lazily, so the backing
        /// lists are read only when the result is enumerated. A type not listed below, such as
        /// ServerSCM, yields an empty sequence.
        /// </summary>
        private IEnumerable<KeyValuePair<string, Int32>> EnumSecurityList(SecurityType type, Object filter)
        {
            switch (type)
            {
                case SecurityType.Policies:
                    foreach (var policy in Policies)
                        yield return new KeyValuePair<String, Int32>(policy.Uri ?? String.Empty, policy.Id);
                    break;

                case SecurityType.PolicyGroups:
                    foreach (var group in PolicyGroups)
                        yield return new KeyValuePair<String, Int32>(group.Name ?? String.Empty, group.Id);
                    break;

                case SecurityType.Users:
                    // A non-null filter is passed to Convert.ToBoolean, which throws if the value
                    // cannot be converted. When it is true, users are listed by display name in
                    // list order. Otherwise, including a null filter, they are listed by username
                    // sorted ordinally by OrderBy's default comparer.
                    if (filter != null && Convert.ToBoolean(filter))
                    {
                        foreach (var user in Users)
                            yield return new KeyValuePair<String, Int32>(user.DisplayName ?? String.Empty, user.Id);
                    }
                    else
                    {
                        foreach (var user in Users.OrderBy(user => user.Username))
                            yield return new KeyValuePair<String, Int32>(user.Username ?? String.Empty, user.Id);
                    }
                    break;

                case SecurityType.Workgroups:
                    foreach (var workgroup in Workgroups)
                        yield return new KeyValuePair<String, Int32>(workgroup.Name ?? String.Empty, workgroup.Id);
                    break;

                case SecurityType.Companies:
                    // Unlike the other cases, a null company name is not replaced with an empty
                    // string.
                    foreach (var user in Companies)
                        yield return new KeyValuePair<String, Int32>(user.Name, user.Id);
                    break;

                case SecurityType.AuditEvents:
                    foreach (var user in AuditEvents)
                        yield return new KeyValuePair<String, Int32>(user.Name ?? String.Empty, user.Id);
                    break;

                case SecurityType.AuditPolicies:
                    foreach (var user in AuditPolicies)
                        yield return new KeyValuePair<String, Int32>(user.Uri ?? String.Empty, user.Id);
                    break;

                case SecurityType.AuditEventCategories:
                    // Both enum cases come from the enum definitions, not the server. Each entry's
                    // text is the member name and its Id is the numeric value; for example, a
                    // member equal to 3 gives the pair with Id 3.
                    foreach (var item in Enum.GetValues(typeof(AuditEventCategory)))
                        yield return new KeyValuePair<String, Int32>(item.ToString(), (Int32) item);
                    break;

                case SecurityType.AuditActionKinds:
                    foreach (var item in Enum.GetValues(typeof(AuditActionKind)))
                        yield return new KeyValuePair<String, Int32>(item.ToString(), (Int32) item);
                    break;
            }
        }

        #region IPopulateLists<SecurityType> Members

        void IPopulateLists<SecurityType>.PopulateList(ComboBox control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ComboBox control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ListBox control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ListBox control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(AutoCompleteStringCollection control, SecurityType type)
        {
            PopulateSecurityList(control, type);
        }

        void IPopulateLists<SecurityType>.PopulateList(AutoCompleteStringCollection control, SecurityType type, Object filter)
        {
            PopulateSecurityList(control, type, filter);
        }

        void IPopulateLists<SecurityType>.PopulateList(PropertyGridItem control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(PropertyGridItem control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportColumn control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportColumn control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportRecordItem control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportRecordItem control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportRecordItemEditOptions control, SecurityType type, PopulateOption options)
        {
            PopulateSecurityList(control, type, options);
        }

        void IPopulateLists<SecurityType>.PopulateList(ReportRecordItemEditOptions control, SecurityType type, Object filter, PopulateOption options)
        {
            PopulateSecurityList(control, type, filter, options);
        }

        IEnumerable<KeyValuePair<string, int>> IPopulateLists<SecurityType>.EnumList(SecurityType type, Object filter)
        {
            return EnumSecurityList(type, filter);
        }

        /// <summary>
        /// Only users, workgroups, companies and policy groups can be looked up this way. Every
        /// other type returns null, so callers must check the result.
        /// </summary>
        IFindable<IMetaType> IPopulateLists<SecurityType>.GetList(SecurityType type)
        {
            switch (type)
            {
                case SecurityType.Users:
                    return Users;
                case SecurityType.Workgroups:
                    return Workgroups;
                case SecurityType.Companies:
                    return Companies;
                case SecurityType.PolicyGroups:
                    return PolicyGroups;
                default:
                    return null;
            }
        }
        #endregion

        #endregion

        #region IDialogsContext Members

        bool IDialogsContext.HasDialogs
        {
            get { return HasDialogs; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the internal master dialog manager has been initialized.
        /// </summary>
        protected internal Boolean HasDialogs
        {
            get { return this._Dialogs != null; }
        }

        /// <summary>
        /// Gets the master dialog manager used to manage all dialog related interaction for the derived main object manager.
        /// </summary>
        /// <remarks>When a dialog container container shows a dialog, use this dialog manager as the underlying dictionary and base access control to prevent duplicate dialogs.</remarks>
        protected internal DialogsManager Dialogs
        {
            get { return this._Dialogs; }
        }
        
        DialogsManager IDialogsContext.Dialogs
        {
            get { return Dialogs; }
            // The setter does nothing on purpose; the manager set at construction cannot be
            // replaced through the interface.
            set { }
        }

        /// <summary>
        /// Overrides the underlying dialog result base that resides in the derived dialog.
        /// This property and method's only ever used by external outside dialogs which do not inherit the container dialog.
        /// i.e. If a container dialog uses a child dialog, this override is not used.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            protected internal set { base.DialogResult = value; }
        }

        #endregion

        #region Reset Members

        /// <summary>
        /// Overrides the base local caching methodology to insure that all cached data is cleared from memory and 
        /// reloaded when invoked.  Note, the new data will not be initalized until it is first requested. (Lazy Initialization)
        /// </summary>
        public new void Reset()
        {
            this._SelPassword = default(PasswordInfo);

            this._SelPolicies = null;
            this._SelUser = null;
            this._SelUsers = null;
            this._SelPolicyGroup = null;
            this._SelPolicyGroups = null;
            this._SelWorkgroup = null;
            this._SelWorkgroups = null;
            this._SelServerSetting = null;
            this._SelServerSettings = null;
            this._SelCompanies = null;
            this._SelCompany = null;
            base.Reset();
        }
        /// <summary>
        /// Extends the local reset capabilities to select specific modules.
        /// </summary>
        /// <param name="type">The securty type to reset.</param>
        public void Reset(SecurityType type)
        {
            // This is tested flag by flag, so a combined value resets several modules in one call.
            // Each one clears its selection and cache so the list reloads on first use, then
            // raises a Delete event so listeners can drop what they show. A value with no matching
            // flags clears only the selected password.
            this._SelPassword = default(PasswordInfo);

            if (type.HasFlag(SecurityType.Policies))
            {
                this._SelPolicy = null;
                this._SelPolicies = null;
                this._Policies = null;
                RaiseOnPolicy(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.PolicyGroups))
            {
                this._SelPolicyGroup = null;
                this._SelPolicyGroups = null;
                this._PolicyGroups = null;
                RaiseOnPolicyGroup(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.Users))
            {
                this._SelUser = null;
                this._SelUsers = null;
                this._Users = null;
                RaiseOnUser(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.Workgroups))
            {
                // Resetting workgroups also turns off composite view.
                this._CompositeView = false;
                this._SelWorkgroup = null;
                this._SelWorkgroups = null;
                this._Workgroups = null;
                RaiseOnWorkgroup(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.Companies))
            {
                this._SelCompany = null;
                this._SelCompanies = null;
                this._Companies = null;
                RaiseOnCompany(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.ServerSCM))
            {
                this._SelServerSetting = null;
                this._SelServerSettings = null;
                this._ServerSettings = null;
                RaiseOnServerSetting(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            // Audit events have no selection to clear. Their reset raises the audit action event,
            // not a separate audit event.
            if (type.HasFlag(SecurityType.AuditEvents))
            {
                this._AuditEvents = null;
                RaiseOnAuditAction(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
            if (type.HasFlag(SecurityType.AuditPolicies))
            {
                this._AuditPolicies = null;
                RaiseOnAuditPolicy(this, new ExecutionEventArgs(ExecutionMethod.Deleted));
            }
        }
        #endregion

        #region IStoreBase Members

        StoreBase IStoreBase.AppStore
        {
            get { return AppStore; }
        }
        /// <summary>
        /// Gets the current AppStore instance used to identify which IProjectModule resides
        /// in the underlying control container.  This interface will not load a AppStore
        /// if one does not exist, unlike the Store property.
        /// </summary>
        protected internal StoreBase AppStore
        {
            // The store members forward to the dialog manager and assume it exists; check
            // HasDialogs first where it might be null.
            get { return ((IStoreBase)this._Dialogs).AppStore; }
        }

        StoreBase IStoreBase.ServerStore
        {
            get { return ServerStore; }
        }
        /// <summary>
        /// Gets the current ServerStore instance used to identify which SecurityType resides
        /// in the underlying control container.  This interface will not load a AppStore
        /// if one does not exist, unlike the Store property.
        /// </summary>
        protected internal StoreBase ServerStore
        {
            get { return ((IStoreBase)this._Dialogs).ServerStore; }
        }

        bool IStoreBase.HasAppStore
        {
            get { return HasAppStore; }
        }
        protected internal Boolean HasAppStore
        {
            get { return ((IStoreBase)this._Dialogs).HasAppStore; }
        }

        bool IStoreBase.HasServerStore
        {
            get { return HasServerStore; }
        }
        protected internal Boolean HasServerStore
        {
            get { return ((IStoreBase)this._Dialogs).HasServerStore; }
        }
        #endregion

        #region IGdmBaseAPI Members
        LicenseControl IGdmBaseAPI.LicenseControl
        {
            get { return LicenseControl; }
        }
        protected internal LicenseControl LicenseControl
        {
            get { return this.API.LicenseControl; }
        }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
        {
            get { return ServerInfo; }
        }
        protected internal ReadOnlyPropertyItems ServerInfo
        {
            get { return this.API.ServerInfo; }
        }

        PolicyControl IGdmBaseAPI.PolicyControl
        {
            get { return PolicyControl; }
        }
        protected internal PolicyControl PolicyControl
        {
            // From here on the API members read the field directly while LicenseControl and
            // ServerInfo go through the API property. Both give the same object.
            get { return this._API.PolicyControl; }
        }

        FeatureControl IGdmBaseAPI.FeatureControl
        {
            get { return FeatureControl; }
        }
        protected internal FeatureControl FeatureControl
        {
            get { return this._API.FeatureControl; }
        }

        System.Version IGdmBaseAPI.VersionInfo
        {
            get { return VersionInfo; }
        }
        protected internal System.Version VersionInfo
        {
            get { return this._API.VersionInfo; }
        }

        ServerUri IGdmBaseAPI.ServerUri
        {
            get { return ServerUri; }
        }
        protected internal ServerUri ServerUri
        {
            get { return this._API.ServerUri; }
        }
        #endregion
    }
}
