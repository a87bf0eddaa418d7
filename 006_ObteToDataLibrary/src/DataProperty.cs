/*
 * Defines a name–value pair whose value is always held as a string. Typed reads parse that string,
 * and typed writes turn the value back into a string. The Id, TypeId and Type interface members
 * return fixed values and ignore writes, so every item reports itself as a string-typed item with
 * Id 0. Copying, cloning and XML/JSON loading all go through CopyFrom, which carries only Name and
 * Value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using System.Xml.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

#pragma warning disable 1591

namespace ObteTo.DataLibrary
{
    #region DataProperty

    /// <summary>
    /// 此類別代表一個參數物件, 參數是由名稱與值組成.
    /// </summary>
    [Serializable]
    [Guid("3E9587DA-86A0-49ab-93EF-9799F13CF0AC")]
    [ComDefaultInterface(typeof(_DataProperty))]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [XmlType("NormeZaProperty", Namespace = "java:com.lorvidex.data")]
    public class DataProperty : IEntity<DataProperty>, IPropertyItem, _DataProperty
    {
        #region Private Fields

        /// <summary>
        /// _Name and _Value are the only state that is copied or serialized; _Tag is caller data
        /// marked XmlIgnore.
        /// </summary>
        private string _Name;
        private string _Value;
        private object _Tag;

        #endregion

        #region Methods

        public string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataProperty>(this);
        }

        public void FromXml(string xml)
        {
            DataProperty item = BaseGlobals.ConvertFromXml<DataProperty>(xml);
            // The parsed item's Name and Value overwrite this one's, while this object's Tag stays
            // as it was.
            this.CopyFrom(item);
        }

        public string ToJson()
        {
            return BaseGlobals.ConvertToJson<DataProperty>(this);
        }

        public void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<DataProperty>(json));
        }

        #endregion

        #region IEntity

        public DataProperty Clone()
        {
            // The clone gets Name and Value; its Tag is left null.
            DataProperty result = new DataProperty();
            this.CopyTo(result);
            return result;
        }

        public void CopyFrom(DataProperty item)
        {
            // Tag is not copied.
            this._Name = item.Name;
            this._Value = item.Value;
        }

        public void CopyTo(DataProperty item)
        {
            item.CopyFrom(this);
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ReadWrite | GdmElementFlags.GenericSerializer)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.ReadWrite | GdmElementFlags.GenericSerializer)]
        public string Value
        {
            get { return this._Value; }
            set
            {
                this._Value = value;
            }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }

        /// <summary>
        /// 重置所有的屬性回到預設值
        /// </summary>
        public virtual void Reset()
        {
            // Only the value is cleared; Name and Tag are kept.
            _Value = null;
        }

        /// <summary>
        /// 取得或設定參數值-浮點數
        /// </summary>
        [XmlIgnore]
        public virtual double ValueAsDouble
        {
            get { return this.ToDouble(); }
            // Each typed setter stores the string from PropertyItem.ParseToString, so a later
            // typed read parses that string again.
            set { this.Value = PropertyItem.ParseToString(value); }
        }

        /// <summary>
        /// 取得或設定參數值-整數
        /// </summary>
        [XmlIgnore]
        public virtual int ValueAsInteger
        {
            get { return this.ToInteger(); }
            set { this.Value = PropertyItem.ParseToString(value); }
        }

        /// <summary>
        /// 取得或設定參數值-布林
        /// </summary>
        [XmlIgnore]
        public virtual bool ValueAsBoolean
        {
            get { return this.ToBoolean(); }
            set { this.Value = PropertyItem.ParseToString(value); }
        }

        /// <summary>
        /// 取得或設定參數值-日期時間
        /// </summary>
        [XmlIgnore]
        public virtual DateTime ValueAsDateTime
        {
            get { return this.ToDateTime(); }
            set { this.Value = PropertyItem.ParseToString(value); }
        }

        public virtual string FormatBoolean(string style = "")
        {
            return CoreGlobals.FormatBoolean(this.ToBoolean(), style);
        }

        public virtual string FormatInteger(string style = "")
        {
            return CoreGlobals.FormatInteger(this.ToInteger(), style);
        }

        public virtual string FormatDouble(string style = "")
        {
            return CoreGlobals.FormatDouble(this.ToDouble(), style);
        }

        public virtual string FormatDateTime(string style = "")
        {
            return CoreGlobals.FormatDateTime(this.ToDateTime(), style);
        }

        public virtual string FormatValue(BaseType type, string style = "")
        {
            // Formats the raw stored string as the given type, not one of the typed reads.
            return BaseGlobals.FormatValue(this._Value, type, style);
        }

        public virtual bool IsEmpty()
        {
            // A null, empty or whitespace-only value counts as empty.
            return string.IsNullOrWhiteSpace(this._Value);
        }

        public virtual int ToInteger()
        {
            // Integers and doubles are parsed with CoreGlobals.DefaultCulture; booleans and dates
            // are parsed without a culture argument.
            return CoreGlobals.ParseInteger(this._Value, CoreGlobals.DefaultCulture);
        }

        public virtual double ToDouble()
        {
            return CoreGlobals.ParseDouble(this._Value, CoreGlobals.DefaultCulture);
        }

        public virtual bool ToBoolean()
        {
            return CoreGlobals.ParseBoolean(this._Value);
        }

        public virtual DateTime ToDateTime()
        {
            return CoreGlobals.ParseDateTime(this._Value);
        }

        #endregion

        #region IReadOnlyId Interface

        /// <summary>
        /// Every item reports Id 0, and assignments through IId are dropped.
        /// </summary>
        int IReadOnlyId.Id
        {
            // Return default value.
            get { return 0; }
        }

        #endregion

        #region IId Interface

        int IId.Id
        {
            // Do nothing.
            get { return 0; }
            set { }
        }

        #endregion

        #region IReadOnlyPropertyItem.TypeId Interface

        int IReadOnlyPropertyItem.TypeId
        {
            // Type and TypeId always report BaseType.String, and their setters ignore the value.
            get { return (int)BaseType.String; }
        }

        #endregion

        #region IPropertyItem.TypeId Interface

        int IPropertyItem.TypeId
        {
            get { return (int)BaseType.String; }
            set { } // do nothing
        }

        #endregion

        #region IReadOnlyPropertyItem.Type Interface

        BaseType IReadOnlyPropertyItem.Type
        {
            get { return BaseType.String; }
        }

        #endregion

        #region IPropertyItem.Type Interface

        BaseType IPropertyItem.Type
        {
            get { return BaseType.String; }
            set { } // do nothing
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A new item has a null Name and a null Value.
        /// </summary>
        public DataProperty() : this(null, null) { }

        public DataProperty(string name, string value)
        {
            _Name = name;
            _Value = value;
        }

        /// <summary>
        /// A non-string value is stored as the string given by PropertyItem.ParseToString.
        /// </summary>
        public DataProperty(string name, object value) : this(name, PropertyItem.ParseToString(value)) { }

        /// <summary>
        /// Copies only Name and Value from the read-only item.
        /// </summary>
        public DataProperty(IReadOnlyPropertyItem item) : this(item.Name, item.Value) { }

        #endregion
    }

    #endregion
}

#pragma warning restore 1591
