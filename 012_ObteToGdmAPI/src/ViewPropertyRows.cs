using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

/////////////////////////////////////////////////////////////
//
//    ViewPropertyRows
//
/////////////////////////////////////////////////////////////

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Collection of property rows exposed to COM through _ViewPropertyRows. The explicit interface
    /// members only forward to the Entities base so that COM callers get concrete ViewPropertyRows
    /// types.
    /// </summary>
    [Serializable, DataContract()]
    [Guid("BA44FE59-5B68-4DE1-923A-74DD865115A0"), ClassInterface( ClassInterfaceType.None), ComDefaultInterface( typeof( _ViewPropertyRows))]
    public class ViewPropertyRows : Entities<ViewPropertyRows,ViewPropertyRow>, _ViewPropertyRows
    {
        #region  Interface _ViewPropertyRows

        IEnumerator _ViewPropertyRows.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _ViewPropertyRows.FromArray(ref ViewPropertyRow[] rows)
        {
            base.FromArray(rows);
        }

        void _ViewPropertyRows.AddRange(ViewPropertyRows rows)
        {
            base.AddRange(rows);
        }

        void _ViewPropertyRows.InsertRange(int index, ViewPropertyRows rows)
        {
            base.InsertRange(index, rows);
        }

        ViewPropertyRows _ViewPropertyRows.GetRange(int index, int count)
        {
            // The base range is wrapped in a new collection so COM receives a ViewPropertyRows
            // rather than the base list type.
            return new ViewPropertyRows(base.GetRange(index, count));
        }

        ViewPropertyRow[] _ViewPropertyRows.ToArray()
        {
            return base.ToArray();
        }

        bool _ViewPropertyRows.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _ViewPropertyRows.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _ViewPropertyRows.Reverse()
        {
            base.Reverse();
        }

        void _ViewPropertyRows.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _ViewPropertyRows.Remove(ViewPropertyRow row)
        {
            base.Remove(row);
        }

        #endregion

        #region  Data Access Properties/Methods

        /// <summary>
        /// Converts this property rows to datatable representation
        /// </summary>
        /// <returns></returns>
        public override DataTable ToDataTable()
        {
            // The capacity is only a hint. An empty collection, or one whose first row has no
            // values, yields a table with no columns.
            var result = new DataTable() { TableName = "ViewPropertyRows", MinimumCapacity = this.Count };
            try
            {
                // The column layout is taken from the first row alone. Every later row is assumed
                // to have at least as many values.
                if (this.Count > 0 && this[0].HasValues)
                {
                    result.Columns.Add(new DataColumn("Id", typeof(Int32)));
                    result.Columns.Add(new DataColumn("ModelId", typeof(String)));
                    // Columns are named by position, so three values give Id, ModelId, Column0,
                    // Column1, Column2.
                    for (int fieldIx = 0; fieldIx < this[0].ValueCount; fieldIx++)
                        result.Columns.Add(new DataColumn("Column" + fieldIx.ToString(), typeof(String)));
                    foreach (var row in this)
                    {
                        var dataRow = result.NewRow();
                        dataRow[0] = row.Id;
                        dataRow[1] = row.ModelId;
                        // Value columns start at offset 2, after Id and ModelId. A row with fewer
                        // values than the first throws out of range, and the catch below then
                        // returns the rows built so far.
                        for (int fieldIx = 0; fieldIx < result.Columns.Count - 2; fieldIx++)
                            dataRow[fieldIx + 2] = row[fieldIx];
                        result.Rows.Add(dataRow);
                    }
                }
            }
            catch { }
            // Because exceptions are swallowed above, the result may hold fewer rows than the
            // collection without any error being raised.
            return result;
        }

        /// <summary>
        /// Converts this property rows to datatable representation containing property values only
        /// </summary>
        /// <returns></returns>
        public DataTable ToFilterTable()
        {
            var result = new DataTable() { TableName = "ViewPropertyRows", MinimumCapacity = this.Count };
            try
            {
                // Same first-row layout as ToDataTable, but with no Id or ModelId columns, so
                // values map straight to Column0 onward.
                if (this.Count > 0 && this[0].HasValues)
                {
                    for (int fieldIx = 0; fieldIx < this[0].ValueCount; fieldIx++)
                        result.Columns.Add(new DataColumn("Column" + fieldIx.ToString(), typeof(String)));
                    foreach (var row in this)
                    {
                        var dataRow = result.NewRow();
                        for (int fieldIx = 0; fieldIx < result.Columns.Count; fieldIx++)
                            dataRow[fieldIx] = row[fieldIx];
                        result.Rows.Add(dataRow);
                    }
                }
            }
            catch { }
            return result;
        }

        #endregion

        #region  Sorting Properties/Methods/Classes

        /// <summary>
        /// -1 means compare by id or uri. Any other value selects a value column to compare.
        /// </summary>
        private int _SortColumn;

        /// <summary>
        /// Sort property rows in ascending/descending order
        /// </summary>
        /// <param name="sortBy"></param>
        public override void Sort(SortByMethod sortBy)
        {
            // Passing -1 keeps column-based comparison off for this overload.
            Sort(sortBy, -1);
        }

        /// <summary>
        /// Sort property rows in ascending order.
        /// </summary>
        /// <param name="columnIndex"></param>
        public void Sort(int columnIndex)
        {
            // The method is forced to ModelIdAscending so the column comparison uses its default
            // case.
            Sort(SortByMethod.ModelIdAscending, columnIndex);
        }

        /// <summary>
        /// Sort the property rows by the given sort method
        /// </summary>
        /// <param name="sortBy"></param>
        /// <param name="columnIndex"></param>
        public void Sort(SortByMethod sortBy, int columnIndex)
        {
            // columnIndex is stored for the duration of this sort. -1 sorts by id or uri.
            _SortColumn = columnIndex;
            base.Sort(sortBy);
            // Be sure not to resort based on column index when method calls base.Sort
            _SortColumn = -1;
        }

        /// <summary>
        /// Compare two property rows based on current sort settings
        /// </summary>
        protected override int Compare(ViewPropertyRow x, ViewPropertyRow y)
        {
            // ModelIdDescending compares Id values and every other method compares ModelUri.
            // Direction comes from the base Sort, not from this comparer.
            if (_SortColumn == -1)
            {
                int result = 0;
                if (SortBy == SortByMethod.ModelIdDescending)
                    result = x.Id.CompareTo(y.Id);
                else
                    result = String.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);
                return result;
            }
            else
            {
                // Rows without values, with differing value counts, or too short for the column
                // compare as equal, so their relative order is left to the base sort.
                if (x.HasValues && y.HasValues && x.ValueCount == y.ValueCount && _SortColumn > -1 && _SortColumn < x.ValueCount && _SortColumn < y.ValueCount)
                {
                    switch (SortBy)
                    {
                        default:
                            return String.Compare(x.Values[_SortColumn], y.Values[_SortColumn], StringComparison.OrdinalIgnoreCase);
                    }
                }
                else
                    return 0;
            }
        }

        #endregion

        #region  Find Methods (by Id)

        /// <summary>
        /// Find the property row that match the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ViewPropertyRow Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find the property row that match the specified expression by given find method
        /// </summary>
        /// <param name="expression">Property row id</param>
        public override ViewPropertyRow Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // findBy, excludeId and ignoreCase are ignored and the match is always on Id.
            // Convert.ToInt32 runs for every row and throws when the expression is not numeric.
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        #endregion

        #region Search Methods

        /// <summary>
        /// Get rows that has Changed property value is true
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ViewPropertyRow> GetChangedRows()
        {
            // The query is deferred, so the Changed flags are read when enumerated, not when this
            // is called.
            return this.Where(p => p.Changed);
        }

        /// <summary>
        /// Get rows that has the specified model id.
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public IEnumerable<ViewPropertyRow> GetRows(int modelId)
        {
            return this.Where(p => p.ModelId == modelId);
        }

        /// <summary>
        /// Get rows that has the specified model uri.
        /// </summary>
        /// <param name="modelUri"></param>
        /// <returns></returns>
        public IEnumerable<ViewPropertyRow> GetRows(string modelUri)
        {
            // Case-insensitive ordinal match. A null modelUri matches rows whose ModelUri is also
            // null.
            return this.Where(p => String.Compare(p.ModelUri, modelUri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        #endregion

        #region Additional Property Methods

        /// <summary>
        /// Reset ids of all rows to zero values.
        /// </summary>
        public virtual void ResetIds()
        {
            // The change is made in place on the shared row objects. Changed flags are not
            // touched.
            this.ForEach(p => p.Id = 0);
        }

        /// <summary>
        /// Returns True if any row was changed
        /// </summary>
        public bool HasChanged()
        {
            return this.Contains(p => p.Changed);
        }

        /// <summary>
        /// Set Changed property value of each rows to the given value.
        /// </summary>
        /// <param name="state"></param>
        public void SetChanged(bool state)
        {
            this.ForEach(p => p.Changed = state);
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the ViewPropertyRows class
        /// </summary>
        public ViewPropertyRows() : base(100) { }

        /// <summary>
        /// Initializes a new instance of the ViewPropertyRows class
        /// </summary>
        /// <param name="capacity"></param>
        public ViewPropertyRows( int capacity) : base(capacity) { }
        
        /// <summary>
        /// Initializes a new instance of the ViewPropertyRows class
        /// </summary>
        /// <param name="rows"></param>
        public ViewPropertyRows(IEnumerable<ViewPropertyRow> rows) : base( rows) { }

        #endregion
    }
}
