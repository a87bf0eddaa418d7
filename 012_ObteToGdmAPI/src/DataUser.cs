/*
 * Represents a user link record that holds two integers, Id and UserId, plus a Tag object that
 * exists only in memory. XML and JSON conversion go through BaseGlobals. The From methods, Clone
 * and CopyTo all funnel into CopyFrom, which moves only Id and UserId.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("51FC1918-F518-4932-B72C-8B952AF62C6A")]
    [ComDefaultInterface(typeof(_DataUser))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable()]
    [DataContract()]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    public class DataUser : IEntity<DataUser>, ICloneable<DataUser>, ICopyable<DataUser>, IId, _DataUser
    {
        private int _Id;
        private int _UserId;
        /// <summary>
        /// Tag is marked XmlIgnore, has no DataMember and is not copied by CopyFrom. A clone
        /// therefore starts with a null Tag, and FromXml or FromJson leave this instance's Tag as
        /// it was.
        /// </summary>
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Parses into a temporary DataUser, then copies its two ids into this instance, so
            // callers keep the same reference.
            CopyFrom(BaseGlobals.ConvertFromXml<DataUser>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DataUser>(json));
        }

        public DataUser Clone()
        {
            DataUser clone = new DataUser();
            this.CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(DataUser user)
        {
            this._Id = user.Id;
            // Any subclass that adds fields must override CopyFrom, because Clone, CopyTo and the
            // From methods copy nothing beyond these two ids.
            this._UserId= user.UserId;
        }

        public virtual void CopyTo(DataUser user)
        {
            user.CopyFrom(this);
        }

        [DataMember()]
        [GdmElementAttribute(GdmElementFlags.EntitiesCollection | GdmElementFlags.EntitiesContent)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [DataMember()]
        [GdmElementAttribute(GdmElementFlags.EntitiesCollection | GdmElementFlags.EntitiesContent)]
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        [XmlIgnore]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public DataUser()
        { }
        /// <summary>
        /// id is the record's own key, used by DataUsers.Find(int); userId is matched only under
        /// FindByMethod.Id.
        /// </summary>
        public DataUser(int id, int userId)
        {
            this._Id = id;
            this._UserId = userId;
        }
    }
}
