/*
 * Adapts the shared application layer to the IDE. Its overridden hooks turn notifications, socket
 * traffic, connection status and exceptions into updates of the main form, the menus and the error
 * list. Connection changes are also relayed as IDE messages to owned forms and MDI children, and
 * socket changes raise the online and offline events. The public new members re-expose base
 * operations unchanged, and setup takes the synchronizing object in InitializeShared and the help
 * context in Initialize.
 */
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gcb.Extensibility;
using IdeAppExt = ObteTo.Gcb.Extensibility.IdeAppExt;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObteTo.Gcb.Ide;

internal class IdeAppImpl : IdeAppExt
{
    protected override void OnNotification(NotificationEventArgs e)
    {
        // Base handling runs first, then the same notification is passed on to the main window.
        base.OnNotification(e);
        MyApp.IdeMain.RelayNotification(e);
    }

    protected override void OnMessageSent(MessageEventArgs e)
    {
        // Outgoing socket messages are logged to the main window's event list only in the extended
        // version; otherwise this hook does nothing.
        if (CommandLineArgs.Current.IsExtendedVersion)
        {
            MyApp.IdeMain.AddEvent(new Notification()
            {
                Entity = "WebSocket",
                Action = "Sent",
                Details = e.Data
            }.AsReadOnly());
        }
    }

    protected override void OnMessageReceived(MessageEventArgs e)
    {
        if (CommandLineArgs.Current.IsExtendedVersion)
        {
            // Register commands are left out of the received log; every other received message is
            // logged in the extended version.
            if (e.Command != MessageCommand.Register)
            {
                MyApp.IdeMain.AddEvent(new Notification()
                {
                    Entity = "WebSocket",
                    Action = "Received",
                    Details = e.Data
                }.AsReadOnly());
            }
        }
    }

    public new void StartNotifications()
    {
        base.StartNotifications();
    }

    public new void StopNotifications()
    {
        base.StopNotifications();
    }

    public new void Subscribe(List<ReadOnlySubscription> subscriptions)
    {
        base.Subscribe(subscriptions);
    }

    public new void Unsubscribe(List<ReadOnlySubscription> subscriptions)
    {
        base.Unsubscribe(subscriptions);
    }

    protected override void OnSocketStatus(ConnectionStatus status)
    {
        MyApp.IdeCom.Menus.SetSocketStatus(status);
        MyApp.IdeMain.
            RelayMessage (new IdeMsgEventArgs(IdeMsg.SocketStatus, IdeMsgOption.OwnedForms | IdeMsgOption.MdiChildren, new ConnectionStatusEventArgs(status)));
        
        // Connected raises ServerOnline. Any other status raises ServerOffline only when the app
        // counts as connected and no disconnect is in progress, so a status drop during Disconnect
        // raises nothing here.
        if (status == ConnectionStatus.Connected)
        {
            IdeAppEvents.RaiseOnServerOnline();
        }
        else if ((MyApp.Connected) && (!MyApp.IsDisconnecting))
        {
            IdeAppEvents.RaiseOnServerOffline();
        }
    }

    protected override void OnServerStatus(ConnectionStatus status)
    {
        MyApp.IdeCom.Menus.SetServerStatus(status);
        // Unlike the socket relay, the server relay carries the base ServerUri alongside the
        // status.
        MyApp.IdeMain.
            RelayMessage (new IdeMsgEventArgs(IdeMsg.ServerStatus, IdeMsgOption.OwnedForms | IdeMsgOption.MdiChildren, new ConnectionStatusEventArgs(base.ServerUri,status)));
    }

    /// <summary>
    /// Exceptions go to the main form's error list as errors; the cast requires IdeMain to be an
    /// IdeForm.
    /// </summary>
    protected override void OnException(ObteTo.Gdm.Base.ExceptionEventArgs e)
    {
        ((IdeForm)MyApp.IdeMain).ErrorList.Add(e, ErrorKind.Error);
    }

    public new ReadOnlyCollection<Exception> GetStartupExceptions()
    {
        return base.GetStartupExceptions();
    }

    public new void Connect(ServerUri serverUri)
    {
        base.Connect(serverUri);
    }

    public new void Disconnect()
    {
        base.Disconnect();
    }

    public new void Abort()
    {
        base.Abort();
    }

    public new void Dispose()
    {
        base.Dispose();
    }

    public new bool PerformLoginTasks(ServerUri uri, ConnectionEventArgs e, out LoginOption options)
    {
        return base.PerformLoginTasks(uri, e, out options);
    }

    public new void Reinitialize()
    {
        base.Reinitialize();
    }

    /// <summary>
    /// Both state flags read from MyApp, so the base class and the rest of the IDE get the same
    /// answer.
    /// </summary>
    public override bool IsDisconnecting
    {
        get
        {
            return MyApp.IsDisconnecting;
        }
    }

    public override bool IsShuttingDown
    {
        get
        {
            return MyApp.IsShuttingDown;
        }
    }

    public void InitializeShared(IdeCom ideCom)
    {
        SynchronizingObject = ideCom.SynchronizingObject;
    }

    public void Initialize()
    {
        // Help topics are loaded from the HELPTOPICS resource and set on the context before it is
        // passed to the base Initialize.
        IdeAppContextExt e = new IdeAppContextExt();

        ((IdeAppContext)e).CustomHelp = new CustomHelpSettings(null, null, ResModule.LoadResData("HELPTOPICS"));

        Initialize(e);
    }

    /// <summary>
    /// Enables doc and tree app events, documents, My Documents and custom help in the base.
    /// </summary>
    public IdeAppImpl()
        : base(
            IdeAppOption.DocAppEvents |
            IdeAppOption.TreeAppEvents |
            IdeAppOption.Docs |
            IdeAppOption.MyDocuments |
            IdeAppOption.CustomHelp)
    {
    }
}
