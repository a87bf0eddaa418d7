using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Win32;

using Steema.TeeChart;

using Ixbetia;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;

using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.WebSockets;
using ObteTo.DataLibrary;
using Version = System.Version;
using Task = System.Threading.Tasks.Task;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Provides the abstract base for an extended GDM IDE.
	/// </summary>
	/// <remarks>
	/// This class implements a persistent connectivity to a server object and provides 
	/// default user security. These functionalities are available through the 
	/// properties and methods of this class.
	/// </remarks>
	public abstract class IdeAppExt : IdeApp, IGdmAPI, IGdmBaseAPI, IDialogsContext, ISecurityContext, ITransformContext, IOpenIDSyncProvider, ISynchronizeInvoke
	{
#region Private members

		private const int GDB_CMD_ARGS = 1125;
		private const int WM_COPYDATA = 0x004A;
		/// <summary>
		/// A combination of server options; Connect treats the URI as large-data only when all
		/// these bits are set.
		/// </summary>
		private const ServerOption LargeDataOptions = (ServerOption)0x206A;
		// Registry key for extensions.
		public const string REG_EXTENSIONS = @"SOFTWARE\ObteTo\GDM6\Extensions";
		/// <summary>
		/// Collects startup and prefetch errors for GetStartupExceptions; cleared only on
		/// disconnect.
		/// </summary>
		private readonly List<Exception> _Exceptions = new(10);
		
#region Gdm API members

		private GdmActions _API;
		private CancellationTokenSource _CancellationSource;
		private DialogsManager _Dialogs;
		private TypesManager _Types;
		private DataManager _Data;
		private ToolsManager _Tools;
		private SecurityManager _Security;
		private TransformManager _Transforms;
		private IManagedDataActions _ManagedAPI;
		private OpenIDClient _OpenIDClient;
		private Subscriber _Subscriber;
		private readonly List<Subscription> _Subscriptions;
		private bool _IsSubscriptionDue;
		private StoreBase _ServerStore;
		private bool _Connected;
		private DateTime _StartTime;
		private string _Version;
		private bool _Disconnecting;

#endregion

#region Notification members

		private System.Windows.Forms.Timer _DelayTimer;
		private bool _Listening;
		private const int DELAY_INTERVAL = 3000;

#region WebSocket members

		private WebSocket _IdeSocket;
		private System.Windows.Forms.Timer _RetryTimer;
		private bool _OpenedOnce;
		private int _SocketRetries;
		private ConnectionStatus _SocketStatus;

#endregion

#region Server Monitor members

		private const int STATUS_INTERVAL = 5000;
		private System.Windows.Forms.Timer _ServerTimer;
		private bool _ServerTimerIsBusy;
		private ConnectionStatus _ServerStatus;
		private ServerCheckOption _ServerCheckOption;
		private bool _Suspended;

#endregion

#endregion

#endregion

#region Gdm API properties

#region IGdmBaseAPI Members

		GdmBaseActions IGdmBaseAPI.API => API;

#endregion

		/// <summary>
		/// Returns a reference to the generic GDM server actions object.
		/// </summary>
		/// <remarks>
		/// Gets the object created when connecting to a server instance. This object represents a 
		/// server object that is accessible through the Gdm Generic API.
		/// </remarks>
		public GdmActions API
		{
			get { return _API;	}
			protected internal set { _API = value; }
		}
		/// <summary>Provides general server information.</summary>
		/// <remarks>Available only when connected to a central server instance.</remarks>
		public ReadOnlyPropertyItems ServerInfo => _API.ServerInfo;
		/// <summary>Provides server license information.</summary>
		/// <remarks>Available only when connected to a central server instance.</remarks>
		public LicenseControl LicenseControl => _API.LicenseControl;
		/// <summary>Provides server policy information.</summary>
		/// <remarks>Available only when connected to a central server instance.</remarks>
		public PolicyControl PolicyControl => _API.PolicyControl;
		/// <summary>Provides server component information.</summary>
		/// <remarks>Available only when connected to a central server instance.</remarks>
		public FeatureControl FeatureControl => _API.FeatureControl;
		/// <summary>Provides server connectivity information.</summary>
		/// <remarks>Available only when connected to a central server instance.</remarks>
		public ServerUri ServerUri => _API.ServerUri;
		/// <summary>Returns version information of the connected server instance.</summary>
		/// <remarks>
		/// Available only when connected to a central server instance. To verify the API assembly 
		/// version, use <see cref="ObteTo.Gdm.Core.AssemblyInfo.VersionInfo"/>.GDM6 property.
		/// </remarks>
		public Version VersionInfo => _API.VersionInfo;
		/// <summary>Returns the build date of the connected server instance.</summary>
		/// <remarks>
		/// Available only when connected to a central server instance. To verify the API assembly 
		/// build date, use <see cref="ObteTo.Gdm.Core.AssemblyInfo.BuildDate"/>.GDM6 property.
		/// </remarks>
		public virtual DateTime BuildDate => _API.BuildDate;
		/// <summary>Returns the build version of the connected server instance.</summary>
		/// <remarks>
		/// Available only when connected to a central server instance. To verify the API assembly 
		/// build version, use <see cref="ObteTo.Gdm.Core.AssemblyInfo.VersionInfo"/>.GDM6.Build property.
		/// </remarks>
		public virtual string BuildVersion => _API.BuildVersion;

#endregion

#region Service access object properties

		/// <summary>Gets value representing whether the app includes dialogs feature.</summary>
		/// <remarks>This property is <b>True</b> if the app includes the <see cref="Dialogs"/> manager.</remarks>
		public bool HasDialogs => _Dialogs is not null;
		/// <summary>
		/// The setter is a no-op; the manager can only be set through the protected Dialogs
		/// property.
		/// </summary>
		DialogsManager IDialogsContext.Dialogs { get { return _Dialogs; } set { } }
		public DialogsManager Dialogs
		{
			get { return _Dialogs; }
			// Kept in step with the base class so both see the same dialogs manager.
			protected internal set { _Dialogs = value; base.Dialogs = value; }
		}
		/// <summary>Gets value representing whether the app includes transforms feature.</summary>
		/// <remarks>This property is <b>True</b> if the app includes the <see cref="Transforms"/> manager.</remarks>
		public bool HasTransforms => _Transforms is not null;

#endregion

#region Gdm Manager object properties

		TransformManager ITransformContext.Transforms { get { return Transforms; } set {} }
		/// <summary>Provides data transform functionality.</summary>
		/// <remarks><see cref="TransformManager"/> is a client-side manager that provides 
		/// functionality to export and import information objects such that they can be 
		/// transported over to other IT systems.</remarks>
		public TransformManager Transforms
		{
			get { return _Transforms; }
			protected internal set { _Transforms = value; }
		}
		/// <summary>Gets value representing whether the app includes security feature.</summary>
		/// <remarks>This property is <b>True</b> if the app includes the <see cref="Security"/> manager.</remarks>
		public bool HasSecurity => _Security is not null;
		SecurityManager ISecurityContext.Security { get { return Security; } set {} }
		/// <summary>Provides user account and role functionality.</summary>
		/// <remarks><see cref="SecurityManager"/> is a client-side manager that provides functionality 
		/// to authenticate user and control access rights to user and feature methods.</remarks>
		public SecurityManager Security
		{
			get { return _Security; }
			protected internal set { _Security = value; }
		}
		public TypesManager Types
		{
			get { return _Types; }
			protected internal set { _Types = value; }
		}
		public DataManager Data
		{
			get { return _Data; }
			// Data also acts as the managed-data API, so the two never differ.
			protected internal set { _Data = value; _ManagedAPI = value; }
		}
		/// <summary>Provides limited control of server tools.</summary>
		/// <remarks><see cref="ToolsManager"/> is a client-side manager through which the client 
		/// environment can interface with server tools.</remarks>
		public ToolsManager Tools
		{
			get { return _Tools; }
			protected internal set { _Tools = value; }
		}

#endregion

#region Client Services Properties

		/// <summary>Provides local data management functionality.</summary>
		/// <remarks><see cref="IManagedDataActions"/> is a client-side set of functions 
		/// for marshalling and managing datasets that will be bound to ADO.NET objects.</remarks>
		public IManagedDataActions ManagedAPI => _ManagedAPI;

#endregion

#region Generic API Properties

        /// <summary>Gets whether the current app is connected to a server.</summary>
        public override bool Connected => _Connected;
		/// <summary>Provides server timezone information.</summary>
		public string TimeZone => Base.TimeZone.ServerTimeZone;
		/// <summary>Returns version information of the app.</summary>
		/// <remarks>
		/// Available only when connected to a central server instance. To verify the assembly 
		/// version of the app, use <see cref="ObteTo.Gdm.Core.AssemblyInfo.VersionInfo"/>.Current property.
		/// </remarks>
		public override string Version => _Version;
		/// <summary>Gets the time this app was initialized.</summary>
		public override DateTime StartTime => _StartTime;
		/// <summary>A value indicating whether the server is online.</summary>
		/// <remarks>
		/// This property indicates whether the server is reachable. Available only when the 
		/// <see cref="IdeAppOption.MonitorServerStatus"/> option is used. Suggested actions include 
		/// displaying an appropriate message to the user, calling the LogoffUser method and 
		/// leaving the context or application.
		/// </remarks>
		public override bool IsServerOnline => Connected && (!Options.HasFlag(IdeAppOption.MonitorServerStatus) || ServerStatus == ConnectionStatus.Online);
		/// <summary>A value indicating whether the alert socket is connected to the server.</summary>
		/// <remarks>
		/// This property indicates whether connectivity to the server is alive and ready to recieve 
		/// notifications. Suggested actions include displaying an appropriate message to the user, 
		/// calling the LogoffUser method, Abandoning all asynchronous operations and exiting the 
		/// program.
		/// </remarks>
		public override bool IsSocketOnline => Connected && SocketStatus == ConnectionStatus.Online && Listening;

#region Dialog Properties

		/// <summary>Displays general server information on a dialog.</summary>
		public void ShowServerInfo(IWin32Window owner = null)
		{
			Dialogs.ShowServerInfo(ServerInfo, owner);
		}
		/// <summary>Displays server license information on a dialog.</summary>
		public void ShowLicenseInfo(IWin32Window owner = null)
		{
			Dialogs.ShowLicenseInfo(LicenseControl, owner);
		}
		/// <summary>Displays server license agreement on a dialog.</summary>
		public void ShowLegalInfo(IWin32Window owner = null)
		{
			string agreement = null;

			using (new WaitCursor())
			{
				// The wait cursor covers only the server call, not the dialog that follows.
				if (API.SupportsAgreements)
					agreement = API.GetLicenseAgreement();
			}

			if (!string.IsNullOrEmpty(agreement))
				Dialogs.ShowAgreement(agreement, owner);
			else
				TaskDialog.Show(ResModule.LoadResString(284), TaskDialogIcon.Information);
		}

#endregion

#endregion

#region Gdm API methods

#region Event Handlers

		private void Transforms_OnImport(object sender, ExecutionEventArgs e)
		{
			if (!Connected || e.Method != ExecutionMethod.Imported)
				return;

			using (new WaitCursor())
			{
				// Get the format of the imported data.
				TransformFormat format = (TransformFormat)e.Item;
				// Get the uris of the imported objects.
				string[] uris = (e.Data as IEnumerable<string>).ToArray();
				
				switch (format)
				{
					case TransformFormat.GDMXGD21:
						// Get the meta-types effected by the import.
						MetaType type = UriBase.QueryMetaTypeUris(uris);
						// Reset the effected metatypes to sync data.
						Types.ResetTypes(type);

						// Templates are cached apart from the meta-types, so they need their own reset.
						if (type.HasFlag(MetaType.Templates))
							Types.ResetTemplates();
						// Formulas and groups are matched by URI scheme because the meta-type
						// flags do not cover them.
						if (uris.ContainsLike(u => u, "formula://*", true))
							Types.ResetFormulas();
						if (uris.ContainsLike(u => u, "group://*", true))
							Data.ResetGroups(GroupKind.All);
						break;
					case TransformFormat.SettingStore:
						Types.ResetQuickLists(QuickType.Preference | QuickType.SettingStore | QuickType.SettingItem);
						break;
					case TransformFormat.Tool:
						// Each chart kind keeps its own action scripts cache, so only the kinds
						// whose scripts were imported are refreshed.
						if (uris.ContainsLike(u => u, "actionscript://series/*", true))
							SeriesDataChart.RefreshActionScripts();
						if (uris.ContainsLike(u => u, "actionscript://curve/*", true))
							CurveDataChart.RefreshActionScripts();
						if (uris.ContainsLike(u => u, "actionscript://matrix/*", true))
							MatrixDataChart.RefreshActionScripts();
						if (uris.ContainsLike(u => u, "actionscript://structure/*", true))
							StructureDataChart.RefreshActionScripts();
						if (uris.ContainsLike(u => u, "actionscript://vector/*", true))
							VectorDataChart.RefreshActionScripts();
						break;
				}
			}
		}

#endregion

#region Application Launch Methods

		/// <summary>
		/// Launches the notification service (Gdmns) on the system and 
		/// refreshes notifications.
		/// </summary>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdmns is already running in the system, use the <see cref="ServerUri.RefreshNotifications"/> 
		/// method to refresh the subscriptions of the app.
		/// </remarks>
		public TriState LaunchNotificationsService()
		{
			// Without a connection Gdmns starts without a server argument.
			return LaunchNotificationsService(Connected ? ServerUri.GetUri() : null);
		}
		/// <summary>
		/// Launches the notification service (Gdmns) on the system and 
		/// establishes a connection to the specified server instance.
		/// </summary>
		/// <param name="serverUri">The server URI to examine.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdmns is already running in the system, use the <see cref="ServerUri.RefreshNotifications"/> 
		/// method to refresh the subscriptions of the app.
		/// </remarks>
		public TriState LaunchNotificationsService(string serverUri)
		{
			// If the notifications service is disabled, exit.
			if (GroupPolicies.DisableNotificationsService)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				return TriState.False;
			}

			// If the notifications service does not exists, exit.
			string fp = GetExtensionPath("Notifications");
			if (!File.Exists(fp))
				return TriState.False;

			try
			{
				// If the notification service is already running, exit.
				if (Process.GetProcessesByName("Gdmns").Any(process => (process.Id.IsCurrentUserProcess() && process.MainModule.FileName.Equals(fp, StringComparison.OrdinalIgnoreCase))))
					return TriState.Default;

				string cmd = "-splash";
				if (!string.IsNullOrEmpty(serverUri))
					cmd += " /server:\"" + StripQuotes(serverUri) + "\"";

				// The log switch is passed on so the companion program logs like this one.
				string log = CommandLineArgs.Current.GetParamValue("/log:");
				if (!string.IsNullOrWhiteSpace(log))
					cmd += " /log:" + log;

				Process.Start(fp, cmd);
				return TriState.True;
			}
			catch (Exception err)
			{
				Logger.Add(err, "LaunchNotificationsService");
			}

			return TriState.False;
		}
		/// <summary>
		/// Returns a value indicating whether the <see cref="LaunchNotificationsService()"/> 
		/// method is successfully called to initiate Gdmns on the system.
		/// </summary>
		public bool IsNotificationsServiceRunning()
		{
			// If the notifications service is disabled, exit.
			if (GroupPolicies.DisableNotificationsService)
				return false;

			// If the notifications service does not exists, exit.
			string fp = GetExtensionPath("Notifications");
			if (!File.Exists(fp))
				return false;

			try
			{
				// If the notification service is already running, exit.
				if (Process.GetProcessesByName("Gdmns").Any(process => (process.Id.IsCurrentUserProcess() && process.MainModule.FileName.Equals(fp, StringComparison.OrdinalIgnoreCase))))
					return true;
			}
			catch (Exception err)
			{
				Logger.Add(err, "IsNotificationsServiceRunning");
			}

			return false;
		}
		/// <summary>Verifies if Gdb (Dashboard) is already running in the system.</summary>
		/// <returns>A value indicating the result of the operation.</returns>
		public bool IsDashboardRunning()
		{
			return IsDashboardRunning(Connected ? ServerUri.GetUri() : null);
		}
		/// <summary>Verifies if Gdb (Dashboard) is already running in the system.</summary>
		/// <param name="serverUri">A connection URI to verify against.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, use the <see cref="ServerUri.Load()"/> 
		/// method to command it to change the connection.
		/// </remarks>
		public bool IsDashboardRunning(ServerUri serverUri)
		{
			return IsDashboardRunning(serverUri.GetUri());
		}
		/// <summary>Verifies if Gdb (Dashboard) is already running in the system.</summary>
		/// <param name="serverUri">A connection URI to verify against.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, use the <see cref="ServerUri.Load()"/> 
		/// method to command it to change the connection.
		/// </remarks>
		public bool IsDashboardRunning(string serverUri)
		{
			// If the dashboard is disabled, exit.
			if (GroupPolicies.DisableDashboard)
				return false;

			// If the dashboard service does not exists, exit.
			string fp = GetExtensionPath("Dashboard");
			if (!File.Exists(fp))
				return false;
			 
			Process[] processes = Process.GetProcessesByName("Gdb");
			string srv = UriBase.GetParameter(serverUri, "Name");

			Process gdb = null;
			try
			{
				// MainModule can throw for processes that cannot be read; the catch then ends the
				// scan and only a match found before it counts.
				foreach (Process process in processes.Where(p => (p.Id.IsCurrentUserProcess() && p.MainModule.FileName.Equals(fp, StringComparison.OrdinalIgnoreCase))))
				{
					string cookie = null;

					if (!string.IsNullOrEmpty(srv))
					{
						process.FindWindowHandle(h =>
						{
							cookie = GdmGlobals.GetAppCookie(h, "GdbServer", 512);
							return (!string.IsNullOrEmpty(cookie));
						});

						// A Gdb window whose cookie names the same server counts as running right
						// away.
						if (string.Compare(srv, cookie, StringComparison.OrdinalIgnoreCase) == 0)
						{
							return true;
						}
					}

					// Otherwise the first Gdb of this user with no server cookie counts as
					// running; one bound to another server does not.
					if (string.IsNullOrEmpty(cookie) && gdb is null)
					{
						gdb = process;
					}
				}
			}
			catch (Exception err)
			{
				Logger.Add(err, "IsDashboardRunning");
			}

			return (gdb is not null);
		}
		/// <summary>Launches Gdb (Dashboard) on the system.</summary>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, the app instance will be promoted to the foreground.
		/// </remarks>
		public TriState LaunchDashboard()
		{
			return LaunchDashboard(Connected ? ServerUri : null, null, null);
		}
		/// <summary>Launches Gdb (Dashboard) on the system with the specified monitor location and options.</summary>
		/// <param name="monitor">The monitor location to launch.</param>
		/// <param name="options">The monitor options.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, the app instance will be promoted to the foreground. In that 
		/// event, the <b>monitor</b> and <b>options</b> will be transferred through the System.
		/// </remarks>
		public TriState LaunchDashboard(string monitor, string options)
		{
			return LaunchDashboard(Connected ? ServerUri : null, monitor, options);
		}
		/// <summary>Launches Gdb (Dashboard) on the system with the specified server URI, monitor location and options.</summary>
		/// <param name="serverUri">The server URI to specify or modify a connection to make.</param>
		/// <param name="monitor">The monitor location to launch.</param>
		/// <param name="options">The monitor options.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, the app instance will be promoted to the 
		/// foreground and its connection will be changed.
		/// </remarks>
		public TriState LaunchDashboard(string serverUri, string monitor, string options)
		{
			return LaunchDashboard(new ServerUri(serverUri), monitor, options);
		}
		/// <summary>Launches Gdb (Dashboard) on the system with the specified server URI, monitor location and options.</summary>
		/// <param name="serverUri">A server URI to specify or modify a connection to when Gdb is launched.</param>
		/// <param name="monitor">The monitor location to launch.</param>
		/// <param name="options">The monitor options.</param>
		/// <returns>A value indicating the result of the operation.</returns>
		/// <remarks>
		/// If Gdb is already running in the system, the app instance will be promoted to the 
		/// foreground, its connection will be changed, and the <b>monitor</b> and <b>options</b>
		/// will be transferred through the System.
		/// </remarks>
		public TriState LaunchDashboard(ServerUri serverUri, string monitor, string options)
		{
			// If the dashboard is disabled, exit.
			if (GroupPolicies.DisableDashboard)
			{
				ErrorDialog.Show(GenericError.FeatureDenied);
				return TriState.False;
			}

			// If the dashboard service does not exists, exit.
			string fp = GetExtensionPath("Dashboard");
			if (!File.Exists(fp))
				return TriState.False;
			 
			try
			{
				Process[] processes = Process.GetProcessesByName("Gdb");
				// Without a server name no window is matched, so a new Gdb is always started.
				string srv = serverUri?.GetParameter("Name");

				IntPtr hWnd = IntPtr.Zero;
				foreach (Process process in processes.Where(p => (p.Id.IsCurrentUserProcess() && p.MainModule.FileName.Equals(fp, StringComparison.OrdinalIgnoreCase))))
				{
					string cookie = null;

					if (!string.IsNullOrEmpty(srv))
					{
						IntPtr handle = process.FindWindowHandle(h =>
							{
								cookie = GdmGlobals.GetAppCookie(h, "GdbServer", 512);
								return (!string.IsNullOrEmpty(cookie));
							});

						if (string.Compare(srv, cookie, StringComparison.OrdinalIgnoreCase) == 0)
						{
							hWnd = handle;
							break;
						}
					}
				}

				string args = string.Empty;

				// A new instance gets the server argument; a running one already has it, so it is
				// left out.
				if (hWnd == IntPtr.Zero)
					args = "/server:\"" + StripQuotes(serverUri?.GetUri()) + "\"";

				// Monitor and options are sent only as a pair; if either is blank both are left
				// out.
				if (!string.IsNullOrWhiteSpace(monitor) && !string.IsNullOrWhiteSpace(options))
					args += " /monitor:\"" + monitor + "\" /options:\"" + options + "\"";

				if (hWnd != IntPtr.Zero)
				{
					if (hWnd.IsIconic())
						hWnd.ShowWindow(WindowStyle.RESTORE);
					else
						hWnd.SetForegroundWindow();

					// A running instance with nothing to do is only brought to the front.
					if (string.IsNullOrWhiteSpace(args))
						return TriState.Default;

					var send = new COPYDATASTRUCT { dwData = new IntPtr(100), lpData = args };
					// The byte count includes a terminating zero and uses the system ANSI code
					// page to match the string marshalled in lpData.
					send.cbData = Encoding.Default.GetBytes(send.lpData).Length + 1;

					// GDB_CMD_ARGS goes as wParam so Gdb can tell this command-line message from
					// other WM_COPYDATA senders.
					hWnd.SendMessage(WM_COPYDATA, GDB_CMD_ARGS, ref send);
					return TriState.Default;
				}

				args = "-splash " + args;

				string log = CommandLineArgs.Current.GetParamValue("/log:");
				if (!string.IsNullOrWhiteSpace(log))
					args += " /log:" + log;

				Process.Start(fp, args);
				return TriState.True;
			}
			catch (Exception err)
			{
				Logger.Add(err, "LaunchDashboard");
			}

			return TriState.False;
		}
		private static string StripQuotes(string value)
		{
			return value?.Replace("\"", string.Empty);
		}
		/// <summary>Returns a value indicating whether the specified application is installed.</summary>
		/// <param name="key">An application key in the Extensions registry.</param>
		public static bool IsExtensionInstalled(string key)
		{
			return File.Exists(GetExtensionPath(key));
		}
		/// <summary>Returns the file path of the specified application.</summary>
		/// <param name="key">An application key in the Extensions registry.</param>
		public static string GetExtensionPath(string key)
		{
			// The registry is checked first; the fixed file names are used only for the four known
			// keys when it has no entry.
			string filePath = GetExtensionPath(GdmGlobals.ProductIsPerMachine ? RegistryHive.LocalMachine : RegistryHive.CurrentUser, key);
			if (filePath is not null)
				return filePath;

			if (string.Compare(key, "Dashboard", StringComparison.OrdinalIgnoreCase) == 0)
				return Path.Combine(GdmGlobals.ProductFolder, "Gdb.exe");

			if (string.Compare(key, "Notifications", StringComparison.OrdinalIgnoreCase) == 0)
				return Path.Combine(GdmGlobals.ProductFolder, "Gdmns.exe");

			if (string.Compare(key, ".NET Scripting", StringComparison.OrdinalIgnoreCase) == 0)
				return Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.Run.exe");

			if (string.Compare(key, "ExcelAddIn", StringComparison.OrdinalIgnoreCase) == 0)
				return Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.ExcelAddIn.dll");

			return null;
		}
		private static string GetExtensionPath(RegistryHive hive, string key)
		{
			var reg = new Ixbetia.WinAGL.Registry { Hive = hive, Section = REG_EXTENSIONS };
			// Section names are matched without regard to case; the first one with an AssemblyName
			// wins.
			var sections = reg.GetSections().Where(sec => string.Compare(sec, key, StringComparison.OrdinalIgnoreCase) == 0);
			foreach (string section in sections)
			{
				reg.Section = $@"{REG_EXTENSIONS}\{section}";
				string name = reg.GetValue("AssemblyName") as string;
				if (name is not null)
					return Path.Combine(reg.GetValue("AssemblyPath") as string ?? GdmGlobals.BinFolder, name);
			}

			return null;
		}

