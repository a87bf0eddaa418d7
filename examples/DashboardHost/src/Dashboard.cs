using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using ThreadExceptionEventHandler = System.Threading.ThreadExceptionEventHandler;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using XtremeCommandBars;
using XtremeDockingPane;

namespace DashboardHost
{
	/// <summary>
	/// The dashboard's main window: the IDashboard the monitors are made under (Monitor.Dashboard),
	/// with an application of its own that connects as the IDE's does. Each monitor it shows has
	/// a tab of its own.
	/// </summary>
	sealed class Dashboard : Form, IDashboard
	{
		/// <summary>The dashboard's application: the IDE's, made and connected as the IDE makes and connects it.</summary>
		sealed class App : IdeAppExt
		{
			public App() : base(IdeAppOption.None) => Initialize(new GdmActions());
			public new bool PerformLoginTasks(ServerUri uri, ConnectionEventArgs e, out LoginOption options) => base.PerformLoginTasks(uri, e, out options);
			public new void Connect(ServerUri uri) => base.Connect(uri);
			public new void Disconnect() => base.Disconnect();
		}

		/// <summary>What the dashboard hands a monitor with IdeMsg.Initialize.</summary>
		sealed class Instance : IMonitorInstance
		{
			public Monitor Control { get; set; }
			public CommandBar ContextMenu { get; set; }
			public Pane Pane { get; set; }
			public IDashboard Owner { get; set; }
			public NotificationSearchCriteria HistoryCriteria { get; set; }
		}

		private readonly App _App = new App();
		private readonly TabControl _Tabs = new TabControl { Dock = DockStyle.Fill };
		private readonly List<Monitor> _Monitors = new List<Monitor>();

		public Dashboard()
		{
			Text = "Dashboard";
			Controls.Add(_Tabs);
			FormClosing += (sender, e) =>
			{
				Console.WriteLine("== Closing");
				Send(IdeMsg.Closing);
				bool connected = _App.Connected;
				Program.Step("disconnect", () => { _App.Disconnect(); return _App.Connected ? "still connected" : "disconnected"; });
				if (connected)
					Send(IdeMsg.Disconnected);
			};
		}

		public Form MainForm => this;

		public IdeAppExt IdeApp => _App;

		/// <summary>A monitor's message to its owner (subscriptions and the like): printed.</summary>
		public IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e)
		{
			Console.WriteLine("  message from {0}: {1}", sender?.GetType().Name, e?.Msg);
			return e;
		}

		/// <summary>
		/// Hands the monitor its instance with IdeMsg.Initialize (the dashboard as sender), its
		/// options, and shows it in a tab of the window.
		/// </summary>
		public void Add(Monitor monitor, string options)
		{
			// The docking pane and the command bar are ActiveX objects, which can't be made here.
			var instance = new Instance { Control = monitor, Owner = this };
			Console.WriteLine("  instance: Control = the monitor, Owner = the dashboard; Pane and ContextMenu left empty (ActiveX docking pane and command bar, not made under Mono)");
			Program.Step("  IdeMsg.Initialize", () => { ((IMonitor)monitor).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Initialize, instance, _App)); return monitor.Initialized ? "initialized" : "not initialized"; });
			if (!monitor.Initialized)
				return;
			_Monitors.Add(monitor);
			if (!string.IsNullOrEmpty(options))
				Program.Step("  options", () => { ((IMonitor)monitor).ProcessArgs(options); return "'" + options + "' handed to ProcessArgs"; });
			var page = new TabPage(monitor.Title);
			Program.Step("  show", () =>
			{
				// A control's window is made in the window messages of the show: what stops there
				// is taken from the message loop's exception event.
				Exception stop = null;
				ThreadExceptionEventHandler stopped = (sender, e) => stop = stop ?? e.Exception;
				Application.ThreadException += stopped;
				try
				{
					monitor.Dock = DockStyle.Fill;
					page.Controls.Add(monitor);
					_Tabs.TabPages.Add(page);
					_Tabs.SelectedTab = page;
					if (stop != null)
						ExceptionDispatchInfo.Capture(stop).Throw();
					return "shown in tab '" + page.Text + "'";
				}
				catch (Exception e)
				{
					// The tab stays, empty; its monitor still gets the dashboard's messages.
					page.Controls.Remove(monitor);
					page.Text += " (not shown)";
					if (stop != null && stop != e)
						ExceptionDispatchInfo.Capture(stop).Throw();
					throw;
				}
				finally
				{
					Application.ThreadException -= stopped;
				}
			});
		}

		/// <summary>Connects to the server given, as the IDE does with its /server argument.</summary>
		public string Connect(string server)
		{
			var dialogs = _App.Dialogs;
			if (dialogs.ShowSelectServer(server, this) != DialogResult.OK)
				return "not connected (no server selected)";
			var uri = dialogs.SelServerUri;
			if (!_App.PerformLoginTasks(uri, new ConnectionEventArgs(uri), out LoginOption options))
				return "stopped at the login tasks (" + options + ")";
			_App.Connect(uri);
			return _App.Connected ? "connected to " + uri.GetServerUrl() + ", logged in" : "not connected";
		}

		/// <summary>The licence the IDE's connect reads next (its expiry), before it tells its parts it is connected.</summary>
		public string Licence() => "licence expires " + _App.LicenseControl.ExpiryDate.ToShortDateString();

		/// <summary>Sends a message to each monitor initialized, the dashboard as sender.</summary>
		public void Send(IdeMsg msg)
		{
			foreach (var monitor in _Monitors)
				Program.Step("IdeMsg." + msg + " to " + monitor.GetType().Name, () => { ((IMonitor)monitor).SendIdeMessage(this, new IdeMsgEventArgs(msg)); return "sent"; });
		}
	}
}
