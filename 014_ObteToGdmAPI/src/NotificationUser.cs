using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>Defines an internal notification user with a COM+ internal class.</summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [XmlType(Namespace = "java:com.lorvidex.notification")]
    [Guid("D848A2DE-071F-42E4-A300-AB0C6660B349")]
    [ComDefaultInterface(typeof(_NotificationUser))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NotificationUser : IEntity<NotificationUser>, IId, _NotificationUser
    {
        #region Private Members
        /// <summary>
        /// Id is this entry's own identity and UserId is the user it points to; a list can hold the
        /// same UserId with different types.
        /// </summary>
        private int _Id;
        private int _UserId;
        private int _TypeId;
        private object _Tag;
        #endregion
        #region ConvertTo, ConvertFrom from XML and JSON
        /// <summary>Serializes the object to XML.</summary>
        /// <returns>The XML representing the this object.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }
        /// <summary>Deserializes the object from XML.</summary>
        /// <param name="xml">An XML string used to deserialize into an object.</param>
        public virtual void FromXml(string xml)
        {
            // The parsed user is copied into this instance, so references to it stay valid; Tag is
            // left as it is.
            CopyFrom(BaseGlobals.ConvertFromXml<NotificationUser>(xml));
        }
        /// <summary>Serializes the object to JSON.</summary>
        /// <returns>The JSON representing the this object.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }
        /// <summary>Deserializes th object from JSON.</summary>
        /// <param name="json">A JSON string used to deserialize into an object.</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<NotificationUser>(json));
        }
        #endregion
        #region IEntity Members
        /// <summary>Deep clone.</summary>
        /// <returns>A deep clone of the current object.</returns>
        public NotificationUser Clone()
        {
            // The clone carries Id, UserId and TypeId only; Tag is not copied.
            var target = new NotificationUser();
            CopyTo(target);
            return target;
        }
        /// <summary>Copies the user from target.</summary>
        /// <param name="user">The user.</param>
        public virtual void CopyFrom(NotificationUser user)
        {
            // Tag is left out on purpose so that a copy does not share the caller's arbitrary
            // object.
            _Id = user.Id;
            _UserId = user.UserId;
            _TypeId = user.TypeId;
        }

        /// <summary>Copies the user to target.</summary>
        /// <param name="user">The user.</param>
        public virtual void CopyTo(NotificationUser user)
        {
            user.CopyFrom(this);
        }
        #endregion
        #region Public Properties
        /// <summary>Gets or sets the unique identifier.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>Gets or sets the user unique identifier.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>Gets or sets the type id.</summary>
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        [System.Runtime.Serialization.DataMember()]
        public int TypeId
        {
            // TypeId is the serialized form; Type is marked XmlIgnore and casts this value without
            // range checking.
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        /// <summary>Gets or sets the notification user type id.</summary>
        /// <value>The notification user type id.</value>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultReadWrited)]
        public NotificationUserType Type { get { return (NotificationUserType)_TypeId; } set { _TypeId = (int)value; } }

        /// <summary>Gets or sets an optional tag value that can be anything.</summary>
        /// <value>The tag.</value>
        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        #endregion
        #region Nested (Protected) Classes
        #endregion
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="NotificationUser"/> class.</summary>
        public NotificationUser() { }

        /// <summary>Initializes a new instance of the <see cref="NotificationUser"/> class.</summary>
        public NotificationUser(int userId)
            : this(userId, NotificationUserType.User) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationUser"/> class.</summary>
        public NotificationUser(int userId, NotificationUserType type)
            : this()
        {
            // The entry's own Id stays 0 until something assigns it, for example after the user is
            // saved.
            _UserId = userId;
            _TypeId = (int)type;
        }

        #endregion
    }
}
