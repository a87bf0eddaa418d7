/*
 * Keeps the types manager's cached lists of event status types, event types, identity types and
 * model types in step with the API. Each list property loads from the API on first read, sorts the
 * result and raises a Cataloged event. Create, update and delete methods call the API first, and
 * only on success do they patch the cached list and raise the matching event. On failure they show
 * nothing unless API.HasException is set; a duplicate-key error shows a constraint dialog and, for
 * create and update, calls ResetTypes for that kind. The dialog methods check create permission
 * when no existing type is given, then open a modal form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {

        #region Event status type

        /// <summary>
        /// Batch create that merges into the cache. After the API fills types by ref, each returned
        /// item is matched by Id against the cached EventStatusTypes. An unknown Id is appended and
        /// raises Created. A known Id is copied into the cached instance and raises Updated.
        /// Returns true on API success, even for an empty batch.
        /// </summary>
        protected internal bool CreateEventStatusTypes(ref EventStatusTypes types)
        {
            // The wait cursor scope covers the API call and all cache edits. It closes before any
            // error dialog below is shown.
            using (new WaitCursor())
            {
                if (API.CreateEventStatusTypes(ref types))
                {
                    foreach (var eventStatusType in types)
                    {
                        // Example: the API returns Ids 5 and 7, and the cache already holds 5.
                        // Item 5 is copied into the cached object and raises Updated; item 7 is
                        // added and raises Created.
                        var eventStatusType2 = EventStatusTypes.Find(eventStatusType.Id);
                        if (eventStatusType2 is null)
                        {
                            EventStatusTypes.Add(eventStatusType);
                            RaiseOnEventStatusType(this, new ExecutionEventArgs(eventStatusType, ExecutionMethod.Created));
                        }
                        else
                        {
                            // Copying into the existing object keeps every reference to the cached
                            // entry valid. The event therefore carries the cached instance, not
                            // the one returned by the API.
                            eventStatusType2.CopyFrom(eventStatusType);
                            RaiseOnEventStatusType(this, new ExecutionEventArgs(eventStatusType2, ExecutionMethod.Updated));
                        }
                    }

                    return true;
                }
            }

            // A failed call that recorded no exception returns false silently, without a dialog.
            if (!API.HasException)
            {
                return false;
            }

            // Both branches return false. Only a duplicate key also resets the event status type
            // list.
            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.EventStatusTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Interface callers go through the same cache update and event path as internal callers.
        /// </summary>
        bool IManagedTypeActions.CreateEventStatusType(ref EventStatusType type)
        {
            return CreateEventStatusType(ref type);
        }

        /// <summary>
        /// Unlike the batch version, this adds the returned type directly without looking up its
        /// Id. An Id already in the cache is therefore not merged.
        /// </summary>
        protected internal bool CreateEventStatusType(ref EventStatusType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateEventStatusType(ref type))
                {
                    EventStatusTypes.Add(type);
                    RaiseOnEventStatusType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.EventStatusTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Handlers are kept in a list created on the first add. A remove before any add does
        /// nothing. The same handler added twice is stored, and later invoked, twice. A remove
        /// takes out one occurrence.
        /// </summary>
        public event ExecutionEventHandler OnEventStatusType
        {
            add
            {
                (e_OnEventStatusType ?? (e_OnEventStatusType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnEventStatusType?.Remove(value);
            }
        }

        protected internal void RaiseOnEventStatusType(object sender, ExecutionEventArgs e)
        {
            // Handlers run in the order they were added, and null entries are skipped. Because
            // List.ForEach throws if the list changes during iteration, a handler must not
            // subscribe or unsubscribe while this runs.
            e_OnEventStatusType?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Event type dialogs

        /// <summary>
        /// Add is the edit dialog with a null type, which the edit method treats as a create.
        /// </summary>
        public DialogResult ShowAddEventType(IWin32Window owner = null)
        {
            return ShowEditEventType(null, owner: owner);
        }

        /// <summary>
        /// A null type means create, and only that case is checked against PolicyControl here.
        /// Editing an existing type opens the form without a permission check. On denial,
        /// DialogResult is set to Abort and returned without building the form. onlyStatuses is
        /// passed straight to the form.
        /// </summary>
        public DialogResult ShowEditEventType(EventType type, bool onlyStatuses = false, IWin32Window owner = null)
        {
            if (type is null)
            {
                if (!PolicyControl.CanCreate(MetaType.EventTypes))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // Cleared before the form opens, so SelEventType never keeps a selection from an
            // earlier dialog.
            _SelEventType = null;

            if (owner is null)
            {
                owner = Form.ActiveForm;
            }

            using (var frm = new frmEventType(this, type, onlyStatuses))
            {
                // The result is stored in the manager's DialogResult as well as returned. The form
                // is disposed once ShowDialog returns.
                return DialogResult = frm.ShowDialog(owner);
            }
        }

        #endregion

        #region ITypeLists

        /// <summary>
        /// Both interface get and set go through the public property, so an interface read also
        /// triggers the lazy load.
        /// </summary>
        EventTypes ITypeLists.EventTypes { get => EventTypes; set => EventTypes = value; }

        /// <summary>
        /// Lazy cache: a non-null _EventTypes is returned as is. Otherwise the list is fetched,
        /// sorted and stored. Cataloged is raised after the wait cursor scope, with no item, and
        /// only on a load, never on a cached read.
        /// </summary>
        public EventTypes EventTypes
        {
            get
            {
                if (_EventTypes is object)
                {
                    return _EventTypes;
                }

                using (new WaitCursor())
                {
                    _EventTypes = API.GetAllEventTypes();
                    _EventTypes.Sort();
                }

                RaiseOnEventType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _EventTypes;
            }

            // Assigning null drops the cache, so the next read fetches and sorts again.
            protected internal set => _EventTypes = value;
        }

        public ObteTo.Gdm.API.EventType SelEventType
        {
            get => _SelEventType;
            protected internal set => _SelEventType = value;
        }

        #endregion

        #region Event type CRUD

        bool IManagedTypeActions.DeleteEventTypes(IEnumerable<int> ids)
        {
            return DeleteEventTypes(ids);
        }

        /// <summary>
        /// Deletes several event types in one API call, then removes each deleted Id from the cache
        /// and raises Deleted for it. Ids that are not cached are skipped without an event. Every
        /// API error, including a duplicate key, gets the generic dialog here.
        /// </summary>
        protected internal bool DeleteEventTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                // The ids are materialised once. The API call and the cache loop then use the same
                // array and do not enumerate the caller's sequence twice.
                var arr = ids.AsArray();
                if (API.DeleteEventTypes(arr))
                {
                    foreach (int id in arr)
                    {
                        // The entry is looked up before removal so the removed object can still be
                        // sent with the Deleted event.
                        var eventType = EventTypes.Find(id);
                        if (eventType is object)
                        {
                            EventTypes.Remove(id);
                            RaiseOnEventType(this, new ExecutionEventArgs(eventType, ExecutionMethod.Deleted));
                        }
                    }

                    // After the event type cache is updated, the event status type list is reset
                    // as well.
                    ResetTypes(MetaType.EventStatusTypes);
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            ErrorDialog.Show(GenericError.Unknown, API.Exception);

            return false;
        }

        bool IManagedTypeActions.DeleteEventType(EventType type)
        {
            return DeleteEventType(type);
        }

        /// <summary>
        /// type must be non-null, since type.Id is read before the API call. On success the Id is
        /// removed from the cache without a presence check. The Deleted event carries the caller's
        /// instance, and the event status types are reset.
        /// </summary>
        protected internal bool DeleteEventType(EventType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteEventType(type.Id))
                {
                    EventTypes.Remove(type.Id);
                    RaiseOnEventType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));

                    ResetTypes(MetaType.EventStatusTypes);
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        // A duplicate-key error on delete is reported as a delete constraint
                        // naming the type. Unlike create and update, the list is not reset.
                        ErrorDialog.Show(GenericError.DeleteConstraint, type.Name, API.Exception);
                        break;
                    }

                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateEventType(ref EventType type)
        {
            return UpdateEventType(ref type);
        }

        /// <summary>
        /// The API may replace type through the ref parameter. If the Id is not cached, this
        /// returns true with no event. Otherwise the new values are copied into the cached object,
        /// and Updated is raised with that cached instance.
        /// </summary>
        protected internal bool UpdateEventType(ref EventType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateEventType(ref type))
                {
                    var oldEventType = EventTypes.Find(type.Id);
                    if (oldEventType is null)
                    {
                        return true;
                    }

                    oldEventType.CopyFrom(type);

                    RaiseOnEventType(this, new ExecutionEventArgs(oldEventType, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                // A duplicate key on update uses the same CreateConstraint message as create, then
                // resets the event type list.
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.EventTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.CreateEventType(ref EventType type)
        {
            return CreateEventType(ref type);
        }

        /// <summary>
        /// The type is added to the cache as the API left it after the ref call, not as the caller
        /// first passed it.
        /// </summary>
        protected internal bool CreateEventType(ref EventType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateEventType(ref type))
                {
                    EventTypes.Add(type);
                    RaiseOnEventType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.EventTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        public event ExecutionEventHandler OnEventType
        {
            add
            {
                (e_OnEventType ?? (e_OnEventType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnEventType?.Remove(value);
            }
        }

        protected internal void RaiseOnEventType(object sender, ExecutionEventArgs e)
        {
            e_OnEventType?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Identity type dialogs

        public DialogResult ShowAddIdentityType(IWin32Window owner = null)
        {
            return ShowEditIdentityType(null, owner);
        }

        /// <summary>
        /// Same flow as ShowEditEventType, but the form takes no onlyStatuses flag. Permission is
        /// checked only when type is null.
        /// </summary>
        public DialogResult ShowEditIdentityType(IdentityType type, IWin32Window owner = null)
        {
            if (type is null)
            {
                if (!PolicyControl.CanCreate(MetaType.IdentityTypes))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            // Cleared before each dialog so SelIdentityType cannot keep a value from an earlier
            // dialog.
            _SelIdentityType = null;

            if (owner is null)
            {
                owner = Form.ActiveForm;
            }

            using (var frm = new frmIdentityType(this, type))
            {
                return DialogResult = frm.ShowDialog(owner);
            }
        }

        #endregion

        #region ITypeLists

        IdentityTypes ITypeLists.IdentityTypes { get => IdentityTypes; set => IdentityTypes = value; }

        /// <summary>
        /// Same lazy load as EventTypes: fetch, sort, raise Cataloged once, then serve the cached
        /// list until it is set to null.
        /// </summary>
        public IdentityTypes IdentityTypes
        {
            get
            {
                if (_IdentityTypes is object)
                {
                    return _IdentityTypes;
                }

                using (new WaitCursor())
                {
                    _IdentityTypes = API.GetAllIdentityTypes();
                    _IdentityTypes.Sort();
                }

                RaiseOnIdentityType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _IdentityTypes;
            }

            protected internal set => _IdentityTypes = value;
        }

        public IdentityType SelIdentityType
        {
            get => _SelIdentityType;
            protected internal set => _SelIdentityType = value;
        }

        #endregion

        #region Identity type CRUD

        bool IManagedTypeActions.DeleteIdentityTypes(IEnumerable<int> ids)
        {
            return DeleteIdentityTypes(ids);
        }

        /// <summary>
        /// Mirrors DeleteEventTypes. Uncached Ids are skipped silently and every error gets the
        /// generic dialog. No other type list is reset after deleting identity types.
        /// </summary>
        protected internal bool DeleteIdentityTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                var arr = ids.AsArray();
                if (API.DeleteIdentityTypes(arr))
                {
                    foreach (int id in arr)
                    {
                        var identityType = IdentityTypes.Find(id);
                        if (identityType is object)
                        {
                            IdentityTypes.Remove(id);
                            RaiseOnIdentityType(this, new ExecutionEventArgs(identityType, ExecutionMethod.Deleted));
                        }
                    }

                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            ErrorDialog.Show(GenericError.Unknown, API.Exception);

            return false;
        }

        bool IManagedTypeActions.DeleteIdentityType(IdentityType type)
        {
            return DeleteIdentityType(type);
        }

        /// <summary>
        /// type must be non-null. The cache entry is removed by Id and Deleted carries the caller's
        /// instance. Unlike event type deletion, nothing else is reset.
        /// </summary>
        protected internal bool DeleteIdentityType(IdentityType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteIdentityType(type.Id))
                {
                    IdentityTypes.Remove(type.Id);
                    RaiseOnIdentityType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.DeleteConstraint, type.Name, API.Exception);
                        break;
                    }

                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateIdentityType(ref IdentityType type)
        {
            return UpdateIdentityType(ref type);
        }

        /// <summary>
        /// If the Id is not cached, this returns true without raising Updated. Otherwise the cached
        /// object is updated in place so references to it stay valid.
        /// </summary>
        protected internal bool UpdateIdentityType(ref IdentityType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateIdentityType(ref type))
                {
                    var oldIdentityType = IdentityTypes.Find(type.Id);
                    if (oldIdentityType is null)
                    {
                        return true;
                    }

                    oldIdentityType.CopyFrom(type);

                    RaiseOnIdentityType(this, new ExecutionEventArgs(oldIdentityType, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                // A duplicate key on update shows the create-constraint message and resets the
                // identity type list.
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.IdentityTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.CreateIdentityType(ref IdentityType type)
        {
            return CreateIdentityType(ref type);
        }

        /// <summary>
        /// Adds the type exactly as the API left it after the ref call, without checking for an
        /// existing Id.
        /// </summary>
        protected internal bool CreateIdentityType(ref IdentityType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateIdentityType(ref type))
                {
                    IdentityTypes.Add(type);
                    RaiseOnIdentityType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }

            if (!API.HasException)
            {
                return false;
            }

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.DUPLICATE_KEY:
                    {
                        ErrorDialog.Show(GenericError.CreateConstraint, API.Exception);
                        ResetTypes(MetaType.IdentityTypes);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Handlers live in a list created on the first add. Duplicate adds are invoked once per
        /// add, and removing before any add is a no-op.
        /// </summary>
        public event ExecutionEventHandler OnIdentityType
        {
            add
            {
                (e_OnIdentityType ?? (e_OnIdentityType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnIdentityType?.Remove(value);
            }
        }

        protected internal void RaiseOnIdentityType(object sender, ExecutionEventArgs e)
        {
            e_OnIdentityType?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region Model type dialogs

        public DialogResult ShowAddModelType(IWin32Window owner = null)
        {
            return ShowEditModelType(null, owner);
        }

        /// <summary>
        /// A null type means create and is the only case checked against PolicyControl. On denial
        /// the form is not shown and Abort is both stored and returned.
        /// </summary>
        public DialogResult ShowEditModelType(ModelType type, IWin32Window owner = null)
        {
            if (type is null)
            {
                if (!PolicyControl.CanCreate(MetaType.ModelTypes))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            WaitCursor.Show();

            _SelModelType = null;

            if (owner is null)
            {
                owner = Form.ActiveForm;
            }

            using (var frm = new frmModelType(this, type))
            {
                return DialogResult = frm.ShowDialog(owner);
            }
        }

        #endregion

        #region ITypeLists

        ModelTypes ITypeLists.ModelTypes { get => ModelTypes; set => ModelTypes = value; }

        /// <summary>
        /// The list is fetched and sorted on first read, then Cataloged is raised. Later reads
        /// return the cached list until it is set to null.
        /// </summary>
        public ModelTypes ModelTypes
        {
            get
            {
                if (_ModelTypes is object)
                {
                    return _ModelTypes;
                }

                using (new WaitCursor())
                {
                    _ModelTypes = API.GetAllModelTypes();
                    _ModelTypes.Sort();
                }

                RaiseOnModelType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _ModelTypes;
            }

            protected internal set => _ModelTypes = value;
        }

        public ModelType SelModelType
        {
            get => _SelModelType;
            protected internal set => _SelModelType = value;
        }

        #endregion

        #region Model type CRUD

        /// <summary>
        /// Forwards interface callers to the protected internal DeleteModelTypes.
        /// </summary>
        bool IManagedTypeActions.DeleteModelTypes(IEnumerable<int> ids)
        {
            return DeleteModelTypes(ids);
        }
        #endregion
    }
}
