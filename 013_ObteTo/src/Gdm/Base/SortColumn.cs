/*
 * Describes one column in a sort order: a name, an optional alias for display, a direction, and
 * whether the column is active. Direction is stored once, in _Descending, and Ascending is its
 * negation, so setting either one updates both. Clone, FromXml and FromJson all pass through
 * CopyFrom, which copies Id, Name, AliasName, Descending and Enabled but not Tag. Id, AliasName,
 * Ascending, DisplayName and Tag carry XmlIgnore.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Base
{
    [Serializable]
    [DataContract]
    [ComDefaultInterface(typeof(_SortColumn))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("10BEE64B-AF93-4FA8-8501-D012B73160AC")]
    [XmlType(Namespace = "java:com.lorvidex.gdm")]
    public class SortColumn : IEntity<SortColumn>, IReadOnlyEntity<SortColumn>, ICloneable<SortColumn>, ICopyable<SortColumn>, IReplicable, IId, IReadOnlyId, _SortColumn
    {
        #region Instance Fields

        private Int32 _Id;

        private String _Name;

        private String _AliasName;

        private Boolean _Descending;

        private Boolean _Enabled;

        private Object _Tag;

        #endregion

        #region Instance Methods

        #region Public Methods

        public virtual String ToXml()
        {
            return BaseGlobals.ConvertToXml<SortColumn>(this);
        }

        public virtual void FromXml(String xml)
        {
            // Parses the XML into a temporary instance and copies its fields onto this one, so
            // existing references to this object see the new values. Tag keeps its old value.
            this.CopyFrom(BaseGlobals.ConvertFromXml<SortColumn>(xml));
        }

        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson<SortColumn>(this);
        }

        public virtual void FromJson(String json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<SortColumn>(json));
        }

        #endregion
        #region IEntity Members
        /// <summary>
        /// The copy goes through CopyTo and then CopyFrom on the new instance, so a field added to
        /// CopyFrom is cloned as well. Tag stays null on the clone.
        /// </summary>
        public SortColumn Clone()
        {
            var instance = new SortColumn();

            this.CopyTo(instance);

            return instance;
        }
        #endregion

        #region IEntity2 Members
        /// <summary>
        /// Reads through the source's public properties, so a null column throws
        /// NullReferenceException. An override in a derived class also changes how Clone, FromXml
        /// and FromJson behave.
        /// </summary>
        public virtual void CopyFrom(SortColumn column)
        {
            _Id = column.Id;
            _Name = column.Name;
            _AliasName = column.AliasName;
            _Descending = column.Descending;
            _Enabled = column.Enabled;
        }

        public virtual void CopyTo(SortColumn column)
        {
            column.CopyFrom(this);
        }

        #endregion

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public Boolean Ascending
        {
            // Computed from _Descending instead of stored. Setting Ascending to false is the same
            // as setting Descending to true.
            get { return !_Descending; }
            set { _Descending = !value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [DataMember]
        public Boolean Descending
        {
            get { return _Descending; }
            set { _Descending = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public String AliasName
        {
            get { return _AliasName; }
            set { _AliasName = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [DataMember]
        public Boolean Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        [XmlIgnore]
        public String DisplayName
        {
            // Falls back to Name when the alias is null or empty. Alias "Total" gives "Total";
            // alias "" with name "amt" gives "amt".
            get { return !String.IsNullOrEmpty(_AliasName) ? _AliasName : _Name; }
        }

        [XmlIgnore]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Passes ascending true, so a new column is ascending and enabled, with a null name and
        /// alias.
        /// </summary>
        public SortColumn()
            : this(null, null, true, true)
        {

        }

        /// <summary>
        /// The alias is set to the name, so DisplayName equals Name until AliasName changes.
        /// </summary>
        public SortColumn(String name)
            : this(name, name, true, true)
        {

        }

        public SortColumn(String name, Boolean ascending)
            : this(name, name, ascending, true)
        {

        }

        public SortColumn(String name, Boolean ascending, Boolean enabled)
            : this(name, name, ascending, enabled)
        {

        }

        public SortColumn(String name, String aliasName, Boolean ascending)
            : this(name, aliasName, ascending, true)
        {

        }

        public SortColumn(String name, String aliasName, Boolean ascending, Boolean enabled)
        {
            _Name = name;
            _AliasName = aliasName;
            // Only the descending flag is stored, so ascending true becomes _Descending false.
            _Descending = !ascending;
            _Enabled = enabled;
        }

        #endregion
    }
}
