/*
 * Holds two typed, COM-visible list classes and the Structure entity they hold, which adds a child
 * list of structure dates to the inherited structure data. The list classes route lookups through
 * a single Find switch on FindByMethod and sort by the mode held in SortBy; Structures also
 * searches the dates and versions nested in its members. Structure keeps its dates tied to itself:
 * copying with children, cloning or deserialising re-stamps each date with the owner's Id and Uri
 * through EnforceRelations. ResetIds runs down the same owner-to-dates path.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents <see cref="StructureInfo"/>s entity.
    /// </summary>
    [Serializable()]
    [GuidAttribute("F960DC7C-5FFB-426A-95CA-BAC5580AC3FE")]
    [ComDefaultInterfaceAttribute(typeof(_StructureInfos))]
    [ClassInterface(ClassInterfaceType.None)]
    public class StructureInfos : Entities<StructureInfos, StructureInfo>, _StructureInfos
    {
        #region _StructureInfos Members

        /// <summary>
        /// The explicit _StructureInfos members make up the COM default interface and forward to
        /// the generic base list, so COM clients see the same behaviour as .NET callers.
        /// </summary>
        System.Collections.IEnumerator _StructureInfos.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// The array is taken by ref for the COM signature only; it is passed on as is and never
        /// reassigned here.
        /// </summary>
        void _StructureInfos.FromArray(ref StructureInfo[] structures)
        {
            base.FromArray(structures);
        }

        void _StructureInfos.AddRange(StructureInfos structures)
        {
            base.AddRange(structures);
        }

        void _StructureInfos.InsertRange(int index, StructureInfos structures)
        {
            base.InsertRange(index, structures);
        }

        /// <summary>
        /// The base range is wrapped in a new StructureInfos so COM callers get the typed list
        /// rather than a generic one.
        /// </summary>
        StructureInfos _StructureInfos.GetRange(int index, int count)
        {
            return new StructureInfos(base.GetRange(index, count));
        }

        /// <summary>
        /// The base id and uri lists are wrapped in Int32Collection and StringCollection so COM
        /// clients get a typed collection.
        /// </summary>
        Int32Collection _StructureInfos.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _StructureInfos.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        StructureInfo[] _StructureInfos.ToArray()
        {
            return base.ToArray();
        }

        bool _StructureInfos.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _StructureInfos.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _StructureInfos.Reverse()
        {
            base.Reverse();
        }

        void _StructureInfos.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _StructureInfos.Remove(StructureInfo structure)
        {
            base.Remove(structure);
        }

        #endregion _StructureInfos Members

        #region Overrides

        /// <summary>
        /// Sort comparison picked by SortBy; any mode other than Id, Uri or DataTypeId, Name
        /// included, falls back to a case-insensitive ordinal name compare, so "alpha" and "ALPHA"
        /// sort as equal.
        /// </summary>
        protected override int Compare(StructureInfo x, StructureInfo y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.DataTypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);
                case SortByMethod.Name:
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// The name and id overloads both go through the switch below.
        /// </summary>
        public StructureInfo Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public StructureInfo Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null if there is none. Convert.ToInt32 runs
        /// for each element, so an expression that is not a number throws FormatException in Id
        /// mode unless the list is empty. Name and Uri matches skip the item whose Id equals
        /// excludeId; the int.MinValue default excludes nothing in practice.
        /// </summary>
        public override StructureInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    // Any other mode picks one by the value: a numeric expression such as 42 or
                    // "42" searches by Id, while "Gold" searches by Name, passing excludeId and
                    // ignoreCase through.
                    return Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Reset primary key[s] and related children.
        /// </summary>
        public virtual void ResetIds()
        {
            // Each item resets its own keys; the list holds no key state of its own.
            this.ForEach(p => p.ResetIds());
        }

        #endregion Methods

        #region "Indexers"

        /// <summary>
        /// The name indexer returns null rather than throwing when no item has that name.
        /// </summary>
        public StructureInfo this[string name] => this.Find(name);

        #endregion "Indexers"

        #region Remove/Contains

        /// <summary>
        /// Looks the item up first; the base Remove then gets the match, or null when nothing
        /// matches.
        /// </summary>
        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        public void Remove(string name)
        {
            this.Remove(this.Find(name));
        }

        /// <summary>
        /// True when Find returns an item.
        /// </summary>
        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }

        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }

        #endregion Remove/Contains

        #region Constructors

        /// <summary>
        /// With no argument the list starts with room for 10 items.
        /// </summary>
        public StructureInfos() : base(10) { }

        public StructureInfos(int capacity) : base(capacity) { }

        public StructureInfos(System.Collections.Generic.IEnumerable<StructureInfo> structures) : base(structures) { }

        #endregion Constructors
    }

    /// <summary>
    /// Represents <see cref="Structure"/>s entity.
    /// </summary>
    [Serializable()]
    [GuidAttribute("9ED08451-7D8E-4117-B0BF-7C6D3F29DBEB")]
    [ComDefaultInterfaceAttribute(typeof(_Structures))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Structures : Entities<Structures, Structure>, _Structures
    {
        #region _Structures Members

        /// <summary>
        /// Same COM forwarding as StructureInfos, over Structure items.
        /// </summary>
        System.Collections.IEnumerator _Structures.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _Structures.FromArray(ref Structure[] structures)
        {
            base.FromArray(structures);
        }

        void _Structures.AddRange(Structures structures)
        {
            base.AddRange(structures);
        }

        void _Structures.InsertRange(int index, Structures structures)
        {
            base.InsertRange(index, structures);
        }

        Structures _Structures.GetRange(int index, int count)
        {
            return new Structures(base.GetRange(index, count));
        }

        Int32Collection _Structures.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Structures.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        Structure[] _Structures.ToArray()
        {
            return base.ToArray();
        }

        bool _Structures.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _Structures.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _Structures.Reverse()
        {
            base.Reverse();
        }

        void _Structures.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _Structures.Remove(Structure structure)
        {
            base.Remove(structure);
        }

        #endregion _Structures Members

        #region Overrides

        /// <summary>
        /// Same ordering rules as StructureInfos.Compare, applied to full Structure objects.
        /// </summary>
        protected override int Compare(Structure x, Structure y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);
                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.DataTypeId:
                    return x.DataTypeId.CompareTo(y.DataTypeId);
                case SortByMethod.Name:
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion Overrides

        #region Methods

        public Structure Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Structure Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Works like StructureInfos.Find, and adds a Type mode that matches DataTypeId against the
        /// integer value of the expression and skips excludeId.
        /// </summary>
        public override Structure Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                case FindByMethod.Type:
                    return this.FirstOrDefault(p => p.DataTypeId == Convert.ToInt32(expression) && p.Id != excludeId);
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default:
                    return Find(expression, Core.Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// The structure-date and structure-version lookups below search each member's own dates in
        /// list order.
        /// </summary>
        public StructureDate FindStructureDate(int id)
        {
            return this.FindStructureDate(id, FindByMethod.Id);
        }

        /// <summary>
        /// The date goes in as the expression with the Name mode, so the match is made by each date
        /// list's name search.
        /// </summary>
        public StructureDate FindStructureDate(System.DateTime onDate)
        {
            return this.FindStructureDate(onDate, FindByMethod.Name);
        }

        public StructureDate FindStructureDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Select runs lazily, so the search stops at the first structure whose dates give a
            // non-null result; later structures are never searched, and null comes back when none
            // match.
            return this.Select(structure => structure.FindStructureDate(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cd => cd != null);
        }

        public StructureVersion FindStructureVersion(int id)
        {
            return this.FindStructureVersion(id, FindByMethod.Id);
        }

        public StructureVersion FindStructureVersion(string name)
        {
            return this.FindStructureVersion(name, FindByMethod.Name);
        }

        public StructureVersion FindStructureVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Same first-hit scan as FindStructureDate, but through each structure's version
            // search.
            return this.Select(structure => structure.FindStructureVersion(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(cv => cv != null);
        }

        /// <inheritdoc />
        public override Structures Clone()
        {
            // Deep copy: every member is cloned with children, so the copy gets its own date lists
            // rather than sharing them.
            return new Structures(this.Select(p => p.Clone(true)));
        }

        public StructureInfos ToStructureInfos()
        {
            // The cast binds the call to StructureInfo's Clone rather than Structure.Clone, so the
            // result holds plain info copies without date lists.
            return new StructureInfos(this.Select(p => ((StructureInfo)p).Clone()));
        }

        /// <summary>
        /// Reset primary key[s] and related children.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Resolve structure relations between children and parent.
        /// </summary>
        public void EnforceRelations()
        {
            // Re-links each structure's dates to that structure's own Id and Uri.
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Resolve structure relations between children and parent.
        /// </summary>
        /// <param name="modelId">The model identifier.</param>
        /// <param name="modelUri">The model uri.</param>
        public void EnforceRelations(int modelId, string modelUri)
        {
            // Each date list is stamped with its own structure's Id (p.Id) together with the given
            // modelUri.
            this.ForEach(p => p.EnforceRelations(p.Id, modelUri));
        }

        /// <summary>
        /// Resolve structure relations between children and parent.
        /// </summary>
        /// <param name="structures">The structures.</param>
        public static void EnforceRelations(System.Collections.Generic.IEnumerable<Structure> structures)
        {
            // Static form for any sequence of structures; it does the same per-item relinking as
            // the instance method.
            structures.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Resolve structure relations between children and parent.
        /// </summary>
        /// <param name="structures">The structures.</param>
        /// <param name="modelId">The model identifier.</param>
        /// <param name="modelUri">The model uri.</param>
        public static void EnforceRelations(System.Collections.Generic.IEnumerable<Structure> structures, int modelId, string modelUri)
        {
            structures.ForEach(p => p.EnforceRelations(p.Id, modelUri));
        }

        #endregion Methods

        #region "Indexers"

        /// <summary>
        /// Returns null when no structure has the name.
        /// </summary>
        public Structure this[string name] => this.Find(name);

        #endregion "Indexers"

        #region Remove/Contains

        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        public void Remove(string name)
        {
            this.Remove(this.Find(name));
        }

        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }

        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }

        #endregion Remove/Contains

        #region Constructors

        public Structures() : base(10) { }

        public Structures(int capacity) : base(capacity) { }

        public Structures(System.Collections.Generic.IEnumerable<Structure> structures) : base(structures) { }

        /// <summary>
        /// Builds each Structure from the info through the Structure(StructureInfo) constructor, so
        /// only the inherited data is carried over and every new item starts with an empty date
        /// list.
        /// </summary>
        public Structures(System.Collections.Generic.IEnumerable<StructureInfo> structures) : base(structures.Select(structure => new Structure(structure))) { }

        #endregion Constructors
    }

    /// <summary>
    /// Represents <see cref="Structure"/> entity.
    /// </summary>
    [Serializable()]
    [GuidAttribute("8AF6820B-58B7-42D7-9DDC-5DC55E4F0498")]
    [ComDefaultInterfaceAttribute(typeof(_Structure))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlTypeAttribute(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContractAttribute()]
    public class Structure : StructureInfo, IEntity<Structure>, ICloneable<Structure>, ICopyable<Structure>, IReplicable, _Structure
    {

        #region "Fields"

        /// <summary>
        /// Starts as an empty list, so a new or info-built structure has a date list that is not
        /// null; the setter can still put null here.
        /// </summary>
        private StructureDates _StructureDates = new StructureDates();

        #endregion

        #region "Properties"

        /// <summary>
        /// Serialised as a nullable element; the list can still be null after the setter or
        /// deserialisation, which is why the methods below check for null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMemberAttribute()]
        [GdmElement(GdmElementFlags.DynamicArray)]
        public StructureDates StructureDates
        {
            get
            {
                return this._StructureDates;
            }

            set
            {
                this._StructureDates = value;
            }
        }

        /// <summary>
        /// False both when the list is null and when it is empty.
        /// </summary>
        [XmlIgnore()]
        public bool HasStructureDates => this._StructureDates != null && this._StructureDates.Count > 0;

        #endregion

        #region "Methods"

        #region Overrideables

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserialises into a temporary instance and copies it in with children, so this
            // object stays the same instance and its dates get relinked to it.
            this.CopyFrom(BaseGlobals.ConvertFromXml<Structure>(xml), true);
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Same pattern as FromXml, reading JSON.
            this.CopyFrom(BaseGlobals.ConvertFromJson<Structure>(json), true);
        }

        #endregion Overrideables

        #region Inherited from ICloneable<Structure>

        /// <inheritdoc/>
        public Structure Clone()
        {
            // Without children the clone keeps its own fresh empty date list instead of the
            // source's dates.
            return this.Clone(false);
        }

        /// <inheritdoc/>
        public Structure Clone(bool children)
        {
            // Cloning goes through CopyTo, so clone and copy follow the same rules.
            var structure = new Structure();
            this.CopyTo(structure, children);
            return structure;
        }

        #endregion Inherited from ICloneable<Structure>

        #region Inherited from ICopyable<Structure>

        /// <inheritdoc/>
        public virtual void CopyFrom(Structure structure)
        {
            // Copies only the inherited data; this structure's current dates are kept.
            this.CopyFrom(structure, false);
        }

        /// <inheritdoc/>
        public virtual void CopyFrom(Structure structure, bool children)
        {
            // copy base
            base.CopyFrom(structure);

            // structure dates
            if (children && structure.StructureDates != null)
                this._StructureDates = structure.StructureDates.Clone();
            else if (this._StructureDates == null)
                this._StructureDates = new StructureDates();

            // Runs after base.CopyFrom so the cloned dates take the Id and Uri just copied from
            // the source. Example: copying structure 7 with children gives dates whose StructureId
            // is 7. When children is true but the source has no dates, the existing list is kept
            // and still relinked. When children is false the dates are left as they were.
            if (children)
                this.EnforceRelations();
        }

        /// <inheritdoc/>
        public virtual void CopyTo(Structure structure)
        {
            this.CopyTo(structure, false);
        }

        /// <inheritdoc/>
        public virtual void CopyTo(Structure structure, bool children)
        {
            // Copying runs in reverse: the target pulls from this instance, so CopyFrom holds the
            // only copy rules.
            structure.CopyFrom(this, children);
        }

        #endregion Inherited from ICopyable<Structure>

        #region Inherited from IReplicable

        /// <inheritdoc />
        public override void ResetIds()
        {
            // The inherited keys are reset first, then the dates reset theirs; a null date list is
            // skipped.
            base.ResetIds();
            this._StructureDates?.ResetIds();
        }

        #endregion Inherited from IReplicable

        /// <summary>
        /// Find <see cref="StructureDate"/> by structure date <c>id</c>.
        /// </summary>
        public StructureDate FindStructureDate(int id)
        {
            return this.FindStructureDate(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find <see cref="StructureDate"/> by structure date on-date <c>onDate</c>.
        /// </summary>
        public StructureDate FindStructureDate(System.DateTime onDate)
        {
            return this.FindStructureDate(onDate, FindByMethod.Name);
        }

        /// <summary>
        /// Find <see cref="StructureDate"/> by <c>uri</c>.
        /// </summary>
        public StructureDate FindStructureDate(ModelUri uri)
        {
            // The ModelUri is turned into its string form and matched in Uri mode.
            return this.FindStructureDate(uri.GetUri(), FindByMethod.Uri);
        }

        /// <summary>
        /// Find <see cref="StructureDate"/> by <c>expresion</c> and <c>findBy</c>.
        /// </summary>
        public StructureDate FindStructureDate(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns null when the date list is null or has no match.
            return this._StructureDates?.Find(expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Find <see cref="StructureVersion"/> by structure version <c>id</c>.
        /// </summary>
        public StructureVersion FindStructureVersion(int id)
        {
            return this.FindStructureVersion(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find <see cref="StructureVersion"/> by structure version <c>name</c>.
        /// </summary>
        public StructureVersion FindStructureVersion(string name)
        {
            return this.FindStructureVersion(name, FindByMethod.Name);
        }

        /// <summary>
        /// Find <see cref="StructureVersion"/> by <c>uri</c>.
        /// </summary>
        public StructureVersion FindStructureVersion(ModelUri uri)
        {
            return this.FindStructureVersion(uri.GetUri(), FindByMethod.Uri);
        }

        /// <summary>
        /// Find <see cref="StructureVersion"/> by <c>expresion</c> and <c>findBy</c>.
        /// </summary>
        public StructureVersion FindStructureVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The version search is delegated to the date list, which searches the versions under
            // its dates.
            return this._StructureDates?.FindVersion(expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// True only when the list has dates and at least one of them reports HasVersions.
        /// </summary>
        public bool HasStructureVersions()
        {
            if (this.HasStructureDates)
            {
                return this.StructureDates.Contains(p => p.HasVersions);
            }
            return false;
        }

        /// <summary>
        /// Resolve relations between children and parent.
        /// </summary>
        public void EnforceRelations()
        {
            // Uses this structure's own Id and Uri as the values pushed down to the dates.
            this.EnforceRelations(this.Id, this.Uri);
        }

        /// <summary>
        /// Resolve relations between children and parent.
        /// </summary>
        /// <param name="structureId">The structure identifier.</param>
        /// <param name="modelUri">The model uri.</param>
        public void EnforceRelations(int structureId, string modelUri)
        {
            // A null date list has nothing to relink.
            if (this._StructureDates == null)
                return;
            // Each date is stamped with the owner's id and uri before its own EnforceRelations
            // runs, so its children can pick up these values.
            foreach (var structureDate in this._StructureDates)
            {
                structureDate.StructureId = structureId;
                structureDate.Uri = modelUri;
                structureDate.EnforceRelations();
            }
        }

        #endregion Methods

        #region Constructors

        public Structure() 
        {
        }

        /// <summary>
        /// The argument is a StructureInfo, so the call binds to the inherited CopyFrom and only
        /// the base data is copied; the date list stays the empty one from the field initializer.
        /// </summary>
        public Structure(StructureInfo structure)
        {
            this.CopyFrom(structure);
        }

        /// <summary>
        /// These constructors hand name, type id and the optional currency, provider and unit to
        /// the base type and start with an empty date list.
        /// </summary>
        public Structure(string name, int typeId) : base(name, typeId)
        {
        }

        public Structure(string name, int typeId, string currency, string provider) : base(name, typeId, currency, provider)
        {

        }

        public Structure(string name, int typeId, string currency, string provider, string unit) : base(name, typeId, currency, provider, unit)
        {
        }

        #endregion Constructors

    }

}
