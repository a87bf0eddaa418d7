/*
 * Keeps a typed list of plugin descriptors and drives their lifecycle: loading one or all,
 * unloading one or all, restart and redeploy, and opening the plugin manager dialog on the list
 * itself. PluginInfos<T> checks the preconditions (running state, license, permission) and hands
 * the real work to each PluginInfo's virtual Load and Unload, which return false here unless a
 * subclass overrides them. Restart is Unload followed by Load, and Redeploy puts a file timestamp
 * check in front of Restart. PluginInfo stores its LoadOnStartup, LoadOnRun and ErrorOnConnect
 * switches as bits in one integer, and reads them only while the plugin has access.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public class PluginInfos<T> : ExtensionInfos<T>, IPluginInfos where T : PluginInfo
    {

        protected internal override string Name => "Plugins";

        protected internal override string Description => "List of user plugins";

        /// <summary>
        /// Base version does nothing and returns false; the manager dialog calls it after writing
        /// the startup choices back into the plugins.
        /// </summary>
        public virtual bool Update()
        {
            return false;
        }

        /// <summary>
        /// Base always reports a connection; when this is false the manager dialog disables every
        /// run and stop button and ignores double clicks.
        /// </summary>
        public virtual bool IsConnected => true;

        public virtual bool LoadAll(bool silent)
        {
            // Only plugins with access, permission and one of the two load switches are tried; the
            // license is checked inside Load. With silent false the loop stops at the first plugin
            // that fails to load, with silent true it tries them all, and true is returned either
            // way.
            foreach (var plugin in this.Where(p => p.HasAccess && p.HasPermission && (p.LoadOnStartup || p.LoadOnRun)))
            {
                var loaded = Load(plugin);
                if (!silent && !loaded) break;
            }
            return true;
        }

        public virtual bool Load(T plugin)
        {
            // Rejects a null, already running, unlicensed or unpermitted plugin without calling
            // into it.
            if (plugin == null || plugin.IsRunning || !plugin.HasLicense || !plugin.HasPermission) return false;
            return plugin.Load();
        }

        public virtual bool Restart(T plugin)
        {
            if (plugin == null || !plugin.IsRunning) return false;

            try
            {
                // Reason 2 is passed to the plugin's Unload, and Load is tried only when Unload
                // returned true; DoEvents lets pending window messages run between the two, and an
                // exception from either is logged and becomes false.
                if (Unload(plugin,2))
                {
                    Application.DoEvents();
                    return Load(plugin);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Add(ex, "PluginInfos_Restart");
            }

            return false;
        }

        public virtual bool Redeploy(T plugin)
        {
            if (plugin == null) return false;

            var assemlyFile = new FileInfo(plugin.Location);
            // Only an assembly file written after the recorded LastModified counts as a new
            // deployment; an equal or older time returns false. The new time is stored before
            // Restart, so a second call for the same file returns false even if that restart
            // failed.
            if (assemlyFile.LastWriteTime <= plugin.LastModified) return false;

            plugin.LastModified = assemlyFile.LastWriteTime;

            return Restart(plugin);
        }

        public virtual bool UnloadAll(int reason)
        {
            // Unload returns early for plugins that are not running, so every plugin is visited
            // but only running ones are stopped; the individual results are ignored.
            this.ForEach(plugin => Unload(plugin, reason));
            Application.DoEvents();
            return true;
        }

        public virtual bool Unload(T plugin, int reason)
        {
            if (plugin == null || !plugin.IsRunning) return false;
            
            // The plugin is reset even when its Unload reports failure, and that Unload result is
            // what gets returned.
            var unload = plugin.Unload(reason);
            ((IExtensionInfo)plugin).Reset();

            return unload;
        }

        public virtual void ShowManager(IWin32Window owner = null)
        {
            // The dialog is modal, and the using block disposes the form once it closes.
            WaitCursor.Show();
            using (var frm = new frmPlugins(this))
            {
                frm.ShowDialog(owner);
            }
        }

        public PluginInfos() : this(capacity: 10) { }
        public PluginInfos(int capacity) : base(capacity) { }


    }

    public class PluginInfo : ExtensionInfo, IPluginInfo
    {


        #region Bit Masks

        /// <summary>
        /// Bit field for the three switches below; for example startup and run both set gives 1 | 2
        /// = 3.
        /// </summary>
        int _Flags;

        protected internal const int PLUGIN_LOADONSTARTUP = 1 << 0;
        protected internal const int PLUGIN_LOADONRUN = 1 << 1;
        protected internal const int PLUGIN_ERRORONCONNECT = 1 << 2;

        #endregion

        #region Methods

        public virtual bool Test()
        {
            return false;
        }

        public virtual bool Load()
        {
            return false;
        }

        public virtual bool Unload(int reason)
        {
            return false;
        }

        #endregion

        #region Properties

        public virtual bool IsRunning => false;

        /// <summary>
        /// Masks out the run and connect-error bits so only the startup bit of the three remains:
        /// flags 7 gives 1.
        /// </summary>
        public virtual int GetFlags() { return _Flags & ~(PLUGIN_LOADONRUN | PLUGIN_ERRORONCONNECT); }

        public int Flags
        {
            get => _Flags;
            protected set => _Flags = value;
        }

        public bool LoadOnStartup
        {
            // Reads false without access even when the bit is set, while the setter changes the
            // bit regardless of access.
            get => HasAccess && _Flags.HasFlag(PLUGIN_LOADONSTARTUP);
            set => _Flags = value ? (_Flags | PLUGIN_LOADONSTARTUP) : (_Flags & ~PLUGIN_LOADONSTARTUP);
        }

        public bool LoadOnRun
        {
            get => HasAccess && _Flags.HasFlag(PLUGIN_LOADONRUN);
            set => _Flags = value ? (_Flags | PLUGIN_LOADONRUN) : (_Flags & ~PLUGIN_LOADONRUN);
        }

        public bool ErrorOnConnect
        {
            get => HasAccess && _Flags.HasFlag(PLUGIN_ERRORONCONNECT);
            set => _Flags = value ? (_Flags | PLUGIN_ERRORONCONNECT) : (_Flags & ~PLUGIN_ERRORONCONNECT);
        }

        #endregion

        protected override void Reset()
        {
            // Clears only the connect-error bit, so the startup and run choices survive an unload.
            _Flags &= ~PLUGIN_ERRORONCONNECT;
            base.Reset();
        }

        public PluginInfo() : base() { }
        public PluginInfo(string name, System.Type type) : base(name, type) { }
        public PluginInfo(string name, string description, Icon icon) : base(name, description, icon) { }
        public PluginInfo(string id, string key, string name, string description, Icon icon) : base(id, key, name, description, icon) { }
        public PluginInfo(string name, string description, Icon icon, System.Type type) : base(name, description, icon, type) { }
        public PluginInfo(string id, string key, string name, string description, Icon icon, System.Type type) : base(id, key, name, description, icon, type) { }
    }
}
