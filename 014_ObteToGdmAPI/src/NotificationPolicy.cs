/*
 * Holds a notification policy as an Id and a Uri, and round-trips it through XML and JSON. To
 * serialize, BaseGlobals converts the whole object. To deserialize, it parses into a fresh
 * instance whose Id and Uri are then copied onto this one. Clone, CopyTo, FromXml and FromJson all
 * end in CopyFrom, so that method alone decides which state moves between instances, and Tag is
 * never part of it.
 */
using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    [Guid("106929BE-1972-4FB3-A66D-F62B76106C4F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_NotificationPolicy))]
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.notification")]
    public class NotificationPolicy : IEntity<NotificationPolicy>, IId, IUri, _NotificationPolicy
    {
        private int _Id;
        private string _Uri;
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<NotificationPolicy>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<NotificationPolicy>(json));
        }

        #region instance methods
        public NotificationPolicy Clone()
        {
            var target = new NotificationPolicy();
            this.CopyTo(target);
            return target;
        }

        /// <summary>
        /// Copies only Id and Uri, leaving Tag as it was on this instance. A null argument throws a
        /// NullReferenceException on the first read.
        /// </summary>
        public virtual void CopyFrom(NotificationPolicy policy)
        {
            _Id = policy.Id;
            _Uri = policy.Uri;
        }

        public virtual void CopyTo(NotificationPolicy policy)
        {
            policy.CopyFrom(this);
        }
        #endregion

        #region properties
        [DataMember]
        [GdmElement]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [DataMember]
        [GdmElement]
        [XmlElement(IsNullable = true)]
        public string Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        /// <summary>
        /// XmlIgnore, together with having no DataMember inside a DataContract type, keeps Tag out
        /// of both the XML and the data-contract forms.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        /// <summary>
        /// Returns Uri as is, so a policy built with the parameterless constructor prints as null.
        /// </summary>
        public override string ToString()
        {
            return this.Uri;
        }

        #region constructors
        public NotificationPolicy()
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor with Id set to 0.
        /// </summary>
        public NotificationPolicy(string uri)
            : this(0, uri)
        {
        }

        public NotificationPolicy(int id, string uri)
            : this()
        {
            _Id = id;
            _Uri = uri;
        }
        #endregion
    }
}
