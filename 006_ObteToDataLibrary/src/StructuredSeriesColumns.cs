using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Represents a collection of <see cref="StructuredSeriesColumn"/> objects.
    /// </summary>
    /// <remarks>
    /// Contains a number of useful methods for searching for specific items
    /// within the collection and for comparing two structured series
    /// collections.
    /// </remarks>
    [Serializable]
    [Guid("C81BFB7A-6039-46CA-B60C-DFF2ADF5FDED")]
    [ComDefaultInterface(typeof(_StructuredSeriesColumns))]
    [ClassInterface(ClassInterfaceType.None)]
    public class StructuredSeriesColumns
        : Entities<
                    StructuredSeriesColumns,
                    StructuredSeriesColumn
                    >,
            _StructuredSeriesColumns
    {
        #region IEnumerable Members

        /// <summary>
        /// Gets an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator"/> object that can be used to iterate
        /// through the collection.
        /// </returns>
        IEnumerator _StructuredSeriesColumns.GetEnumerator()
        {
            // The COM enumerator is the one from the base collection.
            return base.GetEnumerator();
        }

        #endregion

        #region Exposed Methods

        /// <summary>
        /// Builds a collection of structured series columns from an array.
        /// </summary>
        /// <param name="columns">An array of
        /// <see cref="StructuredSeriesColumn"/> objects.</param>
        void _StructuredSeriesColumns.FromArray(
                                          ref StructuredSeriesColumn[] columns
                                          )
        {
            // This explicit COM member forwards to the base implementation. The array is passed by
            // ref only to fit the COM interface signature, and the base receives the array
            // reference.
            base.FromArray(columns);
        }

        /// <summary>
        /// Adds the items from the supplied collection to the
        /// <see cref="StructuredSeriesColumns"/> object.
        /// </summary>
        /// <param name="columns">The collection whose items should be added to
        /// the <see cref="StructuredSeriesColumns"/> object.</param>
        void _StructuredSeriesColumns.AddRange(StructuredSeriesColumns columns)
        {
            base.AddRange(columns);
        }

        /// <summary>
        /// Inserts the items of the supplied collection into the
        /// <see cref="StructuredSeriesColumns"/> object at the specfied
        /// index.
        /// </summary>
        /// <param name="index">The insertion point.</param>
        /// <param name="columns">The collection of items to be inserted.</param>
        void _StructuredSeriesColumns.InsertRange(
                                          int index,
                                          StructuredSeriesColumns columns
                                          )
        {
            base.InsertRange( index, columns );
        }

        /// <summary>
        /// Returns a range of columns.
        /// </summary>
        /// <param name="index">The index of the first column in the range.</param>
        /// <param name="count">The number of columns in the range.</param>
        /// <returns>A <see cref="StructuredSeriesColumns"/> object containing
        /// the specified range of columns.</returns>
        /// <remarks>The new <see cref="StructuredSeriesColumns"/> object will
        /// contain the actual instances of the column objects.</remarks>
        StructuredSeriesColumns _StructuredSeriesColumns.GetRange(
                                                             int index,
                                                             int count
                                                             )
        {
            // The range is wrapped in a new collection through the copying constructor. The list
            // is new, but the column objects in it are the same instances as in this collection.
            return new StructuredSeriesColumns(base.GetRange(index, count));
        }
        #endregion

        #region GDM.Collections Overrides

        /// <summary>
        /// Compares two <see cref="StructuredSeriesColumn"/> objects to
        /// determine their order within the collection.
        /// </summary>
        /// <param name="x">One of the structured series columns being compared.</param>
        /// <param name="y">The other structured series column that is being compared.</param>
        /// <returns>-1 if X comes before Y in the collection, 0 if the two are
        /// considered equal and 1 if X comes after Y in the collection.</returns>
        protected override int Compare(StructuredSeriesColumn x, StructuredSeriesColumn y)
        {
            // Order follows each column's Index property, not its position in the list, so sorting
            // puts the columns back in Index order. Two columns with the same Index compare as
            // equal.
            return x.Index.CompareTo(y.Index);
        }
        #endregion

        #region Findings

        /// <summary>
        /// Finds a structured series column by its <b>Id</b>.
        /// </summary>
        /// <param name="id">The id of the column to find.</param>
        /// <returns>
        /// A <see cref="StructuredSeriesColumn"/> object whose <b>Id</b> value
        /// matches the supplied value of <b>null</b> if the <b>Id</b> value
        /// could not be found in the collection.
        /// </returns>
        public StructuredSeriesColumn Find(int id)
        {
            // The excludeId default of int.MinValue applies, but the Id search does not use it
            // anyway.
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Finds a structured series column by its <b>Name</b>.
        /// </summary>
        /// <param name="name">The name of the column to find.</param>
        /// <returns>
        /// A <see cref="StructuredSeriesColumn"/> object whose <b>Name</b> value
        /// matches the supplied value of <b>null</b> if the <b>Name</b> value
        /// could not be found in the collection.
        /// </returns>
        public StructuredSeriesColumn Find(string name)
        {
            // This is an exact match with case ignored by default, so "Price" and "PRICE" find the
            // same column.
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Finds a <see cref="StructuredSeriesColumn"/> object within the
        /// collection based on a supplied expression.
        /// </summary>
        /// <param name="expression">The expression to use when trying to find
        /// a column in the collection.</param>
        /// <param name="findBy">A <see cref="FindByMethod"/> value indicating
        /// how the search should be carried out.</param>
        /// <param name="excludeId">The ID of a column to ignore when carrying
        /// out the search. For instance if you're trying to find a column by
        /// a unique name property you would supply the ID of a column object
        /// that currently has that name to ensure it can still be found. If
        /// omitted a value of -2147483648 is used.</param>
        /// <param name="ignoreCase">If trying to find a column based on a
        /// string value you can use this parameter to determine whether or not
        /// to consider the case of the column value. If omitted a value of
        /// <b>true</b> is used.</param>
        /// <returns></returns>
        /// <remarks>
        /// The <see cref="FindByMethod"/> parameter is used to determine
        /// precisely how the search is to be carried out. For example you may
        /// want to search for a column that contains the string value
        /// <i>abc</i> but the column value is <i>abcd</i>. In this case you
        /// may wish to use the <see cref="FindByMethod.Value"/> property
        /// for the <paramref name="findBy"/> parameter. If you were searching
        /// and the string value of the expression was explicitly
        /// <i>abc</i> then you would use the
        /// <see cref="FindByMethod.Name"/> value.
        /// </remarks>
        public override StructuredSeriesColumn Find(
                                             object expression,
                                             FindByMethod findBy,
                                             int excludeId = int.MinValue,
                                             bool ignoreCase = true
                                             )
        {
            switch ( findBy )
            {
                case (FindByMethod.Id):
                    // The Id search ignores both excludeId and ignoreCase. Convert.ToInt32 throws
                    // when the expression cannot be converted, for example the text "abc". A null
                    // expression converts to 0, so it matches a column whose Id is 0.
                    return this.FirstOrDefault( p => p.Id.Equals(Convert.ToInt32(expression)));

                case (FindByMethod.Name):
                    // string.Compare treats two null strings as equal. So a column with a null
                    // Name matches a null expression, unless its Id equals excludeId.
                    return this.FirstOrDefault(p => ((string.Compare(p.Name, Convert.ToString( expression ), ignoreCase ) == 0)
                        && (!p.Id.Equals(excludeId))));

                case (FindByMethod.Value):
                    // Columns with a null Name are skipped here, because IndexOf would throw on
                    // them. A null expression becomes the empty string, and IndexOf finds the
                    // empty string at position 0. So a null or empty expression matches the first
                    // named column that is not excluded.
                    return this.FirstOrDefault(p => (p.Name != null)
                        && (p.Name.IndexOf(Convert.ToString( expression ) ?? string.Empty, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0)
                        && (!p.Id.Equals(excludeId)));
            }

            // None of the three search modes matched findBy, so the mode is chosen from the
            // expression itself. A numeric expression is searched as an Id, and anything else as a
            // close match on Name. The recursive call always lands on a handled case, so it goes
            // only one level deep.
            findBy = Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Value;

            return Find(expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>
        /// Determines whether the collection is identical to a <see cref="StructureDefinition"/>.
        /// </summary>
        /// <param name="definition">The structure definition with which to
        /// compare the collection.</param>
        /// <returns>True if the provided structure definition has the same
        /// columns as in the structured series columns collection.</returns>
        public bool IsIdentical(StructureDefinition definition)
        {
            // Both the empty case and a count mismatch are rejected before any column is compared.
            // This keeps this[i] below from going out of range. A definition with no columns is
            // never identical, even to an empty collection.
            if ((definition.HasColumns == false)
                || (definition.Columns.Count != this.Count))
            {
                return false;
            }

            // Columns are compared by position, so the same columns in a different order do not
            // count as identical.
            for (int i = 0; i < definition.Columns.Count; i++)
            {
                // The comparison is run from the definition column's side, against the column at
                // the same index in this collection.
                if (definition.Columns[i].IsIdentical(this[i]) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Get's the structure definition equivalent of the series columns collection.
        /// </summary>
        /// <returns>Returns a new <see cref="StructureDefinition"/> object
        /// with the same columns as the structured series columns collection.</returns>
        public StructureDefinition GetDefinition()
        {
            StructureDefinition columns = new StructureDefinition();
            foreach (StructuredSeriesColumn column in this)
            {
                // Each column is cast to its StructureColumnDefinition view and cloned. The
                // definition that comes back holds the clones rather than the live column
                // instances.
                columns.Columns.Add(((StructureColumnDefinition)column).Clone());
            }
            return columns;
        }

        /// <summary>
        /// Commits changes.
        /// </summary>
        internal void Commit()
        {
            // Commit is called on every column in list order.
            this.ForEach(p => p.Commit());
        }

        /// <summary>
        /// Determines whether the collection contains any changes to its data.
        /// </summary>
        /// <returns>True of the collection contains unsynchronised data.</returns>
        internal bool HasDataChanged()
        {
            // Any stops at the first changed column, so the result is true as soon as one column
            // reports Changed.
            return this.Any(sc => sc.Changed);
        }

        /// <summary>
        /// Gets the size of the data element represented by the columns collection.
        /// </summary>
        /// <returns>An <see cref="Int32"/> value representing the size, in
        /// bytes, of the data element represented by the columns in the collection.</returns>
        internal Int32 GetDataSize()
        {
            // The size comes from the first column only, and an empty collection gives 0.
            return Count > 0 ? this[0].Size : 0;
        }

        /// <summary>
        /// Gets a <see cref="StructuredSeriesColumn" /> object in the collection
        /// by <b>Name</b> (read-only).
        /// </summary>
        /// <param name="name">The name of the <see cref="StructuredSeriesColumn" />
        /// object to return the value of in the collection.</param>
        /// <returns>
        /// The <see cref="StructuredSeriesColumn" /> object in the collection corresponding to the
        /// supplied <b>Name</b>.
        /// </returns>
        /// <remarks>
        /// This property uses the <see cref="ObteTo.DataLibrary.StructuredSeriesColumns.Find(string)" /> method and therefore
        /// if the supplied <b>Name</b> is not in the collection then a value of <b>NULL</b> is returned.
        /// </remarks>
        public StructuredSeriesColumn this[string name]
        {
            get
            {
                // Names that are not found give null rather than throwing.
                return this.Find(name);
            }
        }

        #endregion

        #region Removal

        /// <summary>
        /// Removes the first <see cref="StructuredSeriesColumn"/> object whose
        /// <b>Id</b> matches the supplied value from the collection.
        /// </summary>
        /// <param name="id">The <c>Id</c> of the <see cref="StructuredSeriesColumn"/>
        /// object to remove.</param>
        /// <remarks>
        /// If the supplied <b>Id</b> value is not present in the collection then
        /// no changes are made to the collection.
        /// </remarks>
        public void Remove(int id)
        {
            // Find returns null when no column has this Id, and that null is passed straight to
            // Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Removes the first <see cref="StructuredSeriesColumn"/> object whose
        /// <b>Name</b> matches the supplied value from the collection.
        /// </summary>
        /// <param name="name">The <c>Name</c> of the <see cref="StructuredSeriesColumn"/>
        /// object to remove.</param>
        /// <remarks>
        /// If the supplied <b>Name</b> value is not present in the collection then
        /// no changes are made to the collection.
        /// </remarks>
        public void Remove(string name)
        {
            // Find(string) matches the exact Name, ignoring case, with no column excluded. Only
            // the first match is removed.
            Remove(Find(name));
        }
        #endregion

        #region Membership
        /// <summary>
        /// Determines whether the supplied <b>Id</b> value is present in the
        /// collection.
        /// </summary>
        /// <param name="id">The <b>Id</b> of the
        /// <see cref="StructuredSeriesColumn"/> object to search for in the
        /// collection.</param>
        /// <returns><b>True</b> if the specified <b>Id</b> value is present in
        /// the collection.</returns>
        public bool Contains(int id)
        {
            // A column with a null Id match gives false. Membership here uses the same rules as
            // Find(int).
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether the supplied <b>Name</b> value is present in the
        /// collection.
        /// </summary>
        /// <param name="name">The <b>Name</b> of the
        /// <see cref="StructuredSeriesColumn"/> object to search for in the
        /// collection.</param>
        /// <returns><b>True</b> if the specified <b>Name</b> value is present
        /// in the collection.</returns>
        public bool Contains(string name)
        {
            // Membership is case-insensitive, because Find(string) ignores case by default.
            return Find(name) != null;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initialises a new instance of the
        /// <see cref="StructuredSeriesColumns"/> class.
        /// </summary>
        /// <remarks>
        /// The initial <c>Capacity</c> of the collection is 10.
        /// </remarks>
        public StructuredSeriesColumns():
            base(10)
        {
        }

        /// <summary>
        /// Initialises a new instance of the
        /// <see cref="StructuredSeriesColumns"/> class.
        /// </summary>
        /// <param name="capacity">The initial capacity of the collection.</param>
        public StructuredSeriesColumns(int capacity):
            base(capacity)
        {
        }

        /// <summary>
        /// Initialises a new instance of the
        /// <see cref="StructuredSeriesColumns"/> class that copies the elements from
        /// a supplied collection.
        /// </summary>
        /// <param name="columns">The collection whose elements are copied to the
        /// new list.</param>
        public StructuredSeriesColumns(System.Collections.Generic.IEnumerable<StructuredSeriesColumn> columns):
            base(columns)
        {
        }

        #endregion

		#region Explicit COM Interface Members
		/// <summary>
		/// Returns the one-dimensional array contained in the <see cref="Entities.List"/>
		/// </summary>
		/// <returns>An one-dimensional <c>Array</c> consisting of the same elements contained in the <see cref="StructuredSeriesColumns"/></returns>
		/// <remarks>The List is a List (T) containing all the objects that make up the <see cref="StructuredSeriesColumns"/>.</remarks>
		StructuredSeriesColumn[] _StructuredSeriesColumns.ToArray()
		{
			// This call resolves to the class's own ToArray, not to this explicit interface
			// member, so it does not recurse.
			return ToArray();
		}

		/// <summary>
		/// Interchanges two items in the collection based on their ordinal/index value.
		/// </summary>
		/// <param name="fromIndex">The current ordinal/index position of the first item</param>
		/// <param name="toIndex">The current ordinal/index position of the second item</param>
		/// <returns>True if the two items are successfully swapped. If the first item was not reordered then the return value will be False</returns>
		bool _StructuredSeriesColumns.Swap(
									int fromIndex,
									int toIndex)
		{
			// This forwards to the class's Swap. Its boolean result is passed back to COM callers
			// unchanged.
			return Swap(fromIndex, toIndex);
		}

		/// <summary>
		/// Removes a range of items starting at the supplied index value
		/// </summary>
		/// <param name="index">The ordinal/index position to start the range</param>
		/// <param name="count">The number of items to remove</param>
		void _StructuredSeriesColumns.RemoveRange(
									int index,
									int count)
		{
			RemoveRange(index, count);
		}

		/// <summary>
		/// Reverses the order of all the items in the list.
		/// </summary>
		void _StructuredSeriesColumns.Reverse()
		{
			// The reversal changes list positions only. Each column's Index property is left as it
			// was, so Compare still sorts by the old Index values.
			Reverse();
		}

		/// <summary>
		/// Reverses the order of the items in the specified range.
		/// </summary>
		/// <param name="index">The starting ordinal/index position of the range to reverse</param>
		/// <param name="count">The number of items to be reversed</param>
		void _StructuredSeriesColumns.ReverseRange(
											int index,
											int count)
		{
			ReverseRange(index, count);
		}

		/// <summary>
		/// Removes the first occurance of a specified item.
		/// </summary>
		/// <param name="column">The item to remove from the list</param>
		void _StructuredSeriesColumns.Remove(
									StructuredSeriesColumn column)
		{
			// This resolves to Remove taking a StructuredSeriesColumn. The int and string
			// overloads are not chosen here because the argument is a column.
			Remove(column);
		}
		#endregion
	}
}
