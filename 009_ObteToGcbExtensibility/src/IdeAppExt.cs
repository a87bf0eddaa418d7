using System;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
    // Used by IdeAppImpl, IdeAppManager, the handlers, forms and browsers of
    // this part, the Gcb IDE and add-in: the Gdm app (connection, login, notifications, stores,
    // dialogs, security, transforms) plus the curve builder's actions and manager.

    /// <summary>
    /// The app base of the curve builder: the Gdm app with the Gcb server actions (GcbAPI), the
    /// GcbManager and its managed actions.
    /// </summary>
    public abstract class IdeAppExt : ObteTo.Gdm.Extensibility.IdeAppExt, IGcbAPI {
        private GcbActions _GcbAPI;
        private GcbManager _Manager;

        GcbActions IGcbAPI.API => GcbAPI;

        /// <summary>
        /// The curve builder's server actions; null before Initialize.
        /// </summary>
        public GcbActions GcbAPI => _GcbAPI;

        /// <summary>
        /// The manager of the curve builder's entities, made for this app in Initialize.
        /// </summary>
        public GcbManager Manager => _Manager;

        /// <summary>
        /// The create/update/delete actions of the curve builder (the manager).
        /// </summary>
        public new IManagedActions ManagedAPI => _Manager;

        protected override void Initialize() => Initialize(new GcbActions(this));

        /// <summary>
        /// Takes the given Gcb actions, then initializes the app (the manager is made there).
        /// </summary>
        protected virtual void Initialize(GcbActions actions) {
            _GcbAPI = actions;
            base.Initialize();
        }

        /// <summary>
        /// Makes the Gcb actions when none were given, initializes the Gdm app, then makes the manager.
        /// </summary>
        protected override void Initialize(IdeAppContextExt context) {
            _GcbAPI = _GcbAPI ?? new GcbActions(this);
            base.Initialize(context);
            _Manager = new GcbManager(this);
        }

        /// <summary>
        /// Connects the app and then the Gcb actions to the same (authenticated) server uri.
        /// </summary>
        protected internal new void Connect(ServerUri uri) {
            base.Connect(uri);
            if (Connected)
                _GcbAPI?.Connect(API.ServerUri);
        }

        protected internal new void Disconnect() {
            base.Disconnect();
            _GcbAPI?.Disconnect();
        }

        // GdmPlugin resubscribes and reinitializes the app it is bound to.
        internal new void Reinitialize() => base.Reinitialize();

        internal new void Subscribe(System.Collections.Generic.List<ReadOnlySubscription> subscriptions) => base.Subscribe(subscriptions);

        internal new void Unsubscribe(System.Collections.Generic.List<ReadOnlySubscription> subscriptions) => base.Unsubscribe(subscriptions);

        protected override void Dispose() {
            base.Dispose();
            _Manager?.Dispose();
            _Manager = null;
        }

        protected IdeAppExt() : this(IdeAppOption.None) { }

        protected IdeAppExt(IdeAppOption options) : base(options) { }

        protected IdeAppExt(IdeApp host, IdeAppOption options) : base(host, options) { }
    }
}
