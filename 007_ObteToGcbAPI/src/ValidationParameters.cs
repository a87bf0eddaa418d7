using ObteTo.Gdm.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents a collection of <see cref="ValidationParameter" /> objects.
    /// </summary>
    [Serializable, Guid("F2C85A3E-7B19-4D60-8E4A-9C1B5D7F3A26"), ComDefaultInterface(typeof(_ValidationParameters)), ClassInterface(ClassInterfaceType.None)]
    public class ValidationParameters : Entities<ValidationParameters, ValidationParameter>, _ValidationParameters
    {
        #region -- Interfaces --

        #region _ValidationParameters

        /// <summary>
        /// COM clients see only the _ValidationParameters default interface; these members forward to the
        /// base implementation.
        /// </summary>
        IEnumerator _ValidationParameters.GetEnumerator() => base.GetEnumerator();

        /// <summary>
        /// The ref is only part of the interface signature; the array is passed on and never
        /// reassigned here.
        /// </summary>
        void _ValidationParameters.FromArray(ref ValidationParameter[] items) => FromArray(items);

        void _ValidationParameters.AddRange(ValidationParameters items) => AddRange(items);

        void _ValidationParameters.InsertRange(int index, ValidationParameters items) => InsertRange(index, items);

        /// <summary>
        /// Wrapped in a new ValidationParameters so the COM caller receives a collection exposing this
        /// interface.
        /// </summary>
        ValidationParameters _ValidationParameters.GetRange(int index, int count) => new ValidationParameters(GetRange(index, count));

        ValidationParameter[] _ValidationParameters.ToArray() => ToArray();

        bool _ValidationParameters.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _ValidationParameters.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _ValidationParameters.Reverse() => Reverse();

        void _ValidationParameters.ReverseRange(int index, int count) => ReverseRange(index, count);

        /// <summary>
        /// Removes by reference; to remove by URI, pass the result of Find, which is null when
        /// nothing matches.
        /// </summary>
        void _ValidationParameters.Remove(ValidationParameter item) => Remove(item);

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
        protected override int Compare(ValidationParameter x, ValidationParameter y) => string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

        #endregion

        /// <summary>
        /// Searches for a <see cref="ValidationParameter" /> that matches the specified name.
        /// </summary>
        /// <param name="name">
        /// The name of the <see cref="ValidationParameter" /> to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ValidationParameter" /> that matches the specified name, if found; otherwise, <see langword="null" />.
        /// </returns>
        public ValidationParameter Find(string name) => Find(name, FindByMethod.Name);

        /// <summary>
        /// Searches for a <see cref="ValidationParameter" /> that matches the specified expression.
        /// </summary>
        /// <param name="expression">
        /// A search expression.
        /// </param>
        /// <param name="findBy">
        /// Specifies how the <paramref name="expression" /> is interpreted.
        /// </param>
        /// <param name="excludeId">
        /// If specified, excludes the <see cref="ValidationParameter" /> having this id from the search.
        /// </param>
        /// <param name="ignoreCase">
        /// <see langword="true" /> perform a case-insensitive search; <see langword="false" /> to perform a case-sensitive search.
        /// </param>
        /// <returns>
        /// The <see langword="ValidationParameter" /> that matches the specified expression, if found; otherwise <see langword="null" />
        /// </returns>
        public override ValidationParameter Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => findBy == FindByMethod.Id
            ? this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression))
            : this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationParameters"/> class.
        /// </summary>
        public ValidationParameters() : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationParameters"/> class that has the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// The initial number of <see cref="ValidationParameter"/> objects that the new collection can contain.
        /// </param>
        public ValidationParameters(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationParameters"/> class that contains elements copied from the specified collection and has
        /// sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="items">
        /// The collection whose elements are copied to the new collection.
        /// </param>
        public ValidationParameters(IEnumerable<ValidationParameter> items) : base(items)
        {
        }
    }
}
