/*
 * Extends an IdeForm so it exposes the application's API through an IdeAppExt, keeps its own
 * subscription list plus a set of child ISubscriber objects, and routes IDE messages. Subscribe
 * and Unsubscribe edit the own list through the Subscriptions helper and announce each change as a
 * SubscriptionAdded or SubscriptionRemoved message. That message goes to the plugin captured at
 * construction when there is one, and otherwise is sent from this form. Incoming status messages
 * raise their matching events. Notification messages go to this form's IdeNotification handlers
 * when its own list matches, and to every matching child that is an IMsgProcessor. The IdeAppExt
 * is looked up at construction and on OnInitialize and cleared on OnUninitialize, and every
 * forwarding property needs it to be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.UI;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
    /// <summary>
    /// Provides a IdeForm that can use IGdmBaseAPI and IGcbAPI
    /// </summary>
    public class IdeFormExt : IdeForm, IHandlerExt, IAppExt, ISubscriberExt {
        #region Data Members

        /// <summary>
        /// Comes from IdeAppImpl.IdeApp when one has been published, and otherwise from the base
        /// form's IdeApp. The as-cast leaves it null when that object is not an IdeAppExt, and the
        /// forwarding properties then throw NullReferenceException.
        /// </summary>
        private IdeAppExt _IdeApp;
        /// <summary>
        /// Read once from GdmPlugin.Current at construction. When it is non-null, subscription
        /// changes are handed to its IMsgProcessor instead of SendIdeMessage.
        /// </summary>
        private readonly GdmPlugin _Plugin;

        /// <summary>
        /// Child subscribers added through ISubscriberExt.Subscribe. Because this is a HashSet,
        /// adding the same subscriber twice returns false and keeps a single entry.
        /// </summary>
        private readonly HashSet<ISubscriber> _Subscribers
            = new HashSet<ISubscriber>();

        /// <summary>
        /// This form's own subscriptions. The Subscriptions helper edits this list in place, and a
        /// null result from the helper is treated as nothing to announce.
        /// </summary>
        private readonly List<ReadOnlySubscription> _Subscriptions = 
            new List<ReadOnlySubscription>();

        /// <summary>
        /// Each handler list is created on the first add. Until then it stays null, and the raise
        /// methods skip it through ?..
        /// </summary>
        private List<NotificationEventHandler> e_IdeNotification;
        private List<ConnectionStatusEventHandler> e_IdeSocketStatus;
        private List<ConnectionStatusEventHandler> e_IdeServerStatus;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a IdeAppExt  that interacts with the Application
        /// </summary>
        [Browsable(false)]
        protected internal IdeAppExt IdeApp => _IdeApp;
        
        [Browsable(false)]
        [CLSCompliant(false)]
        protected internal GdmPlugin Plugin => _Plugin;

        [Browsable(false)]
        public ServerUri ServerUri => _IdeApp.ServerUri;

        [Browsable(false)]
        public System.Version VersionInfo => _IdeApp.VersionInfo;

        [Browsable(false)]
        public bool Connected => _IdeApp.Connected;

        /// <summary>
        /// IGdmBaseAPI and IGcbAPI both declare a member named API. The explicit implementations
        /// map them onto the separate public properties API and GcbAPI.
        /// </summary>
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

        //Implement IStoreBase from _App
        [Browsable(false)]
        public StoreBase AppStore => _IdeApp.AppStore;

        [Browsable(false)]
        public bool HasAppStore => _IdeApp.HasAppStore;

        [Browsable(false)]
        public bool HasServerStore => _IdeApp.HasServerStore;

        [Browsable(false)]
        public StoreBase ServerStore => _IdeApp.ServerStore;

        #endregion

        #region Subscriptions
        bool ISubscriber.IsSubscribed(string uri) => IsSubscribed(uri);

        /// <summary>
        /// The helper receives both the own list and the child set, so a match in either one makes
        /// the result true.
        /// </summary>
        protected internal bool IsSubscribed(string uri)
            => Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, uri);

        bool ISubscriber.IsSubscribed(Subscription subscription)
            => IsSubscribed(subscription);

        protected internal bool IsSubscribed(Subscription subscription)
            => Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, subscription);

        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
            => IsSubscribed(subscription);

        protected internal bool IsSubscribed(ReadOnlySubscription subscription)
            => Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, subscription);

        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
            => IsSubscribed(notification);

        protected bool IsSubscribed(ReadOnlyNotification notification)
            => Subscriptions.IsSubscribed(_Subscriptions, _Subscribers, notification);

        ReadOnlySubscription[] ISubscriber.GetSubscriptions() => GetSubscriptions();

        protected internal ReadOnlySubscription[] GetSubscriptions()
            => Subscriptions.GetSubscriptions(_Subscriptions, _Subscribers);

        bool ISubscriber.HasSubscribed => HasSubscribed;

        protected internal bool HasSubscribed
            => Subscriptions.HasSubscribed(_Subscriptions, _Subscribers);

        bool ISubscriber.Subscribe(string uri) => Subscribe(uri);

        /// <summary>
        /// The single-item overloads wrap their argument in a one-element array, so every subscribe
        /// path ends in Subscribe(Subscription[]).
        /// </summary>
        protected internal bool Subscribe(string uri)
            => Subscribe(new[] { uri });

        bool ISubscriber.Subscribe(string[] uris) => Subscribe(uris);

        /// <summary>
        /// The uris are converted to Subscription objects by the helper before subscribing.
        /// </summary>
        protected internal bool Subscribe(string[] uris)
            => Subscribe(Subscriptions.GetSubscriptions(uris));

        bool ISubscriber.Subscribe(Subscription subscription)
            => Subscribe(subscription);

        protected internal bool Subscribe(Subscription subscription)
            => Subscribe(new[] { subscription }); 

        bool ISubscriber.Subscribe(Subscription[] subscriptions)
            => Subscribe(subscriptions);

        protected internal bool Subscribe(Subscription[] subscriptions)
        {
            var list = Subscriptions.Subscribe(_Subscriptions, subscriptions);

            // Returns false without sending any message when the helper returns null.
            if (list == null)
                return false;

            // The message carries the list the helper returned, not the full subscription set, so
            // receivers see only this change.
            if (_Plugin != null) {
                ((IMsgProcessor)_Plugin)
                    .ProcessMessage(this, new IdeMsgEventArgs(
                        IdeMsg.SubscriptionAdded, list));
            } else
                SendIdeMessage(this, new IdeMsgEventArgs(
                    IdeMsg.SubscriptionAdded, list));

            return true;
        }

        bool ISubscriber.Unsubscribe(string uri) => Unsubscribe(uri);

        protected internal bool Unsubscribe(string uri)
           => Unsubscribe(new[] { uri });

        bool ISubscriber.Unsubscribe(string[] uris) => Unsubscribe(uris);

        protected internal bool Unsubscribe(string[] uris)
            => Unsubscribe(Subscriptions.GetSubscriptions(uris));

        bool ISubscriber.Unsubscribe(Subscription subscription)
            => Unsubscribe(subscription);

        protected internal bool Unsubscribe(Subscription subscription)
            => Unsubscribe(new[] { subscription });

        bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
            => Unsubscribe(subscriptions);

        protected internal bool Unsubscribe(Subscription[] subscriptions)
        {
            // Mirrors Subscribe: a null result returns false, and otherwise a SubscriptionRemoved
            // message is routed to the plugin or sent from the form.
            var list = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);

            if (list == null)
                return false;

            if (_Plugin != null) {
                ((IMsgProcessor)_Plugin)
                    .ProcessMessage(this, new IdeMsgEventArgs(
                        IdeMsg.SubscriptionRemoved, list));
            } else
                SendIdeMessage(this, new IdeMsgEventArgs(
                        IdeMsg.SubscriptionRemoved, list));

            return true;
        }

        bool ISubscriber.UnsubscribeAll() => UnsubscribeAll();

        protected internal bool UnsubscribeAll()
        {
            // Only the form's own list is cleared here. The child subscribers are handled further
            // down.
            var list = Subscriptions.UnsubscribeAll(_Subscriptions);

            // Becomes true if anything was removed, whether from the own list or from any child.
            var un = false;

            if (list != null) {
                if (_Plugin != null) {
                    ((IMsgProcessor)_Plugin)
                        .ProcessMessage(this, new IdeMsgEventArgs(
                            IdeMsg.SubscriptionRemoved, list));
                } else
                    SendIdeMessage(this, new IdeMsgEventArgs(
                            IdeMsg.SubscriptionRemoved, list));

                un = true;
            }

            // Without children, the result rests only on the own list.
            if (!HasSubscribers)
                return un;

            // The loop has no body. Enumerating the Where filter still calls UnsubscribeAll on
            // every child, because the predicate runs for each element, and un turns true if any
            // child returns true.
            foreach (var item in _Subscribers.Where(
                sb => sb.UnsubscribeAll()))
                un = true;

            // Children are dropped after they unsubscribe, so later notifications no longer reach
            // them through ProcessNotification.
            _Subscribers.Clear();
            return un;
        }

        bool ISubscriberExt.HasSubscribers => HasSubscribers;

        private bool HasSubscribers => _Subscribers.Count > 0;

        bool ISubscriberExt.Subscribe(ISubscriber subscriber) => Subscribe(subscriber);

        private bool Subscribe(ISubscriber subscriber) => _Subscribers.Add(subscriber);

        bool ISubscriberExt.Unsubscribe(ISubscriber subscriber)
            => Unsubscribe(subscriber);

        private bool Unsubscribe(ISubscriber subscriber)
            => _Subscribers.Remove(subscriber);

        #endregion

        #region Events

        /// <summary>
        /// The handlers are stored in a plain List. A handler added twice is therefore invoked
        /// twice, and remove takes out only its first occurrence.
        /// </summary>
        public event NotificationEventHandler IdeNotification {
            add => (e_IdeNotification ?? (
                    e_IdeNotification = new List<NotificationEventHandler>()))
                    .Add(value);
            remove => e_IdeNotification?.Remove(value);
        }

        /// <summary>
        /// ToList takes a copy before invoking, so a handler that adds or removes handlers during
        /// the raise does not change the running loop. Null entries are skipped by h?.Invoke.
        /// </summary>
        protected internal void RaiseIdeNotification(object sender,
            NotificationEventArgs e)
            => e_IdeNotification?.ToList().ForEach(h => h?.Invoke(sender, e));

        public event ConnectionStatusEventHandler IdeSocketStatus {
            add => (e_IdeSocketStatus ?? (
                    e_IdeSocketStatus = new List<ConnectionStatusEventHandler>()))
                    .Add(value);
            remove => e_IdeSocketStatus?.Remove(value);
        }

        protected internal void RaiseIdeSocketStatus(object sender,
            ConnectionStatusEventArgs e)
            => e_IdeSocketStatus?.ForEach(h => h?.Invoke(sender, e));
        public event ConnectionStatusEventHandler IdeServerStatus {
            add => (e_IdeServerStatus ?? (
                    e_IdeServerStatus = new List<ConnectionStatusEventHandler>()))
                    .Add(value);
            remove => e_IdeServerStatus?.Remove(value);
        }

        protected internal void RaiseIdeServerStatus(object sender,
            ConnectionStatusEventArgs e)
            => e_IdeServerStatus?.ForEach(h => h?.Invoke(sender, e));
        #endregion

        #region Event Handlers

        /// <summary>
        /// For the three status and notification messages RaiseIdeMessage runs inside the case and
        /// processing ends there, so listeners see each message once.
        /// </summary>
        protected override void ProcessMessage(object sender,
            IdeMsgEventArgs e)
        {
            switch (e.Msg) {
                case IdeMsg.ServerStatus:
                    // For status messages, WParam must hold a ConnectionStatusEventArgs. Otherwise
                    // the cast throws InvalidCastException before any listener runs.
                    RaiseIdeServerStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    RaiseIdeMessage(sender, e);
                    return;
                case IdeMsg.SocketStatus:
                    RaiseIdeSocketStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    RaiseIdeMessage(sender, e);
                    return;
                case IdeMsg.Notification:
                    // The result of ProcessNotification is ignored, so RaiseIdeMessage runs even
                    // when nothing was subscribed.
                    ProcessNotification(sender, e);
                    RaiseIdeMessage(sender, e);
                    return;
                default:
                    // Only messages that fall through to this branch go through the base form and
                    // the Cancel check below.
                    base.ProcessMessage(sender, e);
                    break;
            }

            // A handler that sets Cancel stops the final RaiseIdeMessage for the other message types.
            if (e.Cancel)
                return; //cancelled - stop processing

            RaiseIdeMessage(sender, e);
        }

        private bool ProcessNotification(object sender, IdeMsgEventArgs e)
        {
            // WParam must be a NotificationEventArgs, or this cast throws InvalidCastException.
            var notification = (NotificationEventArgs)e.WParam;

            var handled = false;

            //check if this object is subscribed for the incoming notification
            //via `Subscribe(String[] uris)`
            if (Subscriptions.IsSubscribed(_Subscriptions, notification)) {
                // Only the form's own list decides whether this event fires. This IsSubscribed
                // overload is not given the child set.
                RaiseIdeNotification(sender, notification);
                handled = true;
            }

            // With no children, the result rests only on the own-list match.
            if (!HasSubscribers)
                return handled;

            //invoke subscribers that are subscribed to this message
            //via `Subscribe(ISubscriber subscriber)`
            foreach (var sb in _Subscribers.Where(
                sb => (sb is IMsgProcessor) && sb.IsSubscribed(notification))) {
                ((IMsgProcessor)sb).ProcessMessage(this, e);
                // Children that are not IMsgProcessor are skipped even when they are subscribed.
                // Each matching child gets the whole message, with this form as the sender.
                handled = true;
            }

            return handled;
        }
        #endregion

        #region Explicit Implementation

        /// <summary>
        /// Lets ISubscriberExt callers send through this form and get back the message args.
        /// </summary>
        IdeMsgEventArgs ISubscriberExt.SendIdeMessage(object sender, IdeMsgEventArgs e)
            => SendIdeMessage(sender, e);

        #endregion

        #region Initialize/Uninitialize

        /// <summary>
        /// From here until the next OnInitialize, every property that reads _IdeApp throws
        /// NullReferenceException.
        /// </summary>
        protected override void OnUninitialize() => _IdeApp = null;

        /// <summary>
        /// Looks up the published IdeAppImpl again, so an instance created after this form was
        /// built is picked up here.
        /// </summary>
        protected override void OnInitialize()
            => _IdeApp = (IdeAppImpl.IdeApp ?? base.IdeApp) as IdeAppExt;

        #endregion

        #region Constructors

        public IdeFormExt()
        {
            // Does the same lookup as OnInitialize, so the properties work right after
            // construction, before any initialize call.
            _IdeApp = (IdeAppImpl.IdeApp ?? base.IdeApp) as IdeAppExt;
            _Plugin = GdmPlugin.Current;
        }
        #endregion
    }
}
