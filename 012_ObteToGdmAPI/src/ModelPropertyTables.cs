/*
 * Holds a list of model property tables that can be sorted by type, Id or name and looked up by Id
 * or name, with an indexer and Remove and Contains overloads built on the same lookup. Every
 * lookup goes through the Find override. It takes Id or name matching from findBy, and for any
 * other method it chooses by whether the expression looks numeric. The explicit
 * _ModelPropertyTables members pass COM calls straight to the base collection, wrapping ranges and
 * ids in new collection objects.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Wrapper for <c>model-property-table</c>
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [Guid("4E0D6E89-CF15-4FD6-B65F-71CE527444FA")]
    [ComDefaultInterface(typeof(_ModelPropertyTables))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModelPropertyTables : Entities<ModelPropertyTables, ModelPropertyTable>, _ModelPropertyTables
    {
        #region COM interface

        System.Collections.IEnumerator _ModelPropertyTables.GetEnumerator() => base.GetEnumerator();

        void _ModelPropertyTables.FromArray(ref ModelPropertyTable[] tables) => base.FromArray(tables);

        void _ModelPropertyTables.AddRange(ModelPropertyTables tables) => base.AddRange(tables);

        void _ModelPropertyTables.InsertRange(int index, ModelPropertyTables tables) => base.InsertRange(index, tables);

        /// <summary>
        /// Wraps the base range in a new ModelPropertyTables so COM callers receive this collection
        /// type.
        /// </summary>
        ModelPropertyTables _ModelPropertyTables.GetRange(int index, int count) => new ModelPropertyTables(base.GetRange(index, count));

        Int32Collection _ModelPropertyTables.GetIds() => new Int32Collection(BaseExtensions.GetIds(this));

        ModelPropertyTable[] _ModelPropertyTables.ToArray() => base.ToArray();

        bool _ModelPropertyTables.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _ModelPropertyTables.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _ModelPropertyTables.Reverse() => base.Reverse();

        void _ModelPropertyTables.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _ModelPropertyTables.Remove(ModelPropertyTable table) => base.Remove(table);

        #endregion

        /// <summary>
        /// Type and Id use their own CompareTo; every other SortBy orders by Name, ordinally and
        /// ignoring case.
        /// </summary>
        protected override int Compare(ModelPropertyTable x, ModelPropertyTable y)
        {
            switch (SortBy)
            {
                case SortByMethod.Type:
                    return x.Type.CompareTo(y.Type);

                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Find an <see cref="ModelPropertyTable"/> by Id or return null
        /// </summary>
        public ModelPropertyTable Find(int id) => Find(id, FindByMethod.Id);

        /// <summary>
        /// Uses the name branch of Find, ignoring case, with no table excluded.
        /// </summary>
        public ModelPropertyTable Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Finds a <see cref="ModelPropertyTable"/> in this <see cref="ModelPropertyTables"/> collection
        /// </summary>
        public override ModelPropertyTable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                    // excludeId and ignoreCase do not affect id lookups.
                    case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                    case FindByMethod.Name:
                        // The table whose Id equals excludeId is skipped, so a caller can check
                        // whether some other table already uses a name. This string.Compare
                        // overload compares by culture, not ordinally.
                        return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                    default:
                    // Any other method is resolved from the expression itself and looked up again.
                    // Example: "12" is treated as Id 12 when Information.IsNumeric reports it
                    // numeric, while "Costs" is matched by name. Because the retry always uses Id
                    // or Name, it recurses at most once.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Returns null when no table has that name, as FirstOrDefault does.
        /// </summary>
        public ModelPropertyTable this[string name] => Find(name);

        public void Remove(int id) => Remove(Find(id));
        /// <summary>
        /// A name that matches no table gives null from Find, and that null is passed to Remove.
        /// </summary>
        public void Remove(string name) => Remove(Find(name));

        public bool Contains(int id) => Find(id) != null;
        public bool Contains(string name) => Find(name) != null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelPropertyTables"/> class.
        /// </summary>
        public ModelPropertyTables() : base(10)
        {
        }

        /// <summary>
        /// Initializes and allocates space for this <see cref="ModelPropertyTables"/> using [capacity].
        /// </summary>
        public ModelPropertyTables(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes and copies entities from this collection.
        /// </summary>
        public ModelPropertyTables(System.Collections.Generic.IEnumerable<ModelPropertyTable> tables) : base(tables)
        {
        }
        #endregion
    }
}
