/*
 * NodeItem is a tree node that holds an integer id, a name, a type code and a value kept as a
 * string, with a NodeItems collection of child nodes. Object values passed to constructors go
 * through PropertyItem.GetBaseType to set the type and PropertyItem.ParseToString to set the
 * value. Cloning, copying and the XML/JSON round-trips all end in CopyFrom, which can also clone
 * the child collection. The typed ValueAs properties and To methods parse the stored string again
 * on every read, so that string is the only copy of the value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base {
    [Serializable]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [Guid("AA6D6641-B3D7-4488-B701-082353188B60")]
    [ComDefaultInterface(typeof(_NodeItem))]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    public class NodeItem : IEntity<NodeItem>, IReadOnlyEntity<NodeItem>, IPropertyItem, _NodeItem {

        #region Constructors

        /// <summary>
        /// Ids and type codes start at zero, and the field initializer gives every instance an
        /// empty child collection before any constructor body runs.
        /// </summary>
        public NodeItem() {
            _Id = 0;
            _TypeId = 0;
            }

        public NodeItem(string name)
            : this() {
            _Name = name;
            }

        /// <summary>
        /// This constructor is the base of the chained overloads below: it stores the enum as its
        /// integer code and leaves the value null.
        /// </summary>
        public NodeItem(Int32 id, string name, BaseType type) {
            _Id = id;
            _Name = name;
            _TypeId = (int) type;
            }

        /// <summary>
        /// The type is taken from the runtime value before the value is converted to its string
        /// form.
        /// </summary>
        public NodeItem(Int32 id, string name, Object value)
            : this(id, name, PropertyItem.GetBaseType(value)) {
            _Value = PropertyItem.ParseToString(value);
            }

        public NodeItem(Int32 id, Object value)
            : this(id, string.Empty, value) {
            }

        /// <summary>
        /// The name is set to an empty string rather than null.
        /// </summary>
        public NodeItem(Int32 id, BaseType type, Object value) 
            : this(id, string.Empty, type) {
            _Value = PropertyItem.ParseToString(value);
            }

        public NodeItem(Int32 id, string name, BaseType type, Object value)
            : this(id, name, type) {
            _Value = PropertyItem.ParseToString(value);
            }

        public NodeItem(String name, Object value)
            : this(0, name, value) {
            }

        public NodeItem(String name, BaseType type) 
            : this(0, name, type, null) {
            }


        public NodeItem(String name, BaseType type, Object value)
            : this(0, name, type, value) {
            }

        /// <summary>
        /// No children are copied here, so the node keeps the empty collection from the field
        /// initializer.
        /// </summary>
        public NodeItem(IReadOnlyPropertyItem item) 
            : this(item.Id, item.Name, item.Type, item.Value) {
            }

        public NodeItem(NodeItem item)
            : this(item.Id, item.Name, item.Type, item.Value) {
            // Children are cloned so that edits to the copy do not reach the source tree; a source
            // with null or no children gets a fresh empty collection.
            _ChildItems = item.HasChildren ? item.ChildItems.Clone() : new NodeItems();
            }

        public NodeItem(ReadOnlyNodeItem item)
            : this(item.Id, item.Name, item.Type, item.Value) {
            // A new NodeItems is built from the read-only node's children, giving this node a
            // collection it can edit.
            _ChildItems = item.HasChildren ? new NodeItems(item.ChildItems) : new NodeItems();
            }

        #endregion

        #region Methods

        #region ICopyable

        public virtual string ToXml() {
            return BaseGlobals.ConvertToXml<NodeItem>(this);
            }

        /// <summary>
        /// The XML is read into a temporary node and then copied field by field into this node,
        /// together with its children, so existing references to this node stay valid.
        /// </summary>
        public virtual void FromXml(string xml) {
            CopyFrom(BaseGlobals.ConvertFromXml<NodeItem>(xml));
            }

        public virtual string ToJson() {
            return BaseGlobals.ConvertToJson<NodeItem>(this);
            }

        public virtual void FromJson(string json) {
            CopyFrom(BaseGlobals.ConvertFromJson<NodeItem>(json));
            }

        #endregion

        #region ICloneable
        
        public NodeItem Clone() {
            return Clone(true);
            }

        /// <summary>
        /// With children set to false, the new node keeps its own empty collection, because
        /// CopyFrom only replaces children when asked to.
        /// </summary>
        public virtual NodeItem Clone(bool children) {
            NodeItem c = new NodeItem();
            CopyTo(c, children);
            return c;
            }

        #endregion

        #region ICopyable<NodeItem>

        public virtual void CopyFrom(NodeItem item) {
            CopyFrom(item, true);
            }

        /// <summary>
        /// Tag is not copied. If children is false, or the source's collection is null, this node
        /// keeps its current children and only gets an empty collection when it had none.
        /// </summary>
        public virtual void CopyFrom(NodeItem item, bool children) {
            _Id = item.Id;
            _Name = item.Name;
            _TypeId = item.TypeId;
            _Value = item.Value;
            if(children && item.ChildItems != null) {
                _ChildItems = item.ChildItems.Clone();
                }
            else if(_ChildItems == null) {
                _ChildItems = new NodeItems();
                }
            }

        public virtual void CopyTo(NodeItem item) {
            CopyTo(item, true);
            }

        /// <summary>
        /// The call is made on the target's CopyFrom, so an override in the target's type decides
        /// how the copy is done.
        /// </summary>
        public virtual void CopyTo(NodeItem item, bool children) {
            item.CopyFrom(this, children);
            }

        #endregion

        public ReadOnlyNodeItem AsReadOnly() {
            return new ReadOnlyNodeItem(this);
            }

        /// <summary>
        /// Ids are zeroed down the whole tree. The null check is needed because the ChildItems
        /// setter accepts null.
        /// </summary>
        public virtual void ResetIds() {
            _Id = 0;
            _ChildItems?.ResetIds();
            }

        #endregion

        #region Properties

        /// <summary>
        /// The ChildItems setter can make this null, so readers such as HasChildren and CopyFrom
        /// check for null first.
        /// </summary>
        private NodeItems _ChildItems = new NodeItems();

        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public Int32 Id {
            get { return _Id; }
            set { _Id = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
            }

        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public Int32 TypeId {
            get { return _TypeId; }
            set { _TypeId = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string Value {
            get { return _Value; }
            set { _Value = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Transform)]
        public NodeItems ChildItems {
            get { return _ChildItems; }
            set { _ChildItems = value; }
            }

        /// <summary>
        /// Type only reads and writes TypeId and is left out of XML, so only the integer code is
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public BaseType Type {
            get { return (BaseType) _TypeId; }
            set { _TypeId = (int) value; }
            }

        [XmlIgnore]
        public bool HasChildren {
            get { return _ChildItems != null && _ChildItems.Count > 0; }
            }

        /// <summary>
        /// Tag is neither serialized nor copied by CopyFrom, so it is lost on clone, copy and
        /// round-trip.
        /// </summary>
        [XmlIgnore]
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
            }

        #endregion

        #region Implementation

        /// <summary>
        /// Only the value is cleared; id, name, type and children are kept.
        /// </summary>
        public virtual void Reset() {
            Value = null;
            }

        /// <summary>
        /// Each get parses the current string again, and each set stores the number's string form,
        /// so the number and Value never drift apart.
        /// </summary>
        [XmlIgnore]
        public virtual double ValueAsDouble {
            get { return ToDouble(); }
            set { Value = PropertyItem.ParseToString(value); }
            }

        [XmlIgnore]
        public virtual int ValueAsInteger {
            get { return ToInteger(); }
            set { Value = PropertyItem.ParseToString(value); }
            }

        [XmlIgnore]
        public virtual bool ValueAsBoolean {
            get { return ToBoolean(); }
            set { Value = PropertyItem.ParseToString(value); }
            }

        [XmlIgnore]
        public virtual DateTime ValueAsDateTime {
            get { return ToDateTime(); }
            set { Value = PropertyItem.ParseToString(value); }
            }

        public virtual string FormatBoolean(string style = "") {
            return CoreGlobals.FormatBoolean(ToBoolean(), style);
            }

        public virtual string FormatInteger(string style = "") {
            return CoreGlobals.FormatInteger(ToInteger(), style);
            }

        public virtual string FormatDouble(string style = "") {
            return CoreGlobals.FormatDouble(ToDouble(), style);
            }

        public virtual string FormatDateTime(string style = "") {
            return CoreGlobals.FormatDateTime(ToDateTime(), style);
            }

        /// <summary>
        /// The caller's type is used to format the value instead of this node's own Type.
        /// </summary>
        public virtual string FormatValue(BaseType type, string style = "") {
            return BaseGlobals.FormatValue(_Value, type, style);
            }

        /// <summary>
        /// Null, empty and whitespace-only values all count as empty.
        /// </summary>
        public virtual bool IsEmpty() {
            return string.IsNullOrWhiteSpace(_Value);
            }

        /// <summary>
        /// Integers and doubles are parsed with CoreGlobals.DefaultCulture; the boolean and date
        /// parsers take no culture argument.
        /// </summary>
        public virtual Int32 ToInteger() => CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);
        public virtual Double ToDouble() => CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);
        public virtual Boolean ToBoolean() => CoreGlobals.ParseBoolean(_Value);
        public virtual DateTime ToDateTime() => CoreGlobals.ParseDateTime(_Value);

        #endregion

        #region Fields

        private Int32 _Id;
        private string _Name;
        private Int32 _TypeId;
        private string _Value;
        private object _Tag;

        #endregion

        }

    }
