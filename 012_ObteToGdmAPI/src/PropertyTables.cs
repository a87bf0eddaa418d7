/*
 * Holds a list of PropertyTable objects with lookup by Id or name, removal, and sorting by Id or
 * by name. The COM interface members forward to the base Entities collection. ToDataTable merges
 * the rows of every table into one flat DataTable when all tables have the same column names in
 * the same order; otherwise, or on any error, it falls back to the generic
 * BaseGlobals.ConvertToTable conversion.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("995E3C26-E875-470D-8FE0-9F1916A761F6")]
    [ComDefaultInterface(typeof(_PropertyTables)), ClassInterface(ClassInterfaceType.None)]
    public class PropertyTables : Entities<PropertyTables, PropertyTable>, _PropertyTables
    {
        #region --- Interface Members [_PropertyTables] ---
        IEnumerator _PropertyTables.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _PropertyTables.FromArray(ref PropertyTable[] tables)
        {
            FromArray(tables);
        }

        void _PropertyTables.AddRange(PropertyTables tables)
        {
            AddRange(tables);
        }

        void _PropertyTables.InsertRange(Int32 index, PropertyTables tables)
        {
            InsertRange(index, tables);
        }

        void _PropertyTables.RemoveRange(Int32 index, Int32 count)
        {
            RemoveRange(index, count);
        }

        void _PropertyTables.Reverse()
        {
            Reverse();
        }

        void _PropertyTables.ReverseRange(Int32 index, Int32 count)
        {
            ReverseRange(index, count);
        }

        Boolean _PropertyTables.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        PropertyTables _PropertyTables.GetRange(Int32 index, Int32 count)
        {
            // The base range is wrapped in a new PropertyTables so that COM callers receive this
            // collection type.
            return new PropertyTables(GetRange(index, count));
        }

        PropertyTable[] _PropertyTables.ToArray()
        {
            return base.ToArray();
        }

        Int32Collection _PropertyTables.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        void _PropertyTables.Remove(PropertyTable table)
        {
            Remove(table);
        }
        #endregion


        #region --- Entities Members ---
        /// <summary>
        /// The merge path needs the first table to have columns, and every other table to have the
        /// same number of columns with the same names at the same positions, compared ignoring
        /// case. For example, [A, B] and [a, b] merge, while [A, B] and [A, C] do not.
        /// </summary>
        public override DataTable ToDataTable()
        {
            if (Count == 0)
            {
                return BaseGlobals.ConvertToTable(this);
            }

            try
            {
                Boolean bMatching = true;
                if (this[0].HasColumns)
                {
                    PropertyItems columns = this[0].Columns;

                    // Checking starts at index 1 because the first table supplies the reference
                    // column list.
                    for (Int32 t = 1; t < Count; t++)
                    {
                        PropertyItems column = this[t].Columns;

                        if (column != null && column.Count == columns.Count)
                        {
                            for (Int32 c = 0; c < columns.Count; c++)
                            {
                                if (String.Compare(column[c].Name, columns[c].Name, StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    bMatching = false;
                                    break;
                                }
                            }

                            // Reached only when the counts match and every name matched, so the
                            // loop moves on to the next table.
                            if (bMatching) continue;
                        }

                        // Reached when a table has no columns, a different column count, or a name
                        // mismatch.
                        bMatching = false;
                        break;
                    }

                    if (bMatching)
                    {
                        DataTable table = new DataTable
                        {
                            TableName = nameof(PropertyTables),
                            MinimumCapacity = 300
                        };
                        // Uses the same leading three columns as PropertyTable.ToDataTable, so the
                        // table values start at position 3.
                        table.Columns.Add("Id", typeof(System.Int32));
                        table.Columns.Add("ModelUri", typeof(System.String));
                        table.Columns.Add(nameof(PropertyRow.Error), typeof(System.String));

                        foreach (PropertyItem column in columns)
                        {
                            // Column names come from the first table. A duplicate name makes Add
                            // throw, and the catch below then leads to the fallback conversion.
                            table.Columns.Add(column.Name, typeof(System.String));
                        }

                        // Rows from all tables are added one after another in collection order,
                        // with no marker showing which table each row came from.
                        foreach (PropertyTable propertyTable in this)
                        {
                            foreach (PropertyRow row in propertyTable.Rows)
                            {
                                DataRow dataRow = table.NewRow();

                                dataRow[0] = row.Id;
                                dataRow[1] = row.ModelUri;
                                dataRow[2] = row.Error;

                                for (Int32 c = 0; c < columns.Count; c++)
                                {
                                    dataRow[c + 3] = row[c].Value;
                                }

                                table.Rows.Add(dataRow);
                            }
                        }

                        return table;
                    }
                }
            }
            catch { }
            // Used when the column lists do not match, when the first table has no columns, or
            // when any step above throws.
            return BaseGlobals.ConvertToTable(this);
        }

        #region --- Sort/Compare Methods ---

        /// <summary>
        /// Orders tables by Id when SortBy is ById; any other setting orders them by name, ignoring
        /// case.
        /// </summary>
        protected override Int32 Compare(PropertyTable x, PropertyTable y)
        {
            Int32 compare;
            if (SortBy == SortByMethod.ById) compare = x.Id.CompareTo(y.Id);
            else compare = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            return compare;
        }

        #endregion

        #region --- Find Methods ---

        public PropertyTable Find(Int32 id)
        {
            return Find(id, FindByMethod.Id);
        }

        public PropertyTable Find(String name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// The Id search ignores excludeId; the Name search honors both excludeId and ignoreCase.
        /// Any other findBy value is retried as an Id search when Information.IsNumeric accepts the
        /// expression, and as a Name search otherwise. Each search returns the first match, or
        /// null.
        /// </summary>
        public override PropertyTable Find(Object expression, FindByMethod findBy, 
            Int32 excludeId = Int32.MinValue, 
            Boolean ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id: return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name: return this.FirstOrDefault(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                default: return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
            }
        }

        public virtual void ResetIds()
        {
            this.ForEach(p =>
            {
                p.ResetIds();
            });
        }

        /// <summary>
        /// Returns null for an unknown name. The lookup ignores case because Find(String) uses the
        /// default ignoreCase.
        /// </summary>
        public PropertyTable this[String name]
        {
            get { return Find(name); }
        }

        #endregion

        #region --- Remove Methods ---
        /// <summary>
        /// The lookup may give null when no table has this Id; that result is passed to the base
        /// Remove as it is.
        /// </summary>
        public new void Remove(Int32 id)
        {
            base.Remove(Find(id));
        }

        public void Remove(String name)
        {
            base.Remove(Find(name));
        }
        #endregion

        #region --- Contains Methods ---
        public Boolean Contains(Int32 id)
        {
            return Find(id) != null;
        }

        public Boolean Contains(String name)
        {
            return Find(name) != null;
        }
        #endregion

        #endregion


        #region --- Constructors ---
        /// <summary>
        /// The default constructor starts with a capacity of 10.
        /// </summary>
        public PropertyTables() : base(10) { }

        public PropertyTables(Int32 capacity) : base(capacity) { }

        public PropertyTables(IEnumerable<PropertyTable> tables) : base(tables) { }
        #endregion
    }
}