#endregion

#region Management Methods

		private void ExecSuperFetch()
		{
			Logger.Add("Executing SuperFetch...");
			Logger.StartTimer("SuperFetch Execution");

			API.OnException += SuperFetch_OnException;

			using (new WaitCursor())
			{
				// Abort cancels this source, but a task that has already started does not see the
				// token, so cancelling only stops tasks not yet started.
				_CancellationSource = new CancellationTokenSource();

				try
				{
					// Timezone, policy and licence are fetched first and in parallel; each task
					// only touches a property so its getter loads and caches the value.
					Task[] tasks =
					{
						Task.Run(() => (API.TimeZone is not null), _CancellationSource.Token),
						Task.Run(() => (API.PolicyControl is not null), _CancellationSource.Token),
						Task.Run(() => (API.LicenseControl is not null), _CancellationSource.Token)
					};
					// WaitAll throws one AggregateException; it is kept with the startup
					// exceptions and login continues.
					Task.WaitAll(tasks);
				}
				catch (Exception err)
				{
					_Exceptions.Add(err);
				}

				try
				{
					List<Task<bool>> tasks = new List<Task<bool>>();
					
					if (Options.HasFlag(IdeAppOption.PreCache))
					{
						// Tasks not added to the list run without being awaited; they may still be
						// loading when this method returns, and their faults are not collected.
						Task.Run(() => (Types.ModelTypes is not null), _CancellationSource.Token);
						tasks.Add(Task.Run(() => (Types.Categories is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Types.TemplateViews is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Types.Templates is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Types.DataSuppliers is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Types.DataPackages is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Data.LocalGroups is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Data.SharedGroups is not null), _CancellationSource.Token));
						tasks.Add(Task.Run(() => (Data.GlobalGroups is not null), _CancellationSource.Token));
						if (API.SupportsFormulas)
							tasks.Add(Task.Run(() => (Types.Formulas is not null), _CancellationSource.Token));
					}
					
					if (!Options.HasFlag(IdeAppOption.NoEnvironment))
					{
						tasks.Add(Task.Run(() => (Types.CalendarTypes is not null), _CancellationSource.Token));
						Task.Run(() => (Types.TimeZoneTypes is not null), _CancellationSource.Token);
					}
					
					if (Options.HasFlag(IdeAppOption.SuperFetch))
                    {
						Task.Run(() => (Types.DataTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.AccessTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.GroupTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.IdentityTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.EventTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.EventStatusTypes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.NotificationEvents is not null), _CancellationSource.Token);
						Task.Run(() => (Types.CurrencyProviders is not null), _CancellationSource.Token);
						Task.Run(() => (Types.PeriodCodes is not null), _CancellationSource.Token);
						Task.Run(() => (Types.TimeZones is not null), _CancellationSource.Token);
						Task.Run(() => (Types.Units is not null), _CancellationSource.Token);
						Task.Run(() => (Types.Resources is not null), _CancellationSource.Token);
					}

					Task[] tasks2 = tasks.ToArray();
					Task.WaitAll(tasks2);
				}
				catch (Exception err)
				{
					_Exceptions.Add(err);
				}
				finally
				{
					// Cleared after the prefetch waits, so an Abort during DoSuperFetch has
					// nothing to cancel.
					_CancellationSource?.Dispose();
					_CancellationSource = null;
				}

				try
				{
					// Receives the same list as GetStartupExceptions, so overrides can add their
					// own startup errors.
					DoSuperFetch(_Exceptions);
				}
				catch (Exception err)
				{
					_Exceptions.Add(err);
				}
			}

			// The handler is detached outside the wait cursor, after all awaited tasks finish;
			// exceptions raised later by unawaited tasks are not collected.
			API.OnException -= SuperFetch_OnException;

			Logger.StopTimer("SuperFetch Execution");
		}
		private void ExecBuildActions()
		{
			if (GroupPolicies.DisableActionScripts)
				return;

			Logger.Add("Building Actions...");

			_CancellationSource = new CancellationTokenSource();

			try
			{
				// The chart action scripts are loaded in the background and not awaited, so
				// Initialize does not block on them.
				Task[] tasks =
				{
					Task.Run(() => (SeriesDataChart.ActionScripts is not null), _CancellationSource.Token),
					Task.Run(() => (CurveDataChart.ActionScripts is not null), _CancellationSource.Token),
					Task.Run(() => (MatrixDataChart.ActionScripts is not null), _CancellationSource.Token),
					Task.Run(() => (StructureDataChart.ActionScripts is not null), _CancellationSource.Token),
					Task.Run(() => (VectorDataChart.ActionScripts is not null), _CancellationSource.Token)
				};
			}
			catch (Exception err)
			{
				_Exceptions.Add(err);
			}
			finally
			{
				_CancellationSource?.Dispose();
				_CancellationSource = null;
			}
		}

		protected override void Abort()
		{
			// Null outside a prefetch, so an abort at other times only reaches the base class.
			_CancellationSource?.Cancel();

			base.Abort();
		}

		/// <summary>Called when <see cref="SuperFetch"/> is called.</summary>
		/// <remarks>
		/// This method is called at the end of <see cref="SuperFetch"/> after tasks carried 
		/// by the internal fetch method are completed.</remarks>
		protected virtual void DoSuperFetch(List<Exception> exceptions)
		{
		}

		private void SuperFetch_OnException(object sender, ExceptionEventArgs e)
		{
			Logger.Add(e);
			_Exceptions.Add(e.Exception);
		}

