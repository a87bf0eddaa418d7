/*
 * Provides the data output file, data subscription and dataset package part of the types manager,
 * plus calendar report and calendar dialog handling. Show methods open modal dialogs for these
 * items. When no item is given, they first check create permission; output file and subscription
 * dialogs also clear the stored selection first. A missing owner defaults to the active form, and
 * each result is stored in DialogResult. The cached lists load lazily from the server and are
 * sorted on load. The create, update and delete wrappers run the API call inside a wait-cursor
 * scope, keep the cache in step on success and raise change events. On failure they turn the API's
 * recorded exception into an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixbetia;
using Ixbetia.WinACL;

using GdmAPI = ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Types
{
    // ************************************************************************

    /// <summary>
    /// The core class for the <see cref="Types"/> library.
    /// </summary>
    public partial class TypesManager
        : DialogsManager
            , API.IGdmAPI
            , API.IGdmBaseAPI
            , Transforms.ITransformContext
            , Security.ISecurityContext
            , Extensibility.IToolsContext
            , API.ITypeLists
            , API.IQuickLists
            , IManagedTypeActions
            , IPopulateLists<Base.QuickType>
            , IPopulateLists<Base.MetaType>
    {// ======================================================================
        #region Transforms

        /// <summary>
        /// The calendar is looked up by code in CalendarTypes, and a clone of the cached entry is
        /// reported rather than the entry itself. When no entry matches, a new CalendarType is
        /// built from the passed info. The report data pairs that calendar with the range, and the
        /// task gets a fresh handler instance.
        /// </summary>
        protected override void ShowCalendarReport(Base.ICalendarInfo type, Base.RangeUri range)
        {
            Transforms.ShowReport(new Transforms.ReportTask(
                new HolidayCalendarReportHandler.ReportData(CalendarTypes.Find(type.Code)?.Clone() ?? new API.CalendarType(type), range),
                new HolidayCalendarReportHandler()),
            null, false);
        }

        /// <summary>
        /// Only CalendarUpdate is acted upon. Any other action falls through to default and leaves
        /// the event arguments untouched.
        /// </summary>
        private void TypeDialog_OnAction(object sender, DialogActionEventArgs e)
        {
            switch (e.Action)
            {
                case DialogAction.CalendarUpdate:
                    // Cancel becomes true only when WParam is a calendar info and a calendar is
                    // selected with the same code, compared ignoring case, so "ABC" matches "abc".
                    // If WParam is any other type or nothing is selected, Cancel is set to false,
                    // overwriting any value set earlier.
                    e.Cancel = e.WParam is Base.ICalendarInfo c && _SelCalType != null &&
                        (string.Compare(c.Code, _SelCalType.Code, StringComparison.OrdinalIgnoreCase) == 0)
                        ;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The two options are combined as a bit mask, so the calendar UI both allows updates and
        /// is hosted inside a tab control.
        /// </summary>
        protected override CalendarUIOption CalendarUIOptions => CalendarUIOption.CanUpdate | CalendarUIOption.InTabControl;

        #endregion
        #region DataOutputFiles

        /// <summary>
        /// Shows dialog template for a new DataOutputFile.
        /// </summary>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDataOutputFile(IWin32Window owner = null) => this.ShowEditDataOutputFile((API.DataOutputFile)null, owner);

        /// <summary>
        /// Shows dialog template for editing a DataOutputFile.
        /// </summary>
        /// <param name="outputFile">The requested DataOutputFile info.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataOutputFile(API.DataOutputFileInfo outputFile, IWin32Window owner = null)
        {
            // outputFile must be non-null here because its Id is read directly for the server
            // fetch that follows.
            WaitCursor.Show();

            // The full object is fetched by id and handed to the overload that takes it. That
            // overload runs the permission check, selection reset and dialog for both paths.
            return this.ShowEditDataOutputFile(this.API.GetDataOutputFile(outputFile.Id), owner);
        }

        /// <summary>
        /// Shows dialog template for editing a DataOutputFile.
        /// </summary>
        /// <param name="outputFile">The requested DataOutputFile.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataOutputFile(API.DataOutputFile outputFile, IWin32Window owner = null)
        {
            // Create permission is checked only on the add path, when no file is passed; editing
            // an existing file skips this check. A denial shows an error and returns Abort, which
            // is also stored in DialogResult.
            if (outputFile == null && !GdmAPI.Extensions.CanCreate(PolicyControl, Base.MetaType.DataOutputFiles))
            {
                ErrorDialog.Show(GenericError.CreateDenied);
                return DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();

            // The selection is cleared before the dialog opens, so a selection left from an
            // earlier call does not stay in place while this dialog runs.
            this._SelDataOutputFile = null;

            // Form.ActiveForm can itself be null when no form of the application is active; it is
            // passed to ShowDialog as it is.
            if (owner == null)
            {
                owner = Form.ActiveForm;
            }
            // The dialog is disposed as soon as ShowDialog returns and the using block exits. The
            // result is returned and also kept in the DialogResult property.
            using (var dlg = new frmDataOutputFile(this, outputFile))
            {
                return DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Interface callers are routed to the public property, so they share the same lazy load
        /// and cache.
        /// </summary>
        API.DataOutputFileInfos API.ITypeLists.DataOutputFiles { get => this.DataOutputFiles; set => this.DataOutputFiles = value; }

        /// <summary>
        /// Gets the collection of DataOutputFiles
        /// </summary>
        public API.DataOutputFileInfos DataOutputFiles
        {
            get
            {
                // The cached list is returned untouched. A server load happens only on first
                // access, or after the backing field has been set back to null.
                if (this._DataOutputFiles != null)
                {
                    return this._DataOutputFiles;
                }

                using (new WaitCursor())
                {
                    // The whole list is fetched from the server and sorted in place by the
                    // collection's own ordering before it is stored for later reads.
                    this._DataOutputFiles = this.API.GetAllDataOutputFileInfos();
                    this._DataOutputFiles.Sort();
                }

                // This event is raised only when a load actually happened, never on a cache hit.
                this.RaiseOnTransformType(this, new Base.ExecutionEventArgs(Base.ExecutionMethod.Cataloged));

                return this._DataOutputFiles;
            }
            // Code in this assembly or in derived types can replace the cache. Assigning null
            // forces the next read to reload from the server.
            protected internal set => this._DataOutputFiles = value;
        }

        /// <summary>
        /// Gets or sets the selected DataOutputFile.
        /// </summary>
        public API.DataOutputFileInfo SelDataOutputFile
        {
            // The backing field is cleared to null each time the edit dialog is about to open.
            get => this._SelDataOutputFile;
            protected internal set => this._SelDataOutputFile = value;
        }

        bool IManagedTypeActions.DeleteDataOutputFile(API.DataOutputFile outputFile) => this.DeleteDataOutputFile(outputFile);

        /// <summary>
        /// The full file is cast to its info type, so both delete entry points share the info-based
        /// implementation.
        /// </summary>
        protected internal bool DeleteDataOutputFile(API.DataOutputFile outputFile) => this.DeleteDataOutputFile((API.DataOutputFileInfo)outputFile);

        bool IManagedTypeActions.DeleteDataOutputFile(API.DataOutputFileInfo outputFile) => this.DeleteDataOutputFile(outputFile);

        /// <summary>
        /// Returns true only when the server delete succeeds. On failure it returns false, and it
        /// shows a dialog only if the API recorded an exception.
        /// </summary>
        protected internal bool DeleteDataOutputFile(API.DataOutputFileInfo outputFile)
        {
            using (new WaitCursor())
            {
                if (this.API.DeleteDataOutputFile(outputFile.Id))
                {
                    // If the cache was null, reading DataOutputFiles here first loads the list
                    // from the server and then removes the entry by id.
                    this.DataOutputFiles.Remove(outputFile.Id);
                    // The Deleted event carries the item the caller passed, not an entry looked up
                    // in the cache.
                    this.RaiseOnDataOutputFile(this, new Base.ExecutionEventArgs(outputFile, Base.ExecutionMethod.Deleted));

                    return true;
                }
            }

            // A failed call with no recorded exception returns false without any message.
            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    // Database errors are reported as a delete constraint that names the file,
                    // with the exception shown alongside.
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        ErrorDialog.Show(GenericError.DeleteConstraint, outputFile.Name, this.API.Exception);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateDataOutputFile(ref API.DataOutputFile outputFile) => this.UpdateDataOutputFile(ref outputFile);

        /// <summary>
        /// The API may replace outputFile through the ref parameter, and the caller sees that
        /// replacement.
        /// </summary>
        protected internal bool UpdateDataOutputFile(ref API.DataOutputFile outputFile)
        {
            using (new WaitCursor())
            {
                if (this.API.UpdateDataOutputFile(ref outputFile))
                {
                    // The cached entry with the same id copies the values from the updated object.
                    // If no entry has that id, Find gives null and nothing is copied, but the
                    // Updated event is still raised.
                    this.DataOutputFiles.Find(outputFile.Id)?.CopyFrom(outputFile);
                    this.RaiseOnDataOutputFile(this, new Base.ExecutionEventArgs(outputFile, Base.ExecutionMethod.Updated));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception);
                        // Only database errors also call ResetTypes for output files; a generic
                        // error leaves the cache as it is.
                        this.ResetTypes(Base.MetaType.DataOutputFiles);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateDataOutputFile(ref API.DataOutputFile outputFile) => this.CreateDataOutputFile(ref outputFile);

        /// <summary>
        /// Returns true only when the server create succeeds. The object, as it stands after the
        /// ref call, is then the one cached and sent with the event.
        /// </summary>
        protected internal bool CreateDataOutputFile(ref API.DataOutputFile outputFile)
        {
            using (new WaitCursor())
            {
                if (this.API.CreateDataOutputFile(ref outputFile))
                {
                    // The new object is added to the cached list; a null cache is loaded from the
                    // server first.
                    this.DataOutputFiles.Add(outputFile);
                    this.RaiseOnDataOutputFile(this, new Base.ExecutionEventArgs(outputFile, Base.ExecutionMethod.Created));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        ErrorDialog.Show(GenericError.CreateDenied, this.API.Exception);
                        // As in update, only a database error also calls ResetTypes for this type.
                        this.ResetTypes(Base.MetaType.DataOutputFiles);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.CreateDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        public event Base.ExecutionEventHandler OnDataOutputFile
        {
            // Handlers are kept in a list that is created on the first subscription. Adding the
            // same handler twice stores it twice, because List.Add does not check for duplicates.
            add => (e_OnDataOutputFile ?? (e_OnDataOutputFile = new List<Base.ExecutionEventHandler>())).Add(value);
            // Removal drops only the first matching handler. It does nothing when no one has ever
            // subscribed.
            remove => e_OnDataOutputFile?.Remove(value);
        }

        /// <summary>
        /// Handlers run in the order they subscribed, and null entries are skipped. Subscribing or
        /// unsubscribing from inside a handler changes the list during ForEach, which List.ForEach
        /// rejects with an InvalidOperationException.
        /// </summary>
        protected internal void RaiseOnDataOutputFile(object sender, Base.ExecutionEventArgs e) => e_OnDataOutputFile?.ForEach(h => h?.Invoke(sender, e));

        #endregion
        #region DataSubscriptions

        /// <summary>
        /// Shows dialog template for a new DataSubscription.
        /// </summary>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDataSubscription(IWin32Window owner = null) => this.ShowEditDataSubscription(null, owner);

        /// <summary>
        /// Shows dialog template for editing a DataSubscription.
        /// </summary>
        /// <param name="subscription">The requested DataSubscription.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataSubscription(API.DataSubscription subscription, IWin32Window owner = null)
        {
            // The same rule as for output files applies: only a new subscription, passed as null,
            // needs create permission.
            if (subscription == null && !GdmAPI.Extensions.CanCreate(PolicyControl, Base.MetaType.DataSubscriptions))
            {
                ErrorDialog.Show(GenericError.CreateDenied);
                return DialogResult = DialogResult.Abort;
            }

            WaitCursor.Show();

            // The selected subscription is cleared before the dialog runs.
            this._SelDataSubscription = null;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }
            using (var dlg = new frmDataSubscription(this, subscription))
            {
                return DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Every public overload in this family passes no relations, and readOnly defaults to
        /// false. Only the internal overloads accept a relation list.
        /// </summary>
        public DialogResult ShowEditDataSubscriptions(API.DataOutputFile source, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, false, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataOutputFile source, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, readOnly, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataOutputFileInfo source, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, false, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataOutputFileInfo source, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, readOnly, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataContentFile source, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, false, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataContentFile source, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, readOnly, owner);

        /// <summary>
        /// The cast to object picks the private overload below, so this call does not resolve back
        /// to this method.
        /// </summary>
        internal DialogResult ShowEditDataSubscriptions(API.DataContentFile source, IEnumerable<string> relations, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions((object)source, relations, readOnly, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataContentFileInfo source, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, false, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataContentFileInfo source, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, readOnly, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataSubscription source, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, false, owner);

        public DialogResult ShowEditDataSubscriptions(API.DataSubscription source, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions(source, null, readOnly, owner);

        internal DialogResult ShowEditDataSubscriptions(API.DataSubscription source, IEnumerable<string> relations, bool readOnly, IWin32Window owner = null) => this.ShowEditDataSubscriptions((object)source, relations, readOnly, owner);

        /// <summary>
        /// Unlike the add and edit dialogs, this path has no permission check and no selection
        /// reset. The source is passed untyped to frmDataRelations together with the readOnly flag.
        /// </summary>
        private DialogResult ShowEditDataSubscriptions(object source, IEnumerable<string> relations, bool readOnly, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (owner == null)
            {
                owner = Form.ActiveForm;
            }
            using (var dlg = new frmDataRelations(this, source, relations, readOnly))
            {
                return DialogResult = dlg.ShowDialog(owner);
            }
        }

        bool IManagedTypeActions.MapDataContentRelations(IEnumerable<string> relationUris) => this.MapDataContentRelations(relationUris);

        /// <summary>
        /// On success it returns true without touching any cached list or raising an event. Errors
        /// are split only into generic and any other kind.
        /// </summary>
        protected internal bool MapDataContentRelations(IEnumerable<string> relationUris)
        {
            using (new WaitCursor())
            {
                if (this.API.MapDataContentRelations(relationUris))
                {
                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Interface callers share the same lazily loaded subscription cache.
        /// </summary>
        API.DataSubscriptions API.ITypeLists.DataSubscriptions { get => this.DataSubscriptions; set => this.DataSubscriptions = value; }

        /// <summary>
        /// Gets the collection of DataSubscriptions
        /// </summary>
        public API.DataSubscriptions DataSubscriptions
        {
            get
            {
                // A null backing field means the list has not been loaded yet, or has been cleared
                // and must reload.
                if (this._DataSubscriptions != null)
                {
                    return this._DataSubscriptions;
                }

                using (new WaitCursor())
                {
                    this._DataSubscriptions = this.API.GetAllDataSubscriptions();
                    // The list is sorted in place once per load, so every later read sees the same
                    // order.
                    this._DataSubscriptions.Sort();
                }

                this.RaiseOnDataPackage(this, new Base.ExecutionEventArgs(Base.ExecutionMethod.Cataloged));

                return this._DataSubscriptions;
            }
            // Assigning null here makes the next read of the property fetch the list from the
            // server again.
            protected internal set => this._DataSubscriptions = value;
        }

        /// <summary>
        /// Gets or sets the selected DataSubscription.
        /// </summary>
        public API.DataSubscription SelDataSubscription
        {
            // The backing field is cleared each time the subscription edit dialog opens.
            get => this._SelDataSubscription;
            protected internal set => this._SelDataSubscription = value;
        }

        bool IManagedTypeActions.DeleteDataSubscription(API.DataSubscription subscription) => this.DeleteDataSubscription(subscription);

        protected internal bool DeleteDataSubscription(API.DataSubscription subscription)
        {
            using (new WaitCursor())
            {
                // Success is decided only by the server call's boolean result.
                if (this.API.DeleteDataSubscription(subscription.Id))
                {
                    // The subscription id is removed from the cached DataSubscriptions list.
                    this.DataSubscriptions.Remove(subscription.Id);
                    // The Deleted event carries the subscription object the caller passed in.
                    this.RaiseOnDataSubscription(this, new Base.ExecutionEventArgs(subscription, Base.ExecutionMethod.Deleted));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        // Database errors are reported as a delete constraint naming the
                        // subscription.
                        ErrorDialog.Show(GenericError.DeleteConstraint, subscription.Name, this.API.Exception);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateDataSubscription(ref API.DataSubscription subscription) => this.UpdateDataSubscription(ref subscription);

        protected internal bool UpdateDataSubscription(ref API.DataSubscription subscription)
        {
            using (new WaitCursor())
            {
                // The ref parameter lets the API hand back a changed subscription object to the
                // caller.
                if (this.API.UpdateDataSubscription(ref subscription))
                {
                    // The cached entry copies the new values when its id is found; otherwise only
                    // the event reports the update.
                    this.DataSubscriptions.Find(subscription.Id)?.CopyFrom(subscription);
                    this.RaiseOnDataSubscription(this, new Base.ExecutionEventArgs(subscription, Base.ExecutionMethod.Updated));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception);
                        // Only database errors call ResetTypes for subscriptions.
                        this.ResetTypes(Base.MetaType.DataSubscriptions);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateDataSubscription(ref API.DataSubscription subscription)  => this.CreateDataSubscription(ref subscription);

        protected internal bool CreateDataSubscription(ref API.DataSubscription subscription)
        {
            using (new WaitCursor())
            {
                if (this.API.CreateDataSubscription(ref subscription))
                {
                    // Reading DataSubscriptions loads the cache first if it is null, then the new
                    // subscription is added.
                    this.DataSubscriptions.Add(subscription);
                    this.RaiseOnDataSubscription(this, new Base.ExecutionEventArgs(subscription, Base.ExecutionMethod.Created));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (GdmAPI.ServerExtensions.GetAPIError(this.API.Exception))
                {
                    case GdmAPI.APIErrors.DATABASE_EXCEPTION:
                        ErrorDialog.Show(GenericError.CreateDenied, this.API.Exception);
                        // Database errors on create also call ResetTypes for subscriptions;
                        // generic errors do not.
                        this.ResetTypes(Base.MetaType.DataSubscriptions);
                        break;

                    case GdmAPI.APIErrors.GENERIC_EXCEPTION:
                        ErrorDialog.Show(GenericError.CreateDenied, this.API.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception);
                        break;
                }
            }

            return false;
        }

        public event Base.ExecutionEventHandler OnDataSubscription
        {
            // As with output files, handlers live in a lazily created list that allows duplicates.
            add => (e_OnDataSubscription ?? (e_OnDataSubscription = new List<Base.ExecutionEventHandler>())).Add(value);
            remove => e_OnDataSubscription?.Remove(value);
        }

        /// <summary>
        /// Handlers run in subscription order, and null entries are skipped.
        /// </summary>
        protected internal void RaiseOnDataSubscription(object sender, Base.ExecutionEventArgs e) => e_OnDataSubscription?.ForEach(h => h?.Invoke(sender, e));

        #endregion
        #region DatasetPackages

        /// <summary>
        /// Shows dialog template for a new Dataset.
        /// </summary>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDatasetPackage(IWin32Window owner = null) => this.ShowEditDatasetPackage((API.DataPackage)null, null, owner);

        /// <summary>
        /// Shows dialog template for a new Dataset.
        /// </summary>
        /// <param name="package">The container DataPackage.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDatasetPackage(API.DataPackage package, IWin32Window owner = null) => this.ShowEditDatasetPackage(package, null, owner);

        /// <summary>
        /// Shows dialog template for editing a Dataset.
        /// </summary>
        /// <param name="datasetPackage">The requested DatasetPackage.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDatasetPackage(API.DatasetPackage datasetPackage, IWin32Window owner = null) => this.ShowEditDatasetPackage((API.DataPackage)null, datasetPackage, owner);

        /// <summary>
        /// Shows dialog template for editing a Dataset.
        /// </summary>
        /// <param name="package">The container DataPackage.</param>
        /// <param name="datasetPackage">The requested DatasetPackage.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDatasetPackage(API.DataPackage package, API.DatasetPackage datasetPackage, IWin32Window owner = null)
        {
            // When only a dataset is given, its container is looked up with FindRoot using the
            // dataset id and origin kind. The result can still be null.
            if (package == null && datasetPackage != null)
            {
                package = DataPackages.FindRoot(datasetPackage.Id, Base.OriginKind.DatasetPackage);
            }

            // A dataset counts as new when it is null or its Id is below 1, for example 0. Only
            // new datasets go through the permission checks below.
            if ((datasetPackage == null) || datasetPackage.Id < 1)
            {
                // A new dataset needs the create permission checked here and, when a container is
                // known, update permission on that container's Uri. Failing either shows an error
                // and returns Abort.
                if ((!GdmAPI.Extensions.CanCreate(PolicyControl, Base.MetaType.DataSuppliers))
                    || ((package != null) && !PolicyControl.CanUpdate(package.Uri))
                ) {
                    ErrorDialog.Show(GenericError.CreateDenied);
                    return DialogResult = DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // The selected dataset is cleared before the dialog opens.
            this._SelDatasetPackage = null;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }
            // The dialog receives this manager, the container and the dataset. The two null
            // arguments are passed as they are.
            using (var dlg = new frmDatasetPackage(this, null, package, null, datasetPackage))
            {
                return DialogResult = dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// The content set is forwarded with no dataset, so the dialog is opened for a new dataset
        /// tied to that content set.
        /// </summary>
        public DialogResult ShowAddDatasetPackage(API.DataContentSet contentSet, IWin32Window owner = null) => this.ShowEditDatasetPackage(contentSet, null, owner);

        #endregion
    }
}
