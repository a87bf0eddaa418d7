using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Security.Permissions;

using Microsoft.Win32;

using DG = ObteTo.Gdm;

namespace ObteTo.Gdm.Extensibility
{
    using Core;

    public class ExtensionInfos<T> : CollectionBase<T> where T: ExtensionInfo
    {
        #region Internals - Collection/Property - Read-Only
        protected internal virtual string Name { get { return "Extensions"; } }
        protected internal virtual string Description { get { return "List of user extensions"; } }
        #endregion
        #region Public - Collection/Property - Read-Only
        public virtual T this[string key] { get { return FindByKey(key); } }
        #endregion
        #region My - Comparer

        protected override int Compare(T x, T y) { return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase); }

        #endregion
        #region Public - Methods - Instance

        public virtual T FindById(string id) { return this.FirstOrDefault(p => String.Compare(p.Id, id, StringComparison.OrdinalIgnoreCase) == 0); }
        public virtual T FindByKey(string key) { return this.FirstOrDefault(p => String.Compare(p.Key, key, StringComparison.OrdinalIgnoreCase) == 0); }

        public virtual T FindByName(string name) { return this.FirstOrDefault(p => String.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0); }

        public virtual T FindByClass(string className) { return this.FirstOrDefault(p => String.Compare(p.ClassName, className, StringComparison.OrdinalIgnoreCase) == 0); }

        public virtual T FindByAssembly(string assemblyName) { return this.FirstOrDefault(p => String.Compare(p.AssemblyName, assemblyName, StringComparison.OrdinalIgnoreCase) == 0); }
        public T Find(string expression) { return this.FirstOrDefault(p => String.Compare(p.Id, expression, StringComparison.OrdinalIgnoreCase) == 0 || String.Compare(p.Key, expression, StringComparison.OrdinalIgnoreCase) == 0 || String.Compare(p.Name, expression, StringComparison.OrdinalIgnoreCase) == 0 || String.Compare(p.AssemblyName, expression, StringComparison.OrdinalIgnoreCase) == 0 || String.Compare(p.ClassName, expression, StringComparison.OrdinalIgnoreCase) == 0 || (p.ClassName ?? String.Empty).EndsWith("." + expression, StringComparison.OrdinalIgnoreCase)); }

        public virtual bool ContainsId(string id) { return FindById(id) != null; }
        public virtual bool ContainsKey(string key) { return FindByKey(key) != null; }

        public virtual bool ContainsName(string name) { return FindByName(name) != null; }

        public virtual bool ContainsClass(string className) { return FindByClass(className) != null; }

        public virtual bool ContainsAssembly(string assemblyName) { return FindByAssembly(assemblyName) != null; }
        public virtual bool Contains(string expression) { return Find(expression) != null; }

        public virtual void RemoveById(string id) { base.Remove(FindById(id)); }
        public virtual void RemoveByKey(string key) { base.Remove(FindByKey(key)); }

        public virtual void RemoveByName(string name) { base.Remove(FindByName(name)); }

        public virtual void RemoveByClass(string className) { base.Remove(FindByClass(className)); }

        public virtual void RemoveByAssembly(string assemblyName) { base.Remove(FindByAssembly(assemblyName)); }
        public virtual void Remove(string expression) { base.Remove(Find(expression)); }

        #endregion
        #region My - Methods - Instance
        #region Extension Monitoring - Protected - Methods
        protected virtual void EnableFileMonitor(System.ComponentModel.ISynchronizeInvoke synchronizingObject, string filter, string path)
        {
            if (_Watcher != null)
                return;
            _Watcher = new System.IO.FileSystemWatcher()
            {
                NotifyFilter = System.IO.NotifyFilters.LastWrite,
                Filter = filter,
                Path = path,
                IncludeSubdirectories = false,
                SynchronizingObject = synchronizingObject,
                EnableRaisingEvents = true
            };
            _Watcher.Changed += OnFileMonitor;
        }
        protected virtual void DisableFileMonitor()
        {
            if (_Watcher == null)
                return;
            _Watcher.Changed -= OnFileMonitor;
            _Watcher.EnableRaisingEvents = false;
            _Watcher.Dispose();
            _Watcher = null;
        }
        #endregion
        #region Extension Monitoring - Virtual - Methods - Instance

        protected virtual void OnFileMonitor(object sender, System.IO.FileSystemEventArgs e) { }
        #endregion
        #endregion
        #region Events - Public

        public event EventHandler OnChanged
        {
            add => (e_OnChanged ?? (e_OnChanged = new List<EventHandler>())).Add(value);
            remove { if (e_OnChanged != null) e_OnChanged.Remove(value); }
        }
        #endregion
        #region Internal Events - Methods - Instance

        protected internal virtual void RaiseOnChanged() { RaiseOnChanged(this, EventArgs.Empty); }

        protected internal void RaiseOnChanged(object sender, EventArgs e)
        {
            e_OnChanged?.ForEach(h => h?.Invoke(sender, e));
        }
        #endregion

        protected virtual void SyncUserNodes(string path)
        {
            if (!GdmGlobals.ProductIsPerMachine)
                return;
            try
            {
                RegistryKey e = Registry.LocalMachine.OpenSubKey(path, RegistryKeyPermissionCheck.ReadSubTree);
                if (e != null)
                {
                    RegistryKey h = Registry.CurrentUser.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (h != null)
                    {
                        string[] sks = e.GetSubKeyNames();
                        string[] p = h.GetSubKeyNames();
                        bool x = false;
                        System.Array.Sort(sks);
                        System.Array.Sort(p);
                        if (p.Length != 0 && !sks.SequenceEqual(p))
                        {
                            Logger.Add("Synchronizing user " + Strings.LCase(Name) + "...");
                            foreach (string bs in p.Where(kn => System.Array.BinarySearch(sks, kn, StringComparer.OrdinalIgnoreCase) < 0))
                            {
                                h.DeleteSubKeyTree(bs, false);
                                x = true;
                            }
                            p = h.GetSubKeyNames();
                            System.Array.Sort(p);
                        }
                        if (!sks.SequenceEqual(p))
                        {
                            Logger.Add("Copying user " + Strings.LCase(Name) + " from local machine...");
                            CoreExtensions.CopyRegistry(e, h, false);
                            x = true;
                        }
                        if (x)
                            h.Flush();
                        h.Close();
                    }
                    e.Close();
                }
                else
                    Registry.CurrentUser.DeleteSubKeyTree(path, false);
            }
            catch (System.Exception ex)
            {
                Logger.Add(ex, "ExtensionInfos<T>.SyncUserNodes");
            }
        }
        #region Constructors

        public ExtensionInfos() : base(10) { }
        public ExtensionInfos(int capacity) : base(capacity) { }

        #endregion
        #region Data Members
        private List<EventHandler> e_OnChanged;
        private System.IO.FileSystemWatcher _Watcher;
        #endregion
    }
}
