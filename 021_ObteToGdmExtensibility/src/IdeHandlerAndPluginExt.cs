/*
 * Gives IDE handlers and plugins typed access to the extended IDE host and app. OnInitialize casts
 * the host's IdeCom and IdeApp to IdeComExt and IdeAppExt and keeps both, and OnUninitialize
 * clears them. The other properties read through those two fields, so they work only between those
 * two calls. The plugin also keeps its own subscription list and reports each change through
 * SendIdeMessage. It turns incoming status and notification messages into its IdeServerStatus,
 * IdeSocketStatus and IdeNotification events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Resources;
using i = ObteTo.Gdm.ImageState;
using g = ObteTo.Gdm.Resources.GlobalResources;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    [Serializable]
    public abstract class IdeHandlerExt : IdeHandler, IHandlerExt
    {
        /// <summary>
        /// Set by OnInitialize from the host's IdeCom as IdeComExt. It is null before that call and
        /// after OnUninitialize, and also when the host's IdeCom is of another type. While it is
        /// null, MdiOwner, Menus and the other IDE properties below throw NullReferenceException.
        /// </summary>
        private IdeComExt _IdeCom;
        [Browsable(false)]
        [CLSCompliant(false)]
        protected internal new IdeComExt IdeCom { get { return _IdeCom; } }
        [Browsable(false)]
        public new IdeFormExt MdiOwner { get { return _IdeCom.MdiOwner; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeMenusExt Menus { get { return _IdeCom.Menus; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdePanesExt Panes { get { return _IdeCom.Panes; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeTaskPanelExt TaskPanel { get { return _IdeCom.TaskPanel; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeSearchBarExt SearchBar { get { return _IdeCom.SearchBar; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeFoldersExt Folders { get { return _IdeCom.Folders; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeExplorerExt Explorer { get { return _IdeCom.Explorer; } }
        [Browsable(false)]
        public new IdeWorkspace Workspace { get { return _IdeCom.Workspace; } }

        /// <summary>
        /// Set by OnInitialize from the base app as IdeAppExt. Every app-side property below reads
        /// through it, so they throw NullReferenceException while it is null.
        /// </summary>
        private IdeAppExt _IdeApp;
        [Browsable(false)]
        protected internal new IdeAppExt IdeApp { get { return _IdeApp; } }
        [Browsable(false)]
        public ServerUri ServerUri { get { return _IdeApp.ServerUri; } }
        [Browsable(false)]
        public Version VersionInfo { get { return _IdeApp.VersionInfo; } }
        /// <summary>
        /// Explicit IGdmBaseAPI member that returns the same GdmActions object as API.
        /// </summary>
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        [Browsable(false)]
        public new GdmActions API { get { return _IdeApp.API; } }
        /// <summary>
        /// Reads through API, so both _IdeApp and the app's API must be non-null.
        /// </summary>
        [Browsable(false)]
        public ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }
        [Browsable(false)]
        public LicenseControl LicenseControl { get { return API.LicenseControl; } }
        [Browsable(false)]
        public FeatureControl FeatureControl { get { return API.FeatureControl; } }
        [Browsable(false)]
        public PolicyControl PolicyControl { get { return API.PolicyControl; } }
        [Browsable(false)]
        public bool Connected { get { return _IdeApp.Connected; } }
        [Browsable(false)]
        public ToolsManager Tools { get { return _IdeApp.Tools; } }
        [Browsable(false)]
        public TransformManager Transforms { get { return _IdeApp.Transforms; } }
        [Browsable(false)]
        public SecurityManager Security { get { return _IdeApp.Security; } }
        [Browsable(false)]
        public IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }
        [Browsable(false)]
        public DataManager Data { get { return _IdeApp.Data; } }
        [Browsable(false)]
        public TypesManager Types { get { return _IdeApp.Types; } }
        [Browsable(false)]
        public DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }
        [Browsable(false)]
        public StoreBase AppStore { get { return _IdeApp.AppStore; } }
        [Browsable(false)]
        public bool HasAppStore { get { return _IdeApp.HasAppStore; } }
        [Browsable(false)]
        public bool HasServerStore { get { return _IdeApp.HasServerStore; } }
        [Browsable(false)]
        public StoreBase ServerStore { get { return _IdeApp.ServerStore; } }

        /// <summary>
        /// The list is created on the first add and stays null until then, which lets the raise
        /// method skip all work. A handler added twice is stored twice and runs twice, and remove
        /// takes out only its first occurrence.
        /// </summary>
        private List<NotificationEventHandler> e_IdeNotification;
        public event NotificationEventHandler IdeNotification
        {
            add { (e_IdeNotification ?? (e_IdeNotification = new List<NotificationEventHandler>())).Add(value); }
            remove { if (e_IdeNotification != null) e_IdeNotification.Remove(value); }
        }
        /// <summary>
        /// Handlers run in the order they were added, on the caller's thread. If one handler
        /// throws, the handlers after it are skipped. They run over a copy of the handler list,
        /// so a handler may add or remove handlers while it runs.
        /// </summary>
        protected internal void RaiseIdeNotification(object sender, NotificationEventArgs e)
        {
            // A null handler passed to add is kept in the list but skipped here.
            if (e_IdeNotification != null)
                new List<NotificationEventHandler>(e_IdeNotification).ForEach(h => { if (h != null) h(sender, e); });
        }

        /// <summary>
        /// 进行插件初始化。
        /// </summary>
        protected override void OnInitialize()
        {
            // The as casts give null instead of throwing when the host objects are not the
            // extended types, and the shadowing properties then fail on use.
            _IdeCom = base.IdeCom as IdeComExt;
            _IdeApp = base.IdeApp as IdeAppExt;
        }
        /// <summary>
        /// 进行插件释放。
        /// </summary>
        protected override void OnUninitialize()
        {
            // Clearing both references ends all forwarding, so a property read after this throws
            // instead of reaching the released host.
            _IdeApp = null;
            _IdeCom = null;
        }

        /// <summary>
        /// With no argument, the handler is created with IdeComMsg.None.
        /// </summary>
        protected IdeHandlerExt() : base(IdeComMsg.None) { }
        protected IdeHandlerExt(IdeComMsg msg) : base(msg) { }
    }

    [CLSCompliant(false)]
    public abstract class IdePluginExt : IdePlugin, IPluginExt
    {
        /// <summary>
        /// Same role as in IdeHandlerExt: OnInitialize fills it, OnUninitialize clears it, and
        /// every IDE-side property below dereferences it.
        /// </summary>
        private IdeComExt _IdeCom;
        [Browsable(false)]
        [CLSCompliant(false)]
        protected internal new IdeComExt IdeCom { get { return _IdeCom; } }
        [Browsable(false)]
        public new IdeFormExt MdiOwner { get { return _IdeCom.MdiOwner; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeMenusExt Menus { get { return _IdeCom.Menus; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdePanesExt Panes { get { return _IdeCom.Panes; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeTaskPanelExt TaskPanel { get { return _IdeCom.TaskPanel; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeSearchBarExt SearchBar { get { return _IdeCom.SearchBar; } }
        [Browsable(false)]
        public new IdeFoldersExt Folders { get { return _IdeCom.Folders; } }
        [Browsable(false)]
        [CLSCompliant(false)]
        public new IdeExplorerExt Explorer { get { return _IdeCom.Explorer; } }
        [Browsable(false)]
        public new IdeWorkspace Workspace { get { return _IdeCom.Workspace; } }

        /// <summary>
        /// OnInitialize fills it from the base app as IdeAppExt, and all app-side properties below
        /// depend on it.
        /// </summary>
        private IdeAppExt _IdeApp;
        [Browsable(false)]
        protected internal new IdeAppExt IdeApp { get { return _IdeApp; } }
        [Browsable(false)]
        public ServerUri ServerUri { get { return _IdeApp.ServerUri; } }
        [Browsable(false)]
        public Version VersionInfo { get { return _IdeApp.VersionInfo; } }
        GdmBaseActions IGdmBaseAPI.API { get { return API; } }
        [Browsable(false)]
        public new GdmActions API { get { return _IdeApp.API; } }
        [Browsable(false)]
        public ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }
        [Browsable(false)]
        public LicenseControl LicenseControl { get { return API.LicenseControl; } }
        [Browsable(false)]
        public FeatureControl FeatureControl { get { return API.FeatureControl; } }
        [Browsable(false)]
        public PolicyControl PolicyControl { get { return API.PolicyControl; } }
        [Browsable(false)]
        public bool Connected { get { return _IdeApp.Connected; } }
        [Browsable(false)]
        public ToolsManager Tools { get { return _IdeApp.Tools; } }
        [Browsable(false)]
        public TransformManager Transforms { get { return _IdeApp.Transforms; } }
        [Browsable(false)]
        public SecurityManager Security { get { return _IdeApp.Security; } }
        [Browsable(false)]
        public IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }
        [Browsable(false)]
        public DataManager Data { get { return _IdeApp.Data; } }
        [Browsable(false)]
        public TypesManager Types { get { return _IdeApp.Types; } }
        [Browsable(false)]
        public DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }
        [Browsable(false)]
        public StoreBase AppStore { get { return _IdeApp.AppStore; } }
        [Browsable(false)]
        public bool HasAppStore { get { return _IdeApp.HasAppStore; } }
        [Browsable(false)]
        public bool HasServerStore { get { return _IdeApp.HasServerStore; } }
        [Browsable(false)]
        public StoreBase ServerStore { get { return _IdeApp.ServerStore; } }

        /// <summary>
        /// This plugin's own subscription record. It is readonly, so the list object is never
        /// replaced; only the Subscriptions helpers change its contents, through Subscribe,
        /// Unsubscribe and UnsubscribeAll.
        /// </summary>
        private readonly List<ReadOnlySubscription> _Subscriptions = new List<ReadOnlySubscription>();
        /// <summary>
        /// Each ISubscriber member is an explicit forward to the protected internal member of the
        /// same name, so outside code reaches these members only through the interface.
        /// </summary>
        bool ISubscriber.IsSubscribed(string uri)
        {
            return IsSubscribed(uri);
        }
        protected internal bool IsSubscribed(string uri)
        {
            // The Subscriptions helper tests membership against _Subscriptions, and the plugin
            // adds no matching rules of its own.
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
        /// <summary>
        /// Unlike the other IsSubscribed overloads, this one is protected rather than protected
        /// internal, so it is reachable in the assembly only through ISubscriber.
        /// </summary>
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
            // ToArray copies the list, so changing the returned array does not change the plugin's
            // subscriptions.
            return _Subscriptions.ToArray();
        }
        bool ISubscriber.HasSubscribed
        {
            get { return HasSubscribed; }
        }
        protected internal bool HasSubscribed
        {
            // True once at least one subscription is held; an empty list gives false.
            get { return _Subscriptions.Count > 0; }
        }
        bool ISubscriber.Subscribe(string uri)
        {
            return Subscribe(uri);
        }
        protected internal bool Subscribe(string uri)
        {
            // Single items are wrapped in one-element arrays so that every subscribe path ends in
            // Subscribe(Subscription[]). Example: Subscribe("a") becomes Subscribe(new[]{"a"}),
            // and that becomes Subscribe(Subscriptions.GetSubscriptions(new[]{"a"})).
            return Subscribe(new string[] { uri });
        }
        bool ISubscriber.Subscribe(string[] uris)
        {
            return Subscribe(uris);
        }
        protected internal bool Subscribe(string[] uris)
        {
            // The helper first turns the uris into Subscription objects, and then the shared array
            // overload runs.
            return Subscribe(Subscriptions.GetSubscriptions(uris));
        }
        bool ISubscriber.Subscribe(Subscription subscription)
        {
            return Subscribe(subscription);
        }
        protected internal bool Subscribe(Subscription subscription)
        {
            return Subscribe(new Subscription[] { subscription });
        }
        bool ISubscriber.Subscribe(Subscription[] subscriptions)
        {
            return Subscribe(subscriptions);
        }
        protected internal bool Subscribe(Subscription[] subscriptions)
        {
            // The helper works on _Subscriptions. A non-null result becomes the parameter of an
            // IdeMsg.Subscribed message.
            var subscripts = ObteTo.Gdm.API.Subscriptions.Subscribe(_Subscriptions, subscriptions);
            // When the result is null, nothing is announced and the caller gets false.
            if (subscripts == null) return false;
            // The message is sent only after the helper has run, and it carries the helper's
            // result rather than the whole list.
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, subscripts));
            return true;
        }
        bool ISubscriber.Unsubscribe(string uri)
        {
            return Unsubscribe(uri);
        }
        protected internal bool Unsubscribe(string uri)
        {
            return Unsubscribe(new string[] { uri });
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
            return Unsubscribe(new Subscription[] { subscription });
        }
        bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
        {
            return Unsubscribe(subscriptions);
        }
        protected internal bool Unsubscribe(Subscription[] subscriptions)
        {
            // Mirrors Subscribe: the helper works on _Subscriptions, and a non-null result is sent
            // with IdeMsg.Unsubscribed, while a null result returns false and sends nothing.
            var subscripts = ObteTo.Gdm.API.Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
            if (subscripts == null) return false;
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, subscripts));
            return true;
        }
        bool ISubscriber.UnsubscribeAll()
        {
            return UnsubscribeAll();
        }
        protected internal bool UnsubscribeAll()
        {
            // UnsubscribeAll sends the same IdeMsg.Unsubscribed message kind as Unsubscribe, so
            // receivers cannot tell the two calls apart by message kind.
            var subscripts = ObteTo.Gdm.API.Subscriptions.UnsubscribeAll(_Subscriptions);
            if (subscripts == null) return false;
            SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, subscripts));
            return true;
        }

        /// <summary>
        /// Uses the same lazy list and the same add and remove rules as the handler's
        /// IdeNotification.
        /// </summary>
        private List<NotificationEventHandler> e_IdeNotification;
        public event NotificationEventHandler IdeNotification
        {
            add { (e_IdeNotification ?? (e_IdeNotification = new List<NotificationEventHandler>())).Add(value); }
            remove { if (e_IdeNotification != null) e_IdeNotification.Remove(value); }
        }
        /// <summary>
        /// Handlers run in order over a copy of the list, so a handler may add or remove handlers
        /// during the raise. An exception from one handler stops the handlers after it, and null
        /// entries are skipped.
        /// </summary>
        protected internal void RaiseIdeNotification(object sender, NotificationEventArgs e)
        {
            if (e_IdeNotification != null)
                new List<NotificationEventHandler>(e_IdeNotification).ForEach(h => { if (h != null) h(sender, e); });
        }

        /// <summary>
        /// Handler list for socket status, created on the first add. Duplicates are kept, and
        /// remove takes out one occurrence.
        /// </summary>
        private List<ConnectionStatusEventHandler> e_IdeSocketStatus;
        public event ConnectionStatusEventHandler IdeSocketStatus
        {
            add { (e_IdeSocketStatus ?? (e_IdeSocketStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeSocketStatus != null) e_IdeSocketStatus.Remove(value); }
        }
        /// <summary>
        /// Unlike RaiseIdeNotification, this walks the live list rather than a copy, so a handler
        /// that adds or removes IdeSocketStatus handlers changes the list being walked.
        /// </summary>
        protected internal void RaiseIdeSocketStatus(object sender, ConnectionStatusEventArgs e)
        {
            if (e_IdeSocketStatus != null)
                e_IdeSocketStatus.ForEach(h => { if (h != null) h(sender, e); });
        }
        private List<ConnectionStatusEventHandler> e_IdeServerStatus;
        public event ConnectionStatusEventHandler IdeServerStatus
        {
            add { (e_IdeServerStatus ?? (e_IdeServerStatus = new List<ConnectionStatusEventHandler>())).Add(value); }
            remove { if (e_IdeServerStatus != null) e_IdeServerStatus.Remove(value); }
        }
        /// <summary>
        /// Also walks the live list in order, skipping null entries; an exception stops the
        /// remaining handlers.
        /// </summary>
        protected internal void RaiseIdeServerStatus(object sender, ConnectionStatusEventArgs e)
        {
            if (e_IdeServerStatus != null)
                e_IdeServerStatus.ForEach(h => { if (h != null) h(sender, e); });
        }

        /// <summary>
        /// The three status and notification messages become events and are not passed to
        /// IdePlugin.ProcessMessage. Every other message goes to the base.
        /// </summary>
        protected override void ProcessMessage(object sender, IdeMsgEventArgs e)
        {
            switch (e.Msg)
            {
                case IdeMsg.ServerStatus:
                    // Status events are raised with this plugin as the sender. WParam must hold a
                    // ConnectionStatusEventArgs, or the cast throws InvalidCastException.
                    RaiseIdeServerStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    break;
                // The socket status is raised as IdeSocketStatus.
                case IdeMsg.SocketStatus:
                    RaiseIdeSocketStatus(this, (ConnectionStatusEventArgs)e.WParam);
                    break;
                case IdeMsg.Notification:
                    // Unlike the status events, a notification keeps the original sender. WParam
                    // must be a NotificationEventArgs.
                    RaiseIdeNotification(sender, (NotificationEventArgs)e.WParam);
                    break;
                default:
                    base.ProcessMessage(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 进行插件初始化。
        /// </summary>
        protected override void OnInitialize()
        {
            // As in IdeHandlerExt, the as casts leave the fields null when the host is not an
            // extended one.
            _IdeCom = base.IdeCom as IdeComExt;
            _IdeApp = base.IdeApp as IdeAppExt;
        }
        /// <summary>
        /// 进行插件释放。
        /// </summary>
        protected override void OnUninitialize()
        {
            // After this, every forwarding property throws until OnInitialize runs again.
            _IdeApp = null;
            _IdeCom = null;
        }

        /// <summary>
        /// Unlike IdeHandlerExt, this takes no message argument and relies on IdePlugin's
        /// parameterless constructor.
        /// </summary>
        protected IdePluginExt() { }
    }
}
