using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

/////////////////////////////////////////////////////////////
//
//    ViewPropertyRow
//
/////////////////////////////////////////////////////////////

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// This class is used to set/receive a property value of a model
    /// </summary>
    [Serializable, DataContract(), XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [Guid("6B7852FE-2E63-4CFB-8BA1-493312016294"), ClassInterface( ClassInterfaceType.None), ComDefaultInterface( typeof( _ViewPropertyRow))]
    public class ViewPropertyRow : IEntity<ViewPropertyRow>, IUri, IReadOnlyUri, IId, _ViewPropertyRow
    {
        #region  Public Properties

        /// <summary>
        /// Values, Id and ModelId are data members. ModelUri, DropRow, Changed and Tag are
        /// XmlIgnore, so they do not survive an XML round trip.
        /// </summary>
        private int _Id = 0;
        private int _ModelId = 0;
        private String _ModelUri;
        /// <summary>
        /// Starts as an empty array rather than null. The setter and the values constructor can
        /// still make it null, and the helpers below guard against that.
        /// </summary>
        private String[] _Values = new String[0];

        #endregion

        #region  Xml/DataSet/Json Serialization

        /// <summary>
        /// Gets the property row's data
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable result = new DataTable() { TableName = "ViewPropertyRow" };
            result.Columns.Add(new DataColumn("Value", typeof(String)));
            // A null value array yields a one-column table with no rows.
            if (_Values == null)
                return result;
            else
            {
                result.MinimumCapacity = _Values.Length;
                foreach (string value in _Values)
                {
                    DataRow nextRow = result.NewRow();
                    nextRow["Value"] = value;
                    result.Rows.Add(nextRow);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the property row's data
        /// </summary>
        public DataSet ToDataSet()
        {
            return this.ToDataTable().AsDataSet();
        }

        /// <summary>
        /// Converts this property row to Xml representation
        /// </summary>
        /// <returns></returns>
        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Sets this property row based on given Xml representation
        /// </summary>
        /// <returns></returns>
        public virtual void FromXml(String xml)
        {
            // A deserialized copy is made first and then copied in, so this instance keeps its
            // identity. Changed and Tag are not part of CopyFrom and keep their current values.
            CopyFrom(BaseGlobals.ConvertFromXml<ViewPropertyRow>(xml));
        }

        /// <summary>
        /// Converts this property row to Json representation
        /// </summary>
        /// <returns></returns>
        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Sets this model based on given Json representation
        /// </summary>
        /// <returns></returns>
        public virtual void FromJson(String json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ViewPropertyRow>(json));
        }

        #endregion

        #region  IClonable/ICopyable/ICountable Methods

        /// <summary>
        /// Gets a deep copy of this model.
        /// </summary>
        /// <returns></returns>
        public ViewPropertyRow Clone()
        {
            ViewPropertyRow result = new ViewPropertyRow();
            this.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Sets this model to a deep copy of the given model.
        /// </summary>
        /// <param name="row"></param>
        public virtual void CopyFrom(ViewPropertyRow row)
        {
            _Id = row.Id;
            _ModelId = row.ModelId;
            this._ModelUri = row.ModelUri;
            _DropRow = row.DropRow;
            // The array is cloned so the two rows do not share values. A null source Values stays
            // null.
            _Values = (row.Values == null) ? null : (String[])row.Values.Clone();
        }

        /// <summary>
        /// Sets the specified model to deep copy of this model.
        /// </summary>
        /// <param name="row"></param>
        public virtual void CopyTo(ViewPropertyRow row)
        {
            row.CopyFrom(this);
        }

        #endregion

        #region  Public Properties

        ///
        /// <summary>
        /// Gets or sets the property row's id.
        /// </summary>
        ///
        [GdmElement(GdmElementFlags.Settable)]
        [DataMember]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        ///
        /// <summary>
        /// Gets or sets the id of the model whose property value is used to create this property row.
        /// </summary>
        ///
        [GdmElement(GdmElementFlags.Settable)]
        [DataMember]
        public int ModelId
        {
            get { return this._ModelId; }
            set { this._ModelId = value; }
        }

        ///
        /// <summary>
        /// Gets or sets values that -- combine together -- represent the property value of the model respective to this row object.
        /// </summary>
        ///
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string[] Values
        {
            // The live array is returned, so changes made through it reach this row without
            // setting Changed.
            get { return _Values; }
            set { _Values = value; }
        }

        ///
        /// <summary>
        /// Gets or sets the property value based on specified index.
        /// </summary>
        ///
        [XmlIgnore]
        public String this[int index]
        {
            // The array is indexed directly. Out-of-range indexes throw, and a null array throws
            // too.
            get { return _Values[index]; }
            set { _Values[index] = value; }
        }

        ///
        /// <summary>
        /// Gets the enumerator of property values.
        /// </summary>
        ///
        public IEnumerator GetEnumerator()
        {
            // This is not an IEnumerable implementation; it enumerates the raw values and throws
            // when they are null.
            return _Values.GetEnumerator();
        }

        /// <summary>
        /// Returns True if this property row should be dropped when it is passed back to Gdm manager.
        /// </summary>
        ///
        [XmlIgnore]
        public bool DropRow
        {
            get { return _DropRow; }
            set { _DropRow = value; }
        }

        private bool _DropRow = false;

        ///
        /// <summary>
        /// Gets or sets the model uri ...
        /// </summary>
        ///
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Settable)]
        public String ModelUri
        {
            get { return this._ModelUri; }
            set { this._ModelUri = value; }
        }

        #endregion

        #region IReadOnlyUri Interface

        /// <summary>
        /// Both Uri views map onto ModelUri, so setting IUri.Uri changes ModelUri.
        /// </summary>
        string IReadOnlyUri.Uri
        {
            get { return this.ModelUri; }
        }

        #endregion

        #region IUri Interface

        string IUri.Uri
        {
            get { return this.ModelUri; }
            set { this.ModelUri = value; }
        }

        #endregion

        #region  Additional Public Properties

        /// <summary>
        /// Gets or sets a bool value that indicates if any now property value was set on this row
        /// </summary>
        [XmlIgnore]
        public bool Changed
        {
            // Nothing in this class sets the flag. Setters and the indexer leave it unchanged, so
            // callers must set it themselves.
            get { return _Changed; }
            set { _Changed = value; }
        }
        private bool _Changed = false;

        /// <summary>
        /// Gets or sets a tag on property row object
        /// </summary>
        [XmlIgnore]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        private Object _Tag = null;

        #endregion

        #region  Additional Public Property Methods

        /// <summary>
        /// Returns True if this property row contains values
        /// </summary>
        /// <returns></returns>
        [XmlIgnore()]
        public bool HasValues
        {
            // True only for a non-null array with at least one value. An empty array counts as no
            // values.
            get { return (_Values != null && _Values.Length > 0); }
        }

        /// <summary>
        /// Gets the number of property values in this property row 
        /// </summary>
        /// <returns></returns>
        [XmlIgnore()]
        public int ValueCount
        {
            get { return (_Values == null) ? 0 : _Values.Length; }
        }

        /// <summary>
        /// Get property value as Double value based on given index
        /// </summary>
        public Double GetValueAsDouble(int index)
        {
            // Conversion.Val reads a leading number and ignores trailing text, so "12abc" gives 12
            // and non-numeric text gives 0.
            return Convert.ToDouble(Conversion.Val(_Values[index]));
        }

        /// <summary>
        /// Set property values as Double value
        /// </summary>
        public void SetValueAsDouble(int index, Double value)
        {
            // The default culture is used so that later parsing reads the same format back.
            _Values[index] = value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Get property value as Integer value based on given index
        /// </summary>
        public Int32 GetValueAsInteger(int index)
        {
            // Convert.ToInt32 rounds the Val result to even, so "2.5" gives 2 and "3.5" gives 4.
            return Convert.ToInt32(Conversion.Val(_Values[index]));
        }

        /// <summary>
        /// Set property values as Integer value
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetValueAsInteger(int index, Int32 value)
        {
            _Values[index] = value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Get property value as Boolean value based on given index
        /// </summary>
        public Boolean GetValueAsBoolean(int index)
        {
            int number;
            // Integer text is read as 0 for false and anything else for true. Otherwise "True" or
            // "False" is required, and other text throws FormatException.
            if (Int32.TryParse(_Values[index], out number))
                return number != 0;
            return Boolean.Parse(_Values[index]);
        }

        /// <summary>
        /// Set property values as Boolean value
        /// </summary>
        public void SetValueAsBoolean(int index, Boolean value)
        {
            // Written as "1" or "0", which the getter's integer branch reads back.
            _Values[index] = Convert.ToInt32(value ? 1 : 0).ToString();
        }

        /// <summary>
        /// Get property value as DateTime value based on given index
        /// </summary>
        public DateTime GetValueAsDateTime(int index)
        {
            return CoreGlobals.ParseDateTime(_Values[index]);
        }

        /// <summary>
        /// Set property values as DateTime value
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetValueAsDateTime(int index, DateTime value)
        {
            _Values[index] = value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Is Value (at the given index) nothing, zero length, zero-filled or null
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsEmpty(int index)
        {
            // Whitespace-only values count as empty, as do null values.
            return String.IsNullOrEmpty(Strings.Trim(_Values[index]));
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the ViewPropertyRow class
        /// </summary>
        public ViewPropertyRow() { }

        /// <summary>
        /// Initializes a new instance of the ViewPropertyRow class
        /// </summary>
        public ViewPropertyRow(String[] values)
        {
            // The caller's array is stored without a copy, so later changes to it show in this
            // row.
            _Values = values;
        }

        #endregion
    }
}
