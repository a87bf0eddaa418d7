namespace ObteTo.Gdm.Types
{
    using Base;
    using Dialogs;
    using Extensibility;
    using Security;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ixbetia.WinACL;
    using ObteTo.Gdm;
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Transforms;

    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        /// <summary>
        /// Shows the edit data content set dialog.
        /// </summary>
        /// <param name="content">The data content.</param>
        /// <param name="dataset">The data content set.</param>
        /// <param name="owner">The owner.</param>
        /// <returns>Dialog Result.</returns>
        public DialogResult ShowEditDataContentSet(DataContent content, DataContentSet dataset, IWin32Window owner = null)
        {

            // The supplier comes from the content when one is given; only without content is it
            // looked up as the root of the dataset. If both are null, the supplier stays null and
            // the dialog opens without one.
            DataSupplier supplier = content != null?
                this.DataSuppliers.Find(content.SupplierId) :
                ( dataset != null ? this.DataSuppliers.FindRoot(dataset.Id, OriginKind.DataContentSet) : null );

            // The permission check runs only for a new set (null or Id below 1). An existing set
            // opens without a check here.
            if (dataset == null || dataset.Id < 1)
            {
                // Access needs update rights on the content-set type. It also needs rights on the
                // supplier's Uri, but only when a supplier was found. A null supplier passes that
                // second part.
                if (!this.PolicyControl.CanUpdate(MetaType.DataSuppliers) || !(supplier == null || this.PolicyControl.CanUpdate(supplier.Uri)))
                {
                    ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error);
                    // The manager's DialogResult is set to Abort too, so callers that read the
                    // property rather than the return value see the refusal.
                    this.DialogResult = DialogResult.Abort;
                    return System.Windows.Forms.DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // The selection is cleared before the dialog opens, so a cancelled dialog leaves no
            // earlier set behind in SelDataContentSet.
            this._SelDataContentSet = null;

            // If no owner is given, the active form is used. This can still be null when no form
            // of the application is active.
            if (owner == null)
                owner = System.Windows.Forms.Form.ActiveForm;

            // The form is disposed when the using block ends, after ShowDialog returns.
            using (frmDataContentSet frm = new frmDataContentSet(this, supplier, content, dataset))
            {
                // The result is stored on the manager and also returned, so both always match.
                return this.DialogResult = frm.ShowDialog(owner);
            }
        }


        /// <summary>
        /// Gets the data content sets.
        /// </summary>
        /// <param name="contentId">The content identifier.</param>
        /// <returns>Data Content Sets.</returns>
        public DataContentSets GetDataContentSets(int contentId)
        {
            // The lookup uses the cached supplier tree, not the service.
            DataContent content = this.DataSuppliers.FindContent(contentId);

            if (content == null)
            {
                // An unknown id yields a fresh empty collection that belongs to no content, so
                // anything added to it is not kept.
                return new DataContentSets();
            }

            // This returns the cached collection itself, so changes to it change the cache.
            return content.Sets;
        }

        /// <summary>
        /// Gets the selected data content set.
        /// </summary>
        /// <value>The data content set.</value>
        public DataContentSet SelDataContentSet
        {
            get { return this._SelDataContentSet; }
            protected internal set { this._SelDataContentSet = value; }
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contentSet"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContentSet(DataContentSet contentSet)
        {
            // Explicit interface members only forward to the protected internal overloads. The
            // behaviour lives in the two-argument versions.
            return this.DeleteDataContentSet(contentSet);
        }

        /// <summary>
        /// Deletes the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContentSet(DataContentSet contentSet)
        {
            // With null content, only the set's own cached owner is updated.
            return this.DeleteDataContentSet(null, contentSet);
        }


        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contentSet"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContentSet(DataContent content, DataContentSet contentSet)
        {
            return this.DeleteDataContentSet(content, contentSet);
        }


        /// <summary>
        /// Deletes the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContentSet(DataContent content, DataContentSet contentSet)
        {
            using (new WaitCursor())
            {
                // The cache and listeners are touched only after the service confirms the delete.
                // On failure the local lists stay as they were.
                if (this.API.DeleteDataContentSet(contentSet.Id))
                {
                    // The owner is found from the set's ContentId, not from the content argument,
                    // so the cached owner is cleaned up even when the caller passes a different
                    // instance.
                    DataContent ownerContent = this.DataSuppliers.FindContent(contentSet.ContentId);

                    // The owner may be missing from the cache; the null-conditional skips removal
                    // then.
                    ownerContent?.Sets.Remove(contentSet.Id);

                    // The caller's content is cleaned up as well, but only when it is a separate
                    // instance. This avoids removing twice from the same list.
                    if (content != null && content != ownerContent)
                    {
                        content.Sets.Remove(contentSet.Id);
                    }

                    // The category sync runs before the event is raised, so handlers see lists
                    // that already reflect the delete.
                    this.SyncCategory(new ExecutionEventArgs(contentSet, ExecutionMethod.Deleted));
                    this.RaiseOnDataContentSet(this, new ExecutionEventArgs(contentSet, ExecutionMethod.Deleted));

                    return true;
                }
            }

            // A failed call with no exception recorded returns false without any message.
            if (this.API.HasException)
            {
                // The service error is mapped to a user message. Unmapped errors fall back to the
                // generic database message.
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            // The method reaches this point only when the service call did not succeed.
            return false;
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contentSet"></param>
        /// <returns></returns>
        bool IManagedTypeActions.UpdateDataContentSet(ref DataContentSet contentSet)
        {
            return this.UpdateDataContentSet(ref contentSet);
        }

        /// <summary>
        /// Updates the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool UpdateDataContentSet(ref DataContentSet contentSet)
        {
            // With null content, only the cached copy of the set is refreshed.
            return this.UpdateDataContentSet(null, ref contentSet);
        }


        bool IManagedTypeActions.UpdateDataContentSet(DataContent content, ref DataContentSet contentSet)
        {
            return this.UpdateDataContentSet(content, ref contentSet);
        }


        /// <summary>
        /// Updates the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool UpdateDataContentSet(DataContent content, ref DataContentSet contentSet)
        {
            // ContentId is saved before the call because the ref argument may be replaced or
            // overwritten by the service's result. The caller's value is then put back.
            int supplierId = contentSet.ContentId;

            using (new WaitCursor())
            {
                if (this.API.UpdateDataContentSet(ref contentSet))
                {
                    // The saved ContentId is restored so the cache lookups and relations below use
                    // the caller's owner. Example: a caller sends ContentId 7; whatever the
                    // service returns, the set ends up with 7 again.
                    contentSet.ContentId = supplierId;
                    // Relations are enforced after ContentId is restored, so they are built on the
                    // restored owner.
                    contentSet.EnforceRelations();

                    // The cache is searched by Id, which the update does not change.
                    DataContentSet cacheSet = this.DataSuppliers.FindSet(contentSet.Id);

                    if (cacheSet != null)
                    {
                        // The values are copied into the cached instance rather than replacing it.
                        // Other holders of that instance then see the new values.
                        cacheSet.CopyFrom(contentSet);
                    }

                    // The caller's content may hold its own instance of the same set; it is
                    // refreshed separately.
                    DataContentSet setInContent = content?.Sets.Find(contentSet.Id);

                    // The reference check skips a second copy when the caller's instance is the
                    // cached one.
                    if (setInContent != null && setInContent != cacheSet)
                    {
                        setInContent.CopyFrom(contentSet);
                    }

                    // The category sync runs before listeners are notified, with Edit as the
                    // method.
                    this.SyncCategory(new ExecutionEventArgs(contentSet, ExecutionMethod.Updated));
                    this.RaiseOnDataContentSet(this, new ExecutionEventArgs(contentSet, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }


        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contentSet"></param>
        /// <returns></returns>
        bool IManagedTypeActions.CreateDataContentSet(ref DataContentSet contentSet)
        {
            return this.CreateDataContentSet(ref contentSet);
        }

        /// <summary>
        /// Creates the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool CreateDataContentSet(ref DataContentSet contentSet)
        {
            // With null content, the new set is added only to its cached owner.
            return CreateDataContentSet(null, ref contentSet);
        }


        bool IManagedTypeActions.CreateDataContentSet(DataContent content, ref DataContentSet contentSet)
        {
            return this.CreateDataContentSet(content, ref contentSet);
        }

        /// <summary>
        /// Creates the data content set.
        /// </summary>
        /// <param name="contentSet">The data content set.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool CreateDataContentSet(DataContent content, ref DataContentSet contentSet)
        {
            // ContentId is saved before the call because the ref argument may come back from the
            // service with other values. It is restored afterwards.
            int supplierId = contentSet.ContentId;

            using (new WaitCursor())
            {
                // On success the ref argument holds the service's result; the cache stores that
                // instance.
                if (this.API.CreateDataContentSet(ref contentSet))
                {
                    contentSet.ContentId = supplierId;
                    contentSet.EnforceRelations();

                    // The owner is looked up with the saved id, not from the returned object.
                    DataContent ownerContent = this.DataSuppliers.FindContent(supplierId);

                    // If the owner is not cached, nothing is added to the cache, but listeners are
                    // still told.
                    ownerContent?.Sets.Add(contentSet);

                    // The set is added to the caller's content only when that is a separate
                    // instance, so the same list never gets it twice.
                    if (content != null && content != ownerContent)
                    {
                        content.Sets.Add(contentSet);
                    }

                    // The category sync runs before the New event is raised.
                    this.SyncCategory(new ExecutionEventArgs(contentSet, ExecutionMethod.Created));
                    this.RaiseOnDataContentSet(this, new ExecutionEventArgs(contentSet, ExecutionMethod.Created));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }

        public event ExecutionEventHandler OnDataContentSet
        {
            add
            {
                // The handler list is created on first subscription. Until then raising does
                // nothing.
                if (this.e_OnDataContentSet == null)
                    this.e_OnDataContentSet = new List<ExecutionEventHandler>();

                // Duplicate subscriptions are kept and each one is called. Remove takes out one
                // occurrence per call.
                this.e_OnDataContentSet.Add(value);
            }

            remove
            {
                // Removing before any subscription is a no-op.
                if (this.e_OnDataContentSet != null)
                {
                    this.e_OnDataContentSet.Remove(value);
                }
            }
        }

        protected internal void RaiseOnDataContentSet(object sender, ExecutionEventArgs e)
        {
            if (this.e_OnDataContentSet != null)
            {
                // Handlers run in the order they subscribed. Null entries are skipped.
                // List.ForEach throws if a handler adds or removes a subscription to this same
                // event while it runs.
                this.e_OnDataContentSet.ForEach(h => { if (h != null) h.Invoke(sender, e); });
            }
        }

        /// <summary>
        /// Shows the dialog to add a data contact.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDataContact(DataSupplier supplier, IWin32Window owner = null)
        {
            // Adding is editing with no contact, so the new-record permission check applies.
            return this.ShowEditDataContact(supplier, null, owner);
        }

        /// <summary>
        /// Shows the dialog to edit a data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataContact(DataSupplier supplier, DataContact contact, IWin32Window owner = null)
        {
            // A missing supplier is taken from the contact's SupplierId through the cache. It
            // stays null if the contact is also null or the supplier is not cached.
            if (supplier == null && contact != null)
            {
                supplier = this.DataSuppliers.Find(contact.SupplierId);
            }

            // Only a new contact (null or Id below 1) is checked for permissions; an existing one
            // opens directly.
            if (contact == null || contact.Id < 1)
            {
                // A null supplier passes the supplier part of the check, leaving only the type
                // check.
                if (!this.PolicyControl.CanUpdate(MetaType.DataSuppliers) || !(supplier == null || this.PolicyControl.CanUpdate(supplier.Uri)))
                {
                    ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error);
                    this.DialogResult = DialogResult.Abort;

                    return System.Windows.Forms.DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // The selection is cleared so a cancelled dialog leaves no earlier contact in
            // SelDataContact.
            this._SelDataContact = null;

            if (owner == null)
                owner = System.Windows.Forms.Form.ActiveForm;

            // The form is disposed once the dialog closes.
            using (frmDataContact frm = new frmDataContact(this, supplier, contact))
            {
                return this.DialogResult = frm.ShowDialog(owner);
            }
        }

         
        /// <summary>
        /// Gets the selected data contact.
        /// </summary>
        /// <value>The data contact.</value>
        public DataContact SelDataContact
        {
            get { return this._SelDataContact; }
            protected internal set { this._SelDataContact = value; }
        }


        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContact(DataContact contact)
        {
            return this.DeleteDataContact(contact);
        }

        /// <summary>
        /// Deletes the data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContact(DataContact contact)
        {
            // With a null supplier, only the contact's cached owner is updated.
            return this.DeleteDataContact(null, contact);
        }


        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContact(DataSupplier supplier, DataContact contact)
        {
            return this.DeleteDataContact(supplier, contact);
        }

        /// <summary>
        /// Deletes the data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContact(DataSupplier supplier, DataContact contact)
        {
            using (new WaitCursor())
            {
                // The cached lists change only after the service confirms the delete.
                if (this.API.DeleteDataContact(contact.Id))
                {
                    // The owner comes from the contact's own SupplierId, so the cached owner is
                    // cleaned up whatever supplier the caller passed.
                    DataSupplier ownerSupplier = this.DataSuppliers.Find(contact.SupplierId);

                    ownerSupplier?.Contacts.Remove(contact.Id);

                    // The caller's supplier is cleaned up only if it is a different instance, so
                    // no list is touched twice.
                    if (supplier != null && supplier != ownerSupplier)
                    {
                        supplier.Contacts.Remove(contact.Id);
                    }

                    // Unlike content sets, no category sync runs for contacts; only listeners are
                    // notified.
                    this.RaiseOnDataContact(this, new ExecutionEventArgs(contact, ExecutionMethod.Deleted));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }


        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        bool IManagedTypeActions.UpdateDataContact(ref DataContact contact)
        {
            return this.UpdateDataContact(ref contact);
        }

        /// <summary>
        /// Updates the data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool UpdateDataContact(ref DataContact contact)
        {
            // With a null supplier, only the cached copy is refreshed.
            return this.UpdateDataContact(null, ref contact);
        }


        bool IManagedTypeActions.UpdateDataContact(DataSupplier supplier, ref DataContact contact)
        {
            return this.UpdateDataContact(supplier, ref contact);
        }


        /// <summary>
        /// Updates the data contact.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; otherwise false.</returns>
        protected internal bool UpdateDataContact(DataSupplier supplier, ref DataContact contact)
        {
            // SupplierId is saved before the call because the service may replace the ref
            // argument. It is restored afterwards so cache lookups use the caller's owner.
            int supplierId = contact.SupplierId;

            using (new WaitCursor())
            {
                if (this.API.UpdateDataContact(ref contact))
                {  
                    // The saved SupplierId is written back onto the returned contact.
                    contact.SupplierId = supplierId;

                    DataContact cacheContact = this.DataSuppliers.FindContact(contact.Id);

                    if (cacheContact != null)
                    {
                        // The update copies values into the cached instance and keeps its
                        // identity, so existing references see them.
                        cacheContact.CopyFrom(contact);
                    }

                    DataContact supplierContact = supplier?.Contacts.Find(contact.Id);

                    // The reference check avoids copying twice when the supplier's instance is the
                    // cached one.
                    if (supplierContact != null && supplierContact != cacheContact)
                    {
                        supplierContact.CopyFrom(contact);
                    }

                    this.RaiseOnDataContact(this, new ExecutionEventArgs(contact, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        bool IManagedTypeActions.CreateDataContact(ref DataContact contact)
        {
            return this.CreateDataContact(ref contact);
        }

        /// <summary>
        /// Creates the data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool CreateDataContact(ref DataContact contact)
        {
            // With a null supplier, the new contact goes only to its cached owner.
            return this.CreateDataContact(null, ref contact);
        }


        bool IManagedTypeActions.CreateDataContact(DataSupplier supplier, ref DataContact contact)
        {
            return this.CreateDataContact(supplier, ref contact);
        }

        /// <summary>
        /// Creates the data contact.
        /// </summary>
        /// <param name="contact">The data contact.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool CreateDataContact(DataSupplier supplier, ref DataContact contact)
        {
            // SupplierId is saved because the ref argument is replaced by the service's result.
            int supplierId = contact.SupplierId;

            using (new WaitCursor())
            {
                if (this.API.CreateDataContact(ref contact))
                {
                    contact.SupplierId = supplierId;
                    // The owner is found by the saved id. If it is not cached, nothing is added.
                    DataSupplier ownerSupplier = this.DataSuppliers.Find(supplierId);

                    ownerSupplier?.Contacts.Add(contact);

                    // The contact is added to the caller's supplier only when that is a separate
                    // instance, which prevents a duplicate entry.
                    if (supplier != null && supplier != ownerSupplier)
                    {
                        supplier.Contacts.Add(contact);
                    }

                    this.RaiseOnDataContact(this, new ExecutionEventArgs(contact, ExecutionMethod.Created));

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }

        public event ExecutionEventHandler OnDataContact
        {
            add
            {
                // The handler list is created lazily; raising before any subscription does
                // nothing.
                if (this.e_OnDataContact == null)
                    this.e_OnDataContact = new List<ExecutionEventHandler>();

                // Duplicates are allowed, and each is invoked once per raise.
                this.e_OnDataContact.Add(value);
            }

            remove
            {
                if (this.e_OnDataContact != null)
                {
                    this.e_OnDataContact.Remove(value);
                }
            }
        }

        protected internal void RaiseOnDataContact(object sender, ExecutionEventArgs e)
        {
            if (this.e_OnDataContact != null)
            {
                // Handlers run in subscription order and nulls are skipped. Changing subscriptions
                // from inside a handler makes List.ForEach throw.
                this.e_OnDataContact.ForEach(h => { if (h != null) h.Invoke(sender, e); });
            }
        }

        /// <summary>
        /// Shows the dialog to add a data content.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDataContent(IWin32Window owner = null)
        {
            // The casts pick the DataContent overload; a bare null would be ambiguous with the
            // DataContentInfo overload.
            return this.ShowEditDataContent((DataSupplier)null, (DataContent)null, owner);
        }

        /// <summary>
        /// Shows the dialog to add a data content.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowAddDataContent(DataSupplier supplier, IWin32Window owner = null)
        {
            return this.ShowEditDataContent(supplier, (DataContent)null, owner);
        }

        /// <summary>
        /// Shows the dialog to edit a data content.
        /// </summary>
        /// <param name="content">The data content info.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataContent(DataContentInfo content, IWin32Window owner = null)
        {
            // A null supplier is later filled from the loaded content's SupplierId.
            return this.ShowEditDataContent((DataSupplier)null, content, owner);
        }

        /// <summary>
        /// Shows the dialog to edit a data content, loading it first.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="content">The data content info.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataContent(DataSupplier supplier, DataContentInfo content, IWin32Window owner = null)
        {
            // The cursor is shown before the service load, which may take time.
            WaitCursor.Show();

            // Content must not be null here, because its Id is read. If the service returns null,
            // the next overload treats it as new and applies the permission check.
            return this.ShowEditDataContent(supplier, this.API.GetDataContent(content.Id), owner);
        }

        /// <summary>
        /// Shows the dialog to edit a data content.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="content">The data content.</param>
        /// <param name="owner">The owner window.</param>
        /// <returns>The dialog result.</returns>
        public DialogResult ShowEditDataContent(DataSupplier supplier, DataContent content, IWin32Window owner = null)
        {
            // A missing supplier is taken from the content's SupplierId when the content is given.
            if (supplier == null && content != null)
            {
                supplier = this.DataSuppliers.Find(content.SupplierId);
            }

            // Only new content (null or Id below 1) is checked; existing content opens without a
            // check here.
            if (content == null || content.Id < 1)
            {
                // A null supplier passes the supplier part, leaving only the type check.
                if (!this.PolicyControl.CanUpdate(MetaType.DataSuppliers) || !(supplier == null || this.PolicyControl.CanUpdate(supplier.Uri)))
                {
                    ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error);
                    this.DialogResult = DialogResult.Abort;

                    return System.Windows.Forms.DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // The selection is cleared so a cancelled dialog leaves no earlier content in
            // SelDataContent.
            this._SelDataContent = null;

            if (owner == null)
                owner = System.Windows.Forms.Form.ActiveForm;

            using (frmDataContent frm = new frmDataContent(this, supplier, content))
            {
                return this.DialogResult = frm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Gets the data contents.
        /// </summary>
        /// <param name="supplierId">The supplier identifier.</param>
        /// <returns>Data Contents.</returns>
        public DataContents GetDataContents(int supplierId)
        {
            // The lookup is against the cached suppliers only.
            DataSupplier supplier = this.DataSuppliers.Find(supplierId);

            if (supplier == null)
            {
                // An unknown supplier yields a fresh empty collection that is not stored anywhere.
                return new DataContents();
            }

            // The cached collection is returned itself, so edits to it change the cache.
            return supplier.Contents;
        }

        /// <summary>
        /// Gets the selected data content.
        /// </summary>
        /// <value>The data content.</value>
        public DataContent SelDataContent
        {
            get { return this._SelDataContent; }
            protected internal set { this._SelDataContent = value; }
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContent(DataContent content)
        {
            return this.DeleteDataContent(content);
        }

        /// <summary>
        /// Deletes the data content.
        /// </summary>
        /// <param name="content">The data content.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContent(DataContent content)
        {
            // With a null supplier, only the content's cached owner is updated.
            return this.DeleteDataContent(null, content);
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        bool IManagedTypeActions.DeleteDataContent(DataSupplier supplier, DataContent content)
        {
            return this.DeleteDataContent(supplier, content);
        }

        /// <summary>
        /// Deletes the data content.
        /// </summary>
        /// <param name="supplier">The data supplier.</param>
        /// <param name="content">The data content.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool DeleteDataContent(DataSupplier supplier, DataContent content)
        {
            using (new WaitCursor())
            {
                // The cache changes only after the service confirms the delete.
                if (this.API.DeleteDataContent(content.Id))
                {
                    // The owner comes from the content's own SupplierId, so the cached owner is
                    // cleaned up regardless of the argument.
                    DataSupplier ownerSupplier = this.DataSuppliers.Find(content.SupplierId);

                    ownerSupplier?.Contents.Remove(content.Id);

                    // The caller's supplier is cleaned up only when it is a different instance.
                    if (supplier != null && supplier != ownerSupplier)
                    {
                        supplier.Contents.Remove(content.Id);
                    }

                    this.RaiseOnDataContent(this, new ExecutionEventArgs(content, ExecutionMethod.Deleted));
                    // The quick lists for content are reset only after listeners were told. Among
                    // the deletes shown, only content deletion resets quick lists.
                    this.ResetQuickLists(QuickType.DataContents);

                    return true;
                }
            }

            if (this.API.HasException)
            {
                switch (this.API.Exception.GetAPIError())
                {
                    case APIErrors.RESTRICTED_OPERATION:
                        ErrorDialog.Show(GenericError.DeleteDenied, this.API.Exception, TaskDialogIcon.Error);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, this.API.Exception, TaskDialogIcon.Error);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles IManagedTypesActions
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        bool IManagedTypeActions.UpdateDataContent(ref DataContent content)
        {
            return this.UpdateDataContent(ref content);
        }

        /// <summary>
        /// Updates the data content.
        /// </summary>
        /// <param name="content">The data content.</param>
        /// <returns>True, if successful; Otherwise false.</returns>
        protected internal bool UpdateDataContent(ref DataContent content)
        {
            // With a null supplier, only the cached copy is refreshed by the two-argument
            // overload.
            return this.UpdateDataContent(null, ref content);
        }

        bool IManagedTypeActions.UpdateDataContent(DataSupplier supplier, ref DataContent content)
        {
            return this.UpdateDataContent(supplier, ref content);
        }
    }
}
