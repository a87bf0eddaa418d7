using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A parameter of a validation configuration: a name and value, applying to the tenors that
    /// match its tenor pattern.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("6B2E9F47-C310-4D8A-A5E6-0F7D1B3C9E82")]
    [ComDefaultInterface(typeof(_ValidationParameter))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ValidationParameter : IEntity<ValidationParameter>, IReadOnlyId, _ValidationParameter
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ValidationParameter>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ValidationParameter>(json));

        public ValidationParameter Clone()
        {
            var item = new ValidationParameter();
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies every field but Tag.
        /// </summary>
        public virtual void CopyFrom(ValidationParameter item)
        {
            _Name = item.Name;
            _TenorPattern = item.TenorPattern;
            _Value = item.Value;
        }

        public virtual void CopyTo(ValidationParameter item) => item.CopyFrom(this);

        /// <summary>
        /// Clears the value; the name and tenor pattern are kept.
        /// </summary>
        public virtual void Reset() => _Value = null;

        public override string ToString() => $"{_Name}={_Value}";

        /// <summary>
        /// Computed from the name and tenor pattern.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_Name + "|" + _TenorPattern, true);

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string TenorPattern { get => _TenorPattern; set => _TenorPattern = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Value { get => _Value; set => _Value = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        string _Name;
        string _TenorPattern;
        string _Value;
        object _Tag;
    }
}
