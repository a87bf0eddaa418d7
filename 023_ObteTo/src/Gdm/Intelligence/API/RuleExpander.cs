/*
 * Describes an expander rule that carries a scope, a generated flag and a list of child lines, on
 * top of the RuleExpanderLine members it inherits. XML or JSON is read into a temporary instance,
 * and CopyFrom takes over its values after first copying the base part. Child lines point back to
 * their owning expander through Parent, which both AddLine and the Lines setter assign.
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
    [ComVisible(false)]
    [Guid("95B4DB63-320B-4D70-B55F-F1AB15BB2002")]
    [ComDefaultInterface(typeof(_RuleExpander))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    public class RuleExpander : RuleExpanderLine, IEntity<RuleExpander>, _RuleExpander
    {
        /// <summary>
        /// Written to XML and the data contract as an integer named Scope through ScopeAsInt; Scope
        /// itself is ignored by XML.
        /// </summary>
        private ExpanderScope _Scope;
        private RuleExpanderLines _Lines = new RuleExpanderLines();
        private bool _Generated;

        #region Methods

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml<RuleExpander>(this);
        }

        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<RuleExpander>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<RuleExpander>(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RuleExpander>(json));
        }

        public RuleExpander Clone()
        {
            var expander = new RuleExpander();
            CopyTo(expander);

            return expander;
        }

        public virtual void CopyFrom(RuleExpander rule)
        {
            // Base members are copied first, so the fields below are set on top of them.
            base.CopyFrom(rule);

            _Scope = rule.Scope;
            _Generated = rule.Generated;
            // The field is assigned directly, so the Parent loop in the Lines setter does not run
            // for the cloned lines.
            _Lines = rule.HasLines ? rule.Lines.Clone() : new RuleExpanderLines();
        }

        public virtual void CopyTo(RuleExpander rule)
        {
            rule.CopyFrom(this);
        }

        public void AddLine(RuleExpanderLine line)
        {
            // A null line is ignored rather than added.
            if (line == null)
                return;

            // Parent is set before the line joins the list; going through Lines also recreates the
            // list if the field was null.
            line.Parent = this;
            Lines.Add(line);
        }
        #endregion

        #region Properties

        [XmlElement("Scope")]
        [DataMember(Name = "Scope")]
        public int ScopeAsInt
        {
            get { return (int)_Scope; }
            // Any integer is cast, including values that match no ExpanderScope member.
            set { _Scope = (ExpanderScope)value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public ExpanderScope Scope
        {
            get { return _Scope; }
            set { _Scope = value; }
        }

        [XmlElement("LinesArray")]
        [DataMember(Name = "LinesArray")]
        [GdmElement(GdmElementFlags.Cloneable)]
        public RuleExpanderLines Lines
        {
            // Lazily recreates the list when the field is null, so readers never get null here.
            get { return _Lines ?? (_Lines = new RuleExpanderLines()); }
            set
            {
                _Lines = value;
                // Assigning null is allowed and leaves the field null until the next read.
                if (_Lines == null)
                    return;

                // Re-parents every assigned line to this expander.
                foreach (var expander in _Lines)
                    expander.Parent = this;
            }
        }

        [XmlIgnore]
        public bool HasLines
        {
            get { return _Lines != null && _Lines.Count > 0; }
        }

        [XmlElement]
        [DataMember]
        [GdmElement(GdmElementFlags.Cloneable | GdmElementFlags.Copyable)]
        public bool Generated
        {
            get { return _Generated; }
            set { _Generated = value; }
        }

        #endregion
    }
}
