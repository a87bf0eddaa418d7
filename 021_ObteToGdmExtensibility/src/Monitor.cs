/*
 * Monitor is a WinForms user control that serves as a pluggable pane driven by a host dashboard
 * through IdeMsg messages. It has no state of its own to speak of; most service members forward to
 * the _IdeApp extension, which the constructor takes from the static Dashboard or Initialize
 * supplies later. Initialize(instance, ideApp) attaches the pane instance and sets _Initialized,
 * and until then subscriptions are refused and outgoing messages are dropped. Messages whose
 * sender is an IDashboard go through ProcessMessage, which turns each IdeMsg into one of the
 * handler-list events; with the Asynchronous option some of them are dispatched through delegate
 * BeginInvoke. Subscriptions and buffered offline notifications are kept in two lists, and the
 * offline timer uses the subscription list when it periodically calls InjectOfflineNotifications.
 */
using ObteTo.Gdm.API;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XtremeCommandBars;
using ObteTo.Gdm.Base;
using Subscriptions = ObteTo.Gdm.API.Subscriptions;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    [CLSCompliant(false)]
    public partial class Monitor : UserControl, IMonitor, ISubscriber, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IPersistence
    {
        #region > IPersistence Members <

        /// <summary>
        /// The host reads this through the interface; the explicit member forwards to the protected
        /// virtual property, so a derived monitor turns persistence on by overriding Persistable
        /// rather than reimplementing the interface.
        /// </summary>
        bool IPersistence.Persistable
        {
            get { return Persistable; }
        }

        [Browsable(false)]
        protected virtual bool Persistable
        {
            // The base monitor does not persist, so a host checking this flag gets false unless a
            // subclass overrides it.
            get { return false; }
        }

        object IPersistence.GetPersistenceData()
        {
            return GetPersistenceData();
        }

        /// <summary>
        /// The default returns null, meaning there is nothing to save; a subclass that returns true
        /// from Persistable overrides this to hand back its state and SetPersistenceData to restore
        /// it.
        /// </summary>
        protected virtual object GetPersistenceData()
        {
            return null;
        }

        void IPersistence.SetPersistenceData(object data)
        {
            SetPersistenceData(data);
        }

        protected virtual void SetPersistenceData(object data)
        {
        }

        #endregion

        #region > Properties <

        private string _Title;
        private string _Description;
        private Icon _Icon;
        private string _Text;
        private MonitorOption _Options;
        /// <summary>
        /// Set only by Initialize(instance, ideApp) and never cleared here; it gates pushing Title
        /// to the pane, Subscribe, and forwarding of messages to other monitors or the owner.
        /// </summary>
        private bool _Initialized;

        /// <summary>
        /// Defaults to the runtime type name from the constructor. Before initialization the setter
        /// only stores the value; afterwards it also writes it to the pane's title, which is
        /// reached by casting _Instance.Pane.
        /// </summary>
        public virtual string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                if (_Initialized)
                {
                    ((XtremeDockingPane.IPane)_Instance.Pane).Title = _Title;
                }
            }
        }

        public virtual string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public virtual string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public virtual Icon Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// Holds flag values; the constructor sets RunsOnline. The Asynchronous flag decides
        /// whether the discard, notification, online, offline and timer events call their handlers
        /// directly or through BeginInvoke.
        /// </summary>
        public virtual MonitorOption Options
        {
            get { return _Options; }
            set { _Options = value; }
        }

        /// <summary>
        /// This and ContextMenu read through _Instance, which stays null until Initialize succeeds,
        /// so reading them earlier throws a NullReferenceException.
        /// </summary>
        public NotificationSearchCriteria HistoryCriteria
        {
            get { return _Instance.HistoryCriteria; }
        }

        public CommandBar ContextMenu
        {
            get { return _Instance.ContextMenu; }
        }

        /// <summary>
        /// The base returns null, and BuildDate returns default(DateTime); a derived monitor
        /// overrides both to report its build through IMonitor.
        /// </summary>
        protected internal virtual string BuildVersion
        {
            get { return null; }
        }

        protected internal virtual DateTime BuildDate
        {
            get { return default(DateTime); }
        }

        string IMonitor.BuildVersion
        {
            get { return BuildVersion; }
        }

        DateTime IMonitor.BuildDate
        {
            get { return BuildDate; }
        }

        #endregion

        #region > Methods <

        void IMonitor.ProcessArgs(string args)
        {
            ProcessArgs(args);
        }

        /// <summary>
        /// No-op by default; a derived monitor overrides it to react to the argument string the
        /// host passes via IMonitor.ProcessArgs.
        /// </summary>
        protected virtual void ProcessArgs(string args)
        {
        }
        
        #endregion

        #region > Dashboard <

        /// <summary>
        /// Static, so one dashboard is shared by every Monitor in the process; the constructor
        /// copies its IdeApp into each new monitor when it is already set.
        /// </summary>
        private static IDashboard _Dashboard;

        public static IDashboard Dashboard
        {
            get { return _Dashboard; }
            set
            {
                // Only the first non-null value sticks: assigning null while unset leaves it
                // unset, and once a dashboard is stored, later assignments, including null, are
                // ignored.
                if (_Dashboard == null)
                {
                    _Dashboard = value;
                }
            }
        }

        public Form MdiOwner
        {
            // Requires Dashboard to have been set; otherwise reading this dereferences null.
            get { return Dashboard.MainForm; }
        }

        #endregion

        #region > IdeApp <

        private IdeAppExt _IdeApp;

        void IMonitor.Initialize(IdeAppExt ideApp)
        {
            Initialize(ideApp);
        }

        /// <summary>
        /// Keeps the first non-null extension only, so a later call cannot replace one set by the
        /// constructor or an earlier Initialize; a null argument is ignored.
        /// </summary>
        private void Initialize(IdeAppExt ideApp)
        {
            if (_IdeApp == null && ideApp != null)
            {
                _IdeApp = ideApp;
            }
        }

        #endregion

        #region > Instance <

        /// <summary>
        /// The host-side pane instance given to Initialize; its Owner receives subscription
        /// messages and forwarded IdeMsg traffic, and its Pane, HistoryCriteria and ContextMenu
        /// back the matching members.
        /// </summary>
        private IMonitorInstance _Instance;

        void IMonitor.Initialize(IMonitorInstance instance, IdeAppExt ideApp)
        {
            Initialize(instance, ideApp);
        }

        private void Initialize(IMonitorInstance instance, IdeAppExt ideApp)
        {
            // Runs once: a second call, or a call with either argument null, returns silently and
            // leaves the monitor as it was.
            if (Initialized || instance == null || ideApp == null) return;

            _Instance = instance;
            // An extension already taken from the dashboard in the constructor, or set by
            // Initialize(ideApp), wins over the one passed here.
            if (_IdeApp == null)
            {
                _IdeApp = ideApp;
            }

            // The flag is set before IdeInitialized fires, so handlers already see Initialized as
            // true and can call Subscribe, which would otherwise return false.
            _Initialized = true;
            RaiseIdeInitialized(this, EventArgs.Empty);
        }

        void IMonitor.InjectOfflineNotifications(ReadOnlySubscription[] subscriptions)
        {
            InjectOfflineNotifications(subscriptions);
        }

        /// <summary>
        /// No-op by default; OnOfflineTimer calls it on the UI thread with the subscription array
        /// taken at the tick that reached the interval.
        /// </summary>
        protected virtual void InjectOfflineNotifications(ReadOnlySubscription[] subscriptions)
        {
        }

        #endregion

        #region > Offline <

        protected internal void AddOfflineNotification(ReadOnlyNotification notification)
        {
            // Wraps the single notification in a one-element array and shares the AddRange path,
            // so no duplicate check is made.
            AddOfflineNotifications(new[] { notification });
        }

        void IMonitor.AddOfflineNotification(ReadOnlyNotification notification)
        {
            AddOfflineNotification(notification);
        }

        protected internal void AddOfflineNotifications(ReadOnlyNotification[] notifications)
        {
            _OfflineNotifications.AddRange(notifications);
        }

        void IMonitor.AddOfflineNotifications(ReadOnlyNotification[] notifications)
        {
            AddOfflineNotifications(notifications);
        }

        internal bool HasOfflineNotifications
        {
            get { return _OfflineNotifications != null && _OfflineNotifications.Count > 0; }
        }

        bool IMonitor.HasOfflineNotifications
        {
            get { return HasOfflineNotifications; }
        }

        /// <summary>
        /// Returns the live buffer, not a copy, so a caller that changes the list changes what
        /// HasOfflineNotifications and ClearOfflineNotifications see.
        /// </summary>
        internal List<ReadOnlyNotification> OfflineNotifications
        {
            get { return _OfflineNotifications; }
        }

        List<ReadOnlyNotification> IMonitor.OfflineNotifications
        {
            get { return OfflineNotifications; }
        }

        protected internal void ClearOfflineNotifications()
        {
            _OfflineNotifications.Clear();
        }

        void IMonitor.ClearOfflineNotifications()
        {
            ClearOfflineNotifications();
        }

        /// <summary>
        /// Counts OfflineTimer messages since the last injection; it resets to zero when it reaches
        /// _OfflineInterval.
        /// </summary>
        private int _OfflineCounter;
        private int _OfflineInterval;

        /// <summary>
        /// The number of OfflineTimer ticks between calls to InjectOfflineNotifications; any value
        /// below 1 turns injection off.
        /// </summary>
        protected internal int OfflineInterval
        {
            get { return _OfflineInterval; }
            set { _OfflineInterval = value; }
        }

        int IMonitor.OfflineInterval
        {
            get { return OfflineInterval; }
            set { OfflineInterval = value; }
        }

        /// <summary>
        /// IsOnline and IsOffline both read Connected from _IdeApp, so they need the extension to
        /// be set.
        /// </summary>
        protected bool IsOnline
        {
            get { return Connected; }
        }

        bool IMonitor.IsOnline
        {
            get { return IsOnline; }
        }

        protected bool IsOffline
        {
            get { return !Connected; }
        }

        bool IMonitor.IsOffline
        {
            get { return IsOffline; }
        }

        private void OnOfflineTimer()
        {
            // A tick with injection off or with no subscriptions returns before counting, so the
            // counter does not advance while nothing is subscribed.
            if (_OfflineInterval < 1 || !HasSubscribed) return;

            _OfflineCounter++;
            // With an interval of 3, the first two ticks raise the counter to 1 and 2 and return;
            // the third reaches 3, falls through, resets the counter and queues an injection.
            if (_OfflineCounter < _OfflineInterval) return;

            _OfflineCounter = 0;
            try
            {
                // BeginInvoke queues InjectOfflineNotifications on the control's UI thread without
                // waiting. GetSubscriptions runs now, so the call gets a copy of the subscriptions
                // as they stood at this tick. Any exception, such as one raised when the control
                // has no handle yet, is swallowed; the counter has already been reset, so that
                // round is lost.
                BeginInvoke(new Action<ReadOnlySubscription[]>(InjectOfflineNotifications), new object[] { GetSubscriptions() });
            }
            catch
            {
            }
        }

        #endregion

        #region > Internal Events <

        /// <summary>
        /// Created in OnHandleCreated and recreated in OnSystemColorsChanged from the themed border
        /// colour, and used by OnPaint to draw the one-pixel frame.
        /// </summary>
        private Pen _BorderPen;

        /// <summary>
        /// Each event here keeps its handlers in a List created on the first add instead of a
        /// multicast delegate. Adding the same handler twice stores it twice and it is called
        /// twice; remove drops one occurrence.
        /// </summary>
        private List<IdeEventHandler> e_IdeConfigure;

        public event IdeEventHandler IdeConfigure
        {
            add { (e_IdeConfigure ?? (e_IdeConfigure = new List<IdeEventHandler>())).Add(value); }
            remove { if (e_IdeConfigure != null) e_IdeConfigure.Remove(value); }
        }

        protected internal void RaiseIdeConfigure(object sender, Core.HandleableEventArgs e)
        {
            // Handlers run synchronously in subscription order; an exception from one stops the
            // rest and propagates to whoever raised the event.
            if (e_IdeConfigure != null) e_IdeConfigure.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<DiscardEventHandler> e_IdeDiscard;

        public event DiscardEventHandler IdeDiscard
        {
            add { (e_IdeDiscard ?? (e_IdeDiscard = new List<DiscardEventHandler>())).Add(value); }
            remove { if (e_IdeDiscard != null) e_IdeDiscard.Remove(value); }
        }

        protected internal void RaiseIdeDiscard(object sender, DiscardEventArgs e)
        {
            if (_Options.HasFlag(MonitorOption.Asynchronous))
            {
                // In asynchronous mode each handler starts on a thread-pool thread through the
                // delegate's BeginInvoke, and the raiser returns at once; handlers then run off
                // the UI thread and in no guaranteed order.
                if (e_IdeDiscard != null) e_IdeDiscard.ForEach(h => { if (h != null) h.BeginInvoke(sender, e, null, null); });
            }
            else
            {
                if (e_IdeDiscard != null) e_IdeDiscard.ForEach(h => { if (h != null) h(sender, e); });
            }
        }

        private List<NotificationEventHandler> e_IdeNotification;

        public event NotificationEventHandler IdeNotification
        {
            add { (e_IdeNotification ?? (e_IdeNotification = new List<NotificationEventHandler>())).Add(value); }
            remove { if (e_IdeNotification != null) e_IdeNotification.Remove(value); }
        }

        protected internal void RaiseIdeNotification(object sender, NotificationEventArgs e)
        {
            if (_Options.HasFlag(MonitorOption.Asynchronous))
            {
                // ToList iterates a snapshot, so a notification handler may add or remove
                // IdeNotification handlers while it is being raised without affecting this pass.
                if (e_IdeNotification != null) e_IdeNotification.ToList().ForEach(h => { if (h != null) h.BeginInvoke(sender, e, null, null); });
            }
            else
            {
                if (e_IdeNotification != null) e_IdeNotification.ToList().ForEach(h => { if (h != null) h(sender, e); });
            }
        }

        private List<Settings.OnSettingPageEventHandler> e_IdeSettingsChanged;

        public event Settings.OnSettingPageEventHandler IdeSettingsChanged
        {
            add { (e_IdeSettingsChanged ?? (e_IdeSettingsChanged = new List<Settings.OnSettingPageEventHandler>())).Add(value); }
            remove { if (e_IdeSettingsChanged != null) e_IdeSettingsChanged.Remove(value); }
        }

        protected internal void RaiseIdeSettingsChanged(object sender, Settings.SettingEventArgs e)
        {
            // Settings changes are always raised synchronously, whatever the Asynchronous option.
            if (e_IdeSettingsChanged != null) e_IdeSettingsChanged.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<EventHandler> e_IdeOnline;

        public event EventHandler IdeOnline
        {
            add { (e_IdeOnline ?? (e_IdeOnline = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeOnline != null) e_IdeOnline.Remove(value); }
        }

        /// <summary>
        /// The only raiser that is public, so code outside the class can fire IdeOnline directly;
        /// it follows the same Asynchronous rule as IdeOffline.
        /// </summary>
        public void RaiseIdeOnline(object sender, EventArgs e)
        {
            if (_Options.HasFlag(MonitorOption.Asynchronous))
            {
                if (e_IdeOnline != null) e_IdeOnline.ForEach(h => { if (h != null) h.BeginInvoke(sender, e, null, null); });
            }
            else
            {
                if (e_IdeOnline != null) e_IdeOnline.ForEach(h => { if (h != null) h(sender, e); });
            }
        }

        private List<EventHandler> e_IdeOffline;

        public event EventHandler IdeOffline
        {
            add { (e_IdeOffline ?? (e_IdeOffline = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeOffline != null) e_IdeOffline.Remove(value); }
        }

        protected internal void RaiseIdeOffline(object sender, EventArgs e)
        {
            if (_Options.HasFlag(MonitorOption.Asynchronous))
            {
                if (e_IdeOffline != null) e_IdeOffline.ForEach(h => { if (h != null) h.BeginInvoke(sender, e, null, null); });
            }
            else
            {
                if (e_IdeOffline != null) e_IdeOffline.ForEach(h => { if (h != null) h(sender, e); });
            }
        }

        private List<ConnectionStatusEventHandler> e_IdeSocketStatus;

        public event ConnectionStatusEventHandler IdeSocketStatus
        {
            add { (e_IdeSocketStatus ?? (e_IdeSocketStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeSocketStatus != null) e_IdeSocketStatus.Remove(value); }
        }

        protected internal void RaiseIdeSocketStatus(object sender, ConnectionStatusEventArgs e)
        {
            // Socket and server status events ignore the Asynchronous option and always call their
            // handlers in order on the calling thread.
            if (e_IdeSocketStatus != null) e_IdeSocketStatus.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<ConnectionStatusEventHandler> e_IdeServerStatus;

        public event ConnectionStatusEventHandler IdeServerStatus
        {
            add { (e_IdeServerStatus ?? (e_IdeServerStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeServerStatus != null) e_IdeServerStatus.Remove(value); }
        }

        protected internal void RaiseIdeServerStatus(object sender, ConnectionStatusEventArgs e)
        {
            if (e_IdeServerStatus != null) e_IdeServerStatus.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<IdeEventHandler> e_IdeDisconnecting;

        public event IdeEventHandler IdeDisconnecting
        {
            add { (e_IdeDisconnecting ?? (e_IdeDisconnecting = new List<IdeEventHandler>())).Add(value); }
            remove { if (e_IdeDisconnecting != null) e_IdeDisconnecting.Remove(value); }
        }

        protected internal void RaiseIdeDisconnecting(object sender, Core.HandleableEventArgs e)
        {
            // Raised synchronously, so once this returns, the caller sees any change handlers made
            // to the shared args object.
            if (e_IdeDisconnecting != null) e_IdeDisconnecting.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<EventHandler> e_IdeClosing;

        public event EventHandler IdeClosing
        {
            add { (e_IdeClosing ?? (e_IdeClosing = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeClosing != null) e_IdeClosing.Remove(value); }
        }

        protected internal void RaiseIdeClosing(object sender, EventArgs e)
        {
            if (e_IdeClosing != null) e_IdeClosing.ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<EventHandler> e_IdeTimer;

        public event EventHandler IdeTimer
        {
            add { (e_IdeTimer ?? (e_IdeTimer = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeTimer != null) e_IdeTimer.Remove(value); }
        }

        protected internal void RaiseIdeTimer(object sender, EventArgs e)
        {
            // Timer handlers follow the Asynchronous option, so a slow handler in synchronous mode
            // holds up the message that triggered it.
            if (_Options.HasFlag(MonitorOption.Asynchronous))
            {
                if (e_IdeTimer != null) e_IdeTimer.ForEach(h => { if (h != null) h.BeginInvoke(sender, e, null, null); });
            }
            else
            {
                if (e_IdeTimer != null) e_IdeTimer.ForEach(h => { if (h != null) h(sender, e); });
            }
        }

        private List<EventHandler> e_IdeInitialized;

        public event EventHandler IdeInitialized
        {
            add { (e_IdeInitialized ?? (e_IdeInitialized = new List<EventHandler>())).Add(value); }
            remove { if (e_IdeInitialized != null) e_IdeInitialized.Remove(value); }
        }

        protected internal void RaiseIdeInitialized(object sender, EventArgs e)
        {
            // Always synchronous and over a snapshot, so a handler can subscribe or unsubscribe
            // IdeInitialized handlers while it runs.
            if (e_IdeInitialized != null) e_IdeInitialized.ToList().ForEach(h => { if (h != null) h(sender, e); });
        }

        private List<IdeMsgEventHandler> e_IdeMessage;

        public event IdeMsgEventHandler IdeMessage
        {
            add { (e_IdeMessage ?? (e_IdeMessage = new List<IdeMsgEventHandler>())).Add(value); }
            remove { if (e_IdeMessage != null) e_IdeMessage.Remove(value); }
        }

        protected internal void RaiseIdeMessage(object sender, IdeMsgEventArgs e)
        {
            // Receives every IdeMsg that ProcessMessage has no case for, with the original sender
            // and args.
            if (e_IdeMessage != null) e_IdeMessage.ForEach(h => { if (h != null) h(sender, e); });
        }

        #endregion

        #region > ISubscriber Members <

        /// <summary>
        /// The monitor's current subscriptions; it is changed only by the static helpers in
        /// Subscriptions, which is the using alias for ObteTo.Gdm.API.Subscriptions, not a member
        /// of this class.
        /// </summary>
        private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();
        /// <summary>
        /// Buffer of notifications added through the AddOffline methods; it is emptied only by
        /// ClearOfflineNotifications.
        /// </summary>
        private readonly List<ReadOnlyNotification> _OfflineNotifications = new List<ReadOnlyNotification>();

        bool ISubscriber.IsSubscribed(string uri)
        {
            return IsSubscribed(uri);
        }

        protected internal bool IsSubscribed(string uri)
        {
            // Every IsSubscribed overload hands the current list and the key to the matching
            // static helper, so the matching rules live in that helper.
            return Subscriptions.IsSubscribed(_Subscriptions, uri);
        }

        bool ISubscriber.IsSubscribed(Subscription subscription)
        {
            return IsSubscribed(subscription);
        }

        protected internal bool IsSubscribed(Subscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
        {
            return IsSubscribed(subscription);
        }

        protected internal bool IsSubscribed(ReadOnlySubscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
        {
            return IsSubscribed(notification);
        }

        protected bool IsSubscribed(ReadOnlyNotification notification)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, notification);
        }

        ReadOnlySubscription[] ISubscriber.GetSubscriptions()
        {
            return GetSubscriptions();
        }

        protected internal ReadOnlySubscription[] GetSubscriptions()
        {
            // Returns a copy, so callers, including the offline timer, cannot change the monitor's
            // list through the result.
            return _Subscriptions.ToArray();
        }

        bool ISubscriber.HasSubscribed
        {
            get { return HasSubscribed; }
        }

        protected internal bool HasSubscribed
        {
            // True once at least one subscription exists; OnOfflineTimer does nothing while this
            // is false.
            get { return _Subscriptions.Count > 0; }
        }

        bool ISubscriber.Subscribe(string uri)
        {
            return Subscribe(uri);
        }

        protected internal bool Subscribe(string uri)
        {
            // Each string and single-item overload ends in Subscribe(Subscription[]), so the
            // initialization check and owner notification happen in one place.
            return Subscribe(new[] { uri });
        }

        bool ISubscriber.Subscribe(string[] uris)
        {
            return Subscribe(uris);
        }

        protected internal bool Subscribe(string[] uris)
        {
            return Subscribe(Subscriptions.GetSubscriptions(uris));
        }

        bool ISubscriber.Subscribe(Subscription subscription)
        {
            return Subscribe(subscription);
        }

        protected internal bool Subscribe(Subscription subscription)
        {
            return Subscribe(new[] { subscription });
        }

        bool ISubscriber.Subscribe(Subscription[] subscriptions)
        {
            return Subscribe(subscriptions);
        }

        protected internal bool Subscribe(Subscription[] subscriptions)
        {
            // Before Initialize, any subscribe call returns false without touching the list.
            if (!_Initialized) return false;
            var li = Subscriptions.Subscribe(_Subscriptions, subscriptions);
            // A null result from the helper is treated as nothing to announce: the call returns
            // false and no message goes to the owner.
            if (li == null) return false;

            // Needs an initialized monitor; before Initialize there is no instance, so nothing is
            // subscribed until then.
            _Instance.Owner.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, li));
            return true;
        }

        bool ISubscriber.Unsubscribe(string uri)
        {
            return Unsubscribe(uri);
        }

        protected internal bool Unsubscribe(string uri)
        {
            return Unsubscribe(new[] { uri });
        }

        bool ISubscriber.Unsubscribe(string[] uris)
        {
            return Unsubscribe(uris);
        }

        protected internal bool Unsubscribe(string[] uris)
        {
            return Unsubscribe(Subscriptions.GetSubscriptions(uris));
        }

        bool ISubscriber.Unsubscribe(Subscription subscription)
        {
            return Unsubscribe(subscription);
        }

        protected internal bool Unsubscribe(Subscription subscription)
        {
            return Unsubscribe(new[] { subscription });
        }

        bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
        {
            return Unsubscribe(subscriptions);
        }

        protected internal bool Unsubscribe(Subscription[] subscriptions)
        {
            // There is no _Initialized check here, unlike Subscribe; when the helper reports a
            // change, the owner notification reads _Instance, so the monitor is expected to be
            // initialized by then.
            var li = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
            if (li == null) return false;

            _Instance.Owner.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, li));
            return true;
        }

        bool ISubscriber.UnsubscribeAll()
        {
            return UnsubscribeAll();
        }

        protected internal bool UnsubscribeAll()
        {
            // Clearing everything is announced with the same Unsubscribed message as a partial
            // unsubscribe, carrying whatever the helper returned.
            var li = Subscriptions.UnsubscribeAll(_Subscriptions);
            if (li == null) return false;

            _Instance.Owner.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, li));
            return true;
        }

        #endregion

        #region > IAppExt Members <

        [Browsable(false)]
        protected IdeAppExt IdeApp
        {
            // The service properties in this region forward to _IdeApp, which is null until the
            // constructor finds a Dashboard or Initialize supplies one; reading them earlier
            // throws.
            get { return _IdeApp; }
        }
        
        ServerUri IGdmBaseAPI.ServerUri
        {
            get { return ServerUri; }
        }

        [Browsable(false)]
        protected ServerUri ServerUri
        {
            get { return _IdeApp.ServerUri; }
        }

        Version IGdmBaseAPI.VersionInfo
        {
            get { return VersionInfo; }
        }

        [Browsable(false)]
        protected Version VersionInfo
        {
            get { return _IdeApp.VersionInfo; }
        }
        
        GdmActions IGdmAPI.API
        {
            get { return API; }
        }

        GdmBaseActions IGdmBaseAPI.API
        {
            get { return API; }
        }

        [Browsable(false)]
        protected GdmActions API
        {
            get { return _IdeApp.API; }
        }
        
        ToolsManager IAppExt.Tools
        {
            get { return Tools; }
        }

        [Browsable(false)]
        protected ToolsManager Tools
        {
            get { return _IdeApp.Tools; }
        }

        Transforms.TransformManager IAppExt.Transforms
        {
            get { return Transforms; }
        }

        [Browsable(false)]
        protected Transforms.TransformManager Transforms
        {
            get { return _IdeApp.Transforms; }
        }

        Security.SecurityManager IAppExt.Security
        {
            get { return Security; }
        }

        [Browsable(false)]
        protected Security.SecurityManager Security
        {
            get { return _IdeApp.Security; }
        }
        
        Base.ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
        {
            get { return ServerInfo; }
        }

        [Browsable(false)]
        protected Base.ReadOnlyPropertyItems ServerInfo
        {
            // ServerInfo, LicenseControl, FeatureControl and PolicyControl go one level deeper,
            // through API, so they need both _IdeApp and its API.
            get { return API.ServerInfo; }
        }

        LicenseControl IGdmBaseAPI.LicenseControl
        {
            get { return LicenseControl; }
        }

        [Browsable(false)]
        protected LicenseControl LicenseControl
        {
            get { return API.LicenseControl; }
        }

        FeatureControl IGdmBaseAPI.FeatureControl
        {
            get { return FeatureControl; }
        }

        [Browsable(false)]
        protected FeatureControl FeatureControl
        {
            get { return API.FeatureControl; }
        }

        PolicyControl IGdmBaseAPI.PolicyControl
        {
            get { return PolicyControl; }
        }

        [Browsable(false)]
        protected PolicyControl PolicyControl
        {
            get { return API.PolicyControl; }
        }
        
        bool IAppExt.Connected
        {
            get { return Connected; }
        }

        [Browsable(false)]
        protected bool Connected
        {
            get { return _IdeApp.Connected; }
        }
        
        Data.IManagedDataActions IAppExt.ManagedAPI
        {
            get { return ManagedAPI; }
        }

        [Browsable(false)]
        protected Data.IManagedDataActions ManagedAPI
        {
            get { return _IdeApp.ManagedAPI; }
        }

        Data.DataManager IAppExt.Data
        {
            get { return Data; }
        }

        [Browsable(false)]
        protected Data.DataManager Data
        {
            get { return _IdeApp.Data; }
        }

        Types.TypesManager IAppExt.Types
        {
            get { return Types; }
        }

        [Browsable(false)]
        protected Types.TypesManager Types
        {
            get { return _IdeApp.Types; }
        }
        
        Dialogs.CommonDialogs IApp.Dialogs
        {
            get { return Dialogs; }
        }

        Dialogs.DialogsManager IAppExt.Dialogs
        {
            get { return Dialogs; }
        }

        [Browsable(false)]
        protected Dialogs.DialogsManager Dialogs
        {
            get { return _IdeApp.Dialogs; }
        }

        #endregion

        #region > IMonitor Members <

        [Browsable(false)]
        public bool Initialized
        {
            get { return _Initialized; }
        }

        /// <summary>
        /// Turns one IdeMsg into the matching event. Initialize, Closing, ConfigureMonitor,
        /// Notification, DiscardTimer and OfflineTimer set Handled; the others leave it for the
        /// caller. Closing, Notification and DiscardTimer pass the original sender to handlers,
        /// while the rest pass this monitor.
        /// </summary>
        private void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            switch (e.Msg)
            {
                case IdeMsg.Initialize:
                    // The as casts turn arguments of the wrong type into null, which Initialize
                    // rejects, so a malformed Initialize message is marked handled but has no
                    // effect.
                    Initialize(e.WParam as IMonitorInstance, e.LParam as IdeAppExt);
                    e.Handled = true;
                    return;

                case IdeMsg.SettingsChanged:
                    // Direct casts: a WParam of another type throws InvalidCastException out of
                    // ProcessMessage, unlike the cases that use as.
                    RaiseIdeSettingsChanged(this, (Settings.SettingEventArgs)e.WParam);
                    return;

                case IdeMsg.Connected:
                    RaiseIdeOnline(this, EventArgs.Empty);
                    return;

                case IdeMsg.Disconnecting:
                    RaiseIdeDisconnecting(this, (Core.HandleableEventArgs)e.WParam);
                    return;

                case IdeMsg.ServerStatus:
                    RaiseIdeServerStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    return;

                case IdeMsg.SocketStatus:
                    RaiseIdeSocketStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    return;

                case IdeMsg.Disconnected:
                    RaiseIdeOffline(this, EventArgs.Empty);
                    return;

                case IdeMsg.Closing:
                    RaiseIdeClosing(sender, EventArgs.Empty);
                    e.Handled = true;
                    return;

                case IdeMsg.ConfigureMonitor:
                    // A WParam that is not HandleableEventArgs reaches the Configure handlers as
                    // null.
                    RaiseIdeConfigure(this, e.WParam as Core.HandleableEventArgs);
                    e.Handled = true;
                    return;

                case IdeMsg.Notification:
                    RaiseIdeNotification(sender, e.WParam as NotificationEventArgs);
                    e.Handled = true;
                    return;

                case IdeMsg.DiscardTimer:
                    var deArgs = e.WParam as DiscardEventArgs;
                    // A DiscardTimer message without DiscardEventArgs raises nothing but is still
                    // marked handled.
                    if (deArgs != null)
                    {
                        RaiseIdeDiscard(sender, deArgs);
                    }

                    e.Handled = true;
                    return;

                case IdeMsg.OfflineTimer:
                    OnOfflineTimer();
                    e.Handled = true;
                    return;

                // Timer is not marked handled, so the sender can still treat it as unconsumed
                // after the handlers run.
                case IdeMsg.Timer:
                    RaiseIdeTimer(this, EventArgs.Empty);
                    return;

                default:
                    RaiseIdeMessage(sender, e);
                    return;
            }
        }

        IdeMsgEventArgs IMonitor.SendIdeMessage(object sender, Monitor recipient, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }

        protected internal IdeMsgEventArgs SendIdeMessage(object sender, Monitor recipient, IdeMsgEventArgs e)
        {
            // A null message or recipient returns the argument unchanged, which may be null;
            // nothing is processed.
            if (e == null || recipient == null) return e;

            // A message addressed to this monitor is processed here even before initialization;
            // one for another monitor is passed on only once this monitor is initialized.
            if (recipient.Equals(this))
            {
                ProcessMessage(sender, e);
            }
            else if (_Initialized)
            {
                // This goes to the recipient's two-argument overload, which processes it there
                // only when the sender is an IDashboard and otherwise passes it to the recipient's
                // owner.
                recipient.SendIdeMessage(sender, e);
            }

            // The same args object is returned, so the caller can read Handled and any other
            // change handlers made.
            return e;
        }

        IdeMsgEventArgs IMonitor.SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            return SendIdeMessage(sender, e);
        }

        protected internal IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            if (e == null) return null;

            // Messages from a dashboard are processed locally. Anything else is sent up to the
            // instance owner, or dropped while the monitor is uninitialized, since there is no
            // owner yet.
            if (sender is IDashboard)
            {
                ProcessMessage(sender, e);
            }
            else if (_Initialized)
            {
                _Instance.Owner.SendIdeMessage(sender, e);
            }

            return e;
        }
        #endregion
    }
}
