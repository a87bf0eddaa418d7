/*
 * Represents a typed, directed link between two models that are known only by their integer ids,
 * and can be carried over XML, JSON and COM. The BaseGlobals helpers deserialize into a fresh
 * instance, and CopyFrom then moves that instance's fields into this one, so FromXml and FromJson
 * overwrite this object in place. Tag is a slot kept outside both that copy and serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
    {
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("FF7DD236-8C1E-4959-804D-CE7957AE0E70"), ComDefaultInterface(typeof(_ModelLink))]
    [DataContract, XmlType(Namespace = @"java:com.lorvidex.gdm.model")]
    public class ModelLink : IEntity<ModelLink>, IReadOnlyUri, IId, _ModelLink
        {
        private int _Id;
        private int _TypeId;
        private int _FromModelId;
        private int _ToModelId;
        private string _Description;
        private bool _DropLink;
        private object _Tag;

        #region IReadonlyEntity, IEntity

        public virtual string ToXml() => BaseGlobals.ConvertToXml((ModelLink)this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ModelLink>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson((ModelLink)this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ModelLink>(json));

        public ModelLink Clone()
            {
            var link = new ModelLink();
            this.CopyTo(link);
            return link;
            }

        /// <summary>
        /// Copies every field except Tag, so Clone returns a link whose Tag is null, and FromXml
        /// and FromJson keep the current Tag. The argument must not be null, because its members
        /// are read without a check.
        /// </summary>
        public virtual void CopyFrom(ModelLink link)
            {
            this._Id = link.Id;
            this._TypeId = link.TypeId;
            this._FromModelId = link.FromModelId;
            this._ToModelId = link.ToModelId;
            this._Description = link.Description;
            this._DropLink = link.DropLink;
            }

        public virtual void CopyTo(ModelLink link) => link.CopyFrom(this);
        #endregion

        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public int Id
            {
            get { return _Id; }
            set { this._Id = value; }
            }

        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public int TypeId
            {
            get { return this._TypeId; }
            set { this._TypeId = value; }
            }

        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public int FromModelId
            {
            get { return this._FromModelId; }
            set { this._FromModelId = value; }
            }

        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public int ToModelId
            {
            get { return this._ToModelId; }
            set { this._ToModelId = value; }
            }

        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        [XmlElement(IsNullable = true)]
        public string Description
            {
            get { return this._Description; }
            set { this._Description = value; }
            }

        /// <summary>
        /// Serialized like the other members, but unlike them it has no GdmElement attribute.
        /// </summary>
        [DataMember]
        public bool DropLink
            {
            get { return this._DropLink; }
            set { this._DropLink = value; }
            }

        [XmlIgnore]
        public string Uri
            {
            // Built only from FromModelId and ToModelId, so two links between the same pair of
            // models share one Uri whatever their Id or TypeId. For example, a link from 5 to 9
            // always yields GetUri("modellink", "5", "9"). The setter discards its value, which
            // keeps the Uri fully derived.
            get { return UriBase.GetUri("modellink", _FromModelId.ToString(), _ToModelId.ToString()); }
            set {  }
            }

        /// <summary>
        /// XmlIgnore together with the missing DataMember keeps Tag out of both the XML and the
        /// data-contract output.
        /// </summary>
        [XmlIgnore]
        public object Tag
            {
            get { return this._Tag; }
            set { this._Tag = value; }
            }

        public ModelLink()
            {
            }

        /// <summary>
        /// Leaves Description null, and Id stays zero until it is assigned through the property.
        /// </summary>
        public ModelLink(int typeId, int fromModelId, int toModelId) : this(typeId, fromModelId, toModelId, null)
            {
            }

        public ModelLink(int typeId, int fromModelId, int toModelId, string description) : this()
            {
            this._TypeId = typeId;
            this._FromModelId = fromModelId;
            this._ToModelId = toModelId;
            this._Description = description;
            }
        }
    }
