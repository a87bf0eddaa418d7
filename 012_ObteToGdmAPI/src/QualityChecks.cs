using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of quality checks.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_QualityChecks))]
    [Guid("BF71E9AF-FD53-4539-B858-E095083F309C")]
    public class QualityChecks : Entities<QualityChecks, QualityCheck>, _QualityChecks
    {
        #region Access COM Interfaces

        /// <summary>
        /// COM clients enumerate through this non-generic interface, so it forwards to the
        /// collection's own enumerator.
        /// </summary>
        IEnumerator _QualityChecks.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// COM passes arrays by reference; the array is only read here to fill the collection.
        /// </summary>
        void _QualityChecks.FromArray(ref QualityCheck[] checks) => FromArray(checks);

        void _QualityChecks.AddRange(QualityChecks checks) => AddRange(checks);

        void _QualityChecks.InsertRange(int index, QualityChecks checks) => InsertRange(index, checks);

        /// <summary>
        /// The range is wrapped in a new QualityChecks so COM clients receive the collection type
        /// their interface declares, not a plain list.
        /// </summary>
        QualityChecks _QualityChecks.GetRange(int index, int count) => new QualityChecks(GetRange(index, count));

        /// <summary>
        /// Ids are wrapped in Int32Collection because COM clients cannot consume a generic sequence
        /// directly.
        /// </summary>
        Int32Collection _QualityChecks.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _QualityChecks.GetUris() => new StringCollection(this.GetUris());

        QualityCheck[] _QualityChecks.ToArray() => ToArray();

        bool _QualityChecks.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _QualityChecks.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _QualityChecks.Reverse() => Reverse();

        void _QualityChecks.ReverseRange(int index, int count) => ReverseRange(index, count);

        void _QualityChecks.Remove(QualityCheck check) => Remove(check);

        #endregion

        /// <summary>
        /// Comparer used by sorting; SortBy selects the key.
        /// </summary>
        protected override int Compare(QualityCheck x, QualityCheck y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                case SortByMethod.QualityType:
                    return x.QualityType.CompareTo(y.QualityType);

                case SortByMethod.Status:
                    return x.Status.CompareTo(y.Status);

                // Name, Value and any other sort mode all order by QualityName, ignoring case, so
                // an unhandled SortByMethod still sorts by name rather than failing.
                case SortByMethod.Name:
                case SortByMethod.Value:
                default:
                    return string.Compare(x.QualityName, y.QualityName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Finds quality check by Id.
        /// </summary>
        /// <param name="id">Quality check id.</param>
        /// <returns>QualityCheck object or null.</returns>
        public QualityCheck Find(int id) => Find(id, FindByMethod.Id);

        /// <inheritdoc />
        public override QualityCheck Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only id matching is supported: findBy, excludeId and ignoreCase are ignored, and
            // expression must convert to an int or Convert.ToInt32 throws. A null expression
            // converts to 0, matching a check whose Id is 0. Returns the first match or null.
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        /// <summary>
        /// Removes quality check.
        /// </summary>
        /// <param name="id">Quality check id.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Defines whether quality check is in collection.
        /// </summary>
        /// <param name="id">Find by Id.</param>
        /// <returns>True if object is found. False in other case.</returns>
        public bool Contains(int id)
        {
            // A null result from Find means no check has this id.
            return (Find(id) != null);
        }

        /// <summary>
        /// Initializes new instance of <see cref="QualityChecks"/>.
        /// </summary>
        public QualityChecks() : base(50)
        { }

        /// <summary>
        /// Initializes new instance of <see cref="QualityChecks"/>.
        /// </summary>
        /// <param name="capacity">Defines starting size of a collection.</param>
        public QualityChecks(int capacity) : base(capacity)
        { }

        /// <summary>
        /// Prefills the collection from a known collection.
        /// </summary>
        /// <param name="checks">Collection of quality checks.</param>
        public QualityChecks(IEnumerable<QualityCheck> checks) : base(checks)
        { }
    }
}
