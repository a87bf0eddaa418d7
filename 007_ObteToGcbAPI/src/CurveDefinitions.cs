/*
 * Keeps a list of curve definitions and adds lookup, sorting and URI filtering on top of the
 * shared Entities base. The explicit _CurveDefinitions members forward straight to base list
 * operations. Where the interface needs other types, they wrap results in this collection or in
 * Int32Collection and StringCollection. Find(object, FindByMethod, ...) is the single search
 * routine: the Id and name overloads, the string indexer, Remove and Contains all resolve through
 * it and share its matching rules.
 */
namespace ObteTo.Gcb.API
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Base.API;
    using ObteTo.Gdm.Core;

    [Serializable]
    [Guid("1C224CA5-7586-482A-B745-80B8D8D05F74")]
    [ComDefaultInterface(typeof(_CurveDefinitions))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CurveDefinitions : Entities<CurveDefinitions, CurveDefinition>, _CurveDefinitions
    {
        #region _CurveDefinitions explicit interface implementations

        IEnumerator _CurveDefinitions.GetEnumerator() { return base.GetEnumerator(); }

        void _CurveDefinitions.FromArray(ref CurveDefinition[] definitions) { base.FromArray(definitions); }

        void _CurveDefinitions.AddRange(CurveDefinitions definitions) { base.AddRange(definitions); }

        void _CurveDefinitions.InsertRange(Int32 index, CurveDefinitions definitions) { base.InsertRange(index, definitions); }

        CurveDefinition[] _CurveDefinitions.ToArray() { return base.ToArray(); }

        bool _CurveDefinitions.Swap(int fromIndex, Int32 toIndex) { return base.Swap(fromIndex, toIndex); }

        void _CurveDefinitions.RemoveRange(Int32 index, Int32 count) { base.RemoveRange(index, count); }

        void _CurveDefinitions.Reverse() { base.Reverse(); }

        void _CurveDefinitions.ReverseRange(Int32 index, Int32 count) { base.ReverseRange(index, count); }

        void _CurveDefinitions.Remove(CurveDefinition definition) { base.Remove(definition); }

        /// <summary>
        /// Wraps the base range in a new CurveDefinitions so the interface returns this collection
        /// type rather than the base result.
        /// </summary>
        CurveDefinitions _CurveDefinitions.GetRange(Int32 index, Int32 count) { return new CurveDefinitions(base.GetRange(index, count)); }

        /// <summary>
        /// Wraps the base Id list in an Int32Collection for the interface; GetUris below does the
        /// same with a StringCollection.
        /// </summary>
        Int32Collection _CurveDefinitions.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _CurveDefinitions.GetUris()
        {
            return new StringCollection(this.GetUris());
        }
        #endregion _CurveDefinitions explicit interface implementations

        #region Methods

        /// <summary>
        /// Supplies the ordering for the base sort: Code or Category when SortBy asks for them, and
        /// Name for any other method, all compared ordinally and case-insensitively, so "abc" and
        /// "ABC" tie.
        /// </summary>
        protected override int Compare(CurveDefinition x, CurveDefinition y)
        {
            switch (SortBy)
            {
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
                case SortByMethod.Category:
                    return string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public CurveDefinition Find(Int32 id)
        {
            return Find(id, FindByMethod.Id);
        }

        public CurveDefinition Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Returns the first match in list order, or null when nothing matches.
        /// </summary>
        public override CurveDefinition Find(object expression, FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Id matching ignores excludeId and ignoreCase; expression is converted to
                    // Int32 for each item, so a non-numeric string throws, while an empty list
                    // returns null without converting anything.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    // Code, Name and Uri matches skip the definition whose Id equals excludeId;
                    // string.Compare with ignoreCase compares using the current culture.
                    return this.FirstOrDefault(p =>
                            string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p =>
                            string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p =>
                            string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId);

                default:
                    // Any other FindByMethod retries by Id when Information.IsNumeric accepts the
                    // expression, and by Name otherwise; for example 42 or "42" search Ids, while
                    // "Swap" searches names.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        public IEnumerable<CurveDefinition> GetCurveDefinitions(IEnumerable<string> uris)
        {
            // Builds the set once, ordinal and case-insensitive, so duplicate URIs collapse; the
            // Where is deferred, so the result reflects the collection's contents when it is
            // enumerated, not when this method is called.
            var hs = new HashSet<string>(uris, StringComparer.OrdinalIgnoreCase);
            return this.Where(p => hs.Contains(p.Uri));
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Looks up through Find(string), so the key is matched against Name, case-insensitively,
        /// and null comes back when nothing matches.
        /// </summary>
        public CurveDefinition this[string id]
        {
            get { return Find(id); }
        }

        #endregion Properties

        #region Other methods

        /// <summary>
        /// Both Remove overloads first locate the entry with the matching Find and pass the result,
        /// which is null when absent, to the base Remove.
        /// </summary>
        public void Remove(Int32 id)
        {
            Remove(Find(id));
        }

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// True when a lookup by Id finds an entry; the string overload below does the same by
        /// Name.
        /// </summary>
        public bool Contains(Int32 id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        #endregion Other methods

        #region Constructors

        /// <summary>
        /// Default capacity is 100.
        /// </summary>
        public CurveDefinitions() : base(100) { }
        public CurveDefinitions(int capacity) : base(capacity) { }
        public CurveDefinitions(IEnumerable<CurveDefinition> definitions) : base(definitions) { }

        #endregion Constructors
    }
}
