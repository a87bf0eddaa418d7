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
    /// Represents a collection of data suspects.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataSuspects))]
    [Guid("4C663685-B301-474B-B97B-93208CBA4DE3")]
    public class DataSuspects : Entities<DataSuspects, DataSuspect>, _DataSuspects
    {
        #region Access COM Interfaces

        /// <summary>
        /// Non-generic enumerator for COM clients, forwarding to the collection's own.
        /// </summary>
        IEnumerator _DataSuspects.GetEnumerator() => GetEnumerator();

        void _DataSuspects.FromArray(ref DataSuspect[] suspects) => FromArray(suspects);

        void _DataSuspects.AddRange(DataSuspects suspects) => AddRange(suspects);

        void _DataSuspects.InsertRange(int index, DataSuspects suspects) => InsertRange(index, suspects);

        /// <summary>
        /// The range is wrapped in a new DataSuspects so COM clients receive the collection type
        /// their interface declares.
        /// </summary>
        DataSuspects _DataSuspects.GetRange(int index, int count) => new DataSuspects(GetRange(index, count));

        /// <summary>
        /// Ids are wrapped in Int32Collection because COM clients cannot consume a generic sequence
        /// directly.
        /// </summary>
        Int32Collection _DataSuspects.GetIds() => new Int32Collection(this.GetIds());

        StringCollection _DataSuspects.GetUris() => new StringCollection(this.GetUris());

        DataSuspect[] _DataSuspects.ToArray() => ToArray();

        bool _DataSuspects.Swap(int fromIndex, int toIndex) => Swap(fromIndex, toIndex);

        void _DataSuspects.RemoveRange(int index, int count) => RemoveRange(index, count);

        void _DataSuspects.Reverse() => Reverse();

        void _DataSuspects.ReverseRange(int index, int count) => ReverseRange(index, count);

        void _DataSuspects.Remove(DataSuspect suspect) => Remove(suspect);

        #endregion

        /// <summary>
        /// Comparer used by sorting; SortBy selects the key.
        /// </summary>
        protected override int Compare(DataSuspect x, DataSuspect y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                // Date sorting uses TestTime, not ObsIndex.
                case SortByMethod.Date:
                    return x.TestTime.CompareTo(y.TestTime);

                // Code and Uri compare ordinally, ignoring case, so ordering does not depend on
                // the current culture.
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Uri:
                    return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                // Name and any unhandled SortByMethod order by TestName, so an unknown mode still
                // sorts rather than throwing.
                case SortByMethod.Name:
                default:
                    return string.Compare(x.TestName, y.TestName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Finds data suspect by Id.
        /// </summary>
        /// <param name="id">Suspect id.</param>
        /// <returns>DataSuspect object or null.</returns>
        public DataSuspect Find(int id) => Find(id, FindByMethod.Id);

        /// <inheritdoc />
        public override DataSuspect Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only id matching is supported: findBy, excludeId and ignoreCase are ignored. A
            // non-numeric expression makes Convert.ToInt32 throw, and null converts to 0. Returns
            // the first match or null.
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        /// <summary>
        /// Removes data suspect.
        /// </summary>
        /// <param name="id">Suspect id.</param>
        public void Remove(int id) => Remove(Find(id));

        /// <summary>
        /// Defines whether data suspect is in collection.
        /// </summary>
        /// <param name="id">Find by Id.</param>
        /// <returns>True if data suspect is found. False in other case.</returns>
        public bool Contains(int id)
        {
            // A null result from Find means no suspect has this id.
            return (Find(id) != null);
        }

        /// <summary>
        /// Initializes new instance of <see cref="DataSuspects"/>.
        /// </summary>
        public DataSuspects() : base(100)
        { }

        /// <summary>
        /// Initializes new instance of <see cref="DataSuspects"/>.
        /// </summary>
        /// <param name="capacity">Defines starting size of a collection.</param>
        public DataSuspects(int capacity) : base(capacity)
        { }

        /// <summary>
        /// Prefills the collection from a known collection.
        /// </summary>
        /// <param name="suspects">Collection of data suspects.</param>
        public DataSuspects(IEnumerable<DataSuspect> suspects) : base(suspects)
        { }
    }
}
