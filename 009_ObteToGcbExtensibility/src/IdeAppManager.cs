using System;
using System.Linq;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary>
    /// IdeAppManager is the base class for .NET extensions. It gives access to the server
    /// functions, the license, feature and policy controls, the stores and the dialogs of
    /// the host application.
    /// </summary>
    public abstract class IdeAppManager : Ixbetia.WinACL.Dialogs, IAppExt, IApp, IGcbAPI, IGdmBaseAPI, IStoreBase, IDisposable
    {
        #region Override

        ///<summary> The version of the host application. </summary>
        System.Version IGdmBaseAPI.VersionInfo
        {
            // The explicit interface member forwards to the protected property so that host code
            // reaches the value only through IGdmBaseAPI, while derived classes use the protected
            // name directly.
            get { return this.VersionInfo; }
        }

        ///<summary> The version of the host application. </summary>
        protected internal System.Version VersionInfo
        {
            // Like every forwarding property here, this dereferences _IdeApp without a check, so
            // it throws NullReferenceException before initialization, after Dispose, or when the
            // parameterless constructor was used.
            get { return _IdeApp.VersionInfo; }
        }

        ///<summary>ServerUri provides server information.</summary>
        ServerUri IGdmBaseAPI.ServerUri
        {
            get { return this.ServerUri; }
        }

        ///<summary>ServerUri provides server information.</summary>
        protected internal ServerUri ServerUri
        {
            get { return _IdeApp.ServerUri; }
        }

        #endregion
        #region Members

        /// <summary> Initializes by connecting to a server. </summary>
        /// <param name="serverUri"> An URI set to create a server and authenticate user credentials.</param>
        protected void Initialize( ServerUri serverUri )
        {
            // A fresh host wrapper is built here, so each call creates its own connection rather
            // than reusing one held by the host.
            IdeAppImpl app = new IdeAppImpl();
            // The actions object is attached before Connect, so Connect runs with the server
            // functions already in place.
            app.Initialize( new GcbActions() );
            app.Connect( serverUri );

            // Initialization always ends in the IdeAppExt overload, which is the only place that
            // sets _IdeApp and _Initialized.
            this.Initialize( app );
        }

        /// <summary> Initializes from an existing server actions object. </summary>
        /// <param name="gdmActions"> A connection to the server actions object reference.</param>
        protected void Initialize( GcbActions gdmActions )
        {
            // Unlike the ServerUri overload, no Connect call is made here; the connection state is
            // whatever the passed actions object already has.
            IdeAppImpl app = new IdeAppImpl();
            app.Initialize( gdmActions );

            this.Initialize( app );
        }

        /// <summary>Initializes from the IdeApp interface. </summary>
        /// <param name="ideApp"> Manipulate the IdeApp object, this is the object that is created from the host. </param>
        protected void Initialize( IdeAppExt ideApp )
        {
            // A null argument is accepted and leaves the instance uninitialized rather than
            // throwing.
            _IdeApp = ideApp;

            // If the IdeApp object is not null then this object has been initialized
            this._Initialized = ( this._IdeApp != null );
        }

        /// <summary>
        /// The single source for every forwarding member below; it stays null until an Initialize
        /// overload runs and becomes null again after Dispose.
        /// </summary>
        private IdeAppExt _IdeApp;
        /// <summary>
        /// This flag only records that _IdeApp was non-null when it was assigned; it is not cleared
        /// by Dispose, so it can still read true after disposal.
        /// </summary>
        private bool _Initialized;

        /// <summary>Gets the IdeApp. </summary>
        protected internal IdeAppExt IdeApp
        {
            get { return _IdeApp; }
        }

        /// <summary> Gets a value indicating whether the client is connected with the server.</summary>
        bool IAppExt.Connected
        {
            get { return this.Connected; }
        }

        /// <summary> Gets a value indicating whether the client is connected with the server.</summary>
        protected internal bool Connected
        {
            // This reports the host connection state and needs _IdeApp set, so callers should test
            // Initialized first.
            get { return _IdeApp.Connected; }
        }

        /// <summary> Gets an object to access all of the server functions.</summary>
        GdmBaseActions IGdmBaseAPI.API
        {
            get { return this.API; }
        }

        /// <summary> Gets an object to access all of the server functions.</summary>
        protected new GdmBaseActions API
        {
            // The new modifier hides a member of DialogsBase with the same name, so code holding a
            // DialogsBase reference reaches the base member instead of this one.
            get { return _IdeApp.API; }
        }


        /// <summary> Gets an object to access all of the server functions.</summary>
        GcbActions IGcbAPI.API
        {
            get { return this.GcbAPI; }
        }

        /// <summary> Gets an object to access all of the server functions.</summary>
        protected new GcbActions GcbAPI
        {
            get { return _IdeApp.GcbAPI; }
        }

        #region Info

        /// <summary> Gets the core server information.</summary>
        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
        {
            get { return this.ServerInfo; }
        }

        /// <summary> Gets the core server information.</summary>
        protected new ReadOnlyPropertyItems ServerInfo
        {
            get { return _IdeApp.ServerInfo; }
        }

        /// <summary> Gets the license control.</summary>
        LicenseControl IGdmBaseAPI.LicenseControl
        {
            get { return this.LicenseControl; }
        }

        /// <summary> Gets the license control.</summary>
        protected new LicenseControl LicenseControl
        {
            get { return _IdeApp.LicenseControl; }
        }

        /// <summary> Gets the feature control.</summary>
        FeatureControl IGdmBaseAPI.FeatureControl
        {
            get { return this.FeatureControl; }
        }

        /// <summary> Gets the feature control.</summary>
        protected new FeatureControl FeatureControl
        {
            get { return _IdeApp.FeatureControl; }
        }

        /// <summary> Gets policy control to access permissions for the client.</summary>
        PolicyControl IGdmBaseAPI.PolicyControl
        {
            get { return this.PolicyControl; }
        }

        /// <summary> Gets policy control to access permissions for the client.</summary>
        protected new PolicyControl PolicyControl
        {
            get { return _IdeApp.PolicyControl; }
        }

        /// <summary> Gets the manager object.</summary>
        GcbManager IAppExt.Manager
        {
            get { return this.Manager; }
        }
        /// <summary> Gets the manager object.</summary>
        protected new GcbManager Manager
        {
            get { return _IdeApp.Manager; }
        }

        /// <summary> Gets the managed actions object.</summary>
        IManagedActions IAppExt.ManagedAPI
        {
            get { return this.ManagedAPI; }
        }
        /// <summary> Gets the managed actions object.</summary>
        protected new IManagedActions ManagedAPI
        {
            get { return _IdeApp.ManagedAPI; }
        }

        /// <summary> Gets the TransformManager that manage transformations. </summary>
        TransformManager IAppExt.Transforms
        {
            get { return this.Transforms; }
        }
        /// <summary> Gets the TransformManager that manage transformations. </summary>
        protected internal new TransformManager Transforms
        {
            get { return _IdeApp.Transforms; }
        }

        /// <summary> Gets the SecurityManager object.</summary>
        SecurityManager IAppExt.Security
        {
            get { return this.Security; }
        }

        /// <summary> Gets the SecurityManager object.</summary>
        protected internal SecurityManager Security
        {
            get { return _IdeApp.Security; }
        }

        /// <summary> Gets the CommonDialogs interface. </summary>
        CommonDialogs IApp.Dialogs
        {
            get { return this.Dialogs; }
        }

        /// <summary> Gets the DialogsManager interface. </summary>
        DialogsManager IAppExt.Dialogs
        {
            get { return this.Dialogs; }
        }

        /// <summary> Gets the DialogsManager interface. </summary>
        protected internal new DialogsManager Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        /// <summary> Gets the build date of the server component.</summary>
        protected internal DateTime BuildDate
        {
            // This goes through GcbAPI, so it needs both _IdeApp and its actions object to be
            // present.
            get { return _IdeApp.GcbAPI.BuildDate; }
        }

        /// <summary> Gets the build version of the server component.</summary>
        protected internal string BuildVersion
        {
            get { return _IdeApp.GcbAPI.BuildVersion; }
        }

        #endregion
        #endregion
        #region Methods

        /// <summary> Initializes a new instance of the IdeAppManager class. </summary>
        /// <param name="serverUri"> An URI set to create a server and authenticate user credentials.</param>
        protected IdeAppManager(ServerUri serverUri)
        {
            // Calling Initialize from the constructor runs before any derived constructor body, so
            // derived fields are not yet set when the connection is made.
            this.Initialize(serverUri);
        }

        /// <summary> Initializes a new instance of the IdeAppManager class. </summary>
        /// <param name="gdmActions"> A connection to the server actions object reference.</param>
        protected IdeAppManager(GcbActions gdmActions)
        {
            this.Initialize(gdmActions);
        }

        /// <summary>Initializes a new instance of the IdeAppManager class. </summary>
        /// <param name="ideApp"> Manipulate the IdeApp object, this is the object that is created from the host. </param>
        protected IdeAppManager(IdeAppExt ideApp)
        {
            this.Initialize(ideApp);
        }

        /// <summary> Initializes a new instance of the IdeAppManager class. </summary>
        protected IdeAppManager()
        {
            // These assignments match the field defaults; a derived class must call one of the
            // Initialize overloads before using any forwarding member.
            this._IdeApp = null;
            this._Initialized = false;
        }

        /// <summary>Gets a value indicating whether the object is initialized or not. </summary>
        protected internal bool Initialized
        {
            get { return _Initialized; }
        }

        /// <summary>Gets the permission of an URI.</summary>
        /// <param name="uri"> An URI field in a string format.</param>
        protected internal Permission GetPermission(string uri)
        {
            // Throws if the instance is uninitialized, because PolicyControl reads _IdeApp.
            return PolicyControl.GetPermission(uri);
        }

        #region IStoreBase

        /// <summary>Gets the application store.</summary>
        StoreBase IStoreBase.AppStore
        {
            get { return this.AppStore; }
        }

        /// <summary> Gets the application store.</summary>
        protected internal StoreBase AppStore
        {
            get { return _IdeApp.AppStore; }
        }

        /// <summary>Gets the server store.</summary>
        StoreBase IStoreBase.ServerStore
        {
            get { return this.ServerStore; }
        }

        /// <summary> Gets the server store.</summary>
        protected internal StoreBase ServerStore
        {
            get { return _IdeApp.ServerStore; }
        }

        /// <summary> Gets a value indicating whether there exists an application store object. </summary>
        bool IStoreBase.HasAppStore
        {
            get { return this.HasAppStore; }
        }

        /// <summary> Gets a value indicating whether there exists an application store object. </summary>
        protected internal bool HasAppStore
        {
            // The check is delegated to the host, so it also needs _IdeApp; test HasAppStore
            // before reading AppStore.
            get { return _IdeApp.HasAppStore; }
        }

        /// <summary> Gets a value indicating whether there exists a server store object. </summary>
        bool IStoreBase.HasServerStore
        {
            get { return this.HasServerStore; }
        }

        /// <summary> Gets a value indicating whether there exists a server store object. </summary>
        protected internal bool HasServerStore
        {
            get { return _IdeApp.HasServerStore; }
        }

        #endregion
        #region Hides

        /// <summary> Gets the dialog result The dialog result indicator shows the result of the dialog when it is closed.</summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            // The setter is narrowed to protected internal so external callers can read the result
            // but only extensions can set it.
            protected internal set { base.DialogResult = value; }
        }

        /// <summary> Resets the dialog result. </summary>
        public new void Reset()
        {
            // The new modifier hides the base member; a call made through a DialogsBase reference
            // binds to the base version directly.
            base.Reset();
        }

        #endregion
        #region Disposing

        /// <summary>Releases the reference to the host object and suppresses finalization.</summary>
        public virtual void Dispose()
        {
            // Sets value of the _IdeApp field to null
            this._IdeApp = null;
            // Removes the record of an object that was registered for finalization 
            System.GC.SuppressFinalize(this);
        }

        #endregion
        #endregion
    }
}
