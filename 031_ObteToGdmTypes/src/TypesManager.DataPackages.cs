/*
 * Shows the dataset-package and data-package edit dialogs and carries out create, update and
 * delete for both through API, keeping in-memory copies in step. Each action calls API inside a
 * WaitCursor scope. On success it mirrors the change into the cached DataPackages list, into
 * DataSuppliers for content-set packages, and into any container the caller passed, then raises
 * OnDatasetPackage or RaiseOnDataPackage. On failure it maps API.Exception through GetAPIError to
 * an ErrorDialog and, for a missing package id, calls ResetTypes on the affected type list.
 * Overloads without a container choose the content-set or data-package path from ContentSetId.
 */
#region Inclusions

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Schema;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
#endregion

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region Public Methods

        /// <summary>
        /// Show the edit dataset package dialog
        /// </summary>
        /// <param name="contentSet">Data content set that dataset package package belongs</param>
        /// <param name="datasetPackage">Dataset package containing value changes</param>
        /// <param name="owner">Owner for modal dialog</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowEditDatasetPackage(DataContentSet contentSet, DatasetPackage datasetPackage, IWin32Window owner = null)
        {
            // The content set takes precedence: when it is given, the supplier is looked up by its
            // Id, even if datasetPackage is also given. With both arguments null, supplier stays
            // null and the dialog opens without one.
            var supplier = contentSet != null ? DataSuppliers.FindRoot(contentSet.Id, OriginKind.DataContentSet) :
                           datasetPackage != null ? DataSuppliers.FindRoot(datasetPackage.Id, OriginKind.DatasetPackage) :
                           null;

            // A null package or one with Id below 1 counts as new, so only creation is
            // policy-checked here. It needs CanCreate on DataSuppliers and, when a supplier was
            // found, CanUpdate on its Uri. For example, Id 0 with a found supplier the user cannot
            // update aborts. Id 5 skips both checks.
            if (datasetPackage == null || datasetPackage.Id < 1)
            {
                if (!PolicyControl.CanCreate(MetaType.DataSuppliers) ||
                    (supplier != null && !PolicyControl.CanUpdate(supplier.Uri)))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);

                    // The DialogResult property is set as well as returned, so code that reads it
                    // after the call sees Abort.
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // The selection is cleared before the dialog opens, so SelDatasetPackage holds nothing
            // from an earlier session until something sets it again.
            _SelDatasetPackage = null;

            DataPackage patent = null;
            if (datasetPackage != null)
            {
                // The owning data package is resolved from the dataset package's own Id. When one
                // is found, its Id overwrites PackageId on the caller's object. When none is
                // found, PackageId keeps its value and the form gets a null parent.
                patent = DataPackages.FindRoot(datasetPackage.Id, OriginKind.DataPackage);
                if (patent != null)
                    datasetPackage.PackageId = patent.Id;
            }

            // Form.ActiveForm can itself be null, in which case ShowDialog runs without an owner.
            if (owner == null)
                owner = Form.ActiveForm;

            // The form is disposed when the using block ends, after its result is stored in
            // DialogResult and returned.
            using (var form = new frmDatasetPackage(this, supplier, patent, contentSet, datasetPackage))
                return DialogResult = form.ShowDialog(owner);
        }

        /// <summary>
        /// Get/Set the selected dataset package for choosers, managers and other visual packages
        /// </summary>
        public DatasetPackage SelDatasetPackage
        {
            get { return _SelDatasetPackage; }
            protected internal set { _SelDatasetPackage = value; }
        }

        /// <summary>
        /// Explicit interface members like this one only forward to the protected internal
        /// overloads of the same name, so all behaviour lives in those.
        /// </summary>
        bool IManagedTypeActions.DeleteDatasetPackage(DatasetPackage datasetPackage)
        {
            return DeleteDatasetPackage(datasetPackage);
        }

        protected internal bool DeleteDatasetPackage(DatasetPackage datasetPackage)
        {
            // ContentSetId above 0 selects the content-set path, which updates both the
            // DataPackages and DataSuppliers caches. Any other value selects the data-package
            // path. No container is passed, so only the cached parents change. A null
            // datasetPackage throws here on the property read.
            return datasetPackage.ContentSetId > 0 ?
                   DeleteDatasetPackage(null as DataContentSet, datasetPackage) :
                   DeleteDatasetPackage(null as DataPackage, datasetPackage);
        }

        bool IManagedTypeActions.DeleteDatasetPackage(DataPackage package, DatasetPackage datasetPackage)
        {
            return DeleteDatasetPackage(package, datasetPackage);
        }

        protected internal bool DeleteDatasetPackage(DataPackage package, DatasetPackage datasetPackage)
        {
            using (new WaitCursor())
            {
                // The success branch returns inside the using block, so the wait cursor is
                // disposed on both outcomes.
                if (API.DeleteDatasetPackage(datasetPackage.Id))
                {
                    // Reading DataPackages loads the full list from API if it is not cached yet. A
                    // PackageId with no cached match just skips this removal.
                    var patent = DataPackages.Find(datasetPackage.PackageId);
                    patent?.DatasetPackages.Remove(datasetPackage.Id);

                    // The caller's package is touched only when it is a different instance from
                    // the cached parent, so the same object is not edited twice.
                    if (package != null && package != patent)
                        package.DatasetPackages.Remove(datasetPackage.Id);

                    // Quick lists are reset before the event is raised, so handlers that read them
                    // do not get the deleted entry from the old quick list.
                    ResetQuickLists(QuickType.DatasetPackages);
                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Deleted));

                    return true;
                }
            }

            // A false result with no recorded exception shows no dialog; the method just returns
            // false.
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            // Only the missing-id case passes the package name to the dialog.
                            ErrorDialog.Show(GenericError.Unknown, datasetPackage.Name, API.Exception);
                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.DeleteDatasetPackage(DataContentSet contentSet, DatasetPackage datasetPackage)
        {
            return DeleteDatasetPackage(contentSet, datasetPackage);
        }

        protected internal bool DeleteDatasetPackage(DataContentSet contentSet, DatasetPackage datasetPackage)
        {
            using (new WaitCursor())
            {
                if (API.DeleteDatasetPackage(datasetPackage.Id))
                {
                    // Removal runs against the cached data-package parent found by PackageId and
                    // the cached content set found by ContentSetId. Either lookup may find
                    // nothing.
                    var packageParent = DataPackages.Find(datasetPackage.PackageId);
                    packageParent?.DatasetPackages.Remove(datasetPackage.Id);

                    var contentSetParent = DataSuppliers.FindSet(datasetPackage.ContentSetId);
                    contentSetParent?.DatasetPackages.Remove(datasetPackage.Id);

                    // The passed content set is skipped when it is the same instance as the cached
                    // one.
                    if (contentSet != null && contentSet != contentSetParent)
                        contentSet.DatasetPackages.Remove(datasetPackage.Id);

                    ResetQuickLists(QuickType.DatasetPackages);
                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Deleted));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, datasetPackage.Name, API.Exception);
                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateDatasetPackage(ref DatasetPackage datasetPackage)
        {
            return UpdateDatasetPackage(ref datasetPackage);
        }

        protected internal bool UpdateDatasetPackage(ref DatasetPackage datasetPackage)
        {
            return datasetPackage.ContentSetId > 0 ?
                   UpdateDatasetPackage(null as DataContentSet, ref datasetPackage) :
                   UpdateDatasetPackage(null as DataPackage, ref datasetPackage);
        }

        bool IManagedTypeActions.UpdateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage)
        {
            return UpdateDatasetPackage(package, ref datasetPackage);
        }

        protected internal bool UpdateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage)
        {
            // PackageId is captured before the ref call, because API may hand back a different
            // object. Writing the value back makes the returned instance carry the caller's
            // PackageId whatever the API put there.
            var packageId = datasetPackage.PackageId;

            using (new WaitCursor())
            {
                if (API.UpdateDatasetPackage(ref datasetPackage))
                {
                    datasetPackage.PackageId = packageId;

                    // CopyFrom moves the new values into the cached instance in place, so every
                    // holder of that reference sees the update. A dataset package that is not in
                    // the cache is left alone.
                    var datasetParent = DataPackages.FindDatasetPackage(datasetPackage.Id);
                    if (datasetParent != null)
                        datasetParent.CopyFrom(datasetPackage);

                    var datasetItem = package?.DatasetPackages.Find(datasetPackage.Id);
                    // The caller's container is searched by Id, and its entry is copied into only
                    // when it is not the cached instance already updated.
                    if (datasetItem != null && datasetItem != datasetParent)
                        datasetItem.CopyFrom(datasetPackage);

                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            // A missing package id on update means the cached data packages no
                            // longer match, so ResetTypes is called for that list after the
                            // dialog.
                            ResetTypes(MetaType.DataPackages);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage)
        {
            return UpdateDatasetPackage(contentSet, ref datasetPackage);
        }

        protected internal bool UpdateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage)
        {
            // Both ids are captured and restored after the ref call, so the returned object keeps
            // the caller's PackageId and ContentSetId.
            var packageId = datasetPackage.PackageId;
            var contentSetId = datasetPackage.ContentSetId;

            using (new WaitCursor())
            {
                if (API.UpdateDatasetPackage(ref datasetPackage))
                {
                    datasetPackage.PackageId = packageId;
                    datasetPackage.ContentSetId = contentSetId;

                    var datasetParent = DataPackages.FindDatasetPackage(datasetPackage.Id);
                    if (datasetParent != null)
                        datasetParent.CopyFrom(datasetPackage);

                    // datasetParent is reused for the DataSuppliers match. The later instance
                    // check therefore compares the caller's item only with the supplier-cache
                    // copy, not with the data-package copy.
                    datasetParent = DataSuppliers.FindSetPackage(datasetPackage.Id);
                    if (datasetParent != null)
                        datasetParent.CopyFrom(datasetPackage);

                    var datasetItem = contentSet?.DatasetPackages.Find(datasetPackage.Id);
                    if (datasetItem != null && datasetItem != datasetParent)
                        datasetItem.CopyFrom(datasetPackage);

                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            // The content-set path resets the DataSuppliers list instead of
                            // DataPackages.
                            ResetTypes(MetaType.DataSuppliers);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.CreateDatasetPackage(ref DatasetPackage datasetPackage)
        {
            return CreateDatasetPackage(ref datasetPackage);
        }

        protected internal bool CreateDatasetPackage(ref DatasetPackage datasetPackage)
        {
            return datasetPackage.ContentSetId > 0 ?
                   CreateDatasetPackage(null as DataContentSet, ref datasetPackage) :
                   CreateDatasetPackage(null as DataPackage, ref datasetPackage);
        }

        bool IManagedTypeActions.CreateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage)
        {
            return CreateDatasetPackage(package, ref datasetPackage);
        }

        protected internal bool CreateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage)
        {
            // The captured PackageId decides where the new package is attached after the API call.
            // For example, PackageId 7 adds it to cached package 7 when that package exists.
            var packageId = datasetPackage.PackageId;

            using (new WaitCursor())
            {
                if (API.CreateDatasetPackage(ref datasetPackage))
                {
                    datasetPackage.PackageId = packageId;

                    var datasetPackages = DataPackages.Find(packageId);
                    // The created object itself is added, not a copy, so the cache and the caller
                    // share one instance.
                    datasetPackages?.DatasetPackages.Add(datasetPackage);

                    // The caller's package gets the object too unless it is the same instance as
                    // the cached parent. This avoids a duplicate entry in one list.
                    if (package != null && package != datasetPackages)
                        package.DatasetPackages.Add(datasetPackage);

                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Created));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            ResetTypes(MetaType.DataPackages);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            // On create, insufficient credentials are reported with the
                            // UpdateDenied message, the same as on update.
                            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.CreateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage)
        {
            return CreateDatasetPackage(contentSet, ref datasetPackage);
        }

        protected internal bool CreateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage)
        {
            var packageId = datasetPackage.PackageId;
            var contentSetId = datasetPackage.ContentSetId;

            using (new WaitCursor())
            {
                if (API.CreateDatasetPackage(ref datasetPackage))
                {
                    datasetPackage.PackageId = packageId;
                    datasetPackage.ContentSetId = contentSetId;

                    var datasetPackages = DataPackages.Find(packageId);
                    // A new content-set package is attached in up to three places: the cached data
                    // package, the cached content set, and the caller's content set when that is a
                    // different object.
                    datasetPackages?.DatasetPackages.Add(datasetPackage);

                    var contentSets = DataSuppliers.FindSet(contentSetId);
                    contentSets?.DatasetPackages.Add(datasetPackage);

                    if (contentSet != null && contentSet != contentSets)
                        contentSet.DatasetPackages.Add(datasetPackage);

                    RaiseOnDatasetPackage(this, new ExecutionEventArgs(datasetPackage, ExecutionMethod.Created));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            ResetTypes(MetaType.DataSuppliers);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }
        #region OnDatasetPackage Event

        /// <summary>
        /// Event raised after any dataset package action occurs
        /// </summary>
        public event ExecutionEventHandler OnDatasetPackage
        {
            // The handler list is created on first subscription. Adding the same handler twice
            // makes it run twice. Remove drops one occurrence, and before any subscription it does
            // nothing.
            add { (e_OnDatasetPackage ?? (e_OnDatasetPackage = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnDatasetPackage != null) e_OnDatasetPackage.Remove(value); }
        }
        protected internal void RaiseOnDatasetPackage(object sender, ExecutionEventArgs e)
        {
            // Raise the OnDatasetPackage event
            var handlers = e_OnDatasetPackage?.ToArray();
            // Handlers run from an array snapshot, so subscribing or unsubscribing inside a
            // handler does not change the current raise. An exception in one handler stops the
            // ones after it.
            if (handlers != null) foreach (var h in handlers) h?.Invoke(sender, e);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adding is editing with a null package, so it goes through the create-permission check in
        /// the DataPackage overload.
        /// </summary>
        public DialogResult ShowAddDataPackage(IWin32Window owner = null)
        {
            return ShowEditDataPackage(null as DataPackage, owner);
        }

        public DialogResult ShowEditDataPackage(DataPackageInfo package, IWin32Window owner = null)
        {
            WaitCursor.Show();

            // The full package is fetched by the summary's Id, and a null summary throws. If the
            // API returns null, the call is then treated as a create and needs create permission.
            return ShowEditDataPackage(API.GetDataPackage(package.Id), owner);
        }

        public DialogResult ShowEditDataPackage(DataPackage package, IWin32Window owner = null)
        {
            // Only creation is policy-checked; editing an existing package opens the dialog
            // without a check here.
            if (package == null && !PolicyControl.CanCreate(MetaType.DataPackages))
            {
                ErrorDialog.Show(GenericError.AccessDenied);

                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            WaitCursor.Show();
            // _SelDataPackage is cleared before the dialog, in the same way as the dataset-package
            // selection.
            _SelDataPackage = null;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            using (var form = new frmDataPackage(this, package))
                return DialogResult = form.ShowDialog(owner);
        }

        #endregion

        #endregion
        #region Protected Methods, Properties

        DataPackages ITypeLists.DataPackages { get { return DataPackages; } set { DataPackages = value; } }
        /// <summary>
        /// The first read fetches every data package from API, sorts the list, and raises a
        /// Cataloged event; later reads return the cached list. Setting it to null makes the next
        /// read load and sort again.
        /// </summary>
        public DataPackages DataPackages
        {
            get
            {
                if (_DataPackages != null)
                    return _DataPackages;

                using (new WaitCursor())
                {
                    _DataPackages = API.GetAllDataPackages();
                    _DataPackages.Sort();
                }

                // The Cataloged event is raised after the wait cursor scope ends and only on a
                // real load, not on cached reads.
                RaiseOnDataPackage(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _DataPackages;
            }
            protected internal set { _DataPackages = value; }
        }

        public DataPackage SelDataPackage
        {
            get { return _SelDataPackage; }
            protected internal set { _SelDataPackage = value; }
        }

        bool IManagedTypeActions.DeleteDataPackage(DataPackage package)
        {
            return DeleteDataPackage(package);
        }

        protected internal bool DeleteDataPackage(DataPackage package)
        {
            using (new WaitCursor())
            {
                if (API.DeleteDataPackage(package.Id))
                {
                    // Removal is by Id from the cached list. If the list was not loaded yet, this
                    // read loads it first.
                    DataPackages.Remove(package.Id);

                    // Deleting a data package resets the dataset-package quick lists, because
                    // those list entries belong to packages.
                    ResetQuickLists(QuickType.DatasetPackages);
                    RaiseOnDataPackage(this, new ExecutionEventArgs(package, ExecutionMethod.Deleted));

                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, package.Name, API.Exception);
                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateDataPackage(ref DataPackage package)
        {
            return UpdateDataPackage(ref package);
        }

        protected internal bool UpdateDataPackage(ref DataPackage package)
        {
            using (new WaitCursor())
            {
                if (API.UpdateDataPackage(ref package))
                {
                    // The cache is looked up by the returned package's Id. If it is not cached,
                    // only the event reports the update.
                    var parent = DataPackages.Find(package.Id);
                    if (parent != null)
                    {
                        // EnforceRelations runs on the returned instance, and only when a cached
                        // entry was found; the cached entry then takes the new values.
                        package.EnforceRelations();
                        parent.CopyFrom(package);
                    }

                    RaiseOnDataPackage(this, new ExecutionEventArgs(package, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            ResetTypes(MetaType.DataPackages);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        bool IManagedTypeActions.CreateDataPackage(ref DataPackage package)
        {
            return CreateDataPackage(ref package);
        }

        protected internal bool CreateDataPackage(ref DataPackage package)
        {
            using (new WaitCursor())
            {
                // The new package is added through the Collection<DataPackage> view, after the API
                // has filled it in through the ref argument. It is appended without sorting, so
                // the lazy sort order does not hold after a create.
                if (API.CreateDataPackage(ref package))
                {
                    ((Collection<DataPackage>)DataPackages).Add(package);
                    package.EnforceRelations();

                    RaiseOnDataPackage(this, new ExecutionEventArgs(package, ExecutionMethod.Created));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NO_DATA_PACKAGE_ID:
                        {
                            // On create, a missing package id is reported as CreateConstraint and
                            // the data-package list is reset.
                            ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                            ResetTypes(MetaType.DataPackages);

                            break;
                        }

                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        {
                            // Create maps insufficient credentials to AccessDenied, unlike the
                            // dataset-package create paths.
                            ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                            break;
                        }

                    default:
                        {
                            ErrorDialog.Show(GenericError.Unknown, API.Exception);
                            break;
                        }
                }
            }
            return false;
        }

        #endregion
    }
}
