using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Wrapper for <c>model-property-row</c>
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("CDCFAC40-1E1C-4a37-AFD0-1DE3841662E6")]
    [ComDefaultInterface(typeof(_ModelPropertyRow))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ModelPropertyRow : IEntity<ModelPropertyRow>, IUri, IReadOnlyUri, IId, _ModelPropertyRow
    {
        #region Attributes

        /// <summary>
        /// Identifier of this <see cref="ModelPropertyRow"/>
        /// </summary>
        private int _Id;

        /// <summary>
        /// Identifier of the model this <see cref="ModelPropertyRow"/> belongs to
        /// </summary>
        private int _ModelId;

        /// <summary>
        /// Uri of the model this <see cref="ModelPropertyRow"/> belongs to
        /// </summary>
        private string _ModelUri;

        /// <summary>
        /// Specifies whether this <see cref="ModelPropertyRow"/> should be removed
        /// </summary>
        private bool _DropRow;

        /// <summary>
        /// Error message from this row
        /// </summary>
        private string _Error;

        /// <summary>
        /// Tag for storing a custom object
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Values of this row
        /// </summary>
        private ModelPropertyValues _Values = new ModelPropertyValues();
        #endregion 

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelPropertyRow"/> class.
        /// </summary>
        public ModelPropertyRow()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelPropertyRow"/> class with values.
        /// </summary>
        public ModelPropertyRow(ModelPropertyValues values)
        {
            // Leaves the model id, model uri and error at their defaults; only the id and the
            // values are set, and the values object is kept as given, not cloned.
            _Id = 0;
            _Values = values;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelPropertyRow"/> class with an id and values.
        /// </summary>
        public ModelPropertyRow(int id, ModelPropertyValues values)
        {
            // The values object is stored as given, so later changes made through either reference
            // are seen by both.
            _Id = id;
            _Values = values;
        }

        #endregion

        /// <summary>
        /// A null values object is replaced with an empty one first, so the returned table is never
        /// built from null.
        /// </summary>
        public DataTable ToDataTable()
        {
            if (_Values == null) _Values = new ModelPropertyValues();
            return _Values.ToDataTable();
        }

        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        public virtual string ToXml()
        {
            // Only members marked for XML serialization are written; Tag is XmlIgnore and never
            // appears in the output.
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Parses into a new instance and copies it over this one, so this row's Tag survives
            // the load.
            CopyFrom(BaseGlobals.ConvertFromXml<ModelPropertyRow>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ModelPropertyRow>(json));
        }

        /// <summary>
        /// Built with CopyFrom, so the values are cloned but Tag is not carried over to the copy.
        /// </summary>
        public ModelPropertyRow Clone()
        {
            var row = new ModelPropertyRow();
            CopyTo(row);
            return row;
        }

        /// <summary>
        /// Tag is not copied, and a null source value set becomes an empty set, so the copy never
        /// has null values.
        /// </summary>
        public virtual void CopyFrom(ModelPropertyRow row)
        {
            _Id = row.Id;
            _ModelId = row.ModelId;
            _ModelUri = row.ModelUri;
            _DropRow = row.DropRow;
            _Error = row.Error;
            _Values = row.Values != null ? row.Values.Clone() : new ModelPropertyValues();
        }

        public virtual void CopyTo(ModelPropertyRow row)
        {
            // Delegates to the target's CopyFrom, so an override of CopyFrom in the target's type
            // decides what gets copied.
            row.CopyFrom(this);
        }

        /// <summary>
        /// Clears this row's id and the ids inside its values, while ModelId and ModelUri stay as
        /// they were.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
            _Values?.ResetIds();
        }

        #region Public Properties
        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.Remote)]
        public int Id
        {
            get => _Id;
            set => _Id = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.Remote)]
        public int ModelId
        {
            get => _ModelId;
            set => _ModelId = value;
        }

        [DataMember(IsRequired = false)]
        [GdmElement(GdmElementFlags.Remote)]
        [XmlElement(IsNullable = true)]
        public ModelPropertyValues Values
        {
            get => _Values;
            set => _Values = value;
        }

        [DataMember]
        public bool DropRow
        {
            get => _DropRow;
            set => _DropRow = value;
        }

        #region IUri


        /// <summary>
        /// The IUri identity of a row is the uri of the model it belongs to, not a uri of its own.
        /// </summary>
        string IReadOnlyUri.Uri => ModelUri;

        string IUri.Uri
        {
            get => ModelUri;
            set => ModelUri = value;
        }

        [DataMember(IsRequired = false)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.Remote)]
        [XmlElement(IsNullable = true)]
        public string ModelUri
        {
            get => _ModelUri;
            set => _ModelUri = value;
        }

        #endregion IUri

        [DataMember(IsRequired = false)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.Remote)]
        [XmlElement(IsNullable = true)]
        public string Error
        {
            get => _Error;
            set => _Error = value;
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion

        /// <summary>
        /// Changed state lives only in the values; a row with null values has no state to set.
        /// </summary>
        public void SetChanged(bool state)
        {
            _Values?.SetChanged(state);
        }
            
        public bool HasChanged()
        {
            // A row with null values always reports no change.
            return _Values != null && _Values.HasChanged();
        }

        [XmlIgnore]
        public bool HasValues => _Values != null && _Values.Count > 0;

        [XmlIgnore]
        public int ValueCount => _Values?.Count ?? 0;

        [XmlIgnore]
        public bool HasError => string.IsNullOrEmpty(_Error) == false;

        /// <summary>
        /// Gets the value as [Double] from the associated <see cref="ModelPropertyValue"/> with a dimension <paramref name="name"/>
        /// </summary>
        public double GetValueAsDouble(string name) => _Values?.GetValueAsDouble(name) ?? 0;

        /// <summary>
        /// Gets the value as [Integer] from the associated <see cref="ModelPropertyValue"/> with a dimension <paramref name="name"/>
        /// </summary>
        public int GetValueAsInteger(string name) => _Values?.GetValueAsInteger(name) ?? 0;

        /// <summary>
        /// Gets the value as [DateTime] from the associated <see cref="ModelPropertyValue"/> with a dimension <paramref name="name"/>
        /// </summary>
        public DateTime GetValueAsDateTime(string name) => _Values?.GetValueAsDateTime(name) ?? default;

        /// <summary>
        /// Gets the value as [Boolean] from the associated <see cref="ModelPropertyValue"/> with a dimension <paramref name="name"/>
        /// </summary>
        public bool GetValueAsBoolean(string name) => _Values != null && _Values.GetValueAsBoolean(name);

        /// <summary>
        /// Returns null when there are no values, and also when no entry has that name.
        /// </summary>
        public string GetValue(string name, bool ignoreCase = true) => _Values?.GetValue(name, ignoreCase);

        /// <summary>
        /// With null values this is a silent no-op, so nothing is stored.
        /// </summary>
        public void SetValue(string name, string value) => _Values?.SetValue(name, value);

        /// <summary>
        /// Determines whether an associated <see cref="ModelPropertyValue"/> exist with a dimension <paramref name="name"/>
        /// </summary>
        public bool HasValue(string name, bool ignoreCase = true) => _Values != null && _Values.HasValue(name, ignoreCase);
    }
}
