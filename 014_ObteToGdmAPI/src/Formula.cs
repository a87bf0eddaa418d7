/*
 * Models a formula as a FormulaInfo that owns a list of branches, plus two keyed collections: one
 * of formulas and one of formula versions. Each deserializer builds a temporary instance and then
 * CopyFrom overwrites the current object's state, with the branch list replaced by a clone.
 * GetParameters merges the parameters of each enabled branch's latest version into one list.
 * EnforceRelations pushes the formula's Id and Uri down into its branches before each branch
 * continues its own propagation. Both collections forward their COM interface members to the
 * shared Entities base and add lookup by id, name, uuid or uri.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
#region Formula

    [
        SerializableAttribute,
        DataContractAttribute,
        GuidAttribute("B63B7F17-8404-446B-A562-FB74D37C6EC0"),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(_Formula)),
        XmlIncludeAttribute(typeof(FormulaInfo)),
        XmlTypeAttribute(Namespace="java:com.lorvidex.formula")
    ]
    public class Formula : FormulaInfo, IEntity<Formula>, _Formula
    {
        /// <summary>
        /// Starts as an empty collection, but the Branches setter accepts null. For that reason
        /// HasBranches, Validate, GetParameters and EnforceRelations all test for null before using
        /// it.
        /// </summary>
        private FormulaBranches _Branches = new FormulaBranches();

        #region IEntity Implementation

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes into a separate Formula and copies it in, so this instance keeps its
            // identity while its fields and branches are replaced.
            CopyFrom(BaseGlobals.ConvertFromXml<Formula>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<Formula>(json));
        }

        public Formula Clone()
        {
            Formula formula = new Formula();

            // CopyTo calls the target's CopyFrom, so the new object is filled by the same virtual
            // copy path that deserialization uses.
            CopyTo(formula);

            return formula;
        }

        public virtual void CopyFrom(Formula formula)
        {
            base.CopyFrom(formula);

            // Takes formula.Branches.Clone() instead of the source's reference. A null or empty
            // source gives a new empty collection, so _Branches is never null after a copy.
            _Branches = formula.HasBranches ? formula.Branches.Clone() : new FormulaBranches();
        }

        public virtual void CopyTo(Formula formula)
        {
            formula.CopyFrom(this);
        }

#endregion

        [
            XmlElement,
            DataMember,
            GdmElement(GdmElementFlags.Export)
        ]
        public FormulaBranches Branches
        {
            get => _Branches;
            set => _Branches = value;
        }

        /// <summary>
        /// False both for a null list and for an empty one.
        /// </summary>
        [XmlIgnore]
        public bool HasBranches => _Branches != null && _Branches.Count > 0;

#region Operations

        public void Validate()
        {
            // A null branch list counts as nothing to validate. Otherwise every branch is
            // validated in list order, disabled ones included.
            if (_Branches == null) return;

            foreach(FormulaBranch branch in _Branches)
            {
                branch.Validate();
            }
        }

        public FormulaParameters GetParameters()
        {
            if (_Branches == null) return new FormulaParameters();

            FormulaParameters parameters = new FormulaParameters();
            // Parameters are deduplicated by name, ignoring case, and the first occurrence wins.
            // If branch A's latest version has "Rate" and branch B's has "rate", only A's
            // parameter is returned.
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach(FormulaBranch branch in _Branches.Where(b => b.IsEnabled))
            {
                FormulaVersion version = branch.GetLatestVersion();

                // An enabled branch with no versions contributes nothing rather than failing.
                if (version == null) continue;

                foreach(FormulaParameter parameter in version.GetParameters())
                {
                    if (names.Add(parameter.Name))
                    {
                        parameters.Add(parameter);
                    }
                }
            }

            return parameters;
        }

        public void EnforceRelations()
        {
            // Uses this formula's own Id and Uri as the values pushed down to its branches.
            EnforceRelations(Id, Uri);
        }

        public void EnforceRelations(int formulaId, string formulaUri)
        {
            if (_Branches == null) return;

            foreach(FormulaBranch branch in _Branches)
            {
                // These values are set before branch.EnforceRelations runs, so the branch's own
                // propagation sees the updated FormulaId and Uri.
                branch.FormulaId = formulaId;
                branch.Uri = formulaUri;

                branch.EnforceRelations();
            }
        }

#endregion


    }


#endregion

#region Formulas

    [
        SerializableAttribute,
        GuidAttribute("893FE24A-7810-4F8B-85D7-6628D181F4B0"),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(_Formulas))
    ]
    public class Formulas : Entities<Formulas, Formula>, _Formulas
    {
        #region Collection Operations

        IEnumerator _Formulas.GetEnumerator() => GetEnumerator();

        void _Formulas.FromArray(ref Formula[] formulas) => FromArray(formulas);

        void _Formulas.AddRange(Formulas formulas) => AddRange(formulas);

        void _Formulas.InsertRange(int index, Formulas formulas) => InsertRange(index, formulas);

        /// <summary>
        /// GetRange returns a plain range, which is wrapped in a new Formulas for the COM caller.
        /// </summary>
        Formulas _Formulas.GetRange(int index, int count) => new Formulas(GetRange(index, count));

        Formula[] _Formulas.ToArray() => base.ToArray();

        bool _Formulas.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _Formulas.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _Formulas.Reverse() => base.Reverse();

        void _Formulas.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _Formulas.Remove(Formula formula) => base.Remove(formula);

        #endregion

        #region IEntities Implementation

        Int32Collection _Formulas.GetIds() => new Int32Collection(this.GetIds());

        public override void Sort(SortByMethod sortBy)
        {
            // A plain Sort also sorts each formula's branches.
            Sort(sortBy, true);
        }

        public void Sort(SortByMethod sortBy, bool children)
        {
            // The formula list is sorted first, then each formula's branches are sorted with the
            // same SortByMethod. Formulas whose Branches is null are skipped.
            base.Sort(sortBy);

            if (!children) return;

            foreach(Formula formula in this)
            {
                formula.Branches?.Sort(sortBy);
            }
        }

        /// <summary>
        /// Only SortByMethod.Id compares ids. Every other sort mode falls back to a
        /// case-insensitive comparison by Name.
        /// </summary>
        protected override int Compare(Formula x, Formula y)
        {
            if (SortBy==SortByMethod.Id)
                return x.Id.CompareTo(y.Id);
            else 
                return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

#endregion

#region Find

        public Formula Find(int id) => Find(id, FindByMethod.Id);

        public Formula Find(string name)=> Find(name, FindByMethod.Name);

        /// <summary>
        /// excludeId is applied only to the Name and Uri searches, so a caller can check that a
        /// name is unique while ignoring the entity being edited. The Id search ignores excludeId
        /// and ignoreCase.
        /// </summary>
        public override Formula Find(object expression, FindByMethod findBy, int excludeId=int.MinValue, bool ignoreCase=true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // The expression is converted once per element tested. A non-numeric string
                    // throws FormatException as soon as the collection has an element.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase)==0
                        && (p.Id != excludeId));

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase)==0
                        && (p.Id != excludeId));

                default:
                    // Any other mode guesses the key from the value: a numeric expression such as
                    // "42" searches by Id 42, while "Premium" searches by Name.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

#endregion

        public void EnforceRelations()
        {
            this.ForEach(p => p.EnforceRelations());
        }

        /// <summary>
        /// Every formula in the list receives the same formulaId and formulaUri, not its own.
        /// </summary>
        public void EnforceRelations(int formulaId, string formulaUri)
        {
            this.ForEach(p => p.EnforceRelations(formulaId, formulaUri));
        }

        /// <summary>
        /// The static overloads do the same work over any sequence of formulas, not only a Formulas
        /// instance.
        /// </summary>
        public static void EnforceRelations(IEnumerable<Formula> models)
        {
            models.ForEach(p => p.EnforceRelations());
        }

        public static void EnforceRelations(IEnumerable<Formula> models, int formulaId, string formulaUri)
        {
            models.ForEach(p => p.EnforceRelations(formulaId, formulaUri));
        }

        #region Operators

        /// <summary>
        /// Looks up by name, ignoring case, and returns null when no formula matches.
        /// </summary>
        public Formula this[string name] => Find(name);

        #endregion
        
        #region Operations
            
        public void Remove(int id) => Remove(Find(id));

        public void Remove(string name) => Remove(Find(name));

        public bool Contains(int id) => Find(id) != null;

        public bool Contains(string name) => Find(name) != null;

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless constructor preallocates room for 50 formulas.
        /// </summary>
        public Formulas() : base(50) {}

        public Formulas(int capacity) : base(capacity) {}

        public Formulas(IEnumerable<Formula> formulas) : base(formulas) {}

        #endregion
    }

#endregion

#region FormulaVersions

    [
        SerializableAttribute,
        GuidAttribute("5D7A21EE-9138-4379-9B3E-DA9A54C29A0A"),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(_FormulaVersions))
    ]
    public class FormulaVersions : Entities<FormulaVersions, FormulaVersion>, _FormulaVersions
    {
        #region Collection Operations

        IEnumerator _FormulaVersions.GetEnumerator() => GetEnumerator();

        void _FormulaVersions.FromArray(ref FormulaVersion[] versions) => FromArray(versions);

        void _FormulaVersions.AddRange(FormulaVersions versions) => AddRange(versions);

        void _FormulaVersions.InsertRange(int index, FormulaVersions versions) => InsertRange(index, versions);

        FormulaVersions _FormulaVersions.GetRange(int index, int count) => new FormulaVersions(GetRange(index, count));

        FormulaVersion[] _FormulaVersions.ToArray() => base.ToArray();

        bool _FormulaVersions.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _FormulaVersions.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _FormulaVersions.Reverse() => base.Reverse();

        void _FormulaVersions.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _FormulaVersions.Remove(FormulaVersion version) => base.Remove(version);

        #endregion

        #region IEntities Implementation

        Int32Collection _FormulaVersions.GetIds() => new Int32Collection(this.GetIds());

        protected override int Compare(FormulaVersion x, FormulaVersion y)
        {
            // Any sort mode other than Id orders by the Version number.
            if (SortBy==SortByMethod.Id)
                return x.Id.CompareTo(y.Id);
            else 
                return x.Version.CompareTo(y.Version);
        }

        #endregion

        #region Find

        public FormulaVersion Find(int id) => Find(id, FindByMethod.Id);

        public FormulaVersion Find(string uuid) => Find(uuid, FindByMethod.Uuid);

        public override FormulaVersion Find(object expression, FindByMethod findBy, int excludeId=int.MinValue, bool ignoreCase=true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Uuid:
                    return this.FirstOrDefault(p => string.Compare(p.Uuid, Convert.ToString(expression), ignoreCase)==0
                        && (p.Id != excludeId));

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase)==0
                        && (p.Id != excludeId));

                default:
                    // A numeric expression searches by Id and anything else by Uuid, matching the
                    // string overload of Find.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uuid, excludeId, ignoreCase);
            }
        }

        #endregion

        /// <summary>
        /// Returns the version with the highest Version number, or null for an empty collection.
        /// The list does not have to be sorted first.
        /// </summary>
        public FormulaVersion GetLatest()
        {
            FormulaVersion latest = null;

            foreach (FormulaVersion version in this)
            {
                if (latest == null)
                    latest = version;
                else
                {
                    // The strict comparison keeps the earliest entry on ties: with versions 1, 3,
                    // 3 the first 3 is returned.
                    if (version.Version > latest.Version)
                        latest = version;
                }
            }

            return latest;
        }

        #region Operators

        public FormulaVersion this[string uuid] => Find(uuid);

        #endregion
        
        #region Operations
            
        public void Remove(int id) => Remove(Find(id));

        public void Remove(string uuid) => Remove(Find(uuid));

        public bool Contains(int id) => Find(id) != null;

        public bool Contains(string uuid) => Find(uuid) != null;

        #endregion

        #region Constructors

        public FormulaVersions() : base(50) {}

        public FormulaVersions(int capacity) : base(capacity) {}

        public FormulaVersions(IEnumerable<FormulaVersion> versions) : base(versions) {}

        #endregion
    }

#endregion
    
}
