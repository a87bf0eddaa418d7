/*
 * Holds one rule error: a message, a list of text lines and an untyped Tag, and moves it in and
 * out of XML and JSON through BaseGlobals. Both readers build a temporary instance and pull its
 * values in with CopyFrom, so the current object keeps its identity. Clone and CopyTo go through
 * the same CopyFrom path. ToString returns the bare message.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Intelligence.API
{
    [Serializable]
    [DataContract]
    [Guid("4CFB0001-17C7-4946-ACC6-D1A227C7DD99")]
    [ComDefaultInterface(typeof(_RuleError))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    public class RuleError : IEntity<RuleError>, _RuleError
    {
        private string _Message;
        /// <summary>
        /// Starts as an empty collection; HasLines still checks for null because the Lines setter
        /// accepts null.
        /// </summary>
        private StringCollection _Lines = new StringCollection();
        /// <summary>
        /// Ignored by XML serialization and not copied by CopyFrom, so clones and deserialized
        /// values start with a null Tag.
        /// </summary>
        private object _Tag;

        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<RuleError>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<RuleError>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<RuleError>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RuleError>(json));
        }

        public RuleError Clone()
        {
            var error = new RuleError();
            CopyTo(error);

            return error;
        }

        public virtual void CopyFrom(RuleError error)
        {
            // error must not be null; it is dereferenced at once.
            _Message = error.Message;
            // Lines is cloned rather than shared. A source with null or empty lines gives a fresh
            // empty collection, so after a copy this field is never null.
            _Lines = error.HasLines ? error.Lines.Clone() : new StringCollection();
        }

        public virtual void CopyTo(RuleError error)
        {
            error.CopyFrom(this);
        }
        #endregion

        #region Properties

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable)]
        public StringCollection Lines
        {
            get { return _Lines; }
            set { _Lines = value; }
        }

        [XmlIgnore]
        public bool HasLines
        {
            get { return _Lines != null && _Lines.Count > 0; }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region Constructors

        public RuleError() { }

        public RuleError(string message)
        {
            _Message = message;
        }
        #endregion

        #region Object Members

        public override string ToString()
        {
            return _Message;
        }
        #endregion
    }
}
