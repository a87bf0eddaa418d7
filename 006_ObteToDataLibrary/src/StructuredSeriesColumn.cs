/*
 * Wraps one typed series column (date used as index, date, numeric, string or boolean) behind a
 * single object that also carries the column definition inherited from StructureColumnDefinition.
 * Typed properties keep BaseType and ColumnType in step with the column assigned, and Initialize
 * builds an empty typed column from a definition. Most data members test the private fields in the
 * fixed order index, date, numeric, string, boolean and forward to the first non-null one.
 * Serialization, cloning and sub-range extraction go through CopyFrom or Initialize. Metadata such
 * as permissions and URIs is read from the keyed Properties bag.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
    #region StructuredSeriesColumn (54)

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through the
    /// _StructuredSeriesColumn default interface, and the fixed Guid keeps its COM identity stable.
    /// </summary>
    [System.Serializable, DataContract]
    [Guid("E3505944-2849-4456-BF0C-83CF5E9723CB"), ComDefaultInterface(typeof(_StructuredSeriesColumn)), ClassInterface(ClassInterfaceType.None)]
    [XmlType(TypeName = "VeldeliaStructuredSeriesColumn", Namespace = "java:com.lorvidex.data")]
    public class StructuredSeriesColumn : StructureColumnDefinition, IEntity<StructuredSeriesColumn>, IReadOnlyEntity<StructuredSeriesColumn>, ICloneable<StructuredSeriesColumn>, ICopyable<StructuredSeriesColumn>, IReplicable, IDataProperties, IReadOnlyPermission, IReadOnlyUri, _StructuredSeriesColumn
    {

        #region StructuredSeriesColumn - Columns (5)

        /// <summary>
        /// Holds the date column when ColumnType is Index. A separate field lets the DateColumn
        /// property hide its value in that case.
        /// </summary>
        private StructureDateColumn _IndexColumn;
        private StructureDateColumn _DateColumn;
        private StructureNumericColumn _NumericColumn;
        private StructureStringColumn _StringColumn;
        private StructureBooleanColumn _BooleanColumn;

        #endregion

        #region StructuredSeriesColumn - DataTable (2)

        /// <summary>
        /// Each non-null field overwrites the previous result, so the last non-null one in the
        /// order index, date, numeric, string, boolean wins. This is the reverse of the indexer's
        /// priority. With no typed column, an empty table is returned.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable _DataTable = null;

            if (_IndexColumn != null) _DataTable = _IndexColumn.ToDataTable();
            if (_DateColumn != null) _DataTable = _DateColumn.ToDataTable();
            if (_NumericColumn != null) _DataTable = _NumericColumn.ToDataTable();
            if (_StringColumn != null) _DataTable = _StringColumn.ToDataTable();
            if (_BooleanColumn != null) _DataTable = _BooleanColumn.ToDataTable();

            if (_DataTable == null) _DataTable = new DataTable();

            // The table is renamed whichever typed column produced it, so callers can always find
            // it under this fixed name.
            _DataTable.TableName = "StructuredSeriesColumn";

            return _DataTable;
        }

        public DataSet ToDataSet()
        {
            // The set holds exactly one table, the one built by ToDataTable.
            return new DataSet() { Tables = { ToDataTable() } };
        }

        #endregion

        #region IEntity<StructuredSeriesColumn> (7)

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this, typeof(StructuredSeriesColumn));
        }

        public override void FromXml(string xml)
        {
            // A temporary instance is deserialized and then copied in, so this object keeps its
            // identity and references held by callers stay valid.
            CopyFrom((StructuredSeriesColumn)BaseGlobals.ConvertFromXml(xml, typeof(StructuredSeriesColumn)));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this, typeof(StructuredSeriesColumn));
        }

        public override void FromJson(string json)
        {
            // The same deserialize-then-copy pattern as FromXml, so the existing instance is
            // refilled rather than replaced.
            CopyFrom((StructuredSeriesColumn)BaseGlobals.ConvertFromJson(json, typeof(StructuredSeriesColumn)));
        }

        #endregion

        #region ICloneable<StructuredSeriesColumn> (3)

        /// <summary>
        /// CopyTo runs CopyFrom on the new instance, so the clone gets independently cloned typed
        /// columns, not shared references.
        /// </summary>
        public StructuredSeriesColumn Clone()
        {
            var _Instance = new StructuredSeriesColumn();
            CopyTo(_Instance);
            return _Instance;
        }

        /// <summary>
        /// Definition data comes from base.CopyFrom. The fields are then set directly, bypassing
        /// the typed setters, so BaseType and ColumnType stay as copied. The source is read through
        /// its public properties, so a source whose ColumnType is Index yields a null date column
        /// here. A null argument fails.
        /// </summary>
        public void CopyFrom(StructuredSeriesColumn column)
        {
            base.CopyFrom(column);
            _IndexColumn = column.IndexColumn?.Clone();
            _DateColumn = column.DateColumn?.Clone();
            _NumericColumn = column.NumericColumn?.Clone();
            _StringColumn = column.StringColumn?.Clone();
            _BooleanColumn = column.BooleanColumn?.Clone();
        }

        public void CopyTo(StructuredSeriesColumn column)
        {
            column.CopyFrom(this);
        }

        #endregion

        #region StructuredSeriesColumn - Series (2)

        /// <summary>
        /// The result's definition is copied from this column through Initialize, which creates an
        /// empty typed column. The matching branch then replaces it with the sub-range from 'from'
        /// to 'to'. If BaseType matches no case, the result keeps that empty column.
        /// </summary>
        public virtual StructuredSeriesColumn GetColumn(int from, int to, RescalingOption options = RescalingOption.None)
        {
            var _Column = new StructuredSeriesColumn(GetDefinition());

            switch (_Column.BaseType)
            {
                case BaseType.Numeric:
                    _Column.NumericColumn = NumericColumn.GetColumn(from, to, options);
                    break;
                case BaseType.String:
                    _Column.StringColumn = StringColumn.GetColumn(from, to, options);
                    break;
                case BaseType.DateTime:
                    // A DateTime column is read from the index slot when ColumnType is Index,
                    // because the DateColumn getter returns null in that case.
                    if (ColumnType == StructureColumnType.Index)
                        _Column.IndexColumn = IndexColumn.GetColumn(from, to, options);
                    else
                        _Column.DateColumn = DateColumn.GetColumn(from, to, options);
                    break;
                case BaseType.Boolean:
                    _Column.BooleanColumn = BooleanColumn.GetColumn(from, to, options);
                    break;
            }

            // Assigned last, so the result carries the source's ColumnType whatever the typed
            // setters above changed.
            _Column.ColumnType = ColumnType;

            return _Column;
        }

        /// <summary>
        /// The result is returned as object, so callers must cast to the typed column's value type.
        /// When BaseType matches no case, null is returned.
        /// </summary>
        public virtual System.Object GetValues(int from, int to, RescalingOption options = RescalingOption.None)
        {
            switch (BaseType)
            {
                case BaseType.Numeric:
                    return NumericColumn.GetValues(from, to, options);
                case BaseType.String:
                    return StringColumn.GetValues(from, to, options);
                case BaseType.DateTime:
                    // The DateColumn getter is null for index columns, so Index is routed to
                    // IndexColumn instead.
                    if (ColumnType != StructureColumnType.Index)
                        return DateColumn.GetValues(from, to, options);
                    else
                        return IndexColumn.GetValues(from, to, options);
                case BaseType.Boolean:
                    return BooleanColumn.GetValues(from, to, options);

            }

            return null;
        }

        public virtual void Resize(int size)
        {
            // The rescaler receives this whole object and works on its typed column.
            StructureRescaler.Resize(this, size);
        }

        #endregion

        #region StructuredSeriesColumn - IDataProperties (37)

        /// <summary>
        /// Returns this instance itself, not a copy, so changes made through the result change this
        /// column.
        /// </summary>
        public StructureColumnDefinition GetDefinition()
        {
            return this;
        }

        BaseType IDataProperties.BaseType => BaseType;

        DataResultType IDataProperties.ResultType => ResultType;
        [XmlIgnore]
        private DataResultType ResultType => (DataResultType)Properties.GetValueAsInteger("ResultType");

        AccessorType IDataProperties.AccessorType => AccessorType;
        [XmlIgnore]
        private AccessorType AccessorType => BaseGlobals.GetAccessorType(Properties.GetValue("AccessClass", true));

        Permission IReadOnlyPermission.Permission => Permission;
        [XmlIgnore]
        private Permission Permission => (Permission)Properties.GetValueAsInteger("Permissions");

        string IReadOnlyPermission.PermissionText => PermissionText;
        [XmlIgnore]
        private string PermissionText => Permission.GetPermissionText();

        bool IReadOnlyPermission.HasPermission(Permission permission)
        {
            return HasPermission(permission);
        }

        private bool HasPermission(Permission permission)
        {
            // True only when every requested bit is present. For example, if Permissions holds
            // only Read, then asking for Read | Write masks down to Read, which is not equal to
            // Read | Write, so the result is false.
            return

                (Permission & permission) == permission;

        }

        bool IDataProperties.ReadOnly => ReadOnly;
        [XmlIgnore]
        private bool ReadOnly =>

            !Permission.HasFlag(Permission.Write);

        /// <summary>
        /// The Uri exposed through IReadOnlyUri is the model URI stored under the ModelUri key.
        /// </summary>
        string IReadOnlyUri.Uri => ModelUri;

        string IDataProperties.ModelUri => ModelUri;
        [XmlIgnore]
        private string ModelUri => Properties.GetValue("ModelUri", true);

        string IDataProperties.AliasUri => AliasUri;
        [XmlIgnore]
        private string AliasUri => Properties.GetValue("AliasUri", true);

        string IDataProperties.ModelName => ModelName;
        [XmlIgnore]
        private string ModelName => Properties.GetValue("ModelName", true);

        string IDataProperties.ModelDescription => ModelDescription;
        [XmlIgnore]
        private string ModelDescription => Properties.GetValue("ModelDescription", true);

        [XmlIgnore]
        public override string DisplayName => base.DisplayName;

        string IDataProperties.FullRangeUri => FullRangeUri;
        [XmlIgnore]
        private string FullRangeUri => Properties.GetValue("FullRangeUri", true);

        string IDataProperties.RequestedRangeUri => RequestedRangeUri;
        [XmlIgnore]
        private string RequestedRangeUri => Properties.GetValue("RequestedRangeUri", true);

        string IDataProperties.RangeUri
        {
            get => RangeUri;
            set => RangeUri = value;
        }

        /// <summary>
        /// Always yields null and ignores any value assigned, so values set through
        /// IDataProperties.RangeUri are not kept.
        /// </summary>
        [XmlIgnore]
        private string RangeUri
        {
            get => null;
            set { }
        }

        RangeUri IDataProperties.Range => Range;

        [XmlIgnore]
        private RangeUri Range => null;

        string IDataProperties.TimeZone => TimeZone;

        [XmlIgnore]
        private string TimeZone => Properties.GetTimeZone();

        string IDataProperties.ServerTimeZone => ServerTimeZone;

        [XmlIgnore]
        private string ServerTimeZone => Properties.GetServerTimeZone();

        #endregion

        #region StructuredSeriesColumn - Properties (30)

        /// <summary>
        /// Overridden to attach DataMember and nullable XmlElement, so the property bag takes part
        /// in both serializers.
        /// </summary>
        [DataMember, XmlElement(IsNullable = true)]
        public override DataProperties Properties
        {
            get => base.Properties;
            set => base.Properties = value;
        }

        [XmlIgnore]
        public override bool HasProperties => base.HasProperties;

        [DataMember, XmlElement(IsNullable = true)]
        public StructureDateColumn IndexColumn
        {
            get => _IndexColumn;
            set
            {
                // A null assignment clears the field but leaves BaseType and ColumnType unchanged.
                // Only a non-null column marks this as a DateTime index.
                if (value != null)
                {
                    BaseType = BaseType.DateTime;
                    ColumnType = StructureColumnType.Index;
                }
                _IndexColumn = value;
            }
        }

        /// <summary>
        /// A non-null value sets BaseType to Numeric.
        /// </summary>
        [DataMember, XmlElement(IsNullable = true)]
        public StructureNumericColumn NumericColumn
        {
            get => _NumericColumn;
            set
            {
                // A null assignment leaves BaseType unchanged, and other typed fields are never
                // cleared by these setters.
                if (value != null) BaseType = BaseType.Numeric;
                _NumericColumn = value;
            }
        }

        [DataMember, XmlElement(IsNullable = true)]
        public StructureStringColumn StringColumn
        {
            get => _StringColumn;
            set
            {
                if (value != null) BaseType = BaseType.String;
                _StringColumn = value;
            }
        }

        [DataMember, XmlElement(IsNullable = true)]
        public StructureDateColumn DateColumn
        {
            // Hidden while ColumnType is Index, so serializers and callers do not see the date
            // slot of an index column.
            get => ColumnType != StructureColumnType.Index ? _DateColumn : null;
            set
            {
                if (value != null)
                {
                    BaseType = BaseType.DateTime;
                    // Assigning a plain date column drops the Index role, but any other column
                    // type is kept.
                    if (ColumnType == StructureColumnType.Index)
                        ColumnType = StructureColumnType.None;
                }
                _DateColumn = value;
            }
        }

        [DataMember, XmlElement(IsNullable = true)]
        public StructureBooleanColumn BooleanColumn
        {
            get => _BooleanColumn;
            set
            {
                if (value != null) BaseType = BaseType.Boolean;
                _BooleanColumn = value;
            }
        }

        #endregion

        #region StructuredSeriesColumn - Data (4)

        /// <summary>
        /// Not serialized, because the typed columns themselves carry the data. It reads from the
        /// first non-null field in the fixed order and returns null when none is set.
        /// </summary>
        [XmlIgnore]
        public object this[int index]
        {
            get
            {
                if (_IndexColumn != null) return _IndexColumn[index];
                if (_DateColumn != null) return _DateColumn[index];
                if (_NumericColumn != null) return _NumericColumn[index];
                if (_StringColumn != null) return _StringColumn[index];
                if (_BooleanColumn != null) return _BooleanColumn[index];

                return null;
            }
            set
            {
                // The casts are unboxing conversions, so the boxed value must have exactly the
                // target type. For example, setting a boxed int 5 on a numeric column throws
                // InvalidCastException because it is not a boxed double. With no typed column, the
                // assignment is ignored.
                if (_IndexColumn != null)
                    _IndexColumn[index] = (DateTime)value;
                else if (_DateColumn != null)
                    _DateColumn[index] = (DateTime)value;
                else if (_NumericColumn != null)
                    _NumericColumn[index] = (double)value;
                else if (_StringColumn != null)
                    _StringColumn[index] = (string)value;
                else if (_BooleanColumn != null)
                    _BooleanColumn[index] = (bool)value;
            }
        }

        [XmlIgnore]
        public int Size
        {
            get
            {
                if (_IndexColumn != null) return _IndexColumn.Size;
                if (_DateColumn != null) return _DateColumn.Size;
                if (_NumericColumn != null) return _NumericColumn.Size;
                if (_StringColumn != null) return _StringColumn.Size;
                if (_BooleanColumn != null) return _BooleanColumn.Size;

                // With no typed column, the size is 0.
                return 0;
            }
        }

        [XmlIgnore]
        public bool Changed
        {
            get
            {
                if (_IndexColumn != null) return _IndexColumn.Changed;
                if (_DateColumn != null) return _DateColumn.Changed;
                if (_NumericColumn != null) return _NumericColumn.Changed;
                if (_StringColumn != null) return _StringColumn.Changed;
                if (_BooleanColumn != null) return _BooleanColumn.Changed;

                // With no typed column, there is nothing to report as changed.
                return false;
            }
        }

        public bool IsEmpty()
        {
            if (_IndexColumn != null) return _IndexColumn.IsEmpty();
            if (_DateColumn != null) return _DateColumn.IsEmpty();
            if (_NumericColumn != null) return _NumericColumn.IsEmpty();
            if (_StringColumn != null) return _StringColumn.IsEmpty();
            if (_BooleanColumn != null) return _BooleanColumn.IsEmpty();

            // With no typed column, this returns false, not true.
            return false;
        }

        public bool IsValid()
        {
            if (_IndexColumn != null) return _IndexColumn.IsValid();
            if (_DateColumn != null) return _DateColumn.IsValid();
            if (_NumericColumn != null) return _NumericColumn.IsValid();
            if (_StringColumn != null) return _StringColumn.IsValid();
            if (_BooleanColumn != null) return _BooleanColumn.IsValid();

            // A column with no typed data is never valid.
            return false;
        }

        public void Commit()
        {
            // Only columns flagged as changed are committed. The index column is reached through
            // its property, which returns the same field.
            if (_IndexColumn != null && _IndexColumn.Changed) IndexColumn.Commit();
            if (_DateColumn != null && _DateColumn.Changed) _DateColumn.Commit();
            if (_NumericColumn != null && _NumericColumn.Changed) _NumericColumn.Commit();
            if (_StringColumn != null && _StringColumn.Changed) _StringColumn.Commit();
            if (_BooleanColumn != null && _BooleanColumn.Changed) _BooleanColumn.Commit();
        }

        #endregion

        #region StructuredSeriesColumn - Validation (3)

        /// <summary>
        /// Compares only the first typed slot present on both sides, in the fixed order. Columns
        /// with no shared typed slot, or a null argument, are not comparable.
        /// </summary>
        public virtual bool IsComparable(StructuredSeriesColumn column)
        {
            if (column == null)
                return false;

            if (_IndexColumn != null && column.IndexColumn != null)
                return _IndexColumn.IsComparable(column.IndexColumn);
            // The argument's DateColumn is read through its getter, so an index column on the
            // other side never matches here.
            if (_DateColumn != null && column.DateColumn != null)
                return _DateColumn.IsComparable(column.DateColumn);
            if (_NumericColumn != null && column.NumericColumn != null)
                return _NumericColumn.IsComparable(column.NumericColumn);
            if (_StringColumn != null && column.StringColumn != null)
                return _StringColumn.IsComparable(column.StringColumn);
            if (_BooleanColumn != null && column.BooleanColumn != null)
                return _BooleanColumn.IsComparable(column.BooleanColumn);

            return false;
        }

        /// <summary>
        /// Follows the same slot-matching rules as IsComparable and delegates the
        /// element-by-element check to the typed column.
        /// </summary>
        public bool SequenceEquals(StructuredSeriesColumn column)
        {
            if (column == null)
                return false;

            if (_IndexColumn != null && column.IndexColumn != null)
                return _IndexColumn.SequenceEquals(column.IndexColumn);
            if (_DateColumn != null && column.DateColumn != null)
                return _DateColumn.SequenceEquals(column.DateColumn);
            if (_NumericColumn != null && column.NumericColumn != null)
                return _NumericColumn.SequenceEquals(column.NumericColumn);
            if (_StringColumn != null && column.StringColumn != null)
                return _StringColumn.SequenceEquals(column.StringColumn);
            if (_BooleanColumn != null && column.BooleanColumn != null)
                return _BooleanColumn.SequenceEquals(column.BooleanColumn);

            return false;
        }

        #endregion

        #region StructuredSeriesColumn - Constructor (20)

        /// <summary>
        /// Clears base state first, then every typed slot, so an instance can be fully
        /// reinitialized.
        /// </summary>
        protected internal override void Reset()
        {
            base.Reset();

            _IndexColumn = null;
            _DateColumn = null;
            _NumericColumn = null;
            _StringColumn = null;
            _BooleanColumn = null;
        }

        public StructuredSeriesColumn()
        {
            Reset();
        }

        public bool Initialize(BaseType baseType)
        {
            return Initialize(baseType, StructureColumnType.None);
        }

        public bool Initialize(BaseType baseType, StructureColumnType columnType)
        {
            return Initialize(null, baseType, columnType);
        }

        public bool Initialize(string name, BaseType baseType, StructureColumnType columnType)
        {
            return Initialize(new StructureColumnDefinition(name, baseType, columnType));
        }

        /// <summary>
        /// Resets first, so any earlier typed column is dropped. An Index ColumnType always
        /// produces an index date column whatever BaseType says. For example, BaseType None with
        /// ColumnType None creates no column and returns false, while BaseType String creates an
        /// empty string column and returns true.
        /// </summary>
        public bool Initialize(StructureColumnDefinition definition)
        {
            Reset();

            base.CopyFrom(definition);

            if (ColumnType == StructureColumnType.Index)
            {
                IndexColumn = new StructureDateColumn();
            }
            else
            {
                switch (BaseType)
                {
                    case BaseType.Numeric:
                        // This setter sets BaseType to Numeric.
                        NumericColumn = new StructureNumericColumn();
                        break;
                    case BaseType.String:
                        StringColumn = new StructureStringColumn();
                        break;
                    case BaseType.DateTime:
                        DateColumn = new StructureDateColumn();
                        break;
                    case BaseType.Boolean:
                        BooleanColumn = new StructureBooleanColumn();
                        break;
                }
            }

            return BaseType > BaseType.None || ColumnType > StructureColumnType.None;
        }

        /// <summary>
        /// Sets only position and name. No typed column exists until one of the chained typed
        /// constructors assigns it.
        /// </summary>
        protected internal StructuredSeriesColumn(int index, string name) : this()
        {
            Index = index;
            Name = name;
        }

        public StructuredSeriesColumn(BaseType baseType) :

            this(baseType, StructureColumnType.None)
        {
        }

        public StructuredSeriesColumn(BaseType baseType, StructureColumnType columnType) :

            this(null, baseType, columnType)
        {
        }

        public StructuredSeriesColumn(string name, BaseType baseType) :

            this(name, baseType, StructureColumnType.None)
        {
        }

        public StructuredSeriesColumn(string name, BaseType baseType, StructureColumnType columnType) : this()
        {
            Initialize(name, baseType, columnType);
        }

        public StructuredSeriesColumn(StructureColumnDefinition definition) : this()
        {
            Initialize(definition);
        }

        public StructuredSeriesColumn(StructureNumericColumn column) :

            this(0, null, column)
        {
        }

        public StructuredSeriesColumn(string name, StructureNumericColumn column) :

            this(0, name, column)
        {
        }

        /// <summary>
        /// The passed column is stored as is through the setter, not cloned, so BaseType becomes
        /// Numeric when it is non-null and later changes to the caller's column show here.
        /// </summary>
        public StructuredSeriesColumn(int index, string name, StructureNumericColumn column) : this(index, name)
        {
            NumericColumn = column;
        }

        public StructuredSeriesColumn(StructureStringColumn column) :

            this(0, null, column)
        {
        }

        public StructuredSeriesColumn(string name, StructureStringColumn column) :

            this(0, name, column)
        {
        }

        public StructuredSeriesColumn(int index, string name, StructureStringColumn column) : this(index, name)
        {
            // Like the numeric constructor, this stores the caller's column itself, and the setter
            // sets BaseType to String when it is non-null.
            StringColumn = column;
        }

        public StructuredSeriesColumn(StructureDateColumn column) :

            this(0, null, column)
        {
        }

        /// <summary>
        /// Passing StructureColumnType.Index makes the date column act as the index.
        /// </summary>
        public StructuredSeriesColumn(StructureDateColumn column, StructureColumnType columnType) :

            this(0, null, column, columnType)
        {
        }

        public StructuredSeriesColumn(string name, StructureDateColumn column) :

            this(0, name, column)
        {
        }

        public StructuredSeriesColumn(string name, StructureDateColumn column, StructureColumnType columnType) :

            this(0, name, column, columnType)
        {
        }

        public StructuredSeriesColumn(int index, string name, StructureDateColumn column) :

            this(index, name, column, StructureColumnType.None)
        {
        }

        public StructuredSeriesColumn(int index, string name, StructureDateColumn column, StructureColumnType columnType) : this(index, name)
        {
            // Only Index selects the index slot. Any other columnType, including None, stores the
            // column as a plain date column.
            if (columnType == StructureColumnType.Index)
                IndexColumn = column;
            else
                DateColumn = column;
        }

        public StructuredSeriesColumn(StructureBooleanColumn column) :

            this(0, null, column)
        {
        }

        public StructuredSeriesColumn(string name, StructureBooleanColumn column) :

            this(0, name, column)
        {
        }

        public StructuredSeriesColumn(int index, string name, StructureBooleanColumn column) : this(index, name)
        {
            // Stores the caller's column itself, and the setter sets BaseType to Boolean when it
            // is non-null.
            BooleanColumn = column;
        }

        #endregion
    }

    #endregion
}
