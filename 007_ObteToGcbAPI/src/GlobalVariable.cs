using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A global variable of a rule execution: its name and the value it held, as text.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("2E7C4A91-D35B-4F08-96A1-C8B0E3F5D7A2")]
    [ComDefaultInterface(typeof(_GlobalVariable))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.rules")]
    public class GlobalVariable : IEntity<GlobalVariable>, IReadOnlyId, _GlobalVariable
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<GlobalVariable>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<GlobalVariable>(json));

        public GlobalVariable Clone()
        {
            var variable = new GlobalVariable();
            CopyTo(variable);
            return variable;
        }

        /// <summary>
        /// Copies the name and value; Tag is not copied.
        /// </summary>
        public virtual void CopyFrom(GlobalVariable variable)
        {
            _Name = variable.Name;
            _Value = variable.Value;
        }

        public virtual void CopyTo(GlobalVariable variable) => variable.CopyFrom(this);

        public override string ToString() => $"{_Name}={_Value}";

        /// <summary>
        /// Computed from the name, the key a variable is found by.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_Name, true);

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Value { get => _Value; set => _Value = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        string _Name;
        string _Value;
        object _Tag;
    }
}
