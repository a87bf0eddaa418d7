using System;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using Microsoft.VisualBasic;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// Registry-backed list of the add-in's Excel plugins (written from MyApp, GdmAddinModule,
	/// GdmAddInActions and frmRefresh, its callers). The constructor reads the current user's
	/// plugin keys; InitializeAll creates and initializes every listed plugin when the add-in
	/// loads, LoadAll starts them on connect, UnloadAll stops them on disconnect and
	/// UninitializeAll releases them when the add-in unloads.
	/// </summary>
	internal class Plugins : PluginInfos<Plugin>
	{
		const string REG_PLUGINS = @"Software\ObteTo\GDM6\Xla\Plugins";

		public void InitializeAll()
		{
			foreach (Plugin plugin in this.Where(p => p.HasAccess))
				plugin.Initialize();
		}

		public void UninitializeAll()
		{
			foreach (Plugin plugin in this)
			{
				Unload(plugin, 0);
				plugin.Uninitialize();
			}
		}

		public bool UnloadAll()
		{
			return UnloadAll(0);
		}

		public bool IsRunning(string id)
		{
			return this.Any(p => p.IsRunning && string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Broadcast to every running plugin; false when none is running.
		/// </summary>
		public bool SendIdeMessage(OfficeMsgEventArgs e)
		{
			bool sent = false;
			foreach (Plugin plugin in this.Where(p => p.IsRunning).ToList())
			{
				sent = true;
				plugin.Handle.ProcessMessage(this, e);
			}
			return sent;
		}

		/// <summary>
		/// Sends to the running plugin with the given id; false when it is not running.
		/// </summary>
		public bool SendIdeMessage(string id, OfficeMsgEventArgs e)
		{
			Plugin plugin = this.FirstOrDefault(p => p.IsRunning && string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase));
			if (plugin == null)
				return false;

			plugin.Handle.ProcessMessage(this, e);
			return true;
		}

		/// <summary>
		/// A ribbon command for the given plugin goes to it as a command-action message.
		/// </summary>
		public bool SendIdeMessage(string id, OfficeCmdActionEventArgs e)
		{
			return SendIdeMessage(id, new OfficeMsgEventArgs(OfficeMsg.CmdActionExecute, e));
		}

		public override bool IsConnected => MyApp.Connected;

		void Lookup()
		{
			Clear();

			Logger.Add("Searching for plugins...");

			var reg = new Ixbetia.WinAGL.Registry { Hive = Microsoft.Win32.RegistryHive.CurrentUser, Section = REG_PLUGINS };
			foreach (string section in reg.GetSections())
			{
				reg.Section = REG_PLUGINS + @"\" + section;
				Plugin plug = new Plugin();
				if (plug.Initialize(reg, section))
					Add(plug);
			}
		}

		public Plugins()
		{
			Lookup();
		}
	}

	/// <summary>
	/// One Excel plugin: created and initialized with the add-in (Initialize), started on connect
	/// (Load) and stopped on disconnect (Unload).
	/// </summary>
	internal class Plugin : PluginInfo
	{
		IOfficePlugin _Handle;
		bool _Running;
		bool _HasAccess;
		ObteTo.Gdm.API.ProductKind _Product;

		public IOfficePlugin Handle => _Handle;

		public override bool IsRunning => _Running;

		public override bool HasAccess => _HasAccess;

		public override bool HasLicense => MyApp.Connected && MyApp.LicenseControl.HasLicense(_Product);

		public override bool HasPermission => MyApp.Connected && MyApp.FeatureControl.HasPermission(_Product);

		public override DateTime BuildDate => _Handle != null ? _Handle.BuildDate : default(DateTime);

		public override string BuildVersion => _Handle?.BuildVersion;

		/// <summary>
		/// Creates the plugin object and hands it the add-in's IdeExcel and IdeApp; false when the
		/// class is missing or is no Office plugin.
		/// </summary>
		public bool Initialize()
		{
			if (_Handle != null)
				return true;
			if (!System.IO.File.Exists(this.Location))
				return false;

			try
			{
				Logger.Add("Initializing plugin " + this.Name + "...");
				var asm = System.Reflection.Assembly.LoadFrom(this.Location);
				var plugin = asm.CreateInstance(this.ClassName) as IOfficePlugin;
				if (plugin == null)
					return false;

				if (plugin is IExcelPlugin excelPlugin)
					excelPlugin.Initialize(MyApp.IdeExcel, MyApp.IdeApp, this);
				else
					plugin.Initialize(MyApp.IdeExcel, MyApp.IdeApp, this);
				plugin.InitializeRibbon();
				_Handle = plugin;
				return true;
			}
			catch (Exception exp)
			{
				Logger.Add(exp);
			}
			return false;
		}

		public void Uninitialize()
		{
			if (_Handle == null)
				return;

			try
			{
				_Handle.UninitializeRibbon();
				_Handle.Uninitialize();
				_Handle.Dispose();
			}
			catch (Exception exp) { Logger.Add(exp); }
			_Handle = null;
		}

		public override bool Load()
		{
			if (_Handle == null || _Running || !this.HasLicense || !this.HasPermission)
				return false;

			try
			{
				Logger.Add("Loading plugin " + this.Name + "...");
				if (_Handle.CanConnect(MyApp.IdeApp))
				{
					_Running = true;
					_Handle.OnStartup();
					this.Flags &= ~PLUGIN_ERRORONCONNECT;
					return true;
				}
				this.Flags |= PLUGIN_ERRORONCONNECT;
			}
			catch (Exception exp)
			{
				Logger.Add(exp);
				_Running = false;
				TaskDialog.Show("Plugin Manager", ResModule.LoadResString(429, this.Name), exp);
			}
			return false;
		}

		public override bool Unload(int reason)
		{
			this.Flags &= ~PLUGIN_ERRORONCONNECT;
			if (!_Running)
				return false;

			try
			{
				Logger.Add(string.Format("Unloading plugin {0}({1})...", this.Name, reason));
				_Handle.OnShutdown(reason);
			}
			catch (Exception exp) { Logger.Add(exp); }
			_Running = false;
			return true;
		}

		internal bool Initialize(Ixbetia.WinAGL.Registry reg, string section)
		{
			this.Key = section;
			this.ClassName = Convert.ToString(reg.GetValue("ClassName"));
			this.AssemblyName = Convert.ToString(reg.GetValue("AssemblyName"));

			if (string.IsNullOrEmpty(this.AssemblyName) || string.IsNullOrEmpty(this.ClassName))
				return false;

			this.Location = System.IO.Path.Combine(GdmGlobals.BinFolder, this.AssemblyName);
			if (!System.IO.File.Exists(this.Location))
				return false;

			this.Name = Convert.ToString(reg.GetValue("Name"));
			this.Description = Convert.ToString(reg.GetValue("Description"));
			this.Flags = Convert.ToInt32(Conversion.Val(reg.GetValue("Flags")));
			this.SetVersionInfo(this.Location);

			try
			{
				var asm = System.Reflection.Assembly.LoadFrom(this.Location);
				var type = asm.GetType(this.ClassName, false, false);
				_HasAccess = !GroupPolicies.GetPolicyValue(type, false);

				if (Attribute.IsDefined(asm, typeof(System.Runtime.InteropServices.GuidAttribute)))
					this.Id = ((System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(asm, typeof(System.Runtime.InteropServices.GuidAttribute))).Value;

				if (Attribute.IsDefined(type, typeof(ObteTo.Gdm.API.GdmExtensionAttribute)))
				{
					var attrib = (ObteTo.Gdm.API.GdmExtensionAttribute)Attribute.GetCustomAttribute(type, typeof(ObteTo.Gdm.API.GdmExtensionAttribute));
					if (!string.IsNullOrEmpty(Strings.Trim(attrib.Id)))
						this.Id = attrib.Id;
					if (!string.IsNullOrEmpty(Strings.Trim(attrib.Name)))
						this.Name = attrib.Name;
					if (!string.IsNullOrEmpty(Strings.Trim(attrib.Description)))
						this.Description = attrib.Description;
					_Product = attrib.Product;
				}
			}
			catch (Exception exp)
			{
				Logger.Add(exp);
			}

			if (string.IsNullOrEmpty(Strings.Trim(this.Description)))
				this.Description = this.Name;
			return true;
		}
	}
}
