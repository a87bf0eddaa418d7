/*
 * Holds a COM-visible collection of Unit records plus two URI types built on UriBase. Units sorts
 * by the inherited SortBy setting and finds units by id, code, name, display name or uri. It also
 * walks the ParentId hierarchy and reads dimensions off the units it holds. Unit stores its data
 * in fields that CopyFrom, Clone, FromXml and FromJson copy as a set, keeping Permission and Tag
 * on the receiving instance. GroupUri maps its fragments to a type code and a code, IdentityUri
 * maps its single fragment to a code, and in both the numeric Id reads the first fragment. Their
 * static helpers test or filter lists of URI strings with the same rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Collection of Unit entities on Entities&lt;Units, Unit&gt;, with a default capacity of 30.
    /// The explicit _Units members forward to the base collection so COM callers get concrete
    /// Units, Int32Collection and StringCollection results instead of generic sequences.
    /// </summary>
    [Guid("4A4C2939-99A5-40b8-A80F-5F685AAA088D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Units))]
    [Serializable]
    public class Units : Entities<Units, Unit>, _Units
    {
        #region Explicit interface implementations
        IEnumerator _Units.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The ref parameter is only read here; the array is handed on to base.FromArray.
        /// </summary>
        void _Units.FromArray(ref Unit[] units)
        {
            base.FromArray(units);
        }

        void _Units.AddRange(Units units)
        {
            base.AddRange(units);
        }

        void _Units.InsertRange(int index, Units units)
        {
            base.InsertRange(index, units);
        }

        /// <summary>
        /// The base range is wrapped in a new Units through the IEnumerable constructor, so COM
        /// callers receive the collection type they expect.
        /// </summary>
        Units _Units.GetRange(int index, int count)
        {
            return new Units(GetRange(index, count));
        }

        Int32Collection _Units.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Units.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        Unit[] _Units.ToArray()
        {
            return base.ToArray();
        }

        bool _Units.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _Units.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Units.Reverse()
        {
            base.Reverse();
        }

        void _Units.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _Units.Remove(Unit unit)
        {
            Remove(unit);
        }
        #endregion
        #region Implementation and overrides
        /// <summary>
        /// Orders two units by the current SortBy value. Id compares numerically, Code and Uri use
        /// case-sensitive ordinal order, and DisplayName and Name ignore case. For example, Code
        /// puts "KG" before "kg", while Name treats them as equal.
        /// </summary>
        protected override int Compare(Unit x, Unit y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return (x.Id).CompareTo(y.Id);
                case SortByMethod.Code:
                    return string.CompareOrdinal(x.Code, y.Code);
                case SortByMethod.DisplayName:
                    return string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Uri:
                    return string.CompareOrdinal(x.Uri, y.Uri);
                // Default is to sort by name
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion

        #region Find functions

        /// <summary>
        /// Goes through the general Find. The Id branch there ignores excludeId and ignoreCase, so
        /// their defaults have no effect.
        /// </summary>
        public Unit Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Code lookups compare ordinally and with case, so "KG" does not find "kg". The false
        /// passed for ignoreCase is not read by the Code branch.
        /// </summary>
        public Unit Find(string code)
        {
            return Find(code, FindByMethod.Code, int.MinValue, false);
        }

        /// <summary>
        /// Returns the first match or null. excludeId lets a caller look for a different unit with
        /// the same key, as in a duplicate check: Find("kg", FindByMethod.Code, 7) skips unit 7
        /// itself. Only the Name and DisplayName comparisons honour ignoreCase.
        /// </summary>
        public override Unit Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted inside the predicate, once per unit tested. A
                    // non-numeric expression therefore throws only when the collection has at
                    // least one unit.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Code:
                    return this.FirstOrDefault(p => (string.CompareOrdinal(p.Code, Convert.ToString(expression)) == 0) && p.Id != excludeId);
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId);
                case FindByMethod.DisplayName:
                    // This ensures that the find function operates on the unit name/code only, omitting the decorater suffix.
                    string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
                    // With no enclosed text, the whole expression is compared against each
                    // DisplayName. Otherwise the search goes through the Code branch, which stays
                    // case-sensitive whatever ignoreCase says.
                    return string.IsNullOrEmpty(code) ? this.FirstOrDefault(p => (string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0) && p.Id != excludeId) : Find(code, FindByMethod.Code, excludeId, ignoreCase);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => (string.CompareOrdinal(p.Uri, Convert.ToString(expression)) == 0) && p.Id != excludeId);
                default:
                    // An unrecognised findBy picks the lookup from the expression's shape. Input
                    // that Information.IsNumeric accepts, such as "12", is searched as an Id, and
                    // anything else, such as "m", is searched as a Code.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }
        #endregion

        #region Other Functions
        public IEnumerable<Unit> GetDependentUnits(Unit parent)
        {
            // A null parent becomes id 0, which the overload below answers with an empty
            // collection.
            return GetDependentUnits(parent?.Id ?? 0);
        }

        /// <summary>
        /// Collects every descendant of parentId into a new Units, depth first. Each child is
        /// added, then its own children, then the next sibling. With unit 1 having children 2 and
        /// 3, and 2 having child 4, the result is 2, 4, 3. A parentId of 0 or less returns an empty
        /// collection rather than the top-level units.
        /// </summary>
        public IEnumerable<Unit> GetDependentUnits(int parentId)
        {
            var units = new Units();
            if (parentId > 0)
            {
                GetDependentUnits(units, parentId);
            }
            return units;
        }

        private void GetDependentUnits(Units units, int parentId)
        {
            foreach (var unit in this.Where(p => p.ParentId == parentId))
            {
                units.Add(unit);
                // The Id guard keeps a unit with Id 0 from recursing into every unit whose
                // ParentId is 0, which would pull in all top-level units.
                if (unit.Id > 0)
                {
                    GetDependentUnits(units, unit.Id);
                }
            }
        }

        /// <summary>
        /// Returns a lazy query, so it reflects changes to the collection made before it is
        /// enumerated.
        /// </summary>
        public IEnumerable<Unit> GetUnits(UnitDimension dimension)
        {
            return this.Where(p => p.Dimension == dimension);
        }

        public string GetDisplayName(string code)
        {
            // Gives an empty string, not null, when no unit has this code.
            return Find(code)?.DisplayName ?? string.Empty;
        }

        public string GetDisplayName(int id)
        {
            return Find(id)?.DisplayName ?? string.Empty;
        }

        public UnitDimension GetDimension(string code)
        {
            // Gives default(UnitDimension), the value 0, when the code is not found.
            return Find(code)?.Dimension ?? default(UnitDimension);
        }

        public UnitDimension GetDimension(int id)
        {
            // Searches directly rather than through Find so a missing id gives
            // default(UnitDimension) without the lookup path's conversion.
            return this.FirstOrDefault(p => p.Id == id)?.Dimension ?? default(UnitDimension);
        }

        public string GetDimensionName(string code)
        {
            // The dimension lookup goes through the case-sensitive code search.
            var id = GetDimension(code);
            // Any dimension value of 0 or less, including the not-found default, yields null. Any
            // other value yields the enum's ToString, which is the bare number when the value has
            // no named member.
            return id <= 0 ? (string)null : id.ToString();
        }

        public string GetDimensionName(int id)
        {
            var v = GetDimension(id);

            // Unlike the string overload, this returns the member name for any defined value, 0
            // included, and an empty string for an undefined value.
            return System.Enum.IsDefined(typeof(UnitDimension), Convert.ToInt32(v)) ?
                System.Enum.GetName(typeof(UnitDimension), Convert.ToInt32(v)) :
                string.Empty;
        }

        public IEnumerable<string> GetDimensionNames()
        {
            // The set is created each time the sequence is enumerated, so every enumeration starts
            // fresh.
            HashSet<UnitDimension> hs = new HashSet<UnitDimension>();
            // HashSet.Add returns true only the first time it sees a value. Each distinct
            // dimension is therefore yielded once, in order of first appearance.
            foreach (var unit in this.Where(unit => hs.Add(unit.Dimension)))
            {
                yield return unit.Dimension.ToString();
            }
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Hides the base string indexer with a case-sensitive code lookup that returns null when
        /// nothing matches.
        /// </summary>
        public new Unit this[string code] => Find(code);
        #endregion

        #region Methods
        public void Remove(int id)
        {
            // Removes the unit that Find returns for this id.
            Remove(Find(id));
        }

        public void Remove(string code)
        {
            Remove(Find(code));
        }

        public bool Contains(int id)
        {
            // Shares Find's matching rules, so the code overload below is case-sensitive.
            return Find(id) != null;
        }

        public bool Contains(string code)
        {
            return Find(code) != null;
        }
        #endregion
        #region Constructors
        public Units() : base(30) { }
        public Units(int capacity) : base(capacity) { }
        public Units(IEnumerable<Unit> units) : base(units) { }
        #endregion
    }

    /// <summary>
    /// Unit record. Each persisted property is backed by a field, and CopyFrom copies all of them
    /// except Tag. The XML namespace set here applies to this type's serialised form.
    /// </summary>
    [Guid("6AA66E7C-7380-4a18-94B6-38B721447D7F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Unit))]
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.types.type")]
    public class Unit : IEntity<Unit>, ICloneable<Unit>, IMetaType, IPermission, _Unit
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private bool _IsBase;
        private bool _IsTimeBased;
        private bool _IsMetric;
        private double _Factor;
        private double _TimeFactor;
        private int _DimensionId;
        private int _ParentId;
        private bool _IsSystem;
        /// <summary>
        /// Runtime-only payload. CopyFrom never copies it, so Clone, FromXml and FromJson leave Tag
        /// as it is on the target.
        /// </summary>
        private object _Tag;

        #region Unit Permission Methods
        public bool HasPermission(Permission permission)
        {
            // True only when every bit of the requested value is held, so asking for two flags
            // succeeds only if both are present. A zero value always returns true.
            return (Permission & permission) == permission;
        }
        #endregion

        #region Constructors
        public Unit()
        {
        }

        /// <summary>
        /// Sets only Code and Name. Id, DimensionId, ParentId and the flags keep their defaults.
        /// </summary>
        public Unit(string code, string name)
        {
            _Code = code;
            _Name = name;
        }

        #endregion
        #region Unit Properties
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserialises into a temporary unit and copies its fields so this instance keeps its
            // identity and Tag. Permission is not in the xml, so it is kept too.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<Unit>(xml));
            _Permission = permission;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Works like FromXml: the fields come from a temporary deserialised unit, while this
        /// instance keeps its Permission and Tag.
        /// </summary>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<Unit>(json));
            _Permission = permission;
        }

        /// <summary>
        /// The clone gets every field CopyFrom copies, Permission included, but its Tag stays null.
        /// </summary>
        public Unit Clone()
        {
            var unit = new Unit();
            CopyTo(unit);
            return unit;
        }

        /// <summary>
        /// Reads through the source's public properties, so a null source throws
        /// NullReferenceException. Tag is not touched.
        /// </summary>
        public virtual void CopyFrom(Unit unit)
        {
            _Id = unit.Id;
            _Code = unit.Code;
            _Name = unit.Name;
            _IsBase = unit.IsBase;
            _IsTimeBased = unit.IsTimeBased;
            _IsMetric = unit.IsMetric;
            _Factor = unit.Factor;
            _TimeFactor = unit.TimeFactor;
            _DimensionId = unit.DimensionId;
            _ParentId = unit.ParentId;
            _IsSystem = unit.IsSystem;
            _Permission = unit.Permission;
        }

        public virtual void CopyTo(Unit unit)
        {
            // Delegates to the target's CopyFrom, so an override on the target type decides what
            // is copied.
            unit.CopyFrom(this);
        }
        #endregion
        #region Unit Public Properties

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public int Id
        {
            get => _Id;
            set => _Id = value;
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public string Code
        {
            get => _Code;
            set => _Code = value;
        }

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public bool IsBase
        {
            get => _IsBase;
            set => _IsBase = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public bool IsTimeBased
        {
            get => _IsTimeBased;
            set => _IsTimeBased = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public bool IsMetric
        {
            get => _IsMetric;
            set => _IsMetric = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public double Factor
        {
            get => _Factor;
            set => _Factor = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public double TimeFactor
        {
            get => _TimeFactor;
            set => _TimeFactor = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public int DimensionId
        {
            get => _DimensionId;
            set => _DimensionId = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public int ParentId
        {
            get => _ParentId;
            set => _ParentId = value;
        }

        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public bool IsSystem
        {
            get => _IsSystem;
            set => _IsSystem = value;
        }

        /// <summary>
        /// Typed view of DimensionId over the same storage. Only DimensionId goes into XML. Any
        /// integer can be cast in, with no range check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public UnitDimension Dimension
        {
            get => (UnitDimension)_DimensionId;
            set => _DimensionId = (int)value;
        }

        /// <summary>
        /// Lists the set flags in the order Base, Metric, Time-based, strips the trailing ", ",
        /// then joins the last two with " &amp; ". With all three flags set this gives "Base,
        /// Metric &amp; Time-based", and with only Metric set it gives "Metric".
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [GdmElement(GdmElementFlags.RuntimeReadOnly)]
        public string AttributesText
        {
            get
            {
                string UnitText = null;
                if (_IsBase)
                {
                    UnitText = "Base, ";
                }
                if (_IsMetric)
                {
                    UnitText += "Metric, ";
                }
                if (_IsTimeBased)
                {
                    UnitText += "Time-based, ";
                }
                // trim last comma and space then
                if (Strings.Right(UnitText, 2) == ", ")
                {
                    UnitText = Strings.Mid(UnitText, 1, (Strings.Len(UnitText) - 2));
                }
                // join the last two attributes with an ampersand
                int LengthOfUnitText = Strings.InStrRev(UnitText, ", ");
                if (LengthOfUnitText > 0)
                {
                    UnitText = Strings.Trim(Strings.Mid(UnitText, 1, LengthOfUnitText - 1)) + " & " + Strings.Trim(Strings.Mid(UnitText, LengthOfUnitText + 2));
                }

                // return concatenated text
                return UnitText;
            }
        }

        /// <summary>
        /// Starts at FullControl. It is marked XmlIgnore and carries no DataMember attribute, which
        /// is why FromXml and FromJson save and restore it.
        /// </summary>
        private Permission _Permission = Permission.FullControl;
        /// <summary>
        /// The interface setter lets code holding an IPermission change the value, while the public
        /// setter is limited to protected internal callers.
        /// </summary>
        Permission IPermission.Permission
        {
            get => Permission;
            set => Permission = value;
        }

        [System.Xml.Serialization.XmlIgnore()]
        [GdmElement(GdmElementFlags.RuntimeReadOnly)]
        public Permission Permission
        {
            get => _Permission;
            protected internal set => _Permission = value;
        }

        [System.Xml.Serialization.XmlIgnore()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public string PermissionText => Permission.GetPermissionText();

        #endregion
        #region IMetaType

        [System.Xml.Serialization.XmlIgnore()]
        [GdmElement(GdmElementFlags.PersistentReadWrite)]
        public string Uri
        {
            get => "unit://" + Code;
            set { }
        }

        public string DisplayName => this.GetDisplayName();

        [System.Xml.Serialization.XmlIgnore()]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
        #endregion
    }

    /// <summary>
    /// URI type with scheme "group" and two fragments: 0 is the type code and 1 is the code. Id
    /// reads and writes fragment 0 as well, so a numeric id and a type code share that slot.
    /// </summary>
    [Guid("FD4138D1-BB9B-4616-B1B7-9ADEB8A18840")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_GroupUri))]
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class GroupUri : UriBase, IEntity<GroupUri>, _GroupUri
    {
        private const int UF_TYPECODE = 0;
        private const int UF_CODE = 1;

        #region Overrides

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Only the URI string of the deserialised temporary crosses over, through SetUri. Other
        /// state of this instance, such as IsReadOnly, is kept.
        /// </summary>
        public override void FromXml(string xml)
        {
            SetUri(BaseGlobals.ConvertFromXml<GroupUri>(xml).GetUri());
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            SetUri(BaseGlobals.ConvertFromJson<GroupUri>(json).GetUri());
        }

        /// <summary>
        /// Rebuilt from the URI text through the string constructor, so only the URI carries over.
        /// </summary>
        public GroupUri Clone()
        {
            return new GroupUri(GetUri());
        }

        public virtual void CopyFrom(GroupUri uri)
        {
            SetUri(uri.GetUri());
        }

        public virtual void CopyTo(GroupUri uri)
        {
            uri.SetUri(GetUri());
        }

        /// <summary>
        /// Runs Validate first. The URI is valid when Conversion.Val of fragment 0 is positive, or
        /// when both the type code and the code are non-blank. Fragments ("5", empty) are valid
        /// through Id alone.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                Validate();
                return Id > 0 || 
                       (!string.IsNullOrWhiteSpace(TypeCode) && 
                        !string.IsNullOrWhiteSpace(Code));
            }
        }
        #endregion
        #region Helpers

        [System.Xml.Serialization.XmlIgnore()]
        public string Code
        {
            get => GetFragment(1);
            set => SetFragment(1, value);
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string TypeCode
        {
            get => GetFragment(0);
            set => SetFragment(0, value);
        }

        /// <summary>
        /// Shares fragment 0 with TypeCode, so setting Id overwrites the type code with the
        /// number's text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public override int Id
        {
            get => Convert.ToInt32(Conversion.Val(GetFragment(UF_TYPECODE)));
            set => SetFragment(UF_TYPECODE, Convert.ToString(value));
        }
        #endregion

        #region Static 
        public static string GetUri(int id)
        {
            return new GroupUri(id).GetUri();
        }

        public static string GetUri(string typeCode, string code)
        {
            return new GroupUri(typeCode, code).GetUri();
        }

        /// <summary>
        /// Convenience form that discards the list of rejected URIs.
        /// </summary>
        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
        {
            StringCollection excluded = null;
            return GetValidUris(new StringCollection(uris), ref excluded);
        }

        /// <summary>
        /// Filters in place: each invalid entry is appended to excluded and removed from uris,
        /// which is then returned. An existing excluded list is added to, not replaced.
        /// </summary>
        public static StringCollection GetValidUris(StringCollection uris, ref StringCollection excluded)
        {
            if (excluded == null)
            {
                excluded = new StringCollection();
            }

            for (int i = 0; i < uris.Count; i++)
            {
                if (!(new GroupUri(uris[i])).IsValid)
                {
                    excluded.Add(uris[i]);
                    uris.RemoveAt(i);
                    // Steps back so the element that shifted into slot i is tested. For
                    // ["a","b","c"] with a and b invalid, both are removed and c is still checked.
                    i--;
                }
            }

            return uris;
        }

        public static bool AreValidUris(IEnumerable<string> uris)
        {
            // All stops at the first invalid URI and returns true for an empty sequence.
            return uris.Select(uri => new GroupUri(uri)).All(gu => gu.IsValid);
        }

        /// <summary>
        /// Syntactic check only: the group scheme as UriBase.IsGroupUri judges it, plus at least
        /// two fragments. Unlike IsValid, it does not look at fragment contents.
        /// </summary>
        public static bool IsValidUri(string uri)
        {
            if (UriBase.IsGroupUri(uri))
            {
                // check there are at least two fragments
                if (GetFragments(uri).Length >= 2)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Set Uri
        /// <summary>
        /// In read-only mode this returns without change. Reset runs before the fragment is
        /// written, and Validate after. SetUri(7) leaves TypeCode reading "7", since both use
        /// fragment 0.
        /// </summary>
        public void SetUri(int id)
        {
            if (IsReadOnly)
            {
                return;
            }
            Reset();
            Id = id;
            Validate();
        }

        /// <summary>
        /// Writes fragment 0 and then fragment 1 after a Reset. It is ignored when the instance is
        /// read-only.
        /// </summary>
        public void SetUri(string typeCode, string code)
        {
            if (IsReadOnly)
            {
                return;
            }

            Reset();
            TypeCode = typeCode;
            Code = code;
            Validate();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts with the "group" scheme and a two-slot fragment array, matching the type code and
        /// code indexes.
        /// </summary>
        public GroupUri() : base("group", 36, new string[2])
        {
        }

        public GroupUri(int id) : this()
        {
            SetUri(id);
        }

        public GroupUri(string typeCode, string code) : this()
        {
            SetUri(typeCode, code);
        }

        public GroupUri(string uri) : this()
        {
            SetUri(uri);
        }

        public GroupUri(string uri, bool readOnly) : this()
        {
            // The URI is applied before IsReadOnly is set, because the SetUri overloads here
            // return early once the instance is read-only.
            SetUri(uri);
            IsReadOnly = readOnly;
        }
        #endregion

        #region Explicit Implementations
        /// <summary>
        /// COM entry point that forwards to the inherited IsLike.
        /// </summary>
        bool _GroupUri.IsLike(string pattern)
        {
            return IsLike(pattern);
        }
        #endregion
    }

    /// <summary>
    /// URI type with scheme "identity". Its single fragment 0 holds either a code or a numeric id,
    /// and the Code and Id properties both read it.
    /// </summary>
    [Guid("4A09CBFA-83A7-4e25-940D-1E38F5B8A954")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_IdentityUri))]
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class IdentityUri : UriBase, IEntity<IdentityUri>, _IdentityUri
    {
        private const int UF_CODE = 0;

        #region Overrides

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            SetUri(BaseGlobals.ConvertFromXml<IdentityUri>(xml).GetUri());
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            SetUri(BaseGlobals.ConvertFromJson<IdentityUri>(json).GetUri());
        }

        public IdentityUri Clone()
        {
            return new IdentityUri(GetUri());
        }

        public virtual void CopyFrom(IdentityUri uri)
        {
            SetUri(uri.GetUri());
        }

        public virtual void CopyTo(IdentityUri uri)
        {
            uri.SetUri(GetUri());
        }

        public override bool IsValid
        {
            get
            {
                Validate();
                // Code and Id read the same fragment, so this holds when that fragment is
                // non-blank or when Conversion.Val of it is positive.
                return Id > 0 || !string.IsNullOrWhiteSpace(Code);
            }
        }
        #endregion
        #region Helpers
        [System.Xml.Serialization.XmlIgnore()]
        public string Code
        {
            get => GetFragment(0);
            set => SetFragment(0, value);
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override int Id
        {
            get => Convert.ToInt32(Conversion.Val(GetFragment(UF_CODE)));
            set => SetFragment(UF_CODE, Convert.ToString(value));
        }
        #endregion

        #region Static 
        public static string GetUri(int id)
        {
            return new IdentityUri(id).GetUri();
        }

        public static IEnumerable<string> GetValidUris(IEnumerable<string> uris)
        {
            StringCollection excluded = null;
            return GetValidUris(new StringCollection(uris), ref excluded);
        }

        /// <summary>
        /// Same in-place filter as GroupUri.GetValidUris: invalid entries move from uris to
        /// excluded, and the step back after RemoveAt keeps the next element from being skipped.
        /// </summary>
        public static IEnumerable<string> GetValidUris(StringCollection uris, ref StringCollection excluded)
        {
            if (excluded == null)
            {
                excluded = new StringCollection();
            }

            for (int i = 0; i < uris.Count; i++)
            {
                if (!(new IdentityUri(uris[i])).IsValid)
                {
                    excluded.Add(uris[i]);
                    uris.RemoveAt(i);
                    i--;
                }
            }

            return uris;
        }

        /// <summary>
        /// Ignored when read-only. Otherwise the number's text replaces fragment 0 after a Reset,
        /// so Code then reads "42" after SetUri(42).
        /// </summary>
        public void SetUri(int id)
        {
            if (IsReadOnly)
            {
                return;
            }
            Reset();

            Id = id;
            Validate();
        }

        /// <summary>
        /// Needs the identity scheme and at least one fragment. Fragment contents are not checked
        /// here.
        /// </summary>
        public static bool IsValidUri(string uri)
        {
            if (UriBase.IsIdentityUri(uri))
            {
                // check there's one or more fragments
                if (GetFragments(uri).Length >= 1)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Unlike GroupUri, this passes a null fragment array to the base.
        /// </summary>
        public IdentityUri() : base("identity", 36, (string[])null)
        {
        }

        public IdentityUri(int id) : this()
        {
            SetUri(id);
        }

        public IdentityUri(string uri) : this()
        {
            SetUri(uri);
        }

        public IdentityUri(string uri, bool readOnly) : this()
        {
            // The URI is written before IsReadOnly is set, for the same reason as in GroupUri.
            SetUri(uri);
            IsReadOnly = readOnly;
        }
        #endregion

        #region Explicit Implementations
        bool _IdentityUri.IsLike(string pattern)
        {
            return IsLike(pattern);
        }
        #endregion
    }
}
