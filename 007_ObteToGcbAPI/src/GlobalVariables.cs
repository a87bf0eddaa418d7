using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="GlobalVariable" /> objects.
    /// </summary>
    [Serializable, Guid("7A4F1C83-E962-4B5D-A0C7-3D8E2B6F9C15"), ComDefaultInterface(typeof(_GlobalVariables)), ClassInterface(ClassInterfaceType.None)]
    public class GlobalVariables : Entities<GlobalVariables, GlobalVariable>, _GlobalVariables
    {
        #region -- Interfaces --

        #region _GlobalVariables

        /// <summary>
        /// COM clients see only the _GlobalVariables default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _GlobalVariables.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _GlobalVariables.FromArray(ref GlobalVariable[] items) => FromArray(items);

        void _GlobalVariables.AddRange(GlobalVariables items) => AddRange(items);

        void _GlobalVariables.InsertRange(int index, GlobalVariables items) => InsertRange(index, items);

        /// <summary>
        /// Wrapped in a new GlobalVariables so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        GlobalVariables _GlobalVariables.GetRange(int index, int count) => new GlobalVariables(GetRange(index, count));

        GlobalVariable[] _GlobalVariables.ToArray() => ToArray();

        bool _GlobalVariables.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _GlobalVariables.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _GlobalVariables.Reverse() => Reverse();

        void _GlobalVariables.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _GlobalVariables.Remove(GlobalVariable item) => Remove(item);

        /// <summary>
        /// True when a variable of that name is present and holds a non-empty value.
        /// </summary>
        public bool HasValue(string name, bool ignoreCase = true) => !string.IsNullOrEmpty(this.FirstOrDefault(p => string.Compare(p.Name, name, ignoreCase) == 0)?.Value);

        #endregion

        #endregion

        #region -- Comparison --

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less, or greater than the other.
        /// </summary>
        /// <param name="x">
        /// The first object to compare.
        /// </param>
        /// <param name="y">
        /// The second object to compare.
        /// </param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value - Meaning Less than zero - x is less than y. Zero - x is equal to y. Greater than zero - x is greater than y.
        /// </returns>
        protected override int Compare(GlobalVariable x, GlobalVariable y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

        #endregion

        /// <summary>
        /// Searches for a <see cref="GlobalVariable" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="GlobalVariable" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="GlobalVariable" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public GlobalVariable Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="GlobalVariable" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="GlobalVariable" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="GlobalVariable" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override GlobalVariable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => findBy == FindByMethod.Id
            ? this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression))
            : this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVariables"/> class.
        /// </summary>
        public GlobalVariables() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVariables"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="GlobalVariable"/> objects that the new collection can contain.
        /// </param>
        public GlobalVariables(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVariables"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="items">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public GlobalVariables(IEnumerable<GlobalVariable> items) : base(items)
        {
        }
    }
}
