using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    /// <summary>
    /// Represents the Byte Xml Value
    /// </summary>
    [ComVisible(false)]
    public class ByteValue : IXmlSerializable, IEntity<ByteValue>
    {
        private byte? _Var;
        private byte? _Value;
        private object _Tag;

        #region IXmlSerializable Members
        XmlSchema IXmlSerializable.GetSchema() 
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            byte t;
            string s;

            // Read Attributes
            s = reader.GetAttribute("var");
            // Text that is not a whole number from 0 to 255, such as "256" or "-1", fails TryParse
            // and leaves Var unchanged.
            if (!String.IsNullOrEmpty(s) && byte.TryParse(s, out t))
                this.Var = t;

            s = reader.GetAttribute("value");
            // An absent or empty "value" attribute ends the read and keeps the current Value.
            if(String.IsNullOrEmpty(s))
            {
                reader.Skip();
                return;
            }

            // An unparsable value is ignored without an exception rather than resetting Value to
            // null.
            if (byte.TryParse(s, out t))
                this.Value = t;

            reader.Skip();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            if (this._Var != null)
            {
                writer.WriteStartAttribute("var");
                // Byte.ToString gives plain digits, for example 200 becomes "200", which
                // byte.TryParse reads back.
                writer.WriteString(this._Var.Value.ToString());
                writer.WriteEndAttribute();
            }

            if(this._Value == null)
                return;

            writer.WriteStartAttribute("value");
            writer.WriteString(this._Value.Value.ToString());
            writer.WriteEndAttribute();
        }
        #endregion

        #region IEntity Members
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<ByteValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Parses into a fresh instance and then copies its fields, so this object keeps its
            // identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<ByteValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<ByteValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<ByteValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public ByteValue Clone()
        {
            ByteValue _copy = new ByteValue();
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(ByteValue value)
        {
            // Only Value and Var are copied; Tag stays with the target instance.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(ByteValue value)
        {
            // Delegates to the target's CopyFrom so an override there decides what gets copied.
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        public byte? Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        public byte? Value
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
        public ByteValue()
        {
        }

        /// <param name="value">Value</param>
        public ByteValue(byte? value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public ByteValue(byte? var, byte? value)
        {
            this._Var = var;
            this._Value = value;
        }
    }
}
