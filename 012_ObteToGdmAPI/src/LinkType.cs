using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    #region Object Instantiation
    /// <summary>
    /// Class | Encapsulates the link types in the GDM system.
    /// </summary>
    [DataContract]
    [Serializable]
    [System.Runtime.InteropServices.Guid("EC210677-97E6-4A73-AF56-5FA546FC6E27")]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(_LinkType))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.types.type")]
    public class LinkType : TypeBase, IEntity<LinkType>, IReadOnlyEntity<LinkType>, ICloneable<LinkType>, ICopyable<LinkType>, IReplicable, _LinkType
    {
        #region Private Data Members
        /// <summary>
        /// Description is the only field this class adds to TypeBase. Clone, CopyFrom and
        /// serialization all carry it alongside the base members.
        /// </summary>
        private string _Description;
        #endregion

        #region Public Methods
        /// <summary>
        /// Converts the entity object to an Xml data-interchange format.
        /// </summary>
        public override string ToXml()
        {
            #region Implementation
            // Uri is marked XmlIgnore, so it is left out of the XML output and is rebuilt from
            // Code when read.
            return BaseGlobals.ConvertToXml<LinkType>(this);
            #endregion
        }

        /// <summary>
        /// Converts the Xml data-interchange format of the entity object back to its equivalent form.
        /// </summary>
        public override void FromXml(string xml)
        {
            #region Implementation
            // The parsed object's values are copied into this instance, because "this" cannot be
            // reassigned. Existing references to this object therefore see the new data.
            this.CopyFrom(BaseGlobals.ConvertFromXml<LinkType>(xml));
            #endregion
        }

        /// <summary>
        /// Converts the entity object to an Json data-interchange format.
        /// </summary>
        public override string ToJson()
        {
            #region Implementation
            return BaseGlobals.ConvertToJson<LinkType>(this);
            #endregion
        }

        /// <summary>
        /// Converts the Json data-interchange format of the entity object back to its equivalent form.
        /// </summary>
        public override void FromJson(string json)
        {
            #region Implementation
            // As with FromXml, the parsed values are copied in place so the instance's identity is
            // kept.
            this.CopyFrom(BaseGlobals.ConvertFromJson<LinkType>(json));
            #endregion
        }

        /// <summary>
        /// Returns a deep copy of this entity's data-members.
        /// </summary>
        public LinkType Clone()
        {
            #region Implementation
            //-----------------------------------------------------------------------
            LinkType _entity = new LinkType();
            //-----------------------------------------------------------------------
            this.CopyTo(_entity);
            //-----------------------------------------------------------------------
            return _entity;
            //-----------------------------------------------------------------------
            #endregion
        }

        /// <summary>
        /// Copies the properties held by the given type to this type.
        /// </summary>
        /// <param name="type">A <see cref="LinkType" /> object holding the required properties.</param>
        public virtual void CopyFrom(LinkType type)
        {
            #region Implementation
            // The base members are copied first, then Description. A new field added to this class
            // must also be copied here, or Clone and FromXml/FromJson will drop it.
            base.CopyFrom(type);
            //-----------------------------------------------------------------------
            this._Description = type.Description;
            //-----------------------------------------------------------------------
            #endregion
        }

        /// <summary>
        /// Copies the properties held by this type to the given type.
        /// </summary>
        /// <param name="type">A <see cref="LinkType" /> object to be populated with the required properties.</param>
        public virtual void CopyTo(LinkType type)
        {
            #region Implementation
            //-----------------------------------------------------------------------
            type.CopyFrom(this);
            //-----------------------------------------------------------------------
            #endregion
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Property | Gets or sets the description for the GDM link type.
        /// </summary>
        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement()]
        public string Description
        {
            // Description may be null. The two-argument constructor passes null, and the XML
            // element is marked nullable.
            get { return this._Description; }
            set { this._Description = value; }
        }

        /// <summary>
        /// <para>Property | Gets or sets the URI of this instance.</para>
        /// <para>Any value specified is ignored.</para>
        /// </summary>
        [XmlIgnore()]
        [GdmElement()]
        public override string Uri
        {
            get { return "linktype://" + this.Code; }
            // The setter is kept and does nothing, so serializers and COM clients that assign Uri
            // do not fail. The assigned value is discarded.
            set { /* Do nothing */ }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkType" /> object.
        /// </summary>
        public LinkType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkType" /> object to the specified values.        
        /// </summary>
        /// <param name="code">Specifies the value to assigned to the <see cref="TypeBase.Code" /> property.</param>
        /// <param name="name">Specifies the value to assigned to the <see cref="TypeBase.Name" /> property.</param>
        public LinkType(string code, string name)
            : this(code, name, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkType" /> object to the specified values.        
        /// </summary>
        /// <param name="code">Specifies the value to assigned to the <see cref="TypeBase.Code" /> property.</param>
        /// <param name="name">Specifies the value to assigned to the <see cref="TypeBase.Name" /> property.</param>
        /// <param name="description">Specifies the value to assigned to the <see cref="LinkType.Description" /> property.</param>
        public LinkType(string code, string name, string description)
            : base(code, name)
        {
            // Code and Name are set by the base constructor before Description is stored.
            this._Description = description;
        }
        #endregion

        #region Private Type Exposure
        /// <summary>
        /// IconId is forwarded to the base member so that COM clients can read and write it through
        /// _LinkType.
        /// </summary>
        int _LinkType.IconId
        {
            get { return base.IconId; }
            set { base.IconId = value; }
        }
        #endregion
    }
    #endregion
}
