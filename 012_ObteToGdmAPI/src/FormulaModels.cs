/*
 * Keeps an ordered list of FormulaModel objects that can be sorted and searched by id, name or
 * uri. The _FormulaModels members are explicit COM-facing forwards to the inherited list
 * operations; GetRange, GetIds and GetUris wrap their results in new collection objects. Compare
 * supplies the ordering for the base class's sorting according to SortBy. Every lookup helper (the
 * indexer, Remove and Contains) goes through Find.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A collection of FormulaModel objects.
    /// </summary>
    [Serializable]
    [Guid("68049F49-D76B-56DE-9FF4-F94F28159AD8")]
    [ComDefaultInterface(typeof(_FormulaModels))]
    [ClassInterface(ClassInterfaceType.None)]
    public class FormulaModels : Base.Entities<API.FormulaModels, API.FormulaModel>, _FormulaModels
    {
        #region [ Interop Interface ]

        IEnumerator _FormulaModels.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _FormulaModels.FromArray(ref FormulaModel[] items)
        {
            FromArray(items);
        }

        void _FormulaModels.AddRange(FormulaModels items)
        {
            AddRange(items);
        }

        void _FormulaModels.InsertRange(int index, FormulaModels items)
        {
            InsertRange(index, items);
        }

        FormulaModels _FormulaModels.GetRange(int index, int count)
        {
            // The base GetRange result is wrapped in a new FormulaModels so that COM callers
            // receive the interface type and not a plain list.
            return new FormulaModels(GetRange(index, count));
        }

        Base.Int32Collection _FormulaModels.GetIds()
        {
            return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
        }

        Base.StringCollection _FormulaModels.GetUris()
        {
            return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
        }

        FormulaModel[] _FormulaModels.ToArray()
        {
            return ToArray();
        }

        bool _FormulaModels.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _FormulaModels.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _FormulaModels.Reverse()
        {
            Reverse();
        }

        void _FormulaModels.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _FormulaModels.Remove(FormulaModel item)
        {
            Remove(item);
        }

        #endregion

        #region [ Private Methods]

        protected override int Compare(FormulaModel x, FormulaModel y)
        {
            // Any SortBy other than UniqueIdentifier or Uri falls through to sorting by name,
            // ignoring case with ordinal rules, so "beta" and "Beta" compare as equal.
            switch (SortBy)
            {
                case Base.SortByMethod.UniqueIdentifier:
                    return x.Id.CompareTo(y.Id);

                case Base.SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public FormulaModel Find(int id)
        {
            return Find(id, Base.FindByMethod.Id);
        }

        public FormulaModel Find(string name)
        {
            return Find(name, Base.FindByMethod.Name);
        }

        public override FormulaModel Find(object expression, Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case Base.FindByMethod.Id:
                    // Convert.ToInt32 runs for each element tested, so an expression that cannot
                    // be converted, such as "abc", throws FormatException as soon as the list is
                    // non-empty. excludeId plays no part in this case.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case Base.FindByMethod.Name:
                    // Items whose Id equals excludeId are passed over, and the default
                    // int.MinValue excludes nothing in practice. string.Compare with a bool
                    // compares using the current culture, unlike the ordinal comparison in
                    // Compare.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case Base.FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    // Any other findBy chooses Id when Information.IsNumeric accepts the
                    // expression and Name otherwise, then calls Find once more with that method.
                    // For example, 42 searches ids and "Total" searches names.
                    return Find(expression, Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region [ Public Methods ]

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        public FormulaModel this[string name]
        {
            get { return Find(name); }
        }

        public void Remove(int id)
        {
            // The lookup goes through Find(id), so only the first model carrying that id is passed
            // to the base Remove.
            base.Remove(Find(id));
        }

        public void Remove(string name)
        {
            base.Remove(Find(name));
        }

        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string name)
        {
            // Name matching ignores case, so Contains("total") is true for a model named "Total".
            return Find(name) != null;
        }

        #endregion

        #region [ Constructors ]

        public FormulaModels() : base(30) { }

        public FormulaModels(int capacity) : base(capacity) { }

        public FormulaModels(IEnumerable<FormulaModel> items) : base(items) { }

        #endregion
    }
}