#endregion

#region Notification Methods

		/// <summary>Starts listening to server notifications.</summary>
		protected internal virtual void StartNotifications()
		{
			// Returns early while the socket is online, so a server-status change to Online does
			// not tear down a working socket.
			if (_SocketStatus == ConnectionStatus.Online)
				return;

			// The old subscriber and socket are always cleared first, so a restart never leaves
			// two sockets or a stale subscriber id on the server.
			StopNotifications();

			// A direct subscriber with no subscriptions has nothing to listen for, so no socket is
			// opened.
			if (!_Connected || (_Subscriber.IsDirect && !_Subscriber.HasSubscriptions))
				return;

			// The id is reset to 0 before UpdateSubscriber so the server registers a new
			// subscriber and returns the id used to connect the socket.
			_Subscriber.Id = 0;
			_Subscriber.Name = _API.ServerUri.ClientName;
			_Subscriber.Description = _API.ServerUri.Username;

			if (_Subscriber.IsDirect)
			{
				AddStatusLog("Registering subscriber...");
				if (_API.UpdateSubscriber(ref _Subscriber))
				{
					_IsSubscriptionDue = false;
					StartWebSockets();
					return;
				}

				if (_API.HasException)
				{
					if (Logger.LoggingLevel == LoggingLevel.All)
					{
						Exception err = _API.Exception;
						AddStatusLog(LoggingLevel.Error, "Subscription error: " + err.Message);
					}

					// Retries start only after the socket has opened at least once; a first-time
					// failure is reported and not retried.
					if (_OpenedOnce)
						StartRetryTimer();
				}
			}
			else
				StartWebSockets();
		}
		/// <summary>Stops listening to server notifications.</summary>
		protected internal virtual void StopNotifications()
		{
			StopDelayTimer();
			StopWebSockets();

			// Deleting the subscriber is skipped while suspended, since the network may be gone;
			// the id is still cleared so the next start registers again.
			if (_Connected && !_Suspended && _Subscriber.Id > 0)
			{
				AddStatusLog("Deleting subscriber...");
				// With MonitorServerStatus the server is contacted only when it is known to be online,
				// to avoid a call that would time out.
				if (!Options.HasFlag(IdeAppOption.MonitorServerStatus) || _ServerStatus == ConnectionStatus.Online)
					_API.DeleteSubscriber(_Subscriber);

				_Subscriber.Id = 0;
			}

			if (_Listening)
				_Listening = !_Disconnecting && (!_Subscriber.IsDirect || _Subscriber.HasSubscriptions);

			_IsSubscriptionDue = false;
		}

		private void StartDelayTimer()
		{
			// Only direct subscribers batch subscription changes; an alert listener has no
			// server-side subscription list.
			if (!_Subscriber.IsDirect || _DelayTimer is not null)
				return;

			// Subscribe and Unsubscribe calls made within 3 s of the first pending change are sent
			// as one server update.
			_DelayTimer = new System.Windows.Forms.Timer { Interval = DELAY_INTERVAL };
			_DelayTimer.Tick += DelayTimer_Tick;
			_DelayTimer.Start();
		}
		private void StopDelayTimer()
		{
			if (_DelayTimer is null)
				return;

			_DelayTimer.Stop();
			_DelayTimer.Tick -= DelayTimer_Tick;
			_DelayTimer = null;
		}
		private void DelayTimer_Tick(object sender, EventArgs e)
		{
			StopDelayTimer();

			if (!_Subscriber.HasSubscriptions)
			{
				StopNotifications();
				return;
			}

			// Id 0 means no subscriber is registered yet, so a full start is needed instead of an
			// update.
			if (_Subscriber.Id == 0)
				StartNotifications();
			else
				UpdateSubscriptions();
		}

		/// <summary>Sends pending subscription changes to the server.</summary>
		protected internal virtual void UpdateSubscriptions()
		{
			// Updates need a live socket and a registered subscriber; otherwise the pending flag
			// stays set and the next start sends the full list.
			if (!_Connected || _SocketStatus != ConnectionStatus.Online || !_IsSubscriptionDue || _Subscriber.Id < 1)
				return;

			AddStatusLog("Updating subscriber...");
			if (_API.UpdateSubscriber(ref _Subscriber))
				_IsSubscriptionDue = false;
		}

		/// <summary>Gets a value indicating whether the app is listening to notifications.</summary>
		public override bool Listening => _Listening && (!_Subscriber.IsDirect || _Subscriber.HasSubscriptions);

		protected internal virtual bool IsSubscribed(string uri)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, uri);
		}
		protected internal virtual bool IsSubscribed(Subscription subscription)
		{
			return Subscriptions.IsSubscribed(_Subscriptions, subscription);
		}

		protected internal virtual void Subscribe(Subscription subscription)
		{
			if (subscription is not null)
				Subscribe(new Subscription[] { subscription });
		}
		protected internal virtual void Subscribe(Subscriptions subscriptions)
		{
			if (subscriptions is not null && subscriptions.Count > 0)
				Subscribe(subscriptions.ToArray());
		}
		protected internal virtual void Subscribe(Subscription[] subscriptions)
		{
			if (subscriptions is null || subscriptions.Length == 0)
				return;

			Subscribe(subscriptions.Select(subscription => new ReadOnlySubscription(subscription)).ToList());
		}
		protected internal virtual void Subscribe(List<ReadOnlySubscription> subscriptions)
		{
			if (subscriptions is null || subscriptions.Count == 0)
				return;

			foreach (ReadOnlySubscription sn in subscriptions)
			{
				// Count references to identical subscriptions.
				Subscription subscription = _Subscriptions.FirstOrDefault(sb => sn.IsIdentical(sb));
				if (subscription is null)
				{
					// A new entry starts at count 1 and is the only case that changes the server
					// list.
					subscription = new Subscription(sn) { Tag = 1 };
					_Subscriptions.Add(subscription);
					_Subscriber.Subscriptions.Add(subscription.EventUri);
					_IsSubscriptionDue = true;
				}
				else
					subscription.Tag = Convert.ToInt32(Conversion.Val(subscription.Tag)) + 1;
			}

			if (_IsSubscriptionDue)
				StartDelayTimer();
		}

		protected internal virtual void Unsubscribe(Subscription subscription)
		{
			if (subscription is not null)
				Unsubscribe(new Subscription[] { subscription });
		}
		protected internal virtual void Unsubscribe(Subscriptions subscriptions)
		{
			if (subscriptions is not null && subscriptions.Count > 0)
				Unsubscribe(subscriptions.ToArray());
		}
		protected internal virtual void Unsubscribe(Subscription[] subscriptions)
		{
			if (subscriptions is null || subscriptions.Length == 0)
				return;

			Unsubscribe(subscriptions.Select(subscription => new ReadOnlySubscription(subscription)).ToList());
		}
		protected internal virtual void Unsubscribe(List<ReadOnlySubscription> subscriptions)
		{
			if (subscriptions is null || subscriptions.Count == 0)
				return;

			// Subscriptions that were never added are ignored, so an unmatched Unsubscribe never
			// drives a count below zero.
			foreach (Subscription subscription in subscriptions.Select(FindSubscription).Where(subscription => subscription is not null))
			{
				subscription.Tag = Convert.ToInt32(Conversion.Val(subscription.Tag)) - 1;
				// The entry and its event URI are removed only when the last reference goes; for
				// example two Subscribe calls need two Unsubscribe calls.
				if (Convert.ToInt32(subscription.Tag) == 0)
				{
					_Subscriptions.Remove(subscription);
					_Subscriber.Subscriptions.Remove(subscription.EventUri);
					_IsSubscriptionDue = true;
				}
			}

			if (_IsSubscriptionDue)
				StartDelayTimer();
		}
		private Subscription FindSubscription(ReadOnlySubscription sn)
		{
			return _Subscriptions.FirstOrDefault(sn.IsIdentical);
		}

		/// <summary>Called when notification is triggered.</summary>
		/// <param name="e">A <see cref="NotificationEventArgs"/> containing the event data.</param>
		protected internal virtual void OnNotification(NotificationEventArgs e)
		{
		}
		protected internal void RaiseOnNotification(NotificationEventArgs e)
		{
			try
			{
				if (InvokeRequired)
				{
					BeginInvoke(new Action<NotificationEventArgs>(OnNotification), new object[] { e });
				}
				else
				{
					OnNotification(e);
				}
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt_RaiseOnNotification");
			}
		}

