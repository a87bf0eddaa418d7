/*
 * Base for an application object that may run under another IdeApp acting as host, sharing that
 * host's synchronizing object and dialogs. It implements ISynchronizeInvoke by forwarding to
 * SynchronizingObject, and uses that to move power-mode and network-availability events onto the
 * owner's thread before calling the overridable OnPowerStatus and OnNetworkStatus hooks. A derived
 * class constructs, calls Initialize to merge options and set up dialogs and caching flags, starts
 * the system monitor when wanted, and finally calls Dispose, which unsubscribes the monitor,
 * disposes the app store and flushes the log.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;

using ObteTo.Gdm;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using SystemEvents = Microsoft.Win32.SystemEvents;


namespace ObteTo.Gdm.Extensibility
{
    public abstract class IdeApp : ISynchronizeInvoke, IDisposable, IStoreBase
    {
        private readonly IdeApp _Host;
        private ISynchronizeInvoke _SynchronizingObject;
        
        private CommonDialogs _Dialogs;
        private StoreBase _AppStore;
        private IdeAppOption _Options;
        /// <summary>
        /// True while the system event handlers are subscribed; it lets StartSystemMonitor and
        /// StopSystemMonitor be called repeatedly without effect.
        /// </summary>
        private bool _SystemMonitor;

        #region Public Properties

        public virtual CommonDialogs Dialogs
        {
            get { return _Dialogs; }
            protected internal set { _Dialogs = value; }
        }

        public virtual bool Listening
        {
            get { return false; }
        }

        public virtual bool Connected
        {
            get { return false; }
        }

        /// <summary>
        /// These virtual status members return fixed defaults here and report real state only where
        /// a derived class overrides them.
        /// </summary>
        public virtual string Version
        {
            get { return "5.0.0.0"; }
        }

        public virtual System.DateTime StartTime
        {
            get { return System.DateTime.MinValue; }
        }

        public virtual bool IsDisconnecting
        {
            get { return false; }
        }

        public virtual bool IsShuttingDown
        {
            get { return false; }
        }

        public virtual bool IsServerOnline
        {
            get { return false; }
        }

        public virtual bool IsSocketOnline
        {
            get { return false; }
        }

        public virtual IdeAppOption Options
        {
            get { return _Options; }
            protected internal set { _Options = value; }
        }


       
        #region IStoreBase

        protected bool HasHost
        {
            get { return _Host != null; }
        }

        protected IdeApp Host
        {
            get { return _Host; }
        }

        public virtual StoreBase AppStore
        {
            get { return _AppStore; }
        }

        public virtual bool HasAppStore
        {
            get { return _AppStore != null && _AppStore.HasAccess; }
        }

        public virtual bool HasServerStore
        {
            get { return false; }
        }

        public virtual StoreBase ServerStore
        {
            get { return null; }
        }

        /// <summary>
        /// Setting the field to null after disposing makes a second call, such as from a repeated
        /// Dispose, do nothing.
        /// </summary>
        protected virtual void CloseAppStore()
        {
            if (_AppStore == null)
                return;
            _AppStore.Dispose();
            _AppStore = null;
        }

        #endregion

        #endregion


        #region Protected Methods

        protected void StartSystemMonitor()
        {
            // Without this guard a second call would subscribe the same handlers again, and every
            // event would reach the hooks twice.
            if (_SystemMonitor)
                return;
            Logger.Add("Starting system monitor...");
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            Ixbetia.WinACL.NetworkStatusMonitor.AvailabilityChanged += NetworkMonitor_StatusChanged;
            _SystemMonitor = true;
        }

        protected void StopSystemMonitor()
        {
            // Both events are static, so while subscribed they keep this instance reachable and
            // keep calling it; stopping the monitor releases it.
            if (!_SystemMonitor)
                return;
            Logger.Add("Stopping system monitor...");
            Ixbetia.WinACL.NetworkStatusMonitor.AvailabilityChanged -= NetworkMonitor_StatusChanged;
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            _SystemMonitor = false;
        }

        protected virtual void OnNetworkStatus(Ixbetia.WinACL.NetworkStatusArgs e)
        {
        }

        private void NetworkMonitor_StatusChanged(object sender, Ixbetia.WinACL.NetworkStatusArgs e)
        {
            RaiseOnNetworkStatus(e);
        }

        protected void RaiseOnNetworkStatus(Ixbetia.WinACL.NetworkStatusArgs e)
        {
            // When SynchronizingObject reports another thread, the hook is queued with BeginInvoke
            // and this method returns at once. Otherwise, including when no synchronizing object
            // is set, the hook runs on the raising thread.
            if (InvokeRequired)
                BeginInvoke(new Action<Ixbetia.WinACL.NetworkStatusArgs>(OnNetworkStatus), new object[] { e });
            else
                OnNetworkStatus(e);
        }

        protected virtual void OnPowerStatus(PowerModeChangedEventArgs e)
        {
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            RaiseOnPowerStatus(e);
        }

        protected void RaiseOnPowerStatus(PowerModeChangedEventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<PowerModeChangedEventArgs>(OnPowerStatus), new object[] { e });
            else
                OnPowerStatus(e);
        }
        #endregion


        #region System.ComponentModel.ISynchronizeInvoke members

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        /// <summary>
        /// These members forward to SynchronizingObject, so it must be set before BeginInvoke,
        /// EndInvoke or Invoke is called; only InvokeRequired allows it to be null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return SynchronizingObject.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return SynchronizingObject.EndInvoke(result);
        }

        public object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return SynchronizingObject.Invoke(method, args);
        }

        public bool InvokeRequired
        {
            get { return SynchronizingObject != null && SynchronizingObject.InvokeRequired; }
        }

        public ISynchronizeInvoke SynchronizingObject
        {
            get { return _SynchronizingObject; }
            protected internal set
            {
                // A value is accepted only while the field is null. Once a non-null object is set,
                // later values, including the host's in Initialize, are ignored.
                if (_SynchronizingObject == null)
                    _SynchronizingObject = value;
            }
        }
        #endregion


        #region Protected Methods

        protected virtual void Initialize()
        {
            Initialize(new IdeAppContext());
        }

        protected virtual void Initialize(IdeAppContext context)
        {
            Logger.Add("Initializing IdeApp context");
            HelpManager.SetCustomHelp(context.CustomHelp);
            // Flags from the context are OR-ed into the constructor's options, so this step can
            // add flags but not remove them; only the caching step below clears any.
            Options = this.Options | context.Options;
            if (_Host != null)
            {
                /* make sure we have the same context as host */
                Logger.Add("Using host context");
                // The constructor already copied the host's object. This second copy matters when
                // the host's was still null at construction, since the setter accepts a value only
                // while this one is null.
                SynchronizingObject = _Host.SynchronizingObject;
                Dialogs = _Host.Dialogs;
            }
            else
            {
                if (this.Options.HasFlag(IdeAppOption.InitializeImages))
                    ResourceManager.Initialize();

                Dialogs = context.Dialogs ?? new CommonDialogs();

                if (this.Options.HasFlag(IdeAppOption.EnableSyncSettings))
                    SettingsManager.EnableSynchronization();
            }
            if (!this.Options.HasFlag(IdeAppOption.UserCaching))
                return;
            // The global caching mode rewrites the two caching flags. Example: in SuperFetch mode
            // with PreCache requested, PreCache is cleared and SuperFetch is set. PreCaching mode
            // sets both flags, Off clears both, and any other mode leaves them as they are.
            switch (GlobalSettings.CachingMode)
            {
                case CachingMode.Off:
                    Options &= ~(IdeAppOption.SuperFetch | IdeAppOption.PreCache);
                    break;
                case CachingMode.SuperFetch:
                    Options |= IdeAppOption.SuperFetch;
                    Options &= ~IdeAppOption.PreCache;
                    break;
                case CachingMode.PreCaching:
                    Options |= IdeAppOption.SuperFetch | IdeAppOption.PreCache;
                    break;
            }
        }

        protected virtual void Abort()
        {
        }

        protected virtual void Reset()
        {
            Logger.Flush();
        }
        #endregion


        #region Dispose Methods

        void IDisposable.Dispose()
        {
            // The explicit interface member routes to the protected virtual Dispose, so derived
            // classes extend cleanup by overriding it.
            Dispose();
        }

        protected virtual void Dispose()
        {
            StopSystemMonitor();
            CloseAppStore();
            Logger.Flush();
        }

        #endregion


        #region Constructors

        protected IdeApp()
            : this(null, IdeAppOption.None)
        {
        }

        protected IdeApp(IdeApp host)
            : this(host, IdeAppOption.None)
        {
        }

        protected IdeApp(IdeAppOption options)
            : this(null, options)
        {
        }

        protected IdeApp(IdeApp host, IdeAppOption options)
        {
            _Host = host;
            _SynchronizingObject = (_Host != null) ? _Host.SynchronizingObject : null;
            _Options = options;
            // Each instance opens its own store named by AppInfo.Acronym, even when a host is
            // given. HasAppStore later reports whether the store has access.
            _AppStore = new StoreBase(AppInfo.Acronym);
        }
        #endregion
    }
}
