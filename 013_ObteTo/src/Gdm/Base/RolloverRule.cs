using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.Base
{
    ///<summary>
    /// Class representing the rollover rule
    ///</summary>
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class RolloverRule
    {
        /// <summary>
        /// Kind is readonly and has no setter, so it always keeps its default value here. It is
        /// also not serialized.
        /// </summary>
        private readonly RolloverRuleKind _Kind;
        private string _Code;
        private int _Offset;
        private object _Tag;

        /// <overloads>
        /// Initializes a new instance of the RolloverRule class with default settings.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the RolloverRule class with default
        /// settings.
        /// </summary>
        public RolloverRule() { }


        ///<summary>
        /// Gets a rollover rule kind
        ///</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public RolloverRuleKind Kind
        {
            get { return _Kind; }
        }

        ///<summary>
        /// Gets/sets a contract code
        ///</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string Code
        {
            get { return _Code; }
            set
            {
                // Values are trimmed on assignment so that surrounding spaces do not make two
                // codes differ. The trim behaviour for null depends on Strings.Trim.
                _Code = Strings.Trim(value);
            }
        }

        ///<summary>
        /// Gets/sets an offset
        ///</summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public int Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        ///<summary>
        /// Gets/sets a rule string
        ///</summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public string RuleString { get { return null; } set { ;} }

        ///<summary>
        /// Gets/sets additional info related to the item
        ///</summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
    }
}
