/*
 * Holds one named, typed property value for a model. The value is stored as text in _Value and
 * read or written as double, integer, boolean, DateTime or model URI through the CoreGlobals and
 * PropertyItem helpers. An item can also point to a linked ModelInfo or DocumentInfo; Uri falls
 * back to the model's Uri, and DisplayName falls back to Name, when their own fields are empty.
 * Clone, CopyTo, FromXml and FromJson all reach CopyFrom, which deep-clones the linked model and
 * document. Permission is kept out of XML serialization and is kept unchanged across FromXml and
 * FromJson, and the constructors chain into the (id, name, type) one, which sets identity before
 * any value text is stored.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    using System.Runtime.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    //
    // Flags
    // 1 - Permission, 2 - Expand, 3 - Collapse
    //
    [Guid("FC38AC24-AAF1-41b6-81AB-CF31D20829F7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ModelPropertyValue))]
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ModelPropertyValue :
        IEntity<ModelPropertyValue>,
        IPropertyItem,
        IPermission,
        _ModelPropertyValue
    {
        #region GDM Framework

        #region XML Serialization

        #region Elements

        /// <summary>
        /// Record key; ResetIds returns it to 0, and the collection's Find and GetValues compare
        /// against it, including for excludeId.
        /// </summary>
        Int32 _Id;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        String _Name;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = true)]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Raw number behind Type; Type casts to and from BaseType, so both views share this one
        /// field.
        /// </summary>
        Int32 _TypeId;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        public Int32 TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        /// <summary>
        /// The value is kept only as text: the ValueAs setters and the value-taking constructors
        /// turn their input into a string with PropertyItem.ParseToString, and the To methods parse
        /// it back on each read.
        /// </summary>
        String _Value;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = true)]
        public String Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// The copy constructor reads Size to cut String values to that many characters.
        /// </summary>
        Int32 _Size;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        public Int32 Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        ModelInfo _Model;

        [DataMember]
        [GdmElement(GdmElementFlags.Expand)]
        [XmlElement(IsNullable = true)]
        public ModelInfo Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        DocumentInfo _Document;

        [DataMember]
        [GdmElement(GdmElementFlags.Expand)]
        [XmlElement(IsNullable = true)]
        public DocumentInfo Document
        {
            get { return _Document; }
            set { _Document = value; }
        }

        String _Description;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = true)]
        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// The getter and setter pass the date through CoreGlobals.GetSerializableDateTime and
        /// GetLocalDateTime, so the stored field and the value handed out can differ in form;
        /// CopyFrom reads through the getter.
        /// </summary>
        DateTime _EffectiveDate;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = false)]
        public DateTime EffectiveDate
        {
            get { return CoreGlobals.GetSerializableDateTime(_EffectiveDate); }
            set { _EffectiveDate = CoreGlobals.GetLocalDateTime(value); }
        }

        String _ModifiedReason;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = true)]
        public String ModifiedReason
        {
            get { return _ModifiedReason; }
            set { _ModifiedReason = value; }
        }

        String _Uri;

        [DataMember]
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlElement(IsNullable = true)]
        public String Uri
        {
            // The item's own Uri comes first; when it is null the linked model's Uri is used, and
            // with neither the result is null.
            get { return _Uri ?? _Model?.Uri; }
            set { _Uri = value; }
        }

        #region Derived

        /// <summary>
        /// Display Name
        /// </summary>
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlIgnore]
        public String DisplayName
        {
            get
            {
                // Prefers Description; a null or empty Description falls back to Name, which may
                // itself be null.
                if (String.IsNullOrEmpty(_Description))
                    return _Name;

                return _Description;
            }
        }

        #endregion

        [XmlIgnore]
        public BaseType Type
        {
            get { return (BaseType)_TypeId; }
            set { _TypeId = (Int32)value; }
        }

        /// <summary>
        /// The collection's SetChanged, HasChanged and GetChangedValues work on this flag; CopyFrom
        /// and the copy constructor carry it over.
        /// </summary>
        Boolean _Changed;

        [XmlIgnore]
        public Boolean Changed
        {
            get { return _Changed; }
            set { _Changed = value; }
        }

        #region IPermission Members

        /// <summary>
        /// Explicit interface member that forwards to the public Permission property, so interface
        /// callers can set it even though the public setter is protected internal.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// Permission.FullControl applies until a deserializer or internal caller sets one. It is
        /// XmlIgnore, so XML round trips keep the default.
        /// </summary>
        Permission
                 _Permission = Permission.FullControl;

        [GdmElement(GdmElementFlags.Permission)]
        [XmlIgnore]
        public Permission
        Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        /// <summary>
        /// Get permission as text.
        /// </summary>
        [GdmElement(GdmElementFlags.Collapse)]
        [XmlIgnore]
        public String
        PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>
        /// Check if object has the specified permission.
        /// </summary>
        public Boolean
        HasPermission(Permission permission)
        {
            // Tests that every requested bit is set: with Permission holding bits 6 and a request
            // of 2, 6 & 2 == 2 gives true; a request of 3 gives 6 & 3 == 2, so false.
            return ((Permission & permission) == permission);
        }

        #endregion

        #endregion

        #endregion

        #region ICloneable Members

        public virtual String
        ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void
        FromXml(String xml)
        {
            // Saves this instance's permission because CopyFrom overwrites _Permission with the
            // deserialized object's, which is not read from XML and so holds the FullControl
            // default; restoring it afterwards keeps the permission already set here.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<ModelPropertyValue>(xml));
            _Permission = permission;
        }

        public virtual String
        ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void
        FromJson(String json)
        {
            // Same save and restore as FromXml, so loading JSON leaves the permission already set
            // here unchanged.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<ModelPropertyValue>(json));
            _Permission = permission;
        }

        public ModelPropertyValue
        Clone()
        {
            // Builds a fresh instance and fills it through CopyTo, which runs CopyFrom on the new
            // object, so the linked model and document are cloned rather than shared.
            var p = new ModelPropertyValue();
            CopyTo(p);
            return p;
        }

        public virtual void
        CopyFrom(ModelPropertyValue value)
        {
            // Reads the source through its public properties, so EffectiveDate comes through its
            // serializable getter, and Uri takes the source model's Uri when the source's own _Uri
            // is null; Tag is not copied.
            _Id = value.Id;
            _Name = value.Name;
            _TypeId = value.TypeId;
            _Value = value.Value;
            _Size = value.Size;
            _Description = value.Description;
            _EffectiveDate = value.EffectiveDate;
            _ModifiedReason = value.ModifiedReason;
            _Uri = value.Uri;
            _Permission = value.Permission;
            _Changed = value.Changed;

            // Linked objects are cloned, and a null source link stays null through the ?.
            // operator.
            _Model = value._Model?.Clone();
            _Document = value._Document?.Clone();
        }

        public virtual void
        CopyTo(ModelPropertyValue value)
        {
            value.CopyFrom(this);
        }

        public virtual void
        ResetIds()
        {
            // Only this Id is cleared; the linked Model and Document keep theirs.
            _Id = 0;
        }

        #endregion

        #region Tag

        /// <summary>
        /// Slot for caller data; it is XmlIgnore, and CopyFrom does not copy it.
        /// </summary>
        Object _Tag;

        [XmlIgnore]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Reset
        /// </summary>
        public void
        Reset()
        {
            // Clears the value text and both links but keeps Id, Name, TypeId, Size and the other
            // fields, so the item stays in place with no value.
            _Value = null;
            _Model = null;
            _Document = null;
        }

        public Boolean
        HasValue
        {
            // Text made only of whitespace counts as no value, because the text is trimmed before
            // the empty check.
            get { return !String.IsNullOrEmpty(Strings.Trim(_Value)); }
        }

        public Boolean
        HasDocument
        {
            get { return (_Document != null); }
        }

        public Boolean
        HasModel
        {
            get { return (_Model != null); }
        }

        /// <summary>
        /// Get or set value as model uri.
        ///
        /// Note: Only valid format is "model://123".
        /// </summary>
        [XmlIgnore]
        public String ValueAsModelUri
        {
            get
            {
                // This reports the linked model's Uri. With no model it returns the stored Value
                // text, or an empty string, never null.
                if (_Model == null) return _Value ?? String.Empty;
                return _Model.Uri;
            }
            set
            {
                // Only text that ModelUri accepts as valid is stored; anything else clears value,
                // model and document through Reset.
                var uri = new ModelUri(value);

                if (uri.IsValid)
                {
                    // A linked model whose Uri differs from the new text, compared ignoring case,
                    // is dropped so that the getter reports the new text; a matching model is
                    // kept. TypeId is not changed here.
                    if ((_Model != null) && (String.Compare(_Model.Uri, value, StringComparison.OrdinalIgnoreCase) != 0))
                    {
                        _Model = null;
                    }
                    _Value = value;
                }
                else Reset();
            }
        }

        /// <summary>
        /// Get or set value as double
        /// </summary>
        [XmlIgnore]
        public virtual Double ValueAsDouble
        {
            get
            {
                // Each read parses _Value again; nothing is cached.
                return ToDouble();
            }

            set
            {
                Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>
        /// Get or set value as integer
        /// </summary>
        [XmlIgnore]
        public virtual Int32 ValueAsInteger
        {
            get
            {
                return ToInteger();
            }

            set
            {
                Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>
        /// Get or set value as boolean
        /// </summary>
        [XmlIgnore]
        public virtual Boolean ValueAsBoolean
        {
            get
            {
                return ToBoolean();
            }

            set
            {
                Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>
        /// Get or set value as DateTime
        /// </summary>
        [XmlIgnore]
        public virtual DateTime ValueAsDateTime
        {
            get
            {
                return ToDateTime();
            }

            set
            {
                // Stored as text through PropertyItem.ParseToString; the copy constructor also
                // uses this setter for DateTime values.
                Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>
        /// Format Boolean value
        /// </summary>
        public virtual String FormatBoolean(String style = "")
        {
            // The style is applied to whatever ParseBoolean makes of _Value, not to the raw text.
            return CoreGlobals.FormatBoolean(ToBoolean(), style);
        }

        /// <summary>
        /// Format Integer value
        /// </summary>
        public virtual String FormatInteger(String style = "")
        {
            return CoreGlobals.FormatInteger(ToInteger(), style);
        }

        /// <summary>
        /// Format Double value
        /// </summary>
        public virtual String FormatDouble(String style = "")
        {
            return CoreGlobals.FormatDouble(ToDouble(), style);
        }

        /// <summary>
        /// Format DateTime value
        /// </summary>
        public virtual String FormatDateTime(String style = "")
        {
            return CoreGlobals.FormatDateTime(ToDateTime(), style);
        }

        /// <summary>
        /// Format value.
        /// </summary>
        /// <remarks>
        /// Use the Format...() methods for explicit types.
        /// </remarks>
        public virtual String FormatValue(BaseType type, String style = "")
        {
            // Works on the raw text with the type passed in, not with the item's own TypeId.
            return BaseGlobals.FormatValue(_Value, type, style);
        }

        /// <summary>
        /// Check if all fields are empty?
        /// </summary>
        public virtual Boolean
        IsEmpty()
        {
            // Whitespace-only text counts as empty here too, and an item that has only a model or
            // document link is not empty.
            return (String.IsNullOrWhiteSpace(_Value) &&
                    (_Model == null) &&
                    (Document == null));
        }

        /// <summary>
        /// Convert value to integer.
        /// </summary>
        public virtual
        Int32 ToInteger()
        {
            return CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Convert value to double.
        /// </summary>
        public virtual
        Double ToDouble()
        {
            return CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Convert value to Boolean.
        /// </summary>
        public virtual
        Boolean ToBoolean()
        {
            return CoreGlobals.ParseBoolean(_Value);
        }

        /// <summary>
        /// Convert value to DateTime
        /// </summary>
        public virtual
        DateTime ToDateTime()
        {
            return CoreGlobals.ParseDateTime(_Value);
        }

        public
        ModelPropertyValue()
        {
            // Starts with Id 0, the same state ResetIds returns to, and with Changed cleared.
            _Id = 0;
            _Changed = false;
        }

        public
        ModelPropertyValue(
            ModelInfo model)
            : this(0, BaseType.ModelRef, null)
        {
            _Model = model;
        }

        public
        ModelPropertyValue(
            DocumentInfo document)
            : this(0, BaseType.Document, null)
        {
            _Document = document;
        }

        /// <summary>
        /// The type is inferred from the text by PropertyItem.GetBaseType before the text is
        /// stored.
        /// </summary>
        public
        ModelPropertyValue(String value)
            : this(0, PropertyItem.GetBaseType(value), value)
        {
        }

        /// <summary>
        /// Most other constructors chain into this one; it sets identity and type but leaves _Value
        /// null.
        /// </summary>
        public
        ModelPropertyValue(
            Int32 id,
            String name,
            BaseType type)
        {
            _Id = id;
            _Name = name;
            _TypeId = (Int32)type;
        }

        public
        ModelPropertyValue(
            Int32 id,
            String name,
            Object value)
            : this(id, name, PropertyItem.GetBaseType(value))
        {
            _Value = PropertyItem.ParseToString(value);
        }

        public
        ModelPropertyValue(
            Int32 id,
            Object value)
             : this(id, String.Empty, value)
        {
        }

        public
        ModelPropertyValue(
            Int32 id,
            BaseType type,
            Object value)
            : this(id, String.Empty, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        public
        ModelPropertyValue(
            Int32 id,
            String name,
            BaseType type,
            Object value)
            : this(id, name, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        public
        ModelPropertyValue(
            ModelPropertyValue value)
            : this()
        {
            // Copies through the public properties. Model and Document are assigned straight from
            // the source, without the Clone that CopyFrom uses. TypeId is set before the switch
            // below because the switch reads Type.
            Id = value.Id;
            Name = value.Name;
            TypeId = value.TypeId;
            Size = value.Size;
            Description = value.Description;
            this.Model = value.Model;
            this.Document = value.Document;
            EffectiveDate = value.EffectiveDate;
            ModifiedReason = value.ModifiedReason;
            Uri = value.Uri;
            Permission = value.Permission;
            Changed = value.Changed;

            // The value text is handled by type: DateTime tokens are resolved, String text is cut
            // to Size, and every other type copies the text as is.
            switch (Type)
            {
                case BaseType.DateTime:

                    DateTime date;

                    // Need to handle this way because ModelAdapter parses dates at end?!?!?
                    switch (Strings.UCase(value.Value))
                    {
                        case "%CURRENT_DATETIME%":
                            date = DateTime.Now;
                            break;

                        case "%CURRENT_DATE%":
                            date = DateTime.Today;
                            break;

                        default:
                            date = value.ValueAsDateTime;
                            break;
                    }

                    ValueAsDateTime = date;

                    break;

                case BaseType.String:

                    // Takes the text from position 1 for Size characters, so with Size 3 the text
                    // "ABCDE" becomes "ABC".
                    Value = Strings.Mid(value.Value, 1, Size);
                    break;

                    break;

                default:

                    Value = value.Value;
                    break;
            }
        }

        public
        ModelPropertyValue(
            String name,
            Object value)
            : this(0, name, value)
        {
        }

        public
        ModelPropertyValue(
            String name,
            BaseType type)
            : this(0, name, type, null)
        {
        }

        public
        ModelPropertyValue(
            String name,
            BaseType type,
            Object value)
            : this(0, name, type, value)
        {
        }

        public
        ModelPropertyValue(
            IReadOnlyPropertyItem item)
            : this(
                item.Id,
                item.Name,
                item.Type,
                item.Value)
        {
        }
    }
}
