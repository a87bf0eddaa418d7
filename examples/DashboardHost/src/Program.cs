// Does the dashboard's part for the monitors, and no more: takes the command line 021's
// IdeAppExt.LaunchDashboard builds, is the IDashboard (Dashboard.cs), set as Monitor.Dashboard
// before any monitor is made, makes each monitor registered where the IDE's first run writes them
// (or the one /monitor: names) by assembly and class name from the folder it runs from, hands it
// its instance with IdeMsg.Initialize, its /options: and a tab of its window; connects to the
// server given as the IDE connects and, once the licence is read, sends the monitors Connected.
// Then it closes its window (sending Closing, and Disconnected after its disconnect) and exits.
// Where a step stops (a monitor holding an ActiveX control, which Mono can't run, or the licence),
// it prints where and goes on.
// Usage: DashboardHost.exe /server:"<uri>" [/monitor:"<key>" /options:"<options>"]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

namespace DashboardHost
{
	static class Program
	{
		const string REG_MONITORS = @"SOFTWARE\ObteTo\GDM6\Monitors";

		[STAThread]
		static int Main()
		{
			var args = CommandLineArgs.Current;
			string server = args.GetParamValue("/server:"), only = args.GetParamValue("/monitor:"), options = args.GetParamValue("/options:");
			if (string.IsNullOrEmpty(server))
			{
				Console.Error.WriteLine("Usage: DashboardHost.exe /server:\"<uri>\" [/monitor:\"<key>\" /options:\"<options>\"], e.g. /server:\"http://127.0.0.1:8099/\"");
				return 2;
			}
			RegisterMonitors();
			using (var dashboard = new Dashboard())
			{
				Monitor.Dashboard = dashboard;
				dashboard.Show();
				Application.DoEvents();

				Console.WriteLine("== Monitors registered under HKCU\\" + REG_MONITORS);
				bool found = false;
				using (var monitors = Registry.CurrentUser.OpenSubKey(REG_MONITORS))
					foreach (var key in monitors?.GetSubKeyNames() ?? new string[0])
					{
						if (only != null && !string.Equals(key, only, StringComparison.OrdinalIgnoreCase))
							continue;
						found = true;
						using (var reg = monitors.OpenSubKey(key))
						{
							string assembly = reg.GetValue("AssemblyName") as string, type = reg.GetValue("ClassName") as string;
							Console.WriteLine("{0}: '{1}' ({2}), {3} in {4}", key, reg.GetValue("Name"), reg.GetValue("Description"), type, assembly);
							// 052's installer disables a monitor with Flags 1.
							if (Convert.ToString(reg.GetValue("Flags")) == "1")
							{
								Console.WriteLine("  disabled (Flags 1)");
								continue;
							}
							var monitor = Step("  make", () => (Monitor)Assembly.LoadFrom(Path.Combine(GdmGlobals.BinFolder, assembly)).CreateInstance(type, false) ?? throw new TypeLoadException(type + " not found"));
							if (monitor != null)
								dashboard.Add(monitor, string.Equals(key, only, StringComparison.OrdinalIgnoreCase) ? options : null);
						}
					}
				if (only != null && !found)
					Console.WriteLine("{0}: not registered", only);
				Application.DoEvents();

				Console.WriteLine("== Connect");
				if (Step("connect to " + server, () => dashboard.Connect(server)) != null && dashboard.IdeApp.Connected)
				{
					// As the IDE's connect, the monitors are told only once the licence is read.
					if (Step("licence", dashboard.Licence) != null)
						dashboard.Send(IdeMsg.Connected);
					else
						Console.WriteLine("IdeMsg.Connected: not sent (the connect stopped at the licence)");
				}
				Application.DoEvents();
				dashboard.Close();
			}
			return 0;
		}

		/// <summary>Runs one step and prints its result, or where it stopped, and goes on.</summary>
		internal static T Step<T>(string what, Func<T> step) where T : class
		{
			try
			{
				var result = step();
				Console.WriteLine("{0}: {1}", what, result is Monitor monitor ? "done, '" + monitor.Title + "'" : result);
				return result;
			}
			catch (Exception e)
			{
				// Where: the first of the project's frames, of the innermost exception that has one
				// (else the innermost's first frame).
				string where = null;
				for (; e.InnerException != null; e = e.InnerException)
					where = Where(e) ?? where;
				Console.WriteLine("{0}: stopped: {1}: {2}", what, e.GetType().Name, e.Message);
				Console.WriteLine("  {0}", Where(e) ?? where ?? Where(e, true));
				return null;
			}
		}

		static string Where(Exception e, bool any = false) => e.StackTrace?.Split('\n').Select(l => l.Trim().Split('[')[0]).FirstOrDefault(l => any || l.Contains(" ObteTo."));

		/// <summary>
		/// The monitors 050's MyApp.RegisterPlugins registers (register_monitor), written as an
		/// installer would where they are missing: the IDE writes them only on its first ClickOnce
		/// run, which never comes under Mono. Their assemblies stand in the folder the host runs from.
		/// </summary>
		static void RegisterMonitors()
		{
			void register_monitor(string key, string assemblyName, string className, string name, string description)
			{
				using (var found = Registry.CurrentUser.OpenSubKey(REG_MONITORS + "\\" + key))
					if (found != null)
						return;
				using (var reg = Registry.CurrentUser.CreateSubKey(REG_MONITORS + "\\" + key))
				{
					reg.SetValue("AssemblyName", assemblyName);
					reg.SetValue("ClassName", className);
					reg.SetValue("Name", name);
					reg.SetValue("Description", description);
					reg.SetValue("Flags", 0);
				}
			}
			register_monitor("HistoryMonitor", "ObteTo.Gdm.Workflow.dll", "ObteTo.Gdm.Workflow.HistoryMonitor", "History Monitor", "Workflow History Monitor");
			register_monitor("DataMonitor", "ObteTo.Gdm.DataContent.dll", "ObteTo.Gdm.DataContent.DataMonitor", "Data Monitor", "Monitors all dataloads scheduled");
		}
	}
}
