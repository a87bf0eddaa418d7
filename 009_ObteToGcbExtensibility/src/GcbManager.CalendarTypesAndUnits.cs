/*
 * Wraps GcbAPI calls for scripts, calendar types and units and keeps this manager's local caches
 * and events in step with them. Each create, update or delete makes the remote call under a wait
 * cursor. On success it mirrors the change into a lazily loaded, sorted cache (Scripts,
 * CalendarTypes, Units) and raises the matching event to every registered handler. On failure it
 * shows an error dialog only when GcbAPI reports an exception: ACCESS_LOCKED maps to the
 * operation's own error, and anything else maps to Unknown. Calendar type changes also rebuild
 * CalendarInfo from the cache once it is loaded, and the explicit IManagedActions members forward
 * to the protected internal methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Ixbetia.WinACL;
using GCB = ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>,
        IAppExt, IStoreBase, IGcbAPI, IManagedActions
    {
        /// <summary>
        /// The script is passed by ref, so the caller sees whatever GcbAPI.UpdateScript writes
        /// back. If the script is not in the Scripts cache, this still returns true, but no event
        /// is raised.
        /// </summary>
        protected internal bool UpdateScript(ref GCB.Script script)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateScript(ref script))
                {
                    ScriptInfo info = Scripts.Find(script.Uri, FindByMethod.Uri);
                    if (info == null)
                        return true;
                    //keep check out status after editing..
                    DeployState check = (script.Version.VersionState == DeployState.Production) ? info.Version.VersionState : script.Version.VersionState;
                    info.CopyFrom(script);
                    // This must follow CopyFrom, which overwrites the version state with the
                    // server's value.
                    info.Version.VersionState = check;
                    RaiseOnScript(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
                    return true;
                }
            }
            // This is reached only on failure, after the wait cursor is disposed. A failure
            // without an exception returns false with no dialog.
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.UpdateFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.DeleteScript(ScriptInfo script)
        {
            return DeleteScript(script);
        }

        /// <summary>
        /// The server delete is keyed by Name, but the cache removal uses this exact ScriptInfo
        /// instance.
        /// </summary>
        protected internal bool DeleteScript(ScriptInfo script)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.DeleteScript(script.Name, string.Empty))
                {
                    Scripts.Remove(script);
                    RaiseOnScript(this, new ExecutionEventArgs(script, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.DeleteFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.DeleteScripts(IEnumerable<string> uris)
        {
            return DeleteScripts(uris);
        }

        protected internal bool DeleteScripts(IEnumerable<string> uris)
        {
            using (new WaitCursor())
            {
                // The sequence is materialized once, so the same URIs are sent to the server and
                // then walked for cache cleanup.
                string[] remove = uris.AsArray();
                if (GcbAPI.DeleteScripts(remove, string.Empty))
                {
                    foreach (string del in remove)
                    {
                        // URIs with no cached entry are skipped and raise no Deleted event,
                        // although the call still returns true.
                        ScriptInfo info = Scripts.Find(del, FindByMethod.Uri);
                        if (info != null)
                        {
                            Scripts.Remove(info);
                            RaiseOnScript(this, new ExecutionEventArgs(info, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.DeleteFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <summary>
        /// The handler list is created on the first add. Removing before any add is a no-op, and a
        /// handler added twice is kept twice.
        /// </summary>
        public event ExecutionEventHandler OnScript
        {
            add { (e_OnScript ?? (e_OnScript = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnScript?.Remove(value); }
        }

        protected internal void RaiseOnScript(object sender, ExecutionEventArgs e)
        {
            // Handlers run in the order they were added, and null entries are skipped. An
            // exception from one handler propagates and stops the handlers after it.
            e_OnScript?.ForEach((h) => h?.Invoke(sender, e));
        }

        public DialogResult ShowAddCalendarType(IWin32Window owner = null)
        {
            return ShowEditCalendarType(null, owner);
        }

        /// <summary>
        /// A null type means "add", so the create-permission check applies only then. Editing an
        /// existing type is not checked here.
        /// </summary>
        public DialogResult ShowEditCalendarType(CalendarType type, IWin32Window owner = null)
        {
            if (type == null && !GcbExtensions.CanCreate(PolicyControl, MetaType.CalendarTypes))
            {
                ErrorDialog.Show(GenericError.CreateFailed);
                // The Abort result is stored on the manager as well as returned, matching the path
                // that shows the form.
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            WaitCursor.Show();

            // The selection is cleared before the form opens, so a stale type from an earlier
            // dialog is not read afterward.
            _SelCalendarType = null;
            // Without an owner, the dialog is parented to whatever form is currently active, which
            // can be null.
            if (owner == null) owner = Form.ActiveForm;
            using (frmCalendarType form = new frmCalendarType(this, type))
                return DialogResult = form.ShowDialog(owner);
        }

        /// <summary>
        /// The first read loads and sorts all calendar types from the server. Later reads return
        /// the same cached instance until the protected setter replaces it.
        /// </summary>
        public CalendarTypes CalendarTypes
        {
            get
            {
                if (_CalendarTypes != null) return _CalendarTypes;
                using (new WaitCursor())
                {
                    _CalendarTypes = GcbAPI.GetAllCalendarTypes();
                    _CalendarTypes.Sort();
                }
                return _CalendarTypes;
            }

            protected set { _CalendarTypes = value; }
        }

        public CalendarType SelCalendarType
        {
            get { return _SelCalendarType; }
            protected internal set { _SelCalendarType = value; }
        }

        /// <summary>
        /// The source calendar is stored in _SelCalType before the dialog opens, because
        /// TypeDialog_OnAction reads it while the entries load. Callback and Description are set
        /// before ShowSelectType. Anything other than OK yields null; otherwise this returns
        /// SelCalendarType as it stands after the dialog.
        /// </summary>
        protected ICalendarInfo ShowCopyCalendar(ICalendarInfo type)
        {
            _SelCalType = type;
            Callback = TypeDialog_OnAction;
            Description = ResModule.LoadResString(205);
            if (ShowSelectType(MetaType.CalendarTypes, null) != DialogResult.OK)
                return null;
            return SelCalendarType;
        }

        /// <summary>
        /// Only Loading actions are examined. Cancel is set for the entry whose Code equals the
        /// source calendar's Code, compared ordinal ignoring case, so "STD" and "std" match. Cancel
        /// stays false when either side is null.
        /// </summary>
        private void TypeDialog_OnAction(object sender, DialogActionEventArgs e)
        {
            if (e.Action != DialogAction.Loading)
                return;
            ICalendarInfo cal = e.WParam as ICalendarInfo;
            e.Cancel = cal != null && _SelCalType != null && string.Compare(cal.Code, _SelCalType.Code, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// This is fixed to OnlyExecutable and has no setter.
        /// </summary>
        protected CalendarUIOption CalendarUIOptions { get { return CalendarUIOption.OnlyExecutable; } }

        bool IManagedActions.DeleteCalendarType(ObteTo.Gdm.API.CalendarType type)
        {
            return DeleteCalendarType(type);
        }

        /// <summary>
        /// The cache is updated before SyncCalendar so the rebuild no longer includes the deleted
        /// code.
        /// </summary>
        protected internal bool DeleteCalendarType(ObteTo.Gdm.API.CalendarType type)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.DeleteCalendarType(type.Code))
                {
                    // Removal is by Code, so a different instance with the same code is still
                    // removed.
                    CalendarTypes.Remove(type.Code);
                    SyncCalendar(type);
                    RaiseOnCalendarType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.DeleteFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.UpdateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            return UpdateCalendarType(ref type);
        }

        /// <summary>
        /// On success with no cached entry, this returns true without syncing or raising an event.
        /// Otherwise the event carries the cached instance after CopyFrom, not the object passed
        /// in.
        /// </summary>
        protected internal bool UpdateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateCalendarType(ref type))
                {
                    ObteTo.Gdm.API.CalendarType info = CalendarTypes.Find(type.Code);
                    if (info == null)
                        return true;
                    info.CopyFrom(type);
                    SyncCalendar(type);
                    RaiseOnCalendarType(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.UpdateFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.CreateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            return CreateCalendarType(ref type);
        }

        /// <summary>
        /// The type added to the cache is the one GcbAPI may have rewritten through ref, not
        /// necessarily the caller's original object.
        /// </summary>
        protected internal bool CreateCalendarType(ref ObteTo.Gdm.API.CalendarType type)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateCalendarType(ref type))
                {
                    CalendarTypes.Add(type);
                    SyncCalendar(type);
                    RaiseOnCalendarType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.CreateFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <summary>
        /// It checks the field rather than the CalendarTypes property, so a sync never triggers a
        /// server load. The argument serves only as a null check; the rebuild always uses the whole
        /// cached list.
        /// </summary>
        private void SyncCalendar(ObteTo.Gdm.API.CalendarType type)
        {
            if (type != null && _CalendarTypes != null)
                CalendarInfo.SyncCalendars(_CalendarTypes.ToCalendars());
        }

        public event ExecutionEventHandler OnCalendarType
        {
            add { (e_OnCalendarType ?? (e_OnCalendarType = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnCalendarType?.Remove(value); }
        }

        protected internal void RaiseOnCalendarType(object sender, ExecutionEventArgs e)
        {
            e_OnCalendarType?.ForEach((h) => h?.Invoke(sender, e));
        }

        public DialogResult ShowAddUnit(IWin32Window owner = null)
        {
            return ShowEditUnit(null, owner);
        }

        /// <summary>
        /// This follows the same flow as ShowEditCalendarType: the permission check for new items,
        /// the Abort result on refusal, and the active-form fallback. It clears _SelCalendarType
        /// and opens frmUnit.
        /// </summary>
        public DialogResult ShowEditUnit(Unit type, IWin32Window owner = null)
        {
            if (type == null && !GcbExtensions.CanCreate(PolicyControl, MetaType.Units))
            {
                ErrorDialog.Show(GenericError.CreateFailed);
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            WaitCursor.Show();

            _SelCalendarType = null;
            if (owner == null) owner = Form.ActiveForm;
            using (frmUnit form = new frmUnit(this, type))
                return DialogResult = form.ShowDialog(owner);
        }

        /// <summary>
        /// The first read loads and sorts all units from the server, and later reads reuse that
        /// cache until the protected setter replaces it.
        /// </summary>
        public Units Units
        {
            get
            {
                if (_Units != null) return _Units;
                using (new WaitCursor())
                {
                    _Units = GcbAPI.GetAllUnits();
                    _Units.Sort();
                }
                return _Units;
            }

            protected set { _Units = value; }
        }

        public Unit SelUnit
        {
            get { return _SelUnit; }
            protected internal set { _SelUnit = value; }
        }

        bool IManagedActions.DeleteUnit(ObteTo.Gdm.API.Unit type)
        {
            return DeleteUnit(type);
        }

        /// <summary>
        /// Unlike calendar types, a unit change triggers no CalendarInfo resync; it only updates
        /// the cache and raises OnUnitType.
        /// </summary>
        protected internal bool DeleteUnit(ObteTo.Gdm.API.Unit type)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.DeleteUnit(type.Code))
                {
                    Units.Remove(type.Code);
                    RaiseOnUnitType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.DeleteFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.UpdateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            return UpdateUnit(ref unit);
        }

        /// <summary>
        /// The unit is passed by ref. If it has no cached entry, this returns true silently;
        /// otherwise the cached instance is updated and sent with the event.
        /// </summary>
        protected internal bool UpdateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateUnit(ref unit))
                {
                    ObteTo.Gdm.API.Unit info = Units.Find(unit.Code);
                    if (info == null)
                        return true;
                    info.CopyFrom(unit);
                    RaiseOnUnitType(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.UpdateFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        bool IManagedActions.CreateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            return CreateUnit(ref unit);
        }

        /// <summary>
        /// The possibly rewritten unit is added to the cache and sent with the Created event.
        /// </summary>
        protected internal bool CreateUnit(ref ObteTo.Gdm.API.Unit unit)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateUnit(ref unit))
                {
                    Units.Add(unit);
                    RaiseOnUnitType(this, new ExecutionEventArgs(unit, ExecutionMethod.Created));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_LOCKED:
                    ErrorDialog.Show(GenericError.CreateFailed, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <summary>
        /// This uses the same lazy-list scheme as OnScript: the list is created on the first add,
        /// and removal before any add is ignored.
        /// </summary>
        public event ExecutionEventHandler OnUnitType
        {
            add { (e_OnUnitType ?? (e_OnUnitType = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnUnitType?.Remove(value); }
        }

        /// <summary>
        /// Handlers run in the order they were added, with null entries skipped.
        /// </summary>
        protected internal void RaiseOnUnitType(object sender, ExecutionEventArgs e)
        {
            e_OnUnitType?.ForEach((h) => h?.Invoke(sender, e));
        }
    }
}
