/*
 * Presents one hosting object (an IdeAppExt) to the rest of the application through the IAppExt
 * and IStoreBase interfaces and through protected internal members for derived classes. Nearly
 * every property simply reads the matching member of the stored host, so this class keeps no
 * application state of its own beyond that reference and an initialized flag. A derived class
 * picks a constructor: one that builds and connects a host from a ServerUri, one that wraps
 * existing GdmActions, one that takes a ready host, or one that leaves the host unset until an
 * Initialize overload is called.
 */
using System;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
     /// <summary>
     /// Every forwarding member reads _IdeApp, so before an Initialize overload has stored a
     /// non-null host, or after Dispose, they throw NullReferenceException rather than returning a
     /// default.
     /// </summary>
     public abstract class IdeAppManager : ObteTo.Gdm.DialogsBase, IAppExt, IStoreBase
     {
          /// <summary>
          /// The single host object that all members delegate to; it is replaced by each Initialize
          /// call and cleared by Dispose.
          /// </summary>
          private IdeAppExt _IdeApp = null;

          /// <summary>
          /// Written only by Initialize(IdeAppExt) and the parameterless constructor; true means a
          /// non-null host was stored.
          /// </summary>
          private bool _Initialized = false;

          #region Public Methods

           /// <summary>
           /// Each explicit interface member routes to the protected internal property of the same
           /// name, so interface callers and derived classes see the same host value.
           /// </summary>
           System.Version ObteTo.Gdm.API.IGdmBaseAPI.VersionInfo { get { return VersionInfo; } }

           protected internal System.Version VersionInfo { get { return _IdeApp.VersionInfo; } }

           ObteTo.Gdm.API.ServerUri ObteTo.Gdm.API.IGdmBaseAPI.ServerUri { get { return ServerUri; } }

           protected internal ObteTo.Gdm.API.ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

           protected internal IdeAppExt IdeApp { get { return _IdeApp; } }

           ObteTo.Gdm.API.GdmActions ObteTo.Gdm.API.IGdmAPI.API { get { return this.API; } }

           ObteTo.Gdm.API.GdmBaseActions ObteTo.Gdm.API.IGdmBaseAPI.API { get { return this.API; } }

           protected internal ObteTo.Gdm.API.GdmActions API { get { return _IdeApp.API; } }

           ToolsManager IAppExt.Tools { get { return Tools; } }

           protected internal ToolsManager Tools { get { return _IdeApp.Tools; } }

           ObteTo.Gdm.Transforms.TransformManager IAppExt.Transforms { get { return this.Transforms; } }

           protected internal ObteTo.Gdm.Transforms.TransformManager Transforms { get { return _IdeApp.Transforms; } }

           ObteTo.Gdm.Data.IManagedDataActions IAppExt.ManagedAPI { get { return ManagedAPI; } }

           protected internal ObteTo.Gdm.Data.IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

           ObteTo.Gdm.Security.SecurityManager IAppExt.Security { get { return this.Security; } }

           protected internal ObteTo.Gdm.Security.SecurityManager Security { get { return _IdeApp.Security; } }

           ObteTo.Gdm.Base.ReadOnlyPropertyItems ObteTo.Gdm.API.IGdmBaseAPI.ServerInfo { get { return ServerInfo; } }

           /// <summary>
           /// The cast assumes the host's API object is a ServiceActions; if it is not, this getter
           /// and the LicenseControl, FeatureControl, PolicyControl, BuildDate and BuildVersion
           /// getters throw InvalidCastException.
           /// </summary>
           protected internal ObteTo.Gdm.Base.ReadOnlyPropertyItems ServerInfo { get { return ((ObteTo.Gdm.API.ServiceActions)this.API).ServerInfo; } }

           ObteTo.Gdm.API.LicenseControl ObteTo.Gdm.API.IGdmBaseAPI.LicenseControl { get { return LicenseControl; } }


           protected internal ObteTo.Gdm.API.LicenseControl LicenseControl { get { return ((ObteTo.Gdm.API.ServiceActions)this.API).LicenseControl; } }

           ObteTo.Gdm.API.FeatureControl ObteTo.Gdm.API.IGdmBaseAPI.FeatureControl { get { return FeatureControl; } }

           protected internal ObteTo.Gdm.API.FeatureControl FeatureControl { get { return ((ObteTo.Gdm.API.ServiceActions)this.API).FeatureControl; } }

           ObteTo.Gdm.API.PolicyControl ObteTo.Gdm.API.IGdmBaseAPI.PolicyControl { get { return PolicyControl; } }

           protected internal ObteTo.Gdm.API.PolicyControl PolicyControl { get { return ((ObteTo.Gdm.API.ServiceActions)this.API).PolicyControl; } }

          bool IAppExt.Connected { get {return Connected; } }

          protected internal bool Connected { get { return _IdeApp.Connected; } }

          ObteTo.Gdm.Data.DataManager IAppExt.Data { get { return this.Data; } }

          protected internal ObteTo.Gdm.Data.DataManager Data { get { return _IdeApp.Data; } }

          ObteTo.Gdm.Types.TypesManager IAppExt.Types { get { return this.Types; } }

          protected internal ObteTo.Gdm.Types.TypesManager Types { get { return _IdeApp.Types; } }

          /// <summary>
          /// The same DialogsManager is returned for both IApp.Dialogs and IAppExt.Dialogs, typed
          /// as CommonDialogs for the former.
          /// </summary>
          ObteTo.Gdm.Dialogs.CommonDialogs IApp.Dialogs { get { return this.Dialogs; } }

          ObteTo.Gdm.Dialogs.DialogsManager IAppExt.Dialogs { get { return this.Dialogs; } }

          protected internal ObteTo.Gdm.Dialogs.DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

          protected internal System.DateTime BuildDate { get { return ((ObteTo.Gdm.API.ServiceActions)_IdeApp.API).BuildDate; } }

          protected internal string BuildVersion { get { return ((ObteTo.Gdm.API.ServiceActions)_IdeApp.API).BuildVersion; } }

          protected internal bool Initialized { get { return _Initialized; } }

          /// <summary>
          /// Resolves through PolicyControl, so it depends on the same ServiceActions cast; the uri
          /// is passed on unchanged.
          /// </summary>
          protected internal ObteTo.Gdm.Base.Permission GetPermission(string uri) { return this.PolicyControl.GetPermission(uri); }

          ObteTo.Gdm.Base.StoreBase ObteTo.Gdm.IStoreBase.AppStore { get { return AppStore; } }

          protected internal ObteTo.Gdm.Base.StoreBase AppStore { get { return _IdeApp.AppStore; } }

          ObteTo.Gdm.Base.StoreBase ObteTo.Gdm.IStoreBase.ServerStore { get { return ServerStore; } }

          protected internal ObteTo.Gdm.Base.StoreBase ServerStore { get { return _IdeApp.ServerStore; } }

          bool ObteTo.Gdm.IStoreBase.HasAppStore { get { return HasAppStore; } }

          protected internal bool HasAppStore { get { return _IdeApp.HasAppStore; } }

          bool ObteTo.Gdm.IStoreBase.HasServerStore { get { return HasServerStore; } }

          protected internal bool HasServerStore { get { return _IdeApp.HasServerStore; } }

          /// <summary>
          /// Hides the base property so any caller can read the result while only this assembly and
          /// derived classes can set it; both accessors go straight to the base value.
          /// </summary>
          public new DialogResult DialogResult { get { return base.DialogResult; } protected internal set { base.DialogResult = value; } }

          public new void Reset() { base.Reset(); }

          #region Destructors

          /// <summary>
          /// Only drops the host reference, after which every forwarding member throws.
          /// SuppressFinalize tells the runtime not to run a finalizer for this instance.
          /// </summary>
          public virtual void Dispose()
          {
               _IdeApp = null;

               GC.SuppressFinalize(this);
          }

          #endregion

          #endregion

          #region Protected Constructors

          /// <summary>
          /// Builds a host, gives it fresh GdmActions, connects it, and only then stores it; if
          /// Connect throws, nothing is stored and Initialized keeps its previous value.
          /// </summary>
          protected void Initialize(ObteTo.Gdm.API.ServerUri serverUri)
          {
               IdeAppImpl ideApp = new IdeAppImpl();

               ideApp.Initialize(new ObteTo.Gdm.API.GdmActions());

               ideApp.Connect(serverUri);

               Initialize(ideApp);
          }

          /// <summary>
          /// Unlike the ServerUri overload, this one makes no Connect call; the supplied actions
          /// object is used as it is.
          /// </summary>
          protected void Initialize(ObteTo.Gdm.API.GdmActions gdmActions)
          {
               IdeAppImpl ideApp = new IdeAppImpl();

               ideApp.Initialize(gdmActions);

               Initialize(ideApp);
          }

          protected void Initialize(IdeAppExt ideApp)
          {
               _IdeApp = ideApp;

               // Passing null stores null and reports not initialized, which leaves every
               // forwarding member to throw.
               _Initialized = (_IdeApp != null);
          }

          protected IdeAppManager(ObteTo.Gdm.API.ServerUri serverUri)
          {
               this.Initialize(serverUri);
          }

          protected IdeAppManager(ObteTo.Gdm.API.GdmActions gdmActions)
          {
               this.Initialize(gdmActions);
          }

          protected IdeAppManager(IdeAppExt ideApp)
          {
               this.Initialize(ideApp);
          }

          /// <summary>
          /// Leaves the manager without a host; a derived class must call one of the Initialize
          /// overloads before any forwarding member is used.
          /// </summary>
          protected IdeAppManager()
          {
               _IdeApp = null;

               _Initialized = false;
          }

          #endregion
     }
}
