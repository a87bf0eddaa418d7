/*
 * Holds a list of model property rows and turns it into a string-typed DataTable, sorts it by Id,
 * model Uri or one value column, and filters it by Id, model id, model Uri or change state.
 * Sorting sets _SortColumn first and then hands off to the base sort, which calls the Compare
 * override; that field is the only state these methods share. The explicit _ModelPropertyRows
 * members pass COM calls through to the base collection, wrapping ranges, ids and Uris in new
 * collection objects.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Wrapper for <c>model-property-row</c>
    /// </summary>
    [Serializable]
    [Guid("FAF9B3E6-4A95-4abe-AF5B-E6D1D09BD3C8")]
    [ComDefaultInterface(typeof(_ModelPropertyRows))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModelPropertyRows : Entities<ModelPropertyRows, ModelPropertyRow>, _ModelPropertyRows
    {
        #region Attributes
        /// <summary>
        /// Column index read by Compare; -1 selects Id or model Uri ordering instead of a value
        /// column. Every Sort overload sets it before the base sort runs.
        /// </summary>
        private int _SortColumn;
        #endregion 

        #region COM interface

        System.Collections.IEnumerator _ModelPropertyRows.GetEnumerator() => base.GetEnumerator();

        void _ModelPropertyRows.FromArray(ref ModelPropertyRow[] rows) => base.FromArray(rows);

        void _ModelPropertyRows.AddRange(ModelPropertyRows rows) => base.AddRange(rows);

        void _ModelPropertyRows.InsertRange(int index, ModelPropertyRows rows) => base.InsertRange(index, rows);

        /// <summary>
        /// Returns a new ModelPropertyRows built from the base range, so COM callers get this
        /// wrapper type back.
        /// </summary>
        ModelPropertyRows _ModelPropertyRows.GetRange(int index, int count) => new ModelPropertyRows(base.GetRange(index, count));

        Int32Collection _ModelPropertyRows.GetIds() => new Int32Collection(BaseExtensions.GetIds(this));

        StringCollection _ModelPropertyRows.GetUris() => new StringCollection(BaseExtensions.GetUris(this));

        ModelPropertyRow[] _ModelPropertyRows.ToArray() => base.ToArray();

        bool _ModelPropertyRows.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

        void _ModelPropertyRows.RemoveRange(int index, int count) => base.RemoveRange(index, count);

        void _ModelPropertyRows.Reverse() => base.Reverse();

        void _ModelPropertyRows.ReverseRange(int index, int count) => base.ReverseRange(index, count);

        void _ModelPropertyRows.Remove(ModelPropertyRow row) => base.Remove(row);

        #endregion

        /// <summary>
        /// Populate a DataTable with data
        /// </summary>
        public override DataTable ToDataTable()
        {
            // MinimumCapacity is set to the row count so the table reserves space for every row up
            // front.
            var rv = new DataTable
                     {
                         TableName = "ModelPropertyRows",
                         MinimumCapacity = Count
                     };
            try
            {
                // The first row alone defines the columns: one string column per value, named
                // after that value, in its order. An empty collection, or a first row without
                // values, yields a table with no columns and no rows.
                if (Count > 0 && this[0].HasValues)
                {
                    foreach (var value in this[0].Values)
                    {
                        rv.Columns.Add(new DataColumn(value.Name, typeof(String)));
                    }

                    foreach (var row in this)
                    {
                        var dr = rv.NewRow();
                        // Values are copied by position, not by name, so each row must hold its
                        // values in the first row's order. Example: the first row has values A, B;
                        // a row holding B, A puts B's text under column A.
                        for (var index = 0; index < rv.Columns.Count; index++)
                        {
                            dr[index] = row.Values[index].Value;
                        }

                        rv.Rows.Add(dr);
                    }
                }
            }
            catch
            {
            }

            // Any exception, such as a duplicate value name in the first row or a later row with
            // fewer values than the first, is swallowed. The table returned then holds only the
            // columns and rows added before the failure.
            return rv;
        }

        public DataTable ToFilterTable()
        {
            return ToDataTable();
        }

        #region Sortable collection 
        /// <summary>
        /// Sorting through the base signature resets the column index to -1, so Compare orders by
        /// Id or ModelUri.
        /// </summary>
        public override void Sort(SortByMethod sortBy)
        {
            Sort(sortBy, -1);
        }

        /// <summary>
        /// SortByMethod.Name only fills the base call; the column branch of Compare compares values
        /// the same way for every SortBy.
        /// </summary>
        public void Sort(int columnIndex)
        {
            Sort(SortByMethod.Name, columnIndex);
        }

        public void Sort(SortByMethod sortBy, int columnIndex)
        {
            _SortColumn = columnIndex;
            base.Sort(sortBy);
        }

        protected override int Compare(ModelPropertyRow x, ModelPropertyRow y)
        {
            // With no column set, SortByMethod.Id orders by Id and every other method orders by
            // ModelUri, ignoring case.
            if (_SortColumn == -1)
            {
                int rv;
                switch (SortBy)
                {
                    case SortByMethod.Id:
                        rv = x.Id.CompareTo(y.Id);
                        break;

                    default:
                        rv = string.Compare(x.ModelUri, y.ModelUri, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                return rv;
            }

            // Rows that lack values, differ in value count, or have too few values to reach the
            // column compare as equal. Example: sorting on column 2 with one row of 2 values and
            // one of 3 returns 0 for that pair.
            if (x.HasValues == false || y.HasValues == false
                                     || x.ValueCount != y.ValueCount 
                                     || _SortColumn <= -1 || _SortColumn >= x.ValueCount
                                     || _SortColumn >= y.ValueCount)
                return 0;

            switch (SortBy)
            {
                default:
                    // Compares the column's text ordinally, ignoring case, so "apple" and "APPLE"
                    // tie and "10" sorts before "9".
                    return string.Compare(x.Values[_SortColumn].Value, y.Values[_SortColumn].Value, StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion 

        /// <summary>
        /// Find an <see cref="ModelPropertyRow"/> by Id or return null
        /// </summary>
        /// <param name="id"></param>
        public ModelPropertyRow Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find a <see cref="ModelPropertyRow"/> in this <see cref="ModelPropertyRows"/> collection
        /// </summary>
        public override ModelPropertyRow Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Matches on Id only; findBy, excludeId and ignoreCase have no effect here. The
            // expression must convert to Int32: "42" finds the row whose Id is 42.
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        /// <summary>
        /// Get the properties those with changes
        /// </summary>
        public System.Collections.Generic.IEnumerable<ModelPropertyRow> GetChangedRows()
        {
            // Lazy filter, so the rows are checked only when the result is enumerated.
            return this.Where(p => p.HasChanged());
        }

        /// <summary>
        /// Gets <see cref="ModelPropertyRow"/> associated with a <see cref="ModelPropertySet"/>
        /// </summary>
        public System.Collections.Generic.IEnumerable<ModelPropertyRow> GetRows(int modelId)
        {
            return this.Where(p => p.ModelId == modelId);
        }


        /// <summary>
        /// Gets <see cref="ModelPropertyRow"/> associated with a <see cref="ModelPropertySet"/>
        /// </summary>
        public System.Collections.Generic.IEnumerable<ModelPropertyRow> GetRows(string modelUri)
        {
            // string.Compare treats two nulls as equal, so passing null returns the rows whose
            // ModelUri is null.
            return this.Where(p => string.Compare(p.ModelUri, modelUri, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public virtual void ResetIds()
        {
            // Clears each row's Id and, through the row, the Ids of its values.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Determine whether anything has changed in the entire collection
        /// </summary>
        public bool HasChanged() => this.Contains(p => p.HasChanged());

        /// <summary>
        /// Set all changed flag to a specified state
        /// </summary>
        public void SetChanged(bool state)
        {
            // Passes the state to every row, which forwards it to its values; a row whose values
            // are null does nothing.
            this.ForEach(p=>p.SetChanged(state));
        }

        /// <summary>
        /// Remove a property row by Id
        /// </summary>
        public void Remove(int id)
        {
            // Looks the row up by Id first; when no row has that Id, Find returns null and that
            // null is what gets passed to Remove.
            Remove(Find(id));
        }

        /// <summary>
        /// Determines whether this <see cref="ModelPropertyRows"/> contains a <see cref="ModelPropertyRow"/>
        /// </summary>
        public bool Contains(int id) => Find(id) != null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ModelPropertyRows class.
        /// </summary>
        public ModelPropertyRows() : base(100)
        {
        }

        /// <summary>
        /// Initializes and allocates space for this <see cref="ModelPropertyRows"/> using [capacity].
        /// </summary>
        public ModelPropertyRows(int capacity) : base(capacity)

        {
        }

        /// <summary>
        /// Initializes and copies rows from this <see cref="System.Collections.Generic.IEnumerable{T}"/> collection.
        /// </summary>
        public ModelPropertyRows(System.Collections.Generic.IEnumerable<ModelPropertyRow> rows) : base(rows)
        {
        }

        #endregion
    }
}
