/*
 * Holds a series as a definition, a set of typed columns that share row positions, and a property
 * bag. Metadata such as permissions, URIs and names is read from that bag by key. It exports to a
 * DataTable or DataSet, sorts every column in place by the date index column, and round-trips
 * through XML or JSON by deserializing into a new instance and copying from it. Slicing, resizing,
 * appending and overlaying are handed to StructureRescaler. Many members assume equal column
 * lengths, which IsValid checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
    [Serializable]
    [DataContract]
    [Guid("C020257F-AA38-4F62-BC38-9F93295A1573")]
    [ComDefaultInterface(typeof(_StructuredSeries))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "VeldeliaStructuredSeries", Namespace = "java:com.lorvidex.data")]
    public class StructuredSeries : IDataProperties, IReadOnlyPermission, IReadOnlyUri, IEntity<StructuredSeries>, IReadOnlyEntity<StructuredSeries>, ICloneable<StructuredSeries>, ICopyable<StructuredSeries>, IReplicable, IDataView, _StructuredSeries
    {
        private StructureDefinition _Definition;
        private StructuredSeriesColumns _Columns;
        private DataProperties _Properties;

        /// <summary>
        /// Assigned only by the RangeUri setter; while null, RangeUri returns the default range.
        /// </summary>
        private RangeUri _Range;
        /// <summary>
        /// Opaque slot for the caller; it is not serialized and CopyFrom does not copy it.
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Returns an empty table with no schema when there are no columns, and the schema with no
        /// rows when column sizes differ.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable dataTable = new DataTable
            {
                TableName = "StructuredSeries",
            };

            if (!HasColumns)
                return dataTable;

            // Headers come from DisplayName in column order; two columns with the same DisplayName
            // make Add throw a DuplicateNameException.
            foreach (var column in Columns)
                dataTable.Columns.Add(new DataColumn(column.DisplayName, column.BaseType.GetValueType()));

            if (!IsValid())
                return dataTable;

            for (int i = 0; i < Size; i++)
            {
                DataRow dataRow = dataTable.NewRow();

                // Cell c goes to column c by position, matching the header order; null values are
                // stored as DBNull.Value, the null marker a DataTable expects.
                for (int c = 0; c < _Columns.Count; c++)
                    dataRow[c] = _Columns[c][i] ?? DBNull.Value;

                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        public DataSet ToDataSet() => ToDataTable().AsDataSet();

        /// <summary>
        /// Reorders every column by the dates of the first index column, and does nothing when
        /// there is none. Array.Sort(keys, items) sorts a copy of the dates and carries the
        /// original positions along, so i[j] is the original row that lands at position j. For
        /// example, dates [Mar, Jan, Feb] give sorted [Jan, Feb, Mar] and i = [1, 2, 0]. Array.Sort
        /// is not stable, so rows with equal dates may change their relative order.
        /// </summary>
        public void Sort()
        {
            StructuredSeriesColumn column = GetIndexColumn();

            if (column == null)
                return;

            StructureDateColumn dateIndex = column.IndexColumn;
            DateTime[] sorted = (DateTime[])dateIndex.Data.Clone();
            int[] i = Enumerable.Range(0, sorted.Length).ToArray();

            Array.Sort(sorted, i);

            // When the dates are already ascending, no column data is rebuilt.
            if (sorted.SequenceEqual(dateIndex.Data))
                return;

            // One typed buffer per column, chosen by BaseType with the same switch used below; any
            // type other than DateTime, Numeric or Boolean is handled as string.
            var list = new List<object>();

            for (int n = 0; n < Columns.Count; n++)
            {
                switch (Columns[n].BaseType)
                {
                    case BaseType.DateTime:
                        list.Add(new List<DateTime>(sorted.Length));
                        continue;
                    case BaseType.Numeric:
                        list.Add(new List<double>(sorted.Length));
                        continue;
                    case BaseType.Boolean:
                        list.Add(new List<bool>(sorted.Length));
                        continue;
                    default:
                        list.Add(new List<string>(sorted.Length));
                        continue;
                }
            }

            // Row j of each buffer takes original row i[j]; the index column takes sorted[j]
            // directly, which is the same date.
            for (int j = 0; j < sorted.Length; j++)
            {
                for (int n = 0; n < _Columns.Count; n++)
                {
                    var col = _Columns[n];

                    switch (col.BaseType)
                    {
                        case BaseType.DateTime:
                            ((List<DateTime>)list[n]).Add(col.ColumnType == StructureColumnType.Index ? sorted[j] : col.DateColumn[i[j]]);
                            continue;
                        case BaseType.Numeric:
                            ((List<double>)list[n]).Add(col.NumericColumn[i[j]]);
                            continue;
                        case BaseType.Boolean:
                            ((List<bool>)list[n]).Add(col.BooleanColumn[i[j]]);
                            continue;
                        default:
                            ((List<string>)list[n]).Add(col.StringColumn[i[j]]);
                            continue;
                    }
                }
            }

            // Replaces each column's Data array. DateTime covers both the index column and plain
            // date columns, so ColumnType chooses which array to set.
            for (int n = 0; n < _Columns.Count; n++)
            {
                var col = _Columns[n];

                switch (col.BaseType)
                {
                    case BaseType.DateTime:
                        if (col.ColumnType == StructureColumnType.Index)
                            col.IndexColumn.Data = ((List<DateTime>)list[n]).ToArray();
                        else
                            col.DateColumn.Data = ((List<DateTime>)list[n]).ToArray();

                        continue;
                    case BaseType.Numeric:
                        col.NumericColumn.Data = ((List<double>)list[n]).ToArray();
                        continue;
                    case BaseType.Boolean:
                        col.BooleanColumn.Data = ((List<bool>)list[n]).ToArray();
                        continue;
                    default:
                        col.StringColumn.Data = ((List<string>)list[n]).ToArray();
                        continue;
                }
            }
        }

        /// <summary>
        /// Only the definition, columns and properties come back through FromXml or FromJson,
        /// because they go through CopyFrom; the range and Tag of this instance stay as they were.
        /// </summary>
        public string ToXml() => BaseGlobals.ConvertToXml(this);

        public void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<StructuredSeries>(xml));

        public string ToJson() => BaseGlobals.ConvertToJson(this);

        public void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<StructuredSeries>(json));

        /// <summary>
        /// The clone gets copies of the definition, columns and properties through CopyFrom; its
        /// range and Tag are not set.
        /// </summary>
        public StructuredSeries Clone()
        {
            var clone = new StructuredSeries();

            CopyTo(clone);

            return clone;
        }

        /// <summary>
        /// Replaces all three parts with clones, or with fresh empty objects when the source has
        /// none, so the two series never share these parts. A null series throws.
        /// </summary>
        public void CopyFrom(StructuredSeries series)
        {
            _Definition = series.Definition != null ? series.Definition.Clone() : new StructureDefinition();
            _Columns = series.HasColumns ? series.Columns.Clone() : new StructuredSeriesColumns();
            _Properties = series.HasProperties ? series.Properties.Clone() : new DataProperties();
        }

        public void CopyTo(StructuredSeries series) => series.CopyFrom(this);

        /// <summary>
        /// Range extraction, resizing, appending, prepending and overlaying all pass this series to
        /// StructureRescaler together with the arguments.
        /// </summary>
        public virtual StructuredSeries GetSeries(int from, int to, RescalingOption options = RescalingOption.None)
        {
            return StructureRescaler.GetSeries(this, from, to, options);
        }

        public virtual StructuredSeriesColumns GetColumns(int from, int to, RescalingOption options = RescalingOption.None)
        {
            return StructureRescaler.GetColumns(this, from, to, options);
        }

        public virtual object[] GetValues(int from, int to, RescalingOption options = RescalingOption.None)
        {
            return StructureRescaler.GetValues(this, from, to, options);
        }

        public virtual void Resize(int size) => StructureRescaler.Resize(this, size);

        public void Append(StructuredSeries series) => StructureRescaler.Append(this, series);

        public void Append(params object[] values) => StructureRescaler.Append(this, values);

        public void Prepend(StructuredSeries series) => StructureRescaler.Prepend(this, series);

        public void Prepend(params object[] values) => StructureRescaler.Prepend(this, values);

        public virtual void Overlay(StructuredSeries series, int length) => StructureRescaler.Overlay(this, series, length);

        /// <summary>
        /// The rescaler takes sourceIndex right after this series and destinationIndex after the
        /// other series.
        /// </summary>
        public virtual void Overlay(StructuredSeries series, int sourceIndex, int destinationIndex, int length) => StructureRescaler.Overlay(this, sourceIndex, series, destinationIndex, length);

        #region Attributes

        /// <summary>
        /// Each attribute in this region is computed from Properties on every read and is
        /// XmlIgnore, so it changes with the property bag and is not serialized separately.
        /// </summary>
        [XmlIgnore]
        public BaseType BaseType => (BaseType)Properties.GetValueAsInteger("BaseType", 160);

        [XmlIgnore]
        public DataResultType ResultType => (DataResultType)Properties.GetValueAsInteger("ResultType");

        [XmlIgnore]
        public AccessorType AccessorType => BaseGlobals.GetAccessorType(Properties.GetValue("AccessClass", true));

        [XmlIgnore]
        public string FullRangeUri => Properties.GetValue("FullRangeUri", true);

        [XmlIgnore]
        public string RequestedRangeUri => Properties.GetValue("RequestedRangeUri", true);

        [XmlIgnore]
        public string ServerTimeZone => Properties.GetServerTimeZone();

        [XmlIgnore]
        public string TimeZone => Properties.GetTimeZone();

        [XmlIgnore]
        public Permission Permission => (Permission)Properties.GetValueAsInteger("Permissions");

        [XmlIgnore]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>
        /// True only when every requested bit is set in Permissions; asking for Write when that bit
        /// is missing gives false, and passing zero gives true.
        /// </summary>
        public bool HasPermission(Permission permission) => (Permission & permission) == permission;

        /// <summary>
        /// Depends only on the Write flag.
        /// </summary>
        [XmlIgnore]
        public bool ReadOnly => !Permission.HasFlag(Permission.Write);

        string IReadOnlyUri.Uri => ModelUri;

        [XmlIgnore]
        public string ModelUri => Properties.GetValue("ModelUri", true);

        [XmlIgnore]
        public string AliasUri => Properties.GetValue("AliasUri", true);

        [XmlIgnore]
        public string ModelName => Properties.GetValue("ModelName", true);

        [XmlIgnore]
        public string ModelDescription => Properties.GetValue("ModelDescription", true);

        /// <summary>
        /// Falls back to ModelUri only when the key is absent; a key that is present but holds an
        /// empty value is returned as it is.
        /// </summary>
        [XmlIgnore]
        public string DisplayName => Properties.Contains("DisplayName") ? Properties.GetValue("DisplayName", true) : ModelUri;

        #endregion Attributes

        #region Members

        [XmlElement(IsNullable = true)]
        [DataMember]
        public StructureDefinition Definition
        {
            // Created on first read, so the getter never returns null; assigning null only defers
            // creation to the next read.
            get => _Definition ?? (_Definition = new StructureDefinition());
            set => _Definition = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public StructuredSeriesColumns Columns
        {
            get => _Columns ?? (_Columns = new StructuredSeriesColumns());
            set => _Columns = value;
        }

        /// <summary>
        /// Reads the field directly, so checking for columns does not create a collection.
        /// </summary>
        [XmlIgnore]
        public bool HasColumns => _Columns != null && _Columns.Count > 0;

        [XmlElement("RangeURI", IsNullable = true)]
        [DataMember(Name = "RangeURI")]
        public string RangeUri
        {
            get => _Range == null ? ObteTo.Gdm.Base.RangeUri.GetDefault() : _Range.GetUri();
            set
            {
                // Merges the new range with Properties, using the kind parsed from the value.
                // Columns are converted to the server time zone only if they exist at this point,
                // so setting the range before columns are added converts nothing.
                _Range = ObteTo.Gdm.Base.RangeUri.Merge(Properties, value, ObteTo.Gdm.Base.RangeUri.GetKind(value), true);

                if (!HasColumns || !this.IsLocalTimeZoneDiff())
                    return;

                var tz = ((IDataProperties)this).GetServerTimeZone();

                foreach (var col in Columns)
                {
                    // A column with a DateColumn is converted through it, and its IndexColumn is
                    // then skipped.
                    if (col.DateColumn != null)
                        col.DateColumn.Data = col.DateColumn.Data.ToTimeZone(tz);
                    else if (col.IndexColumn != null)
                        col.IndexColumn.Data = col.IndexColumn.Data.ToTimeZone(tz);
                }
            }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties
        {
            // Lazily recreated, which also covers a null passed to the two-argument constructor.
            get => _Properties ?? (_Properties = new DataProperties());
            set => _Properties = value;
        }

        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        [XmlIgnore]
        public RangeUri Range => _Range;

        /// <summary>
        /// Zero when there is no column collection; otherwise GetDataSize on the collection decides
        /// the size.
        /// </summary>
        [XmlIgnore]
        public int Size => _Columns?.GetDataSize() ?? 0;

        /// <summary>
        /// The column is chosen first and the row second.
        /// </summary>
        [XmlIgnore]
        public object this[int columnIndex, int rowIndex]
        {
            get => Columns[columnIndex][rowIndex];
            set => Columns[columnIndex][rowIndex] = value;
        }

        [XmlIgnore]
        public bool Changed => _Columns != null && _Columns.HasDataChanged();

        /// <summary>
        /// Does nothing when no column collection exists.
        /// </summary>
        public void Commit() => _Columns?.Commit();
        public bool IsEmpty() => Size == 0;
        /// <summary>
        /// Compares the two definitions and then checks this series' columns against the other
        /// series' definition.
        /// </summary>
        public virtual bool IsIdentical(StructuredSeries series) => series != null && series.Definition.IsIdentical(Definition) && Columns.IsIdentical(series.Definition);
        public virtual bool IsComparable(StructuredSeries series) => series != null && IsIdentical(series) && Size == series.Size;

        /// <summary>
        /// Requires comparability first, then compares columns pairwise by position and stops at
        /// the first mismatch.
        /// </summary>
        public bool SequenceEquals(StructuredSeries series)
        {
            if (!IsComparable(series))
                return false;

            for (int i = 0; i < Columns.Count; i++)
            {
                if (!Columns[i].SequenceEquals(series.Columns[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A column counts as the index only when its IndexColumn is also non-null; the status
        /// column is matched by type alone.
        /// </summary>
        public bool HasIndexColumn() => Columns.Any(sc => sc.ColumnType == StructureColumnType.Index && sc.IndexColumn != null);

        public StructuredSeriesColumn GetIndexColumn() => Columns.FirstOrDefault(sc => sc.ColumnType == StructureColumnType.Index && sc.IndexColumn != null);

        public bool HasStatusColumn() => Columns.Any(sc => sc.ColumnType == StructureColumnType.Status);

        public StructuredSeriesColumn GetStatusColumn() => Columns.FirstOrDefault(sc => sc.ColumnType == StructureColumnType.Status);

        /// <summary>
        /// A series offers either date indexes, when it has an index column, or row indexes, never
        /// both.
        /// </summary>
        public bool HasDateIndexes() => HasIndexColumn();
        /// <summary>
        /// Gives an empty array when there is no index column.
        /// </summary>
        public DateTime[] GetDateIndexes() => GetIndexColumn()?.IndexColumn.Data ?? [];

        public bool HasRowIndexes() => !HasIndexColumn();

        [SuppressMessage("Major Code Smell", "S4049:Properties should be preferred", Justification = "<Pending>")]
        public int[] GetRowIndexes()
        {
            if (Size <= 0)
                return [];

            return new RangeUri($"range://1/{Size}", RangeKind.Vector).GetVectorIndexes();
        }

        /// <summary>
        /// These partition settings come from Definition, which is created on first read if
        /// missing.
        /// </summary>
        [XmlIgnore]
        public StructurePartitionType PartitionType => Definition.PartitionType;

        [XmlIgnore]
        public StructureUpdateStrategy UpdateStrategy => Definition.UpdateStrategy;

        [XmlIgnore]
        public int PartitionMaxSize => Definition.PartitionMaxSize;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion Members

        /// <summary>
        /// Clears properties and columns but keeps the definition and range.
        /// </summary>
        protected internal virtual void Reset()
        {
            _Properties = new DataProperties();
            _Columns = new StructuredSeriesColumns();
        }

        /// <summary>
        /// Clones the definition and discards any existing data, adding one empty column per
        /// definition column in the same order; it returns true with no checks, and a null
        /// definition throws.
        /// </summary>
        public bool Initialize(StructureDefinition definition)
        {
            _Definition = definition.Clone();
            _Columns = new StructuredSeriesColumns();

            foreach (var column in definition.Columns)
                _Columns.Add(new StructuredSeriesColumn(column));

            return true;
        }

        /// <summary>
        /// Check for uniformity of column sizes
        /// </summary>
        public bool IsValid()
        {
            // Uses the first column's size as the reference, so sizes [5, 5, 4] fail on the third
            // column; having no columns also counts as invalid.
            if (!HasColumns)
                return false;

            var size = Columns[0].Size;

            for (int i = 1; i < Columns.Count; i++)
            {
                if (Columns[i].Size != size)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The definition is not created here; the Definition getter creates it on first read.
        /// </summary>
        public StructuredSeries()
        {
            _Properties = new DataProperties();
            _Columns = new StructuredSeriesColumns();
        }

        public StructuredSeries(StructureDefinition definition)
            : this(definition, null)
        {
        }

        /// <summary>
        /// Columns are built from the definition before the properties are assigned; a null
        /// properties argument leaves HasProperties false until Properties is read.
        /// </summary>
        public StructuredSeries(StructureDefinition definition, DataProperties properties)
            : this()
        {
            Initialize(definition);
            _Properties = properties;
        }
    }
}
