using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A finaliser (service) the server offers: its name, type, description and the parameters it takes.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("9A13F5D8-6E27-4C40-B1F9-2D8E7C5A3B61")]
    [ComDefaultInterface(typeof(_ServiceInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ServiceInfo : IEntity<ServiceInfo>, IReadOnlyId, _ServiceInfo
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ServiceInfo>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ServiceInfo>(json));

        public ServiceInfo Clone()
        {
            var item = new ServiceInfo();
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies every field but Tag; the parameters are cloned, not shared.
        /// </summary>
        public virtual void CopyFrom(ServiceInfo item)
        {
            _Name = item.Name;
            _Type = item.Type;
            _Description = item.Description;
            _Parameters = item.HasParameters ? item.Parameters.Clone() : null;
        }

        public virtual void CopyTo(ServiceInfo item) => item.CopyFrom(this);

        public override string ToString() => _Name;

        /// <summary>
        /// Computed from the finaliser type and name, the pair that names a finaliser.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_Type + "|" + _Name, true);

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Description { get => _Description; set => _Description = value; }

        [XmlElement]
        [DataMember]
        public FinaliserType Type { get => _Type; set => _Type = value; }

        /// <summary>
        /// Created on first read, so callers can add to it at once; use HasParameters to test
        /// without allocating.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public FinaliserParameters Parameters { get => _Parameters ?? (_Parameters = new FinaliserParameters()); set => _Parameters = value; }

        [XmlIgnore]
        public bool HasParameters => _Parameters != null && _Parameters.Count > 0;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        string _Name;
        string _Description;
        FinaliserType _Type;
        FinaliserParameters _Parameters;
        object _Tag;
    }
}
