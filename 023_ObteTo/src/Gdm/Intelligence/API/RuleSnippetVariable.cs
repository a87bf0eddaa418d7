using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Intelligence.API
{
    ///<summary>
    /// A <see cref="RuleSnippetVariable"/> instance.
    ///</summary>
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    [DataContract]
    [Guid("FD6C3FF0-B95F-4443-9409-CEEE59BDF5EE")]
    [ComDefaultInterface(typeof(_RuleSnippetVariable))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class RuleSnippetVariable
        : IEntity<RuleSnippetVariable>, IReadOnlyEntity<RuleSnippetVariable>, ICloneable<RuleSnippetVariable>, ICopyable<RuleSnippetVariable>, IReplicable, IId, IReadOnlyId, _RuleSnippetVariable
    {
        #region " Fields "

            private int _Id;

        private string _Name;

        private string _Description;

        private object _Tag;
        #endregion

        #region " Serialization "

        ///<summary>
        ///Returns an xml representation of the instance.
        ///</summary>
        ///<returns>An xml representation of the instance.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        ///<summary>
        ///Populates the instance from an xml containing serialized data.
        ///</summary>
        ///<param name="xml">The xml containing the serialized data to populate the instance with.</param>
        public virtual void FromXml(string xml)
        {
            // The XML is deserialized into a temporary instance and its values are then copied in.
            // This instance keeps its identity and its Tag, and only the serialized fields change.
            this.CopyFrom(BaseGlobals.ConvertFromXml<RuleSnippetVariable>(xml));
        }

        ///<summary>
        ///Returns a json representation of the instance.
        ///</summary>
        ///<returns>A json representation of the instance.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        ///<summary>
        ///Populates the instance from a json containing serialized data.
        ///</summary>
        ///<param name="json">The json containing the serialized data to populate the instance with.</param>
        public virtual void FromJson(string json)
        {
            // As with FromXml, the JSON values are copied onto this instance rather than replacing
            // it, so Tag survives.
            this.CopyFrom(BaseGlobals.ConvertFromJson<RuleSnippetVariable>(json));
        }

        #endregion


        #region " Copy/Clone "

        ///<summary>
        ///Creates and returns a copy of the instance.
        ///</summary>
        ///<returns>The created copy.</returns>
        public RuleSnippetVariable Clone()
        {
            var variable = new RuleSnippetVariable();
            // CopyTo delegates to CopyFrom on the new instance, so a subclass that overrides
            // CopyFrom also changes what Clone copies.
            this.CopyTo(variable);
            return variable;
        }

        ///<summary>
        /// Populates the instance with from the specified source.
        ///</summary>
        ///<param name="variable"><inheritdoc cref="ICopyable{T}.CopyFrom(T)"/></param>
        public virtual void CopyFrom(RuleSnippetVariable variable)
        {
            // Only Id, Name and Description are copied. Tag stays as it was on the target, so
            // Clone, FromXml and FromJson never carry a Tag across.
            _Id = variable.Id;
            _Name = variable.Name;
            _Description = variable.Description;
        }

        ///<summary>
        /// Populates the instance from to the specified destination.
        ///</summary>
        ///<param name="variable"><inheritdoc cref="ICopyable{T}.CopyTo(T)"/></param>
        public virtual void CopyTo(RuleSnippetVariable variable)
        {
            // The copy runs through the target's CopyFrom, so an override on the target's type
            // decides which fields are taken.
            variable.CopyFrom(this);
        }

        #endregion


        #region " Properties "
        /// <summary>
        /// Id, Name and Description all carry the same element flags, so all three take part in the
        /// primary key, in cloning and in equality.
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.IncludeInPrimaryKey|GdmElementFlags.IncludeInClone|GdmElementFlags.IncludeInEquals)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// With IsNullable set to true, a null Name is written as an element marked xsi:nil rather
        /// than being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.IncludeInPrimaryKey|GdmElementFlags.IncludeInClone|GdmElementFlags.IncludeInEquals)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.IncludeInPrimaryKey|GdmElementFlags.IncludeInClone|GdmElementFlags.IncludeInEquals)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        #endregion

        #region " Programmer Helpers - DO NOT MODIFY "
        /// <summary>
        /// Tag is excluded from XML serialization and is never copied, so it holds per-instance
        /// data only.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion


        #region " Constructors "

        ///<summary>
        /// Creates an instance.
        ///</summary>
        public RuleSnippetVariable()
        {
        }

        ///<summary>
        /// Creates an instance with the specified values.
        ///</summary>
        ///<param name="name"><inheritdoc cref="RuleSnippetVariable.Name" select="param_short"/><inheritdoc cref="RuleSnippetVariable.Name" select="remarks"/></param>
        ///<param name="description"><inheritdoc cref="RuleSnippetVariable.Description" select="param_short"/></param>
        public RuleSnippetVariable(string name, string description)
        {
            // The Id is left at 0 here and must be assigned before id lookups can tell this
            // variable apart from others.
            _Name = name;
            _Description = description;
        }
        #endregion
    }
}
