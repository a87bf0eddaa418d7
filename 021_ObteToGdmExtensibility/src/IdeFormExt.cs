/*
 * Gives extension forms the host application's services and keeps a set of URI subscriptions that
 * decides which server notifications each form sees. A secondary form first borrows the main
 * form's IdeCom and IdeApp in its constructor, and OnInitialize later replaces them with the base
 * class's objects. The form keeps its own subscriptions in _Subscriptions and can register other
 * subscribers in _Subscribers; the static Subscriptions helpers are given these collections to
 * answer queries and apply changes. Each change to the form's own subscriptions sends a Subscribed
 * or Unsubscribed IDE message. ProcessMessage turns server status, socket status and notification
 * messages into typed events, and forwards notifications to registered subscribers that can
 * process messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    public class IdeFormExt : IdeForm, IHandlerExt, ISubscriberExt
    {
        #region External Provider members
        /// <summary>
        /// Other subscribers attached to this form; being a HashSet, the same subscriber can be
        /// registered only once.
        /// </summary>
        private readonly HashSet<ISubscriber> _Subscribers = new HashSet<ISubscriber>();
        /// <summary>
        /// The form's own subscriptions; Subscribe and Unsubscribe change only this list, never the
        /// registered subscribers.
        /// </summary>
        private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();
        private IdeComExt _IdeCom;
        private IdeAppExt _IdeApp;
        /// <summary>
        /// Set either by the constructor from the main form or by OnInitialize; the GUI properties
        /// below throw NullReferenceException while it is null.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        protected internal IdeComExt IdeCom { get { return _IdeCom; } }
        [System.ComponentModel.Browsable(false)]
        public IdeFormExt MdiOwner { get { return _IdeCom.MdiOwner; } }
        #region Gui Controls
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdeMenusExt Menus { get { return _IdeCom.Menus; } }
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdePanesExt Panes { get { return _IdeCom.Panes; } }
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdeTaskPanelExt TaskPanel { get { return _IdeCom.TaskPanel; } }
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdeSearchBarExt SearchBar { get { return _IdeCom.SearchBar; } }
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdeFoldersExt Folders { get { return _IdeCom.Folders; } }
        [System.CLSCompliant(false)]
        [System.ComponentModel.Browsable(false)]
        public IdeExplorerExt Explorer { get { return _IdeCom.Explorer; } }
        [System.ComponentModel.Browsable(false)]
        public virtual IdeWorkspace Workspace { get { return _IdeCom.Workspace; } }
        #endregion
        [System.ComponentModel.Browsable(false)]
        protected internal IdeAppExt IdeApp { get { return _IdeApp; } }
        [System.ComponentModel.Browsable(false)]
        public ServerUri ServerUri { get { return _IdeApp.ServerUri; } }
        [System.ComponentModel.Browsable(false)]
        public Version VersionInfo { get { return _IdeApp.VersionInfo; } }
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        [System.ComponentModel.Browsable(false)]
        public GdmActions API { get { return _IdeApp.API; } }
        [System.ComponentModel.Browsable(false)]
        public ReadOnlyPropertyItems ServerInfo { get { return ((ServiceActions)API).ServerInfo; } }
        [System.ComponentModel.Browsable(false)]
        public LicenseControl LicenseControl { get { return ((ServiceActions)API).LicenseControl; } }
        [System.ComponentModel.Browsable(false)]
        public FeatureControl FeatureControl { get { return ((ServiceActions)API).FeatureControl; } }
        [System.ComponentModel.Browsable(false)]
        public PolicyControl PolicyControl { get { return ((ServiceActions)API).PolicyControl; } }
        /// <summary>
        /// Asks the application object, unlike the explorer base, which reports its own
        /// initialization flag.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Connected { get { return _IdeApp.Connected; } }
        [System.ComponentModel.Browsable(false)]
        public ToolsManager Tools { get { return _IdeApp.Tools; } }
        [System.ComponentModel.Browsable(false)]
        public Transforms.TransformManager Transforms { get { return _IdeApp.Transforms; } }
        [System.ComponentModel.Browsable(false)]
        public Security.SecurityManager Security { get { return _IdeApp.Security; } }
        [System.ComponentModel.Browsable(false)]
        public Data.IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }
        [System.ComponentModel.Browsable(false)]
        public Data.DataManager Data { get { return _IdeApp.Data; } }
        [System.ComponentModel.Browsable(false)]
        public Types.TypesManager Types { get { return _IdeApp.Types; } }
        [System.ComponentModel.Browsable(false)]
        public Dialogs.DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }
        [System.ComponentModel.Browsable(false)]
        public StoreBase AppStore { get { return _IdeApp.AppStore; } }
        [System.ComponentModel.Browsable(false)]
        public bool HasAppStore { get { return _IdeApp.HasAppStore; } }
        [System.ComponentModel.Browsable(false)]
        public bool HasServerStore { get { return _IdeApp.HasServerStore; } }
        [System.ComponentModel.Browsable(false)]
        public StoreBase ServerStore { get { return _IdeApp.ServerStore; } }

        /// <summary>
        /// Each explicit ISubscriber member forwards to the protected internal method of the same
        /// name, so derived forms and interface callers share one implementation.
        /// </summary>
        bool ISubscriber.IsSubscribed(string uri) { return IsSubscribed(uri); }
        /// <summary>
        /// Passes both the form's own subscriptions and the registered subscribers to the shared
        /// helper.
        /// </summary>
        protected internal bool IsSubscribed(string uri)
        { return Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, uri); }

        bool ISubscriber.IsSubscribed(Subscription subscription) { return IsSubscribed(subscription); }
        protected internal bool IsSubscribed(Subscription subscription)
        { return Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, subscription); }

        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
        { return IsSubscribed(subscription); }
        protected internal bool IsSubscribed(ReadOnlySubscription subscription)
        { return Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, subscription); }

        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
        { return IsSubscribed(notification); }
        protected bool IsSubscribed(ReadOnlyNotification notification)
        { return Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, notification); }

        ReadOnlySubscription[] ISubscriber.GetSubscriptions()
        { return GetSubscriptions(); }
        protected internal ReadOnlySubscription[] GetSubscriptions()
        { return Subscriptions.GetSubscriptions(_Subscriptions, _Subscribers); }

        bool ISubscriber.HasSubscribed { get { return HasSubscribed; } }
        protected internal bool HasSubscribed
        { get { return Subscriptions.HasSubscribed(_Subscriptions, _Subscribers); } }

        bool ISubscriber.Subscribe(string uri)
        { return Subscribe(uri); }
        /// <summary>
        /// Wraps the single URI in a one-element array, so it takes the same path as the array
        /// overload.
        /// </summary>
        protected internal bool Subscribe(string uri)
        { return Subscribe(new[] { uri }); }

        bool ISubscriber.Subscribe(string[] uris)
        { return Subscribe(uris); }
        /// <summary>
        /// Converts the URIs to Subscription objects first, so every string overload ends in
        /// Subscribe(Subscription[]).
        /// </summary>
        protected internal bool Subscribe(string[] uris)
        { return Subscribe(Subscriptions.GetSubscriptions(uris)); }

        bool ISubscriber.Subscribe(Subscription subscription)
        { return Subscribe(subscription); }
        protected internal bool Subscribe(Subscription subscription)
        { return Subscribe(new[] { subscription }); }

        bool ISubscriber.Subscribe(Subscription[] subscriptions)
        { return Subscribe(subscriptions); }
        protected internal bool Subscribe(Subscription[] subscriptions)
        {
            // A null result makes the method return false and send no message; otherwise the
            // returned value travels with a Subscribed IDE message through the base class.
            var current = Subscriptions.Subscribe(_Subscriptions, subscriptions);
            if (current == null)
                return false;
            base.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, current));
            return true;
        }

        bool ISubscriber.Unsubscribe(string uri)
        { return Unsubscribe(uri); }
        protected internal bool Unsubscribe(string uri)
        { return Unsubscribe(new[] { uri }); }

        bool ISubscriber.Unsubscribe(string[] uris)
        { return Unsubscribe(uris); }
        protected internal bool Unsubscribe(string[] uris)
        { return Unsubscribe(Subscriptions.GetSubscriptions(uris)); }

        bool ISubscriber.Unsubscribe(Subscription subscription)
        { return Unsubscribe(subscription); }
        protected internal bool Unsubscribe(Subscription subscription)
        { return Unsubscribe(new[] { subscription }); }

        bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
        { return Unsubscribe(subscriptions); }
        protected internal bool Unsubscribe(Subscription[] subscriptions)
        {
            // Mirrors Subscribe: null means return false without a message, anything else is sent
            // with an Unsubscribed message.
            var current = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
            if (current == null)
                return false;
            base.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, current));
            return true;
        }

        bool ISubscriber.UnsubscribeAll()
        { return UnsubscribeAll(); }
        protected internal bool UnsubscribeAll()
        {
            // The form's own subscriptions are cleared first, and an Unsubscribed message goes out
            // only if the helper returns something.
            var current = Subscriptions.UnsubscribeAll(_Subscriptions);
            var result = false;
            if (current != null)
            {
                base.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, current));
                result = true;
            }
            // With subscribers present, the Where filter calls UnsubscribeAll on each one as the
            // loop runs it, and result turns true if any of them reports true; for two subscribers
            // returning false and true, result ends true. The set is then cleared, so the
            // subscribers are detached even when none reported a change.
            if (!HasSubscribers)
                return result;
            // Unsubscribe any other subscribers
            foreach (var subscriber in _Subscribers.Where(sb => sb.UnsubscribeAll()))
                result = true;
            // Remove all subscribers
            _Subscribers.Clear();
            return result;
        }

        #region ISubscriberExt Members

        bool ISubscriberExt.HasSubscribers { get { return HasSubscribers; } }

        bool HasSubscribers { get { return _Subscribers.Count > 0; } }

        bool ISubscriberExt.Subscribe(ISubscriber subscriber)
        { return Subscribe(subscriber); }
        /// <summary>
        /// HashSet.Add returns false for a subscriber already registered, so a duplicate
        /// registration reports false.
        /// </summary>
        bool Subscribe(ISubscriber subscriber)
        { return _Subscribers.Add(subscriber); }

        bool ISubscriberExt.Unsubscribe(ISubscriber subscriber)
        { return Unsubscribe(subscriber); }
        /// <summary>
        /// Returns false when the subscriber was not registered.
        /// </summary>
        bool Unsubscribe(ISubscriber subscriber)
        { return _Subscribers.Remove(subscriber); }
        #endregion
        #endregion
        #region Message processing members
        /// <summary>
        /// Each handler list is created on the first add; null means no handler was ever added, and
        /// the Raise methods then do nothing.
        /// </summary>
        private List<NotificationEventHandler> e_IdeNotification;
        private List<ConnectionStatusEventHandler> e_IdeSocketStatus;
        private List<ConnectionStatusEventHandler> e_IdeServerStatus;

        public event NotificationEventHandler IdeNotification
        {
            add { (e_IdeNotification ?? (e_IdeNotification = new List<NotificationEventHandler>())).Add(value); }
            remove { if (e_IdeNotification != null) e_IdeNotification.Remove(value); }
        }
        /// <summary>
        /// Iterates a copy made with ToList, so a handler may add or remove notification handlers
        /// during the call; null entries are skipped.
        /// </summary>
        protected internal void RaiseIdeNotification(object sender, NotificationEventArgs e)
        { if (e_IdeNotification != null) e_IdeNotification.ToList().ForEach(h => { if (h != null) h(sender, e); }); }

        public event ConnectionStatusEventHandler IdeSocketStatus
        {
            add { (e_IdeSocketStatus ?? (e_IdeSocketStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeSocketStatus != null) e_IdeSocketStatus.Remove(value); }
        }
        /// <summary>
        /// Unlike RaiseIdeNotification, this and RaiseIdeServerStatus run List.ForEach on the live
        /// list, so handlers should not add or remove status handlers while being called.
        /// </summary>
        protected internal void RaiseIdeSocketStatus(object sender, ConnectionStatusEventArgs e)
        { if (e_IdeSocketStatus != null) e_IdeSocketStatus.ForEach(h => { if (h != null) h(sender, e); }); }

        public event ConnectionStatusEventHandler IdeServerStatus
        {
            add { (e_IdeServerStatus ?? (e_IdeServerStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeServerStatus != null) e_IdeServerStatus.Remove(value); }
        }
        protected internal void RaiseIdeServerStatus(object sender, ConnectionStatusEventArgs e)
        { if (e_IdeServerStatus != null) e_IdeServerStatus.ForEach(h => { if (h != null) h(sender, e); }); }

        /// <summary>
        /// The three handled messages raise their typed event and then the general IDE message, and
        /// return without base processing or the Cancel check. Every other message goes to base
        /// processing first, and the general message is raised only if no step set Cancel. The
        /// WParam casts throw InvalidCastException when the payload is not the expected type.
        /// </summary>
        protected override void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            switch (e.Msg)
            {
            case IdeMsg.ServerStatus:
                RaiseIdeServerStatus(this, (ConnectionStatusEventArgs)e.WParam);
                RaiseIdeMessage(sender, e);
                return;
            case IdeMsg.SocketStatus:
                RaiseIdeSocketStatus(this, (ConnectionStatusEventArgs)e.WParam);
                RaiseIdeMessage(sender, e);
                return;
            case IdeMsg.Notification:
                // The bool from ProcessNotification is not used here; the general message is
                // raised whether or not anyone was subscribed.
                ProcessNotification(sender, e);
                RaiseIdeMessage(sender, e);
                return;
            default:
                base.ProcessMessage(sender, e);
                break;
            }
            if (!e.Cancel)
                RaiseIdeMessage(sender, e);
        }

        /// <summary>
        /// The form's own event fires only when its own subscriptions match, since the helper is
        /// called without the subscriber set. Each registered subscriber that implements
        /// IMsgProcessor and reports a match then receives the whole message. Returns true if the
        /// form or any subscriber received the notification.
        /// </summary>
        private bool ProcessNotification(object sender, IdeMsgEventArgs e)
        {
            var notification = (NotificationEventArgs)e.WParam;
            var result = false;
            if (Subscriptions.IsSubscribed(_Subscriptions, notification))    // Application
            {
                RaiseIdeNotification(sender, notification);
                result = true;
            }
            if (!HasSubscribers)
                return result;
            // A subscriber that matches but is not an IMsgProcessor is skipped; the type check
            // comes first in the filter.
            foreach (var provider in _Subscribers.Where(sb => sb is IMsgProcessor && sb.IsSubscribed(notification)))
            {
                ((IMsgProcessor)provider).ProcessMessage(this, e);  // Send to subscriber
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Gives registered subscribers the base class's message sending and returns the args it
        /// produces.
        /// </summary>
        IdeMsgEventArgs ISubscriberExt.SendIdeMessage(object sender, IdeMsgEventArgs e)
        { return base.SendIdeMessage(sender, e); }
        #endregion
        #region Forms
        /// <summary>
        /// Read by every new form's constructor to find the form to borrow services from.
        /// </summary>
        public static IdeFormExt MainForm { get { return IdeComExt.MainForm; } }
        #endregion
        #region Local methods - View
        /// <summary>
        /// After this, every property that reads _IdeCom or _IdeApp throws until OnInitialize runs
        /// again.
        /// </summary>
        protected override void OnUninitialize()
        {
            _IdeCom = null;
            _IdeApp = null;
        }

        protected override void OnInitialize()
        {
            // Overwrites whatever the constructor borrowed from the main form; an object that is
            // not the extended type leaves the field null.
            _IdeCom = base.IdeCom as IdeComExt;
            _IdeApp = base.IdeApp as IdeAppExt;
        }
        #endregion
        #region Public properties and methods - View
        public IdeFormExt()
            : base()
        {
            // No main form yet, or this form is the main form: nothing is borrowed, and the fields
            // stay null until OnInitialize. For other forms, copying the main form's objects lets
            // the service properties work before this form is initialized.
            if (MainForm == null || MainForm.Equals(this)) { return; }
            _IdeCom = MainForm.IdeCom;
            _IdeApp = MainForm.IdeApp;
        }
        #endregion
    }
}
