/*
 * Manages three cached type lists for the shared TypesManager: calendar types, event status types
 * and link types. Each list is fetched from API on first read, sorted, stored in a backing field
 * and announced with a Cataloged event. Create, update and delete calls go to API first, and only
 * on success do they change the cached list and raise Created, Updated or Deleted. When an API
 * call fails, the error code from API.Exception decides which ErrorDialog is shown, and the method
 * returns false. Calendar changes also push the whole cached calendar list into CalendarInfo.
 */
namespace ObteTo.Gdm.Types
{
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Controls;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Dialogs;
    using ObteTo.Gdm.Extensibility;
    using ObteTo.Gdm.Resources;
    using ObteTo.Gdm.Security;
    using ObteTo.Gdm.Transforms;
    using Ixbetia.WinACL;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>Provides centralized access to type and type lists manipulation methods.</summary>
    public partial class TypesManager : DialogsManager, IGdmAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        /// <summary>
        /// Presents the calendar management dialog and returns the expected result from the dialog.
        /// </summary>
        public DialogResult ShowAddCalendarType(IWin32Window owner = default)
            => ShowEditCalendarType(null, owner);

        /// <summary>
        /// Presents the calendar management dialog and returns the expected result from the dialog.
        /// </summary>
        public DialogResult ShowEditCalendarType(CalendarType type, IWin32Window owner = default)
        {
            // Only the create path, signalled by a null type, is checked against policy; editing
            // an existing type opens the dialog without this check. A denied create stores Abort
            // in DialogResult and returns it without showing the form.
            if (type is null && !PolicyControl.CanCreate(MetaType.CalendarTypes))
            {
                ErrorDialog.Show(GenericError.CreateDenied);
                return DialogResult = DialogResult.Abort;
            }
            WaitCursor.Show();
            // The previous selection is cleared before the dialog opens, so a choice left over
            // from an earlier dialog cannot be read as this dialog's result.
            _SelCalendarType = null;
            // Without an explicit owner the currently active form becomes the parent, and that can
            // itself be null when no form of the application is active.
            if (owner == null)
            {
                owner = Form.ActiveForm;
            }
            // The form is disposed as soon as ShowDialog returns. Its result is both stored in the
            // DialogResult property and returned to the caller.
            using (var frm = new frmCalendarType(this, type)) return DialogResult = frm.ShowDialog(owner);
        }

        #region Event: OnCalendarType

        /// <summary>
        /// The handler list is created on the first subscription. Until then e_OnCalendarType is
        /// null, so removing a handler and raising the event both do nothing.
        /// </summary>
        public event ExecutionEventHandler OnCalendarType { add => (e_OnCalendarType ??= new()).Add(value); remove => e_OnCalendarType?.Remove(value); }
        /// <summary>
        /// Handlers run one after another on the calling thread in list order, and a null entry in
        /// the list is skipped rather than invoked.
        /// </summary>
        protected internal void RaiseOnCalendarType(object sender, ExecutionEventArgs e) => e_OnCalendarType?.ForEach(h => h?.Invoke(sender, e));

        #endregion Event: OnCalendarType

        /// <summary>
        /// Explicit ITypeLists member that forwards both reads and writes to the public
        /// CalendarTypes property, so the interface path gets the same lazy loading.
        /// </summary>
        CalendarTypes ITypeLists.CalendarTypes { get => CalendarTypes; set => CalendarTypes = value; }

        public CalendarTypes CalendarTypes
        {
            get
            {
                // A cached list is returned as it is, and only a null field triggers a fetch.
                // Assigning null through the setter therefore makes the next read reload from API.
                if (_CalendarTypes is not null) return _CalendarTypes;
                using (new WaitCursor())
                {
                    _CalendarTypes = API.GetAllCalendarTypes();
                    // CalendarInfo is synchronised from the freshly fetched list, and the cache is
                    // sorted after that.
                    CalendarInfo.SyncCalendars(_CalendarTypes.ToCalendars());
                    _CalendarTypes.Sort();
                }
                // Cataloged is raised after the WaitCursor scope ends, and only when a fetch
                // happened, never for reads served from the cache.
                RaiseOnCalendarType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _CalendarTypes;
            }

            protected internal set => _CalendarTypes = value;
        }

