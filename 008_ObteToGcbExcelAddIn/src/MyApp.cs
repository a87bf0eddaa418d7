/*
 * Holds the plugin's shared static state: curve and data dictionaries, wrappers around the host
 * app and Excel, and the office manager that owns the connection. The static constructor runs on
 * first access, sets up settings, and builds the wrappers from the objects that GdmExcelPlugin
 * stored during OnInitialize. Connect and Disconnect go through the manager, and the remaining
 * properties pass straight through to IdeApp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Data;
using Curve = ObteTo.Gcb.API.Curve;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.ExcelAddIn
{
	/// <summary>
	/// Central hub for storing many static objects, and providing static access to other important static objects.
	/// </summary>
	internal class MyApp
	{
		/// <summary>
		/// Shared, string-keyed collections that any code in the add-in can reach. No locking is
		/// done here, so callers on different threads must coordinate access themselves.
		/// </summary>
		internal static Dictionary<string, Curve> Curves = new Dictionary<string, Curve>();
		internal static Dictionary<string, string> Changes = new Dictionary<string, string>();
		internal static Dictionary<string, ExcelData> RtdDatas = new Dictionary<string, ExcelData>();
		internal static Dictionary<string, Curve> CurvesQueue = new Dictionary<string, Curve>();

		#region Core Objects

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly IdeAppImpl _IdeApp;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly IdeExcelExt _IdeExcel;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static readonly GcbOfficeManager _Manager;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static bool _IsDisconnecting;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static bool _IsShuttingDown;

		#endregion Core Objects

		/// <summary>
		/// Runs once, on the first use of any MyApp member. Settings are initialized before the
		/// host wrappers are built, and _IdeApp.Initialize runs before the manager is constructed
		/// from it.
		/// </summary>
		static MyApp()
		{
			SettingsManager.Initialize(new CustomSettings
			{
				VisualTheme = VisualTheme.Colorful,
				ColorScheme = ColorScheme.Automatic,
				Key = "Xla",
				Xml = ResModule.LoadResData("XLAddIn"),
			});

			_IdeExcel = new IdeExcelExt(GdmExcelPlugin.HostIdeExcel);
			_IdeApp = new IdeAppImpl(GdmExcelPlugin.HostIdeApp);
			_IdeApp.Initialize();
			_Manager = new GcbOfficeManager(_IdeApp);
		}

		#region Core Operations

		/// <summary>
		/// Returns true straight away when already connected; only otherwise does it try to connect
		/// and return that result.
		/// </summary>
		internal static bool Connect()
		{
			return _Manager.Connected || _Manager.Connect();
		}

		/// <summary>
		/// Returns false when there is no connection, or when the warning dialog is shown and the
		/// user picks anything other than Yes. The dialog appears only when silent is false and the
		/// ShowDisconnectWarning setting is on. It returns true only after the manager has
		/// disconnected.
		/// </summary>
		internal static bool Disconnect(bool silent)
		{
			if(!_Manager.Connected)
			{
				return false;
			}

			if(!silent && OfficeSettings.ShowDisconnectWarning && TaskDialog.Show(ResModule.LoadResString(103), ResModule.LoadResString(106), TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
			{
				return false;
			}

			_Manager.Disconnect();
			return true;
		}

		#endregion Core Operations

		#region Core Interfaces

		internal static _Application ExcelApp => _IdeExcel.ExcelApp;
		internal static IdeExcelExt IdeExcel => _IdeExcel;
		internal static IdeAppImpl IdeApp => _IdeApp;
		internal static GcbOfficeManager Manager => _Manager;
		internal static GcbManager GcbManager => IdeApp.Manager;

		#endregion Core Interfaces

		#region Delegated

		public static ServerUri ServerUri => IdeApp.ServerUri;

		public static System.Version VersionInfo => IdeApp.VersionInfo;

		public static GdmBaseActions API => IdeApp.API;

		public static GcbActions GcbAPI => IdeApp.GcbAPI;

		public static ReadOnlyPropertyItems ServerInfo => IdeApp.ServerInfo;

		public static LicenseControl LicenseControl => IdeApp.LicenseControl;

		public static FeatureControl FeatureControl => IdeApp.FeatureControl;

		public static PolicyControl PolicyControl => IdeApp.PolicyControl;

		public static IManagedActions ManagedAPI => IdeApp.ManagedAPI;

		public static TransformManager Transforms => IdeApp.Transforms;

		public static SecurityManager Security => IdeApp.Security;

		public static DialogsManager Dialogs => IdeApp.Dialogs;

		/// <summary>
		/// Reads Connected through the IdeApp type rather than through IdeAppImpl.
		/// </summary>
		public static bool Connected => ((IdeApp)IdeApp).Connected;

		public static bool Listening => ((IdeApp)IdeApp).Listening;

		public static ConnectionStatus ServerStatus => IdeApp.ServerStatus;

		public static ConnectionStatus SocketStatus => IdeApp.SocketStatus;

		#endregion Delegated

		#region State

		/// <summary>
		/// A plain static flag. Nothing in this class sets it or reads it apart from this property.
		/// </summary>
		public static bool IsDisconnecting
		{
			get => _IsDisconnecting;
			set => _IsDisconnecting = value;
		}

		public static bool IsShuttingDown
		{
			get => _IsShuttingDown;
			set => _IsShuttingDown = value;
		}

		#endregion State
	}
}
