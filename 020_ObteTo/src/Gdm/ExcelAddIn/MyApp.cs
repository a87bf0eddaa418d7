/*
 * Static entry point of the Excel add-in that creates and holds the single set of shared objects:
 * settings, the Excel IDE wrapper, the Office app, the plugin list and the connection manager. The
 * remaining properties forward to the IdeOfficeApp instance, so callers reach server, license,
 * security and data services through MyApp. Connect and Disconnect pair the manager's connection
 * with loading and unloading plugins. The two shutdown flags are plain static state that
 * IdeExcelExt reports to its base class.
 */
using Microsoft.Office.Interop.Excel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using _Excel = Microsoft.Office.Interop.Excel;
using ObteTo.Gdm.Base.API;
using System;
using System.ComponentModel;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
	internal class MyApp
	{
		#region Private Members
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly IdeOfficeApp _IdeApp;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly IdeExcelExt _IdeExcel;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly Plugins _Plugins;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly OfficeManager _Manager;
		#endregion

		#region Static Constructor
		/// <summary>
		/// Runs once, on the first access to any MyApp member. If any step throws, every later use
		/// of MyApp throws TypeInitializationException. SettingsManager is initialized before
		/// anything else is built, and IdeApp.Initialize runs before the OfficeManager is given
		/// that instance.
		/// </summary>
		static MyApp()
		{
			SettingsManager.Initialize(new CustomSettings
			{
				VisualTheme = VisualTheme.Colorful,
				ColorScheme = ColorScheme.Automatic,
				Key = "Xla",
				Xml = ResModule.LoadResData("XLAddIn")
			});
			_IdeExcel = new IdeExcelExt();
			_IdeApp = new IdeOfficeApp();
			_IdeApp.Initialize();
			_Plugins = new Plugins();
			_Manager = new OfficeManager(_IdeApp);
		}
		#endregion

		#region Static Connect/Disconnect Methods
		internal static bool Connect()
		{
			// Calling this again while connected returns true and does not load the plugins a
			// second time.
			if (_Manager.Connected) return true;
			if (!_Manager.Connect()) return false;
			Logger.Add(LoggingLevel.Verbose, "Staring plugins...");
			// Plugins load only after the manager has connected, so a failed connect returns false
			// with no plugins started.
			_Plugins.LoadAll(true);
			return true;
		}

		internal static bool Disconnect(bool silent)
		{
			// Returns false both when there is nothing to disconnect and when the user declines
			// the prompt below. A silent call skips the prompt.
			if (!_Manager.Connected) return false;
			if (!silent)
			{
				if (OfficeSettings.ShowDisconnectWarning)
				{
					if (TaskDialog.Show(ResModule.LoadResString(264), ResModule.LoadResString(106), TaskDialogIcon.Question, TaskDialogButton.YesNo) != TaskDialogButton.Yes)
						return false;
				}
			}
			Logger.Add(LoggingLevel.Verbose, "Stopping plugins...");
			// Plugins are unloaded while the manager is still connected, and the add-in's shared
			// objects are released only after the connection is closed.
			_Plugins.UnloadAll();
			_Manager.Disconnect();
			GdmAddinModule.ReleaseObjects();
			return true;
		}
		#endregion

		#region CustomMyApp Props
		internal static _Application ExcelApp
		{
			get => _IdeExcel.ExcelApp;
		}

		internal static IdeExcelExt IdeExcel
		{
			get => _IdeExcel;
		}

		internal static IdeOfficeApp IdeApp
		{
			get => _IdeApp;
		}

		internal static Plugins Plugins
		{
			get => _Plugins;
		}

		internal static OfficeManager Manager
		{
			get => _Manager;
		}
		#endregion

		#region MyApp Like Members
		public static ServerUri ServerUri
		{
			get => IdeApp.ServerUri;
		}

		public static System.Version VersionInfo
		{
			get => IdeApp.VersionInfo;
		}

		public static GdmActions API
		{
			get => IdeApp.API;
		}

		public static ReadOnlyPropertyItems ServerInfo
		{
			get => IdeApp.ServerInfo;
		}

		public static LicenseControl LicenseControl
		{
			get => IdeApp.LicenseControl;
		}

		public static FeatureControl FeatureControl
		{
			get => IdeApp.FeatureControl;
		}

		public static PolicyControl PolicyControl
		{
			get => IdeApp.PolicyControl;
		}

		public static IManagedDataActions ManagedAPI
		{
			get => IdeApp.ManagedAPI;
		}

		public static ToolsManager Tools
		{
			get => IdeApp.Tools;
		}

		public static Transforms.TransformManager Transforms
		{
			get => IdeApp.Transforms;
		}

		public static SecurityManager Security
		{
			get => IdeApp.Security;
		}

		public static Data.DataManager Data
		{
			get => IdeApp.Data;
		}

		public static Types.TypesManager Types
		{
			get => IdeApp.Types;
		}

		public static Dialogs.DialogsManager Dialogs
		{
			get => IdeApp.Dialogs;
		}

		public static bool Connected
		{
			get => IdeApp.Connected;
		}

		public static bool Listening
		{
			get => IdeApp.Listening;
		}

		public static ConnectionStatus ServerStatus
		{
			get => IdeApp.ServerStatus;
		}

		public static ConnectionStatus SocketStatus
		{
			get => IdeApp.SocketStatus;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static bool _IsDisconnecting;
		/// <summary>
		/// Only stored here. Setting this flag changes what IdeExcelExt.IsDisconnecting returns,
		/// and IsShuttingDown below works the same way.
		/// </summary>
		public static bool IsDisconnecting
		{
			get => _IsDisconnecting;
			set => _IsDisconnecting = value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static bool _IsShuttingDown;
		public static bool IsShuttingDown
		{
			get => _IsShuttingDown;
			set => _IsShuttingDown = value;
		}
		#endregion
	}
}
