/*
 * Holds a grid of model property values: a list of ModelPropertyValue column headers plus
 * ModelPropertyRows whose values line up with those columns by position. It offers conversion,
 * filtering, lookup and change tracking over that grid. Filtering goes through the Enumerate
 * overloads, which call a row-index callback for each matching row; the GetPropertyTable overloads
 * use that callback (via PropertyTableAction) to gather rows into a new table, and the
 * GetPropertyValues overloads then read one column of that sub-table. Name-based overloads turn a
 * column name into an index with GetColIndexes first. XML and JSON loading, cloning and CopyTo all
 * route through CopyFrom, and since Columns and Rows may be set to null, most members check them
 * or create them on demand.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API {

    #region ModelPropertyTable

    /// <summary>
    /// Serializable table of property values keyed by column position; columns give names and
    /// captions, and each row is expected to hold one value per column in the same order.
    /// </summary>
    [Serializable]
    [DataContract, Guid("399FD2F1-E662-4cc6-8C3F-231950247989")]
    [ComDefaultInterface(typeof(_ModelPropertyTable))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ModelPropertyTable : IEntity<ModelPropertyTable>, IReadOnlyEntity<ModelPropertyTable>, ICloneable<ModelPropertyTable>,
        ICopyable<ModelPropertyTable>, IReplicable, IId, IReadOnlyId, _ModelPropertyTable
    {
        #region ToDataTable <T=string>

        /// <summary>
        /// Translates the <see cref="ModelPropertyTable"/> into a <see cref="DataTable"/> of string values.
        /// </summary>
        public DataTable ToDataTable()
        {
            // MinimumCapacity only preallocates room for the current row count; it adds no rows.
            var result = new DataTable()
                             {
                                 TableName = "ModelPropertyTable",
                                 MinimumCapacity = RowCount
                             };

            // Missing collections are created on this table itself, so the conversion also
            // replaces null Columns or Rows set through the property setters.
            if (_Columns == null) _Columns = new ModelPropertyValues();
            if (_Rows == null) _Rows = new ModelPropertyRows();

            // Any exception while building, such as DataColumnCollection rejecting two columns
            // with the same name, is caught, and the table built up to that point is returned.
            try
            {
                if (_Columns.Count > 0)
                {
                    foreach (var c in _Columns)
                    {
                        // Every DataColumn is typed as string whatever the column's value type;
                        // the column name comes from Name and the header caption from DisplayName.
                        result.Columns.Add(new DataColumn(c.Name, typeof (string))
                                               {
                                                   Caption = c.DisplayName
                                               });
                    }

                    // Only the first row's value count is checked against the column count; if it
                    // differs, the result has the columns but no rows.
                    if (_Rows.Count > 0 && _Rows[0].HasValues && _Columns.Count == _Rows[0].Values.Count)
                    {
                        foreach (var r in _Rows)
                        {
                            var row = result.NewRow();

                            for (int c = 0; c < _Columns.Count; c++)
                            {
                                // Values are copied by position, so column c of the DataTable
                                // takes the value at index c of each row.
                                row[c] = r.Values[c].Value;
                            }

                            result.Rows.Add(row);
                        }
                    }
                }
            }
            catch {}

            return result;
        }
        #endregion

        #region ToDataSet
        /// <summary>
        /// Translates the <see cref="ModelPropertyTable"/> into a <see cref="DataSet"/>.
        /// </summary>
        public DataSet ToDataSet()
        {
            // Wraps the string-typed table from ToDataTable in a DataSet through the AsDataSet
            // extension.
            return ToDataTable().AsDataSet();
        }
        #endregion

        #region ToFilterTable
        /// <summary>
        /// Creates a <see cref="DataTable"/> suitable for use as a <see cref="DataRelation"/> filter.
        /// </summary>
        public DataTable ToFilterTable()
        {
            // Produces the same table as ToDataTable.
            return ToDataTable();
        }
        #endregion

        #region ModelPropertySorting

        /// <summary>
        /// Sorts the <see cref="ModelPropertyRow"/> objects in this <see cref="ModelPropertyTable"/>
        /// according to the value of the current <see cref="ModelPropertyTable"/> object.
        /// </summary>
        public void Sort()
        {
            if (_Rows == null) return;
            // Ordering is whatever ModelPropertyRows.Sort applies; a null row collection leaves
            // the table untouched.
            _Rows.Sort();
        }

        /// <summary>
        /// Sorts the <see cref="ModelPropertyRow"/> objects in this <see cref="ModelPropertyTable"/>
        /// against a particular column.
        /// </summary>
        /// <param name="columnIndex"></param>
        public void Sort(int columnIndex)
        {
            if (_Rows == null) return;
            _Rows.Sort(columnIndex);
        }

        /// <summary>
        /// Sorts the <see cref="ModelPropertyRow"/> objects in this <see cref="ModelPropertyTable"/>
        /// against a particular <see cref="ModelPropertyValue.Name">column name</see>.
        /// </summary>
        /// <param name="columnName"></param>
        public void Sort(string columnName)
        {
            // With no columns there is nothing to match, so the call does nothing.
            if (_Columns == null || _Columns.Count == 0) 
                return;

            int c = -1;

            for (int i = 0; i < _Columns.Count; i++)
            {
                // Matching is ordinal and case-insensitive and the first matching column wins; for
                // example, with columns "Name" and "NAME", Sort("name") sorts by index 0.
                if (string.Compare(_Columns[i].Name, columnName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    c = i;
                    break;
                }
            }

            // An unknown column name leaves the rows in their current order.
            if (c > -1) Sort(c);
        }

        #endregion

        #region ConvertToXml
        public virtual string ToXml()
        {
            // Serializes the whole table through BaseGlobals.ConvertToXml; members marked
            // XmlIgnore, such as Tag and the Has and Count helpers, are flagged to be left out of
            // XML.
            return BaseGlobals.ConvertToXml(this);
        }
        #endregion

        #region ConvertFromXml
        public virtual void FromXml(string xml)
        {
            // The parsed table is copied into this instance rather than replacing it, so
            // references held by callers stay valid and Tag keeps its current value.
            CopyFrom(BaseGlobals.ConvertFromXml<ModelPropertyTable>(xml));
        }
        #endregion

        #region ConvertToJson
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }
        #endregion

        #region ConvertFromJson
        public virtual void FromJson(string json)
        {
            // Same in-place copy as FromXml, so Tag and object identity are kept.
            CopyFrom(BaseGlobals.ConvertFromJson<ModelPropertyTable>(json));
        }
        #endregion

        #region ICloneable<ModelPropertyTable> Members

        public ModelPropertyTable Clone()
        {
            // The new table starts empty and takes cloned columns and rows through CopyFrom; Tag
            // is not carried over.
            var result = new ModelPropertyTable();
            CopyTo(result);
            return result;
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Copies all the data members from one <see cref="ModelPropertyTable"/> to another.
        /// </summary>
        /// <param name="table"></param>
        public virtual void CopyFrom(ModelPropertyTable table)
        {
            // Id, Name and TypeId are copied as values; Tag is left as it was on this table.
            _Id = table.Id;
            _Name = table.Name;
            _TypeId = table.TypeId;

            // Columns and rows are cloned rather than shared, and a null source collection becomes
            // an empty one, so the target never ends with null collections.
            _Columns = (table.Columns != null) ?
                            table.Columns.Clone() :
                            new ModelPropertyValues();

            _Rows = (table.Rows != null) ?
                        table.Rows.Clone() :
                        new ModelPropertyRows();
        }

        /// <summary>
        /// Copies all the data members from one <see cref="ModelPropertyTable"/> to another.
        /// </summary>
        /// <param name="table"></param>
        public virtual void CopyTo(ModelPropertyTable table)
        {
            // Reverses the direction so that all copying logic stays in CopyFrom, which subclasses
            // may override.
            table.CopyFrom(this);
        }
        #endregion

        #region ToViewPropertyTable

        public ViewPropertyTable ToViewPropertyTable()
        {
            // A null column list gives an empty view table with no columns.
            if (_Columns == null)
                return new ViewPropertyTable();
                
            var result = new ViewPropertyTable(_Columns);
            if (_Rows == null || _Rows.Count == 0)
                return result;
            
            // Rows whose value count differs from the column count are skipped rather than
            // converted.
            foreach(var row in _Rows.Where(p => p.ValueCount == _Columns.Count))
            {
                var values = new List<string>(_Columns.Count);

                // Values are taken in column order so each string array lines up with the view
                // table's columns.
                for(int i = 0; i < _Columns.Count; i++)
                    values.Add(row.Values[i].Value);

                result.AddRow(values.ToArray());
            }

            return result;
        }

        #endregion

        #region P:Id

        private int _Id;
        [DataMember, GdmElement]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        #endregion

        #region P:Name

        private string _Name;
        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        #endregion

        #region P:TypeId

        private int _TypeId;
        [DataMember, GdmElement]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        #endregion

        #region P:Columns

        /// <summary>
        /// Starts as an empty collection, but the setter accepts null, which is why most members
        /// test for it.
        /// </summary>
        private ModelPropertyValues _Columns = new ModelPropertyValues();
        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.Nested)]
        public ModelPropertyValues Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        #endregion

        #region P:Rows

        private ModelPropertyRows _Rows = new ModelPropertyRows();
        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.Nested)]
        public ModelPropertyRows Rows
        {
            get { return _Rows; }
            set { _Rows = value; }
        }

        #endregion

        #region ResetIds()
        /// <summary>
        /// Zeroes the table's own Id and asks the column and row collections to reset theirs; Name
        /// and TypeId stay as they are.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;

            if (_Columns != null) _Columns.ResetIds();

            if (_Rows != null) _Rows.ResetIds();
        }
        #endregion ResetIds()

        #region GetPropertyValues

        /// <summary>
        /// Gets a <see cref="ModelPropertyTable"/> containing values for a single <see cref="ModelPropertyBase.ModelId"/>.
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(int modelId)
        {
            // Wraps the single id so both overloads share the same filtering.
            return GetPropertyTable(new int[] { modelId });
        }

        /// <summary>
        /// Gets a <see cref="ModelPropertyTable"/> containing values for multiple <see cref="ModelPropertyBase.ModelId"/> values.
        /// </summary>
        /// <param name="modelIds"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(IEnumerable<int> modelIds)
        {
            var result = new ModelPropertyTable();

            // A table lacking either columns or rows gives a result with no columns at all, not
            // just no rows.
            if (!HasValues) return result;

            // Columns are cloned here, whereas the string and index filters hand the source column
            // collection itself to the result's constructor.
            result.Columns = Columns.Clone();

            // The HashSet drops duplicate ids and makes each row test a set lookup; for example,
            // ids {3, 3, 7} keep every row whose ModelId is 3 or 7, in their original order.
            var ids = new HashSet<int>(modelIds);

            result.Rows.AddRange(Rows.Where(row => ids.Contains(row.ModelId)));

            return result;
        }

        /// <summary>
        /// Adapter that turns a row index from Enumerate into an added row: each call appends the
        /// source row at that index to the result table.
        /// </summary>
        private class PropertyTableAction
        {
            private readonly ModelPropertyTable _Table;
            private readonly ModelPropertyTable _Result;

            public void Action(int index)
            {
                // The row from the source table is passed to Add as it is; no clone is taken here.
                _Result.Rows.Add(_Table.Rows[index]);
            }

            public ModelPropertyTable Result
            {
                get { return _Result; }
            }

            public PropertyTableAction(ModelPropertyTable table, ModelPropertyTable result)
            {
                _Table = table;
                _Result = result;
            }
        }

        /// <summary>
        /// Gets a sub-table of the current <see cref="ModelPropertyTable"/>
        /// containing rows where a column meets the testValue.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValue"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(int testColumn, string testValue, 
            bool ignoreCase = true)
        {
            // Wraps the single value in an array, so the values list is never null and the
            // pass-all branch of Enumerate is not reached.
            return GetPropertyTable(testColumn, new[] { testValue }, ignoreCase);
        }

        /// <summary>
        /// Gets a sub-table of the current <see cref="ModelPropertyTable"/>
        /// containing rows where a column meets the testValue.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValue"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(string testColumn, string testValue, 
            bool ignoreCase = true)
        {
            int resultIndex, testIndex;
            // GetColIndexes matches the test name against string.Empty, so only resultIndex is
            // used. It is -1 when no column has this name, and Enumerate then passes no row.
            GetColIndexes(testColumn, string.Empty, out resultIndex, out testIndex);

            return GetPropertyTable(resultIndex, testValue, ignoreCase);
        }

        /// <summary>
        /// Gets a sub-table of the current <see cref="ModelPropertyTable"/>
        /// containing rows where a column meets any of the testValues.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValues"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(int testColumn, IEnumerable<string> testValues, bool ignoreCase = true)
        {
            // This first action only serves the early return when there are no columns, giving an
            // empty table without columns.
            PropertyTableAction action = new PropertyTableAction(this, new ModelPropertyTable());

            if (!HasColumns) return action.Result;

            // The result is built with the source's Columns object itself, so both tables share
            // one column collection.
            action = new PropertyTableAction(this, new ModelPropertyTable(Columns));

            // Enumerate calls action.Action once per matching row index, in row order, filling the
            // result's Rows.
            Enumerate(testColumn, testValues, action.Action, ignoreCase);

            return action.Result;
        }

        /// <summary>
        /// Gets a sub-table of the current <see cref="ModelPropertyTable"/>
        /// containing rows where a column meets any of the testValues.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValues"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(string testColumn, IEnumerable<string> testValues, 
            bool ignoreCase = true)
        {
            int resultIndex, testIndex;
            GetColIndexes(testColumn, string.Empty, out resultIndex, out testIndex);

            return GetPropertyTable(resultIndex, testValues, ignoreCase);
        }

        /// <summary>
        /// Gets a sub-table of the current <see cref="ModelPropertyTable"/>
        /// containing rows where all columns meets all of the <see cref="NodeItem.ChildItems">child</see> <see cref="NodeItem.Value">values</see> within the testColumns.
        /// </summary>
        /// <param name="testColumns">The testColumns.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <returns></returns>
        public ModelPropertyTable GetPropertyTable(NodeItem testColumns, bool ignoreCase = true)
        {
            // Same pattern as the single-column filter: an empty table without columns when there
            // are no columns, otherwise a table sharing the column collection and filled by
            // Enumerate.
            PropertyTableAction action = new PropertyTableAction(this, new ModelPropertyTable());

            if (!HasColumns) return action.Result;

            action = new PropertyTableAction(this, new ModelPropertyTable(Columns));

            Enumerate(testColumns, action.Action, ignoreCase);

            return action.Result;
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(int column, bool distinct = true, 
            bool ignoreCase = true)
        {
            var result = new ModelPropertyValues();

            // Out-of-range indexes, including -1 from a failed name lookup, and tables missing
            // columns or rows return an empty collection.
            if (!HasValues || column <= -1 || column >= _Columns.Count)
                return result;

            if (distinct)
            {
                foreach (var row in Rows)
                {
                    // Cells without a value are skipped; with distinct on, a value is added only
                    // if no earlier one equals it under ignoreCase, so "Red" and "red" collapse to
                    // the first one seen when ignoreCase is true.
                    if(row.Values[column].HasValue && !result.ContainsValue(row.Values[column].Value, 
                        ignoreCase))
                        result.Add(row.Values[column]);
                }
            }
            else
            {
                foreach (var row in Rows)
                {
                    if (row.Values[column].HasValue)
                        result.Add(row.Values[column]);
                }
            }

            // The returned values are ordered by ModelPropertyValues.Sort in descending mode, not
            // in row order.
            result.Sort(SortByMethod.DESC);

            return result;
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(string column, bool distinct = true, 
            bool ignoreCase = true)
        {
            int resultIndex, testIndex;
            // The empty test name keeps GetColIndexes looking only for this column; an unknown
            // name gives -1, which yields an empty result.
            GetColIndexes(column, string.Empty, out resultIndex, out testIndex);

            return GetPropertyValues(resultIndex, distinct, ignoreCase);
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(int resultColumn, int testColumn, 
            string testValue, bool ignoreCase = true)
        {
            // Filters rows first, then returns the distinct values of resultColumn from the
            // matching rows only; for example, resultColumn City with testColumn Country = "FR"
            // lists each city found in the "FR" rows once.
            return GetPropertyTable(testColumn, testValue, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(string resultColumn, string testColumn, string testValue, 
            bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValue, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(int resultColumn, int testColumn, 
            IEnumerable<string> testValues, bool ignoreCase = true)
        {
            return GetPropertyTable(testColumn, testValues, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }

        public IEnumerable<ModelPropertyValue> GetPropertyValues(string resultColumn, string testColumn, 
            IEnumerable<string> testValues, bool ignoreCase = true)
        {
            // Same two-step lookup with several allowed test values: a row qualifies when its test
            // column equals any of them.
            return GetPropertyTable(testColumn, testValues, ignoreCase).GetPropertyValues(resultColumn, true, ignoreCase);
        }
        #endregion

        #region Enumeration Helpers

        /// <summary>
        /// Enumerates the <see cref="ModelPropertyRow"/> objects in a 
        /// <see cref="ModelPropertyTable"/>, and defines checks to see:
        /// 1. If any columns are referenced from the <paramref name="testColumns"/> argument and,
        /// 2. If any <paramref name="testColumns" /> <see cref="NodeItem.ChildItems">values</see> are contained within the respective columns.
        /// 
        /// Pass the information to a specified <see cref="Action"/> for processing.
        /// </summary>
        /// <param name="testColumns">The test columns.</param>
        /// <param name="action"></param>
        /// <param name="ignoreCase"></param>
        public void Enumerate(NodeItem testColumns, Action<int> action, bool ignoreCase = true)
        {
            // Filtering runs only when the table has columns and rows, testColumns has at least
            // one child, and an action is given.
            if (HasValues && testColumns != null && testColumns.HasChildren && action != null)
            {
                // Test columns without child values carry no condition and are not counted.
                int columnWithValueCount = testColumns.ChildItems.Count(p => p.HasChildren);

                for (int r = 0; r < RowCount; r++)
                {
                    var row = Rows[r];

                    // A row matches only when every column in testColumns holds one of that
                    // column's child values. The match count is compared against the number of
                    // entries that have children, so entries without children are ignored.
                    if (testColumns.ChildItems.Where(p => p.HasChildren).Count(cl => cl.ChildItems
                        .Any(vl => string.Compare(row.Values[cl.Name].Value,
                                                  vl.Value, ignoreCase) == 0)) == columnWithValueCount)
                    {
                        // For example, test columns Color {red, blue}, Size {L} and Shape with no
                        // children need a count of 2; a row with Color "Blue" and Size "l" matches
                        // when ignoreCase is true, and Shape is never read.
                        action(r);
                    }
                }
            }
            else if (action != null)
            {
                // Otherwise every row index is passed on, so a null or childless testColumns means
                // no filter; a table with rows but no columns also lands here.
                for (int i = 0; i < RowCount; i++)
                {
                    action(i);
                }
            }
        }

        /// <summary>
        /// Enumerates the <see cref="ModelPropertyRow"/> objects in a 
        /// <see cref="ModelPropertyTable"/>, and defines checks to see:
        /// 1. If any columns are referenced from the <paramref name="testColumn"/> argument and,
        /// 2. If <paramref name="testColumn" /> contains any <param name="testValues"></param> within the column.
        /// 
        /// Pass the information to a specified <see cref="Action"/> for processing.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValues"></param>
        /// <param name="action"></param>
        /// <param name="ignoreCase"></param>
        public void Enumerate(int testColumn, IEnumerable<string> testValues, Action<int> action,
            bool ignoreCase = true)
        {
            if (HasValues && testValues != null && 
                testColumn > -1 && testColumn < _Columns.Count && action != null)
            {
                // The values are turned into an array once so each row test does not enumerate the
                // source sequence again.
                string[] tests = testValues.AsArray();

                for (int r = 0; r < RowCount; r++)
                {
                    var row = Rows[r];
                    // The cell is read by column position, not by name.
                    var cvalue = row.Values[testColumn].Value;

                    // string.Compare with a bool uses the current culture's comparison rules,
                    // unlike the ordinal matching used for column names; a null cell matches a
                    // null test value.
                    if (tests.Any(tv => string.Compare(cvalue, tv, ignoreCase) == 0))
                    {
                        action(r);
                    }
                }
            }
            else if(action != null && testValues == null)
            {
                // Only null testValues (no filter) pass every row. An unknown column index (-1
                // from a failed name lookup) passes none.
                for (int i = 0; i < RowCount; i++)
                {
                    action(i);
                }
            }
        }

        /// <summary>
        /// Enumerates the <see cref="ModelPropertyRow"/> objects in a 
        /// <see cref="ModelPropertyTable"/>, and defines checks to see:
        /// 1. If any columns are referenced from the <paramref name="testColumn"/> argument and,
        /// 2. If <paramref name="testColumn" /> contains any <param name="testValues"></param> within the column.
        /// 
        /// Pass the information to a specified <see cref="Action"/> for processing.
        /// </summary>
        /// <param name="testColumn"></param>
        /// <param name="testValues"></param>
        /// <param name="action"></param>
        /// <param name="ignoreCase"></param>
        public void Enumerate(string testColumn, IEnumerable<string> testValues, Action<int> action,
            bool ignoreCase = true)
        {
            int resultIndex, testIndex;
            // Resolves the name case-insensitively; an unknown name yields -1, which Enumerate
            // treats as matching no row.
            GetColIndexes(testColumn, string.Empty, out resultIndex, out testIndex);

            Enumerate(resultIndex, testValues, action, ignoreCase);
        }

        #endregion

        #region GetColIndexes(...)
        /// <summary>
        /// Finds both names in one pass, ordinal and case-insensitive, keeping the first match of
        /// each and leaving -1 for a name not found or when Columns is null.
        /// </summary>
        private void GetColIndexes(string resultColumn, string testColumn, out int resultIndex, out int testIndex)
        {
            resultIndex = -1;
            testIndex = -1;

            if (_Columns == null) return;

            for (int i = 0; i < _Columns.Count; i++)
            {
                if(resultIndex == -1 && string.Compare(_Columns[i].Name, resultColumn, 
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    resultIndex = i;
                }

                if(testIndex == -1 && string.Compare(_Columns[i].Name, testColumn, 
                        StringComparison.OrdinalIgnoreCase) == 0)
                {
                    testIndex = i;
                }

                // Stops once both are found; callers passing string.Empty as the test name usually
                // scan every column, unless some column has an empty name.
                if(resultIndex > -1 && testIndex > -1)
                    break;
            }
        }
        #endregion

        #region static GetPropertyTable(...)
        /// <summary>
        /// Builds a string-typed table from a tree of nodes: each top-level node starts a row, and
        /// nested nodes fill further columns by their names.
        /// </summary>
        internal static ModelPropertyTable GetPropertyTable(StringCollection columns, 
                                                            NodeItems values)
        {
            var result = new ModelPropertyTable();

            // No column names gives an empty table; a null or empty node list gives the columns
            // with no rows.
            if (columns.Count == 0) return result;

            result.Columns.AddRange(columns.Select(cn => 
                                            new ModelPropertyValue
                                                (cn, BaseType.String, null)));

            if (values == null || values.Count == 0) return result;

            foreach (NodeItem item in values)
            {
                // For example, top node Region = North with children City = A and City = B yields
                // row 0 (North, A) and row 1 (empty, B).
                SetValues(item, result, result.AddRow());
            }

            // Fill-down pass: an empty cell copies the cell above it, going top to bottom so
            // filled values carry on down; in the example, row 1's Region becomes North.
            for (int i = 1; i < result.Rows.Count; i++)
            {
                var lastRow = result.Rows[i - 1];
                var row = result.Rows[i];

                for (int j = 0; j < row.Values.Count; j++)
                {
                    if (row.Values[j].IsEmpty())
                    {
                        row.Values[j].Value = lastRow.Values[j].Value;
                    }
                }
            }

            return result;

        }

        private static void SetValues(NodeItem item, ModelPropertyTable table,
            ModelPropertyRow row)
        {
            // The cell is chosen by the node's name, so node names must match the column names
            // passed to the caller.
            row.SetValue(item.Name, item.Value);

            if (item.HasChildren)
            {
                // The first child continues on the same row, so a chain of single children fills
                // one row across several columns.
                SetValues(item.ChildItems[0], table, row);
            }

            if (item.HasChildren && item.ChildItems.Count > 1)
            {
                for (int i = 1; i < item.ChildItems.Count; i++ )
                {
                    // Each further child starts its own new row, which leaves the parent's columns
                    // empty there until the caller's fill-down pass.
                    SetValues(item.ChildItems[i], table, table.AddRow());
                    
                }

            }

        }
        #endregion


        #region FindColumn(...)
        public ModelPropertyValue FindColumn(int id)
        {
            // Shorthand with the default exclude id of int.MinValue and case-insensitive matching.
            return FindColumn(id, FindByMethod.Id, int.MinValue, true);
        }

        public ModelPropertyValue FindColumn(string name)
        {
            return FindColumn(name, FindByMethod.Name, int.MinValue, true);
        }

        public ModelPropertyValue FindColumn(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // The search itself is done by ModelPropertyValues.Find; a null column list gives
            // null.
            return _Columns != null ? _Columns.Find(expression, findBy, excludeId, ignoreCase) : null;
        }
        #endregion

        #region FindRow(...)
        public ModelPropertyRow FindRow(int id)
        {
            return FindRow(id, FindByMethod.Id, int.MinValue, true);
        }

        public ModelPropertyRow FindRow(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Row search is done by ModelPropertyRows.Find; a null row collection gives null.
            return _Rows != null ? _Rows.Find(expression, findBy, excludeId, ignoreCase) : null;
        }
        #endregion

        #region P:Type
        [XmlIgnore]
        public BaseType Type
        {
            // TypeId is the stored int; this property only casts it to and from BaseType and is
            // excluded from XML.
            get { return (BaseType) _TypeId; }
            set { _TypeId = (int) value; }
        }
        #endregion

        #region P:Tag
        /// <summary>
        /// Excluded from XML and not copied by CopyFrom or Clone, so it holds data for this
        /// instance only.
        /// </summary>
        private object _Tag;
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region IReadOnly<ModelPropertyTable> Members

        public ModelPropertyTable GetChangedTable()
        {
            // All columns are kept but only the rows reported as changed, cloned, so the copy
            // leaves out unchanged rows.
            return new ModelPropertyTable
                       {
                           Id = _Id,
                           Name = _Name,
                           TypeId = _TypeId,

                           Columns = (_Columns != null) ?
                                         _Columns.Clone() :
                                         new ModelPropertyValues(),

                           Rows = (_Rows != null) ?
                                      new ModelPropertyRows(_Rows.GetChangedRows().Clone()) :
                                      new ModelPropertyRows()
                       };
        }

        public IEnumerable<int> GetColumnIds()
        {
            // A null collection yields an empty id list rather than null.
            return _Columns != null ? 
                    _Columns.GetIds() : 
                    new Int32Collection();
        }

        public IEnumerable<int> GetRowIds()
        {
            return _Rows != null ? 
                    _Rows.GetIds() : 
                    new Int32Collection();
        }

        public void SetChanged(bool state)
        {
            // Change state lives only on rows; columns have no tracking here.
            if (_Rows != null) _Rows.SetChanged(state);
        }

        public bool HasChanged()
        {
            // Column edits are not reflected; with no row collection the table reports no changes.
            if (_Rows != null)
                return _Rows.HasChanged();

            return false;
        }

        #endregion ModelPropertyTable

        #region P:HasValues

        [XmlIgnore]
        public bool HasValues
        {
            // True only when there is at least one column and one row; most filtering and lookups
            // test this first.
            get { return HasColumns && HasRows; }
        }
        #endregion HasValues

        #region P:HasColumns, P:ColumnCount

        [XmlIgnore]
        public bool HasColumns
        {
            get { return _Columns != null && _Columns.Count > 0; }
        }

        [XmlIgnore]
        public int ColumnCount
        {
            // Zero when Columns is null.
            get { return _Columns?.Count ?? 0; }
        }
#endregion HasColumns

        #region P:HasRows, P:RowCount

        [XmlIgnore]
        public bool HasRows
        {
            get { return _Rows != null && _Rows.Count > 0; }
        }

        [XmlIgnore]
        public int RowCount
        {
            get { return _Rows?.Count ?? 0; }
        }

        #endregion HasRows

        #region AddRow()

        /// <summary>
        /// Creates missing collections first so a row can always be added, then builds the row's
        /// values from the current column list and appends it.
        /// </summary>
        public ModelPropertyRow AddRow()
        {
            if (_Columns == null) _Columns = new ModelPropertyValues();
            if (_Rows == null) _Rows = new ModelPropertyRows();

            var rowItem = new ModelPropertyRow(new ModelPropertyValues(_Columns));

            _Rows.Add(rowItem);

            return rowItem;
        }

        public ModelPropertyRow AddRow(ModelPropertyValues values)
        {
            // A values list whose count differs from the column count is refused with null and
            // nothing is added.
            if (_Columns == null || values == null || _Columns.Count != values.Count)
                return null;

            _Rows.Add(new ModelPropertyRow(values));

            // Returns the row just appended at the end of the collection.
            return _Rows[_Rows.Count - 1];
        }

        #endregion AddRow()

        #region NewIndex

        /// <summary>
        /// Gets the index of the most recent <see cref="ModelPropertyRow"/> added to <see cref="Rows"/>.
        /// </summary>
        [XmlIgnore]
        public int NewIndex
        {
            get
            {
                // Also -1 for an empty collection, since Count - 1 is then -1.
                if (_Rows != null) return _Rows.Count - 1;
                return -1;
            }
        }
        #endregion

        #region RemoveRow(...)

        public void RemoveRow(ModelPropertyRow row)
        {
            _Rows?.Remove(row);
        }

        public void RemoveRow(int id)
        {
            if (_Rows == null) return;
            _Rows.Remove(id);
        }
        #endregion

        #region ClearRows()

        public void ClearRows()
        {
            _Rows?.Clear();
        }
        #endregion

        #region Indexers

        #region indexer this[int columnIndex, int rowIndex]
        [XmlIgnore]
        public ModelPropertyValue this[int columnIndex, int rowIndex]
        {
            get
            {
                var rows = _Rows;
                if (rows == null) return null;

                // The first argument picks the column and the second the row; a null row
                // collection gives null, and range checks are left to the collections.
                return rows[rowIndex].Values[columnIndex];
            }
        }
        #endregion

        #region indexer this[string columnName, int rowIndex]
        public ModelPropertyValue this[string columnName, int rowIndex]
        {
            get
            {
                // A null row collection gives null; the column is found by name through the row
                // values' indexer.
                return _Rows?[rowIndex].Values[columnName];
            }
        }
        #endregion
        #endregion

        #region Constructors

        public ModelPropertyTable()
        {
        }

        public ModelPropertyTable(ModelPropertyValues columns)
            : this()
        {
            // The given collection is stored itself, not copied, so later changes to it show in
            // this table; null keeps the empty default.
            if (columns != null)
                _Columns = columns;
        }

        public ModelPropertyTable(PropertyItems columns) : this()
        {
            if (columns == null)
                return;

            // Each PropertyItem becomes one column through the ModelPropertyValue constructor, in
            // item order.
            foreach (PropertyItem item in columns)
            {
                _Columns.Add(new ModelPropertyValue(item));
            }

        }

        public ModelPropertyTable(ModelPropertyValues columns, ModelPropertyRows rows)
            : this(columns)
        {
            // Rows are taken only when the first row's value count equals the column count;
            // otherwise the table keeps its empty default rows. With null columns, ColumnCount is
            // that of the empty default, zero.
            if (rows != null && rows.Count > 0 && rows[0].ValueCount == ColumnCount)
            {
                _Rows = rows;
            }
        }

        #endregion
    }

    #endregion ModelPropertyTable

}
