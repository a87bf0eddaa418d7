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
        }

        /// <summary>
        /// Unbinds the set from the app; the models stay in it.
        /// </summary>
        public void Uninitialize()
        {
            Abort();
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
    }
}
