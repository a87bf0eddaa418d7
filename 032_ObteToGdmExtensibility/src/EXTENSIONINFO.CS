using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Extensibility
{
    public class ExtensionInfo: IExtensionInfo
    {
        #region Public - Properties
        public string Id { get => _Id; protected set => _Id = value; }
        public string Key { get => _Key; protected set => _Key = value; }
        public string Name { get => _Name; protected set => _Name = value; }
        public string Description { get => _Description; protected set => _Description = value; }
        public string ClassName { get => _ClassName; protected set => _ClassName = value; }
        public string AssemblyName { get => _AssemblyName; protected set => _AssemblyName = value; }
        public string Location { get => _Location; protected set => _Location = value; }
        public string Version { get => _Version; protected set => _Version = value; }
        public object Tag { get => _Tag; set => _Tag = value; }
        #endregion
        #region Public - Properties - Read-Only
        public virtual Icon Icon { get => _Icon; protected set => _Icon = value; }
        public virtual DateTime BuildDate { get { return DateTime.MinValue; } }
        public virtual string BuildVersion { get { return null; } }
        #endregion
        #region Public - Properties - Read-Only - IExtensionInfo 
        public virtual DateTime LastModified { get => _LastModified; protected internal set => _LastModified = value; }
        public virtual bool HasLicense { get { return true; } }
        public virtual bool HasPermission { get { return true; } }
        public virtual bool HasAccess { get { return true; } }
        #endregion
        #region Public - Methods - Instance - IExtensionInfo

        void IExtensionInfo.Reset()
        {
            Reset();
        }
        #endregion
        #region Protected - Methods - Instance - Virtual

        protected virtual void Reset()
        {
            _LastModified = DateTime.MinValue;
        }

        protected virtual void SetVersionInfo(string location)
        {
            try
            {
                FileInfo fi = new FileInfo(location);
                _LastModified = fi.LastWriteTime;
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(location);
                _Version = String.Format("{0}.{1}.{2}.{3}", fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
            }
            catch (System.Exception e)
            {
                Logger.Add(e, "ExtensionInfo.SetVersionInfo");
                _Version = "1.0.0.0";
            }
        }
        #endregion
        #region Public - Methods - Instance 

        public override string ToString()
        {
            return _Name ?? _ClassName;
        }
        #endregion

        #region Constructors
        public ExtensionInfo() { }
        public ExtensionInfo(string name, System.Type type) : this(null, null, name, null, null, type) { }
        public ExtensionInfo(string name, string description, Icon icon) : this(null, null, name, description, icon, null) { }
        public ExtensionInfo(string id, string key, string name, string description, Icon icon) : this(id, key, name, description, icon, null) { }
        public ExtensionInfo(string name, string description, Icon icon, System.Type type) : this(null, null, name, description, icon, type) { }

        public ExtensionInfo(string id, string key, string name, string description, Icon icon, System.Type type)
        {
            _Id = id;
            _Key = key;
            _Name = name;
            _Description = description;
            _Icon = icon;
            if (type == null)
                return;
            _ClassName = type.Name;
            _AssemblyName = type.Assembly.GetName().Name;
            _Location = type.Assembly.Location;
            _Version = type.Assembly.GetName().Version.ToString();
        }

        #endregion
        #region Data Members

        private string _Id;
        private string _Key;
        private string _Name;
        private string _ClassName;
        private string _AssemblyName;
        private string _Description;
        private string _Version;
        private string _Location;
        private Icon _Icon;
        private DateTime _LastModified;
        private object _Tag;
        #endregion
    }
    #region Generic Class - MonitorInfos<T>

    public class MonitorInfos<T>: ExtensionInfos<T> where T: MonitorInfo
    {
        #region Internals - Collection/Property - Read-Only
        protected internal override string Name { get { return "Monitors"; } }
        protected internal override string Description { get { return "List of user monitors"; } }
        #endregion
        #region Constructors
        public MonitorInfos() : base(10) { }
        public MonitorInfos(int capacity) : base(capacity) { }
        #endregion
    }
    #endregion
    #region Class - MonitorInfo 

    public class MonitorInfo: ExtensionInfo, IMonitorInfo
    {
        #region Public - Properties - Read-Only (CanLoad, IsLoaded)
        public virtual bool CanLoad { get { return true; } }
        public virtual bool IsLoaded { get { return false; } }
        #endregion
        #region Constructors
        public MonitorInfo() { }
        public MonitorInfo(string name, System.Type type) : base(name, type) { }
        public MonitorInfo(string name, string description, System.Drawing.Icon icon) : base(name, description, icon) { }
        public MonitorInfo(string id, string key, string name, string description, System.Drawing.Icon icon) : base(id, key, name, description, icon) { }
        public MonitorInfo(string name, string description, System.Drawing.Icon icon, System.Type type) : base(name, description, icon, type) { }
        public MonitorInfo(string id, string key, string name, string description, System.Drawing.Icon icon, System.Type type) : base(id, key, name, description, icon, type) { }
        #endregion
        #region Members - Setup - Types - Public
        public int Flags { get => _Flags; protected set => _Flags = value; }
        public bool IsStock { get => (_Flags & STOCK_MONITOR) != 0; }

        #endregion
        #region Members - Shared - Access - Types - Public
        public const int HIDE_MONITOR = 1;
        public const int STOCK_MONITOR = 0x10000000;
        #endregion
        #region Data Members
        private int _Flags;
        #endregion
    }
    #endregion
}
