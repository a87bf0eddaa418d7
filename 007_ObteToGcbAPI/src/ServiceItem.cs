using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A finaliser (service) of a finaliser profile with the parameter values set for it.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("E4B27C90-1A5D-4F36-8C0B-7D92F3E6A514")]
    [ComDefaultInterface(typeof(_ServiceItem))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ServiceItem : IEntity<ServiceItem>, IReadOnlyId, _ServiceItem
    {
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ServiceItem>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ServiceItem>(json));

        public ServiceItem Clone()
        {
            var item = new ServiceItem();
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies every field but Tag; the parameters are cloned, not shared.
        /// </summary>
        public virtual void CopyFrom(ServiceItem item)
        {
            _Name = item.Name;
            _Type = item.Type;
            _Parameters = item.HasParameters ? item.Parameters.Clone() : null;
        }

        public virtual void CopyTo(ServiceItem item) => item.CopyFrom(this);

        public override string ToString() => _Name;

        /// <summary>
        /// Computed from the finaliser type and name, the pair that names a finaliser.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_Type + "|" + _Name, true);

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement]
        [DataMember]
        public FinaliserType Type { get => _Type; set => _Type = value; }

        /// <summary>
        /// Created on first read, so callers can add to it at once; use HasParameters to test
        /// without allocating.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public FinaliserParameterInfos Parameters { get => _Parameters ?? (_Parameters = new FinaliserParameterInfos()); set => _Parameters = value; }

        [XmlIgnore]
        public bool HasParameters => _Parameters != null && _Parameters.Count > 0;

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        string _Name;
        FinaliserType _Type;
        FinaliserParameterInfos _Parameters;
        object _Tag;
    }
}
