using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Intelligence.API
{
    /// <summary>API based on the Property Bag of the Intelligence's Rule log.</summary>
    [DataContract, Serializable]
    [ComDefaultInterface(typeof(_RuleLog)), Guid("4F8B8189-0AC8-4DD9-9B79-C2F4D3507728"), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.intelligence")]
    public class RuleLog : IEntity<RuleLog>, _RuleLog
    {
        #region Attributes

        #region Name

        private String _Name;

        /// <summary>The name of the log. Do not translate.</summary>
        [ System.Xml.Serialization.XmlElement(IsNullable=true), DataMember ]
        [ GdmElement(GdmElementFlags.Settable | GdmElementFlags.Gettable) ]
        public String	Name
        {
            get { return _Name;  }
            set { _Name = value; }
        }

        #endregion

        #region Log

        /// <summary>
        /// New logs start with an empty collection, but the setter accepts null, so readers should
        /// check HasLines rather than Lines.Count.
        /// </summary>
        private StringCollection _Lines = new StringCollection();

        /// <summary>The lines of the log entry.</summary>
        [ System.Xml.Serialization.XmlElement("Log"), DataMember(Name="Log") ]
        [ GdmElement(GdmElementFlags.Gettable) ]
        public StringCollection Lines 
        { 
            get { return _Lines; }
            set { _Lines = value; }
        }

        /// <summary>Indicates whether this log has any lines.</summary>
        [ XmlIgnore ]
        public bool	HasLines
        {
            // False both for a null collection and for an empty one.
            get { return _Lines != null  &&  _Lines.Count > 0; }
        }

        #endregion

        #region internal

        /// <summary>Stores the user information.</summary>
        [ XmlIgnore ]
        public Object Tag 
        {
            get { return _Tag;  }
            set { _Tag = value; }
        }

        private Object _Tag;

        #endregion

        #endregion
            
        #region Constructors

        /// <summary>Default constructor.</summary>
        public RuleLog()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="name">The name of the log.</param>
        public RuleLog(String name)
        {
            _Name = name;
        }

        #endregion

        #region Methods

        /// <summary>Serializes this rule's log into an XML string.</summary>
        /// <returns>Returns the XML string or an empty string.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<RuleLog>(this);
        }

        /// <summary>Deserializes an XML string into a rule's log.</summary>
        /// <param name="xml">The XML string.</param>
        public virtual void FromXml(string xml)
        {
            // The deserialized instance only feeds CopyFrom, so Name and Lines are replaced while
            // Tag on this object is kept.
            CopyFrom(BaseGlobals.ConvertFromXml<RuleLog>(xml));
        }

        /// <summary>Serializes this rule's log into an JSON string.</summary>
        /// <returns>Returns the JSON string or an empty string.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<RuleLog>(this);
        }

        /// <summary>Deserializes an JSON string into a rule's log.</summary>
        /// <param name="json">The JSON string.</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RuleLog>(json));
        }

        /// <summary>Clones this rule's log.</summary>
        /// <returns>Returns a clone of this rule's log.</returns>
        public RuleLog Clone()
        {
            // The clone has no Tag, because CopyFrom copies only the name and the lines.
            RuleLog log = new RuleLog();
            CopyTo(log);
            return log;
        }

        /// <summary>Copies the rule's log properties from this rule's log.</summary>
        /// <param name="log">The rule's log this rule's log copies its properties from.</param>
        public virtual void CopyFrom(RuleLog log)
        {
            _Name = log.Name;
            // Lines are cloned so the two logs never share one collection. A null or empty source
            // gives a fresh empty collection, so Lines is non-null after any copy.
            _Lines = log.HasLines  ?  log.Lines.Clone() : new StringCollection();
        }

        /// <summary>Copies this rule's log properties to the specified rule's log</summary>
        /// <param name="log">The rule's log this rule's log copies properties to.</param>
        public virtual void CopyTo(RuleLog log)
        {
            // Delegates to the target's CopyFrom, so an override in the target's class decides
            // what is copied.
            log.CopyFrom(this);
        }

        /// <summary>Returns a string representation of this object.</summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Returns null when no name was set.
            return _Name;
        }

        #endregion
    }
}
