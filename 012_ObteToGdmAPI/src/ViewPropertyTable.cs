using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Strings = ObteTo.Gdm.Core.Strings;


namespace ObteTo.Gdm.API
{
    /// <summary>An object that contains a property table.</summary>
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof(_ViewPropertyTable))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A2EBEADA-C99F-4C6E-B52C-561A02C483E3")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ViewPropertyTable : IEntity<ViewPropertyTable>, IId, _ViewPropertyTable
    {
        #region Fields

        /// <summary>The model id.</summary>
        private int _Id;

        /// <summary>An optional name.</summary>
        private string _Name;

        /// <summary>The properties.</summary>
        private ModelPropertyValues _Columns = new ModelPropertyValues();

        /// <summary>The values.</summary>
        private ViewPropertyRows _Rows = new ViewPropertyRows();

        /// <summary>An object that can be attached by the user of this instance.</summary>
        private object _Tag;

        #endregion


        #region Methods

        /// <summary>Converts this property table to a <see cref="DataTable" />.</summary>
        /// <returns>The <see cref="DataTable" />.</returns>
        public DataTable ToDataTable()
        {
            DataTable result = new DataTable { TableName = "ViewPropertyTable", MinimumCapacity = RowCount };
            
            if(_Columns == null) _Columns = new ModelPropertyValues();
            if(_Rows == null) _Rows = new ViewPropertyRows();

            try
            {
                if(_Columns.Count > 0)
                {
                    result.Columns.Add(new DataColumn("Id", typeof(int)));
                    result.Columns.Add(new DataColumn("ModelId", typeof(int)));
                    
                    foreach(ModelPropertyValue prop in _Columns)
                    {
                        result.Columns.Add(new DataColumn(prop.Name, prop.Type.GetValueType(typeof(string))) { Caption = prop.DisplayName });
                    }

                    // Rows are only loaded when the first row has exactly one value per column;
                    // rows whose value count differs are then skipped one by one. Example: 3
                    // columns give 5 DataTable columns, and a row with 2 values is left out.
                    if(_Rows.Count > 0 && _Rows[0].HasValues && _Columns.Count == _Rows[0].Values.Length)
                    {
                        foreach(ViewPropertyRow row in _Rows.Where(rw => rw.ValueCount == _Columns.Count))
                        {
                            DataRow rw = result.NewRow();

                            // Columns 0 and 1 are the Id and ModelId added above, so property
                            // value i goes to DataTable column i + 2.
                            rw[0] = row.Id;
                            rw[1] = row.ModelId;

                            
                            for(int i = 0; i < _Columns.Count; i++)
                            {
                                // ParseValue converts the stored text to the column type chosen
                                // from the property type, with string as the fallback type.
                                rw[i + 2] = CoreGlobals.ParseValue(row[i], result.Columns[i + 2].DataType);
                            }

                            result.Rows.Add(rw);
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>Converts this property table to a <see cref="DataSet" />.</summary>
        /// <returns>The <see cref="DataSet" />.</returns>
        public DataSet ToDataSet()
        {
            return CoreExtensions.AsDataSet(ToDataTable());
        }

        /// <summary>Converts this property table to a <see cref="DataTable" /> for filtering.</summary>
        /// <returns>The <see cref="DataTable" />.</returns>
        public DataTable ToFilterTable()
        {
            DataTable result = new DataTable { TableName = "ViewPropertyTable", MinimumCapacity = RowCount };
            
            if(_Columns == null) _Columns = new ModelPropertyValues();
            if(_Rows == null) _Rows = new ViewPropertyRows();
            
            try
            {
                if(_Columns.Count > 0)
                {
                    foreach(ModelPropertyValue prop in _Columns)
                    {
                        result.Columns.Add(new DataColumn(prop.Name, prop.Type.GetValueType(typeof(string))) { Caption = prop.DisplayName });
                    }

                    // Unlike ToDataTable, the first row is not checked against the column count
                    // here; the per-row filter alone drops rows of a different length.
                    if(_Rows.Count > 0 && _Rows[0].HasValues)
                    {
                        // This table has no Id or ModelId columns, so value i goes to column i,
                        // which keeps column names usable in DataTable filter expressions.
                        foreach(ViewPropertyRow row in _Rows.Where(rw => rw.ValueCount == _Columns.Count))
                        {
                            DataRow rw = result.NewRow();
                            
                            for(int i = 0; i < _Columns.Count; i++)
                            {
                                rw[i] = CoreGlobals.ParseValue(row[i], result.Columns[i].DataType);
                            }

                            result.Rows.Add(rw);
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>Sorts the rows in this property table by their string values with invariant culture.</summary>
        public void Sort()
        {
            _Rows?.Sort();
        }

        /// <summary>Sorts the rows in this property table by the specified column of their string values using the comparer of that column.</summary>
        /// <param name="columnIndex">The index of the column.</param>
        public void Sort(int columnIndex)
        {
            _Rows?.Sort(columnIndex);
        }

        /// <summary>Sorts the rows in this property table by the specified column of their string values using the comparer of that column.</summary>
        /// <param name="columnName">The name of the column.</param>
        public void Sort(string columnName)
        {
            // Unknown names and an empty column set leave the order unchanged; the name match is
            // ordinal and case-insensitive, and the first match wins.
            if(_Columns == null || _Columns.Count == 0) return;

            int columnIndex = -1;

            for(int i = 0; i < _Columns.Count; i++)
            {
                if(string.Compare(_Columns[i].Name, columnName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    columnIndex = i;
                    
                    break;
                }
            }

            if(columnIndex > -1) Sort(columnIndex);
        }

        /// <summary>Serializes this table to XML.</summary>
        /// <returns>The XML.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>Deserializes a table from XML and copies this instance to the current instance.</summary>
        /// <param name="xml">The XML.</param>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ViewPropertyTable>(xml));
        }

        /// <summary>Serializes this table to JSON.</summary>
        /// <returns>The JSON.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>Deserializes a table from JSON and copies this instance to the current instance.</summary>
        /// <param name="json">The JSON.</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ViewPropertyTable>(json));
        }

        /// <summary>Clones this instance.</summary>
        /// <returns>A new instance containing the same values as this instance.</returns>
        public ViewPropertyTable Clone()
        {
            ViewPropertyTable result = new ViewPropertyTable();

            CopyTo(result);

            return result;
        }

        /// <summary>Clones the specified table.</summary>
        /// <param name="table">The table.</param>
        public virtual void CopyFrom(ViewPropertyTable table)
        {
            _Id = table.Id;
            _Name = table.Name;
            // Columns and rows are cloned so the two tables share no collections; Tag is not
            // copied.
            _Columns = table.Columns != null ? table.Columns.Clone() : new ModelPropertyValues();
            _Rows = table.Rows != null ? table.Rows.Clone() : new ViewPropertyRows();
        }

        /// <summary>Copies this instance to the specified table.</summary>
        /// <param name="table">The table.</param>
        public virtual void CopyTo(ViewPropertyTable table)
        {
            table.CopyFrom(this);
        }

        /// <summary>Converts this instance to a ModelPropertyTable.</summary>
        /// <returns>Returns a new instance.</returns>
        public ModelPropertyTable ToModelPropertyTable()
        {
            if(_Columns == null) return new ModelPropertyTable();

            ModelPropertyTable result = new ModelPropertyTable(_Columns);

            if(_Rows == null || _Rows.Count == 0) return result;

            // Only rows with one value per column are converted; each new row is built from the
            // column definitions and gets the row's text values by position.
            foreach(ViewPropertyRow row in _Rows.Where(p => p.ValueCount == _Columns.Count))
            {
                ModelPropertyValues mrow = new ModelPropertyValues(_Columns);
                
                for(int i = 0; i < _Columns.Count; i++) mrow[i].Value = row[i];

                result.AddRow(mrow);
            }

            return result;
        }

        /// <summary>Sets Id to 0 for this instance, the Columns and the Rows.</summary>
        public virtual void ResetIds()
        {
            Id = 0;

            if(_Columns != null) _Columns.ResetIds();
            if(_Rows != null) _Rows.ResetIds();
        }

        /// <summary>Looks up the rows for a single ModelId.</summary>
        /// <param name="modelId">The ModelId.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(int modelId)
        {
            return GetPropertyTable(new[] { modelId });
        }

        /// <summary>Looks up the rows for a set of ModelIds.</summary>
        /// <param name="modelIds">The ModelIds.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(IEnumerable<int> modelIds)
        {
            ViewPropertyTable result = new ViewPropertyTable();

            // Without columns or rows the result is empty and has no columns either.
            if(!HasValues) return result;

            // Rows are added by reference, not cloned, so edits to rows in the result also change
            // this table.
            result.Columns = Columns.Clone();

            // A HashSet makes each row's ModelId lookup constant time; duplicate ids in the input
            // make no difference.
            HashSet<int> ids = new HashSet<int>(modelIds);

            result.Rows.AddRange(Rows.Where(row => ids.Contains(row.ModelId)));

            return result;
        }

        /// <summary>Finds the rows that match a value in the specified column.</summary>
        /// <param name="testColumn">The column index.</param>
        /// <param name="testValue">The column value.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(int testColumn, string testValue, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, new[] { testValue }, ignoreCase);
        }

        /// <summary>Finds the rows that match a value in the specified column.</summary>
        /// <param name="testColumn">The column name.</param>
        /// <param name="testValue">The column value.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(string testColumn, string testValue, bool ignoreCase = true)
        {
            // Only the first name is looked up; an unknown name gives -1, and the index overloads
            // then return no row.
            GetColIndexes(testColumn, string.Empty, out int testIndex, out _);

            return GetPropertyTable(testIndex, testValue, ignoreCase);
        }

        /// <summary>Finds the rows that match any of the values in the specified column.</summary>
        /// <param name="testColumn">The column name.</param>
        /// <param name="testValues">The column values.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(string testColumn, IEnumerable<string> testValues, bool ignoreCase = true)
        {
            GetColIndexes(testColumn, string.Empty, out int testIndex, out _);

            return GetPropertyTable(testIndex, testValues.AsArray(), ignoreCase);
        }

        /// <summary>Finds the rows that match any of the values in the specified column.</summary>
        /// <param name="testColumn">The column index.</param>
        /// <param name="testValues">The column values.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(int testColumn, IEnumerable<string> testValues, bool ignoreCase = true)
        {
            PropertyTableAction result = new PropertyTableAction(this, new ViewPropertyTable());

            if(!HasColumns) return result.Result;
            
            // Rows are added to the result by reference through PropertyTableAction, and the
            // result shares this table's column collection rather than a clone.
            result = new PropertyTableAction(this, new ViewPropertyTable(Columns));

            Enumerate(testColumn, testValues, result.Action, ignoreCase);

            return result.Result;
        }

        /// <summary>Finds the rows that match the specified column names and values.</summary>
        /// <param name="testColumns">The column names and values to test.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A table containing the matching rows.</returns>
        public ViewPropertyTable GetPropertyTable(NodeItem testColumns, bool ignoreCase = true)
        {
            PropertyTableAction result = new PropertyTableAction(this, new ViewPropertyTable());

            if(!HasColumns) return result.Result;

            result = new PropertyTableAction(this, new ViewPropertyTable(Columns));

            Enumerate(testColumns, result.Action, ignoreCase);

            return result.Result;
        }

        /// <summary>Returns the values from the specified column.</summary>
        /// <param name="column">The column index.</param>
        /// <param name="distinct">Whether to return distinct values.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(int column, bool distinct = true, bool ignoreCase = true)
        {
            List<string> result = new List<string>();

            // An out-of-range column, or a table without columns or rows, yields an empty list.
            // Blank or whitespace-only values are always skipped.
            if(!HasValues || column <= -1 || column >= _Columns.Count) return result;

            if(distinct)
            {
                // With ignoreCase, values differing only in case count as one, and the first one
                // seen is the one kept.
                HashSet<string> values = new HashSet<string>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);

                foreach(string value in Rows.Select(row => row.Values[column]).Where(v => !string.IsNullOrEmpty(Strings.Trim(v))))
                {
                    values.Add(value);
                }

                string[] temp = values.ToArray();

                result.AddRange(temp);
            }
	        else
            {
                result.AddRange(Rows.Select(rw => rw.Values[column]).Where(sv => !string.IsNullOrEmpty(Strings.Trim(sv))));
            }

            // The final sort uses the default string comparer of the current culture, whatever
            // ignoreCase says.
            result.Sort();

            return result;
        }

        /// <summary>Returns the values from the specified column.</summary>
        /// <param name="column">The column name.</param>
        /// <param name="distinct">Whether to return distinct values.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(string column, bool distinct = true, bool ignoreCase = true)
        {
            GetColIndexes(column, string.Empty, out int columnIndex, out _);

            return GetPropertyValues(columnIndex, distinct, ignoreCase);
        }


        /// <summary>Returns the values from the specified result column where rows are first found by value in the of the specified test column.</summary>
        /// <param name="resultColumn">The result column index.</param>
        /// <param name="testColumn">The test column index.</param>
        /// <param name="testValue">The test column value.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(int resultColumn, int testColumn, string testValue, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValue, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        /// <summary>Returns the values from the specified result column where rows are first found by value in the of the specified test column.</summary>
        /// <param name="resultColumn">The result column name.</param>
        /// <param name="testColumn">The test column name.</param>
        /// <param name="testValue">The test column value.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(string resultColumn, string testColumn, string testValue, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValue, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        /// <summary>Returns the values from the specified result column where rows are first found by value in the of the specified test column.</summary>
        /// <param name="resultColumn">The result column index.</param>
        /// <param name="testColumn">The test column index.</param>
        /// <param name="testValues">The test column values.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(int resultColumn, int testColumn, IEnumerable<string> testValues, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValues, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        /// <summary>Returns the values from the specified result column where rows are first found by value in the of the specified test column.</summary>
        /// <param name="resultColumn">The result column name.</param>
        /// <param name="testColumn">The test column name.</param>
        /// <param name="testValues">The test column value.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        /// <returns>A sorted collection containing the property values.</returns>
        public IEnumerable<string> GetPropertyValues(string resultColumn, string testColumn, IEnumerable<string> testValues, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValues, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        /// <summary>Enumerates this view and performs an action on the rows that match the test expression.</summary>
        /// <param name="testColumns">The test columns and values.</param>
        /// <param name="action">The action that will be performed on a row when it matches the test expression.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        public void Enumerate(NodeItem testColumns, Action<int> action, bool ignoreCase = true)
        {
            if(HasValues && testColumns != null && testColumns.HasChildren && action != null)
            {
                // Maps each filter item that has values to the index of the column with the same
                // name; items without children are not used as filters.
                Dictionary<string, int> cols = testColumns.ChildItems.Where(cl => cl.HasChildren).ToDictionary(cl => cl.Name, cl => Columns.IndexOf(cl.Name));
                
                for(int i = 0; i < RowCount; i++)
                {
                    ViewPropertyRow rw = Rows[i];

                    if(testColumns.ChildItems.Where(p => p.HasChildren).Count(cl => cl.ChildItems.Any(vl => string.Compare(rw.Values[cols[cl.Name]], vl.Value, ignoreCase) == 0)) == cols.Count)
                    {
                        action(i);
                    }
                }

                return;
            }
            // With no usable filter or no values, the action runs for every row; so an empty or
            // null filter selects all rows rather than none.
            if(action != null)
            {
                for(int i = 0; i < RowCount; i++) action(i);
            }
        }

        /// <summary>Evaluates the test expression using on column values from this table's columns and performs an action on the rows that match the expression.</summary>
        /// <param name="testColumn">The test column index.</param>
        /// <param name="testValues">The test values.</param>
        /// <param name="action">The action that will be performed on a row when it matches the test expression.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        public void Enumerate(int testColumn, IEnumerable<string> testValues, Action<int> action, bool ignoreCase = true)
        {
            // string.Compare with a bool ignoreCase uses the current culture, unlike the ordinal
            // comparisons used for column names.
            if(HasValues && testValues != null && testColumn > -1 && testColumn < _Columns.Count && action != null)
            {
                string[] tvs = testValues.AsArray();

                for(int i = 0; i < RowCount; i++)
                {
                    ViewPropertyRow row = Rows[i];

                    string cv = row.Values[testColumn];

                    if(tvs.Any(tv => string.Compare(cv, tv, ignoreCase) == 0))
                    {
                        action(i);
                    }
                }

                return;
            }
            // Only null test values (no filter) make the action run on every row; an invalid
            // column index, such as an unknown column name's, selects no row.
            if(action != null && testValues == null)
            {
                for(int i = 0; i < RowCount; i++) action(i);
            }
        }

        /// <summary>Evaluates the test expression using on column values from this table's columns and performs an action on the rows that match the expression.</summary>
        /// <param name="testColumn">The test column name.</param>
        /// <param name="testValues">The test values.</param>
        /// <param name="action">The action that will be performed on a row when it matches the test expression.</param>
        /// <param name="ignoreCase">Whether to use case-insensitive compare.</param>
        public void Enumerate(string testColumn, IEnumerable<string> testValues, Action<int> action, bool ignoreCase = true)
        {
            GetColIndexes(testColumn, string.Empty, out int testIndex, out _);

            Enumerate(testIndex, testValues, action, ignoreCase);
        }

        /// <summary>Evaluates the column names to get the respective column index and evaluates the test column to get the respective text column index.</summary>
        /// <param name="resultColumn">The result column.</param>
        /// <param name="testColumn">The test column.</param>
        /// <param name="resultIndex">Upon return, contains the column index.</param>
        /// <param name="testIndex">Upon return, contains the test column index.</param>
        private void GetColIndexes(string resultColumn, string testColumn, out int resultIndex, out int testIndex)
        {
            resultIndex = -1;
            testIndex = -1;

            if(_Columns == null) return;

            for(int i = 0; i < _Columns.Count; i++)
            {
                // Each index keeps its first match; the loop stops early only once both names are
                // found, so with an empty test name it usually runs through all columns.
                if(resultIndex == -1 && string.Compare(_Columns[i].Name, resultColumn, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    resultIndex = i;
                }
                if(testIndex == -1 && string.Compare(_Columns[i].Name, testColumn, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    testIndex = i;
                }

                if(resultIndex > -1 && testIndex > -1) break;
            }
        }

        internal static ViewPropertyTable GetPropertyTable(StringCollection columns, NodeItems values)
        {
            ViewPropertyTable result = new ViewPropertyTable();

            // All columns are created as String properties named after the given strings, in the
            // given order.
            if(columns.Count == 0) return result;

            result.Columns.AddRange(columns.Select(cn => new ModelPropertyValue(cn, BaseType.String, null)));

            if(values == null || values.Count == 0) return result;

            foreach(NodeItem item in values)
            {
                SetValues(item, result, result.AddRow());
            }

            // Blank cells inherit the value from the same column of the row above, filling down
            // the parent values that SetValues writes only on the first row of each branch. The
            // loop starts at 1 because the first row has no predecessor, and it runs in order so a
            // fill can carry down several rows.
            for(int i = 1; i < result.Rows.Count; i++)
            {
                ViewPropertyRow pr = result.Rows[i - 1];
                ViewPropertyRow cr = result.Rows[i];

                for(int c = 0; c < cr.ValueCount; c++)
                {
                    if(string.IsNullOrEmpty(cr.Values[c])) cr.Values[c] = pr.Values[c];
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the node value into its column of the current row, then walks the tree depth
        /// first. The first child continues on the same row; each further child starts a new row,
        /// which leaves the parent columns blank there until the fill-down in GetPropertyTable
        /// copies them. A node name that is not a column gives index -1 and indexing with it
        /// throws.
        /// </summary>
        private static void SetValues(NodeItem item, ViewPropertyTable table, ViewPropertyRow row)
        {
            row.Values[table.Columns.IndexOf(item.Name)] = item.Value;

            if(item.HasChildren) SetValues(item.ChildItems[0], table, row);
            if(!item.HasChildren || item.ChildItems.Count <= 1) return;

            for(int i = 1; i < item.ChildItems.Count; i ++)
            {
                SetValues(item.ChildItems[i], table, table.AddRow());
            }
        }

        #endregion


        #region Finding

        /// <summary>Finds the column matching the specified id.</summary>
        /// <param name="id">The column id.</param>
        /// <returns>The column or null if not found.</returns>
        public ModelPropertyValue FindColumn(int id)
        {
            return FindColumn(id, FindByMethod.Id);
        }


        /// <summary>Finds the column with the specified name.</summary>
        /// <param name="name">The column name.</param>
        /// <returns>The column or null if not found.</returns>
        public ModelPropertyValue FindColumn(string name)
        {
            return FindColumn(name, FindByMethod.Name);
        }

        /// <summary>Finds the column with the specified expression and method matching.</summary>
        /// <param name="expression">The find expression.</param>
        /// <param name="findBy">How to match the expression.</param>
        /// <param name="excludeId">Optional id to exclude. Default is int.MinValue meaning no exclusion.</param>
        /// <param name="ignoreCase">Whether to ignore case.</param>
        /// <returns>The value or null if not found.</returns>
        public ModelPropertyValue FindColumn(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return _Columns?.Find(expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>Finds the row matching the specified id.</summary>
        /// <param name="id">The row id.</param>
        /// <returns>The row or null if not found.</returns>
        public ViewPropertyRow FindRow(int id)
        {
            return FindRow(id, FindByMethod.Id);
        }

        /// <summary>Finds the row with the specified expression and method matching.</summary>
        /// <param name="expression">The find expression.</param>
        /// <param name="findBy">How to match the expression.</param>
        /// <param name="excludeId">Optional id to exclude. Default is int.MinValue meaning no exclusion.</param>
        /// <param name="ignoreCase">Whether to ignore case.</param>
        /// <returns>The value or null if not found.</returns>
        public ViewPropertyRow FindRow(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            return _Rows?.Find(expression, findBy, excludeId, ignoreCase);
        }

        #endregion


        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ViewPropertyTable" /> class.</summary>
        public ViewPropertyTable() : base()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ViewPropertyTable" /> class.</summary>
        /// <param name="columns">Optional columns to add.</param>
        public ViewPropertyTable(ModelPropertyValues columns) : this()
        {
            // The column collection is used as given, not cloned, so the new table shares it with
            // the caller.
            if(columns != null) _Columns = columns;
        }

        /// <summary>Initializes a new instance of the <see cref="ViewPropertyTable" /> class.</summary>
        /// <param name="columns">Columns to add.</param>
        /// <param name="rows">Rows to add.</param>
        public ViewPropertyTable(ModelPropertyValues columns, ViewPropertyRows rows) : this(columns)
        {
            // The rows are kept only when the first row has one value per column; otherwise the
            // table starts with no rows.
            if(rows != null && rows.Count > 0 && rows[0].ValueCount == ColumnCount) _Rows = rows;
        }

        #endregion


        #region Properties

        /// <summary>Gets the model id.</summary>
        /// <value>The model id.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Property | GdmElementFlags.IgnoreXml | GdmElementFlags.Collectible)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        
        /// <summary>Gets or sets the name.</summary>
        /// <value>An optional name.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Property | GdmElementFlags.IgnoreXml | GdmElementFlags.Collectible)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>Gets the columns in this instance.</summary>
        /// <value>An array containing the columns in this instance.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.List | GdmElementFlags.Collectible)]
        [XmlElement(IsNullable = true)]
        public ModelPropertyValues Columns
        {
            get
            {
                return _Columns;
            }
            set
            {
                _Columns = value;
            }
        }

        /// <summary>Gets the rows in this instance.</summary>
        /// <value>An array containing the rows in this instance.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.List | GdmElementFlags.Collectible)]
        [XmlElement(IsNullable = true)]
        public ViewPropertyRows Rows
        {
            get
            {
                return _Rows;
            }
            set
            {
                _Rows = value;
            }
        }

        /// <summary>Gets whether this instance has values.</summary>
        [XmlIgnore]
        public bool HasValues
        {
            get
            {
                return HasColumns && HasRows;
            }
        }

        /// <summary>Gets whether this instance has columns.</summary>
        [XmlIgnore]
        public bool HasColumns
        {
            get
            {
                return _Columns != null && _Columns.Count > 0;
            }
        }

        /// <summary>Gets the number of columns in this instance.</summary>
        [XmlIgnore]
        public int ColumnCount
        {
            get
            {
                return _Columns == null ? 0 : _Columns.Count;
            }
        }

        /// <summary>Gets whether this instance has rows.</summary>
        [XmlIgnore]
        public bool HasRows
        {
            get
            {
                return _Rows != null && _Rows.Count > 0;
            }
        }

        /// <summary>Gets the number of rows in this instance.</summary>
        [XmlIgnore]
        public int RowCount
        {
            get
            {
                return _Rows == null ? 0 : _Rows.Count;
            }
        }

        /// <summary>Returns a new instance that contains only the changed rows.</summary>
        /// <returns>A new instance containing only the changed rows. If no rows are modified then the returned instance will not contain any rows.</returns>
        public ViewPropertyTable GetChangedTable()
        {
            // Rows come from GetChangedRows and are cloned, so changes to the returned table do
            // not affect this one.
            return new ViewPropertyTable
            {
                Id = _Id,
                Name = _Name,
                Columns = _Columns != null ? _Columns.Clone() : new ModelPropertyValues(),
                Rows = _Rows != null ? new ViewPropertyRows(_Rows.GetChangedRows().Clone()) : new ViewPropertyRows()
            };
        }

        /// <summary>Returns all unique column ids.</summary>
        /// <returns>A collection of unique column ids.</returns>
        public IEnumerable<int> GetColumnIds()
        {
            return _Columns == null ? new Int32Collection() : new Int32Collection(_Columns.GetIds());
        }



        /// <summary>Returns all unique row ids.</summary>
        /// <returns>A collection of unique row ids.</returns>
        public IEnumerable<int> GetRowIds()
        {
            return _Rows == null ? new Int32Collection() : _Rows.GetIds();
        }

        /// <summary>Sets the ViewPropertyRow.Changed property of all rows to the specified state.</summary>
        /// <param name="state">The state value.</param>
        public void SetChanged(bool state)
        {
            _Rows?.SetChanged(state);
        }

        /// <summary>Returns whether this instance has pending changes or not.</summary>
        /// <returns>True if there are pending changes, false if not.</returns>
        public bool HasChanged()
        {
            return _Rows != null && _Rows.HasChanged();
        }

        /// <summary>Gets or sets an object that can be attached by the user of this instance.</summary>
        /// <value>An object that can be attached by the user of this instance.</value>
        [XmlIgnore]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        #endregion


        #region MRU

        /// <summary>Adds a new row of default values to this instance.</summary>
        /// <returns>The new instance or null.</returns>
        public ViewPropertyRow AddRow()
        {
            if(_Columns == null) _Columns = new ModelPropertyValues();
            if(_Rows == null) _Rows = new ViewPropertyRows();

            // A new row has one null entry per column; with no columns it has no values.
            ViewPropertyRow result = new ViewPropertyRow(new string[_Columns.Count]);

            _Rows.Add(result);

            return result;
        }

        /// <summary>Adds a new row of values to this instance.</summary>
        /// <param name="values">The values.</param>
        /// <returns>The new instance or null.</returns>
        public ViewPropertyRow AddRow(string[] values)
        {
            // Only rows with exactly one value per column are accepted; otherwise null is returned
            // and nothing is added. This overload does not create the row collection, so a null
            // Rows throws here.
            if(values == null || _Columns == null || _Columns.Count != values.Length) return null;

            _Rows.Add(new ViewPropertyRow(values));

            return _Rows[_Rows.Count - 1];
        }

        /// <summary>Gets the index of the last new record in this table.</summary>
        /// <value>The index of the last row or -1 if there are no rows.</value>
        [XmlIgnore]
        public int NewIndex
        {
            get
            {
                // Gives -1 both when there are no rows and when the row collection is null.
                return _Rows?.Count - 1 ?? -1;
            }
        }

        /// <summary>Removes a row from this instance.</summary>
        /// <param name="row">The row to remove.</param>
        public void RemoveRow(ViewPropertyRow row)
        {
            _Rows?.Remove(row);
        }

        /// <summary>Clears all rows in this instance.</summary>
        public void ClearRows()
        {
            _Rows?.Clear();
        }

        /// <summary>Gets a value at specified column and row indexes.</summary>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <value>The value at specified column and row indexes or null if not found.</value>
        [XmlIgnore]
        public string this[int columnIndex, int rowIndex]
        {
            get
            {
                // Returns null only when Rows is null; out-of-range indexes throw.
                return _Rows?[rowIndex].Values[columnIndex];
            }
        }

        #endregion


        #region Helper Types

        /// <summary>
        /// Collects matching rows into the result table by index so the Enumerate overloads can be
        /// reused for filtering; rows are shared with the source table, not copied.
        /// </summary>
        private class PropertyTableAction
        {
            private readonly ViewPropertyTable _Table;
            private readonly ViewPropertyTable _Result;
            
            public void Action(int index)
            {
                _Result.Rows.Add(_Table.Rows[index]);
            }

            public ViewPropertyTable Result
            {
                get
                {
                    return _Result;
                }
            }

            public PropertyTableAction(ViewPropertyTable table, ViewPropertyTable result)
            {
                _Table = table;
                _Result = result;
            }
        }

        #endregion
    }
}