        /// <summary>
        /// Gets the calendar type chosen by the user.
        /// </summary>
        public CalendarType SelCalendarType { get => _SelCalendarType; protected internal set => _SelCalendarType = value; }

        #region Implementation: IManagedTypeActions

        bool IManagedTypeActions.DeleteCalendarTypes(IEnumerable<int> ids)
            => DeleteCalendarTypes(ids);

        /// <summary>
        /// Deletes several calendar types in one API call. For example, with ids {3, 7} where only
        /// 3 is cached, API receives both ids; 3 is removed and raises one Deleted event, 7 is
        /// skipped, and the method returns true.
        /// </summary>
        protected internal bool DeleteCalendarTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                // The ids are materialised once so that the same values are sent to API and then
                // walked, even if the source sequence is lazy and would yield different values on
                // a second pass.
                var values = ids.AsArray();
                if (API.DeleteCalendarTypes(values))
                {
                    foreach (var id in values)
                    {
                        // Reading CalendarTypes here loads the whole list from API if it has not
                        // been cached yet.
                        var type = CalendarTypes.Find(id);
                        if (type is not null)
                        {
                            CalendarTypes.Remove(id);
                            RaiseOnCalendarType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            // Reached only when API returned false. With no recorded exception, no dialog is shown
            // and the caller just sees false. Here constraint violations get UpdateConstraint, and
            // every other code, credentials included, gets the Unknown message.
            if (API.HasException)
            {
                if (API.Exception.GetAPIError() == APIErrors.CONSTRAINT_VIOLATION) ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                else ErrorDialog.Show(GenericError.Unknown, API.Exception);
            }
            return false;
        }

        bool IManagedTypeActions.DeleteCalendarType(CalendarType type)
            => DeleteCalendarType(type);

        /// <summary>
        /// type must be non-null, because its Id is read before any API call.
        /// </summary>
        protected internal bool DeleteCalendarType(CalendarType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteCalendarType(type.Id))
                {
                    CalendarTypes.Remove(type.Id);
                    // The sync runs after the removal, so CalendarInfo is rebuilt from the list
                    // without the deleted entry.
                    SyncCalendar(type);
                    RaiseOnCalendarType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (API.HasException)
            {
                // Credential failures name the type in the DeleteDenied message, and constraint
                // violations report UpdateConstraint.
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.DeleteDenied, type.Name, API.Exception);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateCalendarType(ref CalendarType type)
            => UpdateCalendarType(ref type);

        /// <summary>
        /// type is passed by ref so API can hand back the stored version. The cached entry with the
        /// same Id is then overwritten in place through CopyFrom, so existing references to that
        /// cached object see the new values.
        /// </summary>
        protected internal bool UpdateCalendarType(ref CalendarType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateCalendarType(ref type))
                {
                    var _type = CalendarTypes.Find(type.Id);
                    // An Id that is not in the cache still counts as success, but then no copy,
                    // sync or Updated event happens.
                    if (_type == null) return true;
                    _type.CopyFrom(type);
                    SyncCalendar(type);
                    // The event carries the cached instance rather than the argument, so handlers
                    // see the object that the list holds.
                    RaiseOnCalendarType(this, new ExecutionEventArgs(_type, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    // After a credential failure the calendar list is passed to ResetTypes. A
                    // constraint violation shows the same UpdateDenied message without that reset.
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        ResetTypes(MetaType.CalendarTypes);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.CreateCalendarType(ref CalendarType type)
            => CreateCalendarType(ref type);

        /// <summary>
        /// On success, the instance returned through ref is appended to the cache, CalendarInfo is
        /// synchronised, and Created is raised with that instance. Reading CalendarTypes here may
        /// load the full list from API first.
        /// </summary>
        protected internal bool CreateCalendarType(ref CalendarType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateCalendarType(ref type))
                {
                    CalendarTypes.Add(type);
                    SyncCalendar(type);
                    RaiseOnCalendarType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    // Credential failures show CreateDenied and call ResetTypes for calendar
                    // types; constraint violations show CreateDenied alone.
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        ResetTypes(MetaType.CalendarTypes);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        #endregion Implementation: IManagedTypeActions
        /// <summary>
        /// Rebuilds CalendarInfo from the whole cached list, not only from the given type, which
        /// serves just as a null guard. It reads the field rather than the property, so a list that
        /// is not loaded yet stays unloaded and no sync happens.
        /// </summary>
        private void SyncCalendar(CalendarType type)
        {
            if(type is not null && _CalendarTypes is not null)
            {
                CalendarInfo.SyncCalendars(_CalendarTypes.ToCalendars());
            }
        }

        EventStatusTypes ITypeLists.EventStatusTypes { get => EventStatusTypes; set => EventStatusTypes = value; }

        /// <summary>
        /// Loaded, cached and announced in the same way as CalendarTypes, but with no CalendarInfo
        /// sync.
        /// </summary>
        public EventStatusTypes EventStatusTypes
        {
            get
            {
                if (_EventStatusTypes is not null) return _EventStatusTypes;
                using (new WaitCursor())
                {
                    _EventStatusTypes = API.GetAllEventStatusTypes();
                    _EventStatusTypes.Sort();
                }
                RaiseOnEventStatusType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _EventStatusTypes;
            }

            protected internal set => _EventStatusTypes = value;
        }

        /// <summary>
        /// Gets the event status type chosen by the user.
        /// </summary>
        public EventStatusType SelEventStatusType { get => _SelEventStatusType; protected internal set => _SelEventStatusType = value; }

        #region Implementation: IManagedTypeActions

        bool IManagedTypeActions.DeleteEventStatusTypes(IEnumerable<int> ids)
            => DeleteEventStatusTypes(ids);

        /// <summary>
        /// Same flow as DeleteCalendarTypes, except that cached entries are removed by instance and
        /// credential failures show DeleteRangeDenied with only the exception message.
        /// </summary>
        protected internal bool DeleteEventStatusTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                var values = ids.AsArray();
                if (API.DeleteEventStatusTypes(values))
                {
                    foreach (var id in values)
                    {
                        var type = EventStatusTypes.Find(id);
                        if (type is not null)
                        {
                            EventStatusTypes.Remove(type);
                            RaiseOnEventStatusType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.DeleteRangeDenied, API.Exception.Message);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.DeleteEventStatusType(EventStatusType type)
            => DeleteEventStatusType(type);

        /// <summary>
        /// type must be non-null. After a successful API call the entry is removed by Id, and the
        /// Deleted event carries the caller's instance.
        /// </summary>
        protected internal bool DeleteEventStatusType(EventStatusType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteEventStatusType(type.Id))
                {
                    EventStatusTypes.Remove(type.Id);
                    RaiseOnEventStatusType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.DeleteDenied, type.Name, API.Exception);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateEventStatusType(ref EventStatusType type)
            => UpdateEventStatusType(ref type);

        /// <summary>
        /// Mirrors UpdateCalendarType without the CalendarInfo sync. An uncached Id returns true
        /// silently, and credential failures call ResetTypes for event status types.
        /// </summary>
        protected internal bool UpdateEventStatusType(ref EventStatusType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateEventStatusType(ref type))
                {
                    var _type = EventStatusTypes.Find(type.Id);
                    if (_type == null) return true;
                    _type.CopyFrom(type);
                    RaiseOnEventStatusType(this, new ExecutionEventArgs(_type, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        ResetTypes(MetaType.EventStatusTypes);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards the interface's list-creation call and passes the ref collection through, so
        /// any replacement the class method makes reaches the interface caller.
        /// </summary>
        bool IManagedTypeActions.CreateEventStatusTypes(ref EventStatusTypes types)
            => CreateEventStatusTypes(ref types);
        #endregion Implementation: IManagedTypeActions

        #region Properties: LinkTypes

        #region Event: OnLinkType

        /// <summary>
        /// Same lazy handler list as OnCalendarType: nothing is allocated until the first
        /// subscription.
        /// </summary>
        public event ExecutionEventHandler OnLinkType { add => (e_OnLinkType ??= new()).Add(value); remove => e_OnLinkType?.Remove(value); }
        protected internal void RaiseOnLinkType(object sender, ExecutionEventArgs e) => e_OnLinkType?.ForEach(h => h?.Invoke(sender, e));

        #endregion Event: OnLinkType

        public LinkTypes LinkTypes
        {
            get
            {
                // Fetched from API, sorted and cached on first read; Cataloged fires only when a
                // fetch actually happens.
                if (_LinkTypes is not null) return _LinkTypes;
                using (new WaitCursor())
                {
                    _LinkTypes = API.GetAllLinkTypes();
                    _LinkTypes.Sort();
                }
                RaiseOnLinkType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _LinkTypes;
            }

            protected internal set => _LinkTypes = value;
        }

        /// <summary>
        /// Gets the link type chosen by the user.
        /// </summary>
        public LinkType SelLinkType { get => _SelLinkType; protected internal set => _SelLinkType = value; }

        #region Implementation: IManagedTypeActions

        bool IManagedTypeActions.DeleteLinkTypes(IEnumerable<int> ids)
            => DeleteLinkTypes(ids);

        /// <summary>
        /// Bulk delete for link types. After a successful API call, ids missing from the cache are
        /// skipped, and only constraint violations get their own message.
        /// </summary>
        protected internal bool DeleteLinkTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                var values = ids.AsArray();
                if (API.DeleteLinkTypes(values))
                {
                    foreach (var id in values)
                    {
                        var type = LinkTypes.Find(id);
                        if (type is not null)
                        {
                            LinkTypes.Remove(id);
                            RaiseOnLinkType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (API.HasException)
            {
                if (API.Exception.GetAPIError() == APIErrors.CONSTRAINT_VIOLATION) ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                else ErrorDialog.Show(GenericError.Unknown, API.Exception);
            }
            return false;
        }

        bool IManagedTypeActions.DeleteLinkType(LinkType type)
            => DeleteLinkType(type);

        protected internal bool DeleteLinkType(LinkType type)
        {
            using (new WaitCursor())
            {
                // type must be non-null, because its Id is read before the API call.
                if (API.DeleteLinkType(type.Id))
                {
                    LinkTypes.Remove(type.Id);
                    RaiseOnLinkType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.DeleteDenied, type.Name, API.Exception);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateConstraint, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.UpdateLinkType(ref LinkType type)
            => UpdateLinkType(ref type);

        /// <summary>
        /// Same in-place update as for the other lists: API may replace type through ref, the
        /// cached entry with that Id copies its values, and Updated carries the cached object.
        /// </summary>
        protected internal bool UpdateLinkType(ref LinkType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateLinkType(ref type))
                {
                    var _type = LinkTypes.Find(type.Id);
                    if (_type == null) return true;
                    _type.CopyFrom(type);
                    RaiseOnLinkType(this, new ExecutionEventArgs(_type, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        ResetTypes(MetaType.LinkTypes);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }

        bool IManagedTypeActions.CreateLinkType(ref LinkType type)
            => CreateLinkType(ref type);

        protected internal bool CreateLinkType(ref LinkType type)
        {
            using (new WaitCursor())
            {
                // Link types have no CalendarInfo sync, so success simply appends the returned
                // instance to the cache and raises Created.
                if (API.CreateLinkType(ref type))
                {
                    LinkTypes.Add(type);
                    RaiseOnLinkType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    // Credential failures show CreateDenied and call ResetTypes for link types;
                    // constraint violations show CreateDenied alone.
                    case APIErrors.INSUFFICIENT_CREDENTIALS:
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        ResetTypes(MetaType.LinkTypes);
                        break;
                    case APIErrors.CONSTRAINT_VIOLATION:
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        #endregion Implementation: IManagedTypeActions

        #endregion Properties: LinkTypes
    }
}