#region Notification Methods

		/// <summary>Called when a message is received.</summary>
		/// <param name="e">A <see cref="MessageEventArgs"/> containing the event data.</param>
		[CLSCompliant(false)]
		protected internal virtual void OnMessageReceived(MessageEventArgs e)
		{
		}
		private void IdeSocket_MessageReceived(object sender, MessageEventArgs e)
		{
			RaiseOnMessageReceived(e);

			try
			{
				if (e.Kind == MessageKind.Notification)
					RaiseOnNotification(new NotificationEventArgs(Notification.FromJsonMessage(e.Message)));
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt.IdeSocket_MessageReceived");
			}
		}
		[CLSCompliant(false)]
		protected internal void RaiseOnMessageReceived(MessageEventArgs e)
		{
			try
			{
				if (InvokeRequired)
				{
					BeginInvoke(new Action<MessageEventArgs>(OnMessageReceived), new object[] { e });
				}
				else
				{
					OnMessageReceived(e);
				}
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt_RaiseOnMessageReceived");
			}
		}
		[CLSCompliant(false)]
		protected internal virtual void OnMessageSent(MessageEventArgs e)
		{
		}
		private void IdeSocket_MessageSent(object sender, MessageEventArgs e)
		{
			RaiseOnMessageSent(e);
		}
		[CLSCompliant(false)]
		protected internal void RaiseOnMessageSent(MessageEventArgs e)
		{
			try
			{
				if (InvokeRequired)
				{
					BeginInvoke(new Action<MessageEventArgs>(OnMessageSent), new object[] { e });
				}
				else
				{
					OnMessageSent(e);
				}
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt_RaiseOnMessageSent");
			}
		}

