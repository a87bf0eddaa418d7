using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    /// <summary>
    /// Represents the Float Xml Value
    /// </summary>
    [ComVisible(false)]
    public class FloatValue : IXmlSerializable, IEntity<FloatValue>
    {
        private float? _Var;
        private float? _Value;
        private object _Tag;

        #region IXmlSerializable Members
        XmlSchema IXmlSerializable.GetSchema() 
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            float t;
            string s;

            // Read Attributes
            s = reader.GetAttribute("var");
            // float.TryParse uses the invariant culture; unparsable text leaves
            // Var unchanged.
            if (!String.IsNullOrEmpty(s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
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
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
                this.Value = t;
            reader.Skip();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            if (this._Var != null)
            {
                writer.WriteStartAttribute("var");
                // Invariant-culture ToString; the text reads back under any culture.
                writer.WriteString(this._Var.Value.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndAttribute();
            }

            if(this._Value == null)
                return;

            writer.WriteStartAttribute("value");
            writer.WriteString(this._Value.Value.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndAttribute();
        }
        #endregion

        #region IEntity Members
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<FloatValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Parses into a fresh instance and then copies its fields, so this object keeps its
            // identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<FloatValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<FloatValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<FloatValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public FloatValue Clone()
        {
            FloatValue _copy = new FloatValue();
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(FloatValue value)
        {
            // Only Value and Var are copied; Tag stays with the target instance.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(FloatValue value)
        {
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        public float? Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        public float? Value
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
        public FloatValue()
        {
        }

        /// <param name="value">Value</param>
        public FloatValue(float? value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public FloatValue(float? var, float? value)
        {
            this._Var = var;
            this._Value = value;
        }
    }
}
