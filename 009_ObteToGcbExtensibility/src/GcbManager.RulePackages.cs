using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary>Provides GCB dialogs and management functions for rule packages and scripts</summary>
    /// <remarks>Use <see cref="GdmBaseActions"/> for managing <b>Point</b> and <b>Meta</b> types!</remarks>
    /// \ingroup extensibility
    public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IStoreBase, IAppExt, IApp, IGcbAPI, IGdmBaseAPI, IManagedActions, IDisposable
    {
        #region Methods

        #region Rule

        /// <summary>Shows the rule properties dialog for the rule edit</summary>
        /// <param name="selRule">The rule to edit</param>
        /// <param name="readOnly">
        /// If <c>true</c> the dialog content is read only (OK button only)<br/>
        /// Otherwise (<c>false</c>) the dialog content is editable (OK and Cancel buttons)
        /// </param>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// \ingroup ruleprops
        /// \remarks After executing this function use <see cref="SelRule"/> to obtain the selected rule
        public DialogResult ShowEditRuleProperties(Rule selRule, Boolean readOnly, IWin32Window owner = default(IWin32Window))
        {
            // An empty Rules collection stands in for the package context when the rule is edited
            // on its own.
            return ShowEditRuleProperties(new Rules(), selRule, readOnly, owner);
        }

        /// <summary>Shows properties for the rule edit in the package context</summary>
        /// <param name="rules">The rules collection (the package context)</param>
        /// <param name="selRule">The selected rule to edit</param>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// \ingroup ruleprops
        /// \remarks
        /// After executing this function use <see cref="SelRule"/> to obtain the rule<br/>
        /// This method shows modifiable (<c>readOnly = false</c>) rule properties
        public DialogResult ShowEditRuleProperties(Rules rules, Rule selRule, IWin32Window owner = default(IWin32Window))
        {
            // This overload is always editable.
            return ShowEditRuleProperties(rules, selRule, false, owner);
        }

        /// <summary>Shows properties for the rule edit in the package context</summary>
        /// <param name="rules">The rules collection (the package context)</param>
        /// <param name="selRule">The selected rule to edit</param>
        /// <param name="readOnly">
        /// If <c>true</c> the dialog content is read only (OK button only)<br/>
        /// Otherwise (<c>false</c>) the dialog content is editable (OK and Cancel buttons)
        /// </param>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// \ingroup ruleprops
        /// \remarks After executing this function use <see cref="SelRule"/> to obtain the rule
        public DialogResult ShowEditRuleProperties(Rules rules, Rule selRule, Boolean readOnly, IWin32Window owner = default(IWin32Window))
        {
            WaitCursor.Show();
            // The selection is cleared before the dialog opens, so after Cancel SelRule does not
            // return a rule from an earlier call.
            _SelRule = default(Rule);
            using (frmRuleProperties dlg = new frmRuleProperties(this, rules, selRule, readOnly))
            { return DialogResult = dlg.ShowDialog(owner); }
        }

        #endregion

        #region Package

        /// <summary>Shows the dialog for selecting rule package(s) in the package management context</summary>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// \ingroup packages
        /// \remarks After executing this function use <see cref="SelRulePackage"/> to obtain the selected rule package
        public DialogResult ShowSelectPackage(IWin32Window owner = default(IWin32Window))
        {
            // PackageContentType.None and SelectOption.None make the picker select packages only,
            // not package content.
            return BrowsePackageContent(PackageContentType.None, SelectOption.None, owner);
        }

        /// <summary>Shows the dialog for selecting rule package contents in the content management context</summary>
        /// <param name="contentType">The selected content type to browse</param>
        /// <param name="options">The function selection options</param>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// \ingroup packages
        /// \remarks
        /// After executing this function use <see cref="SelRulePackage"/> to obtain the rule package<br/>
        /// The member variable of the selected content type is not <c>null</c> (<see cref="SelRules"/>, <see cref="SelFunctions"/>, <see cref="SelImports"/>)
        public DialogResult BrowsePackageContent(PackageContentType contentType, SelectOption options, IWin32Window owner = default(IWin32Window))
        {
            WaitCursor.Show();
            _SelRule = default(Rule);
            _SelRules = default(Rules);
            _SelFunction = default(RuleFunction);
            _SelFunctions = default(RuleFunctions);
            _SelImport = default(RuleImport);
            _SelImports = default(RuleImports);
            _SelRulePackage = default(RulePackageInfo);
            // Every selection member is cleared first, so after the dialog only the content types
            // chosen in this session are non-null.
            using (frmRulePkr dlg = new frmRulePkr(this, contentType, options))
            { return DialogResult = dlg.ShowDialog(owner); }
        }

        /// <summary>Returns the selected rule function import for the rule edit</summary>
        /// <remarks><c>null</c> if no rule function import is selected</remarks>
        public RuleImport SelImport { get { return _SelImport; } internal set { _SelImport = value; } }

        /// <summary>Returns the selected rule function for the rule edit</summary>
        /// <remarks><c>null</c> if no rule function is selected</remarks>
        public RuleFunction SelFunction { get { return _SelFunction; } internal set { _SelFunction = value; } }

        /// <summary>Returns the selected rule for the rule edit</summary>
        /// <remarks><c>null</c> if no rule is selected</remarks>
        public Rule SelRule { get { return _SelRule; } internal set { _SelRule = value; } }

        /// <summary>Returns the selected rule function imports by the last user selection</summary>
        /// <remarks><c>null</c> if <see cref="SelectOption.FunctionImports"/> flag has not been passed to <see cref="BrowsePackageContent"/></remarks>
        public RuleImports SelImports { get { return _SelImports; } internal set { _SelImports = value; } }

        /// <summary>Returns the selected rule functions by the last user selection</summary>
        /// <remarks><c>null</c> if <see cref="SelectOption.Functions"/> flag has not been passed to <see cref="BrowsePackageContent"/></remarks>
        public RuleFunctions SelFunctions { get { return _SelFunctions; } internal set { _SelFunctions = value; } }

        /// <summary>Returns the selected rules by the last user selection</summary>
        /// <remarks><c>null</c> if <see cref="SelectOption.Rules"/> flag has not been passed to <see cref="BrowsePackageContent"/></remarks>
        public Rules SelRules { get { return _SelRules; } internal set { _SelRules = value; } }

        /// <summary>Shows the dialog for creating a new rule package</summary>
        /// <param name="cloneId">Package ID of the rule package to clone (create a copy)</param>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// <remarks><b>NOTE:</b> Test for the permissions before calling the function using <see cref="GcbExtensions.CanCreateRulePackages"/></remarks>
        /// \ingroup packages
        /// \remarks After executing this function use <see cref="SelRulePackage"/> to obtain the created rule package
        public DialogResult ShowNewRulePackage(Int32 cloneId = 0, IWin32Window owner = default(IWin32Window))
        {
            WaitCursor.Show();
            // The previous selection is cleared, so a cancelled or refused create never leaves a
            // stale package in SelRulePackage.
            _SelRulePackage = default(RulePackageInfo);
            // Cancel is set first, so a caller without create permission gets Cancel along with
            // the error dialog.
            DialogResult = DialogResult.Cancel;
            // Permission is checked again here even though callers are asked to test it
            // beforehand. Without permission the wizard is never shown.
            if (PolicyControl.CanCreateRulePackages())
            {
                using (frmRuleWiz dlg = new frmRuleWiz(this, cloneId)) { DialogResult = dlg.ShowDialog(owner); }
                if (DialogResult == DialogResult.OK)
                {
                    // NOTE: SelRulePackage does not contain the content - use GetLatestRulePackage
                    using (new WaitCursor())
                    {
                        // The selection from the wizard carries no content, so the full package is
                        // fetched by URI. If the fetch returns null, the method returns OK and
                        // SelRulePackage stays as the wizard left it.
                        RulePackage pkg = GetLatestRulePackage(SelRulePackage.Uri);
                        if (pkg == default(RulePackage))
                        { return DialogResult; }
                        // The full package with its content replaces the content-less selection,
                        // so SelRulePackage then holds the loaded package.
                        _SelRulePackage = pkg;
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                { DialogResult = DialogResult.Cancel; }
            }
            else
            { ErrorDialog.Show(GenericError.CreateDenied); }
            return DialogResult;
        }

        /// <summary>Returns all rule packages of type <see cref="RulePackageType.USER_DEFINED"/> which are created using GCB</summary>
        public RulePackages ValidationRulePackages
        {
            get
            {
                // Null means the list is not loaded yet. A non-null result is cached, including an
                // empty one, until ResetRules clears it.
                if (_ValidationRulePackages != default(RulePackages))
                { return _ValidationRulePackages; }
                using (new WaitCursor())
                {
                    // Reading RulePackages here may itself load the package list from the server
                    // and raise a Refresh event on OnRulePackage before the validation packages
                    // are fetched.
                    String[] uris = RulePackages.Where(p => p.Type != RulePackageType.System).GetUris().ToArray();
                    // With no user-defined packages the server is not called. An empty collection
                    // is cached instead of null, so later reads return it and do not query again.
                    if (uris.Length > 0)
                    {
                        _ValidationRulePackages = GcbAPI.GetRulePackages(uris);
                        // Reset permissions: Operator would mark all package INACTIVATED otherwise after Unlock()
                        PolicyControl.ApplyPermissions(_ValidationRulePackages);
                        _ValidationRulePackages.Sort();
                    }
                    else
                    { _ValidationRulePackages = new RulePackages(); }
                }
                return _ValidationRulePackages;
            }
        }

        /// <summary>Returns the selected rule package for the rule edit</summary>
        public RulePackageInfo SelRulePackage { get { return _SelRulePackage; } internal set { _SelRulePackage = value; } }

        /// <summary>Returns all rule packages as server instance. CreatorID is returned as user name</summary>
        public RulePackageInfos RulePackages
        {
            get
            {
                // This is a lazy cache. The first read loads from the server, and every later read
                // returns the same instance until ResetRules sets it back to null.
                if (_RulePackages != default(RulePackageInfos))
                { return _RulePackages; }
                using (new WaitCursor())
                {
                    _RulePackages = GcbAPI.GetAllRulePackageInfos();
                    PolicyControl.ApplyPermissions(_RulePackages);
                    _RulePackages.Sort();
                }
                // The Refresh event is raised only on the read that loaded the list, after the
                // wait cursor is disposed. Listeners that read RulePackages get the cached list
                // back and do not start a second load.
                RaiseOnRulePackage(this, new ExecutionEventArgs(ExecutionMethod.Reset));
                return _RulePackages;
            }
        }

        /// <summary>Resets all rules and rule package member variables</summary>
        public void ResetRules()
        {
            // Clearing the caches makes the next read of RulePackages or ValidationRulePackages
            // reload from the server.
            _RulePackages = default(RulePackageInfos);
            _ValidationRulePackages = default(RulePackages);
            _SelRulePackage = default(RulePackageInfo);
            _SelFunction = default(RuleFunction);
            _SelFunctions = default(RuleFunctions);
            _SelImport = default(RuleImport);
            _SelImports = default(RuleImports);
            _SelRule = default(Rule);
            _SelRules = default(Rules);
            // A single Reset event is raised after all members are cleared, so listeners never see
            // a half-reset state.
            RaiseOnRulePackage(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>Returns the latest rule package instance for the URI identified</summary>
        /// <param name="uri">The rule package URI</param>
        /// <remarks>
        /// The URI and package name are identical for <see cref="IPolicyAPI.GetPolicy"/> and <see cref="IGcbAPI.GetLatestRulePackage"/><br/>
        /// Only the latest version of the rule package is returned - use <see cref="IGcbAPI.GetRulePackage"/> to request a particular version
        /// </remarks>

        RulePackage IManagedActions.GetLatestRulePackage(String uri) { return GetLatestRulePackage(uri); }

        /// <summary>Returns the latest rule package instance for the URI identified</summary>
        /// <param name="uri">The rule package URI</param>
        /// <remarks>
        /// The URI and package name are identical for <see cref="IPolicyAPI.GetPolicy"/> and <see cref="IGcbAPI.GetLatestRulePackage"/><br/>
        /// Only the latest version of the rule package is returned - use <see cref="IGcbAPI.GetRulePackage"/> to request a particular version
        /// </remarks>
        protected internal RulePackage GetLatestRulePackage(String uri)
        {
            var package = GcbAPI.GetLatestRulePackage(uri);
            // Sorting runs only on a loaded package. A null result is still passed to
            // SyncRulePackage, which ignores it.
            if (package != default(RulePackage))
            {
                package.Rules.Sort();
                package.Functions.Sort();
                package.Imports.Sort();
            }
            SyncRulePackage(package);
            return package;
        }

        /// <summary>Synchronizes the instances of the rule package</summary>
        /// <param name="package">The rule package to synchronize</param>
        private void SyncRulePackage(RulePackage package)
        {
            if (package == default(RulePackage))
            { return; }
            // The cached entry is matched by package name. Reading RulePackages can trigger a full
            // server load if the cache is empty. If the package is not in the list, nothing is
            // updated and no event is raised.
            RulePackageInfo info = RulePackages.Find(package.Name);
            if (info == default(RulePackageInfo))
            { return; }
            // The server may report the deploy state as Unknown. CopyFrom overwrites the cached
            // state, so it is saved first and put back. This keeps a known deploy state from being
            // lost on every sync.
            if (package.Version.VersionState == DeployState.Unknown)
            { var state = info.Version.VersionState; info.CopyFrom(package); info.Version.VersionState = state; }
            else
            { info.CopyFrom(package); }
            RaiseOnRulePackage(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <param name="package">The rule package to synchronize</param>
        /// <param name="state">The deploy state to set</param>

        void IManagedActions.SyncDeployState(RulePackageInfo package, DeployState state) { SyncDeployState(package, state); }

        /// <summary>Synchronizes the deploy state of the instances with the list of <see cref="RulePackages"/></summary>
        /// <param name="package">The rule package to synchronize</param>
        /// <param name="state">The deploy state to set</param>
        /// \ingroup sync
        protected internal void SyncDeployState(RulePackageInfo package, DeployState state)
        {
            if (package == default(RulePackageInfo))
            { return; }
            RulePackageInfo info = RulePackages.Find(package.Name);
            if (info == default(RulePackageInfo))
            { return; }
            // No event is raised when the state is already equal, so listeners only see real state
            // changes.
            if (info.Version.VersionState == state)
            { return; }
            info.Version.VersionState = state;
            RaiseOnRulePackage(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <param name="package">The rule package to create</param>

        bool IManagedActions.CreateRulePackage(ref RulePackage package) { return CreateRulePackage(ref package); }

        /// <summary>Creates a new rule package using the definition passed in the template package</summary>
        /// <param name="package">The rule package to create</param>
        /// <remarks>
        /// The template package is updated with server data while creating the rule package
        /// </remarks>
        protected internal bool CreateRulePackage(ref RulePackage package)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateRulePackage(ref package))
                {   // Add to collection and fire create event
                    // The created package is added to the cached info list, so it shows up without
                    // a reload.
                    RulePackages.Add(package);
                    RaiseOnRulePackage(this, new ExecutionEventArgs(package, ExecutionMethod.Created));
                    return true;
                }
            }
            // A failed call without an exception shows no dialog and just returns false. The
            // caller is then responsible for any message.
            if (!GcbAPI.HasException)
            { return false; }
            // Conflict and NotPermitted get their own create messages. Any other API error falls
            // back to the generic unexpected-error dialog.
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <param name="package">The rule package to update</param>

        bool IManagedActions.UpdateRulePackage(ref RulePackage package) { return UpdateRulePackage(ref package); }

        /// <summary>Updates the definition of an existing rule package using the definition passed in the template package</summary>
        /// <param name="package">The rule package to update</param>
        /// <remarks>
        /// The template package is updated with server data while saving the rule package
        /// </remarks>
        protected internal bool UpdateRulePackage(ref RulePackage package)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.UpdateRulePackage(ref package))
                {   // Find in collection and fire update event
                    // The cached entry is looked up by URI here, while the sync methods look it up
                    // by name.
                    RulePackageInfo old = RulePackages.Find(package.Uri, FindByMethod.Uri);
                    // The server update has already succeeded, so this still returns true. No
                    // Update event is raised because there is no cached entry to change.
                    if (old == default(RulePackageInfo))
                    { return true; }   // Package not found--ignore
                    // This keeps the same rule as SyncRulePackage: an Unknown deploy state from
                    // the server keeps the cached state, and any other state replaces it. The
                    // state is worked out before CopyFrom because the copy overwrites old.Version.
                    var state = package.Version.VersionState == DeployState.Unknown ? old.Version.VersionState : package.Version.VersionState;
                    old.CopyFrom(package);
                    old.Version.VersionState = state;
                    RaiseOnRulePackage(this, new ExecutionEventArgs(old, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
            { return false; }
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.UpdateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <summary>Deletes an existing rule package identified by name</summary>
        /// <param name="package">Name identifies the rule package to delete</param>

        bool IManagedActions.DeleteRulePackage(RulePackageInfo package) { return DeleteRulePackage(package); }

        /// <summary>Deletes an existing rule package identified by name</summary>
        /// <param name="package">Name identifies the rule package to delete</param>
        protected internal Boolean DeleteRulePackage(RulePackageInfo package)
        {
            using (new WaitCursor())
            {
                // The cached entry is removed only after the server reports success. On failure
                // the list is left unchanged.
                if (GcbAPI.DeleteRulePackage(package.Name, String.Empty))
                {   // Remove from collection and fire delete event
                    // The instance that was passed in is removed, and that same instance is sent
                    // with the Delete event.
                    RulePackages.Remove(package);
                    RaiseOnRulePackage(this, new ExecutionEventArgs(package, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
            { return false; }
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <param name="uris">The uris of the rule packages to delete</param>

        bool IManagedActions.DeleteRulePackages(IEnumerable<String> uris) { return DeleteRulePackages(uris); }

        /// <summary>Deletes all rule packages passed in the uris collection</summary>
        /// <param name="uris">The uris of the rule packages to delete</param>
        protected internal Boolean DeleteRulePackages(IEnumerable<String> uris)
        {
            using (new WaitCursor())
            {
                // The input is turned into an array once, so the same URIs go to the server and to
                // the cache cleanup, and a lazy sequence is enumerated only once.
                String[] ids = uris.AsArray();
                if (GcbAPI.DeleteRulePackages(ids, String.Empty))
                {   // Find in collection and fire delete event
                    foreach (String uri in ids)
                    {
                        // URIs that are not in the cached list are skipped, and no Delete event is
                        // raised for them. The method still returns true.
                        RulePackageInfo pkg = RulePackages.Find(uri, FindByMethod.Uri);
                        if (pkg != default(RulePackageInfo))
                        {
                            RulePackages.Remove(pkg);
                            RaiseOnRulePackage(this, new ExecutionEventArgs(pkg, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (!GcbAPI.HasException)
            { return false; }
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        #endregion

        #region Event

        /// <summary>Occurs when the list of rule packages has been updated using the management functions</summary>
        public event ExecutionEventHandler OnRulePackage
        {
            // Handlers are kept in a list that is created on the first subscribe. Adding the same
            // handler twice makes it run twice, and remove takes out only one occurrence.
            add { (e_OnRulePackage ?? (e_OnRulePackage = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnRulePackage?.Remove(value); }
        }

        /// <summary>Raises the <see cref="OnRulePackage"/> event</summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>

        protected internal void RaiseOnRulePackage(Object sender, ExecutionEventArgs e) { e_OnRulePackage?.ForEach(h => h?.Invoke(sender, e)); }

        #endregion

        #region Script

        /// <summary>Shows the dialog for creating a new script</summary>
        /// <param name="owner">The dialog owner window (recommended for modal dialogs)</param>
        /// <remarks><b>NOTE:</b> Test for the permissions before calling the function using <see cref="GcbExtensions.CanCreateScripts"/></remarks>
        /// \ingroup scripts
        /// \remarks After executing this function use <see cref="SelScript"/> to obtain the created script
        public DialogResult ShowNewScript(IWin32Window owner = default(IWin32Window))
        {
            WaitCursor.Show();
            _SelScript = default(ScriptInfo);
            // Cancel is the default, so a missing permission gives Cancel together with the error
            // dialog.
            DialogResult = DialogResult.Cancel;
            if (PolicyControl.CanCreateScripts())
            {
                using (frmScript dlg = new frmScript(this)) { DialogResult = dlg.ShowDialog(owner); }
                if (DialogResult == DialogResult.OK)
                {
                    // NOTE: SelScript does not contain the content - use GetLatestScript
                    using (new WaitCursor())
                    {
                        // The script selected in the dialog has no content, so the latest version
                        // is fetched. If the fetch returns null, the method returns OK and
                        // SelScript stays as the dialog left it.
                        Script script = GetLatestScript(SelScript.Uri);
                        if (script == default(Script))
                        { return DialogResult; }
                        _SelScript = script;
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                { DialogResult = DialogResult.Cancel; }
            }
            else
            { ErrorDialog.Show(GenericError.CreateDenied); }
            return DialogResult;
        }

        /// <summary>Returns the selected script for the script edit</summary>
        public ScriptInfo SelScript { get { return _SelScript; } internal set { _SelScript = value; } }

        /// <summary>Returns all scripts as server instance. CreatorID is returned as user name</summary>
        public ScriptInfos Scripts
        {
            get
            {
                if (_Scripts != default(ScriptInfos))
                { return _Scripts; }
                using (new WaitCursor())
                {
                    // Like RulePackages, this is loaded once, permission-filtered and sorted, then
                    // cached until ResetScripts.
                    _Scripts = GcbAPI.GetAllScriptInfos();
                    PolicyControl.ApplyPermissions(_Scripts);
                    _Scripts.Sort();
                }
                // The Refresh event is raised only on the read that actually loaded the scripts.
                RaiseOnScript(this, new ExecutionEventArgs(ExecutionMethod.Reset));
                return _Scripts;
            }
        }

        /// <summary>Resets the scripts member variables</summary>
        public void ResetScripts()
        {
            // After the reset, the next read of Scripts reloads the list from the server.
            _SelScript = default(ScriptInfo);
            _Scripts = default(ScriptInfos);
            RaiseOnScript(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>Returns the latest script instance for the URI identified</summary>
        /// <param name="uri">The script URI</param>
        /// <remarks>
        /// The URI and script name are identical for <see cref="IPolicyAPI.GetPolicy"/> and <see cref="IGcbAPI.GetLatestScript"/><br/>
        /// Only the latest version of the script is returned - use <see cref="IGcbAPI.GetScript"/> to request a particular version
        /// </remarks>

        Script IManagedActions.GetLatestScript(String uri)
        {
            return GetLatestScript(uri);
        }

        /// <summary>Returns the latest script instance for the URI identified</summary>
        /// <param name="uri">The script URI</param>
        /// <remarks>
        /// The URI and script name are identical for <see cref="IPolicyAPI.GetPolicy"/> and <see cref="IGcbAPI.GetLatestScript"/><br/>
        /// Only the latest version of the script is returned - use <see cref="IGcbAPI.GetScript"/> to request a particular version
        /// </remarks>
        protected internal Script GetLatestScript(String uri)
        {
            Script script = GcbAPI.GetLatestScript(uri);
            SyncScript(script);
            return script;
        }

        /// <summary>Synchronizes the instances of the script</summary>
        /// <param name="script">The script to synchronize</param>
        protected internal void SyncScript(Script script)
        {
            if (script == default(Script))
            { return; }
            ScriptInfo info = Scripts.Find(script.Name);
            if (info == default(ScriptInfo))
            { return; }
            // An Unknown deploy state from the server keeps the cached state rather than
            // overwriting it through CopyFrom.
            if (script.Version.VersionState == DeployState.Unknown)
            { var state = info.Version.VersionState; info.CopyFrom(script); info.Version.VersionState = state; }
            else
            { info.CopyFrom(script); }
            RaiseOnScript(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <param name="script">The script to synchronize</param>
        /// <param name="state">The deploy state to set</param>

        void IManagedActions.SyncDeployState(ScriptInfo script, DeployState state) { SyncDeployState(script, state); }

        /// <summary>Synchronizes the deploy state of the instances with the list of <see cref="Scripts"/></summary>
        /// <param name="script">The script to synchronize</param>
        /// <param name="state">The deploy state to set</param>
        /// \ingroup sync
        protected internal void SyncDeployState(ScriptInfo script, DeployState state)
        {
            if (script == default(ScriptInfo))
            { return; }
            ScriptInfo info = Scripts.Find(script.Name);
            if (info == default(ScriptInfo))
            { return; }
            // Setting a state the entry already has raises no event.
            if (info.Version.VersionState == state)
            { return; }
            info.Version.VersionState = state;
            RaiseOnScript(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <param name="script">The script to create</param>

        bool IManagedActions.CreateScript(ref Script script) { return CreateScript(ref script); }

        /// <summary>Creates a new script using the definition passed in the template script</summary>
        /// <param name="script">The script to create</param>
        /// <remarks>
        /// The template script is updated with server data while creating the script
        /// </remarks>
        protected internal bool CreateScript(ref Script script)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateScript(ref script))
                {   // Add to collection and fire create event
                    // The created script is added to the cached list so listeners see it without a
                    // reload. Reading Scripts may load the list first.
                    Scripts.Add(script);
                    RaiseOnScript(this, new ExecutionEventArgs(script, ExecutionMethod.Created));
                    return true;
                }
            }
            // A failure without an exception returns false and shows no dialog.
            if (!GcbAPI.HasException)
            { return false; }
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }

        /// <param name="script">The script to update</param>

        bool IManagedActions.UpdateScript(ref Script script) { return UpdateScript(ref script); }
        #endregion

        #endregion
    }
}
