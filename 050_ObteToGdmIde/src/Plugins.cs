/*
 * Finds plugins listed under the current user's Plugins registry key, loads them, and routes
 * messages to them. Constructing Plugins reads each subkey into a Plugin, which checks that its
 * assembly exists in the bin folder and fills its metadata from the registry and by reflection.
 * Load and Unload create and release the plugin's IPlugin handle, and a non-null handle is what
 * counts as running. Message routing and queries look only at running plugins. Update writes each
 * plugin's flags back to its own key, and hot deploy watches the bin folder to redeploy a changed
 * plugin assembly.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Ide
{
    internal class Plugins : PluginInfos<Plugin>
    {
        /// <summary>
        /// The same key that RegisterPlugins in MyApp writes; registry key names are
        /// case-insensitive.
        /// </summary>
        const string REG_PLUGINS = @"Software\ObteTo\GDM6\Plugins";

        /// <summary>
        /// The query is deferred and runs inside the foreach. IsRunning guards against a null
        /// handle, and the ISubscriber type test comes before the cast.
        /// </summary>
        internal void RelayNotification(object sender, ObteTo.Gdm.API.NotificationEventArgs notification)
        {
            var plugs = (from plugin in this where plugin.IsRunning && plugin.Handle is ObteTo.Gdm.API.ISubscriber
                         where ((ObteTo.Gdm.API.ISubscriber)plugin.Handle).IsSubscribed(notification) select plugin);

            foreach (Plugin plugin in plugs)
            {
                plugin.Handle.ProcessMessage(sender, new IdeMsgEventArgs(IdeMsg.RelayNotification, notification));
            }
        }

        public bool SendIdeMessage(object sender, IdeMsgEventArgs e, KeyInfo key)
        {
            // Only the first running plugin that owns the key receives the message, even if others
            // own it too; false means no such plugin was found.
            Plugin plugin = this.FirstOrDefault(p => p.IsRunning && p.Handle.IsKeyOwned(key));
            if (plugin == null)
            {
                return false;
            }

            plugin.Handle.ProcessMessage(sender, e);
            return true;
        }

        /// <summary>
        /// Broadcasts to every running plugin; the result is true when at least one plugin is
        /// running and false when none is.
        /// </summary>
        public bool SendIdeMessage(object sender, IdeMsgEventArgs e)
        {
            var plugins = this.Where(p => p.IsRunning);
            bool sent = false;
            foreach (Plugin plugin in plugins)
            {
                sent = true;
                plugin.Handle.ProcessMessage(sender, e);
            }
            return sent;
        }

        /// <summary>
        /// IsRunning is tested first, so Handle is never dereferenced while it is null; the same
        /// holds for the two queries below.
        /// </summary>
        public bool IsKeyOwned(KeyInfo key)
        {
            return this.Any(p => p.IsRunning && p.Handle.IsKeyOwned(key));
        }

        public bool IsKeyExplorer(KeyInfo key)
        {
            return this.Any(p => p.IsRunning && p.Handle.IsKeyExplorer(key));
        }

        public bool HasAction(int id)
        {
            return this.Any(p => p.IsRunning && p.Handle.HasAction(id));
        }

        /// <summary>
        /// A group policy can block the manager entirely. Without an owner, the dialog is parented
        /// to the IDE main form.
        /// </summary>
        public override void ShowManager(IWin32Window owner = null)
        {
            if (GroupPolicies.DisablePluginManager)
            {
                ErrorDialog.Show(GenericError.FeatureDenied);
                return;
            }

            base.ShowManager(owner ?? MyApp.IdeMain);
        }

        /// <summary>
        /// Rebuilds the list from scratch: each subkey of the Plugins key becomes a Plugin, and
        /// only those whose Initialize succeeds are added.
        /// </summary>
        void Lookup()
        {
            Clear();

            Logger.Add("Searching for plugins...");
            
            SyncUserNodes(REG_PLUGINS);

            var reg = new Ixbetia.WinAGL.Registry { Hive = Microsoft.Win32.RegistryHive.CurrentUser, Section = REG_PLUGINS };
            foreach (string section in reg.GetSections())
            {
                // Section is switched to the subkey before Initialize, which records it as the
                // plugin's RegPath.
                reg.Section = REG_PLUGINS + @"\" + section;
                Plugin plug = new Plugin(this);
                if (plug.Initialize(reg, section))
                    Add(plug);
            }
        }

        /// <summary>
        /// Writes each plugin's current flags to its own key. Any exception returns false, and
        /// flags already written for earlier plugins stay in place.
        /// </summary>
        public override bool Update()
        {
            var reg = new Ixbetia.WinAGL.Registry();

            try
            {
                reg.Hive = Microsoft.Win32.RegistryHive.CurrentUser;
                foreach (Plugin plugin in this)
                {
                    reg.Section = plugin.RegPath; 
                    reg.SetValue("Flags", plugin.GetFlags());
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Does nothing unless hot deploy is enabled on the command line. Any existing monitor is
        /// stopped before a new one watches *.dll files in the bin folder.
        /// </summary>
        internal void EnableHotDeploy()
        {
            if (!CommandLineArgs.Current.IsHotDeployEnabled)
                return;

            DisableFileMonitor();
            EnableFileMonitor(MyApp.IdeMain, "*.dll", GdmGlobals.BinFolder);
        }

        /// <summary>
        /// e.Name is the changed file's name relative to the watched folder and is matched against
        /// plugin assemblies; changes to any other DLL are ignored.
        /// </summary>
        protected override void OnFileMonitor(object sender, System.IO.FileSystemEventArgs e)
        {
            Plugin plug = FindByAssembly(e.Name);
            if (plug != null)
            {
                Redeploy(plug);
            }
        }

        internal void DisableHotDeploy()
        {
            DisableFileMonitor();
        }

        public IPluginInfo[] ToPluginInfos()
        {
            return this.Cast<IPluginInfo>().ToArray();
        }

        public override bool IsConnected
        {
            get { return MyApp.Connected; }
        }

        protected internal void RaiseOnChanged()
        {
            base.RaiseOnChanged();
        }

        public Plugins()
        {
            Lookup();
        }
    }

    /// <summary>
    /// Registry-backed description of one plugin, plus its live IPlugin handle while it is loaded.
    /// </summary>
    internal class Plugin : PluginInfo
    {
        readonly Plugins _Plugins;

        string _RegPath;

        IPlugin _Handle;
        bool _HasAccess;
        ObteTo.Gdm.API.ProductKind _Product;

        public ObteTo.Gdm.API.ProductKind Product
        {
            get { return _Product; }
        }

        /// <summary>
        /// Running means a handle is held. Load sets it, and Unload or a failed Load clears it.
        /// </summary>
        public override bool IsRunning
        {
            get { return _Handle != null; }
        }

        public IPlugin Handle
        {
            get { return _Handle; }
        }

        /// <summary>
        /// Build details come from the live handle, so they read as default values while the plugin
        /// is not running.
        /// </summary>
        public override DateTime BuildDate
        {
            get { return IsRunning ? _Handle.BuildDate : default(DateTime); }
        }

        public override string BuildVersion
        {
            get { return IsRunning ? _Handle.BuildVersion : null; }
        }

        public virtual string RegPath
        {
            get { return _RegPath; }
            protected set { _RegPath = value; }
        }

        /// <summary>
        /// Both checks need a server connection and use the Product that Initialize reads from the
        /// extension attribute.
        /// </summary>
        public override bool HasLicense
        {
            get { return MyApp.Connected && MyApp.LicenseControl.HasLicense(this.Product); }
        }

        public override bool HasPermission
        {
            get { return MyApp.Connected && MyApp.FeatureControl.HasPermission(this.Product); }
        }

        /// <summary>
        /// Set once in Initialize from group policy; it stays false if reflection fails before that
        /// point.
        /// </summary>
        public override bool HasAccess
        {
            get { return _HasAccess; }
        }

        /// <summary>
        /// Loads the assembly and checks that ClassName creates an IPlugin, without keeping or
        /// starting the instance.
        /// </summary>
        public override bool Test()
        {
            // Verify that the plugin is still available.
            if (!System.IO.File.Exists(this.Location))
                return false;

            try
            {
                Logger.Add("Testing plugin " + this.Name + "..."); 
                // With hot deploy the assembly is loaded from a byte array, which leaves the file
                // on disk unlocked so it can be replaced; otherwise LoadFrom loads it from the
                // path.
                var asm = CommandLineArgs.Current.IsHotDeployEnabled ? System.Reflection.Assembly.Load(
                System.IO.File.ReadAllBytes(this.Location)) : System.Reflection.Assembly.LoadFrom(this.Location);

                var plgin = asm.CreateInstance(this.ClassName); return plgin is IPlugin;
            }
            catch (Exception exp) { Logger.Add(exp); }
            return false;
        }

        public override bool Load()
        {
            // Verify that the plugin is still available.
            if (!System.IO.File.Exists(this.Location))
                return false;

            // Loading needs both a licence and feature permission, each of which requires a
            // connection, and is refused if the plugin is already running.
            if (!this.HasLicense || !this.HasPermission || IsRunning)
                return false;

            try
            {
                Logger.Add("Loading plugin " + this.Name + "..."); 
                var asm = CommandLineArgs.Current.IsHotDeployEnabled ? System.Reflection.Assembly.Load(
                System.IO.File.ReadAllBytes(this.Location)) : System.Reflection.Assembly.LoadFrom(this.Location);

                object instance = asm.CreateInstance(this.ClassName);
                if (instance is IPlugin)
                {
                    var plugin = (IPlugin)instance;
                    // A plugin that declines to connect is marked with flag bit 4 and disposed; a
                    // successful load clears that bit.
                    if (plugin.CanConnect(MyApp.IdeApp))
                    {
                        // The handle is stored before Initialize and OnStartup run, so if either
                        // throws, the catch disposes it and IsRunning goes back to false.
                        _Handle = plugin;
                        _Handle.Initialize(MyApp.IdeCom, MyApp.IdeApp, this);
                        _Handle.OnStartup();
                        _Plugins.RaiseOnChanged();
                        this.Flags &= ~4;
                        return true;
                    }
                    else
                    {
                        this.Flags |= 4;
                        plugin.Dispose();
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Add(exp);
                if (_Handle != null)
                {
                    try { _Handle.Dispose(); }
                    catch (Exception disposeExp) { Logger.Add(disposeExp); }
                    _Handle = null;
                }
                TaskDialog.Show("Plugin Manager", ResModule.LoadResString(429, this.Name), exp);
            }
            return false;
        }

        /// <summary>
        /// Clears flag bit 4 whether or not the plugin is running. Shutdown, uninitialize and
        /// dispose run in that order, and an exception in any step is logged and skips the steps
        /// after it. The handle is still released and Changed raised, so true only means that a
        /// handle existed.
        /// </summary>
        public override bool Unload(int reason)
        {
            this.Flags &= ~4;
            if (_Handle == null)
                return false;

            try
            {
                Logger.Add(string.Format("Unloading plugin {0}({1})...", this.Name, reason));
                _Handle.OnShutdown(reason);
                _Handle.Uninitialize();
                _Handle.Dispose();
            }
            catch (Exception exp) { Logger.Add(exp); }

            _Handle = null;
            _Plugins.RaiseOnChanged();
            return true;
        }

        /// <summary>
        /// Returns false, so Lookup skips the entry, when ClassName or AssemblyName is blank or the
        /// assembly is missing from the bin folder. Otherwise it returns true even if the
        /// reflection step fails, keeping the registry values.
        /// </summary>
        internal bool Initialize(Ixbetia.WinAGL.Registry reg, string section)
        {
            _RegPath = reg.Section;
            this.Key = section;
            this.ClassName = Convert.ToString(reg.GetValue("ClassName"));
            this.AssemblyName = Convert.ToString(reg.GetValue("AssemblyName"));

            if (string.IsNullOrEmpty(this.AssemblyName) || string.IsNullOrEmpty(this.ClassName))
                return false;

            this.Location = System.IO.Path.Combine(GdmGlobals.BinFolder, this.AssemblyName);
            if (!System.IO.File.Exists(this.Location))
                return false;

            // Plugins are not localized; but should still prepare for future.
            this.Name = Convert.ToString(reg.GetValue("Name"));
            this.Description = Convert.ToString(reg.GetValue("Description"));
            // Val reads the leading number of the stored value, so "1" gives 1, before the
            // conversion to an int.
            this.Flags = Convert.ToInt32(Conversion.Val(reg.GetValue("Flags")));
            Logger.Add("Found plugin: " + this.Name + ", " + this.ClassName + ", " + this.AssemblyName); 
            this.SetVersionInfo(this.Location);

            try
            {
                var asm = CommandLineArgs.Current.IsHotDeployEnabled ? System.Reflection.Assembly.Load(
                System.IO.File.ReadAllBytes(this.Location)) : System.Reflection.Assembly.LoadFrom(this.Location);

                // The lookup neither throws nor ignores case. A missing class yields null, which
                // Attribute.IsDefined rejects with an exception that the catch logs.
                var type = asm.GetType(this.ClassName, false, false);
                _HasAccess = !GroupPolicies.GetPolicyValue(type, false);

                // Id comes from the assembly's GuidAttribute. A non-blank Id, Name or Description
                // on the class's GdmExtensionAttribute then overrides that Id and the registry
                // values.
                if (Attribute.IsDefined(asm, typeof(System.Runtime.InteropServices.GuidAttribute)))
                {
                    var attrib = (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(asm,
                    typeof(System.Runtime.InteropServices.GuidAttribute));

                    this.Id = attrib.Value;
                }

                if (Attribute.IsDefined(type, typeof(ObteTo.Gdm.API.GdmExtensionAttribute)))
                {
                    var attrib = (ObteTo.Gdm.API.GdmExtensionAttribute)Attribute.GetCustomAttribute(type,
                    typeof(ObteTo.Gdm.API.GdmExtensionAttribute));

                    if (!string.IsNullOrEmpty(Strings.Trim(attrib.Id)))
                        this.Id = attrib.Id;
                    
                    if (!string.IsNullOrEmpty(Strings.Trim(attrib.Name)))
                        this.Name = attrib.Name;

                    if (!string.IsNullOrEmpty(Strings.Trim(attrib.Description)))
                        this.Description = attrib.Description;

                    _Product = attrib.Product;
                }

                this.Icon = asm.LoadResourceObject<System.Drawing.Icon>(type.Name, GlobalResources.LoadGlbResIcon(1514));
            }
            catch (Exception exp)
            {
                Logger.Add(exp);
            }

            // A blank description falls back to the name.
            if (string.IsNullOrEmpty(Strings.Trim(this.Description)))
                this.Description = this.Name;

            Logger.Add("Adding plugin: " + this.Name + ", " + this.Version);
            return true;
        }

        /// <summary>
        /// The owning collection is kept so that Load and Unload can raise its Changed event.
        /// </summary>
        public Plugin(Plugins plugins)
        {
            _Plugins = plugins;
        }
    }
}
