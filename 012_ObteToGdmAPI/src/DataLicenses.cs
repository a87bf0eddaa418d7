using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
#if TEST
#else
#endif


namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of data licenses.
    /// </summary>
    [Serializable]
    [ComDefaultInterface(typeof(_DataLicenses))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("878FCA8A-9DCF-4E0D-9EC7-3F3C816B1E0B")]
    public class DataLicenses : Entities<DataLicenses, DataLicense>, _DataLicenses
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLicenses"/> class.
        /// </summary>
        public DataLicenses() : base(30)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLicenses"/> class.
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public DataLicenses(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLicenses"/> class.
        /// </summary>
        /// <param name="licenses">The <see cref="IEnumerable{DataLicense}"/> whose elements are copied to the new list.</param>
        public DataLicenses(IEnumerable<DataLicense> licenses)
            : base(licenses)
        {
        }

        #endregion
        #region Interface Implementations

        /// <summary>
        /// Returns an enumerator that iterates through the System.Collections.ObjectModel.Collection(Of T).
        /// </summary>
        /// <returns>An enumerator that iterates through the System.Collections.ObjectModel.Collection(Of T).</returns>
        IEnumerator _DataLicenses.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Copies the elements of an array to the end of the collection.
        /// </summary>
        /// <param name="licenses">The one-dimensional System.Array that specifies the data licenses to add to the collection.
        /// The array must have zero-based indexing.</param>
        void _DataLicenses.FromArray(ref DataLicense[] licenses)
        {
            this.FromArray(licenses);
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of the collection.
        /// </summary>
        /// <param name="licenses">The collection whose elements should be added to the end of the collection.
        /// The collection cannot be null, but it can contain elements that are null, if type DataLicense is a reference type.</param>
        void _DataLicenses.AddRange(DataLicenses licenses)
        {
            this.AddRange(licenses);
        }

        /// <summary>
        /// Inserts the elements of a collection into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which the new elements should be inserted. The index is zero-based.</param>
        /// <param name="licenses">The collection whose elements should be inserted into the List(Of T). The collection itself cannot be null, but it can contain elements that are null, if type DataLicense is a reference type.</param>
        void _DataLicenses.InsertRange(int index, DataLicenses licenses)
        {
            this.InsertRange(index, licenses);
        }

        /// <summary>
        /// Creates a shallow copy of a range of elements in the source collection.
        /// </summary>
        /// <param name="index">The zero-based index at which the range starts.</param>
        /// <param name="count">The number of elements in the range.</param>
        /// <returns>A shallow copy of a range of elements in the source collection.</returns>
        DataLicenses _DataLicenses.GetRange(int index, int count)
        {
            return new DataLicenses(this.GetRange(index, count));
        }

        /// <summary>
        /// Gets the license identifier collection.
        /// </summary>
        /// <returns>An System.Int32 implementation that contains the identifier collection.</returns>
        Int32Collection _DataLicenses.GetIds()
        {
            return new Int32Collection(((IEnumerable<IReadOnlyId>)this).GetIds());
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Returns an integer value that compare two specified data license.
        /// Less than zero if x is less than y, zero if x equals y, and greater than zero if x is greater than y.
        /// </summary>
        /// <param name="x">The first data license to compare.</param>
        /// <param name="y">The second data license to compare.</param>
        /// <returns>An integer value that compare two specified data license.</returns>
        protected override int Compare(DataLicense x, DataLicense y)
        {
            if (SortBy == SortByMethod.EntityId)
            {
                return x.Id.CompareTo(y.Id);
            }
            else return x.Type.CompareTo(y.Type);
        }

        /// <summary>
        /// Find license by specified identifier.
        /// </summary>
        /// <param name="id">The specified license identifier.</param>
        /// <returns>A <see cref="DataLicense"/> that corresponds to the specified identifier.</returns>
        public DataLicense Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find license by specified expression.
        /// </summary>
        /// <param name="expression">The specified license expression.</param>
        /// <param name="findBy">The license find method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataLicense"/> that corresponds to the specified expression.</returns>
        public override DataLicense Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Type:
                    return this.FirstOrDefault(p => (int)p.Type == Convert.ToInt32(expression) && p.Id != excludeId);

                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Contract, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Reference:
                    return this.FirstOrDefault(p => string.Compare(p.Reference, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Resets the identifiers of data licenses.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p =>
            {
                p.ResetIds();
            });
        }

        #endregion
        #region Utilities
              
        /// <summary>
        /// Remove a data licenses by specified identifier.
        /// </summary>
        /// <param name="id">The specified data licenses identifier.</param>
        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        /// <summary>
        /// Determines whether a data licenses is in the collection.
        /// </summary>
        /// <param name="id">The specified data licenses identifier to check in the collection.</param>
        /// <returns>true if the data licenses is found in the collection; otherwise, false.</returns>
        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }

        #endregion
        #region _DataLicenses

        DataLicense[] _DataLicenses.ToArray()
        {
            return this.ToArray();
        }

        bool _DataLicenses.Swap(int fromIndex, int toIndex)
        {
            return this.Swap(fromIndex, toIndex);
        }

        void _DataLicenses.RemoveRange(int index, int count)
        {
            this.RemoveRange(index, count);
        }

        void _DataLicenses.Reverse()
        {
            this.Reverse();
        }

        void _DataLicenses.ReverseRange(int index, int count)
        {
            this.ReverseRange(index, count);
        }

        void _DataLicenses.Remove(DataLicense license)
        {
            this.Remove(license);
        }

        #endregion
    }
}
