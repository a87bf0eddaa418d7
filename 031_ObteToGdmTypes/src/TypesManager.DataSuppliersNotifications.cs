/*
 * Keeps the manager's cached data suppliers, their data contents and notification alert groups in
 * line with the server, and opens the dialogs that edit them. Each create, update, delete or
 * enable call goes to API under a wait cursor. On success it copies the result into the lazily
 * loaded DataSuppliers or AlertGroups cache and raises the matching event, so subscribers see the
 * cache already changed. On failure it shows a generic error dialog, but only when API recorded an
 * exception, and returns false. The Show methods clear the matching selection field before the
 * modal dialog opens and store its result in DialogResult.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Tools;
using System;
using System.Collections.Generic;

namespace ObteTo.Gdm.Types
{
    using System.Windows.Forms;

    using Button = System.Windows.Forms.Button;

    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region Internal Methods

        /// <summary>
        /// Writes a content change to the server, then refreshes every cached copy of that content:
        /// the one found in the global supplier list and the one in the given supplier when that is
        /// a different object. A null supplier skips the second copy.
        /// </summary>
        protected internal bool UpdateDataContent(DataSupplier supplier, ref DataContent content)
        {
            // API.UpdateDataContent may replace content through ref, so the supplier id is saved
            // here and put back after a successful call.
            int supplierId = content.SupplierId;

            using (new WaitCursor())
            {
                if (API.UpdateDataContent(ref content))
                {
                    content.SupplierId = supplierId;
                    content.EnforceRelations();

                    // The global list is searched by content id, not by supplier id, so the cached
                    // copy is found under whichever supplier holds it.
                    var data = DataSuppliers.FindContent(content.Id);

                    if (data != null)
                    {
                        data.CopyFrom(content);
                    }

                    var local = supplier?.Contents.Find(content.Id);

                    // When supplier is the same object held in the global list, the second copy is
                    // skipped because data already received the new values.
                    if (local != null && local != data)
                    {
                        local.CopyFrom(content);
                    }

                    SyncCategoryImportance(content);

                    RaiseOnDataContent(this,
                        new ExecutionEventArgs(content, ExecutionMethod.Updated));

                    return true;
                }
            }

            // A false result with no recorded exception returns false silently. The switch maps
            // every API error to the unknown-error dialog.
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateDataContent(ref DataContent content) => CreateDataContent(ref content);

        /// <summary>
        /// Passing a null supplier means the new content is added only to the global cache, found
        /// by its SupplierId.
        /// </summary>
        protected internal bool CreateDataContent(ref DataContent content)
        {
            return CreateDataContent(null, ref content);
        }

        bool IManagedTypeActions.CreateDataContent(DataSupplier supplier, ref DataContent content) => CreateDataContent(supplier, ref content);

        protected internal bool CreateDataContent(DataSupplier supplier, ref DataContent content)
        {
            // Saved because the ref call may hand back a content object whose SupplierId differs
            // or is unset. The saved value is restored and then used to find the owning supplier
            // in the global list.
            int supplierId = content.SupplierId;

            using (new WaitCursor())
            {
                if (API.CreateDataContent(ref content))
                {
                    content.SupplierId = supplierId;
                    content.EnforceRelations();

                    var data = DataSuppliers.Find(supplierId);

                    // When no cached supplier has this id, the content is created on the server
                    // but added to no cached list, apart from the given supplier below.
                    data?.Contents.Add(content);

                    // Also add to the given supplier when it is not the one held in the global list
                    if (supplier != null && supplier != data)
                    {
                        supplier.Contents.Add(content);
                    }

                    SyncCategoryImportance(content);

                    RaiseOnDataContent(this,
                        new ExecutionEventArgs(content, ExecutionMethod.Created));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Handlers are kept in a list created on first subscribe. Removing drops the first
        /// matching handler, and removing before any subscribe does nothing.
        /// </summary>
        public event ExecutionEventHandler OnDataContent
        {
            add => (e_OnDataContent ?? (e_OnDataContent = new List<ExecutionEventHandler>())).Add(value);
            remove => e_OnDataContent?.Remove(value);
        }

        protected internal void RaiseOnDataContent(object sender, ExecutionEventArgs e)
        {
            // Handlers run in subscription order. A handler must not subscribe or unsubscribe
            // during this call, because List.ForEach throws InvalidOperationException when its
            // list changes mid-iteration.
            e_OnDataContent?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Data Supplier Public Methods

        public DialogResult ShowAddDataSupplier(IWin32Window owner = null)
        {
            // A null supplier opens the dialog in add mode, which the create-permission check in
            // the overload below guards.
            return ShowEditDataSupplier((DataSupplier)null, owner);
        }

        public DialogResult ShowEditDataSupplier(DataSupplierInfo supplier, IWin32Window owner = null)
        {
            WaitCursor.Show();
            // The info object only supplies the id. The full supplier is fetched from the server
            // before the dialog opens.
            return ShowEditDataSupplier(API.GetDataSupplier(supplier.Id), owner);
        }

        public DialogResult ShowEditDataSupplier(DataSupplier supplier, IWin32Window owner = null)
        {
            // The permission check applies only to adding. Editing an existing supplier skips it.
            if (supplier == null && !PolicyControl.CanCreate(MetaType.DataSuppliers))
            {
                ErrorDialog.Show(GenericError.CreateDenied);

                return DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();

            // Cleared so the dialog can record the supplier chosen or saved there. After a cancel
            // it stays null.
            _SelDataSupplier = null;

            using (frmDataSupplier dlg = new frmDataSupplier(this, supplier))
            {
                return DialogResult = dlg.ShowDialog(owner ?? Form.ActiveForm);
            }
        }

        #endregion

        #region Data Supplier Internal Methods

        DataSuppliers ITypeLists.DataSuppliers { get => DataSuppliers; set => DataSuppliers = value; }

        /// <summary>
        /// Loaded from the server and sorted on first read, or on the first read after the setter
        /// stores null. The Cataloged event is raised only on such a load, after the wait cursor
        /// ends.
        /// </summary>
        public DataSuppliers DataSuppliers
        {
            get
            {
                if (_DataSuppliers != null) return _DataSuppliers;

                using (new WaitCursor())
                {
                    _DataSuppliers = API.GetAllDataSuppliers();
                    _DataSuppliers.Sort();
                }

                RaiseOnDataSupplier(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

                return _DataSuppliers;
            }

            protected internal set => _DataSuppliers = value;
        }


        public DataSupplier SelDataSupplier { get => _SelDataSupplier; protected internal set => _SelDataSupplier = value; }

        bool IManagedTypeActions.DeleteDataSupplier(DataSupplier supplier) => DeleteDataSupplier(supplier);

        protected internal bool DeleteDataSupplier(DataSupplier supplier)
        {
            using (new WaitCursor())
            {
                if (API.DeleteDataSupplier(supplier.Id))
                {
                    // Reading DataSuppliers here loads the full list first if it was not yet
                    // cached.
                    DataSuppliers.Remove(supplier.Id);

                    // Resetting the supplier quick lists makes them rebuild without the deleted
                    // supplier.
                    ResetQuickLists(QuickType.Suppliers);

                    RaiseOnDataSupplier(this, new ExecutionEventArgs(supplier, ExecutionMethod.Deleted));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }


            return false;
        }

        bool IManagedTypeActions.UpdateDataSupplier(ref DataSupplier supplier) => UpdateDataSupplier(ref supplier);

        protected internal bool UpdateDataSupplier(ref DataSupplier supplier)
        {
            using (new WaitCursor())
            {
                if (API.UpdateDataSupplier(ref supplier))
                {
                    // Relations are enforced and values copied only when the supplier is cached.
                    // The Updated event is raised either way.
                    var local = DataSuppliers.Find(supplier.Id);
                    if (local != null)
                    {
                        supplier.EnforceRelations();
                        local.CopyFrom(supplier);
                    }

                    RaiseOnDataSupplier(this, new ExecutionEventArgs(supplier, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateDataSupplier(ref DataSupplier supplier) => CreateDataSupplier(ref supplier);

        protected internal bool CreateDataSupplier(ref DataSupplier supplier)
        {
            using (new WaitCursor())
            {
                if (API.CreateDataSupplier(ref supplier))
                {
                    // The new supplier is appended without re-sorting, so it stays after the
                    // entries sorted at load time.
                    DataSuppliers.Add(supplier);

                    supplier.EnforceRelations();

                    RaiseOnDataSupplier(this, new ExecutionEventArgs(supplier, ExecutionMethod.Created));

                    return true;
                }
            }


            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateDataSupplierInfo(ref DataSupplierInfo supplier) => UpdateDataSupplierInfo(ref supplier);

        /// <summary>
        /// Updates only the summary info. The cached full supplier takes the new values and becomes
        /// the event's payload, since the info object is not a DataSupplier.
        /// </summary>
        protected internal bool UpdateDataSupplierInfo(ref DataSupplierInfo supplier)
        {
            using (new WaitCursor())
            {
                if (API.UpdateDataSupplierInfo(ref supplier))
                {
                    var local = DataSuppliers.Find(supplier.Id);

                    // When the supplier is not cached, the call still succeeds but raises no
                    // event.
                    if (local == null) return true;

                    local.CopyFrom(supplier);

                    RaiseOnDataSupplier(this, new ExecutionEventArgs(local, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Data Supplier Public Events

        public event ExecutionEventHandler OnDataSupplier
        {
            add => (e_OnDataSupplier ?? (e_OnDataSupplier = new List<ExecutionEventHandler>())).Add(value);
            remove => e_OnDataSupplier?.Remove(value);
        }

        protected internal void RaiseOnDataSupplier(object sender, ExecutionEventArgs e)
        {
            e_OnDataSupplier?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Notification Public Methods

        public DialogResult ShowNotificationOptions(IWin32Window owner = null)
        {
            return ShowNotificationOptions(NotificationOptionPage.All, owner);
        }

        public DialogResult ShowNotificationOptions(NotificationOptionPage pages, IWin32Window owner = null)
        {
            return ShowNotificationOptions(null, pages, owner);
        }

        public DialogResult ShowNotificationOptions(NotificationDigest digest, IWin32Window owner = null)
        {
            return ShowNotificationOptions(digest, NotificationOptionPage.All, owner);
        }

        /// <summary>
        /// Emails is the only page that loads a digest here. Other pages open with whatever digest
        /// the caller passed, including null.
        /// </summary>
        public DialogResult ShowNotificationOptions(NotificationDigest digest, NotificationOptionPage pages, IWin32Window owner = null)
        {
            WaitCursor.Show();

            // Cleared so the dialog can set the digest it saved. It stays null if nothing is
            // saved.
            _SelDigest = null;

            // A pages value with no bit inside All falls back to every page. For example, pages =
            // 0 gives 0 & All = 0, so All is used.
            pages = (pages & NotificationOptionPage.All) != 0 ? pages : NotificationOptionPage.All;

            if (pages.HasFlag(NotificationOptionPage.Emails) && digest == null)
            {
                // Servers at version 5.9 or later are queried with 0, older ones with the current
                // user's id. When none is returned, an empty digest for the current user is used.
                digest = API.GetNotificationDigest(VersionInfo.IsGreaterThanEqualTo("5.9") ? 0 : PolicyControl.UserId)
                         ?? new NotificationDigest { UserId = PolicyControl.UserId };
            }

            using (frmNotificationOptions dlg = new frmNotificationOptions(this, digest, pages))
            {
                return DialogResult = dlg.ShowDialog(owner ?? Form.ActiveForm);
            }
        }

        public DialogResult ShowEditAlertOptions(NotificationAlerts alertGroups, IWin32Window owner = null)
        {
            // Converts the groups to their ids so both overloads open the same dialog.
            return ShowEditAlertOptions(alertGroups.GetIds(), owner);
        }

        public DialogResult ShowEditAlertOptions(IEnumerable<int> alertGroupIds, IWin32Window owner = null)
        {
            WaitCursor.Show();

            using (frmAlertOptions dlg = new frmAlertOptions(this, alertGroupIds))
            {
                return DialogResult = dlg.ShowDialog(owner ?? Form.ActiveForm);
            }
        }

        #endregion

        #region Notification Internal Methods

        public NotificationDigest SelDigest { get => _SelDigest; protected internal set => _SelDigest = value; }

        /// <summary>
        /// AsArray materialises the ids once, so the sequence sent to the server is exactly the one
        /// applied locally. Ids missing from the AlertGroups cache are skipped. Each cached group
        /// raises its own Updated event, then one AlertGroupsChanged event follows for the whole
        /// batch.
        /// </summary>
        internal bool EnableAlertGroups(IEnumerable<int> ids, bool state)
        {
            using (new WaitCursor())
            {
                var keys = ids.AsArray();

                if (API.EnableNotificationAlerts(keys, state))
                {
                    foreach (var id in keys)
                    {
                        var local = AlertGroups.Find(id);

                        if (local == null) continue;

                        local.IsEnabled = state;

                        RaiseOnAlertGroup(this, new ExecutionEventArgs(local, ExecutionMethod.Updated));
                    }

                    RaiseOnAlertGroupsChanged(this, EventArgs.Empty);

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Gives every listed group the same options. The local update and event order match
        /// EnableAlertGroups, and ids that are not cached are skipped.
        /// </summary>
        internal bool UpdateAlertOptions(IEnumerable<int> ids, AlertOption options)
        {
            using (new WaitCursor())
            {
                var keys = ids.AsArray();

                if (API.UpdateNotificationAlertMethods(keys, options))
                {
                    foreach (var id in keys)
                    {
                        var local = AlertGroups.Find(id);

                        if (local == null) continue;

                        local.AlertOptions = options;

                        RaiseOnAlertGroup(this, new ExecutionEventArgs(local, ExecutionMethod.Updated));
                    }

                    RaiseOnAlertGroupsChanged(this, EventArgs.Empty);

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// The digest is passed by value, so any object API hands back through ref stays inside
        /// this method. The caller keeps its own instance, and no cache or event is touched.
        /// </summary>
        internal bool UpdateDigest(NotificationDigest digest)
        {
            using (new WaitCursor())
            {
                if (API.UpdateNotificationDigest(ref digest))
                {
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Notification Alert Public Methods

        public DialogResult ShowNewAlertGroupWizard(IWin32Window owner = null)
        {
            // The wizard only creates groups, so it is always subject to the create-permission
            // check, unlike the edit overloads.
            if (!PolicyControl.CanCreate(MetaType.NotificationAlerts))
            {
                ErrorDialog.Show(GenericError.CreateDenied);

                return DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();

            // Cleared so the wizard can record the group it creates.
            _SelAlertGroup = null;

            using (var dlg = new frmAlertGroupWiz(this))
            {
                return DialogResult = dlg.ShowDialog(owner ?? Form.ActiveForm);
            }
        }

        public DialogResult ShowAddAlertGroup(IWin32Window owner = null)
        {
            // A null group with all pages opens the editor in add mode through the full overload.
            return ShowEditAlertGroup((NotificationAlert)null, AlertGroupPage.All, owner);
        }

        public DialogResult ShowEditAlertGroup(NotificationAlert group, IWin32Window owner = null)
        {
            return ShowEditAlertGroup(group, AlertGroupPage.All, owner);
        }

        #endregion
    }
}
