/*
 * Shows the add and edit dialogs for data content files and wraps the API calls that create,
 * update and delete them. The Show overloads all lead to one method. That method finds the owning
 * supplier, checks update policy for new files, clears SelDataContentFile and opens
 * frmDataInputFile modally, storing the outcome in DialogResult. After a successful API call, the
 * Create, Update and Delete methods patch the cached supplier tree in DataSuppliers and any
 * separately passed DataContent, then raise OnDataContentFile. When an API call fails with an
 * exception, they show an error dialog, with a permission message for insufficient credentials.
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
using ObteTo.Gdm.Core;
using Wac = Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, ITypeLists, IManagedTypeActions
    {
        #region Operations

        #region UI Operations

        /// <summary>
        /// With no content and no file, the supplier stays null, so only the general DataSuppliers
        /// policy is checked before a new file is entered.
        /// </summary>
        public DialogResult ShowAddDataContentFile(IWin32Window owner = null)
        {
            return ShowEditDataContentFile(null, (DataContentFile)null, owner);
        }
        public DialogResult ShowAddDataContentFile(DataContent content, IWin32Window owner = null)
        {
            return ShowEditDataContentFile(content, (DataContentFile)null, owner);
        }
        public DialogResult ShowEditDataContentFile(DataContentFileInfo contentFile, IWin32Window owner = null)
        {
            return ShowEditDataContentFile(null, contentFile, owner);
        }
        /// <summary>
        /// Reloads the file from the API by Id before editing. When VersionInfo reports at least
        /// the version in the check, only the info is fetched and copied into a new
        /// DataContentFile, which stays freshly constructed if the fetch returns null. Otherwise
        /// the full file is fetched.
        /// </summary>
        public DialogResult ShowEditDataContentFile(DataContent content, DataContentFileInfo contentFile, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
            {
                var cfi = API.GetDataContentFileInfo(contentFile.Id);
                
                var cf = new DataContentFile();
                if (cfi != null) cf.CopyFrom(cfi);

                return ShowEditDataContentFile(content, cf, owner);
            }
            else
                return ShowEditDataContentFile(content, API.GetDataContentFile(contentFile.Id), owner);
        }
        public DialogResult ShowEditDataContentFile(DataContentFile contentFile, IWin32Window owner = null)
        {
            return ShowEditDataContentFile(null, contentFile, owner);
        }
        /// <summary>
        /// The supplier comes from the given content when there is one, otherwise from the root of
        /// the file; with neither it stays null.
        /// </summary>
        public DialogResult ShowEditDataContentFile(DataContent content, DataContentFile contentFile, IWin32Window owner = null)
        {
            DataSupplier supplier;

            if (content != null)
                supplier = DataSuppliers.Find(content.SupplierId);
            else
                supplier = contentFile == null ? null : DataSuppliers.FindRoot(contentFile.Id, OriginKind.DataContentFile);

            // A null file or an Id below 1 means a new file, and only then is policy checked:
            // first for DataSuppliers in general, then for the supplier's Uri if a supplier was
            // found. Editing an existing file skips this check here.
            if (contentFile == null || contentFile.Id < 1)
            {
                if (PolicyControl.CanUpdate(MetaType.DataSuppliers) == false || supplier != null && PolicyControl.CanUpdate(supplier.Uri) == false)
                {
                    ErrorDialog.Show(GenericError.UpdateDenied);
                    // Abort is stored as well as returned so that callers reading DialogResult
                    // also see the denial.
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();
            // Cleared before the form opens, so that after the dialog the property holds only what
            // was set during this run.
            _SelDataContentFile = null;
            // Falls back to the active form so the modal dialog gets a parent window.
            if (owner == null) owner = Form.ActiveForm;
            
            // The form is disposed once ShowDialog returns; its result is both stored in
            // DialogResult and returned.
            using (var frm = new frmDataInputFile(this, supplier, content, contentFile))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion UI Operations

        #region API Operations

        public DataContentFile SelDataContentFile
        {
            get { return _SelDataContentFile; }
            protected internal set { _SelDataContentFile = value; }
        }

        /// <summary>
        /// Each explicit IManagedTypeActions member forwards to the protected internal method of
        /// the same name, and the single-argument forms pass null content.
        /// </summary>
        bool IManagedTypeActions.DeleteDataContentFile(DataContentFile contentFile)
        {
            return DeleteDataContentFile(contentFile);
        }
        protected internal bool DeleteDataContentFile(DataContentFile contentFile)
        {
            return DeleteDataContentFile(null, contentFile);
        }
        bool IManagedTypeActions.DeleteDataContentFile(DataContent content, DataContentFile contentFile)
        {
            return DeleteDataContentFile(content, contentFile);
        }
        /// <summary>
        /// Deletes by Id, then removes the Id from the cached content found through the file's
        /// ContentId. It also removes it from the passed content when that is a different object,
        /// so the file leaves both lists. ResetTypes runs before the Deleted event is raised.
        /// </summary>
        protected internal bool DeleteDataContentFile(DataContent content, DataContentFile contentFile)
        {
            using (new WaitCursor())
                if (API.DeleteDataContentFile(contentFile.Id))
                {
                    var orgContent = DataSuppliers.FindContent(contentFile.ContentId);
                    if (orgContent != null) orgContent.Files.Remove(contentFile.Id);
                    if (content != null && content != orgContent) content.Files.Remove(contentFile.Id);
                    ResetTypes(MetaType.DataSuppliers);
                    RaiseOnDataContentFile(this, new ExecutionEventArgs(contentFile, ExecutionMethod.Deleted));
                    return true;
                }

            // A false result with no API exception returns false silently, without any dialog.
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
                // Insufficient credentials show the delete-denied message; every other API error
                // shows the exception itself.
                case APIErrors.INSUFFICIENT_CREDENTIALS:
                    ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                    break;
                default:
                    ErrorDialog.Show(API.Exception);
                    break;
            }
            return false;
        }

        bool IManagedTypeActions.UpdateDataContentFile(ref DataContentFile contentFile)
        {
            return UpdateDataContentFile(ref contentFile);
        }
        protected internal bool UpdateDataContentFile(ref DataContentFile contentFile)
        {
            return UpdateDataContentFile(null, ref contentFile);
        }

        bool IManagedTypeActions.UpdateDataContentFile(DataContent content, ref DataContentFile contentFile)
        {
            return UpdateDataContentFile(content, ref contentFile);
        }
        protected internal bool UpdateDataContentFile(DataContent content, ref DataContentFile contentFile)
        {
            // ContentId is saved first because contentFile is passed by ref and can be replaced by
            // the API call; it is written back after success.
            int contentId = contentFile.ContentId; bool ok = false;

            using (new WaitCursor())
            {
                // Version 4.4.4 introduces a simple content file info method
                
                if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                {
                    // The API receives a DataContentFileInfo form of the file; on success the info
                    // returned through ref is copied back into contentFile.
                    var info = (DataContentFileInfo)contentFile;
                    if (API.UpdateDataContentFile(ref info))
                    {
                        contentFile.CopyFrom(info);
                        ok = true;
                    }
                }
                else
                    ok = API.UpdateDataContentFile(ref contentFile);

                if (ok)
                {
                    // ContentId is restored before EnforceRelations runs on the result.
                    contentFile.ContentId = contentId;
                    contentFile.EnforceRelations();
                    // The cached copy in DataSuppliers and the copy in the passed content are each
                    // updated in place with CopyFrom, so objects already referenced elsewhere see
                    // the new values. The second copy is skipped when both are the same object.
                    var orgContentFile = DataSuppliers.FindFile(contentFile.Id);
                    if (orgContentFile != null) orgContentFile.CopyFrom(contentFile);
                    var dtlContentFile = content == null ? null : content.Files.Find(contentFile.Id);
                    if (dtlContentFile != null && dtlContentFile != orgContentFile) dtlContentFile.CopyFrom(contentFile);
                    RaiseOnDataContentFile(this, new ExecutionEventArgs(contentFile, ExecutionMethod.Updated));
                    return true;
                }
            }
            // A false result with no API exception returns false without a dialog.
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
                // Update and Create both use the update-denied message for insufficient
                // credentials.
                case APIErrors.INSUFFICIENT_CREDENTIALS:
                    ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                    break;
                default:
                    ErrorDialog.Show(API.Exception);
                    break;
            }
            return false;
        }

        bool IManagedTypeActions.CreateDataContentFile(ref DataContentFile contentFile)
        {
            return CreateDataContentFile(ref contentFile);
        }
        protected internal bool CreateDataContentFile(ref DataContentFile contentFile)
        {
            return CreateDataContentFile(null, ref contentFile);
        }
        bool IManagedTypeActions.CreateDataContentFile(DataContent content, ref DataContentFile contentFile)
        {
            return CreateDataContentFile(content, ref contentFile);
        }
        protected internal bool CreateDataContentFile(DataContent content, ref DataContentFile contentFile)
        {
            // Saved before the ref call and restored afterwards; the restored Id is then used to
            // find the owning cached content.
            int contentId = contentFile.ContentId;
            using (new WaitCursor())
            {
                if (API.CreateDataContentFile(ref contentFile))
                {
                    contentFile.ContentId = contentId;
                    contentFile.EnforceRelations();
                    var orgContent = DataSuppliers.FindContent(contentId);
                    // The same new instance is added to the cached content and, if that is a
                    // different object, to the passed content too.
                    if (orgContent != null) orgContent.Files.Add(contentFile);
                    if (content != null && content != orgContent) content.Files.Add(contentFile);
                    RaiseOnDataContentFile(this, new ExecutionEventArgs(contentFile, ExecutionMethod.Created));
                    return true;
                }
            }
            if (!API.HasException) return false;

            switch (API.Exception.GetAPIError())
            {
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
        /// Handlers are kept in a list that is created on the first subscription. Removing before
        /// any add does nothing, and a handler added twice runs twice.
        /// </summary>
        public event ExecutionEventHandler OnDataContentFile
        {
            add { (e_OnDataContentFile ?? (e_OnDataContentFile = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnDataContentFile != null) e_OnDataContentFile.Remove(value); }
        }
        /// <summary>
        /// Calls the handlers in subscription order and skips null entries; an exception from one
        /// handler stops the rest.
        /// </summary>
        protected internal void RaiseOnDataContentFile(object sender, ExecutionEventArgs e) { if (e_OnDataContentFile != null) e_OnDataContentFile.ForEach(h => { if (h != null) h(sender, e); }); }

        #endregion Events
        #endregion Operations
    }
}
