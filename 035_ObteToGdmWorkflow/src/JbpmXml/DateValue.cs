/*
 * Holds an optional pair of nullable timestamps, "var" and "value", and maps them to and from the
 * attributes of one XML element. The IXmlSerializable methods do the reading and writing. ToXml,
 * FromXml, ToJson and FromJson go through BaseGlobals, and the From methods then copy the parsed
 * fields into this instance. Tag rides along with the object but is left out of XML and of every
 * copy.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    /// <summary>
    /// Represents the Date Xml Value
    /// </summary>
    [ComVisible(false)]
    public class DateValue : IXmlSerializable, IEntity<DateValue>
    {
        private DateTime? _Var;
        private DateTime? _Value;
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
            if(!String.IsNullOrEmpty(svar))
            {
                try
                {
                    // A string that XmlConvert cannot parse is swallowed here, so Var keeps
                    // whatever it held before.
                    this.Var = XmlConvert.ToDateTime(svar, XmlDateTimeSerializationMode.Utc);
                }
                catch
                {
                }
            }

            string svalue = reader.GetAttribute("value");
            // With no "value" attribute the element is still skipped, so the reader always ends up
            // past this element.
            if(String.IsNullOrEmpty(svalue))
            {
                reader.Skip();
                return;
            }

            try
            {
                this.Value = XmlConvert.ToDateTime(svalue, XmlDateTimeSerializationMode.Utc);
            }
            catch
            {
            }
            reader.Skip();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            if (this._Var != null)
            {
                writer.WriteStartAttribute("var");
                // The fixed invariant pattern drops fractions of a second and writes no zone
                // designator, so 12:30:45.678 comes out as 12:30:45.
                writer.WriteString(this._Var.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                writer.WriteEndAttribute();
            }

            // A null Var or Value writes no attribute at all, which ReadXml then reads back as
            // unchanged, usually null.
            if(this._Value == null)
                return;

            writer.WriteStartAttribute("value");
            writer.WriteString(this._Value.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            writer.WriteEndAttribute();
        }
        #endregion

        #region IEntity Members
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<DateValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Only Var and Value are overwritten from the parsed copy; Tag on this instance is
            // kept.
            this.CopyFrom(BaseGlobals.ConvertFromXml<DateValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<DateValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<DateValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public DateValue Clone()
        {
            DateValue _copy = new DateValue();
            // CopyTo calls CopyFrom, so the clone gets Var and Value while its Tag stays null.
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(DateValue value)
        {
            // Tag is not copied, and the argument must not be null.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(DateValue value)
        {
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        public DateTime? Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        public DateTime? Value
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

        public DateValue()
        {
        }

        /// <param name="value">Value</param>
        public DateValue(DateTime? value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public DateValue(DateTime? var, DateTime? value)
        {
            // The one-argument constructor passes null here, so Var starts out unset.
            this._Var = var;
            this._Value = value;
        }
    }
}
