/*
 * Models one named, typed notification property whose value is stored as a string, with its type
 * held as an integer that the Type property casts to and from BaseType. The typed getters and the
 * Format methods parse that string on demand through CoreGlobals. The typed setters turn their
 * input back into a string with PropertyItem.ParseToString, so the string stays the one place the
 * value lives. XML and JSON round trips, Clone and CopyTo all funnel into CopyFrom, which moves
 * Id, Name, TypeId and Value but not Tag.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    [Guid("5992CF6B-93E1-4E4B-BC02-A828341C565F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_NotificationProperty))]
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.notification")]
    public class NotificationProperty : IEntity<NotificationProperty>, IPropertyItem, _NotificationProperty
    {
        private int _Id;
        private string _Name;
        private int _TypeId;
        private string _Value;
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<NotificationProperty>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<NotificationProperty>(json));
        }

        #region instance methods
        public NotificationProperty Clone()
        {
            var target = new NotificationProperty();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Tag is left untouched, and a null item throws a NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(NotificationProperty item)
        {
            _Id = item.Id;
            _Name = item.Name;
            _TypeId = item.TypeId;
            _Value = item.Value;
        }

        public virtual void CopyTo(NotificationProperty item)
        {
            item.CopyFrom(this);
        }

        /// <summary>
        /// Passes this instance itself to the read-only wrapper rather than a clone.
        /// </summary>
        public ReadOnlyNotificationProperty AsReadOnly()
        {
            return new ReadOnlyNotificationProperty(this);
        }
        #endregion

        #region properties
        [DataMember]
        [GdmElement]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [DataMember]
        [GdmElement]
        [XmlElement(IsNullable = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember]
        [GdmElement]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        [DataMember]
        [GdmElement]
        [XmlElement(IsNullable = true)]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        [XmlIgnore]
        public BaseType Type
        {
            // The cast is unchecked, so a TypeId with no matching BaseType member still comes back
            // as that number in enum form.
            get { return (BaseType)_TypeId; }
            set { _TypeId = (int)value; }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        /// <summary>
        /// Clears only the value; Name, Id and TypeId stay, so the property keeps its declared type
        /// after a reset.
        /// </summary>
        public virtual void Reset()
        {
            _Value = null;
        }

        [XmlIgnore]
        public virtual double ValueAsDouble
        {
            get { return ToDouble(); }
            // Only Value changes and TypeId is not updated, so assigning 2.5 to a property whose
            // Type is Boolean leaves Type as Boolean.
            set { Value = PropertyItem.ParseToString(value); }
        }

        [XmlIgnore]
        public virtual int ValueAsInteger
        {
            get { return ToInteger(); }
            set { Value = PropertyItem.ParseToString(value); }
        }

        [XmlIgnore]
        public virtual bool ValueAsBoolean
        {
            get { return ToBoolean(); }
            set { Value = PropertyItem.ParseToString(value); }
        }

        [XmlIgnore]
        public virtual DateTime ValueAsDateTime
        {
            get { return ToDateTime(); }
            set { Value = PropertyItem.ParseToString(value); }
        }

        #region formatting methods
        public virtual string FormatBoolean(string style = "")
        {
            return CoreGlobals.FormatBoolean(ToBoolean(), style);
        }

        public virtual string FormatInteger(string style = "")
        {
            return CoreGlobals.FormatInteger(ToInteger(), style);
        }

        public virtual string FormatDouble(string style = "")
        {
            return CoreGlobals.FormatDouble(ToDouble(), style);
        }

        public virtual string FormatDateTime(string style = "")
        {
            return CoreGlobals.FormatDateTime(ToDateTime(), style);
        }

        /// <summary>
        /// Formats the raw string by the type passed in here, which may differ from the property's
        /// own Type.
        /// </summary>
        public virtual string FormatValue(BaseType type, string style = "")
        {
            return BaseGlobals.FormatValue(_Value, type, style);
        }
        #endregion

        /// <summary>
        /// Returns true for null, empty or whitespace-only text, so a value of "  " counts as
        /// empty.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return String.IsNullOrWhiteSpace(_Value);
        }

        public virtual int ToInteger()
        {
            // Parses with CoreGlobals.DefaultCulture, the same culture for every property, rather
            // than the current culture of the thread.
            return CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);
        }

        public virtual double ToDouble()
        {
            return CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);
        }

        public virtual bool ToBoolean()
        {
            return CoreGlobals.ParseBoolean(_Value);
        }

        public virtual DateTime ToDateTime()
        {
            return CoreGlobals.ParseDateTime(_Value);
        }

        #region constructors
        /// <summary>
        /// Sets TypeId to BaseType.None explicitly; Name and Value stay null.
        /// </summary>
        public NotificationProperty()
        {
            _Id = 0;
            _TypeId = (int)BaseType.None;
        }

        public NotificationProperty(string name)
            : this()
        {
            _Name = name;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it sets all three fields itself.
        /// </summary>
        public NotificationProperty(int id, string name, BaseType type)
        {
            _Id = id;
            _Name = name;
            _TypeId = (int)type;
        }

        /// <summary>
        /// Infers the type from the runtime value through PropertyItem.GetBaseType before storing
        /// the value as a string.
        /// </summary>
        public NotificationProperty(int id, string name, object value)
            : this(id, name, PropertyItem.GetBaseType(value))
        {
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>
        /// Name becomes an empty string here, not null.
        /// </summary>
        public NotificationProperty(int id, object value)
            : this(id, String.Empty, value)
        {
        }

        public NotificationProperty(int id, BaseType type, object value)
            : this(id, String.Empty, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        public NotificationProperty(int id, string name, BaseType type, object value)
            : this(id, name, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        public NotificationProperty(string name, object value)
            : this(0, name, value)
        {
        }

        /// <summary>
        /// Passes a null value on to ParseToString, so the stored Value is whatever that method
        /// returns for null.
        /// </summary>
        public NotificationProperty(string name, BaseType type)
            : this(0, name, type, null)
        {
        }

        public NotificationProperty(string name, BaseType type, object value)
            : this(0, name, type, value)
        {
        }

        /// <summary>
        /// Copies Id, Name, Type and Value from any read-only property item.
        /// </summary>
        public NotificationProperty(IReadOnlyPropertyItem item)
            : this(item.Id, item.Name, item.Type, item.Value)
        {
        }
        #endregion
    }
}
