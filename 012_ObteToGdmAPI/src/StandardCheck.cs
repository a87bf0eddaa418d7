using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// One standard data-quality check. Its XML type namespace is part of the serialized form, so
    /// changing it alters the output and stops existing documents from loading.
    /// </summary>
    [Guid("BFB5E107-AE94-4886-BD05-9F26A239AD18")]
    [ComDefaultInterface(typeof(_StandardCheck))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.dataquality")]
    [DataContract]
    [Serializable]
    public class StandardCheck : IEntity<StandardCheck>, IId, _StandardCheck, IReplicable
    {
        #region Implementation...

        private Int32 _Id;
        private StringCollection _Properties = new StringCollection();
        private string _Name;
        private string _Category;
        private string _Description;

        #endregion
        #region Object Serialization...
        /// <summary>
        /// Serializes this instance to an XML string.
        /// </summary>
        /// <returns>XML representation of the instance.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Loads this instance from XML.
        /// </summary>
        /// <param name="xml">XML string to deserialize.</param>
        public virtual void FromXml(string xml)
        {
            // The XML is parsed into a temporary instance and then copied over this one, so the
            // reference to this object stays the same. Id is marked XmlIgnore, so it is read back
            // at its default value.
            this.CopyFrom(BaseGlobals.ConvertFromXml<StandardCheck>(xml));
        }

        /// <summary>
        /// Serializes this instance to a JSON string.
        /// </summary>
        /// <returns>JSON representation of the instance.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Loads this instance from JSON.
        /// </summary>
        /// <param name="json">JSON string to deserialize.</param>
        public virtual void FromJson(string json)
        {
            // As with FromXml, the JSON is parsed into a separate object first and then copied in.
            // Only members marked DataMember take part, and Id is not one of them.
            this.CopyFrom(BaseGlobals.ConvertFromJson<StandardCheck>(json));
        }

        #endregion
        #region Instance Methods...

        /// <summary>
        /// Creates a deep copy of this check.
        /// </summary>
        /// <returns>Copy of the check.</returns>
        public StandardCheck Clone()
        {
            var check = new StandardCheck();

            this.CopyTo(check);

            return check;
        }

        /// <summary>
        /// Copies values from another check into this instance.
        /// </summary>
        /// <param name="check">Source check.</param>
        public virtual void CopyFrom(StandardCheck check)
        {
            // Id is copied together with the other fields, so a clone or loaded copy keeps the
            // source's identity. Tag is not copied.
            _Id = check.Id;
            _Name = check.Name;
            _Category = check.Category;
            _Description = check.Description;
            // Properties is cloned rather than shared, so later edits to one check's list do not
            // reach the other. A null or empty source list becomes a new empty collection, so
            // _Properties is never left null here.
            _Properties = (check.HasProperties ? check.Properties.Clone() : new StringCollection());
        }

        /// <summary>
        /// Copies values from this instance into another check.
        /// </summary>
        /// <param name="check">Destination check.</param>
        public virtual void CopyTo(StandardCheck check)
        {
            check.CopyFrom(this);
        }

        #endregion
        #region Properties...

        /// <summary>
        /// Gets or sets the identifier that uniquely identifies the check.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the human readable name.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the category that groups related checks.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// Gets or sets the detailed description of the check.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW | GdmElementFlags.Matching)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Gets or sets the collection of supported property names for the check.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.RW)]
        public StringCollection Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        /// <summary>
        /// Gets a value that indicates whether the check has any configurable properties.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties
        {
            // Both a null list and an empty list count as having no properties.
            get { return (_Properties != null && _Properties.Count > 0); }
        }

        /// <summary>
        /// Gets or sets a custom value associated with this instance.
        /// </summary>
        [XmlIgnore]
        public object Tag { get; set; }

        #endregion
    }
}
