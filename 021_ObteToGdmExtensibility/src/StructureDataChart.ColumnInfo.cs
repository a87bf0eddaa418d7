/*
 * Wraps one column of a structured series so it can be shown as a grid column and, when a chart
 * series is attached, as chart points. The constructor picks the typed column that matches the
 * base type, marks it revertible and also keeps it as _RevertibleValues. After that, every read,
 * write, commit and revert dispatches on BaseType to that one field, while the other typed fields
 * stay null. Edits go through SetValues and baseline values through SetOriginalValues. Both write
 * the typed column and, for numeric columns with a chart, mirror each visible row into the series
 * point at its view index. RevertValue and RevertAllValues undo edits in the column and put the
 * old numbers back into the chart.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Steema.TeeChart.Styles;

using Ixbetia.WinACL;

using ObteTo.DataLibrary;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;

using ObteTo.Gdm.WebSockets;

using Series = Steema.TeeChart.Styles.Series;

using MessageBoxExt = Ixbetia.WinACL.TaskDialog;

using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using DataViewRowState = System.Data.DataViewRowState;

using ComponentResourceManager = System.ComponentModel.ComponentResourceManager;

#endregion

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Provides a data view to a structure file
    /// </summary>
    public partial class StructureDataChart : IDataChartExt
    {

        #region Private Classes

        internal class ColumnInfo : DataChartsExt.ColumnBaseExt
        {

            #region Private Declarations

            private readonly StructureDefinition _Definition;

            /// <summary>
            /// The source column, whose name, display name, types and size configure this column.
            /// </summary>
            private readonly StructuredSeriesColumn _Column;

            private readonly StructureNumericColumn _NumericColumn;

            private readonly StructureStringColumn _StringColumn;

            private readonly StructureDateColumn _DateColumn;

            private readonly StructureBooleanColumn _BooleanColumn;

            /// <summary>
            /// The same object as whichever typed column is set, seen through its revertible
            /// interface so that commit, revert and change checks need no switch on type.
            /// </summary>
            private readonly IRevertibleValues _RevertibleValues;

            /// <summary>
            /// Copied from the source column at construction and not refreshed afterwards.
            /// </summary>
            private readonly Int32 _Size;

            private String _ToolTipText;

            #endregion

            #region Public Methods

            /// <summary>
            /// Stores edited values. Entry i of values goes to data row dataIndexes[i] and, if
            /// charted, to series point viewIndexes[i]. The loop stops at the shorter of
            /// dataIndexes and values, so with three data indexes and two values only two rows are
            /// written, and viewIndexes must be at least that long. Each value must be boxed as the
            /// column's exact type, since unboxing a boxed Int32 to Double throws
            /// InvalidCastException.
            /// </summary>
            public override void SetValues(Int32[] dataIndexes, Int32[] viewIndexes, Object[] values)
            {

                Boolean charted = HasCharted;

                // BeginUpdate and EndUpdate bracket the point changes so they are applied to the
                // series as one batch.
                if (charted) Series.BeginUpdate();

                switch (BaseType)
                {
                    case BaseType.Numeric:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                        {

                            _NumericColumn[dataIndexes[index]] = (Double)values[index];

                            // A view index of -1 marks a row with no visible point, so only the
                            // column is written. A NaN value becomes a null point through SetNull
                            // instead of a Y value.
                            if (charted && viewIndexes[index] > -1)
                                if (!_NumericColumn[dataIndexes[index]].Equals(Double.NaN))
                                    Series[viewIndexes[index]].Y = _NumericColumn[dataIndexes[index]];
                                else
                                    Series.SetNull(viewIndexes[index]);
                        }

                        break;

                    case BaseType.String:

                        // Non-numeric types have no chart mirror, so only the column is written.
                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                            _StringColumn[dataIndexes[index]] = (String)values[index];

                        break;

                    case BaseType.DateTime:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                            _DateColumn[dataIndexes[index]] = (DateTime)values[index];

                        break;

                    case BaseType.Boolean:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                            _BooleanColumn[dataIndexes[index]] = (Boolean)values[index];

                        break;
                }
                    
                if (charted) Series.EndUpdate();

                SetChanged(Changed);
                Redraw();
            }

            /// <summary>
            /// Sets baseline values rather than edits, using the typed column's SetOriginalValue.
            /// Each visible cell is invalidated so the grid repaints it. Each data index is passed
            /// to AddLiveIndex whether it is visible or not. Loop bounds and type rules are the
            /// same as in SetValues.
            /// </summary>
            public override void SetOriginalValues(Int32[] dataIndexes, Int32[] viewIndexes, Object[] values)
            {

                Boolean charted = HasCharted;

                if (charted) Series.BeginUpdate();

                switch (BaseType)
                {
                    case BaseType.Numeric:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                        {

                            _NumericColumn.SetOriginalValue(dataIndexes[index], (Double)values[index]);
                            if (viewIndexes[index] > -1)
                            {

                                InvalidateCell(Index, viewIndexes[index]);

                                // The chart point is updated from the value just stored, and NaN
                                // again gives a null point.
                                if (charted)
                                    if (!_NumericColumn[dataIndexes[index]].Equals(Double.NaN))
                                        Series[viewIndexes[index]].Y = _NumericColumn[dataIndexes[index]];
                                    else
                                        Series.SetNull(viewIndexes[index]);

                            }

                            AddLiveIndex(dataIndexes[index]);

                        }

                        break;

                    case BaseType.String:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                        {

                            _StringColumn.SetOriginalValue(dataIndexes[index], (String)values[index]);
                            if (viewIndexes[index] > -1) InvalidateCell(Index, viewIndexes[index]);

                            AddLiveIndex(dataIndexes[index]);
                        }

                        break;

                    case BaseType.DateTime:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                        {

                            _DateColumn.SetOriginalValue(dataIndexes[index], (DateTime)values[index]);
                            if (viewIndexes[index] > -1) InvalidateCell(Index, viewIndexes[index]);

                            AddLiveIndex(dataIndexes[index]);
                        }

                        break;

                    case BaseType.Boolean:

                        for (Int32 index = 0; index < dataIndexes.Length && index < values.Length; index++)
                        {

                            _BooleanColumn.SetOriginalValue(dataIndexes[index], (Boolean)values[index]);
                            if (viewIndexes[index] > -1) InvalidateCell(Index, viewIndexes[index]);

                            AddLiveIndex(dataIndexes[index]);
                        }

                        break;
                }
                
                if (charted) Series.EndUpdate();

                SetChanged(Changed);
                Redraw();
            }

            /// <summary>
            /// Returns the value from the typed column that matches BaseType, boxed; any other base
            /// type gives null.
            /// </summary>
            public override Object GetValue(Int32 index)
            {

                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return _NumericColumn[index];

                    case BaseType.String:
                        return _StringColumn[index];

                    case BaseType.DateTime:
                        return _DateColumn[index];

                    case BaseType.Boolean:
                        return _BooleanColumn[index];

                    default:
                        return null;
                }
            }

            /// <summary>
            /// Each type's own missing-value test decides, and for strings the column itself judges
            /// the value. Any other base type counts as not missing.
            /// </summary>
            public override Boolean IsMissing(Int32 index)
            {

                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return _NumericColumn[index].IsMissing();

                    case BaseType.String:
                        return _StringColumn.IsMissing(_StringColumn[index]);

                    case BaseType.DateTime:
                        return _DateColumn[index].IsMissing();

                    case BaseType.Boolean:
                        return _BooleanColumn[index].IsMissing();

                    default:
                        return false;
                }
            }

            /// <summary>
            /// Commits the pending edits in the typed column before the base class handles the
            /// commit with the given reason.
            /// </summary>
            public override void CommitValues(String reason)
            {

                _RevertibleValues.Commit();

                base.CommitValues(reason);
            }

            public override Boolean ValuesChanged
            {
                get
                {
                    return _RevertibleValues.Changed;
                }
            }

            public override Boolean HasValueChanged(Int32 index)
            {
                return _RevertibleValues.HasChanged(index);
            }

            /// <summary>
            /// The value a row held before its pending edit, taken from the typed column; any other
            /// base type gives null.
            /// </summary>
            public override object GetOldValue(Int32 index)
            {

                switch (BaseType)
                {
                    case BaseType.Numeric:
                        return _NumericColumn.OldValue(index);

                    case BaseType.String:
                        return _StringColumn.OldValue(index);

                    case BaseType.DateTime:
                        return _DateColumn.OldValue(index);

                    case BaseType.Boolean:
                        return _BooleanColumn.OldValue(index);

                    default:
                        return null;
                }
            }

            /// <summary>
            /// Undoes the edit of one row. viewIndex addresses the row in the column, and rowIndex
            /// plus offset addresses the chart point, so with rowIndex 4 and offset 2, point 6 is
            /// reset. For numeric columns the old value is read and plotted first, before Revert
            /// below restores it in the column.
            /// </summary>
            public override void RevertValue(Int32 viewIndex, Int32 rowIndex, Int32 offset)
            {

                if (HasCharted)
                {
                    switch (BaseType)
                    {
                        case BaseType.Numeric:
                        case BaseType.DateTime:

                            if (_NumericColumn.HasChanged(viewIndex))
                            {

                                var value = _NumericColumn.OldValue(viewIndex);

                                // A NaN old value is plotted as 0 here, not as the null point that
                                // SetValues uses.
                                Series[rowIndex + offset].Y = !value.Equals(Double.NaN) ? value : 0;

                            }

                            break;
                    }
                }

                _RevertibleValues.Revert(viewIndex);

                Redraw(rowIndex);
                SetChanged(Changed);
            }

            /// <summary>
            /// Reverts all pending edits first, then copies the restored numbers into the chart in
            /// order. The column value at viewIndexes[0] goes to point 0, viewIndexes[1] to point
            /// 1, and so on, so for viewIndexes [5, 7], points 0 and 1 get the values of rows 5 and
            /// 7. NaN again becomes 0. The grid is then refreshed as a whole rather than cell by
            /// cell.
            /// </summary>
            public override void RevertAllValues(List<Int32> viewIndexes)
            {

                _RevertibleValues.RevertAll();

                if (HasCharted)
                {

                    Int32 idx;
                    switch (BaseType)
                    {
                        case BaseType.Numeric:
                        case BaseType.DateTime:

                            idx = 0;
                            foreach (var value in viewIndexes.Select(viewIdx => _NumericColumn[viewIdx]))
                            {

                                Series[idx].Y = !value.Equals(Double.NaN) ? value : 0;

                                idx++;
                            }

                            break;
                    }
                }

                DataGridView.Refresh();

                SetChanged(Changed);
            }

            public StructureColumnType ColumnType
            {
                get
                {
                    return _Column.ColumnType;
                }
            }

            /// <summary>
            /// Only the typed accessor that matches BaseType returns an object, because the
            /// constructor sets just that one field.
            /// </summary>
            public StructureNumericColumn NumericColumn
            {
                get
                {
                    return _NumericColumn;
                }
            }

            public StructureStringColumn StringColumn
            {
                get
                {
                    return _StringColumn;
                }
            }

            public StructureDateColumn DateColumn
            {
                get
                {
                    return _DateColumn;
                }
            }

            public StructureBooleanColumn BooleanColumn
            {
                get
                {
                    return _BooleanColumn;
                }
            }

            public override Int32 Size
            {
                get
                {
                    return _Size;
                }
            }

            /// <summary>
            /// Built once during construction from the column's name, description, data type and
            /// column type, one per line.
            /// </summary>
            public String ToolTipText
            {
                get
                {
                    return _ToolTipText;
                }
            }
            #endregion

            #region Private Methods

            private void InitToolTipText()
            {

                var buffer = new StringBuilder(256);

                buffer.AppendLine(@"Name: " + _Column.Name);
                buffer.AppendLine(@"Description: " + _Column.Description);
                buffer.AppendLine($"Data type: {_Column.BaseType}");
                buffer.AppendLine($"Column type: {_Column.ColumnType}");

                _ToolTipText = buffer.ToString();
            }

            /// <summary>
            /// Applies the source column's name, header and value type to the grid column. The
            /// width is set to 120 except for index columns, and then to 136 for any DateTime
            /// column. So an index column of DateTime base type still gets 136, while an index
            /// column of another type keeps the width it already had.
            /// </summary>
            private void Initialize()
            {

                Name = _Column.Name;
                HeaderText = _Column.DisplayName;
                if (ColumnType != StructureColumnType.Index)
                {
                    Width = 120;
                }

                // The chart series, when there is one, gets the same display name as the header.
                if (HasChart) Series.Title = _Column.DisplayName;

                switch (BaseType)
                {
                    case BaseType.Numeric:
                        ValueType = typeof(Double);
                        break;

                    case BaseType.String:
                        ValueType = typeof(String);
                        break;

                    case BaseType.DateTime:
                        ValueType = typeof(DateTime);
                        Width = 136;
                        break;

                    case BaseType.Boolean:
                        ValueType = typeof(Boolean);
                        break;
                }

                // A dated copy of the model is read-only. Otherwise the column is editable only
                // when Permission includes the Write flag.
                Boolean datedCopy = new ModelUri(ModelUri).IsDatedCopy;

                ReadOnly = datedCopy ? true : (Permission & Permission.Write) != Permission.Write;

                InitToolTipText();
            }
            #endregion

            #region Public Constructors

            /// <summary>
            /// Copies model and range details from the series into Properties, picks and prepares
            /// the typed column, and caches the size. It then sets up statuses when they are given
            /// and runs Initialize last, after these values are in place.
            /// </summary>
            public ColumnInfo(StructuredSeries data, StructuredSeriesColumn column, StructureNumericColumn statuses, Series series)
                 : base(column.BaseType, column, series)
            {

                Properties.SetValue("ModelUri", data.ModelUri);
                Properties.SetValue("ModelName", data.ModelName);
                Properties.SetValue("ModelDescription", data.ModelDescription);

                Properties.SetValue("RangeUri", data.RangeUri);
                Properties.SetValueAsInteger("Permissions", (Int32)data.Permission);

                _Definition = data.Definition;
                _Column = column;

                switch (_Column.BaseType)
                {
                    case BaseType.Numeric:
                        _NumericColumn = _Column.NumericColumn;
                        // Making the column revertible lets CommitValues, the revert methods and
                        // the change checks work through _RevertibleValues.
                        _NumericColumn.Revertible = true;

                        _RevertibleValues = _NumericColumn;

                        break;

                    case BaseType.String:
                        _StringColumn = _Column.StringColumn;
                        _StringColumn.Revertible = true;

                        _RevertibleValues = _StringColumn;

                        break;

                    case BaseType.DateTime:
                        // An index column of DateTime type takes its values from IndexColumn
                        // rather than DateColumn.
                        _DateColumn = _Column.ColumnType == StructureColumnType.Index ?
                                      _Column.IndexColumn : _Column.DateColumn;

                        _DateColumn.Revertible = true;

                        _RevertibleValues = _DateColumn;

                        break;

                    case BaseType.Boolean:
                        _BooleanColumn = _Column.BooleanColumn;
                        _BooleanColumn.Revertible = true;

                        _RevertibleValues = _BooleanColumn;

                        break;
                }

                _Size = _Column.Size;

                // Statuses are optional. When given, their data is wrapped in a new NumericSeries
                // and passed to InitializeStatuses.
                if (statuses != null)
                    InitializeStatuses(new NumericSeries { Data = statuses.Data }, null);

                Initialize();
            }
            #endregion

        }
        #endregion

    }
}
