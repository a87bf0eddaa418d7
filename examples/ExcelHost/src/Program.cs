// Does Excel's part for the Excel add-ins, and no more: hands them a minimal Excel (Excel.cs),
// starts the Gdm and Gcb add-in modules through the Office calls of stubs/ObroVik, presses each
// ribbon's Connect, calculates one cell with a worksheet function of each XLL module (the Gcb one
// asks Excel's RTD for a topic of GcbRtd), prints what came back and shuts the add-ins down.
// Where a step stops (at the licence, or at an ActiveX control, which Mono can't run), it prints
// where and goes on; the add-ins' own error and plug-in log lines are printed as they come.
// Usage: ExcelHost.exe <server uri>, e.g. http://127.0.0.1:8099/ (the server stand-in)
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.MSO;
using ObteTo.Gcb.ExcelAddIn;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.ExcelAddIn;

namespace ExcelHost
{
	static class Program
	{
		/// <summary>The control Office hands back with a ribbon action.</summary>
		sealed class Clicked : IRibbonControl
		{
			public Clicked(string id) { Id = id; }
			public string Id { get; }
			public object Context => null;
			public string Tag => string.Empty;
		}

		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: ExcelHost.exe <server uri>, e.g. http://127.0.0.1:8099/");
				return 2;
			}
			Logger.OnLogging += (sender, e) =>
			{
				if (e.Level.HasFlag(LoggingLevel.Error) || (e.Message ?? "").Contains("plugin"))
					Console.WriteLine("  add-in log: {0} {1}", e.Context, e.Message);
			};
			RegisterWorkflowPlugin();
			var excel = new Excel();
			excel.Register(typeof(GcbRtd));

			Console.WriteLine("== Gdm add-in");
			var gdm = Step("start", () => Start(new GdmAddinModule(), excel));
			Press(gdm, "Connect", args[0]);
			Ribbon(gdm, "Run Workflow", "the Workflow plug-in, started once connected with its licence");
			var functions = new Functions();
			functions.AutoOpen(excel.Application);
			excel.Values[(1, 1)] = "model://Energy/Brent";
			Calculate(excel, functions, 1, 2, "GdmProfileArray", excel.Values[(1, 1)]);

			Console.WriteLine("== Gcb add-in");
			var gcb = Step("start", () => Start(new GcbAddinModule(), excel));
			Press(gcb, "Connect", args[0]);
			var gcbFunctions = new GcbFunctions();
			gcbFunctions.AutoOpen(excel.Application);
			excel.Values[(2, 1)] = "gcb://curve/Brent";
			Calculate(excel, gcbFunctions, 2, 2, "GcbReadCurveData", excel.Values[(2, 1)], "Value", "0");
			// Excel asks the RTD servers for new values once they notify it.
			var wait = Stopwatch.StartNew();
			while (!excel.UpdateNotified && excel.RtdServers.Count > 0 && wait.ElapsedMilliseconds < 3000)
				Application.DoEvents();
			foreach (var server in excel.RtdServers)
			{
				int count = 0;
				server.Value.RefreshData(ref count);
				Console.WriteLine("RTD {0}: update notified: {1}, changed topics: {2}", server.Key, excel.UpdateNotified, count);
			}

			Console.WriteLine("== Shut down");
			foreach (var topic in excel.Topics)
				topic.Key.DisconnectData(topic.Value);
			foreach (var server in excel.RtdServers.Values)
				server.ServerTerminate();
			gcbFunctions.AutoClose();
			functions.AutoClose();
			Step("Gcb add-in disconnection", () => { gcb?.OnDisconnection(); return "done"; });
			Step("Gdm add-in disconnection", () => { gdm?.OnDisconnection(); return "done"; });
			return 0;
		}

		/// <summary>Runs one step and prints its result, or where it stopped, and goes on.</summary>
		static T Step<T>(string what, Func<T> step) where T : class
		{
			try
			{
				var result = step();
				Console.WriteLine("{0}: {1}", what, result is OBDELIXAddinModule module ? "done, add-in name '" + module.AddinName + "'" : result);
				return result;
			}
			catch (Exception e)
			{
				while (e.InnerException != null) e = e.InnerException;
				Console.WriteLine("{0}: stopped: {1}: {2}", what, e.GetType().Name, e.Message);
				Console.WriteLine("  {0}", e.StackTrace?.Split('\n').Select(l => l.Trim().Split('[')[0]).FirstOrDefault(l => l.Contains(" ObteTo.")));
				return null;
			}
		}

		static OBDELIXAddinModule Start(OBDELIXAddinModule module, Excel excel)
		{
			module.OnConnection(excel.Application);
			module.OnStartupComplete();
			return module;
		}

		static OBDELIXRibbonControl Control(OBDELIXAddinModule module, string caption)
			=> module?.GetContainer().Components.OfType<OBDELIXRibbonControl>().FirstOrDefault(c => c.Caption == caption);

		/// <summary>What the ribbon shows of a control: not there, enabled or greyed.</summary>
		static void Ribbon(OBDELIXAddinModule module, string caption, string what)
		{
			var control = Control(module, caption);
			Console.WriteLine("ribbon '{0}' ({1}): {2}", caption, what, control == null ? "not shown" : control.Enabled ? "enabled" : "greyed");
		}

		/// <summary>
		/// The user presses the button; the add-in's connect asks in its server dialog for the server
		/// to connect to, where the user would pick the given one.
		/// </summary>
		static void Press(OBDELIXAddinModule module, string caption, string server)
		{
			var control = Control(module, caption);
			if (control == null)
			{
				Console.WriteLine("ribbon '{0}': not shown", caption);
				return;
			}
			Step("press '" + caption + "' to connect to " + server, () => { module.OnRibbonAction(new Clicked(control.Id), false); return "done"; });
			Console.WriteLine("connection: {0} (the ribbon button reads '{1}')", control.Caption == "Disconnect" ? "connected" : "not connected", control.Caption);
		}

		static void Calculate(Excel excel, ADXXLLModule module, int row, int column, string function, params object[] arguments)
		{
			var cell = new OBDELIXExcelRef(row - 1, column - 1, row - 1, column - 1, IntPtr.Zero);
			var value = module.CallFunction(function, cell, arguments);
			excel.Values[(row, column)] = value;
			var shown = value is object[,] block ? string.Join(" | ", block.Cast<object>()) : value;
			Console.WriteLine("{0} ={1}(\"{2}\") gives \"{3}\"", cell.ConvertToA1Style(), function, string.Join("\", \"", arguments), shown);
		}

		/// <summary>
		/// What an installer does for the Workflow plug-in: lists it where the Gdm add-in's Plugins
		/// reads Excel plug-ins (its assembly stands in the folder the host runs from).
		/// </summary>
		static void RegisterWorkflowPlugin()
		{
			var type = typeof(ObteTo.Gdm.Workflow.Office.GdmExcelPlugin);
			using (var key = Registry.CurrentUser.CreateSubKey(@"Software\ObteTo\GDM6\Xla\Plugins\Workflow"))
			{
				key.SetValue("AssemblyName", Path.GetFileName(type.Assembly.Location));
				key.SetValue("ClassName", type.FullName);
				key.SetValue("Name", "Workflow");
				key.SetValue("Flags", "1");
			}
		}
	}
}
