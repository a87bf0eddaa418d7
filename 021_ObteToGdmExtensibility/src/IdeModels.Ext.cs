using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    // The app services, folder tree nodes and saved state of the models set: written from the
    // other pieces (they reach the app through _IdeApp/_IdeCom, the tree through Folders and
    // ModelsNode) and from IdeWorkspace, which saves the set under "IdeModels".
    public partial class IdeModels
    {
        #region Construction (IdeWorkspace binds one set to the app and handles its events)

        private IdeModelOption _Options;
        private string _OnDateFormat;
        private string _OnDayFormat;

        public IdeModels(IdeComExt ideCom, IdeAppExt ideApp)
        {
            _IdeCom = ideCom;
            _IdeApp = ideApp;
            _OnDateFormat = Settings.GlobalSettings.OnDateFormat;
            _OnDayFormat = Settings.GlobalSettings.OnDayFormat;
            e_OnException = new List<ExceptionEventHandler>();
            e_OnSkippedUris = new List<OnSkippedUrisEventHandler>();
            _Initialized = (ideCom != null && ideApp != null);
            if (!_Initialized)
                return;
            ideCom.Folders.IdeFolderAfterSelect += Folders_AfterSelect;
            ideCom.Folders.IdeFolderBeforeExpand += Folders_BeforeExpand;
            var data = ideApp.Data;
            data.OnModel += Data_OnModel;
            data.OnProfile += Data_OnProfile;
            data.OnVersion += Data_OnVersion;
            data.OnCurve += Data_OnCurve;
            data.OnCurveDate += Data_OnCurveDate;
            data.OnCurveVersion += Data_OnCurveVersion;
            data.OnTenor += Data_OnTenor;
            data.OnTenorVersion += Data_OnTenorVersion;
            data.OnOption += Data_OnOption;
            data.OnOptionDate += Data_OnOptionDate;
            data.OnOptionVersion += Data_OnOptionVersion;
            data.OnOptionTenor += Data_OnOptionTenor;
            data.OnOptionTenorVersion += Data_OnOptionTenorVersion;
            data.OnMatrix += Data_OnMatrix;
            data.OnMatrixDate += Data_OnMatrixDate;
            data.OnMatrixVersion += Data_OnMatrixVersion;
            data.OnMatrixTenor += Data_OnMatrixTenor;
            data.OnMatrixTenorVersion += Data_OnMatrixTenorVersion;
            data.OnStructure += Data_OnStructure;
            data.OnStructureDate += Data_OnStructureDate;
            data.OnStructureVersion += Data_OnStructureVersion;
        }

        /// <summary>
        /// Unbinds the set from the app; the models stay in it.
        /// </summary>
        public void Uninitialize()
        {
            Abort();
            if (_IdeCom?.Folders != null)
            {
                _IdeCom.Folders.IdeFolderAfterSelect -= Folders_AfterSelect;
                _IdeCom.Folders.IdeFolderBeforeExpand -= Folders_BeforeExpand;
            }
            var data = _IdeApp?.Data;
            if (data != null)
            {
                data.OnModel -= Data_OnModel;
                data.OnProfile -= Data_OnProfile;
                data.OnVersion -= Data_OnVersion;
                data.OnCurve -= Data_OnCurve;
                data.OnCurveDate -= Data_OnCurveDate;
                data.OnCurveVersion -= Data_OnCurveVersion;
                data.OnTenor -= Data_OnTenor;
                data.OnTenorVersion -= Data_OnTenorVersion;
                data.OnOption -= Data_OnOption;
                data.OnOptionDate -= Data_OnOptionDate;
                data.OnOptionVersion -= Data_OnOptionVersion;
                data.OnOptionTenor -= Data_OnOptionTenor;
                data.OnOptionTenorVersion -= Data_OnOptionTenorVersion;
                data.OnMatrix -= Data_OnMatrix;
                data.OnMatrixDate -= Data_OnMatrixDate;
                data.OnMatrixVersion -= Data_OnMatrixVersion;
                data.OnMatrixTenor -= Data_OnMatrixTenor;
                data.OnMatrixTenorVersion -= Data_OnMatrixTenorVersion;
                data.OnStructure -= Data_OnStructure;
                data.OnStructureDate -= Data_OnStructureDate;
                data.OnStructureVersion -= Data_OnStructureVersion;
            }
            _Initialized = false;
            _IdeCom = null;
            _IdeApp = null;
        }

        /// <summary>
        /// Which optional nodes the tree shows.
        /// </summary>
        public IdeModelOption Options { get { return _Options; } set { _Options = value; } }

        public bool IsBusy { get { return _IsBusy; } }

        /// <summary>
        /// Stops a load in progress: the running tasks are cancelled and the loops stop at their
        /// next check.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            _CancellationSource?.Cancel();
        }

        public event ExceptionEventHandler OnException
        {
            add { e_OnException.Add(value); }
            remove { e_OnException.Remove(value); }
        }

        public event OnSkippedUrisEventHandler OnSkippedUris
        {
            add { e_OnSkippedUris.Add(value); }
            remove { e_OnSkippedUris.Remove(value); }
        }

        protected IdeErrorList ErrorList { get { return _IdeCom?.ErrorList; } }

        #endregion

        #region Loading (the pieces call these around their server reads)

        /// <summary>
        /// Clears the selection before a newly selected node is resolved.
        /// </summary>
        private void Reset()
        {
            _SelUri = null;
            _SelModel = null;
            _SelProfile = null;
            _SelVersion = null;
            _SelCurve = null;
            _SelTenor = null;
            _SelCurveDate = null;
            _SelCurveVersion = null;
            _SelTenorVersion = null;
            _SelMatrix = null;
            _SelMatrixDate = null;
            _SelMatrixTenor = null;
            _SelMatrixVersion = null;
            _SelMatrixTenorVersion = null;
            _SelOption = null;
            _SelOptionDate = null;
            _SelOptionTenor = null;
            _SelOptionVersion = null;
            _SelOptionTenorVersion = null;
            _SelStructure = null;
            _SelStructureDate = null;
            _SelStructureVersion = null;
        }

        /// <summary>
        /// Reads the models at the uris with their details (profiles, curves, matrices, options,
        /// structures). Uris already in the set are skipped unless reload is asked; the ones the
        /// server does not give are reported through OnSkippedUris.
        /// </summary>
        private Models LoadModels(StringCollection uris, bool reload)
        {
            var models = new Models();
            var skipped = new List<KeyValuePair<SkippedReason, string>>();
            BeforeProcessStart();
            try
            {
                foreach (var uri in uris)
                {
                    if (_Abort)
                        break;
                    if (!reload && Find(new ModelUri(uri).GetUri()) != null)
                        continue;
                    var model = API.GetModelDetails(uri);
                    if (model == null)
                        skipped.Add(new KeyValuePair<SkippedReason, string>(SkippedReason.Invalid, uri));
                    else
                        models.Add(model);
                }
            }
            finally
            {
                AfterProcessEnd();
            }
            if (skipped.Count > 0)
            {
                var e = new SkippedUrisEventArgs(skipped, true, models.Count > 0);
                e_OnSkippedUris.ForEach(h => h?.Invoke(this, e));
            }
            return models;
        }

        private Model ReloadModel(string uri)
        {
            if (string.IsNullOrEmpty(uri))
                return null;
            var models = LoadModels(new StringCollection(new[] { uri }), true);
            return (models.Count > 0) ? models[0] : null;
        }

        private Models ReloadModels(StringCollection uris)
        {
            return LoadModels(uris, true);
        }

        /// <summary>
        /// Marks the set busy while a load runs; a new load clears an earlier abort.
        /// </summary>
        private void BeforeProcessStart()
        {
            _IsBusy = true;
            _Abort = false;
        }

        private void AfterProcessEnd()
        {
            _IsBusy = false;
        }

        /// <summary>
        /// Collects the API errors raised while a batch of reads runs; they are reported together
        /// when the batch ends.
        /// </summary>
        private void Batch_OnException(object sender, ExceptionEventArgs e)
        {
            if (e?.Exception != null)
                _Exceptions?.Add(e.Exception);
        }

        /// <summary>
        /// A model's matrices: adding them under a new model node is refreshing an empty one.
        /// </summary>
        private void AddMatrices(TreeNode parent, Model model, TemplateProperties properties)
        {
            RefreshMatrices(parent, model, properties);
        }

        #endregion

        #region Folders

        protected IdeFoldersExt Folders { get { return _IdeCom?.Folders; } }

        protected TreeNode ModelsNode { get { return Folders?.ModelsNode; } }

        #endregion

        #region IGdmAPI / IAppExt / IApp

        ServerUri IGdmBaseAPI.ServerUri { get { return ServerUri; } }

        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        Version IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }

        protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return API; } }

        GdmBaseActions IGdmBaseAPI.API { get { return API; } }

        protected GdmActions API { get { return _IdeApp.API; } }

        ToolsManager IAppExt.Tools { get { return Tools; } }

        protected ToolsManager Tools { get { return _IdeApp.Tools; } }

        TransformManager IAppExt.Transforms { get { return Transforms; } }

        protected TransformManager Transforms { get { return _IdeApp.Transforms; } }

        SecurityManager IAppExt.Security { get { return Security; } }

        protected SecurityManager Security { get { return _IdeApp.Security; } }

        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return API.ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return API.LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return API.FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return API.PolicyControl; } }

        bool IAppExt.Connected { get { return Connected; } }

        protected bool Connected { get { return _Initialized; } }

        IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }

        protected IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        DataManager IAppExt.Data { get { return Data; } }

        protected DataManager Data { get { return _IdeApp.Data; } }

        TypesManager IAppExt.Types { get { return Types; } }

        protected TypesManager Types { get { return _IdeApp.Types; } }

        CommonDialogs IApp.Dialogs { get { return _IdeApp.Dialogs; } }

        DialogsManager IAppExt.Dialogs { get { return Dialogs; } }

        protected DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        #endregion

        #region IPersistence

        private const string PD_URIS = "Uris";

        bool IPersistence.Persistable { get { return Count > 0; } }

        /// <summary>
        /// The saved state is the uris of the models in the set, one a line.
        /// </summary>
        object IPersistence.GetPersistenceData()
        {
            var store = new StoreData();
            store.SetText(PD_URIS, string.Join("\n", this.Select(p => p.Uri)));
            return store;
        }

        /// <summary>
        /// Adds back the models saved by GetPersistenceData; anything but a StoreData is ignored.
        /// </summary>
        void IPersistence.SetPersistenceData(object data)
        {
            var uris = (data as StoreData)?.GetText(PD_URIS, null);
            if (!string.IsNullOrEmpty(uris))
            {
                Add(uris.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        #endregion

        /// <summary>
        /// Keeps the workspace's list in step with an executed item: deleted models leave it, an
        /// updated model takes the place of the one it holds.
        /// </summary>
        public void Synchronize(ExecutionEventArgs e)
        {
            var items = (e?.Item is IEnumerable<ModelInfo> many) ? many : (e?.Item is ModelInfo one) ? new[] { one } : Enumerable.Empty<ModelInfo>();
            foreach (var item in items.ToList())
            {
                var held = Find(item.Id);
                if (held == null)
                    continue;
                if (e.Method == ExecutionMethod.Deleted)
                    Remove(held);
                else if (e.Method == ExecutionMethod.Updated && item is Model model)
                    this[IndexOf(held)] = model;
            }
        }

        /// <summary>
        /// Takes the fetched copies (with their children when children says so) in place of the
        /// workspace's own; true when any workspace model was replaced.
        /// </summary>
        public bool Synchronize(Models models, bool children)
        {
            bool changed = false;
            foreach (var fetched in models ?? new Models())
            {
                var held = Find(fetched.Id);
                if (held == null || ReferenceEquals(held, fetched))
                    continue;
                this[IndexOf(held)] = fetched;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Deletes the versions at the uris through the API and gives the workspace's models they
        /// belonged to (empty when the server deleted nothing).
        /// </summary>
        public Models DeleteVersions(IEnumerable<string> uris)
        {
            var list = (uris ?? Enumerable.Empty<string>()).ToList();
            var result = new Models();
            if (list.Count == 0 || !API.DeleteVersions(list))
                return result;
            foreach (var modelUri in list.Select(ModelUri.GetModelUri).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var held = this.FirstOrDefault(p => string.Equals(p.Uri, modelUri, StringComparison.OrdinalIgnoreCase));
                if (held != null)
                    result.Add(held);
            }
            return result;
        }

        /// <summary>
        /// Tells whether a curve's data type reads through a simulated (or point-time) accessor,
        /// whose dates, tenors and versions are fetched lazily when its node expands. 013's
        /// AccessorType has no such kind (the server's accessor ids for them are not known), so
        /// no curve is taken as one: every curve is filled when the tree is built.
        /// </summary>
        private bool IsSimulated(int dataTypeId) => false;
    }
}
