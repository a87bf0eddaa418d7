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
    /// Represents the Double Xml Value
    /// </summary>
    [ComVisible(false)]
    public class DoubleValue : IXmlSerializable, IEntity<DoubleValue>
    {
        private double? _Var;
        private double? _Value;
        private object _Tag;

        #region IXmlSerializable Members
        XmlSchema IXmlSerializable.GetSchema() 
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            double t;
            string s;

            // Read Attributes
            s = reader.GetAttribute("var");
            // double.TryParse uses the invariant culture; unparsable text leaves Var unchanged.
            if (!String.IsNullOrEmpty(s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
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
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out t))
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
            return BaseGlobals.ConvertToXml<DoubleValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Parses into a fresh instance and then copies its fields, so this object keeps its
            // identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<DoubleValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<DoubleValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<DoubleValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public DoubleValue Clone()
        {
            DoubleValue _copy = new DoubleValue();
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(DoubleValue value)
        {
            // Only Value and Var are copied; Tag stays with the target instance.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(DoubleValue value)
        {
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        public double? Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        public double? Value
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
        public DoubleValue()
        {
        }

        /// <param name="value">Value</param>
        public DoubleValue(double? value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public DoubleValue(double? var, double? value)
        {
            this._Var = var;
            this._Value = value;
        }
    }
}
