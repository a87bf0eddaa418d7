using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// The add-in's IDE application (written from MyApp and OfficeManager, its callers): opens the
	/// members OfficeManager calls, shows the server and socket status on the ribbon and passes
	/// status changes and notifications on to the running Excel plugins.
	/// </summary>
	internal class IdeOfficeApp : IdeAppExt
	{
		public new void Connect(ServerUri uri)
		{
			base.Connect(uri);
		}

		public new void Disconnect()
		{
			base.Disconnect();
		}

		public new bool PerformLoginTasks(ServerUri uri, ConnectionEventArgs e, out LoginOption options)
		{
			return base.PerformLoginTasks(uri, e, out options);
		}

		public new void Reset()
		{
			base.Reset();
		}

		public new void Initialize()
		{
			base.Initialize(new IdeAppContextExt());
		}

		protected override void OnNotification(NotificationEventArgs e)
		{
			if (!Connected) return;
			MyApp.Plugins?.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.Notification, e));
		}

		protected override void OnServerStatus(ConnectionStatus status)
		{
			GdmAddinModule.CurrentInstance?.SetServerStatus(status);
			MyApp.Plugins?.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.ServerStatus, status));
		}

		protected override void OnSocketStatus(ConnectionStatus status)
		{
			GdmAddinModule.CurrentInstance?.SetSocketStatus(status);
			MyApp.Plugins?.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.SocketStatus, status));
		}

		public override bool IsDisconnecting => MyApp.IsDisconnecting;

		public override bool IsShuttingDown => MyApp.IsShuttingDown;

		public IdeOfficeApp()
			: base(IdeAppOption.Notifications | IdeAppOption.MonitorServerStatus)
		{
		}
	}
}
