/*
 * Keeps a client-side cache of rule package summaries, loaded lazily from the rule actions object
 * and sorted, and keeps it in step with server calls that fetch, update and delete packages. Each
 * change to the cache is announced to OnRulePackage subscribers with an ExecutionEventArgs naming
 * what happened. The dialog methods clear the selection fields they concern, open a modal form
 * that receives this manager, and store the form's result in DialogResult. One constructor
 * registers an import and export handler whose item list comes from the same cache, and Dispose
 * removes it while it still points at this manager.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Intelligence {
    public partial class IntelligenceManager : IdeAppManager {

        #region Internal Fields

        /// <summary>
        /// Null until IntelligenceAPI is first read, unless a constructor taking an actions object
        /// sets it; Dispose disposes and clears it.
        /// </summary>
        private IntelligenceActions _IntelligenceAPI;

        /// <summary>
        /// Selection state exposed through the Sel properties; the dialog methods and Reset set
        /// these back to null.
        /// </summary>
        private Rule _SelRule;
        private Rules _SelRules;
        private RuleFunction _SelFunction;
        private RuleFunctions _SelFunctions;
        private RuleImport _SelImport;
        private RuleImports _SelImports;
        /// <summary>
        /// Cached package list; null means not loaded, and the next read of RulePackages fetches
        /// and sorts it again.
        /// </summary>
        private RulePackageInfos _RulePackages;
        private RulePackageInfo _SelRulePackage;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the actions object after the base setup, so the lazy getter returns it instead of
        /// building one from API and ServerUri.
        /// </summary>
        public IntelligenceManager(GdmActions gdmActions, IntelligenceActions intelligenceActions) : this(gdmActions) {
            _IntelligenceAPI = intelligenceActions;
        }

        /// <summary>
        /// This overload runs the registering constructor first, so it also adds the rule package
        /// format and handler.
        /// </summary>
        public IntelligenceManager(IdeAppExt ideApp, IntelligenceActions intelligenceActions) : this(ideApp) {
            _IntelligenceAPI = intelligenceActions;
        }

        public IntelligenceManager(ServerUri uri) : base(uri) {
        }

        public IntelligenceManager(GdmActions actions) : base(actions) {
        }

        /// <summary>
        /// Only this constructor registers the rule package format and handler, and Dispose removes
        /// them only while the registered handler is this manager's. The other constructors leave
        /// registration to whoever else adds these handlers.
        /// </summary>
        public IntelligenceManager(IdeAppExt ideApp) : base(ideApp) {
            // The format entry and the handler both use TransformFormat.GDMXGD27 and icon id 1264,
            // so the format and the listed items match.
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGD27, "Rule Packages", GiqGlobals.LoadResString(153), GlobalResources.LoadGlbResIcon(1264), 1264));
            ImportExportHandler.AddHandler(new RuleImportExportHandler(this));
        }

        #endregion

        #region Internal Properties

        protected internal RulePackageInfo SelRulePackage {
            get { return _SelRulePackage; }
            internal set { _SelRulePackage = value; }
        }

        protected internal RuleImport SelImport {
            get { return _SelImport; }
            internal set { _SelImport = value; }
        }

        protected internal RuleFunction SelFunction {
            get { return _SelFunction; }
            internal set { _SelFunction = value; }
        }

        protected internal Rule SelRule {
            get { return _SelRule; }
            internal set { _SelRule = value; }
        }

        protected internal RuleImports SelImports {
            get { return _SelImports; }
            internal set { _SelImports = value; }
        }

        protected internal RuleFunctions SelFunctions {
            get { return _SelFunctions; }
            internal set { _SelFunctions = value; }
        }

        protected internal Rules SelRules {
            get { return _SelRules; }
            internal set { _SelRules = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The package is null when the lookup finds nothing, and it is passed to the dialog
        /// unchanged.
        /// </summary>
        public DialogResult ShowSelectRule(string package, IWin32Window owner = null) {
            WaitCursor.Show();
            return ShowSelectRule(GetLatestRulePackage(package), owner);
        }

        public DialogResult ShowSelectRule(RulePackage package, IWin32Window owner = null) {
            WaitCursor.Show();
            // Cleared before the dialog opens so a rule left from an earlier selection is not read
            // as this dialog's choice.
            _SelRule = null;

            // With no owner given, whichever form is active at call time becomes the owner;
            // Form.ActiveForm is null when no form of the application is active.
            if (owner == null)
                owner = Form.ActiveForm;
            using (frmSelectRule dialog = new frmSelectRule(this, package))
                return DialogResult = dialog.ShowDialog(owner);
        }

        protected internal DialogResult ShowEditRuleProperties(Rule selRule, IWin32Window owner = null) {
            // Overloads without a list pass a new empty Rules, and those without readOnly open the
            // properties for editing.
            return ShowEditRuleProperties(new Rules(), selRule, false, owner);
        }

        protected internal DialogResult ShowEditRuleProperties(Rule selRule, bool readOnly, IWin32Window owner = null) {
            return ShowEditRuleProperties(new Rules(), selRule, readOnly, owner);
        }

        protected internal DialogResult ShowEditRuleProperties(Rules rules, Rule selRule, IWin32Window owner = null) {
            return ShowEditRuleProperties(rules, selRule, false, owner);
        }

        protected internal DialogResult ShowEditRuleProperties(Rules rules, Rule selRule, bool readOnly, IWin32Window owner = null) {
            WaitCursor.Show();
            _SelRule = null;

            if (owner == null)
                owner = Form.ActiveForm;
            using (frmRuleProperties dialog = new frmRuleProperties(this, rules, selRule, readOnly))
                return DialogResult = dialog.ShowDialog(owner);
        }

        /// <summary>
        /// Clears all seven selection fields whatever the content type, but keeps the cached
        /// package list.
        /// </summary>
        protected internal DialogResult BrowsePackageContent(PackageContentType contentType, SelectOption options, IWin32Window owner = null) {
            WaitCursor.Show();
            _SelRule = null;
            _SelRules = null;
            _SelFunction = null;
            _SelFunctions = null;
            _SelImport = null;
            _SelImports = null;
            _SelRulePackage = null;

            if (owner == null)
                owner = Form.ActiveForm;
            using (frmSelectPkr dialog = new frmSelectPkr(this, contentType, options))
                return DialogResult = dialog.ShowDialog(owner);
        }

        protected internal DialogResult ShowNewRulePackageWizard(IWin32Window owner = null) {
            return ShowNewRulePackageWizard(0, owner);
        }
        /// <summary>
        /// The policy check comes first; on denial no wait cursor is shown, the selected package is
        /// kept, and Abort is stored and returned without opening the wizard.
        /// </summary>
        protected internal DialogResult ShowNewRulePackageWizard(int cloneId, IWin32Window owner = null) {
            if (!ObteTo.Gdm.Intelligence.API.GiqGlobals.CanCreateRulePackages(PolicyControl)) {
                ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Shield, TaskDialogButton.OK);
                return DialogResult = DialogResult.Abort;
            }
            WaitCursor.Show();
            _SelRulePackage = null;

            if (owner == null)
                owner = Form.ActiveForm;
            using (frmPackageWiz dialog = new frmPackageWiz(this, cloneId))
                return DialogResult = dialog.ShowDialog(owner);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The first read fetches every package summary, sorts the list and raises Cataloged once
        /// the wait cursor is disposed; later reads return the same list object until
        /// ResetRulePackages or Reset clears it.
        /// </summary>
        internal RulePackageInfos RulePackages {
            get {
                if (_RulePackages != null)
                    return _RulePackages;

                using (new WaitCursor()) {
                    _RulePackages = IntelligenceAPI.GetAllRulePackageInfos();
                    _RulePackages.Sort();
                }
                RaiseOnRulePackage(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _RulePackages;
            }
            // Assigning replaces the cache without raising any event.
            set { _RulePackages = value; }
        }
        /// <summary>
        /// Drops the cache and raises Reset with no package, so subscribers know the next read
        /// reloads from the server.
        /// </summary>
        internal void ResetRulePackages() {
            _RulePackages = null;
            RaiseOnRulePackage(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }

        /// <summary>
        /// Returns null when the actions object finds no package; otherwise rules, functions and
        /// imports are sorted before the cached summary is brought up to date.
        /// </summary>
        internal RulePackage GetLatestRulePackage(string name) {
            RulePackage package = IntelligenceAPI.GetLatestRulePackage(name);
            if (package != null) {
                package.Rules.Sort();
                package.RuleFunctions.Sort();
                package.RuleImports.Sort();
            }
            SyncRulePackage(package);
            return package;
        }

        /// <summary>
        /// Only updates an entry already in the cache; reading RulePackages here loads the list
        /// first if it is null. A package not in the list is ignored and raises nothing.
        /// </summary>
        internal void SyncRulePackage(RulePackage package) {
            if (package == null)
                return;
            RulePackageInfo info = RulePackages.Find(package.Name);
            if (info == null)
                return;
            // A development copy keeps the state shown in the list: if the cached entry is
            // Production and a Development copy arrives, CopyFrom overwrites the entry and the
            // saved Production is written back.
            if (package.VersionState == DeployState.Development) {
                DeployState state = info.VersionState;

                info.CopyFrom(package);
                info.VersionState = state;
            } else
                info.CopyFrom(package);
            RaiseOnRulePackage(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <summary>
        /// Raises Updated only when the cached entry exists and its state actually changes; setting
        /// the same state again does nothing.
        /// </summary>
        internal void SyncDeployState(RulePackageInfo package, DeployState state) {
            if (package == null)
                return;
            RulePackageInfo info = RulePackages.Find(package.Name);
            if (info == null || info.VersionState == state)
                return;

            info.VersionState = state;
            RaiseOnRulePackage(this, new ExecutionEventArgs(info, ExecutionMethod.Updated));
        }

        /// <summary>
        /// Saves through the actions object, which may replace the package passed by ref, then
        /// refetches the latest copy so the caller's object and the cached summary carry the
        /// server's values.
        /// </summary>
        internal bool UpdateRulePackage(ref RulePackage package) {
            using (new WaitCursor()) {
                if (IntelligenceAPI.UpdateRulePackage(ref package)) {
                    bool reset = false;
                    // This fetch also runs SyncRulePackage, which loads the whole cache if it was
                    // empty.
                    RulePackage update = GetLatestRulePackage(package.Name);
                    if (update != null) {
                        // An Id below 1 marks a package that had not been saved before, so its
                        // latest copy is inserted into the cache instead of updating an existing
                        // entry, unless the fetch above first loaded the list, which holds it.
                        if (package.Id < 1) {
                            package.CopyFrom(update);
                            if (RulePackages.Find(update.Name) == null) {
                                RulePackages.Add(update);
                                RaiseOnRulePackage(this, new ExecutionEventArgs(update, ExecutionMethod.Created));
                            }
                            reset = true;
                        } else {
                            RulePackageInfo p = RulePackages.Find(update.Name);
                            if (p != null) {
                                // Same rule as SyncRulePackage: a Development package keeps the
                                // cached entry's state, and any other state replaces it.
                                DeployState state = package.VersionState == DeployState.Development ? p.VersionState : package.VersionState;

                                package.CopyFrom(update);
                                p.CopyFrom(update);
                                p.VersionState = state;
                                RaiseOnRulePackage(this, new ExecutionEventArgs(p, ExecutionMethod.Updated));
                                reset = true;
                            }
                        }
                    }
                    // Reset is still false when no latest copy came back or an existing package
                    // has no cache entry; the whole cache is then dropped so the next read reloads
                    // it.
                    if (!reset)
                        ResetRulePackages();
                    return true;
                }
            }
            // Reached only when the save returned false. Every API error takes the default branch
            // and shows the unknown-error dialog; with no recorded exception the method returns
            // false without a dialog.
            if (IntelligenceAPI.HasException)
                switch (IntelligenceAPI.Exception.GetAPIError()) {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, IntelligenceAPI.Exception, TaskDialogIcon.Shield, TaskDialogButton.OK);
                        break;
                }
            return false;
        }

        internal bool DeleteRulePackage(RulePackageInfo package) {
            using (new WaitCursor()) {
                // The server call uses the package name, while the cache removal uses the object
                // passed in.
                if (IntelligenceAPI.DeleteRulePackage(package.Name)) {
                    RulePackages.Remove(package);
                    RaiseOnRulePackage(this, new ExecutionEventArgs(package, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (IntelligenceAPI.HasException)
                switch (IntelligenceAPI.Exception.GetAPIError()) {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, IntelligenceAPI.Exception, TaskDialogIcon.Shield, TaskDialogButton.OK);
                        break;
                }
            return false;
        }

        /// <summary>
        /// Deletes on the server by uri, then prunes the cache by id; the two sequences are read
        /// separately, and ids with no cache entry are skipped.
        /// </summary>
        internal bool DeleteRulePackages(IEnumerable<string> uris, IEnumerable<int> ids) {
            using (new WaitCursor()) {
                if (IntelligenceAPI.DeleteRulePackages(uris)) {
                    foreach (int id in ids) {
                        var info = RulePackages.Find(id);
                        if (info != null) {
                            RulePackages.Remove(info);
                            RaiseOnRulePackage(this, new ExecutionEventArgs(info, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (IntelligenceAPI.HasException)
                switch (IntelligenceAPI.Exception.GetAPIError()) {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, IntelligenceAPI.Exception, TaskDialogIcon.Shield, TaskDialogButton.OK);
                        break;
                }
            return false;
        }

        #endregion

        #region Event Members

        /// <summary>
        /// Handlers are kept in a list created on first subscription, so a handler added twice is
        /// called twice, and each removal takes out one occurrence.
        /// </summary>
        public event ExecutionEventHandler OnRulePackage {
            add {
                (e_OnRulePackage ?? (e_OnRulePackage = new List<ExecutionEventHandler>())).Add(value);
            }
            remove { e_OnRulePackage?.Remove(value); }
        }

        protected internal void RaiseOnRulePackage(object sender, ExecutionEventArgs e) {
            // Handlers run in subscription order; null entries are skipped, and nothing happens
            // before anyone subscribes.
            e_OnRulePackage?.ForEach(h => h?.Invoke(sender, e));
        }
        private List<ExecutionEventHandler> e_OnRulePackage;

        #endregion

        #region Base Members

        /// <summary>
        /// Clears every selection and the cached list without raising Reset to subscribers, then
        /// runs the base reset.
        /// </summary>
        public void Reset() {
            _SelRule = null;
            _SelRules = null;
            _SelFunction = null;
            _SelFunctions = null;
            _SelImport = null;
            _SelImports = null;
            _SelRulePackage = null;
            _RulePackages = null;
            base.Reset();
        }

        /// <summary>
        /// Handlers are unregistered before the actions object is disposed, so import and export no
        /// longer reach this manager; those another manager registered are left in place.
        /// </summary>
        public override void Dispose() {
            if ((ImportExportHandler.GetHandler(typeof(RuleImportExportHandler)) as RuleImportExportHandler)?._Manager == this) {
                ImportExportHandler.RemoveHandler(typeof(RuleImportExportHandler));
                ImportExportFormatHandler.RemoveHandler(TransformFormat.GDMXGD27);
            }
            // After this, a later read of IntelligenceAPI creates a new actions object from API
            // and ServerUri.
            _IntelligenceAPI?.Dispose();
            _IntelligenceAPI = null;
            base.Dispose();
        }

        /// <summary>
        /// Lets import and export list rule packages from this manager's cache; Dispose compares
        /// _Manager to tell this manager's handler from another's.
        /// </summary>
        private class RuleImportExportHandler : ImportExportHandler {
            internal readonly IntelligenceManager _Manager;
            public override TransformFormat Format {
                get { return TransformFormat.GDMXGD27; }
            }
            public override Type Type {
                get { return typeof(RulePackage); }
            }
            public override ImportExportOption Options {
                // Adds the List option to whatever options the base handler offers.
                get { return base.Options | ImportExportOption.List; }
            }
            public override int ListIcon {
                get { return 1264; }
            }
            public override int ItemIcon {
                get { return 1265; }
            }
            public override string DisplayName {
                get { return "Rule Packages"; }
            }
            public override string Uri {
                get { return "rule://*"; }
            }
            public override string KeyName {
                get { return "name"; }
            }
            public override string ItemName {
                get { return "ruleDefinition"; }
            }
            public override string ListName {
                get { return string.Empty; }
            }
            public override IEnumerable<ItemInfo> GetItems() {
                // Reads the manager's cache, so the first listing may fetch all packages from the
                // server; each item uses the same icon id as ItemIcon.
                return _Manager.RulePackages.Select(pkg => new ItemInfo(pkg.Name, pkg.Uri, 1265));
            }

            public RuleImportExportHandler(IntelligenceManager manager) {
                _Manager = manager;
            }
        }

        #endregion

    }

}