#endregion

#region Socket Methods

		private void StartWebSockets()
		{
			try
			{
				string url = ServerUri.GetWebSocketUrl(ServerInfo.GetValue("WEBSOCKET_CLIENT_URL", true));
				Logger.Add("Connecting to websocket: " + url);

				_IdeSocket = new WebSocket(url, "", null, null, "", "", WebSocketVersion.None, null, SslProtocols.Tls12);

				if (ServerUri.IsProxySet)
					_IdeSocket.SetProxy(ServerUri.ProxyServer, ServerUri.ProxyPort);

				_IdeSocket.Opened += IdeSocket_Opened;
				_IdeSocket.MessageSent += IdeSocket_MessageSent;
				_IdeSocket.MessageReceived += IdeSocket_MessageReceived;
				_IdeSocket.Closed += IdeSocket_Closed;
				_IdeSocket.Error += IdeSocket_Error;
				_IdeSocket.Open();
			}
			catch (Exception err)
			{
				RaiseOnSocketError(err);
			}
		}
		private void StopWebSockets()
		{
			StopRetryTimer();

			try
			{
				if (_IdeSocket is not null)
				{
					Logger.Add("Disconnecting from websocket");
					_IdeSocket.Opened -= IdeSocket_Opened;
					_IdeSocket.MessageSent -= IdeSocket_MessageSent;
					_IdeSocket.MessageReceived -= IdeSocket_MessageReceived;
					_IdeSocket.Closed -= IdeSocket_Closed;
					_IdeSocket.Error -= IdeSocket_Error;
					_IdeSocket.Close();
					_IdeSocket = null;
				}
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt_StopWebSockets");
			}

			RaiseOnSocketStatus(ConnectionStatus.Offline);
		}

		private void IdeSocket_Opened(object sender, EventArgs e)
		{
			try
			{
				// A direct subscriber connects with the id the server assigned at registration; an
				// alert listener connects with the login id.
				string id = _Subscriber.IsDirect ? _Subscriber.Id.ToString() : ServerUri.LoginId;
				_IdeSocket.Connect(id);

				RaiseOnSocketStatus(ConnectionStatus.Online);
				AddStatusLog("Socked opened: " + id);

				// After the first open, later socket errors are logged only and not raised to
				// OnSocketError.
				_OpenedOnce = true;
				_Listening = true;
				_SocketRetries = 0;
			}
			catch (Exception err)
			{
				RaiseOnSocketError(err);
			}
		}
		private void IdeSocket_Closed(object sender, ClosedEventArgs e)
		{
			// Close and error events raised during Disconnect are ignored so no retry starts while
			// shutting down.
			if (_Disconnecting)
				return;

			AddStatusLog("Socket closed: " + e.Reason);
			RaiseOnSocketStatus(ConnectionStatus.Offline);

			// Verify the server status immediately.
			if (_ServerTimer is not null)
				ServerTimerTick(_ServerTimer, EventArgs.Empty);

			// The Windows Forms timer must be created on the UI thread, and socket events may
			// arrive on another thread.
			if (InvokeRequired)
				BeginInvoke(new Action(StartRetryTimer));
			else
				StartRetryTimer();
		}
		private void IdeSocket_Error(object sender, WebSockets.ErrorEventArgs e)
		{
			if (_Disconnecting)
				return;

			RaiseOnSocketStatus(ConnectionStatus.Offline);
			RaiseOnSocketError(e.Exception);

			if (InvokeRequired)
				BeginInvoke(new Action(StartRetryTimer));
			else
				StartRetryTimer();
		}

		/// <summary>Called when a socket connection error occurs.</summary>
		/// <param name="e">A <see cref="ExceptionEventArgs"/> containing the event data.</param>
		protected internal virtual void OnSocketError(ExceptionEventArgs e)
		{
		}
		private void RaiseOnSocketError(Exception exception)
		{
			// _IdeSocket may be null when construction failed, so the source then shows an empty
			// URI.
			exception.Source = "WebSocket[" + _IdeSocket?.Uri + "]";

			if (Logger.LoggingLevel == LoggingLevel.All)
				AddStatusLog(LoggingLevel.Error, "Socket error: " + exception.Message);

			// Errors are only reported until the socket has been opened once.
			if (_OpenedOnce)
				return;

			try
			{
				if (InvokeRequired)
					BeginInvoke(new Action<ExceptionEventArgs>(OnSocketError), new object[] { new ExceptionEventArgs(exception) });
				else
					OnSocketError(new ExceptionEventArgs(exception));
			}
			catch (Exception err)
			{
				Logger.Add(err, "IdeAppExt_RaiseOnSocketError");
			}
		}

		private void StartRetryTimer()
		{
			// Only one retry timer runs at a time; repeated close or error events while it is
			// pending do not stack retries.
			if (_RetryTimer is not null)
				return;

			// Increase the retry interval with the number of retries.
			int interval = STATUS_INTERVAL;
			// Retry interval grows with the retry count: 0 to 4 retries wait 5 s, 5 to 10 wait 15
			// s, 11 to 20 wait 30 s, 21 to 30 wait 1 min, 31 to 45 wait 2 min, 46 to 60 wait 3
			// min, and above 60 wait 5 min.
			if (CoreExtensions.IsBetween(_SocketRetries, 5, 10))
				interval = 15000;
			else if (CoreExtensions.IsBetween(_SocketRetries, 11, 20))
				interval = 30000;
			else if (CoreExtensions.IsBetween(_SocketRetries, 21, 30))
				interval = 60000;
			else if (CoreExtensions.IsBetween(_SocketRetries, 31, 45))
				interval = 120000;
			else if (CoreExtensions.IsBetween(_SocketRetries, 46, 60))
				interval = 180000;
			else if (_SocketRetries > 60)
				interval = 300000;

			AddStatusLog("Initiating socket retry..." + Ixbetia.WinAGL.WinGlobals.TimeToStr(interval, 3).Trim());

			_RetryTimer = new System.Windows.Forms.Timer { Interval = interval };
			_RetryTimer.Tick += RetryTimer_Tick;
			_RetryTimer.Start();
		}
		private void StopRetryTimer()
		{
			if (_RetryTimer is null)
				return;

			_RetryTimer.Stop();
			_RetryTimer.Tick -= RetryTimer_Tick;
			_RetryTimer = null;
		}
		private void RetryTimer_Tick(object sender, EventArgs e)
		{
			// While the server monitor reports the server offline the timer keeps ticking without
			// retrying, so the socket reconnects on a later tick once the server is back.
			if (Options.HasFlag(IdeAppOption.MonitorServerStatus) && _ServerStatus != ConnectionStatus.Online)
				return;

			AddStatusLog("Retrying socket...");
			StopRetryTimer();
			// The count resets to zero only when a socket opens, on resume, or on reset, so
			// backoff keeps growing across repeated failures.
			_SocketRetries++;
			StartNotifications();
		}

		/// <summary>Called when the socket status changes.</summary>
		/// <param name="status">A value indicating whether the socket is connected.</param>
		protected virtual void OnSocketStatus(ConnectionStatus status)
		{
		}

		/// <summary>Gets a value indicating whether the alert socket is currently connected.</summary>
		public ConnectionStatus SocketStatus => _SocketStatus;

		protected void RaiseOnSocketStatus(ConnectionStatus status)
		{
			// Only real changes are logged and raised, so repeated offline reports from the
			// socket, server and network paths raise one callback.
			if (_SocketStatus == status)
				return;

			_SocketStatus = status;
			AddStatusLog("Socket status changed...");

			if (InvokeRequired)
				BeginInvoke(new Action<ConnectionStatus>(OnSocketStatus), new object[] { status });
			else
				OnSocketStatus(status);
		}

