/*
 * Provides shared static state and helpers for the workflow module. Plugin, Manager and
 * IsOpsVersion are never assigned in this class, so ActiveDesigner and ActiveStepFactory return
 * null until Plugin is set elsewhere; in that case SyncErrorList and SyncProperties do nothing.
 * Extension methods fill report-control rows with job state and priority, rewrite workflow XML
 * into import text, and compress or decompress diagram strings. Every Load* method forwards to
 * GlobalResources with a single ResourceManager that the static constructor builds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using MindFusion.Diagramming;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using XtremeReportControl;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Workflow.Steps;
using System.Resources;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
	static class ResModule
	{
		internal const string GCM_PLUGIN_ID = "DAD0D815-B1A7-4D99-8592-A48F7878D723";
		private static readonly System.Resources.ResourceManager _Resources;

		/// <summary>
		/// Runs once before first use and binds the manager to the embedded resource set in this
		/// assembly; every Load* overload shares it.
		/// </summary>
		static ResModule()
		{
            _Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Workflow.Properties.Resources", typeof(ResModule).Assembly);
		}

		internal static GdmPlugin Plugin;
		internal static WorkflowManager Manager;
		internal static bool IsOpsVersion;

		internal const string GWF_SERVER_URL = "GWF_SERVER_URL";
		internal const string GWF_CLIENT_URL = "GWF_CLIENT_URL";

		internal const string DEFAULT_MONITOR = "HistoryMonitor";

		/// <summary>
		/// Uses LINQ Cast on diagram.Items, which throws if any item is not a DiagramItem.
		/// </summary>
		public static void SelectAll(this Diagram diagram)
		{
			diagram.Items.Cast<DiagramItem>().ForEach(p => p.Selected = true);
		}

		/// <summary>
		/// Both branches set the same four properties, so switching an existing item between states
		/// overwrites them all: disabled gives icon 1761, value 1 and a tooltip, while enabled
		/// gives icon 0, value 0 and an empty tooltip.
		/// </summary>
		public static void SetJobState(this ReportRecordItem item, bool disabled)
		{
			if (disabled)
			{
				item.Icon = 1761; item.GroupCaption = "Disabled"; item.Value = 1; item.Tooltip = "Job is disabled"; 
			}
			else
			{
				item.Icon = 0; item.GroupCaption = "Enabled"; item.Value = 0; item.Tooltip = string.Empty;
            }
		}

		/// <summary>
		/// Null-conditional, so these do nothing while no designer is active or Plugin is null.
		/// </summary>
		internal static void SyncErrorList()
		{
			ActiveDesigner?.SyncErrorList();
		}

		internal static void SyncProperties()
		{
			ActiveDesigner?.SyncProperties();
		}

		internal static frmDesigner ActiveDesigner
		{
			get { return Plugin?.ActiveDesigner; }
		}

		internal static StepFactory ActiveStepFactory
		{
			get { return Plugin?.ActiveStepFactory; }
		}

		/// <summary>
		/// Replaces exact text only, at every occurrence. For example, `&lt;workflow name="a"
		/// xmlns:xsi=… xmlns:xsd=…&gt;` becomes `&lt;workflow create="true" overwrite="true"
		/// abort="true" name="a" &gt;`. A tag written as `&lt;workflow&gt;` with no space,
		/// namespaces in another order, or a declaration with another encoding is left untouched.
		/// </summary>
		internal static string GetAsGdmxText(this string wfText)
		{
			return wfText
				.Replace("<workflow ", "<workflow create=\"true\" overwrite=\"true\" abort=\"true\" ")
				.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", string.Empty)
				.Replace("<?xml version=\"1.0\" encoding=\"us-ascii\"?>", string.Empty);
		}

		/// <summary>
		/// Returns the compressed text when Compress reports success, and otherwise the input
		/// unchanged, so the result alone does not show which happened.
		/// </summary>
		internal static string CompressDiagram(this string diagram)
		{
			return Ixbetia.WinAGL.WinGlobals.Compress(diagram, out string compressed) ? compressed : diagram;
		}

		/// <summary>
		/// Uses the same fallback in reverse: if Decompress fails, the input string is returned.
		/// </summary>
		internal static string DecompressDiagram(this string diagram)
		{
			return Ixbetia.WinAGL.WinGlobals.Decompress(diagram, out string decompressed) ? decompressed : diagram;
		}

		/// <summary>
		/// For example, High gives icon 1810, GroupPriority 1 and GroupCaption "Priority: High".
		/// Normal, and any value not listed, gives icon 0, tooltip "Normal" and GroupPriority 5.
		/// </summary>
		internal static void SetPriority(this ReportRecordItem item, JobPriority priority)
		{
			switch (priority)
			{
				case JobPriority.Lowest: item.Icon = 1813; item.Tooltip = "Lowest"; item.GroupPriority = 4; break;
				case JobPriority.Low: item.Icon = 1809; item.Tooltip = "Low"; item.GroupPriority = 3; break;
				case JobPriority.High: item.Icon = 1810; item.Tooltip = "High"; item.GroupPriority = 1; break;
				case JobPriority.Highest: item.Icon = 1812; item.Tooltip = "Highest"; item.GroupPriority = 0; break;
				default: item.Icon = 0; item.Tooltip = "Normal"; item.GroupPriority = 5; break;
			}
			// GroupCaption is built from the Tooltip just chosen, so it has to follow the switch;
			// Value stores the enum's integer.
			item.Value = (int)priority; item.GroupCaption = "Priority: " + item.Tooltip; item.Caption = string.Empty;
		}

		/// <summary>
		/// Assigns nothing despite its name: it maps a state to an icon number, 1731 for Running or
		/// Waiting, 1516 for Aborted, Cancelled or Completed, and 1700 otherwise.
		/// </summary>
		internal static int SetIcon(this ExecutionState state)
		{
			switch (state)
			{
				case ExecutionState.Running: case ExecutionState.Waiting: return 1731;
				case ExecutionState.Aborted: case ExecutionState.Cancelled: case ExecutionState.Completed: return 1516;
				default: return 1700;
			}
		}

		/// <summary>
		/// These overloads differ only in which GlobalResources method they call with _Resources;
		/// behaviour for a missing key is decided there.
		/// </summary>
		public static string LoadResData(string key)
		{
			return GlobalResources.LoadResData(_Resources, key);
		}

		public static string LoadResData(string key, Encoding encoding)
		{
			return GlobalResources.LoadResData(_Resources, key, encoding);
		}

		public static byte[] LoadResBytes(string key)
		{
			return GlobalResources.LoadResBytes(_Resources, key);
		}

		public static UnmanagedMemoryStream LoadResStream(string key)
		{
			return GlobalResources.LoadResStream(_Resources, key);
		}

		/// <summary>
		/// Overloads taking ImageSize default to Small; the Size overloads take explicit dimensions
		/// instead.
		/// </summary>
		public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResImage(_Resources, key, state, size);
		}

		public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, state, size);
		}

		public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResImage(_Resources, key, size);
		}

		public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
		}

		public static Image LoadResImage(string key, Size size)
		{
			return GlobalResources.LoadResImage(_Resources, key, size);
		}

		public static Bitmap LoadResBitmap(string key, Size size)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
		}

		public static Image LoadResIconImage(string key)
		{
			return GlobalResources.LoadResIconImage(_Resources, key);
		}
		
		public static Bitmap LoadResIconBitmap(string key)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key);
		}

		public static Image LoadResIconImage(string key, ImageSize size)
		{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
		}

		public static Bitmap LoadResIconBitmap(string key, ImageSize size)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
		}

		public static Image LoadResIconImage(string key, Size size)
		{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
		}

		public static Bitmap LoadResIconBitmap(string key, Size size)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
		}

		public static Icon LoadResIcon(string key)
		{
			return GlobalResources.LoadResIcon(_Resources, key);
		}

		public static Icon LoadResIcon(string key, ImageSize size)
		{
			return GlobalResources.LoadResIcon(_Resources, key, size);
		}
		
		public static Icon LoadResIcon(string key, Size size)
		{
			return GlobalResources.LoadResIcon(_Resources, key, size);
		}

		public static Cursor LoadResCursor(string key)
		{
			return GlobalResources.LoadResCursor(_Resources, key);
		}

		/// <summary>
		/// Menu strings are looked up by numeric id, optionally under a key, and args are passed on
		/// for formatting.
		/// </summary>
		public static string LoadResMenuString(int id)
		{
			return GlobalResources.LoadResMenuString(_Resources, id);
		}

		public static string LoadResMenuString(int id, params object[] args)
		{
			return GlobalResources.LoadResMenuString(_Resources, id, args);
		}

		public static string LoadResMenuString(string key, int id)
		{
			return GlobalResources.LoadResMenuString(_Resources, key, id);
		}

		public static string LoadResMenuString(string key, int id, params object[] args)
		{
			return GlobalResources.LoadResMenuString(_Resources, key, id, args);
		}

		/// <summary>
		/// Plain strings can be fetched by numeric id or by name, each with an optional args array
		/// passed through.
		/// </summary>
		public static string LoadResString(int id)
		{
			return GlobalResources.LoadResString(_Resources, id);
		}

		public static string LoadResString(int id, params object[] args)
		{
			return GlobalResources.LoadResString(_Resources, id, args);
		}

		public static string LoadResString(string key)
		{
			return GlobalResources.LoadResString(_Resources, key);
		}

		public static string LoadResString(string key, params object[] args)
		{
			return GlobalResources.LoadResString(_Resources, key, args);
		}
	}
}
