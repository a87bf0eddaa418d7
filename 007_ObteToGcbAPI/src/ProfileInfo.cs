/*
 * ProfileInfo is a serializable pair of a name and a type. Serialization goes through the
 * BaseGlobals helpers. FromXml, FromJson, Clone and CopyTo all end in CopyFrom, which copies Name
 * and Type only.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [DataContract]
    [Guid("5B690C94-89AF-4662-89EE-37883BA603CF")]
    [ComDefaultInterface(typeof(_ProfileInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class ProfileInfo : IEntity<ProfileInfo>, _ProfileInfo
    {
        private string _Name;

        private string _Type;

        /// <summary>
        /// Caller-owned value that is excluded from XML and never copied, so a clone starts with a
        /// null Tag.
        /// </summary>
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ProfileInfo>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ProfileInfo>(json));
        }

        public ProfileInfo Clone()
        {
            ProfileInfo info = new ProfileInfo();
            CopyTo(info);
            return info;
        }

        /// <summary>
        /// Tag is left untouched, so copying into an existing object keeps that object's Tag.
        /// </summary>
        public virtual void CopyFrom(ProfileInfo info)
        {
            _Name = info.Name;
            _Type = info.Type;
        }

        public virtual void CopyTo(ProfileInfo info)
        {
            info.CopyFrom(this);
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Imported | GdmElementFlags.SerializeAlways)]
        public string Type
        {
            get => _Type;
            set => _Type = value;
        }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }
    }
}