#endregion

#region Server Monitor Methods

		private void StartServerMonitor()
		{
			if (Options.HasFlag(IdeAppOption.MonitorServerStatus))
			{
				AddStatusLog("Starting server monitor...");
				// Stopping first disposes any earlier timer and sets the status Offline, so the
				// following Online is always a change and starts notifications.
				StopServerMonitor();
				RaiseOnServerStatus(ConnectionStatus.Online);

				_ServerTimer = new System.Windows.Forms.Timer { Interval = STATUS_INTERVAL };
				_ServerTimer.Tick += ServerTimerTick;
				_ServerTimer.Start();
			}
			else
				RaiseOnServerStatus(ConnectionStatus.Online);
		}
		private void StopServerMonitor()
		{
			if (_ServerTimer is not null)
			{
				AddStatusLog("Stopping server monitor...");
				_ServerTimer.Stop();
				_ServerTimer.Tick -= ServerTimerTick;
				_ServerTimer.Dispose();
				_ServerTimer = null;
			}

			_ServerTimerIsBusy = false;
			_ServerCheckOption = ServerCheckOption.None;
			RaiseOnServerStatus(ConnectionStatus.Offline);
		}
		private void ServerTimerTick(object sender, EventArgs e)
		{
			if (_ServerTimerIsBusy || _Disconnecting || !NetworkStatusMonitor.IsAvailable)
				return;

			_ServerTimerIsBusy = true;

			// The callback may run off the UI thread; _ServerTimerIsBusy stays true until it runs,
			// so ticks in between are skipped and checks never overlap.
			ServerUri.CheckServerStatus(ServerUri, _ServerCheckOption, (cs, ex) =>
			{
				// After an offline result the next check is forced, and then only a status
				// carrying both Online and Verified counts as online.
				ConnectionStatus expected = _ServerCheckOption.HasFlag(ServerCheckOption.Service) ? (ConnectionStatus.Online | ConnectionStatus.Ready) : ConnectionStatus.Online;
				cs = cs.HasFlag(expected) ? ConnectionStatus.Online : ConnectionStatus.Offline;

				RaiseOnServerStatus(cs);

				if (cs == ConnectionStatus.Offline)
				{
					// Forcing the next check makes recovery need a verified response, not just a
					// reachable endpoint.
					_ServerCheckOption = ServerCheckOption.Service;
					RaiseOnSocketStatus(cs);

					if (ex is not null && Logger.LoggingLevel == LoggingLevel.All)
						AddStatusLog(LoggingLevel.Error, "Server error: " + ex.Message);
				}
				else
					_ServerCheckOption = ServerCheckOption.None;

				_ServerTimerIsBusy = false;
			});
		}

		/// <summary>Called when the server status changes.</summary>
		/// <param name="status">A value indicating whether the server is online.</param>
		protected virtual void OnServerStatus(ConnectionStatus status)
		{
		}
		/// <summary>Gets a value indicating whether the server is currently online.</summary>
		public ConnectionStatus ServerStatus => _ServerStatus;

		protected void RaiseOnServerStatus(ConnectionStatus status)
		{
			if (_ServerStatus == status)
				return;

			_ServerStatus = status;
			AddStatusLog("Server status changed...");

			// A server coming back online restarts notifications; StartNotifications returns early
			// if the socket is already online.
			if (_ServerStatus == ConnectionStatus.Online)
				StartNotifications();

			if (InvokeRequired)
				BeginInvoke(new Action<ConnectionStatus>(OnServerStatus), new object[] { status });
			else
				OnServerStatus(status);
		}

		protected override void OnNetworkStatus(NetworkStatusArgs e)
		{
			if (!_Connected || _Disconnecting)
				return;

			ConnectionStatus status = (e.Status ? ConnectionStatus.Online : ConnectionStatus.Offline);
			AddStatusLog("Network status: " + (status == ConnectionStatus.Online ? "Online" : "Offline"));

			if (status == ConnectionStatus.Offline)
			{
				// After the network drops, the next server check is forced so a cached online
				// result is not trusted.
				_ServerCheckOption = ServerCheckOption.Service;

				RaiseOnSocketStatus(status);
				if (Options.HasFlag(IdeAppOption.MonitorServerStatus))
					RaiseOnServerStatus(status);
			}

			// Resume is driven by the network coming back, not by the power event, because the
			// server cannot be reached before then.
			if (_Suspended && status == ConnectionStatus.Online)
			{
				_Suspended = false;
				// Backoff restarts from the shortest interval after a resume.
				_SocketRetries = 0;

				AddStatusLog("System resuming...");
				StartNotifications();
			}
		}
		protected override void OnPowerStatus(PowerModeChangedEventArgs e)
		{
			if (e.Mode != PowerModes.Suspend)
				return;
			
			// Suspended makes StopNotifications skip the server call to delete the subscriber.
			_Suspended = true;
			_ServerCheckOption = ServerCheckOption.Service;
			
			AddStatusLog("System suspended...");
			StopNotifications();
		}

		private void AddStatusLog(string message)
		{
			AddStatusLog(LoggingLevel.Information, message);
		}
		private void AddStatusLog(LoggingLevel level, string message)
		{
			Logger.Add(level, string.Format("Server: {0}, Socket: {1}, {2}", (_ServerStatus == ConnectionStatus.Online ? "Online" : "Offline"), (_SocketStatus == ConnectionStatus.Online ? "Online" : "Offline"), message));
		}

