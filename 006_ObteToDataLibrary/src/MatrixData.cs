using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    /// <summary>
    /// Represents a matrix data set.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("7ee1e7e9-d6c9-4ca9-a287-e93898e8faee")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_MatrixData))]
    [XmlType("VeldeliaMatrixData", Namespace = "java:com.lorvidex.data")]
    public class MatrixData : IEntity<MatrixData>, ICloneable<MatrixData>, IDataProperties, IReadOnlyPermission,
                              IReadOnlyUri, _MatrixData
    {
        #region public methods

        /// <summary>
        /// Converts matrix data into a <see cref="DataTable"/> object.
        /// </summary>
        /// <returns>A data table.</returns>
        public DataTable ToDataTable()
        {
            var dt = new DataTable()
                     {
                         TableName = nameof(MatrixData),
                         MinimumCapacity = Size
                     };

            int rows = _RowNames?.Count ?? 0;
            int cols = _ColumnNames?.Count ?? 0;

            // The first column holds the row names and is headed by the display name, or by the
            // model URI when no display name is set.
            dt.Columns.Add(new DataColumn(DisplayName, typeof(string)));

            foreach (string column in _ColumnNames ?? Enumerable.Empty<string>())
            {
                dt.Columns.Add(new DataColumn(column, typeof(double)));
            }

            // The row count comes from the row names, not from the value count, so the names
            // decide how many rows the table gets.
            for (var row = 0; row < rows; row++)
            {
                DataRow dr = dt.NewRow();

                dr[0] = _RowNames[row];

                for (var col = 0; col < cols; col++)
                {
                    // Values are stored row by row, so with 3 columns the cell at row 1, column 2
                    // is at index 1 * 3 + 2 = 5.
                    double value = _Values[row * cols + col];

                    // Negative infinity is left out, so that cell keeps its DBNull default instead
                    // of a number.
                    if (double.IsNegativeInfinity(value))
                    {
                        continue;
                    }

                    // The offset of one is needed because column 0 holds the row name.
                    dr[col + 1] = value;
                }

                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Converts matrix data into a <see cref="DataSet"/> object.
        /// </summary>
        /// <returns>A data set.</returns>
        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        /// <inheritdoc />
        public string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <inheritdoc />
        public void FromXml(string xml)
        {
            // This replaces values, names and properties in place. Tag is never touched by Reset
            // or CopyFrom, so it survives the load.
            CopyFrom(BaseGlobals.ConvertFromXml<MatrixData>(xml));
        }

        /// <inheritdoc />
        public string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <inheritdoc />
        public void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<MatrixData>(json));
        }

        /// <inheritdoc />
        public MatrixData Clone()
        {
            // Tag is not carried over, because CopyFrom never copies it.
            var instance = new MatrixData();
            CopyTo(instance);
            return instance;
        }

        /// <inheritdoc />
        public void CopyFrom(MatrixData matrixData)
        {
            // Reset runs first so that a member which is null in the source ends up null here
            // instead of keeping its previous content. The argument must not be null.
            Reset();

            if (matrixData.Values != null)
            {
                Values = matrixData.Values.Clone();
            }

            if (matrixData.ColumnNames != null)
            {
                ColumnNames = matrixData.ColumnNames.Clone();
            }

            if (matrixData.RowNames != null)
            {
                RowNames = matrixData.RowNames.Clone();
            }

            if (matrixData.Properties != null)
            {
                // When the source has no properties, Reset has already left an empty property set
                // here.
                Properties = matrixData.Properties.Clone();
            }
        }

        /// <inheritdoc />
        public void CopyTo(MatrixData matrixData)
        {
            matrixData.CopyFrom(this);
        }

        #endregion

        #region public properties

        /// <inheritdoc />
        [XmlIgnore]
        public BaseType BaseType => (BaseType)Properties.GetValueAsInteger(nameof(BaseType), 70);

        /// <inheritdoc />
        [XmlIgnore]
        public DataResultType ResultType => (DataResultType)Properties.GetValueAsInteger(nameof(ResultType));

        /// <inheritdoc />
        [XmlIgnore]
        public AccessorType AccessorType => (AccessorType)Properties.GetValueAsInteger("AccessType");

        /// <inheritdoc />
        [XmlIgnore]
        public Permission Permission => (Permission)Properties.GetValueAsInteger("Permissions");

        /// <inheritdoc />
        [XmlIgnore]
        public string PermissionText => Permission.GetPermissionText();

        /// <inheritdoc />
        public bool HasPermission(Permission permission)
        {
            // True only when every flag in the argument is set, and an argument with no flags
            // always gives true.
            return (Permission & permission) == permission;
        }

        /// <inheritdoc />
        [XmlIgnore]
        public bool ReadOnly => !Permission.HasFlag(Permission.Write);

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelUri => Properties.GetValue(nameof(ModelUri), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string AliasUri => Properties.GetValue(nameof(AliasUri), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelName => Properties.GetValue(nameof(ModelName), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string ModelDescription => Properties.GetValue(nameof(ModelDescription), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string CurrencyProvider => Properties.GetValue(nameof(CurrencyProvider), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string Currency => Properties.GetValue(nameof(Currency), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string Unit => Properties.GetValue(nameof(Unit), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string TimeZone => Properties.GetTimeZone();

        /// <inheritdoc />
        [XmlIgnore]
        public string ServerTimeZone => Properties.GetServerTimeZone();

        /// <inheritdoc />
        [XmlIgnore]
        string IDataProperties.FullRangeUri => Properties.GetValue(nameof(IDataProperties.FullRangeUri), true);

        /// <inheritdoc />
        [XmlIgnore]
        public string DisplayName => Properties.Contains(nameof(DisplayName))
                                         ? Properties.GetValue(nameof(DisplayName), true)
                                         : ModelUri;

        /// <inheritdoc />
        [XmlIgnore]
        public DateTime OnDate => UriBase.GetFragmentAsDateTime(ModelUri, 3).Date;

        /// <inheritdoc />
        [XmlIgnore]
        string IDataProperties.RequestedRangeUri => Properties.GetValue(nameof(IDataProperties.RequestedRangeUri), true);

        /// <inheritdoc />
        [XmlIgnore]
        string IDataProperties.RangeUri
        {
            // This instance never exposes a range URI, and assigned values are discarded.
            get => null;
            set { }
        }

        /// <inheritdoc />
        [XmlIgnore]
        RangeUri IDataProperties.Range => null;

        /// <inheritdoc />
        [XmlIgnore]
        string IReadOnlyUri.Uri => ModelUri;

        /// <summary>
        /// The local properties.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties
        {
            // A data contract deserializer skips constructors and field initializers, so the field
            // can be null here. Creating it on first access means this getter never returns null,
            // even after null has been assigned.
            get => _Properties ?? (_Properties = new DataProperties());
            set => _Properties = value;
        }

        #endregion

        #region public properties

        /// <summary>
        /// The matrix values.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public NumericVector Values
        {
            get => _Values;
            set => _Values = value;
        }

        /// <summary>
        /// The matrix column names.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public StringCollection ColumnNames
        {
            get => _ColumnNames;
            set => _ColumnNames = value;
        }

        /// <summary>
        /// The matrix row names.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public StringCollection RowNames
        {
            get => _RowNames;
            set => _RowNames = value;
        }

        /// <summary>
        /// The matrix size.
        /// </summary>
        [XmlIgnore]
        public int Size => _Values?.Size ?? 0;

        /// <summary>
        /// The matrix column count.
        /// </summary>
        [XmlIgnore]
        public int ColumnCount => _ColumnNames?.Count ?? 0;

        /// <summary>
        /// The matrix row count.
        /// </summary>
        [XmlIgnore]
        public int RowCount => _RowNames?.Count ?? 0;

        /// <summary>
        /// Gets a value indicating whether the matrix has data.
        /// </summary>
        [XmlIgnore]
        public bool HasData => HasColumns && HasRows && HasValues && ColumnCount * RowCount == Size;

        /// <summary>
        /// Gets a value indicating whether the matrix has values.
        /// </summary>
        [XmlIgnore]
        public bool HasValues => _Values is { Size: > 0 };

        /// <summary>
        /// Gets a value indicating whether the matrix has column names.
        /// </summary>
        [XmlIgnore]
        public bool HasColumns => _ColumnNames is { Count: > 0 };

        /// <summary>
        /// Gets a value indicating whether the matrix has row names.
        /// </summary>
        [XmlIgnore]
        public bool HasRows => _RowNames is { Count: > 0 };

        /// <summary>
        /// Gets a value indicating whether the matrix has properties.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties => _Properties is { Count: > 0 };

        #endregion

        #region public methods

        /// <summary>
        /// Gets the index of the item specified by the arguments.
        /// </summary>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <returns>The index of the value.</returns>
        public int IndexOf(int columnIndex, int rowIndex)
        {
            // Column count is the row stride. With 4 columns, column 1 of row 2 maps to 2 * 4 + 1
            // = 9.
            return rowIndex * ColumnCount + columnIndex;
        }

        /// <summary>
        /// Gets the index of the item specified by the arguments.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        /// <param name="rowName">The row name.</param>
        /// <returns>The index of the value.</returns>
        public int IndexOf(string columnName, string rowName)
        {
            // Name lookups use the same row-major layout as the numeric overload. An unknown name
            // gives -1.
            int rowIndex = RowNames.IndexOf(rowName, true);
            int columnIndex = ColumnNames.IndexOf(columnName, true);
            return rowIndex < 0 || columnIndex < 0 ? -1 : rowIndex * ColumnCount + columnIndex;
        }

        /// <summary>
        /// Gets or sets the matrix value at the index specified by the arguments.
        /// </summary>
        /// <param name="index">The value index.</param>
        [XmlIgnore]
        public double this[int index]
        {
            get => _Values[index];
            set => _Values[index] = value;
        }

        /// <summary>
        /// Gets or sets the matrix value at the index specified by the column and row index.
        /// </summary>
        /// <param name="columnIndex">The matrix column index.</param>
        /// <param name="rowIndex">The matrix row index.</param>
        [XmlIgnore]
        public double this[int columnIndex, int rowIndex]
        {
            get => _Values[IndexOf(columnIndex, rowIndex)];
            set => _Values[IndexOf(columnIndex, rowIndex)] = value;
        }

        /// <summary>
        /// Gets or sets the matrix value at the index specified by the column and row name.
        /// </summary>
        /// <param name="columnName">The matrix column name.</param>
        /// <param name="rowName">The matrix row name.</param>
        [XmlIgnore]
        public double this[string columnName, string rowName]
        {
            get => _Values[IndexOf(columnName, rowName)];
            set => _Values[IndexOf(columnName, rowName)] = value;
        }

        #endregion

        #region initialize matrix data

        /// <summary>
        /// Initializes a new <see cref="MatrixData"/> instance.
        /// </summary>
        /// <overloads>
        /// Initializes a new <see cref="MatrixData"/> instance.
        /// </overloads>
        public MatrixData()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="MatrixData"/> instance.
        /// </summary>
        /// <param name="columnNames">The matrix column names.</param>
        /// <param name="rowNames">The matrix row names.</param>
        public MatrixData(StringCollection columnNames, StringCollection rowNames)
            : this(columnNames, rowNames, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="MatrixData"/> instance.
        /// </summary>
        /// <param name="columnNames">The matrix column names.</param>
        /// <param name="rowNames">The matrix row names.</param>
        /// <param name="values">The matrix values.</param>
        public MatrixData(StringCollection columnNames, StringCollection rowNames, NumericVector values)
        {
            // Null arguments are replaced by empty collections below. The parameterless
            // constructor leaves these fields null instead. The value count is not checked against
            // columns times rows here, but HasData reports a mismatch.
            _ColumnNames = columnNames;
            _RowNames = rowNames;
            _Values = values;

            //
            // check column names and create an empty instance if it doesn't exist
            //
            if (_ColumnNames is null)
            {
                _ColumnNames = new StringCollection();
            }

            //
            // check row names and create an empty instance if it doesn't exist
            //
            if (_RowNames is null)
            {
                _RowNames = new StringCollection();
            }

            //
            // check values and create an empty instance if it doesn't exist
            //
            if (_Values is null)
            {
                _Values = new NumericVector();
            }
        }

        #endregion

        private NumericVector  _Values;
        private StringCollection _ColumnNames;
        private StringCollection _RowNames;
        private DataProperties _Properties = new DataProperties();

        #region interface implementations

        /// <inheritdoc />
        [XmlIgnore]
        public bool Changed => _Values is { Changed: true };

        /// <summary>
        /// Commits changes made to the matrix values.
        /// </summary>
        public void Commit()
        {
            // Without values this does nothing.
            _Values?.Commit();
        }

        /// <summary>
        /// Reverts all changes back to the original state.
        /// </summary>
        public void RevertAll()
        {
            // Only the values are reverted; names and properties keep their current state.
            _Values?.RevertAll();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Determines if the specified <paramref name="matrix"/> object is comparable to this instance.
        /// </summary>
        /// <param name="matrix">The <see cref="MatrixData"/> to compare.</param>
        /// <returns>If the <paramref name="matrix"/> is comparable to this instance it returns <b><c>true</c></b>, otherwise <b><c>false</c></b>.</returns>
        public virtual bool IsComparable(MatrixData matrix)
        {
            // A null matrix, or either side without consistent data, gives false. Counts are
            // compared before the names, and the names must match in the same order using the
            // default string equality, which is case-sensitive.
            return matrix is { HasData: true } && HasData &&
                   ColumnCount == matrix.ColumnCount &&
                   RowCount == matrix.RowCount &&
                   ColumnNames.SequenceEqual(matrix.ColumnNames) &&
                   RowNames.SequenceEqual(matrix.RowNames);
        }

        /// <summary>
        /// Determines whether the specified matrix is comparable to this instance and if the values sequential equal.
        /// </summary>
        /// <param name="matrix">The matrix to comare.</param>
        /// <returns>If the specified <paramref name="matrix"/> is comparable to this instance and if the values sequential equal, returns <b><c>true</c></b>, otherwise <b><c>false</c></b>.</returns>
        public virtual bool SequenceEquals(MatrixData matrix)
        {
            // Values are only compared once both grids are comparable, and HasData there
            // guarantees that both value vectors exist.
            return IsComparable(matrix) && Values.SequenceEquals(matrix.Values);
        }

        #endregion

        private object _Tag;

        #region _Object interface implementation

        /// <inheritdoc />
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Resets all internal data
        /// </summary>
        protected internal void Reset()
        {
            // Properties get a new empty set rather than null. Tag is left as it is.
            _Values = null;
            _ColumnNames = null;
            _RowNames = null;
            _Properties = new DataProperties();
        }

        #endregion
    }
}
