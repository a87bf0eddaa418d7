/*
 * Holds one error reported against a rule: its message, the package and rule it came from, the
 * line text, and an untyped Tag for the caller. ToXml and ToJson go through the BaseGlobals
 * converters. FromXml and FromJson parse into a new RuleError and then CopyFrom it, so this
 * instance keeps its identity and takes on the parsed values. Clone creates an empty error and has
 * CopyTo fill it, and CopyTo only runs CopyFrom on the target, so CopyFrom alone decides which
 * fields are carried over.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [DataContract]
    [Guid("784BD496-CD1F-46C2-AED8-783A8ED04753")]
    [ComDefaultInterface(typeof(_RuleError))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.intelligence")]
    public class RuleError : IEntity<RuleError>, _RuleError
    {
        /// <summary>
        /// Backing fields. CopyFrom copies the first four; Tag is neither copied nor written to XML
        /// or the data contract.
        /// </summary>
        private string _Message;
        private string _PackageName;
        private string _RuleName;
        private string _Line;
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

        /// <summary>
        /// Takes the four text fields from the given error and leaves Tag unchanged; a null
        /// argument throws NullReferenceException on the first read.
        /// </summary>
        public virtual void CopyFrom(RuleError error)
        {
            _Message = error.Message;
            _PackageName = error.PackageName;
            _RuleName = error.RuleName;
            _Line = error.Line;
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

        /// <summary>
        /// The rule package the error was reported in.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string PackageName
        {
            get { return _PackageName; }
            set { _PackageName = value; }
        }

        /// <summary>
        /// The rule the error was reported in.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string RuleName
        {
            get { return _RuleName; }
            set { _RuleName = value; }
        }

        /// <summary>
        /// The line (or lines) of the rule text the error points at, as the compiler reports it.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Line
        {
            get { return _Line; }
            set { _Line = value; }
        }

        /// <summary>
        /// XmlIgnore and the missing DataMember keep Tag out of ToXml, and FromXml leaves the
        /// current Tag in place because CopyFrom never touches it.
        /// </summary>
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

        /// <summary>
        /// Shows only the message, which is null when none was set.
        /// </summary>
        public override string ToString()
        {
            return _Message;
        }
        #endregion
    }
}
