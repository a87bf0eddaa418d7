/*
 * Serves as an abstract IdeHandler base that forwards server, license, store, security and manager
 * properties to an IdeAppExt. It also offers an IdeNotification event backed by its own handler
 * list. The IdeAppExt is looked up only in OnInitialize, preferring the instance published by
 * IdeAppImpl over the base handler's IdeApp, and is cleared in OnUninitialize. The forwarding
 * properties therefore work only between those two calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
    /// <summary>
    /// Provides a base class that can be derived from as a IdeHandler
    /// Also provides access to IdeAppExt (IGdmBaseAPI/IGcbAPI)
    /// </summary>
    [Serializable]
    abstract public class IdeHandlerExt : IdeHandler, 
        IHandlerExt, IAppExt  {
        #region DataMembers

        /// <summary>
        /// This field is null before OnInitialize and after OnUninitialize. It is also null when
        /// the chosen IdeApp is not an IdeAppExt, and the forwarding properties then throw
        /// NullReferenceException.
        /// </summary>
        private IdeAppExt _IdeApp;

        /// <summary>
        /// Created on the first handler add, and null while no handler has been added.
        /// </summary>
        private List<NotificationEventHandler> e_IdeNotification;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a IdeAppExt  that interacts with the Application
        /// </summary>
        [Browsable(false)]
        protected internal IdeAppExt IdeApp => _IdeApp;

        [Browsable(false)]
        public ServerUri ServerUri => _IdeApp.ServerUri;

        [Browsable(false)]
        public System.Version VersionInfo => _IdeApp.VersionInfo;

        [Browsable(false)]
        public bool Connected => _IdeApp.Connected;

        GdmBaseActions IGdmBaseAPI.API => API;

        [Browsable(false)]
        public GdmBaseActions API => _IdeApp.API;

        GcbActions IGcbAPI.API => GcbAPI;

        [Browsable(false)]
        public GcbActions GcbAPI => _IdeApp.GcbAPI;

        [Browsable(false)]
        public ReadOnlyPropertyItems ServerInfo => _IdeApp.ServerInfo;

        [Browsable(false)]
        public LicenseControl LicenseControl => _IdeApp.LicenseControl;

        [Browsable(false)]
        public FeatureControl FeatureControl => _IdeApp.FeatureControl;

        [Browsable(false)]
        public PolicyControl PolicyControl => _IdeApp.PolicyControl;

        [Browsable(false)]
        public GcbManager Manager => _IdeApp.Manager;

        [Browsable(false)]
        public IManagedActions ManagedAPI => _IdeApp.ManagedAPI;

        [Browsable(false)]
        public Gdm.Transforms.TransformManager Transforms => _IdeApp.Transforms;

        [Browsable(false)]
        public Gdm.Security.SecurityManager Security => _IdeApp.Security;

        [Browsable(false)]
        public Gdm.Dialogs.DialogsManager Dialogs => _IdeApp.Dialogs;
        #endregion

        #region Events

        //Notifications from Server
        public event NotificationEventHandler IdeNotification {
            // Handlers go into a plain List, so a duplicate add is kept and invoked twice. Remove
            // drops only the first occurrence.
            add => (e_IdeNotification ?? (
                    e_IdeNotification = new List<NotificationEventHandler>()))
                    .Add(value);
            remove => e_IdeNotification?.Remove(value);
        }

        /// <summary>
        /// Raises IdeNotification
        /// </summary>
        protected internal void RaiseIdeNotification(object sender, 
            NotificationEventArgs e) 
            => e_IdeNotification?.ToList().ForEach(h => h?.Invoke(sender, e));

        #endregion

        //Implement IStoreBase from _App
        [Browsable(false)]
        public StoreBase AppStore => _IdeApp.AppStore;

        [Browsable(false)]
        public bool HasAppStore => _IdeApp.HasAppStore;

        [Browsable(false)]
        public bool HasServerStore => _IdeApp.HasServerStore;

        [Browsable(false)]
        public StoreBase ServerStore => _IdeApp.ServerStore;

        /// <summary>
        /// Prefers IdeAppImpl.IdeApp when one has been published and otherwise uses the base
        /// handler's IdeApp. The as-cast yields null when that object is not an IdeAppExt.
        /// </summary>
        protected override void OnInitialize()
            => _IdeApp = (IdeAppImpl.IdeApp ?? base.IdeApp) as IdeAppExt;

        protected override void OnUninitialize() => _IdeApp = null;

        /// <summary>
        /// Without a message argument the handler is bound to no IDE message group (IdeComMsg.None).
        /// </summary>
        protected IdeHandlerExt() : base(IdeComMsg.None) { }

        /// <summary>
        /// The given IdeComMsg is passed straight to the base IdeHandler.
        /// </summary>
        protected IdeHandlerExt(IdeComMsg msg) : base (msg) { }
    }
}
