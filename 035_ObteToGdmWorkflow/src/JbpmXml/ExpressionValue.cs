using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml
{
    /// <summary>
    /// Represents the Expression Xml Value
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class ExpressionValue : IEntity<ExpressionValue>
    {
        /// <summary>
        /// Strings stored as given; unlike the other value types, null and empty are distinct here.
        /// </summary>
        private string _Var;
        private string _Value;
        private object _Tag;

        #region IEntity Members
        public virtual string ToXml()
        {
            // With no IXmlSerializable, XmlSerializer maps Var and Value through their
            // XmlAttribute markers.
            return BaseGlobals.ConvertToXml<ExpressionValue>(this);
        }
        public virtual void FromXml(string xml)
        {
            // Parses into a fresh instance and then copies its fields, so this object keeps its
            // identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<ExpressionValue>(xml));
        }
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<ExpressionValue>(this);
        }
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<ExpressionValue>(json));
        }

        /// <summary>
        /// The Clone method returns a duplicate of this instance.
        /// </summary>
        public ExpressionValue Clone()
        {
            ExpressionValue _copy = new ExpressionValue();
            this.CopyTo(_copy);
            return _copy;
        }

        /// <summary>
        /// Copies the value of all the properties of other instance to this instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyFrom(ExpressionValue value)
        {
            // Strings are immutable, so copying the references gives an independent duplicate.
            this._Value = value.Value;
            this._Var = value.Var;
        }

        /// <summary>
        /// Copies the value of all the properties of this instance to the other instance.
        /// </summary>
        /// <param name="value">Other instance.</param>
        public virtual void CopyTo(ExpressionValue value)
        {
            value.CopyFrom(this);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Null is omitted as an attribute by XmlSerializer, while an empty string is written as
        /// var="".
        /// </summary>
        [XmlAttribute("var")]
        public string Var
        {
            get { return this._Var; }
            set { this._Var = value; }
        }

        [XmlAttribute("value")]
        public string Value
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
        public ExpressionValue()
        {
        }

        /// <param name="value">Value</param>
        public ExpressionValue(string value)
            : this(null, value)
        {
        }

        /// <param name="var">Var</param>
        /// <param name="value">Value</param>
        public ExpressionValue(string var, string value)
        {
            this._Var = var;
            this._Value = value;
        }
    }
}
