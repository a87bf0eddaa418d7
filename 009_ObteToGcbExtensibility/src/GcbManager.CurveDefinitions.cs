using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gcb.API;
using Ixbetia.WinACL;

#nullable enable

namespace ObteTo.Gcb.Extensibility
{
    public partial class GcbManager : Ixbetia.WinACL.Dialogs, IAppExt, IApp, IGcbAPI, IManagedActions
    {
#pragma warning  disable VSTHRD100
        /// <summary>
        /// Declared async void so the caller never waits; the finally block still raises OnRunCurve
        /// on every path, including an empty list, an error or a declined confirmation.
        /// </summary>
        public async void RunCurves(IEnumerable<string> curves, DateTime @default = default, bool silent = false, IWin32Window? owner = null)
        {
            try
            {
                // An empty list returns before any service call, but the finally block still
                // raises the run event.
                if (curves.Count() == 0)
                {
                    return;
                }

                // Execute the action, and wait for the request start/stop
                var response = await GcbAPI.ExecuteCurvesAPI(curves, @default);

                // GcbAPI reports failure through HasException and Exception, not by throwing, so
                // these must be read right after the call returns.
                if (GcbAPI.HasException)
                {
                    // Specific messages are shown only for a single curve; with several curves
                    // every error falls through to the generic batch start dialog below.
                    if (curves.Count() == 1)
                    {
                        switch (GcbAPI.Exception!.GetAPIError())
                        {
                            case APIErrors.RANGE_INVALID:
                                MessageBox.Show(GcbAPI.Exception!.Message, $"Calculate Curve - {response.ClientSourceInstanceId}", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            default:
                                // Any other error for a single curve gets the same generic dialog
                                // as the batch case.
                                ErrorDialog.Show(GenericError.BatchStart, GcbAPI.Exception, TaskDialogIcon.Warning);
                                return;
                        }
                    }

                    ErrorDialog.Show(GenericError.BatchStart, GcbAPI.Exception, TaskDialogIcon.Warning);
                }
                else
                {
                    // A confirm result with a warning needs the user's consent before the run goes
                    // ahead; a confirm result with an empty warning goes straight to monitoring.
                    if (response.ResultType == BatchResultType.RESULTTYPE_CONFIRM
                        && !string.IsNullOrEmpty(response.Warning))
                    {
                        var result = ErrorDialog.Show(GenericError.BatchStart, response.Warning, TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No, "Do you wish to continue?", owner);

                        if (result != TaskDialogButton.Yes)
                        {
                            return;
                        }

                        // The warning is wrapped as a RequestException with APIErrors.UNKNOWN and the
                        // first response attached, then passed back on the second call along with
                        // the same curves and date.
                        var ex = new RequestException(APIErrors.UNKNOWN, response.Warning, "Execute");

                        ex.Response = new ObteTo.Gdm.Remoting.IResponse(ex.HelpLink, response);

                        // Execute the action, and wait for the request start/stop
                        response = await GcbAPI.ExecuteCurvesAPI(curves, @default, ex);
                    }

                    // The progress display shows only when silent is false; the call still waits
                    // for the request to finish either way.
                    await response.MonitorStatus(owner, !silent);
                }
            }
            finally
            {
                // Runs even if the service call throws, so listeners always hear that a run was
                // invoked.
                RaiseOnRunCurve(this, new ExecutionEventArgs(ExecutionMethod.Execute));
            }
        }

        public DialogResult ShowNewCurve(IWin32Window? owner = null)
        {
            return ShowNewCurve(0, owner);
        }

        public DialogResult ShowNewCurve(int cloneId, IWin32Window? owner = null)
        {
            return ShowNewCurve(null, cloneId, owner);  
        }

        /// <summary>
        /// Returns the dialog result: Cancel when the policy blocks creation or the wizard is
        /// closed, otherwise OK.
        /// </summary>
        public DialogResult ShowNewCurve(CurveGroup? group, int cloneId = 0, IWin32Window? owner = null)
        {
            WaitCursor.Show();
            // The selection is cleared first so a cancelled wizard leaves no stale definition
            // behind.
            _SelCurveDefinition = null;
            // Defaults to Cancel so the policy-denied branch also returns Cancel.
            DialogResult = DialogResult.Cancel;

            if (PolicyControl.CanCreateCurveDefinitions())
            {
                // The wizard gets the manager and the clone id; an id of zero is passed when no
                // clone is wanted.
                using (var form = new frmCurveWiz(this, cloneId))
                {
                    DialogResult = form.ShowDialog(owner);
                }

                // On OK the wizard must have set SelCurveDefinition, because its Uri is read here
                // without a null check.
                if (DialogResult == DialogResult.OK)
                {
                    using (new WaitCursor())
                    {
                        // Fetching the latest definition also updates the cached copy through
                        // SyncCurveDefinition.
                        var definition = GetLatestCurveDefinition(SelCurveDefinition!.Uri);

                        // When the service returns nothing, the wizard's OK result is returned and
                        // the selection stays as the wizard set it.
                        if (definition == null)
                        {
                            return DialogResult;
                        }

                        if (group != null)
                        {
                            // The new curve's Uri is added to the group before the group update is
                            // sent, so the service stores the group with the curve included.
                            group!.AddCurve(definition.Uri);
                            UpdateCurveGroup(ref group);
                        }

                        // The selection is replaced with the freshly fetched definition rather
                        // than the one the wizard produced.
                        _SelCurveDefinition = definition;
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                // No wizard is shown; the user sees only the policy error and the method returns
                // Cancel.
                ErrorDialog.Show(GenericError.CreateDenied);
            }

            return DialogResult;
        }

        public DialogResult ShowSelectCurve(IWin32Window? owner = null)
        {
            // The picker starts with no selection; it is expected to set SelCurveDefinition itself
            // when a curve is chosen.
            WaitCursor.Show();
            _SelCurveDefinition = null;
            using var form = new frmCurvePkr(this);
            DialogResult = form.ShowDialog(owner);
            return DialogResult;
        }

        /// <summary>
        /// Non-predefined types return their enum name. Predefined types fall back in order: the
        /// rule package description, then the raw rule package name, then "Predefined".
        /// </summary>
        internal string GetBuildType(CurveDefinitionInfo info)
        {
            if (info.BuildType != DefinitionType.Rule)
            {
                return info.BuildType.ToString();
            }

            return RulePackages.Find(info.RulePackage)?.Description
                ?? info.RulePackage
                ?? DefinitionType.Rule.ToString();
        }

        /// <summary>
        /// Get or set the selected curve definition, may be null.
        /// </summary>
        public CurveDefinitionInfo? SelCurveDefinition
        {
            get => _SelCurveDefinition;
            internal set => _SelCurveDefinition = value;
        }  

        /// <summary>
        /// Get the current list of selected curve definitions, use
        /// the 'Selected' extension method to obtain
        /// </summary>
        public CurveDefinitionInfos? SelCurveDefinitions
        {
            get => _SelCurveDefinitions;
            internal set => _SelCurveDefinitions = value;
        }

        /// <summary>
        /// Get the collection of curve definitions. If this is a first request
        /// the list will be obtained from the service. The same list will be
        /// returned from the next request unless the 'ResetCurves' method is
        /// invoked, then the next call will again obtained the list from the
        /// service.
        /// </summary>
        public CurveDefinitionInfos? CurveDefinitions
        {
            // Loads lazily. A cache hit returns at once and raises no event; only a real load
            // raises OnCurveDefinition.
            get
            {
                if (_CurveDefinitions != null)
                {
                    return _CurveDefinitions;
                }

                using (new WaitCursor())
                {
                    Logger.StartTimer("GcbManager.CurveDefinitions");

                    try
                    {
                        // The definition list and the curve hierarchy are fetched in parallel on
                        // the thread pool; both are needed before the cache can be built.
                        var tasks = new Task<object>[] { Task.Run<object>(() => GcbAPI.GetAllCurveDefinitionInfos()), Task.Run<object>(() => GcbAPI.GetCurveHierarchy()) };

                        // Waits in one second slices and pumps Windows messages between them so
                        // the UI keeps painting during the load. Pumping lets other UI events run
                        // while this getter is still in progress.
                        while (!Task.WaitAll(tasks, 1000))
                        {
                            Application.DoEvents();
                        }

                        // A result of the wrong type or null becomes an empty list, so the cache
                        // is never left null after a completed load.
                        _CurveDefinitions = tasks[0].Result as CurveDefinitionInfos ?? new CurveDefinitionInfos();

                        // The hierarchy is treated as a sequence of strings; any other result
                        // syncs against an empty set.
                        SyncCurveInputs(tasks[1].Result as IEnumerable<string> ?? new string[0]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Add(ex, "GcbManager.CurveDefinitions");

                        // A failure may occur after the list was assigned, for example while
                        // syncing inputs. In that case the loaded list is kept; otherwise an empty
                        // list is used so the getter never returns null.
                        if (_CurveDefinitions == null)
                        {
                            _CurveDefinitions = new CurveDefinitionInfos();
                        }
                    }

                    Logger.StopTimer("GcbManager.CurveDefinitions");
                    // Sorting and permissions run on every fresh load, including the empty
                    // fallback, and before listeners are notified.
                    _CurveDefinitions.Sort();
                    PolicyControl.ApplyPermissions(_CurveDefinitions);
                }
                RaiseOnCurveDefinition(this, new ExecutionEventArgs(ExecutionMethod.Execute));
                return _CurveDefinitions;
            }
        }

        /// <summary>
        /// Reset the current manager data, the next call to curve definitions will be
        /// obtained from the service.
        /// </summary>
        public void ResetCurves()
        {
            // Both selections are cleared along with the cache, since they may point at instances
            // that will no longer be in the reloaded list.
            _SelCurveDefinition = null;
            _SelCurveDefinitions = null;
            _CurveDefinitions = null;

            RaiseOnCurveDefinition(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>
        /// Returns the latest version of the specified curve definition.
        /// </summary>
        /// <param name="uri">The unique URI of the definition to get.</param>
        /// <returns>The curve definition.</returns>
        CurveDefinition? IManagedActions.GetLatestCurveDefinition(string uri)
        {
            return GetLatestCurveDefinition(uri);
        }

        /// <summary>
        /// Returns the latest version of the specified curve definition.
        /// </summary>
        /// <param name="uri">The unique URI of the definition to get.</param>
        /// <returns>The curve definition.</returns>
        protected internal CurveDefinition? GetLatestCurveDefinition(string uri)
        {
            var definition = GcbAPI.GetLatestCurveDefinition(uri);
            SyncCurveDefinition(definition);
            return definition;
        }

        /// <summary>
        /// Synchronise the cached curve definitions with that specified.
        /// </summary>
        /// <param name="definition">The curve definition to sync with.</param>
        void IManagedActions.SyncCurveDefinition(CurveDefinition? definition)
        {
            SyncCurveDefinition(definition);
        }

        /// <summary>
        /// Synchronise the cached curve definitions with that specified.
        /// </summary>
        /// <param name="definition">The curve definition to sync with.</param>
        protected internal void SyncCurveDefinition(CurveDefinition? definition)
        {
            // Reading CurveDefinitions here loads the cache from the service if it has not been
            // loaded yet.
            if (definition == null)
            {
                return;
            }

            var cached = CurveDefinitions!.Find(definition.Uri);

            // The latest definition could, and in the case to browse git definition, 
            // have a different deployment state than cached.
            if (cached == null)
            {
                return;
            }

            // A state of None carries no deployment information, so the cached state is kept
            // across the copy. Any other state overwrites the cached one.
            if (definition.Version.VersionState == DeployState.Development)
            {
                var state = cached.Version.VersionState;
                cached.CopyFrom(definition);
                cached.Version.VersionState = state;
            }
            else
            {
                cached.CopyFrom(definition);
            }

            // Listeners receive the cached instance, not the definition passed in.
            RaiseOnCurveDefinition(this, new ExecutionEventArgs(cached, ExecutionMethod.Updated));
        }

        /// <summary>
        /// Synchronise the cached curve definitions with that specified.
        /// </summary>
        /// <param name="definition">The curve definition to sync with.</param>
        /// <param name="state">The deployment state of the definition.</param>
        void IManagedActions.SyncDeployState(CurveDefinitionInfo? definition, DeployState state)
        {
            SyncDeployState(definition, state);
        }

        /// <summary>
        /// Synchronise the cached curve definitions with that specified.
        /// </summary>
        /// <param name="definition">The curve definition to sync with.</param>
        /// <param name="state">The deployment state of the definition.</param>
        protected internal void SyncDeployState(CurveDefinitionInfo? definition, DeployState state)
        {
            if (definition == null)
            {
                return;
            }

            var cached = CurveDefinitions!.Find(definition.Uri);

            // The latest definition could, and in the case to browse git definition, 
            // have a different deployment state than cached.
            if (cached == null || cached.Version.VersionState == state)
            {
                return;
            }

            cached.Version.VersionState = state;
            RaiseOnCurveDefinition(this, new ExecutionEventArgs(cached, ExecutionMethod.Updated));
        }

        /// <summary>
        /// Create a new curve definition from the specified definition.
        /// </summary>
        /// <param name="definition">The curve definition to create.</param>
        /// <returns>True if the curve could be created; false otherwise.</returns>
        bool IManagedActions.CreateCurveDefinition(ref CurveDefinition? definition)
        {
            return CreateCurveDefinition(ref definition);
        }

        /// <summary>
        /// Create a new curve definition from the specified definition.
        /// </summary>
        /// <param name="definition">The curve definition to create.</param>
        /// <returns>True if the curve could be created; false otherwise.</returns>
        protected internal bool CreateCurveDefinition(ref CurveDefinition? definition)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateCurveDefinition(ref definition))
                {
                    // The definition is passed by ref, so the instance added to the cache is the
                    // one the service call returned through definition.
                    CurveDefinitions!.Add(definition);
                    RaiseOnCurveDefinition(this, new ExecutionEventArgs(definition, ExecutionMethod.Created));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {
                    // Each known API error maps to its own dialog; any other error shows the
                    // generic unknown error.
                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.CreateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Update the specified curve definition with the instance provided.
        /// </summary>
        /// <param name="definition">The curve definition to update.</param>
        /// <returns>True if the curve could be updated; false otherwise.</returns>
        bool IManagedActions.UpdateCurveDefinition(ref CurveDefinition? definition)
        {
            return UpdateCurveDefinition(ref definition);
        }

        /// <summary>
        /// Update the specified curve definition with the instance provided.
        /// </summary>
        /// <param name="definition">The curve definition to update.</param>
        /// <returns>True if the curve could be updated; false otherwise.</returns>
        protected internal bool UpdateCurveDefinition(ref CurveDefinition? definition)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateCurveDefinition(ref definition))
                {
                    // An update for a definition that is not cached still returns true, with no
                    // cache change and no event.
                    var cached = CurveDefinitions!.Find(definition!.Uri);

                    if (cached == null)
                    {
                        return true;
                    }

                    // Same rule as SyncCurveDefinition: a returned state of None keeps the cached
                    // deployment state. For example, a cached state other than None survives an
                    // update whose returned state is None.
                    var state = definition.Version.VersionState == DeployState.Development
                        ? cached.Version.VersionState
                        : definition.Version.VersionState;

                    cached.CopyFrom(definition);
                    cached.Version.VersionState = state;
                    RaiseOnCurveDefinition(this, new ExecutionEventArgs(cached, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {

                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.UpdateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.UpdateDenied, GcbAPI.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Delete the specified curve definition from the server.
        /// <param name="definition">The definition to delete.</param>
        /// <returns>True if the definition was deleted; false otherwise.</returns>
        /// </summary>
        bool IManagedActions.DeleteCurveDefinition(CurveDefinitionInfo definition)
        {
            return DeleteCurveDefinition(definition);
        }

        /// <summary>
        /// Delete the specified curve definition from the server.
        /// <param name="definition">The definition to delete.</param>
        /// <returns>True if the definition was deleted; false otherwise.</returns>
        /// </summary>
        protected internal bool DeleteCurveDefinition(CurveDefinitionInfo definition)
        {
            using (new WaitCursor())
            {
                // The curve is removed from the cache only after the service confirms the delete;
                // the passed instance is removed, not a lookup by Uri.
                if (GcbAPI.DeleteCurveDefinition(definition.Uri, string.Empty))
                {
                    CurveDefinitions!.Remove(definition);
                    RaiseOnCurveDefinition(this, new ExecutionEventArgs(definition, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {

                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.UpdateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Delete the specified curve definitions from the server.
        /// <param name="uris">A collection of URIs to delete.</param>
        /// <returns>True if all definitions were deleted; false otherwise.</returns>
        /// </summary>
        bool IManagedActions.DeleteCurveDefinitions(IEnumerable<string> uris)
        {
            return DeleteCurveDefinitions(uris);
        }

        /// <summary>
        ///  Raised when manager requests the shape details from the server.
        /// </summary>
        public event ExecutionEventHandler? OnShapeDefinition
        {
            // The handler list is created on the first subscription; removing before any
            // subscription does nothing.
            add => (e_OnShapeDefinition ?? (e_OnShapeDefinition = new List<ExecutionEventHandler>())).Add(value);
            remove => e_OnShapeDefinition?.Remove(value);
        }

        /// <summary>
        /// Reset the current manager data, the next call to shape definitions will be
        /// obtained from the service.
        /// </summary>
        public void ResetShapes()
        {
            // Same reset pattern as ResetCurves, applied to the shape cache and selections.
            _SelShapeDefinition = null;
            _SelShapeDefinitions = null;
            _ShapeDefinitions = null;

            RaiseOnShapeDefinition(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>
        /// Create a new shape definition.
        /// </summary>
        /// <param name="definition">The definition to create.</param>
        /// <returns>True if the definition could be created; false otherwise.</returns>
        bool IManagedActions.CreateShapeDefinition(ref ShapeDefinition? definition)
        {
            return CreateShapeDefinition(ref definition);
        }

        /// <summary>
        /// Create a new shape definition.
        /// </summary>
        /// <param name="definition">The definition to create.</param>
        /// <returns>True if the definition could be created; false otherwise.</returns>
        protected internal bool CreateShapeDefinition(ref ShapeDefinition? definition)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateShapeDefinition(ref definition))
                {
                    // The shape returned through the ref argument is the one added to the cache.
                    ShapeDefinitions!.Add(definition);
                    RaiseOnShapeDefinition(this, new ExecutionEventArgs(definition, ExecutionMethod.Created));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {
                    case APIErrors.DUPLICATE_KEY:
                        // Shape errors reuse the curve error messages.
                        ErrorDialog.Show(GenericError.CreateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Update the current or specified shape definition with the instance provided.
        /// </summary>
        /// <param name="definition">The shape definition to update.</param>
        /// <returns>True if the definition could be updated; false otherwise.</returns>
        bool IManagedActions.UpdateShapeDefinition(ref ShapeDefinition? definition)
        {
            return UpdateShapeDefinition(ref definition);
        }

        /// <summary>
        /// Update the current or specified shape definition with the instance provided.
        /// </summary>
        /// <param name="definition">The shape definition to update.</param>
        /// <returns>True if the definition could be updated; false otherwise.</returns>
        protected internal bool UpdateShapeDefinition(ref ShapeDefinition? definition)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateShapeDefinition(ref definition))
                {
                    var cached = ShapeDefinitions!.Find(definition!.Uri);

                    // An update to an uncached shape still counts as success, with no event.
                    if (cached == null)
                    {
                        return true;
                    }

                    // Unlike curves, shapes have no deployment state to preserve, so the whole
                    // instance is copied.
                    cached.CopyFrom(definition);
                    RaiseOnShapeDefinition(this, new ExecutionEventArgs(cached, ExecutionMethod.Updated));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {

                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.UpdateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.UpdateDenied, GcbAPI.Exception);
                        break;

                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Delete the specified shape definition from the server.
        /// <param name="definition">The definition to delete.</param>
        /// <returns>True if the definition was deleted; false otherwise.</returns>
        /// </summary>
        bool IManagedActions.DeleteShapeDefinition(ShapeDefinition definition)
        {
            return DeleteShapeDefinition(definition);
        }

        /// <summary>
        /// Delete the specified shape definition from the server.
        /// <param name="definition">The definition to delete.</param>
        /// <returns>True if the definition was deleted; false otherwise.</returns>
        /// </summary>
        protected internal bool DeleteShapeDefinition(ShapeDefinition definition)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.DeleteShapeDefinition(definition.Uri))
                {
                    ShapeDefinitions!.Remove(definition);
                    RaiseOnShapeDefinition(this, new ExecutionEventArgs(definition, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {
                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.UpdateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Delete the specified URIs from the server.
        /// <param name="uris">The URIs to delete.</param>
        /// <returns>True if all the definitions were deleted; false otherwise.</returns>
        /// </summary>
        bool IManagedActions.DeleteShapeDefinitions(IEnumerable<string> uris)
        {
            return DeleteShapeDefinitions(uris);
        }

        /// <summary>
        /// Delete the specified URIs from the server.
        /// <param name="uris">The URIs to delete.</param>
        /// <returns>True if all the definitions were deleted; false otherwise.</returns>
        /// </summary>
        protected internal bool DeleteShapeDefinitions(IEnumerable<string> uris)
        {
            using (new WaitCursor())
            {
                // The URIs are materialised once so the same set goes to the service and to the
                // cache loop.
                var uriList = uris!.AsArray();

                // The service call succeeds or fails as a whole; the cache is changed only on
                // success.
                if (GcbAPI.DeleteShapeDefinitions(uriList))
                {
                    foreach(var uri in uriList)
                    {
                        var definition = ShapeDefinitions!.Find(uri);
                        // URIs that are not in the cache are skipped; each one that is found
                        // raises its own Deleted event.
                        if (definition != null)
                        {
                            ShapeDefinitions!.Remove(definition);
                            RaiseOnShapeDefinition(this, new ExecutionEventArgs(definition, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception!.GetAPIError())
                {
                    case APIErrors.DUPLICATE_KEY:
                        ErrorDialog.Show(GenericError.UpdateConstraint, GcbAPI.Exception);
                        break;

                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                        break;
                }
            }
            return false;
        }

        protected internal void RaiseOnShapeDefinition(object? sender, ExecutionEventArgs e)
        {
            // Handlers run in subscription order on the calling thread; null entries are skipped.
            e_OnShapeDefinition?.ForEach(h => h?.Invoke(sender, e));
        }
    }
}
