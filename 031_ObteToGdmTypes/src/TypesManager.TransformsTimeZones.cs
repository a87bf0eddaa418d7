/*
 * Keeps a local, event-notifying cache of template views, transforms and time zone types in step
 * with the server. Each create, update or delete call goes to API under a wait cursor. On success
 * it mirrors the change into the cached collection and raises the matching execution event. On
 * failure it maps the error code in API.Exception to an error dialog and returns false. The
 * TransformTypes and TimeZoneTypes collections load on first read, while the Reset methods null
 * the backing fields so the next read reloads them. The Show methods open modal dialogs and record
 * the outcome in DialogResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Windows.Forms;

using Ixbetia;
using Ixbetia.WinACL;


using ObteTo.Gdm.Base;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Extensibility;

#pragma warning disable IDE1006 // Naming Styles

namespace ObteTo.Gdm.Types {
    /// <summary>
    /// Provides an interface to create and manage GDM objects.
    /// </summary>
    /// <threadsafety static="false" instance="false"/>
    /// <seealso cref="AssetManager" />
    /// <seealso cref="CurveManager" />
    /// <seealso cref="FunctionManager" />
    /// <seealso cref="MatrixManager" />
    /// <seealso cref="PortManager" />
    /// <seealso cref="ReportManager" />
    /// <seealso cref="ScorecardManager" />
    /// <seealso href="bb919912">Server APIs</seealso>
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType> {

        #region Template View protected methods

        /// <summary>
        /// Sends the view to the server by reference, so on success view may hold the server's
        /// copy. The defaults for curves and matrices are refreshed first. The result is then
        /// copied into the cached TemplateView entry and into the same view inside every cached
        /// template, so all in-memory copies agree.
        /// </summary>
        protected internal bool UpdateTemplateView(ref TemplateView view) {
            

            using (new WaitCursor()) {
                // Returning from inside the using block still disposes the wait cursor, so the
                // error dialogs below are shown with a normal cursor.
                if (API.UpdateTemplateView(ref view)) {
                    // Update templates dialogs content
                    UpdateDefaultCurveInfo(view);
                    UpdateDefaultMatrixInfo(view);

                    TemplateView itm = TemplateViews.Find(view.Id);
                    // When the view is not in the local cache the server update has still
                    // succeeded, so true is returned, but no event is raised.
                    if (itm == null) {
                        return true;
                    }

                    itm.CopyFrom(view);
                    // Tests the backing field rather than the Templates property, so this step is
                    // skipped whenever that field is null, as it is after ResetTemplates.
                    if (_Templates != null) {
                        IEnumerable<Template> templates = Templates.GetTemplates(view.Id);
                        foreach (Template tmpl in templates) { 
                            // FindView can return null for a template that does not contain this
                            // view; the null-conditional skips such templates.
                            tmpl.FindView(view.Id)?.CopyFrom(view);
                        }
                    }

                    // Listeners receive the cached item itm, not the view argument, so they see
                    // the object they already hold references to.
                    RaiseOnTemplateView(this, new ExecutionEventArgs(itm, ExecutionMethod.Updated));
                    return true;
                }
            }

            // Reached only when the API call returned false; if no exception was recorded, no
            // dialog is shown and the method still returns false.
            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID:
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    case APIErrors.DUPLICATE_KEY: // same value already exists in another item
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    case APIErrors.UNSUPPORTED_OPERATION:
                        // The message text is loaded from the resource module by number and shown
                        // as a task dialog with an error icon, not through ErrorDialog.
                        TaskDialog.Show(ResModule.LoadResString(322), API.Exception, TaskDialogIcon.Error);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }


        bool IManagedTypeActions.CreateTemplateView(ref TemplateView view) {
           return CreateTemplateView(ref view);
        }

        /// <summary>
        /// Adds the possibly server-updated view to the cache before refreshing the curve and
        /// matrix defaults, so those steps and the Created listeners can already find it there.
        /// Unlike the update path, no template copies are touched here.
        /// </summary>
        protected internal bool CreateTemplateView(ref TemplateView view) {
            

            using (new WaitCursor()) {
                if (API.CreateTemplateView(ref view)) {
                    TemplateViews.Add(view);

                    // Update templates dialogs content
                    UpdateDefaultCurveInfo(view);
                    UpdateDefaultMatrixInfo(view);

                    RaiseOnTemplateView(this, new ExecutionEventArgs(view, ExecutionMethod.Created));

                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID:
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    case APIErrors.DUPLICATE_KEY: // same value already exists in another item
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Template View public overrides

        /// <summary>
        /// Occurs after a run-time event occurrs on a <see cref="TemplateView"/> object. 
        /// </summary>
        public event ExecutionEventHandler OnTemplateView {
            // The handler list is created on the first subscription. Subscribing the same handler
            // twice stores it twice, and it is then invoked twice.
            add {
                (e_OnTemplateView ?? (e_OnTemplateView = new List<ExecutionEventHandler>())).Add(value);
            }
            remove {
                // List.Remove drops only the first matching entry and does nothing if the list was
                // never created.
                e_OnTemplateView?.Remove(value);
            }
        }

        /// <summary>
        /// Raises the <see cref="OnTemplateView"/> event. 
        /// </summary>
        protected internal void RaiseOnTemplateView(object sender, ExecutionEventArgs e) {
            // Handlers run in subscription order and null entries are skipped. A handler must not
            // subscribe to or unsubscribe from this event while it is being raised, because
            // List.ForEach throws when the list changes during iteration.
            e_OnTemplateView?.ForEach((h) => {
                h?.Invoke(sender, e);
            });
        }


        #endregion

        #region Template View / Template properties

        /// <summary>
        /// Resets the FormulaInfos collection 
        /// thereby clearing all Formula objects from memory.
        /// </summary>
        public void ResetFormulas() {
            // Both the selection and the collection are dropped, so no stale selected formula
            // outlives the list it came from. The Reset event lets listeners release their own
            // references.
            _SelFormula = null;
            _Formulas = null;

            RaiseOnFormula(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>
        /// Resets the Templates handle
        /// thereby clearing all Template objects from memory.
        /// </summary>
        public void ResetTemplates() {
            // Selections are cleared before the collections they point into. The template-view
            // Reset event is raised before the template Reset event.
            _SelTemplateProperties = null;
            _SelTemplateProperty = null;
            _SelTemplate = null;
            _Templates = null;

            _SelTemplateView = null;
            _TemplateViews = null;



            RaiseOnTemplateView(this, new ExecutionEventArgs(ExecutionMethod.Reset));
            RaiseOnTemplate(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        #endregion


        #region Transform public methods
        /// <summary>
        /// Displays the new transform dialog window.
        /// </summary>
        public DialogResult ShowAddTransform(IWin32Window owner = null) {
            // The cast picks the Transform overload, because a bare null would match both
            // ShowEditTransform overloads. A null Transform means a new transform is being
            // created.
            return ShowEditTransform((Transform)null, owner);
        }

        /// <summary>
        /// Displays the transform properties dialog window.
        /// </summary>
        public DialogResult ShowEditTransform(TransformInfo type, IWin32Window owner = null) {
            // DialogResult is set to Cancel first, so both early returns report Cancel rather than
            // a value left over from an earlier dialog.
            DialogResult = DialogResult.Cancel;
            if (type == null) {
                return DialogResult;
            }


            WaitCursor.Show();
            // Fetches the full Transform for the summary's Id from the server. If nothing comes
            // back, the dialog is not shown and Cancel is returned.
            Transform info = API.GetTransform(type.Id);
            if (info == null) {
                return DialogResult;
            }

            // Because info is non-null here, the overload treats this as an edit and skips the
            // create-permission check.
            return ShowEditTransform(info, owner);
        }

        /// <summary>
        /// Displays the transform properties dialog window.
        /// </summary>
        public DialogResult ShowEditTransform(Transform type, IWin32Window owner = null) {
            // Only the create case, where type is null, checks the policy; editing an existing
            // transform opens the dialog without this check.
            if (type == null && !PolicyControl.CanCreate(MetaType.Transforms)) {
                ErrorDialog.Show(GenericError.CreateDenied);

                // Abort, not Cancel, tells callers that the dialog was refused by policy rather
                // than dismissed by the user.
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            WaitCursor.Show();
            _SelCalendarType = null; // Make sure the calendar property is up to date

            if (owner == null) {
                // Falls back to the form that is active at this moment.
                owner = Form.ActiveForm;
            }

            DialogResult rslt;
            // The form is disposed as soon as the modal dialog closes. The result is kept in a
            // local as well as in DialogResult, so the returned value does not depend on later
            // changes to that property.
            using (frmTransform view = new frmTransform(this, type)) {
                DialogResult = rslt = view.ShowDialog(owner);
            }

            return rslt;
        }

        #endregion

        #region Transform provider
        /// <summary>
        /// Reading through the interface goes through TransformTypes, so it triggers the same lazy
        /// load. Setting it replaces the cache without raising an event.
        /// </summary>
        TransformInfos ITypeLists.Transforms {
            get {
                return TransformTypes;
            }

            set {
                TransformTypes = value;
            }
        }

        #endregion

        #region Transform public properties
        /// <summary>
        /// Gets the <see cref="TransformInfos"/> collection.
        /// </summary>
        public TransformInfos TransformTypes {
            get {
                // Once loaded, the list is served from memory until the backing field is set back
                // to null.
                if (_TransformTypes != null) {
                    return _TransformTypes;
                }

                using (new WaitCursor()) {
                    _TransformTypes = API.GetAllTransformInfos();
                    // Sorting is done once, at load time.
                    _TransformTypes.Sort();
                }

                // Raise event to refresh the objects
                RaiseOnTransformType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

                // Every load, and not later reads, raises Cataloged, after the wait cursor has
                // already been disposed.
                return _TransformTypes;
            }

            // Assigning null here forces a fresh server load on the next read of TransformTypes.
            protected internal set {
                _TransformTypes = value;
            }
        }

        /// <summary>
        /// Gets the selected <see cref="TransformInfo"/> object.
        /// </summary>
        public TransformInfo SelTransform {
            get {
                return _SelTransform;
            }

            protected internal set {
                _SelTransform = value;
            }
        }
        #endregion


        #region Transform protected methods

        bool IManagedTypeActions.DeleteTransforms(IEnumerable<int> ids) {
            return DeleteTransforms(ids);
        }

        protected internal bool DeleteTransforms(IEnumerable<int> ids) {

            using (new WaitCursor()) {
                // The ids are turned into one array, so the exact same set is sent to the server
                // and then walked locally.
                int[] items = ids.AsArray();
                if (API.DeleteTransforms(items)) {
                    foreach (int id in items) {
                        // Reading TransformTypes loads the list from the server if it is not
                        // cached yet. Ids missing from the cache are skipped silently, and each
                        // one found raises its own Deleted event. For example, deleting ids 3 and
                        // 9 where only 3 is cached removes 3 and raises a single event.
                        TransformInfo itm = TransformTypes.Find(id);
                        if (itm != null) {
                            TransformTypes.Remove(id);
                            RaiseOnTransformType(this, new ExecutionEventArgs(itm, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }

            if (API.HasException) {
                // Only DUPLICATE_KEY gets the DeleteDenied message; every other error, including
                // NOT_FOUND_ID, is shown as Unknown.
                if (API.Exception.GetAPIError() == APIErrors.DUPLICATE_KEY) {
                    ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                } else {
                    ErrorDialog.Show(GenericError.Unknown, API.Exception);
                }
            }

            return false;
        }

        bool IManagedTypeActions.DeleteTransform(Transform type) {
            return DeleteTransform(type);
        }

        /// <summary>
        /// Converts to TransformInfo so that both overloads share one delete path and one error
        /// mapping.
        /// </summary>
        protected internal bool DeleteTransform(Transform type) {
            return DeleteTransform((TransformInfo)type);
        }

        bool IManagedTypeActions.DeleteTransform(TransformInfo type) {
            return DeleteTransform(type);
        }

        /// <summary>
        /// type must be non-null, since its Id is read before anything else. The Deleted event
        /// carries the caller's object, not the cached entry.
        /// </summary>
        protected internal bool DeleteTransform(TransformInfo type) {

            using (new WaitCursor()) {
                if (API.DeleteTransform(type.Id)) {
                    TransformTypes.Remove(type.Id);
                    RaiseOnTransformType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID %2
                        // A missing id is reported as a read failure naming the item. On this
                        // delete path the cache is not reset afterwards.
                        ErrorDialog.Show(GenericError.ReadDenied, type.Name, API.Exception);
                        break;
                    case APIErrors.DUPLICATE_KEY: // this item is referenced by another object and cannot be deleted
                        ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateTransform(ref Transform type) {
            return UpdateTransform(ref type);
        }

        /// <summary>
        /// On success the server result is copied into the cached TransformInfo with the same Id,
        /// and listeners get that cached entry. If no cached entry exists, true is returned without
        /// an event.
        /// </summary>
        protected internal bool UpdateTransform(ref Transform type) {

            using (new WaitCursor()) {
                if (API.UpdateTransform(ref type)) {
                    TransformInfo t = TransformTypes.Find(type.Id);
                    if (t == null) {
                        return true;
                    }

                    t.CopyFrom(type);
                    RaiseOnTransformType(this, new ExecutionEventArgs(t, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID %2
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        // After the message, ResetTypes is called for MetaType.Transforms, because
                        // the cached list holds an id that the server rejected.
                        ResetTypes(MetaType.Transforms);
                        break;
                    case APIErrors.DUPLICATE_KEY: // An object with the same value already exists on the server
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateTransform(ref TransformInfo type) {
            return UpdateTransform(ref type);
        }

        /// <summary>
        /// Same flow as the Transform overload, but the server result is a TransformInfo and is
        /// copied into the cached entry in the same way.
        /// </summary>
        protected internal bool UpdateTransform(ref TransformInfo type) {

            using (new WaitCursor()) {
                if (API.UpdateTransform(ref type)) {
                    TransformInfo t = TransformTypes.Find(type.Id);
                    if (t == null) {
                        return true;
                    }

                    t.CopyFrom(type);
                    RaiseOnTransformType(this, new ExecutionEventArgs(t, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID: %2
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        ResetTypes(MetaType.Transforms);
                        break;
                    case APIErrors.DUPLICATE_KEY: // An object with the same value already exists on the server
                        ErrorDialog.Show(GenericError.UpdateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateTransform(ref Transform type) {
            return CreateTransform(ref type);
        }

        /// <summary>
        /// The server may replace type through the ref parameter, for example with its assigned Id.
        /// That returned object is what is added to the cache and passed to listeners.
        /// </summary>
        protected internal bool CreateTransform(ref Transform type) {

            using (new WaitCursor()) {
                if (API.CreateTransform(ref type)) {
                    TransformTypes.Add(type);
                    RaiseOnTransformType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID %2
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        // On create, NOT_FOUND_ID also triggers ResetTypes for MetaType.Transforms
                        // after the message, as on update.
                        ResetTypes(MetaType.Transforms);
                        break;
                    case APIErrors.DUPLICATE_KEY: // An Object with the same value already exists on the server
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateTransform(ref TransformInfo type) {
            return CreateTransform(ref type);
        }

        /// <summary>
        /// TransformInfo variant of the create flow, with the same caching, event and error
        /// mapping.
        /// </summary>
        protected internal bool CreateTransform(ref TransformInfo type) {

            using (new WaitCursor()) {
                if (API.CreateTransform(ref type)) {
                    TransformTypes.Add(type);
                    RaiseOnTransformType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }

            if (API.HasException) {
                switch (API.Exception.GetAPIError()) {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID %2
                       ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        ResetTypes(MetaType.Transforms);
                        break;
                    case APIErrors.DUPLICATE_KEY: // An Object with the same value already exists on the server
                        ErrorDialog.Show(GenericError.CreateDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Transform Public Events

        /// <summary>
        /// Uses the same lazily created handler list as OnTemplateView, so duplicate subscriptions
        /// and removal behave the same way. It is internal, so only this assembly can subscribe.
        /// </summary>
        internal event ExecutionEventHandler OnTransformType {
            add {
                (e_OnTransformType ?? (e_OnTransformType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove {
                e_OnTransformType?.Remove(value);
            }
        }


        /// <summary>
        /// Raises the <see cref="OnTransformType"/> event.
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e"></param>
        protected internal void RaiseOnTransformType(object sender, ExecutionEventArgs e) {
            // Same ordering and null-skipping as RaiseOnTemplateView, and the same rule applies:
            // no subscribing or unsubscribing while the event is being raised.
            e_OnTransformType?.ForEach((h) => { h?.Invoke(sender, e); });
        }
        #endregion


        #region TimeZoneType public methods
        /// <summary>
        /// Displays the new <see cref="TimeZoneType"/> dialog window.
        /// </summary>
        public DialogResult ShowAddTimeZoneType(IWin32Window owner = null)
        {
            // A bare null is fine here because ShowEditTimeZoneType has only one overload, and
            // null means a new time zone type.
            return ShowEditTimeZoneType(null, owner);
        }


        /// <summary>
        /// Displays the <see cref="TimeZoneType"/> properties dialog window.
        /// </summary>
        public DialogResult ShowEditTimeZoneType(TimeZoneType type, IWin32Window owner = null) {
            // As with transforms, only the create case checks the policy, and a denial returns
            // Abort after the error dialog.
            if (type == null && !PolicyControl.CanCreate(MetaType.TimeZoneTypes)) {
                ErrorDialog.Show(GenericError.CreateDenied);

                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            WaitCursor.Show();
            // Clears the current selection before the dialog opens.
            _SelTimeZoneType = null;

            if (owner == null) {
                owner = Form.ActiveForm;
            }

            DialogResult rslt;
            // The dialog gets this manager and the type, or null for a new one. It is disposed
            // after closing, and its result is stored in both DialogResult and the return value.
            using (frmTimeZoneType view = new frmTimeZoneType(this, type)) {
                DialogResult = rslt = view.ShowDialog(owner);
            }

            return rslt;
        }

        #endregion


        #region TimeZoneType provider
        /// <summary>
        /// Forwards to TimeZoneTypes, so reading through ITypeLists can also trigger the
        /// version-gated load.
        /// </summary>
        TimeZoneTypes ITypeLists.TimeZoneTypes {
            get {
                return TimeZoneTypes;
            }

            set {
                TimeZoneTypes = value;
            }
        }
        #endregion

        #region TimeZoneType public properties
        /// <summary>
        /// Gets the <see cref="TimeZoneTypes"/> collection.
        /// </summary>
        public TimeZoneTypes TimeZoneTypes
        {
            get
            {
                // On servers below the required version an empty collection is cached instead.
                // Later reads then return it without asking the server again, and callers never
                // see null.
                if (_TimeZoneTypes != null)
                {
                    return _TimeZoneTypes;
                }

                using (new WaitCursor())
                {
                    // Time zone queries are 4.4.3 or better
                    if (VersionInfo.IsGreaterThanEqualTo("4.4.3"))
                    {
                        _TimeZoneTypes = API.GetAllTimeZoneTypes();
                        _TimeZoneTypes.Sort();
                    }
                    else
                    {
                        _TimeZoneTypes = new TimeZoneTypes();
                    }
                }

                // Raise event to refresh the objects
                RaiseOnTimeZoneType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));

                // Cataloged is raised after either branch, so listeners are told even when the
                // catalogue is empty.
                return _TimeZoneTypes;
            }

            protected internal set
            {
                // Assigning null forces the next read to check the version and load again.
                _TimeZoneTypes = value;
            }
        }

        /// <summary>
        /// Gets the selected <see cref="TimeZoneType"/> object.
        /// </summary>
        public TimeZoneType SelTimeZoneType
        {
            get
            {
                return _SelTimeZoneType;
            }

            protected internal set
            {
                _SelTimeZoneType = value;
            }
        }
        #endregion

        #region TimeZoneType protected methods
        bool IManagedTypeActions.DeleteTimeZoneTypes(IEnumerable<int> ids)
        {
            return DeleteTimeZoneTypes(ids);
        }

        /// <summary>
        /// Same bulk pattern as DeleteTransforms: one server call for all ids, then each id still
        /// in the cache is removed and gets its own Deleted event. Reading TimeZoneTypes may load
        /// the list first.
        /// </summary>
        protected internal bool DeleteTimeZoneTypes(IEnumerable<int> ids)
        {
            using (new WaitCursor())
            {
                int[] items = ids.AsArray();
                if (API.DeleteTimeZoneTypes(items))
                {
                    foreach (int id in items)
                    {
                        TimeZoneType itm = TimeZoneTypes.Find(id);
                        if (itm != null)
                        {
                            TimeZoneTypes.Remove(id); 
                            RaiseOnTimeZoneType(this, new ExecutionEventArgs(itm, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }

            if (API.HasException)
            {
                // Only DUPLICATE_KEY maps to DeleteDenied; anything else is reported as Unknown.
                if (API.Exception.GetAPIError() == APIErrors.DUPLICATE_KEY)
                {
                    ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                }
                else
                {
                    ErrorDialog.Show(GenericError.Unknown, API.Exception);
                }
            }

            return false;
        }

        bool IManagedTypeActions.DeleteTimeZoneType(TimeZoneType type)
        {
            return DeleteTimeZoneType(type);
        }

        /// <summary>
        /// type must be non-null, since its Id is read immediately. After the cache removal,
        /// SyncTimeZone is called with the deleted type before listeners hear of the deletion. The
        /// bulk DeleteTimeZoneTypes path does not make that call.
        /// </summary>
        protected internal bool DeleteTimeZoneType(TimeZoneType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteTimeZoneType(type.Id))
                {
                    TimeZoneTypes.Remove(type.Id);
                    SyncTimeZone(type);
                    RaiseOnTimeZoneType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    case APIErrors.NOT_FOUND_ID: // Server could not locate %1 with ID %2
                        // A missing id is reported as a read failure and names the item via
                        // type.Name.
                        ErrorDialog.Show(GenericError.ReadDenied, type.Name, API.Exception);
                        break;
                    case APIErrors.DUPLICATE_KEY: // this item is referenced by another object and cannot be deleted
                        ErrorDialog.Show(GenericError.DeleteDenied, API.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Forwards through IManagedTypeActions to the protected internal UpdateTimeZoneType.
        /// </summary>
        bool IManagedTypeActions.UpdateTimeZoneType(ref TimeZoneType type)
        {
            return UpdateTimeZoneType(ref type);
        }
        #endregion
    }
}
