using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    /// <summary>
    /// Represents the Bool Xml Value
    /// </summary>
    [ComVisible(false)]
    public class BoolValue : IXmlSerializable, IEntity<BoolValue>
    {
        /// <summary>
        /// Holds the variable reference as a nullable flag; null means no "var" attribute is
        /// written or was read.
        /// </summary>
        private bool? _Var;
        private bool? _Value;
        private object _Tag;

        #region IXmlSerializable Members
        XmlSchema IXmlSerializable.GetSchema() 
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Read Attributes
            String svar = reader.GetAttribute("var");
            // A missing or empty attribute leaves the field untouched, so a previously set value
            // survives a read.
            if(!String.IsNullOrEmpty(svar))
                this._Var = (svar == "true") ? true : false;

            string svalue = reader.GetAttribute("value");
            if(!String.IsNullOrEmpty(svalue))
                this._Value = (svalue == "true") ? true : false;

            // Move past this element so the caller continues with the next sibling.
            reader.Skip();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Each attribute is written only when its field has a value, so null round-trips as an
            // absent attribute.
            if (this._Var != null)
            {
                writer.WriteStartAttribute("var");
                // Writes lowercase "true"/"false" so ReadXml, which compares against "true"
                // exactly, reads it back unchanged.
                writer.WriteString((this._Var.Value) ? "true" : "false");
                writer.WriteEndAttribute();
            }

            // Writing stops here when there is no value, leaving only the "var" attribute if that
            // one is set.
            if(this._Value == null)
                return;

            writer.WriteStartAttribute("value");
            writer.WriteString((this._Value.Value) ? "true" : "false");
            writer.WriteEndAttribute();
        }
        #endregion

        #region IEntity Members
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<BoolValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Parses into a fresh instance and then copies its fields, so this object keeps its
            // identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<BoolValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<BoolValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<BoolValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public BoolValue Clone()
        {
            BoolValue _copy = new BoolValue();
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(BoolValue value)
        {
            // Only Value and Var are copied; Tag stays with the target instance.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(BoolValue value)
        {
            // Delegates to the target's CopyFrom so an override there decides what gets copied.
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        public bool? Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        public bool? Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        /// <summary>
        /// Gets or sets an object that contain data about this instance.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }
        #endregion

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; both fields start null.
        /// </summary>
        public BoolValue()
        {
        }

        /// <param name="value">Value</param>
        public BoolValue(bool? value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public BoolValue(bool? var, bool? value)
        {
            this._Var = var;
            this._Value = value;
        }
    }
}
