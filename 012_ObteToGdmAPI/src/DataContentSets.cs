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
    /// Represents a collection of data content sets.
    /// </summary>
    [Serializable]
    [ComDefaultInterface(typeof(_DataContentSets))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D0F92F53-56D9-4F88-B524-BBE238C5EBAB")]
    public class DataContentSets : Entities<DataContentSets, DataContentSet>, _DataContentSets
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSets"/> class.
        /// </summary>
        public DataContentSets() : base(30)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSets"/> class.
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public DataContentSets(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContentSets"/> class.
        /// </summary>
        /// <param name="sets">The <see cref="IEnumerable{DataContentSet}"/> whose elements are copied to the new list.</param>
        public DataContentSets(IEnumerable<DataContentSet> sets)
            : base(sets)
        {
        }

        #endregion
        #region Interface Implementations

        /// <summary>
        /// Returns an enumerator that iterates through the System.Collections.ObjectModel.Collection(Of T).
        /// </summary>
        /// <returns>An enumerator that iterates through the System.Collections.ObjectModel.Collection(Of T).</returns>
        IEnumerator _DataContentSets.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Copies the elements of an array to the end of the collection.
        /// </summary>
        /// <param name="sets">The one-dimensional System.Array that specifies the data content sets to add to the collection.
        /// The array must have zero-based indexing.</param>
        void _DataContentSets.FromArray(ref DataContentSet[] sets)
        {
            this.FromArray(sets);
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of the collection.
        /// </summary>
        /// <param name="sets">The collection whose elements should be added to the end of the collection.
        /// The collection cannot be null, but it can contain elements that are null, if type DataContentSet is a reference type.</param>
        void _DataContentSets.AddRange(DataContentSets sets)
        {
            this.AddRange(sets);
        }

        /// <summary>
        /// Inserts the elements of a collection into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which the new elements should be inserted. The index is zero-based.</param>
        /// <param name="sets">The collection whose elements should be inserted into the List(Of T). The collection itself cannot be null, but it can contain elements that are null, if type DataContentSet is a reference type.</param>
        void _DataContentSets.InsertRange(int index, DataContentSets sets)
        {
            this.InsertRange(index, sets);
        }

        /// <summary>
        /// Creates a shallow copy of a range of elements in the source collection.
        /// </summary>
        /// <param name="index">The zero-based index at which the range starts.</param>
        /// <param name="count">The number of elements in the range.</param>
        /// <returns>A shallow copy of a range of elements in the source collection.</returns>
        DataContentSets _DataContentSets.GetRange(int index, int count)
        {
            return new DataContentSets(this.GetRange(index, count));
        }

        /// <summary>
        /// Gets the data content set's identifier collection.
        /// </summary>
        /// <returns>An System.Int32 implementation that contains the identifier collection.</returns>
        Int32Collection _DataContentSets.GetIds()
        {
            return new Int32Collection(((IEnumerable<IReadOnlyId>)this).GetIds());
        }

        /// <summary>
        /// Gets the dataset file URI's collection.
        /// </summary>
        /// <returns>An System.String implementation that contains the URIs collection.</returns>
        StringCollection _DataContentSets.GetUris()
        {
            return new StringCollection(((IEnumerable<IReadOnlyUri>)this).GetUris());
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Sorts the elements based on the specified sort-by method.
        /// By default, IEnumerable is sorted in descending order.
        /// </summary>
        /// <param name="sortBy">The sort-by method.</param>
        public override void Sort(SortByMethod sortBy)
        {
            this.Sort(sortBy, true);
        }

        /// <summary>
        /// Sorts the elements based on the specified sort-by method.
        /// By default, IEnumerable is sorted in descending order.
        /// </summary>
        /// <param name="sortBy">The sort-by method.</param>
        /// <param name="children">True to sort element children; otherwise false to sort single elements.</param>
        public void Sort(SortByMethod sortBy, bool children)
        {
            base.Sort(sortBy);

            if (children)
            {
                foreach (DataContentSet set in this)
                {
                    if (set.HasDatasetPackages)
                    {
                        set.DatasetPackages.Sort(sortBy);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an integer value that compare two specified data content sets.
        /// Less than zero if x is less than y, zero if x equals y, and greater than zero if x is greater than y.
        /// </summary>
        /// <param name="x">The first data content set to compare.</param>
        /// <param name="y">The second data content set to compare.</param>
        /// <returns>An integer value that compare two specified data content sets.</returns>
        protected override int Compare(DataContentSet x, DataContentSet y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Code:
                    return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.EntityId:
                    return x.Id.CompareTo(y.Id);

                default:
                    return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Find data content set by specified identifier.
        /// </summary>
        /// <param name="id">The specified data content set identifier.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified identifier.</returns>
        public DataContentSet Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find data content set by specified code.
        /// </summary>
        /// <param name="code">The specified data content set code.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified code.</returns>
        public DataContentSet Find(string code)
        {
            return this.Find(code, FindByMethod.Code);
        }

        /// <summary>
        /// Find data content set by specified expression.
        /// </summary>
        /// <param name="expression">The specified data content set expression.</param>
        /// <param name="findBy">The data content set find method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataContentSet"/> that corresponds to the specified expression.</returns>
        public override DataContentSet Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Code:
                    return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Name:
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Uri:
                    return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.DisplayName:
                    string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');

                    return string.IsNullOrEmpty(code) ? this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) : this.Find(code, FindByMethod.Code, excludeId, ignoreCase);

                default:
                    return this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Find dataset package by specified identifier.
        /// </summary>
        /// <param name="id">The specified dataset package identifier.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified identifier.</returns>
        public DatasetPackage FindSetPackage(int id)
        {
            return this.FindSetPackage(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find dataset package by specified code.
        /// </summary>
        /// <param name="code">The specified dataset package code.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified code.</returns>
        public DatasetPackage FindSetPackage(string code)
        {
            return this.FindSetPackage(code, FindByMethod.Code);
        }

        /// <summary>
        /// Find dataset package by specified expression.
        /// </summary>
        /// <param name="expression">The specified dataset package expression.</param>
        /// <param name="findBy">The dataset package find method.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DatasetPackage"/> that corresponds to the specified expression.</returns>
        public DatasetPackage FindSetPackage(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return this.Select(cs => cs.FindSetPackage(expression, findBy, excludeId, ignoreCase)).FirstOrDefault(dp => dp != null);
        }

        /// <summary>
        /// Find data content set by the specified identifier and origin kind.
        /// </summary>
        /// <param name="id">The specified content set identifier.</param>
        /// <param name="kind">The origin kind of the content set.</param>
        /// <returns>A <see cref="DataContentSet"/> that contains the dataset package that corresponds to the specified identifier or null if not found.</returns>
        public DataContentSet FindRoot(int id, OriginKind kind)
        {
            return this.FindRoot(id, FindByMethod.Id, kind);
        }

        /// <summary>
        /// Find data content set by the specified code and origin kind.
        /// </summary>
        /// <param name="code">The specified content set code.</param>
        /// <param name="kind">The origin kind of the content set.</param>
        /// <returns>A <see cref="DataContentSet"/> that contains the dataset package that corresponds to the specified code or null if not found.</returns>
        public DataContentSet FindRoot(string code, OriginKind kind)
        {
            return this.FindRoot(code, FindByMethod.Code, kind);
        }

        /// <summary>
        /// Find data content set by the specified expression and origin kind.
        /// </summary>
        /// <param name="expression">The specified content set expression.</param>
        /// <param name="findBy">The content set find by expression method.</param>
        /// <param name="kind">The origin kind of the content set.</param>
        /// <param name="excludeId">The identifier to exclude.</param>
        /// <param name="ignoreCase">Case sensitive.</param>
        /// <returns>A <see cref="DataContentSet"/> that contains the dataset package that corresponds to the specified expression or null if not found.</returns>
        public DataContentSet FindRoot(object expression, FindByMethod findBy, OriginKind kind, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            if (kind == OriginKind.DataContentSet)
            {
                foreach (DataContentSet cs in this)
                {
                    if (cs.FindSetPackage(expression, findBy, excludeId, ignoreCase) != null) return cs;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether any dataset package is available in the collection.
        /// </summary>
        /// <returns>true if the dataset package is available; otherwise, false.</returns>
        public bool HasDatasetPackages()
        {
            return this.Contains(p => p.HasDatasetPackages);
        }

        /// <summary>
        /// Resets the identifiers of data content sets.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p =>
            {
                p.ResetIds();
            });
        }

        /// <summary>
        /// Enforces the referential integrity on the specified <see cref="DataContentSet"/> collection.
        /// </summary>
        /// <param name="contentSets">The <see cref="DataContentSet"/> collection.</param>
        public static void EnforceRelations(IEnumerable<DataContentSet> contentSets)
        {
            contentSets.ForEach(p =>
            {
                p.EnforceRelations();
            });
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the content set at the specified code.
        /// </summary>
        /// <param name="code">The code of the content set to access.</param>
        /// <returns>A <see cref="ObteTo.Gdm.Base.API.DataContentSet"/> at the specified index.</returns>
        public DataContentSet this[string code]
        {
            get
            {
                return this.Find(code);
            }
        }

        #endregion

        #region Utilities
        
        /// <summary>
        /// Remove a data content set by specified identifier.
        /// </summary>
        /// <param name="id">The specified data content set identifier.</param>
        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        /// <summary>
        /// Remove a data content set by specified code.
        /// </summary>
        /// <param name="code">The specified data content set code.</param>
        public void Remove(string code)
        {
            this.Remove(this.Find(code));
        }

        /// <summary>
        /// Determines whether a data content set is in the collection.
        /// </summary>
        /// <param name="id">The specified data content set identifier to check in the collection.</param>
        /// <returns>true if the data content set is found in the collection; otherwise, false.</returns>
        public bool Contains(int id)
        {
            return this.Find(id) != null;
        }


        /// <summary>
        /// Determines whether a data content set is in the collection.
        /// </summary>
        /// <param name="code">The specified data content set code to check in the collection.</param>
        /// <returns>true if the data content set is found in the collection; otherwise, false.</returns>
        public bool Contains(string code)
        {
            return this.Find(code) != null;
        }

        #endregion
        #region _DataContentSets

        DataContentSet[] _DataContentSets.ToArray()
        {
            return this.ToArray();
        }

        bool _DataContentSets.Swap(int fromIndex, int toIndex)
        {
            return this.Swap(fromIndex, toIndex);
        }

        void _DataContentSets.RemoveRange(int index, int count)
        {
            this.RemoveRange(index, count);
        }

        void _DataContentSets.Reverse()
        {
            this.Reverse();
        }

        void _DataContentSets.ReverseRange(int index, int count)
        {
            this.ReverseRange(index, count);
        }

        void _DataContentSets.Remove(DataContentSet contentSet)
        {
            this.Remove(contentSet);
        }

        #endregion
    }
}
