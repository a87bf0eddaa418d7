// Does a script's part with 033's scripting objects, and no more: creates the root VbaApp, gives it
// the server on its command line (ServerUri=<uri>), connects, prints the version and the connection
// state, reads one list from the server through a script object (Data.SharedGroups), prints what
// came back or the server's refusal, and disconnects.
// Usage: VbaScript.exe <server uri>, e.g. http://127.0.0.1:8099/ (the server stand-in)
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Vba;

namespace VbaScript
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: VbaScript.exe <server uri>, e.g. http://127.0.0.1:8099/");
				return 2;
			}
			AnswerMessageBoxes();
			try
			{
				var app = new VbaApp();
				app.SetCommandLineParams("ServerUri=" + args[0]);
				Console.WriteLine("command-line server: {0}", app.HasCommandLineServer() ? app.GetCommandLineServer().GetUri() : "none");

				app.Connect();
				Console.WriteLine("connected: {0}", app.Connected);
				PrintException(app);
				// Version, like the server's script objects, connects again when not connected.
				Console.WriteLine("version: {0}", app.Connected ? app.Version : "not read (not connected)");

				if (app.Connected)
				{
					try
					{
						Console.WriteLine("Data.SharedGroups: {0} group(s)", app.Data.SharedGroups.Count);
					}
					catch (Exception e) when (e is SoapException || e is WebException)
					{
						// The server's answer (its fault), raised to the script as the API raises it.
						Console.WriteLine("Data.SharedGroups: refused by the server: {0} ({1})", e.Message, e.GetAPIError());
					}
					PrintException(app);
				}

				app.Disconnect();
				Console.WriteLine("disconnected: connected {0}", app.Connected);
				app.Dispose();
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine("VbaApp threw: {0}", e);
				return 1;
			}
		}

		/// <summary>The last server error the API holds, as a script reads it.</summary>
		static void PrintException(VbaApp app)
		{
			Console.WriteLine("  has exception: {0}{1}", app.HasException, app.HasException ? ": " + app.Exception.Message : "");
		}

		/// <summary>
		/// The user answers the message boxes the client shows (the task dialogs' fallback under
		/// Mono, e.g. the connection error): each one's text is printed and OK pressed.
		/// </summary>
		static void AnswerMessageBoxes()
		{
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToArray())
				{
					var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box);
					Console.WriteLine("  message box '{0}': {1}", box.Text, string.Join(" ", (text ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
					box.DialogResult = DialogResult.OK;
				}
			};
			timer.Start();
		}
	}
}
