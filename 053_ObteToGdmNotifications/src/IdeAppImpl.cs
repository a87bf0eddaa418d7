/*
 * Adapts the extensibility base class for this notification client. Server notifications and
 * socket status changes that reach the overridden callbacks are forwarded to the main form through
 * MyApp. The disconnecting and shutting-down flags are read from MyApp's static state. Members
 * marked new only call their base versions, which makes them callable from MyApp. Main calls
 * Initialize before the application runs, and OnCreateMainForm then supplies the main form as the
 * synchronizing object.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using System;
using System.ComponentModel;

namespace ObteTo.Gdm.Notifications
{
    /// <summary>
    /// NOTIFICATION BRIDGING OBJECT
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class IdeAppImpl : IdeAppExt
    {

        /// <summary>
        /// Relies on MyApp's main form already existing, since IdeMain is read from the running
        /// application's MainForm.
        /// </summary>
        protected override void OnNotification(NotificationEventArgs e)
        {
            MyApp.IdeMain.RelayNotification(e);
        }

        public new void StartNotifications()
        {
            base.StartNotifications();
        }

        public new void StopNotifications()
        {
            base.StopNotifications();
        }

        protected override void OnSocketStatus(ConnectionStatus status)
        {
            MyApp.IdeMain.SetSocketStatus(status);
        }

        public new void Connect(ServerUri uri)
        {
            base.Connect(uri);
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

        public override bool IsDisconnecting
        {
            get { return MyApp.IsDisconnecting; }
        }

        public override bool IsShuttingDown
        {
            get { return MyApp.IsShuttingDown; }
        }

        public void SetSynchronizingObject(System.ComponentModel.ISynchronizeInvoke synchronizingObject)
        {
            // Only the first non-null object is kept; later calls leave the existing one in place.
            if (base.SynchronizingObject == null)
            {
                SynchronizingObject = synchronizingObject;
            }
        }

        public void Initialize()
        {
            base.Initialize(new IdeAppContextExt()
                            {
                                AlertListener = true
                            });
        }

        /// <summary>
        /// The options are combined by adding the integer values of the two flags to None.
        /// </summary>
        public IdeAppImpl():
            base (IdeAppOption.None + Convert.ToInt32(IdeAppOption.Notifications) + 
                  Convert.ToInt32(IdeAppOption.ContinueOnConnectionError))
        {
            
        }
    }
}
