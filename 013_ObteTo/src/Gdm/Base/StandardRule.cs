using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Standard rules (such as NAICS, SIC, MACOLA, etc.)
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class StandardRule
    {
        /// <summary>
        /// The kind
        /// </summary>
        private readonly StandardRuleKind _Kind;
        /// <summary>
        /// The code
        /// </summary>
        private string _Code;
        /// <summary>
        /// The offset
        /// </summary>
        private int _Offset;
        /// <summary>
        /// The tag
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Gets the kind.
        /// </summary>
        /// <value>The kind.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public StandardRuleKind Kind
        {
            // Kind is readonly and has no setter, so it keeps whatever value the field held when
            // the instance was created.
            get { return _Kind; }
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string Code
        {
            get { return _Code; }
            // The value is trimmed before storing, so leading and trailing blanks never reach the
            // stored code.
            set { _Code = Strings.Trim(value); }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public int Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        /// <summary>
        /// Gets or sets the rule string.
        /// </summary>
        /// <value>The rule string.</value>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string RuleString
        {
            // RuleString always reads as null and ignores any assignment, so serializers see the
            // member but no rule text is kept or restored.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets a user specified tag.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
    }
}