#endregion

#endregion

#region Store Members

		/// <summary>Gets a value indicating whether the app has access to any storage area.</summary>
		/// <returns>True if the app has access to <see cref="ServerStore"/>, False otherwise.</returns>
		public override bool HasServerStore => ((_ServerStore is not null) && _ServerStore.HasAccess);
		/// <summary> Returns a reference to the server-level storage area.</summary>
		public override StoreBase ServerStore => _ServerStore;

		private void OpenServerStore(ServerUri uri)
		{
			// Get a unique identifier for the server.
			string key = AppInfo.Acronym + @"\" + uri.GetServerIPAddress().Trim().Replace(":", string.Empty) + "." + uri.Port;

			// Open the current user's registry hive for the product.
			Logger.Add("Opening server store: " + key);
			_ServerStore = new StoreBase(key);
		}
		private void CloseServerStore()
		{
			if (_ServerStore is null)
				return;

			_ServerStore.Dispose();
			_ServerStore = null;
		}

#endregion

#region Connection Methods

		private void InitializeServerEnvironment()
		{
			// The server time zone is always set; the option below skips only the calendar, time
			// zone and function lists.
			Base.TimeZone.SetServerTimeZone(API.TimeZone);

			if (Options.HasFlag(IdeAppOption.NoEnvironment))
				return;

			Logger.Add("Initializing server environment...");
			ObteTo.Gdm.Base.TimeZone.SyncTimeZones(Types.TimeZoneTypes.ToTimeZones());
			CalendarInfo.SyncCalendars(Types.CalendarTypes.ToCalendars());
			FunctionInfo.SyncFunctions(API.GetFunctionInfos());
		}
		private void UninitializeServerEnvironment()
		{
			if (Options.HasFlag(IdeAppOption.NoEnvironment))
				return;

			Logger.Add("Uninitializing server environment...");
			// Clearing these lists keeps settings from one server from carrying over to the next
			// connection.
			FunctionInfo.SyncFunctions(new FunctionInfos());
			CalendarInfo.SyncCalendars(new List<CalendarInfo>());
			Base.TimeZone.SyncTimeZones(new List<Base.TimeZone>());
		}

		/// <summary>
		/// Performs login tasks such as displaying License Agreement dialog and
		/// initiating password change.
		/// </summary>
		protected internal bool PerformLoginTasks(ServerUri uri, ConnectionEventArgs e, out LoginOption options)
		{
			Logger.Add("Performing login tasks...");

			// Intitialize the options parameter as none.
			options = LoginOption.None;

			// Create a temporary API instance to perform login tasks.
			GdmActions api = new GdmActions(uri);
			api.OnException += SuperFetch_OnException;

			try
			{
				// Get the logon options.
				LoginOption logonoptions = api.GetLogonOptions();
				Logger.Add(string.Format("Processing logon options: {0}", logonoptions));

				// Check if the API support agreements and if the license agreement was not accepted.
				if (uri.SupportsAgreements && !logonoptions.HasFlag(LoginOption.LicenseAgreement))
				{
					// Retrieve the license agreement text.
					string agreement = api.GetLicenseAgreement();
					Logger.Add(string.Format("Checking license agreement: {0}", agreement?.Length ?? 0));

					// If there is a license agreement...
					if (!string.IsNullOrWhiteSpace(agreement))
					{
						// Identify whether the user has accepted the agreement.
						bool accepted = false;

						// Display the license agreement dialog...
						if (Dialogs.ShowAgreement(agreement, false) == DialogResult.OK)
						{
							try
							{
								// If user has acknowledged accepting the agreement...
								if (api.UpdateUserLicenseAgreement())
								{
									accepted = true;
									// This option is reported only when the server records the
									// acceptance; a dialog OK alone does not accept.
									options = LoginOption.LicenseAgreement;
								}
								else
									if (api.HasException) TaskDialog.Show("License Agreement", ResModule.LoadResString(287), api.Exception, TaskDialogIcon.Application, TaskDialogButton.OK);
							}
							catch (Exception err)
							{
								TaskDialog.Show("License Agreement", ResModule.LoadResString(287), err, TaskDialogIcon.Application, TaskDialogButton.OK);
							}
						}
						// If the license agreement was not explicitly accepted...
						if (!accepted)
						{
							// Returning false with AcceptedAgreement set tells the caller the
							// login stopped at the agreement.
							options = LoginOption.LicenseAgreement;
							return false;
						}
					}
				}
				// Check if the user authentication method is set to User.
				if (uri.AuthenticationMethod == AuthenticationMethod.Veldelia && logonoptions.HasFlag(LoginOption.ChangePasswordAtNextLogon))
				{
					Logger.Add("Performing password change");

					// Create a new password information.
					PasswordInfo pi = new PasswordInfo(uri.Password);
					// Get the user information for the current credentials.
					User user = api.GetUser(uri.Username);

					if (user is not null)
					{
						// Create a password information for the user.
						pi = new PasswordInfo(user, uri.Password);
						// Set the password policy on the password information object.
						pi.SetPasswordPolicy(api.GetServerSettings("SECURITY_DOMAIN"));
					}

					// Display the password change dialog...
					if (Security.ShowChangePassword(pi) == DialogResult.OK)
					{
						try
						{
							pi = Security.SelPassword;

							// If the password was changed successfully...
							if (api.ChangeUserPassword(uri.Password, pi.NewPassword))
							{
								// Update the connection URI.
								e.UpdateUri = uri.Clone();
								e.UpdateUri.Password = pi.NewPassword;
								e.Update = true;

								options |= LoginOption.ChangePasswordAtNextLogon;
								return true;
							}
						}
						catch (Exception err)
						{
							TaskDialog.Show("Change Password", ResModule.LoadResString(288), err, TaskDialogIcon.Application, TaskDialogButton.OK);
						}
					}

					// Reached on cancel, on a failed change or on an error; the caller gets
					// MustChangePassword with false.
					options = LoginOption.ChangePasswordAtNextLogon;
					return false;
				}
			}
			catch (Exception err)
			{
				Logger.Add(err);
			}
			finally
			{
				api.OnException -= SuperFetch_OnException;
				api.Dispose();
			}

			// Errors while reading logon options are only logged and the login goes on as if no
			// task was needed.
			return true;
		}

		protected internal void Connect(ServerUri uri)
		{
			// 1. Initialize connection parameters.
			Logger.Add("Connecting to server: " + uri.GetServerUrl());

			_Disconnecting = false;
			_Suspended = false;

			// LargeDataOptions is a combination of flags; HasFlag is true only when all of its
			// bits are set on the URI options.
			if (uri.Options.HasFlag(LargeDataOptions))
				uri.Timeout = GlobalSettings.LongProcessTimeout * (int)TimeSpan.FromSeconds(1).TotalMilliseconds;

			if (_API is null)
				_API = new GdmActions();

			// 2. Test for connectivity without logging in the user.
			Exception err;

			// A URI that already has a version skips the connectivity test; err is then not
			// assigned by the test.
			if (uri.HasVersion || GdmActions.TestConnection(uri, out err))
			{
				// 3. Connect and fetch necessary information and service objects.
				// If a service endpoint does not for a service method we want to access,
				// check PolicyControl.SupportsFeature before attempting the call to prevent
				// a service exception.
				_API.Connect(uri);

				// StartTime and Version are set before login, so they hold values even if
				// LoginUser or a later step throws.
				_StartTime = DateTime.Now;
				_Version = uri.BuildVersion;

				// 4. Finalize server access by logging in the user. 
				// This action initializes sessions and obtains account parameters.
				// If required, use the setting of LoginOption to call GdmBaseActions.GetLogonOptions() 
				// and GdmBaseActions.UpdateUserLicenseAgreement() to retrieve and accept server 
				// license agreement.
				_API.LoginUser(true);

				// SuperFetch must finish before InitializeServerEnvironment, which reads TimeZone,
				// TimeZoneTypes and CalendarTypes.
				ExecSuperFetch();
				InitializeServerEnvironment();

				OpenServerStore(_API.ServerUri);

				// Connected is set only after the store opens, so monitors and notifications never
				// start on a half-built session.
				_Connected = true;

				if (Options.HasFlag(IdeAppOption.MonitorServerStatus))
					StartServerMonitor();
				else
				{
					// Without ConnectOnline, notifications start here; with it, they start when
					// StartServerMonitor raises Online.
					if (!_Subscriber.IsDirect || _Subscriber.HasSubscriptions)
						StartNotifications();
				}
			}
			else
				if (err is not null)
				uri.ShowError(err);

			// 4. Update any help environment variables.
			HelpManager.SetCompany(string.Empty);
		}
		protected internal void Disconnect()
		{
			// Set first so socket close and error events raised by StopNotifications do not start
			// retries.
			_Disconnecting = true;
			StopNotifications();

			if (_Connected)
			{
				// 1. Finalize server access through the generic API.
				// This step is usually followed by a call to IdeAppExt.Reset() which
				// resets the generic data and API sessions.
				Logger.Add("Disconnecting from server...");

				// 1. Finalize server access through the generic API.
				if (_API is not null)
				{
					// Logoff is skipped when the server is known offline, but Disconnect always
					// runs to release the client session.
					if (!Options.HasFlag(IdeAppOption.MonitorServerStatus) || _ServerStatus == ConnectionStatus.Online)
						_API.LogoffUser(true);
					_API.Disconnect();

					// Ensure OpenID was logged out
					_OpenIDClient?.LogoutAsync();
				}

				StopServerMonitor();
			}

			// Reset runs even when not connected, clearing any data fetched by a connect that
			// failed part way.
			Reset();

			CloseServerStore();
			UninitializeServerEnvironment();

			_Version = "-";
			_OpenedOnce = false;
			_Listening = false;
			_Connected = false;
			_SocketRetries = 0;
			_OpenIDClient = null;
			_Exceptions.Clear();

			// Called directly, not through the Raise methods, so the offline callbacks fire on
			// every disconnect even if the status was already offline.
			OnSocketStatus(ConnectionStatus.Offline);
			OnServerStatus(ConnectionStatus.Offline);
		}
		protected override void Reset()
		{
			Tools?.Reset();

			if (_Data is not null)
			{
				// Groups are reset before Data.Reset so authored and object group caches do not
				// survive the reset.
				_Data.ResetGroups(GroupKind.All);
				_Data.Reset();
			}

			if (_Types is not null)
			{
				_Types.ResetTemplates();
				_Types.ResetFormulas();
				_Types.ResetQuickLists(QuickType.All);
				_Types.ResetTypes(MetaType.All);
				_Types.Reset();
			}

			if (_Security is not null)
			{
				_Security.Reset(SecurityType.AllSecurity);
				_Security.Reset();
			}

			if (_Transforms is not null)
			{
				_Transforms.Reset();
				_Transforms.ResetTransforms();
			}

			_Dialogs?.Reset();
			_API?.Reset();

			_SocketRetries = 0;

			base.Reset();
		}
		protected internal void Reinitialize()
		{
			if (!_Connected)
				return;

			Reset();

			Logger.Add("Reinitializing API...");
			API.SyncPolicyControl();

			ExecSuperFetch();
			InitializeServerEnvironment();

			StartNotifications();
		}

