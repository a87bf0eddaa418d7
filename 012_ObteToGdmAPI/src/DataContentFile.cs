/*
 * Describes an expected content file delivery for exchange with other systems, plus a list type
 * that holds and searches such descriptions. DataContentFileInfo carries the plain fields and
 * moves them in and out through XML, JSON and field-by-field copying. DataContentFile adds an
 * owned DataLoads list, which is deep-copied with the other fields and can be stamped with the
 * file's Id by EnforceRelations. DataContentFiles holds DataContentFile items and sorts them, by
 * default together with each file's data loads. It finds files by Id, Code, Name, Uri or display
 * name, and can find a data load across all files.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// The purpose of this class is to make data content file definitions available externally through web services, thus providing the 
    /// ability for cross system information sharing. It describes the expected delivery of a content file: its size, model and profile
    /// counts, delivery calendar and load window.
    /// </summary>
    [Serializable]
    [Guid("EB4943C1-6166-4083-854C-B2AD5031A00E")]
    [ComDefaultInterface(typeof(_DataContentFileInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataContentFileInfo : IEntity<DataContentFileInfo>, IReadOnlyEntity<DataContentFileInfo>, ICloneable<DataContentFileInfo>, ICopyable<DataContentFileInfo>, IReplicable, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, IProperties, _DataContentFileInfo
    {
        #region Fields

        private int              _Id;
        private string           _Code;
        private string           _Name;
        private string           _Details;
        private int              _ContentId;
        private string           _DeliveryCal;
        /// <summary>
        /// Lower bound for InSizeRange. When both size bounds are zero or below, no value is ever
        /// in range.
        /// </summary>
        private int              _MinFileSize;
        private int              _MaxFileSize;
        private int              _MinModelCount;
        private int              _MaxModelCount;
        private int              _MinProfileCount;
        private int              _MaxProfileCount;
        private bool             _IsMultipleLoad;
        private bool             _IsEnabled;
        private string           _IndexDate;
        /// <summary>
        /// StartTime and EndTime are stored and copied as plain integers. No arithmetic in this
        /// class gives them a unit.
        /// </summary>
        private int              _StartTime;
        private int              _EndTime;
        private string           _SupplierName;
        private DateTime         _AsOfDate;
        /// <summary>
        /// Starts as an empty list, so HasProperties is false until items are added. CopyFrom gives
        /// each copy its own clone rather than sharing this list.
        /// </summary>
        private PropertyItems    _Properties = new PropertyItems();
        /// <summary>
        /// New instances start with FullControl. CopyFrom carries the source's permission over to
        /// the copy.
        /// </summary>
        private Permission       _Permission = Permission.FullControl;
        /// <summary>
        /// Not copied by CopyFrom and not marked for serialization, so a clone or a deserialized
        /// copy always has a null Tag.
        /// </summary>
        private Object           _Tag = null;

        #endregion

        #region Public Methods

        public virtual string ToXml() { return BaseGlobals.ConvertToXml(this); }
        /// <summary>
        /// Builds a fresh instance from the XML and then overwrites every field of this one through
        /// CopyFrom. Fields missing from the XML end up at whatever the deserialized instance
        /// holds.
        /// </summary>
        public virtual void FromXml(string xml) { CopyFrom(BaseGlobals.ConvertFromXml<DataContentFileInfo>(xml)); }

        public virtual string ToJson() { return BaseGlobals.ConvertToJson(this); }
        public virtual void FromJson(string json) { CopyFrom(BaseGlobals.ConvertFromJson<DataContentFileInfo>(json)); }

        /// <summary>
        /// Clone calls CopyTo, which in turn calls CopyFrom on the new instance. The clone
        /// therefore gets its own Properties list.
        /// </summary>
        public DataContentFileInfo Clone() { DataContentFileInfo contentFile = new DataContentFileInfo(); CopyTo(contentFile); return contentFile; }
        /// <summary>
        /// Overwrites all state except Tag. When the source has no properties, this instance gets a
        /// new empty list rather than null, so Properties stays non-null after a copy.
        /// </summary>
        public virtual void CopyFrom(DataContentFileInfo contentFile)
        {
            _Id               = contentFile.Id;
            _Name             = contentFile.Name;
            _ContentId        = contentFile.ContentId;
            _DeliveryCal      = contentFile.DeliveryCal;
            _MinFileSize      = contentFile.MinFileSize;
            _MaxFileSize      = contentFile.MaxFileSize;
            _MinModelCount    = contentFile.MinModelCount;
            _MaxModelCount    = contentFile.MaxModelCount;
            _MinProfileCount  = contentFile.MinProfileCount;
            _MaxProfileCount  = contentFile.MaxProfileCount;
            _IsMultipleLoad   = contentFile.IsMultipleLoad;
            _IsEnabled        = contentFile.IsEnabled;
            _IndexDate        = contentFile.IndexDate;
            _Code             = contentFile.Code;
            _Details          = contentFile.Details;
            _StartTime        = contentFile.StartTime;
            _EndTime          = contentFile.EndTime;
            _SupplierName     = contentFile.SupplierName;
            _AsOfDate         = contentFile.AsOfDate;
            _Permission       = contentFile.Permission;
            _Properties       = contentFile.HasProperties ? contentFile.Properties.Clone() : new PropertyItems();
         }

        /// <summary>
        /// Reverses the direction of CopyFrom. A subclass that overrides CopyFrom is still used
        /// when a base-typed reference is the target.
        /// </summary>
        public virtual void CopyTo(DataContentFileInfo contentFile) { contentFile.CopyFrom(this); }

        #endregion

        #region Public Properties

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int ContentId
        {
            get { return _ContentId; }
            set { _ContentId = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string DeliveryCal
        {
            get { return _DeliveryCal; }
            set { _DeliveryCal = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MinFileSize
        {
            get { return _MinFileSize; }
            set { _MinFileSize = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MaxFileSize
        {
            get { return _MaxFileSize; }
            set { _MaxFileSize = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MinModelCount
        {
            get { return _MinModelCount; }
            set { _MinModelCount = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MaxModelCount
        {
            get { return _MaxModelCount; }
            set { _MaxModelCount = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MinProfileCount
        {
            get { return _MinProfileCount; }
            set { _MinProfileCount = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int MaxProfileCount
        {
            get { return _MaxProfileCount; }
            set { _MaxProfileCount = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public bool IsMultipleLoad
        {
            get { return _IsMultipleLoad; }
            set { _IsMultipleLoad = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string IndexDate
        {
            get { return _IndexDate; }
            set { _IndexDate = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public int EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.ValuesOnlyPropertyItems)]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [XmlElement(IsNullable=true)]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }

        [XmlElement(IsNullable=false)]
		[DataMember(), GdmElement(GdmElementFlags.Default)]
		public DateTime AsOfDate
        {
			// Both accessors pass the value through CoreGlobals conversions. The stored value and
			// the returned value are therefore not necessarily the same DateTime instance or kind.
			get { return CoreGlobals.GetSerializableDateTime(_AsOfDate); }
            set { _AsOfDate = CoreGlobals.GetLocalDateTime(value); }
        }

        [XmlIgnore]
        public bool HasProperties { get { return (_Properties != null) && (_Properties.Count > 0); } }

        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Default)]
        public string Uri { get { return "datacontentfile://" + Code; } set {} }

        [XmlIgnore()]
        [DataMember(), GdmElement(GdmElementFlags.Default)]
        bool IMetaType.IsSystem { get { return false; } set {} }

        /// <summary>
        /// Interface callers can set the permission through this path even though the public setter
        /// is protected internal.
        /// </summary>
        Permission IPermission.Permission { get { return Permission; } set { Permission = value; } }

        [XmlIgnore()]
        [GdmElement(GdmElementFlags.System)]
        public Permission Permission { get { return _Permission; } protected internal set { _Permission = value; } }

        public string DisplayName { get { return this.GetDisplayName(); } }

        [XmlIgnore()]
        [GdmElement(GdmElementFlags.Default)]
        public string PermissionText { get { return _Permission.GetPermissionText(); } }

        /// <summary>
        /// A flags test: it is true only when every bit of the requested permission is set in this
        /// instance's permission. An empty request is therefore always true.
        /// </summary>
        public bool HasPermission(Permission permission) { return ((Permission & permission) == permission); }

        /// <summary>
        /// The first clause makes the check fail whenever both bounds are zero or less. For
        /// example, with MinFileSize 0 and MaxFileSize 0 every value is out of range, whatever
        /// IsBetween would say. Model and profile ranges below use the same rule with their own
        /// bounds.
        /// </summary>
        public bool InSizeRange(int value) { return ((_MinFileSize > 0) || (_MaxFileSize > 0)) && (value.IsBetween(_MinFileSize, _MaxFileSize)); }
        public bool InModelRange(int value) { return ((_MinModelCount > 0) || (_MaxModelCount > 0)) && (value.IsBetween(_MinModelCount, _MaxModelCount)); }
        public bool InProfileRange(int value) { return ((_MinProfileCount > 0) || (_MaxProfileCount > 0)) && (value.IsBetween(_MinProfileCount, _MaxProfileCount)); }

        [XmlIgnore()]
        public Object Tag { get { return _Tag; } set { _Tag = value; } }

        #endregion
    }

    /// <summary>
    /// A list of data content files, will be returned in FETCH-ALL results
    /// </summary>
    [Serializable]
    [Guid("79DC1A72-C28F-479E-A27B-DFEC45A02535")]
    [ComDefaultInterface(typeof(_DataContentFiles))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataContentFiles : Entities<DataContentFiles, DataContentFile>, _DataContentFiles
    {
        #region Construction / Destruction

        /// <summary>
        /// With no argument, the list starts with a capacity of 30.
        /// </summary>
        public DataContentFiles() : base(30)
        {}

        public DataContentFiles(int capacity) : base(capacity)
        {}

        public DataContentFiles(IEnumerable<DataContentFile> files) : base(files)
        {}
        
        /// <summary>
        /// Wraps each info in a new DataContentFile. Only the info fields are copied, so every
        /// wrapped file starts with an empty DataLoads list.
        /// </summary>
        public DataContentFiles(IEnumerable<DataContentFileInfo> files) : base(System.Linq.Enumerable.Select(files, file => new DataContentFile(file)))
        {}

        #endregion
        #region _DataContentFiles

        IEnumerator _DataContentFiles.GetEnumerator()
        {
            return GetEnumerator();
        }

        DataContentFile[] _DataContentFiles.ToArray()
        {
            return base.ToArray();
        }

        void _DataContentFiles.FromArray(ref DataContentFile[] files)
        {
            base.FromArray(files);
        }

        bool _DataContentFiles.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _DataContentFiles.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataContentFiles.Reverse()
        {
            base.Reverse();
        }

        void _DataContentFiles.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _DataContentFiles.Remove(DataContentFile contentFile)
        {
            base.Remove(contentFile);
        }

        void _DataContentFiles.AddRange(DataContentFiles files)
        {
            base.AddRange(files);
        }

        void _DataContentFiles.InsertRange(int index, DataContentFiles files)
        {
            base.InsertRange(index, files);
        }

        DataContentFiles _DataContentFiles.GetRange(int index, int count)
        {
            // The base range is wrapped in a new DataContentFiles so that COM callers receive the
            // collection type rather than the base range type.
            return new DataContentFiles(base.GetRange(index, count));
        }
        
        Int32Collection _DataContentFiles.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _DataContentFiles.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// The single-argument sort also sorts each file's data loads with the same method. Pass
        /// false to the two-argument overload to sort only the top level.
        /// </summary>
        public override void Sort(SortByMethod sortBy)
        {
            Sort(sortBy, true);
        }

        public void Sort(SortByMethod sortBy, bool children)
        {
            base.Sort(sortBy);

            if (!children) return;
            // Only files whose DataLoads list is non-null and non-empty are visited, so files with
            // no loads are skipped.
            foreach(DataContentFile file in this) if (file.HasDataLoads) file.DataLoads.Sort(sortBy);
        }

        /// <summary>
        /// Code and Name compare ordinally and ignore case, while Id compares numerically. Any sort
        /// method other than Code or Id falls through to Name.
        /// </summary>
        protected override int Compare(DataContentFile x, DataContentFile y)
        {
            switch (SortBy)
            {
                case SortByMethod.Code : return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Id   : return x.Id.CompareTo(y.Id);
                default                : return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        // this is more readable and quicker typing than the official Find().
        // plus, its more consistent with the Get<pseudonym>() naming convention
        public DataContentFile Find(int id) { return Find(id, FindByMethod.Id); }
        /// <summary>
        /// The Code lookup ignores case by default and excludes no Id.
        /// </summary>
        public DataContentFile Find(string code) { return Find(code, FindByMethod.Code); }

        /// <summary>
        /// excludeId lets a caller search for a duplicate Code, Name, Uri or display name while
        /// skipping the item with that Id. The default of int.MinValue skips nothing unless an item
        /// actually has that Id.
        /// </summary>
        public override DataContentFile Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch(findBy)
            {
                // This branch matches on Id alone. Convert.ToInt32 throws if the expression is a
                // string that cannot be parsed as an integer.
                case FindByMethod.Id    : return this.FirstOrDefault(p =>                                Convert.ToInt32(expression) == p.Id);
                case FindByMethod.Code  : return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                case FindByMethod.Name  : return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                case FindByMethod.Uri   : return this.FirstOrDefault(p => string.Compare(p.Uri,  Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                // The trimmed expression goes through GetEnclosed with parentheses. If that gives
                // a non-empty value, it is looked up as a Code; otherwise the whole expression is
                // compared with each DisplayName.
                case FindByMethod.DisplayName : var code = ObteTo.Gdm.Core.Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                                          return string.IsNullOrEmpty(code) ? this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId)) : Find(code, FindByMethod.Code, excludeId, ignoreCase);
                // Any other find method picks a lookup by the expression's content. Numeric values
                // such as 42 or "42" are treated as an Id, and everything else as a Code.
                default                 : return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        public DataLoad FindDataLoad(int id) { return FindDataLoad(id, FindByMethod.Id); }
        public DataLoad FindDataLoad(string name) { return FindDataLoad(name, FindByMethod.Name); }
        public DataLoad FindDataLoad(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) { 
            // Asks each file in list order for the data load. Select is lazy, so FirstOrDefault
            // stops at the first file that returns a match, and null comes back when no file has
            // one.
            return this.Select(df => df.FindDataLoad(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(dl => dl != null); 
        }

        /// <summary>
        /// Each file writes its own Id into its data loads' ContentFileId.
        /// </summary>
        public static void EnforceRelations(IEnumerable<DataContentFile> contentFiles) { contentFiles.ForEach(p => p.EnforceRelations()); }

        /// <summary>
        /// Looks up by Code only, ignoring case. Yields null when no file matches.
        /// </summary>
        public DataContentFile this[string code] { get { return Find(code); } }

        /// <summary>
        /// Both Remove overloads pass along whatever Find returns, which is null when nothing
        /// matches.
        /// </summary>
        public void Remove(int       id  ) { Remove(Find(id)); }
        public void Remove(string    code) { Remove(Find(code)); }

        /// <summary>
        /// Both Contains overloads use the same lookups as Find(int) and Find(string), so the Code
        /// check ignores case.
        /// </summary>
        public bool Contains(int    id) { return Find(id) != null; }
        public bool Contains(string code) { return Find(code) != null; }

        #endregion
    }

    /// <summary>
    /// Adds an owned list of data loads to the content file fields. The list is cloned on copy and
    /// can be stamped with the file's Id.
    /// </summary>
    [Serializable]
    [Guid("8AF4F71E-AAB5-420F-8549-314B25B5A104")]
    [ComDefaultInterface(typeof(_DataContentFile))]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataContentFile : DataContentFileInfo, IEntity<DataContentFile>, IReadOnlyEntity<DataContentFile>, ICloneable<DataContentFile>, ICopyable<DataContentFile>, IReplicable, _DataContentFile
    {
        #region Fields

        /// <summary>
        /// Starts empty rather than null. CopyFrom also replaces it with an empty list when the
        /// source has no loads.
        /// </summary>
        private DataLoads _DataLoads = new DataLoads();

        #endregion
        #region Construction / Destruction
    
        public DataContentFile() : base() {}
        /// <summary>
        /// Calls the base CopyFrom explicitly, so only the info fields are copied. The data loads
        /// stay empty even if the argument is itself a DataContentFile.
        /// </summary>
        public DataContentFile(DataContentFileInfo contentFile) : base() { base.CopyFrom(contentFile); }

        #endregion
        #region Public Methods

        public override string ToXml() { return BaseGlobals.ConvertToXml(this); }
        /// <summary>
        /// The XML is deserialized as a DataContentFile, so the CopyFrom(DataContentFile) overload
        /// runs and data loads are copied too.
        /// </summary>
        public override void FromXml(string xml) { CopyFrom(BaseGlobals.ConvertFromXml<DataContentFile>(xml)); }

        public override string ToJson() { return BaseGlobals.ConvertToJson(this); }
        public override void FromJson(string json) { CopyFrom(BaseGlobals.ConvertFromJson<DataContentFile>(json)); }

        /// <summary>
        /// Hides the base Clone so that callers get a DataContentFile. CopyTo resolves to the
        /// DataContentFile overload, so the clone includes a cloned DataLoads list.
        /// </summary>
        public new DataContentFile Clone() { DataContentFile contentFile = new DataContentFile(); CopyTo(contentFile); return contentFile; }
        /// <summary>
        /// Copies the info fields first, then gives this instance its own clone of the source's
        /// data loads. Changes to one copy's loads do not reach the other.
        /// </summary>
        public virtual void CopyFrom(DataContentFile contentFile)
        {
            base.CopyFrom(contentFile);
            this._DataLoads = contentFile.HasDataLoads ? contentFile.DataLoads.Clone() : new DataLoads();
        }

        public virtual void CopyTo(DataContentFile contentFile) { contentFile.CopyFrom(this); }

        public DataLoad FindDataLoad(int id) { return FindDataLoad(id, FindByMethod.Id); }
        public DataLoad FindDataLoad(string name) { return FindDataLoad(name, FindByMethod.Name); }
        public DataLoad FindDataLoad(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) { 
            // Returns null when the DataLoads list has been set to null instead of calling Find on
            // it.
            return _DataLoads?.Find(expression, findBy, excludeId, ignoreCase); 
        }

        #endregion
        #region Public Properties

        [XmlElement(IsNullable = true)]
        [DataMember(), GdmElement(GdmElementFlags.VariablesOnly)]
        public DataLoads DataLoads { get { return _DataLoads; } set { _DataLoads = value; } }

        [XmlIgnore]
        public bool HasDataLoads { get { return (_DataLoads != null) && (_DataLoads.Count > 0); } }

        /// <summary>
        /// Uses this file's current Id. If the Id changes later, the call has to be repeated.
        /// </summary>
        public void EnforceRelations() { EnforceRelations(Id); }
        /// <summary>
        /// Sets ContentFileId on every data load to the given value, overwriting whatever they
        /// held. A null list leaves nothing to update.
        /// </summary>
        public void EnforceRelations(int contentFileId)
        {
            if (_DataLoads == null) return;
            foreach(DataLoad dataLoad in _DataLoads) dataLoad.ContentFileId = contentFileId;
        }

        #endregion
    }
}  // namespace
