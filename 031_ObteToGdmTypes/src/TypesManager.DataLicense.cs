/*
 * Opens the license editor and the user picker for data licenses, and wraps the API calls that
 * create, update and delete licenses. After a successful call, the API methods keep the cached
 * content in DataSuppliers and any separately passed DataContent in step, then raise
 * OnDataLicense; failures show an error dialog. ShowAddDataUsers builds on UpdateDataLicense. It
 * clones the license and adds the newly picked users. It saves only when the Id is above -1;
 * otherwise it hands the changed clone back through SelDataLicense.
 */
using System;

using System.Collections.Generic;


using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;

using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gdm.Base;
using Wac = Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, ITypeLists, IManagedTypeActions
    {
        #region Operations

        #region UI Operations

        /// <summary>
        /// A null license makes the editor open for a new license, so the policy check applies.
        /// </summary>
        public DialogResult ShowAddDataLicense(DataContent content, IWin32Window owner = null)
        {
            return ShowEditDataLicense(content, null, owner);
        }

        /// <summary>
        /// The supplier comes from the content, otherwise from the license's root; with neither it
        /// stays null and only the general policy is checked.
        /// </summary>
        public DialogResult ShowEditDataLicense(DataContent content, DataLicense license, IWin32Window owner = null)
        {
            DataSupplier supplier = null;

            if (content != null)
                supplier = DataSuppliers.Find(content.SupplierId);
            else
                if (license != null) supplier = DataSuppliers.FindRoot(license.Id, OriginKind.DataLicense);

            // New licenses (null, or an Id below 1) are checked against DataSuppliers policy and
            // the supplier's Uri; existing ones are not checked here.
            if (license == null || license.Id < 1)
            {
                if (PolicyControl.CanUpdate(MetaType.DataSuppliers) == false || supplier != null && PolicyControl.CanUpdate(supplier.Uri) == false)
                {
                    ErrorDialog.Show(GenericError.UpdateDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // Cleared before the form opens, so the property reflects only this dialog run.
            _SelDataLicense = null;
            if (owner == null) owner = Form.ActiveForm;

            using (var frm = new frmDataLicense(this, supplier, content, license))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Unlike the editor, this runs the policy check every time, not just for new licenses, and
        /// it reads license.Id when content is null.
        /// </summary>
        public DialogResult ShowAddDataUsers(DataContent content, DataLicense license)
        {
            DataSupplier supplier = content != null ? DataSuppliers.Find(content.SupplierId) : DataSuppliers.FindRoot(license.Id, OriginKind.DataLicense);
            if (!PolicyControl.CanUpdate(MetaType.DataSuppliers) || (supplier != null && !PolicyControl.CanUpdate(supplier.Uri)))
            {
                ErrorDialog.Show(GenericError.UpdateDenied);
                return (DialogResult = DialogResult.Abort);
            }

            WaitCursor.Show();
            // Cancel is the default. It is returned when the user closes the picker, when no
            // picked user is new to the license, or when the update fails.
            this.DialogResult = DialogResult.Cancel;
            _SelDataLicense = null;

            if (Security.ShowSelectUser(SelectOption.MultiSelect) != DialogResult.OK)
                return this.DialogResult;

            // Users are added to a clone rather than to the passed license, and the caller gets
            // the result through SelDataLicense.
            license = license.Clone();
            var any = false;

            // Each selected user not already on the license is added as a DataUser with 0 as its
            // first argument. For example, picking users 5 and 7 when 5 is already listed adds
            // only 7.
            foreach (var user in Security.SelUsers)
                if (license.Users.Find(user.Id) == null)
                {
                    license.Users.Add(new DataUser(0, user.Id));
                    any = true;
                }

            if (!any) return this.DialogResult;

            // An Id above -1, including 0, is saved with UpdateDataLicense; if that fails, Cancel
            // is returned and SelDataLicense stays null. Otherwise the clone is only handed back,
            // without saving.
            if (license.Id > -1)
            {
                if (!UpdateDataLicense(content, ref license)) return this.DialogResult;
                SelDataLicense = license; this.DialogResult = DialogResult.OK;
            }
            else
            {
                SelDataLicense = license; this.DialogResult = DialogResult.OK;
            }
            return this.DialogResult;
        }

        #endregion UI Operations

        #region API Operations

        /// <summary>
        /// Holds the license from the last editor or user-picker run; it is cleared whenever either
        /// one starts.
        /// </summary>
        public DataLicense SelDataLicense
        {
            get { return _SelDataLicense; }
            protected internal set { _SelDataLicense = value; }
        }

        bool IManagedTypeActions.DeleteDataLicense(DataLicense license)
        {
            return DeleteDataLicense(license);
        }
        protected internal bool DeleteDataLicense(DataLicense license)
        {
            return DeleteDataLicense(null, license);
        }
        bool IManagedTypeActions.DeleteDataLicense(DataContent content, DataLicense license)
        {
            return DeleteDataLicense(content, license);
        }
        /// <summary>
        /// Deletes by Id, then removes the Id from the cached content found through
        /// license.ContentId, and from the passed content if that is another object, before raising
        /// Deleted.
        /// </summary>
        protected internal bool DeleteDataLicense(DataContent content, DataLicense license)
        {
            using (new WaitCursor())
                if (API.DeleteDataLicense(license.Id))
                {
                    var orgContent = DataSuppliers.FindContent(license.ContentId);
                    if (orgContent != null) orgContent.Licenses.Remove(license.Id);
                    if (content != null && content != orgContent) content.Licenses.Remove(license.Id);
                    RaiseOnDataLicense(this, new ExecutionEventArgs(license, ExecutionMethod.Deleted));
                    return true;
                }

            // A false result with no API exception returns false silently.
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.INSUFFICIENT_CREDENTIALS:
                    ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                    break;
                default:
                    ErrorDialog.Show(API.Exception);
                    break;
            }
            return false;
        }

        bool IManagedTypeActions.UpdateDataLicense(ref DataLicense license)
        {
            return UpdateDataLicense(ref license);
        }
        protected internal bool UpdateDataLicense(ref DataLicense license)
        {
            return UpdateDataLicense(null, ref license);
        }

        bool IManagedTypeActions.UpdateDataLicense(DataContent content, ref DataLicense license)
        {
            return UpdateDataLicense(content, ref license);
        }
        protected internal bool UpdateDataLicense(DataContent content, ref DataLicense license)
        {
            // Saved because license is passed by ref and can be replaced by the call; it is
            // restored on success.
            int contentId = license.ContentId;

            using (new WaitCursor())
                if (API.UpdateDataLicense(ref license))
                {
                    license.ContentId = contentId;
                    // The cached and passed-content copies are updated in place with CopyFrom,
                    // skipping the second when it is the same object.
                    var orgLicense = DataSuppliers.FindLicense(license.Id);
                    if (orgLicense != null) orgLicense.CopyFrom(license);
                    var dtlLicense = content == null ? null : content.Licenses.Find(license.Id);
                    if (dtlLicense != null && dtlLicense != orgLicense) dtlLicense.CopyFrom(license);
                    RaiseOnDataLicense(this, new ExecutionEventArgs(license, ExecutionMethod.Updated));
                    return true;
                }
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
                // Insufficient credentials show update-denied; any other error shows the
                // exception.
                case APIErrors.INSUFFICIENT_CREDENTIALS:
                    ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                    break;
                default:
                    ErrorDialog.Show(API.Exception);
                    break;
            }
            return false;
        }

        bool IManagedTypeActions.CreateDataLicense(ref DataLicense license)
        {
            return CreateDataLicense(ref license);
        }
        protected internal bool CreateDataLicense(ref DataLicense license)
        {
            return CreateDataLicense(null, ref license);
        }
        bool IManagedTypeActions.CreateDataLicense(DataContent content, ref DataLicense license)
        {
            return CreateDataLicense(content, ref license);
        }
        protected internal bool CreateDataLicense(DataContent content, ref DataLicense license)
        {
            // Saved before the ref call; the restored value also selects the cached content that
            // receives the new license.
            int contentId = license.ContentId;

            using (new WaitCursor())
                if (API.CreateDataLicense(ref license))
                {
                    license.ContentId = contentId;
                    var orgContent = DataSuppliers.FindContent(contentId);
                    // The same instance goes into the cached content and, if it differs, into the
                    // passed content.
                    if (orgContent != null) orgContent.Licenses.Add(license);
                    if (content != null && content != orgContent) content.Licenses.Add(license);
                    RaiseOnDataLicense(this, new ExecutionEventArgs(license, ExecutionMethod.Created));
                    return true;
                }
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
                // Create uses the update-denied message for missing credentials.
                case APIErrors.INSUFFICIENT_CREDENTIALS:
                    ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                    break;
                default:
                    ErrorDialog.Show(API.Exception);
                    break;
            }
            return false;
        }

        #endregion API Operations

        #region Events

        /// <summary>
        /// Handlers go into a list created on the first add; remove before any add does nothing.
        /// </summary>
        public event ExecutionEventHandler OnDataLicense
        {
            add { (e_OnDataLicense ?? (e_OnDataLicense = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnDataLicense != null) e_OnDataLicense.Remove(value); }
        }
        /// <summary>
        /// Non-null handlers run in subscription order, and a throwing handler stops the ones after
        /// it.
        /// </summary>
        protected internal void RaiseOnDataLicense(object sender, ExecutionEventArgs e) { if (e_OnDataLicense != null) e_OnDataLicense.ForEach(h => { if (h != null) h(sender, e); }); }

        #endregion Events
        #endregion Operations
    }
}