#endregion

#region Initialization Methods

		protected override void Initialize()
		{
			Initialize(new GdmActions());
		}
		protected virtual void Initialize(GdmActions actions)
		{
			Initialize(new IdeAppContextExt(actions));
		}
		protected virtual void Initialize(IdeAppContextExt context)
		{
			Logger.StartTimer("IdeApp Initialization");
			base.Initialize(context);

			SettingsManager.AddAction(typeof(SyntaxEditor), ctl => EditorContext.ApplyTheme(ctl as SyntaxEditor));
			StartSystemMonitor();

			if (Logger.IsEnabled && Logger.LoggingLevel == LoggingLevel.All)
				ServiceAPI.OnInvokeComplete += ServiceAPI_OnInvokeComplete;

			// API instance.
			Logger.Add("Initializing API...");
			API = context.HasActions ? context.Actions : new GdmActions();

			// Managers
			Logger.Add("Initializing Managers...");
			Data = new DataManager(API);
			// One DataManager serves as data, types and dialogs manager; Data also sets
			// ManagedAPI.
			Types = Data;
			Dialogs = Data;
			Security = new SecurityManager(API, Dialogs);
			Tools = new ToolsManager(this);
			
			// Transforms Services
			Logger.Add("Initializing Transforms...");
			Transforms = new TransformManager(API, Dialogs);

			// System
			((IStoreContext)Dialogs).Store = this;
			((ITransformContext)Security).Transforms = Transforms;
			((ITransformContext)Types).Transforms = Transforms;
			((ISecurityContext)Types).Security = Security;
			((IToolsContext)Types).Tools = Tools;

			Transforms.OnImport += Transforms_OnImport;

			// An alert listener connects with the login id and needs no server-side subscriber or
			// list.
			if (context.AlertListener)
				_Subscriber.IsDirect = false;
			else
				if (context.HasSubscriptions)
				Subscribe(context.Subscriptions);

			// Allow the API to handle App OpenID states.
			OpenIDClient.SetSyncProvider(this);

			ImportExportFormatHandler.AddHandler(ImportExportFormatHandler.NewHandler(TransformFormat.Tool, "Settings", ResModule.LoadResString(103), GlobalResources.LoadGlbResIcon(542), 542));

			if (Options.HasFlag(IdeAppOption.BuildActions))
				ExecBuildActions();

			Logger.StopTimer("IdeApp Initialization");
		}

#region IOpenIDSyncProvider Members

		IWin32Window IOpenIDSyncProvider.GetOwner()
		{
			return IdeCom.MainForm;
		}
		
		void IOpenIDSyncProvider.OnLogin(OpenIDClient client)
		{
			_OpenIDClient = client;
		}
		void IOpenIDSyncProvider.OnRefresh()
		{
		}
		void IOpenIDSyncProvider.OnLogout()
		{
		}

#endregion

		protected internal System.Collections.ObjectModel.ReadOnlyCollection<Exception> GetStartupExceptions()
		{
			// Read-only view of the live list; it grows during prefetch and is cleared on
			// disconnect.
			return _Exceptions.AsReadOnly();
		}

#endregion

#region Event Methods

		/// <summary>Called when an exception occurs at the service level.</summary>
		/// <param name="e">A <see cref="ExceptionEventArgs"/> containing the event data.</param>
		protected virtual void OnException(ExceptionEventArgs e)
		{
		}
		protected void RaiseOnException(Exception e)
		{
			RaiseOnException(new ExceptionEventArgs(e));
		}
		protected void RaiseOnException(ExceptionEventArgs e)
		{
			// OnException runs on the UI thread; logging happens right away on the calling thread.
			if (InvokeRequired)
				BeginInvoke(new Action<ExceptionEventArgs>(OnException), new object[] { e });
			else
				OnException(e);

			// Add exception to log.
			Logger.Add(e);
		}
		
#endregion

#region Event Handlers

		private void ServiceAPI_OnInvokeComplete(object sender, InvokeEventArgs e)
		{
			// A "/$" marks a cached call in the log and "/" a live one.
			string uri = e.Url + (e.Cached ? "/$" : "/") + e.MethodName;

			if (e.HasException)
			{
				Logger.Add(Logger.API, LoggingLevel.Error, string.Format("{0}\t{1}[{2}]", e.GetElapsedTime(), uri, e.Exception.Message.ToSingleLine()));
				return;
			}

			Logger.Add(Logger.API, string.Format("{0}\t{1}", e.GetElapsedTime(), uri));
		}

#endregion

#endregion

		protected override void Dispose()
		{
			// Disconnect runs before the handlers are detached, so the managers are reset while
			// still wired.
			Disconnect();

			if (_Transforms is not null)
				_Transforms.OnImport -= Transforms_OnImport;

			if (Logger.IsEnabled && Logger.LoggingLevel == LoggingLevel.All)
				ServiceAPI.OnInvokeComplete -= ServiceAPI_OnInvokeComplete;

			base.Dispose();
		}

#region Constructors

		/// <summary>Initializes a new instance of the IdeAppExt class.</summary>
		protected IdeAppExt() : this(IdeAppOption.None)
		{
		}
		/// <summary>
		/// Initializes a new instance of the IdeAppExt class with the specified  
		/// application options.
		/// </summary>
		/// <param name="options">One or more app customization options.</param>
		protected IdeAppExt(IdeAppOption options) : this(null, options)
		{
		}
		/// <summary>
		/// Initializes a new instance of the IdeAppExt class hosted by the specified app, with
		/// the specified application options.
		/// </summary>
		/// <param name="host">The hosting app, whose dialogs and synchronizing object are taken.</param>
		/// <param name="options">One or more app customization options.</param>
		protected IdeAppExt(IdeApp host, IdeAppOption options) : base(host, options)
		{
			_Version = "-";
			_Subscriptions = new(30);
			// A new subscriber is direct by default; it becomes an alert listener only if the
			// context asks.
			_Subscriber = new Subscriber() { IsDirect = true };

			// Sets a global default capacity for all chart value lists in the process, not only
			// those of this app.
			Steema.TeeChart.Styles.ValueList.DefaultCapacity = 10000;
		}

#endregion
	}
}
