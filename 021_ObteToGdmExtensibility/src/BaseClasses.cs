/*
 * Keeps the IDE's model tree in step with data events and gives workspaces their shared wiring.
 * The IdeModels handlers react to Reset, Updated and Deleted events for structure dates and
 * structures, adding, relabelling or removing tree nodes whose names are keys built by KeyInfo.
 * IdeWorkspace owns one IdeModels instance, created in Initialize from the COM and app extensions.
 * Its model, refresh and persistence members forward to that instance, and its service properties
 * read through the stored IdeApp. Initialize must run before those properties are read, and
 * Uninitialize unhooks the model events and drops both extension references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility {

    #region Base Classes ...

    #region IdeModels ...

    public partial class IdeModels : Models, IAppExt {

        #region Helpers ...

        /// <summary>
        /// Handles events for a StructureDate. Reset adds a date node under the structure's node,
        /// labelled with the date in the global short date format. Updated relabels that node and,
        /// when structure versions are shown, restyles each version child. Deleted removes the node
        /// and prunes emptied parents.
        /// </summary>
        private void Data_OnStructureDate(object sender, ExecutionEventArgs e) {
        #region Code ...

            // A null item also fails this pattern, so o is non-null from here on.
            if (!(e.Item is StructureDate o)) { return; }

            try {
                switch (e.Method) {
                    case ExecutionMethod.Reset:
                    // The structure node is searched for recursively by its key. If it is absent,
                    // the null-conditional skips the add, so a date whose structure is not in the
                    // tree gets no node.
                    ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Structure, o.StructureId), true)?.Nodes.Add(KeyInfo.GetKey(KeyRefType.StructureDateVersion, o.Id), o.OnDate.ToString(Settings.GlobalSettings.ShortDateFormat), "1308", "1308");
                    break;

                    case ExecutionMethod.Updated:
                    // The lookup uses the same StructureDateVersion key that Reset built. A date
                    // that never got a node yields null, and nothing changes.
                    var stdnode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.StructureDateVersion, o.Id), true);
                    if (stdnode != null) {
                        stdnode.Text = o.OnDate.ToString(Settings.GlobalSettings.ShortDateFormat);
                        if (_Options.HasFlag(IdeModelOption.ShowStructureVersions)) {
                            foreach (var node in stdnode.FindNodes(KeyRefType.StructureVersion, false)) {
                                // A version id with no stored record falls back to a new
                                // StructureVersion, so SetVersionStatus still receives an object.
                                // The default flag is a case-insensitive name match against
                                // DefaultVersion, so "v1" and "V1" both count.
                                var version = FindStructureVersion(KeyInfo.GetId(node.Name)) ?? new StructureVersion();
                                SetVersionStatus(node, version, String.Compare(version.Name, o.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                        }
                    }
                    break;

                    case ExecutionMethod.Deleted:
                    var pstnode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.StructureDateVersion, o.Id), true);
                    if (pstnode != null) {
                        // The parent is captured before Remove so that the pruning below still
                        // knows where the node sat.
                        var pnode = pstnode.Parent;
                        pstnode.Remove();
                        // Pruning climbs at most two levels, and only through StructureDate-typed
                        // nodes left with no children. For example, removing the last child of
                        // such a node removes it, and an outer StructureDate node emptied by that
                        // goes too. A parent of any other type stops the climb.
                        if (pnode != null && KeyInfo.GetRefType(pnode.Name) == KeyRefType.StructureDate && pnode.Nodes.Count == 0) {
                            var pnode2 = pnode.Parent;
                            pnode.Remove();
                            if (pnode2 != null && KeyInfo.GetRefType(pnode2.Name) == KeyRefType.StructureDate && pnode2.Nodes.Count == 0) {
                                pnode2.Remove();
                            }
                        }
                    }
                    break;
                }
            } catch { }

        #endregion
        }

        /// <summary>
        /// Handles events for a Structure, whose node sits under its model's node. Reset inserts a
        /// node for the structure, Updated renames it and Deleted removes it. Items that are not a
        /// Structure are ignored.
        /// </summary>
        private void Data_OnStructure(object sender, ExecutionEventArgs e) {
        #region Code ...

            if (!(e.Item is Structure o)) { return; }

            try {
                switch (e.Method) {
                    case ExecutionMethod.Reset:
                    // The owning model supplies both the template for display names and the
                    // DefaultProfile name that decides which structure is marked as default.
                    var model = Find(o.ModelId);
                    var templateProperties = Types.Templates.GetDistinctProperties(model.TemplateId);
                    var pnode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, o.ModelId), true);
                    if (pnode != null) {
                        var insert = pnode.FindNode(KeyRefType.ModelStructure, false);
                        // Existing structure siblings are restyled before the new node is added,
                        // so their default flag is recomputed against the current DefaultProfile.
                        // A sibling id with no stored structure falls back to an empty Structure.
                        foreach (var n in pnode.FindNodes(KeyRefType.Structure, false)) {
                            var profile = FindStructure(KeyInfo.GetId(n.Name)) ?? new Structure();
                            SetProfileStatus(n, profile, String.Compare(profile.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                        // When a ModelStructure node exists, the new node is inserted at its
                        // index, landing just before it. For example, with ModelStructure at index
                        // 3, the new node takes 3 and ModelStructure moves to 4. Otherwise the new
                        // node is appended at the end.
                        var node = ((insert != null) ? pnode.Nodes.Insert(insert.Index, KeyInfo.GetKey(KeyRefType.Structure, o.Id), templateProperties.GetDisplayName(o.Name, o.DataTypeId), "1305", "1305") : pnode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Structure, o.Id), templateProperties.GetDisplayName(o.Name, o.DataTypeId), "1305", "1305"));
                        SetProfileStatus(node, o, String.Compare(o.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                        RefreshModel(model);
                    }
                    break;

                    case ExecutionMethod.Updated:
                    var mpanel = Find(o.ModelId);
                    // On update only the label changes. The default-profile styling set in Reset
                    // is not recomputed here.
                    var tProperties = Types.Templates.GetDistinctProperties(mpanel.TemplateId);
                    var structureNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Structure, o.Id), true);
                    if (structureNode != null) structureNode.Text = tProperties.GetDisplayName(o.Name, o.DataTypeId);
                    break;

                    case ExecutionMethod.Deleted:
                    // The node is found recursively by key, and a missing node makes this a no-op.
                    ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Structure, o.Id), true)?.Remove();
                    break;
                }
            } catch { }

        #endregion
        }

        #endregion
    }

    #endregion

    #region IdeWorkspace ...

    /// <summary>
    /// Abstract base that exposes the app's services to a workspace and holds its single IdeModels
    /// collection. The service properties read from _IdeApp, so they work only between Initialize
    /// and Uninitialize.
    /// </summary>
    public abstract class IdeWorkspace : IWorkspaceExt, IAppExt, IPersistence {
        #region Members ...

        /// <summary>
        /// These two references are set together in Initialize and cleared together in
        /// Uninitialize. A non-null value makes a second Initialize return early.
        /// </summary>
        private IdeComExt _IdeCom;
        private IdeAppExt _IdeApp;
        /// <summary>
        /// Created in Initialize and null before it, which is why several forwarding members below
        /// use ?.
        /// </summary>
        private IdeModels _Models;

	#endregion

        #region Workspace ...

        #region Persistence ...

        bool IPersistence.Persistable { get { return Persistable; } }

        [Browsable(false)]
        protected virtual bool Persistable { get { return true; } }

        object IPersistence.GetPersistenceData() { return GetPersistenceData(); }

        /// <summary>
        /// The store is named after the runtime type, so a subclass MyWorkspace stores the Name
        /// "MyWorkspace". The models' state is nested under "IdeModels" only when they produce
        /// StoreData, so before Initialize the store carries just the name.
        /// </summary>
        protected virtual Object GetPersistenceData() {
            var store = new StoreData();
            store.Name = GetType().Name;

            var data = (_Models as IPersistence)?.GetPersistenceData() as StoreData;
            if (data != null) { store.SetSerialized("IdeModels", data, typeof(StoreData)); }

            return store;
        }

        void IPersistence.SetPersistenceData(Object data) { SetPersistenceData(data); }

        /// <summary>
        /// Reads back the same "IdeModels" key that GetPersistenceData writes. Data that is not
        /// StoreData is ignored.
        /// </summary>
        protected virtual void SetPersistenceData(Object data) {
            if (data is StoreData store) {
                (Models as IPersistence).SetPersistenceData(store.GetSerialized("IdeModels", typeof(StoreData)) as StoreData);
            }
        }

        #endregion

        #region Methods ...

        /// <summary>
        /// The AddModel and AddModels overloads call Models directly without ?., so they need
        /// Initialize to have run first.
        /// </summary>
        public Model AddModel(Int32 id) { return Models.Add(id); }

        public Model AddModel(String modelUri) { return Models.Add(modelUri); }

        public Boolean AddModel(Model model) { return Models.Add(model); }

        public Model AddModel(ModelUri modelUri) { return Models.Add(modelUri); }

        public Models AddModels(IEnumerable<Int32> ids) { return Models.Add(ids); }

        public Models AddModels(IEnumerable<String> uris) { return Models.Add(uris); }

        public Boolean AddModels(IEnumerable<Model> models) { return Models.AddRange(models); }

        /// <summary>
        /// ClearModels, RefreshModels and Abort do nothing before Initialize because of the
        /// null-conditional.
        /// </summary>
        public void ClearModels() { _Models?.Clear(); }

        public void RefreshModels() { _Models?.Refresh(); }

        #endregion

        #region Properties ...

        /// <summary>
        /// Returns false before Initialize as well as when the collection is empty.
        /// </summary>
        public Boolean HasModels { get { return _Models != null && _Models.Count > 0; } }

        public IdeModels Models { get { return _Models; } }

        public Boolean IsBusy { get { return _Models != null && _Models.IsBusy; } }

        #endregion

        #region EventHandlers ...

        public void Abort() { _Models?.Abort(); }

        /// <summary>
        /// Calls the handlers in the order they were added, skipping null entries. With no
        /// subscribers, nothing is called.
        /// </summary>
        protected internal void RaiseOnSkippedUris(Object sender, SkippedUrisEventArgs e) { e_OnSkippedUris?.ForEach(h => { h?.Invoke(sender, e); }); }

        /// <summary>
        /// Relays the models' skipped-URI event to this workspace's subscribers, keeping the
        /// original sender.
        /// </summary>
        private void Workspace_OnSkippedUris(Object sender, SkippedUrisEventArgs e) { RaiseOnSkippedUris(sender, e); }

        /// <summary>
        /// Handlers are kept in a list created on the first add. A handler added twice is called
        /// twice, and remove drops only its first occurrence.
        /// </summary>
        public event OnSkippedUrisEventHandler OnSkippedUris {
            add { if (e_OnSkippedUris == null) { e_OnSkippedUris = new(); } e_OnSkippedUris.Add(value); }
            remove { e_OnSkippedUris?.Remove(value); }
        }

        private List<OnSkippedUrisEventHandler> e_OnSkippedUris;

        /// <summary>
        /// Follows the same list-based pattern as OnSkippedUris.
        /// </summary>
        protected internal void RaiseOnException(Object sender, ExceptionEventArgs e) { e_OnException?.ForEach(h => { h?.Invoke(sender, e); }); }

        private void Workspace_OnException(Object sender, ExceptionEventArgs e) { RaiseOnException(sender, e); }

        public event ExceptionEventHandler OnException {
            add { if (e_OnException == null) { e_OnException = new(); } e_OnException.Add(value); }
            remove { e_OnException?.Remove(value); }
        }

        private List<ExceptionEventHandler> e_OnException;

        public void Refresh() { RefreshModels(); }

        public void Clear() { ClearModels(); }

        #endregion
        #endregion

        #region Members ...

        #region Helpers ...

        // access members ... IdeApp
        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }
        /// <summary>
        /// Each IdeApp-backed property reads _IdeApp at call time, so it throws a
        /// NullReferenceException before Initialize or after Uninitialize.
        /// </summary>
        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }
        protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return API; } }
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        protected GdmActions API { get { return _IdeApp.API; } }

        ToolsManager IAppExt.Tools { get { return Tools; } }
        protected ToolsManager Tools { get { return _IdeApp.Tools; } }

        Transforms.TransformManager IAppExt.Transforms { get { return Transforms; } }
        protected Transforms.TransformManager Transforms { get { return _IdeApp.Transforms; } }

        Security.SecurityManager IAppExt.Security { get { return Security; } }
        protected Security.SecurityManager Security { get { return _IdeApp.Security; } }

        // access members ... IdeApp.API
        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }
        /// <summary>
        /// These go one level further, through API, so they also depend on _IdeApp.API.
        /// </summary>
        protected ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }
        protected LicenseControl LicenseControl { get { return API.LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }
        protected FeatureControl FeatureControl { get { return API.FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }
        protected PolicyControl PolicyControl { get { return API.PolicyControl; } }

        #endregion

        #region IAppExt ...

        Boolean IAppExt.Connected { get { return Connected; } }
        /// <summary>
        /// Reports the initialization flag rather than checking a server connection.
        /// </summary>
        protected Boolean Connected { get { return _Initialized; } }

        Data.IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }
        protected Data.IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        Data.DataManager IAppExt.Data { get { return Data; } }
        protected Data.DataManager Data { get { return _IdeApp.Data; } }

        Types.TypesManager IAppExt.Types { get { return Types; } }
        protected Types.TypesManager Types { get { return _IdeApp.Types; } }

        Dialogs.CommonDialogs IApp.Dialogs { get { return Dialogs; } }
        Dialogs.DialogsManager IAppExt.Dialogs { get { return Dialogs; } }
        /// <summary>
        /// One DialogsManager answers both IApp.Dialogs and IAppExt.Dialogs, which compiles only
        /// because it converts to CommonDialogs.
        /// </summary>
        protected Dialogs.DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        #endregion
        
        [Browsable(false)]
        public Boolean Initialized { get { return _Initialized; } }

        private Boolean _Initialized;

        [CLSCompliant(false)]
        protected internal void Initialize(IdeComExt ideCom, IdeAppExt ideApp) {
            // Runs once. Null arguments, or an earlier Initialize that left either reference set,
            // return without any change. After Uninitialize both references are null again, so a
            // new Initialize is accepted.
            if (ideCom == null || ideApp == null || _IdeCom != null || _IdeApp != null) { return; }

            _IdeCom = ideCom;
            _IdeApp = ideApp;

            // The models get the same two extensions, and their events are wired to the workspace
            // relays before _Initialized is set.
            _Models = new(ideCom, ideApp);
	    _Models.OnException += Workspace_OnException; ;
            _Models.OnSkippedUris += Workspace_OnSkippedUris;

            _Initialized = true;
        }

        /// <summary>
        /// Unhooks the two relays so the models no longer reach this workspace's subscribers.
        /// _Models stays assigned, so Models is still readable afterwards.
        /// </summary>
        protected internal void Uninitialize() {

            if (_Models != null) {
                _Models.Uninitialize();
		_Models.OnException -= Workspace_OnException;
                _Models.OnSkippedUris -= Workspace_OnSkippedUris;
            }

            _IdeApp = null;
            _IdeCom = null;

            _Initialized = false;
        }
        #endregion

        #region Subordinates ...

        /// <summary>
        /// Reads through _IdeCom, so it also needs Initialize first.
        /// </summary>
        [CLSCompliant(false)]
        protected IdeFoldersExt Folders { get { return _IdeCom.Folders; } }

        #endregion
    }

    #endregion

    #endregion
}
