/*
 * Holds a named table of property values: a list of column definitions (PropertyItems) and a list
 * of rows (PropertyRows), each row carrying its own values in column order. Rows are added, found,
 * sorted and marked as changed through the row collection, and the table can be flattened into
 * ADO.NET DataTable form or serialized to XML or JSON. Columns and Rows may be null, so most
 * members test for that first, and several of them replace a null collection with an empty one as
 * they run. Copying, cloning and deserialization all go through CopyFrom, which replaces both
 * collections with clones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("DDCD9E02-D964-444A-9821-E2FF811E6294")]
    [ComDefaultInterface(typeof(_PropertyTable)), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.types.type")]
    public class PropertyTable : IEntity<PropertyTable>, 
        IReadOnlyEntity<PropertyTable>, 
        ICloneable<PropertyTable>, 
        ICopyable<PropertyTable>, 
        IReplicable, 
        _PropertyTable, IId
    {
        #region --- Properties/Variables ---

        [XmlElement]
        [DataMember, GdmElement(GdmElementFlags.Readable | GdmElementFlags.Writeable)]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Backing field for Id, written straight by CopyFrom and reset to 0 by ResetIds.
        /// </summary>
        private Int32 _Id;

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.Readable | GdmElementFlags.Writeable)]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private String _Name;

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.Writeable)]
        public PropertyItems Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }
        /// <summary>
        /// Starts as an empty collection, but the Columns setter and the two-argument constructor
        /// path can still leave it null.
        /// </summary>
        private PropertyItems _Columns = new PropertyItems();

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.Writeable)]
        public PropertyRows Rows
        {
            get { return _Rows; }
            set { _Rows = value; }
        }
        private PropertyRows _Rows = new PropertyRows();

        [XmlIgnore]
        public Boolean HasValues
        {
            // True only when there is at least one column and at least one row.
            get { return HasColumns && HasRows; }
        }

        [XmlIgnore]
        public Boolean HasColumns
        {
            get { return _Columns != null && _Columns.Count > 0; }
        }

        [XmlIgnore]
        public Int32 ColumnCount
        {
            // Gives 0 rather than throwing when Columns is null.
            get { return _Columns?.Count ?? 0; }
        }

        [XmlIgnore]
        public Boolean HasRows
        {
            get { return _Rows != null && _Rows.Count > 0; }
        }

        [XmlIgnore]
        public Int32 RowCount
        {
            get { return _Rows?.Count ?? 0; }
        }
        #endregion


        #region --- Constructors ---
        public PropertyTable() { }

        /// <summary>
        /// A null argument keeps the default empty column list, so this constructor never leaves
        /// Columns null.
        /// </summary>
        public PropertyTable(PropertyItems columns) : this()
        {
            if (columns != null) _Columns = columns;
        }

        public PropertyTable(PropertyItems columns, PropertyRows rows) : this(columns)
        {
            // Rows is stored as given, so passing null here leaves Rows null, which the null
            // checks in the other members allow for.
            _Rows = rows;
        }
        #endregion


        #region --- Entity Methods ---

        /// <summary>
        /// Builds a table with the same Id and Name, cloned columns, and only the rows that
        /// GetChangedRows returns, cloned into a new row collection. Tag is not carried over.
        /// </summary>
        public PropertyTable GetChangedTable()
        {
            return new PropertyTable()
            {
                Id = this._Id,
                Name = this.Name,
                Columns = _Columns != null ? _Columns.Clone() : new PropertyItems(),
                Rows = _Rows != null ? new PropertyRows(this.Rows.GetChangedRows().Clone()) : new PropertyRows(),
            };
        }

        #endregion

        #region --- IModelTable Members ---

        public IEnumerable<Int32> GetColumnIds()
        {
            // An empty collection stands in for missing columns, so callers can always enumerate
            // the result.
            if (_Columns == null) return new Int32Collection();
            return new Int32Collection(_Columns.GetIds());
        }


        public IEnumerable<Int32> GetRowIds()
        {
            if (_Rows == null) return new Int32Collection();
            // Unlike GetColumnIds, this returns the row collection's own GetIds result without
            // wrapping it in a new Int32Collection.
            return _Rows.GetIds();
        }

        public void SetChanged(Boolean state)
        {
            _Rows?.SetChanged(state);
        }

        public Boolean HasChanged()
        {
            // A table with no row collection counts as unchanged; changes to the columns are not
            // tracked here.
            return _Rows != null && _Rows.HasChanged();
        }

        #endregion


        #region --- IReplicable Interface ---
        [XmlIgnore]
        public Object Tag { get; set; }
        #endregion


        #region --- Expanded Methods ---

        /// <summary>
        /// Creates a row whose value items copy each column's name and use BaseType.None, so the
        /// row never shares item objects with Columns. With columns A and B, the new row holds
        /// items A and B. The row is appended to Rows and returned.
        /// </summary>
        public PropertyRow AddRow()
        {
            if (_Columns == null) _Columns = new PropertyItems();
            if (_Rows == null) _Rows = new PropertyRows();

            PropertyItems columns = new PropertyItems();
            for (Int32 i = 0; i < _Columns.Count; i++)
            {
                columns.Add(new PropertyItem(_Columns[i].Name, BaseType.None));
            }

            PropertyRow row = new PropertyRow(columns);
            _Rows.Add(row);
            return row;
        }

        public PropertyRow AddRow(PropertyItems values)
        {
            // Returns null, and adds nothing, when there are no columns, no values, or the value
            // count differs from the column count. For example, 3 columns and 2 values give null.
            if (_Columns == null || values == null || _Columns.Count != values.Count) return null;

            _Rows.Add(new PropertyRow(values));
            // Returns the row that was just added, which is the last one in Rows.
            return _Rows[_Rows.Count - 1];
        }

        [XmlIgnore]
        public Int32 NewIndex
        {
            // Index of the last row: 4 rows give 3, and an empty collection gives -1, the same
            // value as when Rows is null.
            get { return _Rows != null ? _Rows.Count - 1 : -1; }
        }

        public void RemoveRow(PropertyRow row)
        {
            _Rows?.Remove(row);
        }

        public void ClearRows()
        {
            _Rows?.Clear();
        }

        [XmlIgnore]
        public PropertyItem this[Int32 columnIndex, Int32 rowIndex]
        {
            get { return _Rows?[rowIndex].Values[columnIndex]; }
        }
        #endregion


        #region --- DataTable Methods ---
        /// <summary>
        /// Builds a DataTable with three fixed columns (row Id, ModelUri and Error), followed by
        /// one string column for each table column. With 2 table columns the DataTable has 5
        /// columns, and value i of each row lands at position i + 3. Rows are copied only when the
        /// first row has values and its value count equals the column count; later rows are not
        /// checked beforehand. Any exception is swallowed, so the caller gets whatever was built up
        /// to that point.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable table = new DataTable
            {
                TableName = nameof(PropertyTable),
                MinimumCapacity = _Rows != null ? _Rows.Count : 0
            };
            // Has the side effect of replacing a null Columns or Rows on this table with an empty
            // collection.
            if (_Columns == null) _Columns = new PropertyItems();
            if (_Rows == null) _Rows = new PropertyRows();

            try
            {
                if (_Columns.Count > 0)
                {
                    // Add essential columns.
                    table.Columns.Add(new DataColumn("Id", typeof(System.Int32)));
                    table.Columns.Add(new DataColumn("ModelUri", typeof(System.String)));
                    table.Columns.Add(new DataColumn(nameof(PropertyRow.Error), typeof(System.String)));

                    // Add dynamic columns.
                    foreach (PropertyItem column in _Columns)
                    {
                        // A name already in use gets a default column name, so the position is kept.
                        DataColumn dataColumn = new DataColumn(!string.IsNullOrEmpty(column.Name) && table.Columns.Contains(column.Name) ? null : column.Name, typeof(System.String));
                        table.Columns.Add(dataColumn);
                    }

                    if (_Rows.Count > 0 && _Rows[0].HasValues && _Columns.Count == _Rows[0].Values.Count)
                    {
                        foreach (PropertyRow row in _Rows)
                        {
                            DataRow dataRow = table.NewRow();

                            dataRow[0] = row.Id;
                            dataRow[1] = row.ModelUri;
                            dataRow[2] = row.Error;
                            for (Int32 i = 0; i < _Columns.Count; i++)
                            {
                                dataRow[i + 3] = row[i].Value;
                            }

                            table.Rows.Add(dataRow);
                        }
                    }
                }
            }
            catch { }
            return table;
        }

        public DataSet ToDataSet()
        {
            // Wraps the ToDataTable result; it has the same column layout and the same error
            // handling.
            return ToDataTable().AsDataSet();
        }

        /// <summary>
        /// Same as ToDataTable but without the Id, ModelUri and Error columns, so value i goes to
        /// DataTable column i. It also replaces null collections, applies the same first-row check
        /// and swallows exceptions.
        /// </summary>
        public DataTable ToFilterTable()
        {
            DataTable table = new DataTable
            {
                TableName = nameof(PropertyTable),
                MinimumCapacity = _Rows != null ? _Rows.Count : 0
            };
            if (_Columns == null) _Columns = new PropertyItems();
            if (_Rows == null) _Rows = new PropertyRows();

            try
            {
                if (_Columns.Count > 0)
                {
                    // Add dynamic columns.
                    foreach (PropertyItem column in _Columns)
                    {
                        // A name already in use gets a default column name, so the position is kept.
                        DataColumn dataColumn = new DataColumn(!string.IsNullOrEmpty(column.Name) && table.Columns.Contains(column.Name) ? null : column.Name, typeof(System.String));
                        table.Columns.Add(dataColumn);
                    }

                    if (_Rows.Count > 0 && _Rows[0].HasValues && _Columns.Count == _Rows[0].Values.Count)
                    {
                        foreach (PropertyRow row in _Rows)
                        {
                            DataRow dataRow = table.NewRow();
                            for (Int32 i = 0; i < _Columns.Count; i++)
                            {
                                dataRow[i] = row[i].Value;
                            }

                            table.Rows.Add(dataRow);
                        }
                    }
                }
            }
            catch { }
            return table;
        }
        #endregion


        #region --- Serialization Methods ---
        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(String xml)
        {
            // Deserializes into a separate instance and copies its data in, so this object keeps
            // its identity and its Tag.
            CopyFrom(BaseGlobals.ConvertFromXml<PropertyTable>(xml));
        }

        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<PropertyTable>(json));
        }
        #endregion


        #region --- Clone/Copy Methods ---

        /// <summary>
        /// Goes through CopyTo and CopyFrom, so the copy gets cloned collections, and Tag is not
        /// copied.
        /// </summary>
        public PropertyTable Clone()
        {
            PropertyTable table = new PropertyTable();
            CopyTo(table);
            return table;
        }

        /// <summary>
        /// A null Columns or Rows on the source becomes an empty collection here, so a copied table
        /// never has null collections.
        /// </summary>
        public virtual void CopyFrom(PropertyTable table)
        {
            this._Id = table.Id;
            this._Name = table.Name;
            this._Columns = table.Columns != null ? table.Columns.Clone() : new PropertyItems();
            this._Rows = table.Rows != null ? table.Rows.Clone() : new PropertyRows();
        }

        public virtual void CopyTo(PropertyTable table)
        {
            table.CopyFrom(this);
        }
        #endregion

        #region --- Convert Methods ---
        /// <summary>
        /// Builds a new table that shares this table's Columns instance rather than a clone. Each
        /// row whose value count matches the column count is rebuilt with values that take their
        /// name and type from the column at the same position, and their value from the row. Rows
        /// with a different count are skipped.
        /// </summary>
        public PropertyTable ToModelPropertyTable()
        {
            if (_Columns == null) return new PropertyTable();

            PropertyTable table = new PropertyTable(_Columns);
            // With no rows, the result carries the columns and an empty row collection.
            if (_Rows == null || _Rows.Count == 0) return table;

            foreach (PropertyRow row in _Rows.Where(p => p.ValueCount == _Columns.Count))
            {
                PropertyItems values = new PropertyItems();
                for (Int32 i = 0; i < _Columns.Count; i++)
                {
                    values.Add(new PropertyItem(_Columns[i].Name, _Columns[i].Type, row.Values[i].Value));
                }

                // The value count always equals the column count here, so AddRow does not return
                // null.
                table.AddRow(values);
            }
            return table;
        }
        #endregion

        #region --- Sort Methods ---
        public void Sort()
        {
            this._Rows?.Sort();
        }

        public void Sort(Int32 columnIndex)
        {
            _Rows?.Sort(columnIndex);
        }

        /// <summary>
        /// Looks up the first column whose name matches, ignoring case, and sorts by its index. If
        /// no name matches, the rows are left as they are.
        /// </summary>
        public void Sort(String columnName)
        {
            if (_Columns == null || _Columns.Count == 0) return;

            Int32 columnIndex = -1;
            for (Int32 c = 0; c < _Columns.Count; c++)
            {
                if (String.Compare(_Columns[c].Name, columnName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    columnIndex = c;
                    break;
                }
            }
            if (columnIndex > -1) Sort(columnIndex);
        }
        #endregion

        #region --- IModel Methods ---

        /// <summary>
        /// Sets this table's Id to 0 and passes the reset on to the column and row collections.
        /// </summary>
        public virtual void ResetIds()
        {
            this._Id = 0;
            _Columns?.ResetIds();
            _Rows?.ResetIds();
        }
        #endregion


        #region --- Find Column Methods ---

        public PropertyItem FindColumn(Int32 id)
        {
            return FindColumn(id, FindByMethod.Id);
        }

        public PropertyItem FindColumn(String name)
        {
            // Searches by name using FindByMethod.Key.
            return FindColumn(name, FindByMethod.Key);
        }

        /// <summary>
        /// Returns null when Columns is null; otherwise the search rules belong to the column
        /// collection.
        /// </summary>
        public PropertyItem FindColumn(Object expression, FindByMethod findBy, 
            Int32 excludeId = Int32.MinValue, 
            Boolean ignoreCase = true)
        {
            return _Columns?.Find(expression, findBy, excludeId, ignoreCase);
        }
        #endregion


        #region --- Find Row Methods ---

        public PropertyRow FindRow(Int32 id)
        {
            return FindRow(id, FindByMethod.Id);
        }

        /// <summary>
        /// The string is treated as a row URI, not as a name.
        /// </summary>
        public PropertyRow FindRow(String uri)
        {
            return FindRow(uri, FindByMethod.Uri);
        }

        public PropertyRow FindRow(Object expression, FindByMethod findBy,
            Int32 excludeId = Int32.MinValue,
            Boolean ignoreCase = true)
        {
            // Returns null when Rows is null.
            return _Rows?.Find(expression, findBy, excludeId, ignoreCase);
        }
        #endregion
    }
}
