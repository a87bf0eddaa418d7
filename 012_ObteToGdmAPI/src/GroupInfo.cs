/*
 * Holds a group record (id, code, type, name, description, parent id, flags, modification time,
 * creator, URI, property bag, permission) and a typed, COM-visible collection of such records.
 * GroupInfos forwards its explicit _GroupInfos members to the Entities base and adds lookups by
 * id, code, type plus code, name, URI or display name, and ordering driven by SortBy. GroupInfo
 * funnels cloning, CopyTo and XML/JSON loading through CopyFrom. This keeps the field-by-field
 * copy in one place, and loading replaces the contents of an existing instance rather than
 * returning a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Strings = ObteTo.Gdm.Core.Strings;
using Information = ObteTo.Gdm.Core.Information;
using CoreExtensions = ObteTo.Gdm.Core.CoreExtensions;
using CoreGlobals = ObteTo.Gdm.Core.CoreGlobals;
using TextCasing = ObteTo.Gdm.Core.TextCasing;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only the _GroupInfos interface, so every
    /// member they need must be implemented explicitly below.
    /// </summary>
    [Guid("57E8D411-F810-4463-BE59-BD3EB48F3C55"), ComDefaultInterface(typeof(_GroupInfos)), ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class GroupInfos : Entities<GroupInfos, GroupInfo>, _GroupInfos
    {
        #region ICollection Members

        /// <summary>
        /// Explicit members like this one call the base or inherited versions, giving COM callers
        /// the non-generic shapes the interface declares.
        /// </summary>
        IEnumerator _GroupInfos.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _GroupInfos.FromArray(ref GroupInfo[] groups)
        {
            base.FromArray(groups);
        }

        void _GroupInfos.AddRange(GroupInfos groups)
        {
            base.AddRange(groups);
        }

        void _GroupInfos.InsertRange(int index, GroupInfos groups)
        {
            base.InsertRange(index, groups);
        }

        /// <summary>
        /// The base range is wrapped in a new GroupInfos, built through the IEnumerable
        /// constructor, so the caller gets the concrete collection type instead of the base result.
        /// </summary>
        GroupInfos _GroupInfos.GetRange(int index, int count)
        {
            return new GroupInfos(base.GetRange(index, count));
        }

        /// <summary>
        /// Inside the class, this.GetIds() cannot bind to the explicit interface member, so it
        /// resolves to the inherited method and does not recurse here.
        /// </summary>
        Int32Collection _GroupInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _GroupInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        #endregion

        #region IEntityCollection Members

        /// <summary>
        /// String keys compare ordinally and ignore case, so "abc" sorts before "ABD". Any SortBy
        /// value not listed, including a name sort, falls to the default branch and orders by Name.
        /// </summary>
        protected override int Compare(GroupInfo x, GroupInfo y)
        {
            switch (SortBy)
            {
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Type:
                    return x.TypeId.CompareTo(y.TypeId);
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.LastUpdate:
                    return x.ModifiedDate.CompareTo(y.ModifiedDate);
                case SortByMethod.OwnershipName:
                    return string.Compare(x.CreatedBy, y.CreatedBy, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Goes through the general Find with excludeId left at int.MinValue, so no item is
        /// skipped.
        /// </summary>
        public GroupInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public GroupInfo Find(string code)
        {
            return Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Returns the first item whose TypeId equals typeId and whose Code matches ignoring case.
        /// The same code under another type does not match.
        /// </summary>
        public GroupInfo Find(int typeId, string code)
        {
            return this.FirstOrDefault(p => p.TypeId == typeId && string.Compare(p.Code, code, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// excludeId lets a caller search for another item with the same key while skipping one
        /// item by Id. Every branch except Id applies it. Each branch returns the first match in
        /// list order, or null when nothing matches.
        /// </summary>
        public override GroupInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs inside the predicate, so a non-numeric expression
                    // throws while the list is scanned. An empty list never evaluates it.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Type:
                    return this.FirstOrDefault(p => p.TypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.DisplayName:
                    {
                        // Pulls the text between '(' and ')' from the trimmed input. This matches
                        // the "{0} ({1})" form DisplayName builds, so "Sales (S01)" yields "S01"
                        // and is looked up as a Code.
                        var code = CoreExtensions.GetEnclosed(Strings.Trim(Convert.ToString(expression)), '(', ')');
                        // With no enclosed code, the whole untrimmed input is compared against
                        // each item's DisplayName.
                        if (string.IsNullOrEmpty(code)) return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                        else return Find(code, FindByMethod.Code, excludeId, ignoreCase);
                    }
                default:
                    // Picks the key from the value's form. "42" is numeric and is looked up as Id
                    // 42, while "A42" is looked up as a Code.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Calls ResetIds on every member, zeroing each Id and ParentId along with the ids inside
        /// each property bag.
        /// </summary>
        public virtual void ResetIds()
        {
            CoreExtensions.ForEach(this, p => p.ResetIds());
        }

        /// <summary>
        /// The indexer looks up by code, ignoring case, and returns null rather than throwing when
        /// the code is absent.
        /// </summary>
        public GroupInfo this[string code]
        {
            get
            {
                return Find(code);
            }
        }

        /// <summary>
        /// Resolves the id to an object first and hands whatever Find returned to the base Remove.
        /// </summary>
        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string code)
        {
            Remove(Find(code));
        }

        /// <summary>
        /// True only when Find returns an item, so the same case-insensitive rules as Find apply.
        /// </summary>
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string code)
        {
            return Find(code) != null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts with a capacity of 30.
        /// </summary>
        public GroupInfos()
            : base(30)
        {
        }

        public GroupInfos(int capacity)
            : base(capacity)
        {
        }

        public GroupInfos(IEnumerable<GroupInfo> groups)
            : base(groups)
        {
        }

        #endregion

        #region Explicitly Implementation

        #region IEntityCollection Members

        GroupInfo[] _GroupInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _GroupInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _GroupInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _GroupInfos.Reverse()
        {
            base.Reverse();
        }

        void _GroupInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _GroupInfos.Remove(GroupInfo group)
        {
            base.Remove(group);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// XmlInclude lets the XmlSerializer write and read Group instances where a GroupInfo is
    /// declared. XmlType fixes the XML namespace of the element.
    /// </summary>
    [Guid("E5F89400-FADE-47bf-8F6B-3C9F138FE909"), ComDefaultInterface(typeof(_GroupInfo)), ClassInterface(ClassInterfaceType.None)]
    [DataContract, Serializable]
    [XmlInclude(typeof(Group))]
    [XmlType(Namespace = "java:com.lorvidex.gdm.group")]
    public class GroupInfo : IEntity<GroupInfo>, ICloneable<GroupInfo>, ICopyable<GroupInfo>, IReplicable, IPermission, IUri, IProperties, IId, _GroupInfo
    {
        #region Private Fields

        private int _Id;
        private string _Code;
        private int _TypeId;
        private string _Name;
        private string _Description;
        private bool _IsCopy;
        private bool _IsDynamic;
        private int _ParentId;
        private DateTime _ModifiedDate;
        private string _CreatedBy;
        private string _Uri;
        private object _Tag;
        /// <summary>
        /// Starts as an empty bag, but the Properties setter accepts null. That is why CopyFrom,
        /// ResetIds and HasProperties check for null.
        /// </summary>
        private PropertyItems _Properties = new PropertyItems();
        /// <summary>
        /// New instances begin with full control. FromXml and FromJson keep the current value
        /// instead of taking the parsed one.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        #endregion        

        #region Serialize Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Parses into a temporary instance and copies it over this one, so callers keep the same
        /// object reference. FromJson below works the same way. Permission is not in the text, so
        /// it is kept.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<GroupInfo>(xml));
            _Permission = permission;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<GroupInfo>(json));
            _Permission = permission;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a fresh instance and fills it through CopyTo, which ends in CopyFrom. Tag is
        /// therefore not carried over.
        /// </summary>
        public GroupInfo Clone()
        {
            var group = new GroupInfo();
            CopyTo(group);
            return group;
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Copies every field except _Tag. The property bag is cloned rather than shared, so
        /// changing one instance's properties leaves the other untouched. A null source bag becomes
        /// a new empty bag.
        /// </summary>
        public virtual void CopyFrom(GroupInfo group)
        {
            _Id = group.Id;
            _Code = group.Code;
            _Name = group.Name;
            _Description = group.Description;
            _TypeId = group.TypeId;
            _IsCopy = group.IsCopy;
            _IsDynamic = group.IsDynamic;
            _ParentId = group.ParentId;
            _ModifiedDate = group.ModifiedDate;
            _CreatedBy = group.CreatedBy;
            _Uri = group.Uri;
            _Permission = group.Permission;
            _Properties = group.Properties != null ? group.Properties.Clone() : new PropertyItems();
        }

        /// <summary>
        /// Copies in the other direction by asking the target to copy from this instance, so both
        /// directions share one implementation.
        /// </summary>
        public virtual void CopyTo(GroupInfo group)
        {
            group.CopyFrom(this);
        }

        #endregion

        #region IEntity Members

        /// <summary>
        /// Zeroes the instance's own Id and ParentId. The null-conditional call covers a property
        /// bag that was set to null.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
            _ParentId = 0;
            _Properties?.ResetIds();
        }

        #endregion

        #region Properties

        [DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport), XmlElement(IsNullable = true)]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public int TypeId
        {
            get
            {
                return _TypeId;
            }
            set
            {
                _TypeId = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport), XmlElement(IsNullable = true)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport), XmlElement(IsNullable = true)]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public bool IsDynamic
        {
            get
            {
                return _IsDynamic;
            }
            set
            {
                _IsDynamic = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public bool IsCopy
        {
            get
            {
                return _IsCopy;
            }
            set
            {
                _IsCopy = value;
            }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public string Uri
        {
            get
            {
                return _Uri;
            }
            set
            {
                _Uri = value;
            }
        }

        [DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public int ParentId
        {
            get
            {
                return _ParentId;
            }
            set
            {
                _ParentId = value;
            }
        }

        /// <summary>
        /// The getter passes the stored value through GetSerializableDateTime, and the setter
        /// stores the result of GetLocalDateTime. Reads and writes therefore go through different
        /// conversions.
        /// </summary>
        [XmlElement(IsNullable = false), DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public DateTime ModifiedDate
        {
            get
            {
                return CoreGlobals.GetSerializableDateTime(_ModifiedDate);
            }
            set
            {
                _ModifiedDate = CoreGlobals.GetLocalDateTime(value);
            }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ExportImport)]
        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                _CreatedBy = value;
            }
        }

        /// <summary>
        /// Unlike the other data members, this property is flagged for serialization only, not
        /// ExportImport.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.Serialization)]
        public PropertyItems Properties
        {
            get
            {
                return _Properties;
            }
            set
            {
                _Properties = value;
            }
        }

        #endregion

        #region IPermission Members

        /// <summary>
        /// Has neither XmlIgnore-free XML output nor DataMember, so it is left out of both XML and
        /// data-contract output. Outside the assembly it can only be written through the
        /// IPermission interface below.
        /// </summary>
        [XmlIgnore, GdmElement(GdmElementFlags.Component)]
        public Permission Permission
        {
            get
            {
                return _Permission;
            }
            protected internal set
            {
                _Permission = value;
            }
        }

        /// <summary>
        /// Read-only text derived from Permission on each read.
        /// </summary>
        [XmlIgnore, GdmElement(GdmElementFlags.ExportImport)]
        public string PermissionText
        {
            get
            {
                return Permission.GetPermissionText();
            }
        }

        /// <summary>
        /// Succeeds only when every requested flag is set. With Read|Write held, asking for Read
        /// passes, but asking for Read|Delete fails because the Delete bit is missing.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            return (Permission & permission) == permission;
        }

        /// <summary>
        /// Makes the setter reachable through IPermission, even though the class's own setter is
        /// protected internal.
        /// </summary>
        Permission IPermission.Permission
        {
            get
            {
                return Permission;
            }
            set
            {
                Permission = value;
            }
        }

        #endregion

        #region IReplicable Members

        /// <summary>
        /// Combines name and code in the "{0} ({1})" pattern, for example "Sales (S01)". Find by
        /// DisplayName relies on this pattern to recover the code.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return BaseGlobals.GetDisplayName(_Name, _Code, "{0} ({1})", TextCasing.Undefined, TextCasing.Undefined);
            }
        }

        #endregion

        #region IProperties

        /// <summary>
        /// False when the bag is null or empty.
        /// </summary>
        public bool HasProperties
        {
            get
            {
                return Properties != null && Properties.Count > 0;
            }
        }

        #endregion

        #region Tag Methods

        /// <summary>
        /// Free caller data: excluded from XML, carries no DataMember, and is not copied by
        /// CopyFrom or Clone.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        /// <summary>
        /// Returns Uri, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return Uri;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the current local time straight into the field, without going through the
        /// ModifiedDate setter's conversion.
        /// </summary>
        public GroupInfo()
        {
            _ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// The other constructors chain into this one, so every instance gets its ModifiedDate set
        /// by the parameterless constructor first.
        /// </summary>
        public GroupInfo(string code, int typeId, string name)
            : this()
        {
            _Code = code;
            _TypeId = typeId;
            _Name = name;
        }

        public GroupInfo(string code, int typeId, string name, int parentId)
            : this(code, typeId, name)
        {
            _ParentId = parentId;
        }

        public GroupInfo(string code, int typeId, string name, string description)
            : this(code, typeId, name)
        {
            _Description = description;
        }

        /// <summary>
        /// Chains through the parentId overload, then adds the description, so all five values are
        /// set.
        /// </summary>
        public GroupInfo(string code, int typeId, string name, int parentId, string description)
            : this(code, typeId, name, parentId)
        {
            _Description = description;
        }

        #endregion
    }
}
