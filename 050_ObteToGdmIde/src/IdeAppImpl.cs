/*
 * Adapts the shared application base for the IDE. The constructor enables events, tracing,
 * server-status monitoring, security, errors and notifications, and the overrides route what the
 * base reports into IDE state. Notifications are relayed to the main window, and in the extended
 * version socket traffic is logged as read-only notifications. Socket and server status update the
 * menus and are relayed with a close-dialogs option, and exceptions go to the error list. Connect
 * and Disconnect add and remove the workspace and data-chart import/export handlers around the
 * base connection, and Initialize registers a settings format handler after base initialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixbetia;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.WebSockets;

// ReSharper disable All

namespace ObteTo.Gdm.Ide
{
    internal class IdeAppImpl : IdeAppExt
    {
        protected override void OnNotification(NotificationEventArgs e)
        {
            base.OnNotification(e);

            // relay
            MyApp.IdeMain.RelayNotification(e);
        }

        /// <summary>
        /// Logs every outgoing socket message, but only when the command line selects the extended
        /// version.
        /// </summary>
        protected override void OnMessageSent(MessageEventArgs e)
        {
            if (CommandLineArgs.Current.IsExtendedVersion)
            {
                var notification = new Notification
                {
                    Entity = "WebSocket",
                    Action = "Sent",
                    Details = e.Data
                }.AsReadOnly();

                // add event
                MyApp.IdeMain.AddEvent(notification);
            }
        }

        protected override void OnMessageReceived(MessageEventArgs e)
        {
            // Incoming ping commands are skipped, so only non-ping received messages reach the
            // event list.
            if (CommandLineArgs.Current.IsExtendedVersion && e.Command != MessageCommand.Ping)
            {
                var notification = new Notification
                {
                    Entity = "WebSocket",
                    Action = "Received",
                    Details = e.Data
                }.AsReadOnly();

                // add event
                MyApp.IdeMain.AddEvent(notification);
            }
        }

        /// <summary>
        /// These new wrappers forward to the base. Because new hides rather than overrides, a call
        /// through an IdeAppExt reference binds to the base member and skips any extra work added
        /// here, as in Connect and Disconnect.
        /// </summary>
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
            // update connection settings
            MyApp.IdeCom.Menus.SetSocketStatus(status);

            // relay
            MyApp.IdeMain.RelayMessage(new IdeMsgEventArgs(IdeMsg.SocketStatus, IdeMsgOption.CloseDialogs, new ConnectionStatusEventArgs(status)));
        }

        protected override void OnServerStatus(ConnectionStatus status)
        {
            // update connection settings
            MyApp.IdeCom.Menus.SetServerStatus(status);

            // relay
            MyApp.IdeMain.RelayMessage(new IdeMsgEventArgs(IdeMsg.ServerStatus, IdeMsgOption.CloseDialogs, new ConnectionStatusEventArgs(ServerUri, status)));

            // raise event
            if (status == ConnectionStatus.Online)
                IdeAppEvents.RaiseOnServerOnline();

            else if (MyApp.Connected && !MyApp.IsDisconnecting)
                IdeAppEvents.RaiseOnServerOffline();
        }

        protected override void OnException(ExceptionEventArgs e)
        {
            // add to error list
            MyApp.IdeMain.ErrorList.Add((Exception)e, ErrorKind.Error);
        }

        public new ReadOnlyCollection<Exception> GetStartupExceptions()
        {
            return base.GetStartupExceptions();
        }

        public new void Connect(ServerUri serverUri)
        {
            // base connect
            base.Connect(serverUri);

            // exit
            if (!HasServerStore)
                return;

            // handlers
            ImportExportHandler.AddHandler(new WorkspaceImportExportHandler(ServerStore));
            ImportExportHandler.AddHandler(new DataChartImportExportHandler(ServerStore));
        }

        public new void Disconnect()
        {
            // handlers
            ImportExportHandler.RemoveHandler(typeof(DataChartImportExportHandler));
            ImportExportHandler.RemoveHandler(typeof(WorkspaceImportExportHandler));

            // base disconnect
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

        public override bool IsDisconnecting
        {
            get { return MyApp.IsDisconnecting; }
        }

        public override bool IsShuttingDown
        {
            get { return MyApp.IsShuttingDown; }
        }

        public void InitializeShared(IdeComExt ideCom)
        {
            // The cast throws InvalidCastException if an IdeComExt that is not an IdeCom is
            // passed.
            SynchronizingObject = ((IdeCom)ideCom).SynchronizingObject;
        }


        public void Initialize()
        {
            Initialize(new IdeAppContextExt());

            //handlers
            ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.GDMXGDAPP, "Settings", ResModule.LoadResString(249), GlobalResources.LoadGlbResIcon(542), 542));
        }

        public IdeAppImpl() : base(IdeAppOption.Events | IdeAppOption.Tracer | IdeAppOption.MonitorServerStatus | IdeAppOption.Security | IdeAppOption.Errors | IdeAppOption.Notifications)
        {
        }
    }
}
