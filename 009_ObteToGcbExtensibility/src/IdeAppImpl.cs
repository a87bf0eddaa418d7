/*
 * Publishes a single static IdeAppExt that other classes read before falling back to their own
 * base IdeApp. The instance is built from an existing IdeApp host and is cleared again in Dispose.
 * Notifications go to the base handler first and are then relayed to the current GdmPlugin, if one
 * exists. The remaining public members forward their calls to the base IdeAppExt.
 */
using System;
using System.Collections.Generic;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
    /// <summary>
    /// This class is used to override the preexisting IdeApp that Initialize() creates.
    /// </summary>
    class IdeAppImpl : IdeAppExt {

        #region Static
        /// <summary>
        /// Set only by the internal host constructor and reset to null in Dispose. While it is
        /// null, IdeFormExt and IdeHandlerExt fall back to their own base IdeApp.
        /// </summary>
        private static IdeAppExt _IdeApp;

        public static IdeAppExt IdeApp { get => _IdeApp; }
        #endregion

        #region Events
        protected override void OnNotification(NotificationEventArgs e) {
            base.OnNotification(e);
            // The ?. skips the relay when no plugin is current, so local processing in
            // base.OnNotification still happens.
            GdmPlugin.Current?.RelayNotification(e);
        }
        #endregion

        #region Connect/Disconnect
        public void Subscribe(System.Collections.Generic.List<ReadOnlySubscription> subscriptions) => base.Subscribe(subscriptions);

        public void Unsubscribe(System.Collections.Generic.List<ReadOnlySubscription> subscriptions) => base.Unsubscribe(subscriptions);

        public void Connect(ServerUri serverUri) => base.Connect(serverUri);

        /// <summary>
        /// Reset runs before the base Disconnect is called.
        /// </summary>
        public void Disconnect() {
            Reset();
            base.Disconnect();
        }

        public void Abort() => base.Abort();

        public void Dispose() {
            // Clearing the static makes forms and handlers that initialize later fall back to
            // their base IdeApp.
            _IdeApp = null;
            base.Dispose();
        }
        #endregion

        #region Initialize/Uninitialize

        public void Initialize() => base.Initialize();

        public void Initialize(GcbActions actions) => base.Initialize(actions);
        #endregion

        #region Constructors

        public IdeAppImpl() : base(IdeAppOption.None) { }

        public IdeAppImpl(IdeAppOption options) : base(null, options) { }

        /// <summary>
        /// Copies the host's Options and publishes this instance as the static IdeApp. A later host
        /// construction replaces the earlier one.
        /// </summary>
        internal IdeAppImpl(IdeApp host) : base(host, host.Options) => _IdeApp = this;

		#endregion
	}
}
