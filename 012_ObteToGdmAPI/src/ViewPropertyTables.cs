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
//    ViewPropertyTables
//
/////////////////////////////////////////////////////////////

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Collection of property tables exposed to COM through _ViewPropertyTables. The interface
    /// members forward to the Entities base.
    /// </summary>
    [Serializable, DataContract()]
    [Guid("58CB49D7-35C0-4BA1-B393-0D433779C828"), ClassInterface( ClassInterfaceType.None), ComDefaultInterface( typeof( _ViewPropertyTables))]
    public class ViewPropertyTables : Entities<ViewPropertyTables,ViewPropertyTable>, _ViewPropertyTables
    {
        #region Interface _ViewPropertyTables

        IEnumerator _ViewPropertyTables.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _ViewPropertyTables.FromArray(ref ViewPropertyTable[] tables)
        {
            base.FromArray(tables);
        }

        void _ViewPropertyTables.AddRange(ViewPropertyTables tables)
        {
            base.AddRange(tables);
        }

        void _ViewPropertyTables.InsertRange(int index, ViewPropertyTables tables)
        {
            base.InsertRange(index, tables);
        }

        ViewPropertyTables _ViewPropertyTables.GetRange(int index, int count)
        {
            return new ViewPropertyTables(base.GetRange(index, count));
        }

        Int32Collection _ViewPropertyTables.GetIds()
        {
            // The ids are wrapped in Int32Collection so COM receives a concrete collection type.
            return new Int32Collection(BaseExtensions.GetIds(this));
        }

        ViewPropertyTable[] _ViewPropertyTables.ToArray()
        {
            return base.ToArray();
        }

        bool _ViewPropertyTables.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _ViewPropertyTables.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _ViewPropertyTables.Reverse()
        {
            base.Reverse();
        }

        void _ViewPropertyTables.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _ViewPropertyTables.Remove(ViewPropertyTable table)
        {
            base.Remove(table);
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// Converts this property tables to datatable representation
        /// </summary>
        /// <returns></returns>
        public override DataTable ToDataTable()
        {
            // An empty collection, and any layout that cannot be flattened, falls back to the
            // generic conversion.
            if (this.Count == 0)
                return BaseGlobals.ConvertToTable(this);

            try
            {
                bool staticColumns = true;
                // Flattening into one table needs every table to have the same column names,
                // case-insensitive, in the same order as the first table.
                if (this[0].HasColumns)
                {
                    var columns = this[0].Columns;
                    for (int tableIx = 1; tableIx < this.Count; tableIx++)
                    {
                        var nextColumns = this[tableIx].Columns;
                        // Missing columns or a differing count stops the check and the generic
                        // conversion is used instead.
                        if (nextColumns == null || nextColumns.Count != columns.Count)
                        {
                            staticColumns = false;
                            break;
                        }
                        else
                        {
                            for (int fieldIx = 0; fieldIx < columns.Count; fieldIx++)
                                if (String.Compare(nextColumns[fieldIx].Name, columns[fieldIx].Name, StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    staticColumns = false;
                                    break;
                                }
                            if (!staticColumns)
                                break;
                        }
                    }
                    if (staticColumns)
                    {
                        // 300 is only an initial capacity hint; more rows are still added.
                        var result = new DataTable() { TableName = "ViewPropertyTables", MinimumCapacity = 300 };
                        result.Columns.Add("Id", typeof(Int32));
                        // ModelId is Int32 here, while ViewPropertyRows.ToDataTable types it as
                        // String.
                        result.Columns.Add("ModelId", typeof(Int32));
                        // The column name becomes the DataColumn name, so duplicate names throw,
                        // and the catch then falls back to the generic conversion.
                        foreach (var nextColumn in columns)
                            result.Columns.Add(new DataColumn(nextColumn.Name, typeof(String)) {Caption = nextColumn.DisplayName });
                        foreach (var table in this)
                        {
                            foreach (var row in table.Rows)
                            {
                                var dataRow = result.NewRow();
                                dataRow[0] = row.Id;
                                dataRow[1] = row.ModelId;
                                // Each row must have at least as many values as there are columns.
                                // A shorter row throws, and the whole result is discarded for the
                                // fallback.
                                for (int fieldIx = 0; fieldIx < columns.Count; fieldIx++)
                                    dataRow[fieldIx + 2] = row[fieldIx];
                                result.Rows.Add(dataRow);
                            }
                        }
                        return result;
                    }
                }
            }
            catch { }
            return BaseGlobals.ConvertToTable(this);
        }

        #endregion

        #region Sorting Properties/Methods/Classes

        /// <summary>
        /// Compare two property table objects based on current sort settings
        /// </summary>
        protected override int Compare(ViewPropertyTable x, ViewPropertyTable y)
        {
            int result = 0;
            // ModelIdDescending compares table Id values and every other method compares Name.
            // Direction comes from the base Sort.
            if (SortBy == SortByMethod.ModelIdDescending)
                result = x.Id.CompareTo(y.Id);
            else
                result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            return result;
        }

        #endregion

        #region Find Methods (by Id or Name)

        /// <summary>
        /// Find the property table that match the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ViewPropertyTable Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find the property table that match the specified name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ViewPropertyTable Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Find the property table that match the specified expression by given find method
        /// </summary>
        /// <remarks>
        /// Though property lookup by id based on integer list model id is valid, this 
        ///should be avoided due to conflicted id values throughout the many lists and tables.
        /// </remarks>
        /// <param name="expression">Property id / model id / name</param>
        /// <param name="findBy">Find By Id | Find By Index | Find By Name</param>
        public override ViewPropertyTable Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    // excludeId lets a name be checked for duplicates while skipping the table
                    // that already owns it. Its default, Int32.MinValue, excludes nothing in
                    // practice.
                    return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                default:
                    // Any other method picks Id for numeric input and Name otherwise. For example
                    // "42" finds by id and "Prices" finds by name.
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        #endregion

        #region Additional Public Methods

        /// <summary>
        /// Reset ids of all tables' columns to zero values.
        /// </summary>
        public virtual void ResetIds()
        {
            this.ForEach(p => p.ResetIds());
        }

        #endregion

        #region This Property/Methods

        /// <summary>
        /// Gets an item based on its name <see cref="Find(string)"/>
        /// </summary>
        public ViewPropertyTable this[String name]
        {
            get { return Find(name); }
        }

        /// <summary>
        /// Remove a property table based on its id
        /// </summary>
        /// <param name="id"></param>
        public void Remove(int id)
        {
            // When no table matches, null is passed to the base Remove.
            this.Remove(this.Find(id));
        }

        /// <summary>
        /// Remove a property table based on its name 
        /// </summary>
        /// <param name="name"></param>
        public void Remove(String name)
        {
            this.Remove(this.Find(name));
        }

        /// <summary>
        /// Determines whether a property table with the specified id already exists in the collection 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Contains(int id)
        {
            // Unlike Find(object), this only ever looks up by id.
            return Find(id) != null;
        }

        /// <summary>
        /// Determines whether a property table with the specified name already exists in the collection 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Contains(String name)
        {
            return Find(name) != null;
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the ViewPropertyTables class
        /// </summary>
        public ViewPropertyTables() : base(10) { }

        /// <summary>
        /// Initializes a new instance of the ViewPropertyTables class
        /// </summary>
        /// <param name="capacity"></param>
        public ViewPropertyTables(int capacity) : base(capacity) { }
        
        /// <summary>
        /// Initializes a new instance of the ViewPropertyTables class
        /// </summary>
        /// <param name="tables"></param>
        public ViewPropertyTables(IEnumerable<ViewPropertyTable> tables) : base(tables) { }

        #endregion
    }
}
