using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Implements subscriber element.
    /// <para>An entity representing a Subscriber; an entity that subscribers to News Bundles.
    /// A subscriber is representation of an individual who is interested in receiving news updates over specified channel. Subscriber can receive news through multiple channels.
    /// Subscriber belongs to a particular newsbundle.</para>
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.notification")]
    [System.Runtime.Serialization.DataContract]
    [Guid("36FA56DF-ABDB-481F-A0A3-08FDDEAF735F")]
    [ComDefaultInterface(typeof(_Subscriber))]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Serializable()]
    public class Subscriber : IEntity<Subscriber>, IReadOnlyEntity<Subscriber>, ICloneable<Subscriber>, ICopyable<Subscriber>, IReplicable, IId, IReadOnlyId, _Subscriber
    {
        #region Constructors

        /// <summary>
        /// Creates new instance of this class.
        /// </summary>

        public Subscriber()
        {
        }

        /// <summary>
        /// Creates object and initialize properties.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        public Subscriber(string name) : this(name, (string)null)
        {
        }

        /// <summary>
        /// Creates object and initialize properties.
        /// </summary>
        /// <param name="name">
        /// Name of the object.
        /// </param>
        /// <param name="description">
        /// Description
        /// </param>
        public Subscriber(string name, string description) : this(0, name, description)
        {
        }

        /// <summary>
        /// Creates object and initialize properties.
        /// </summary>
        /// <param name="id">Auto-generated ID.</param>
        /// <param name="name">Name of the object.</param>
        /// <param name="description">Description</param>
        public Subscriber(int id, string name, string description) : this()
        {
            // The one- and two-argument constructors pass 0 as the id. The property comment says
            // the repository assigns the real value on insert.
            _Id = id;
            _Name = name;
            _Description = description;
        }

        #endregion

        #region Members

        private int _Id = 0;
        private string _Name = null;
        private string _Description = null;
        private bool _IsDirect = false;
        /// <summary>
        /// Both collections start empty, so a new instance can be added to without a null check.
        /// </summary>
        private StringCollection _Subscriptions = new StringCollection();
        private StringCollection _Policies = new StringCollection();
        private object _Tag = null;

        #endregion

        #region Methods

        /// <summary>
        /// When overridden in a sub-class performs xml serialization to return xml equivalent.
        /// </summary>
        /// <returns>
        /// Returns new <see cref="string"/>.
        /// </returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// When overridden in a sub-class performs deserialization to create a new object from passed xml.
        /// </summary>
        /// <param name="xml">
        /// xml of the object to de-serialize.
        /// </param>
        public virtual void FromXml(string xml)
        {
            // The XML is deserialized into a separate instance whose values are then copied onto
            // this one. Existing references therefore see the result, and only the fields that
            // CopyFrom assigns change.
            CopyFrom(BaseGlobals.ConvertFromXml<Subscriber>(xml));
        }

        /// <summary>
        /// When overridden in a sub-class performs json serialization to return json equivalent.
        /// </summary>
        /// <returns>
        /// Returns new <see cref="string"/>.
        /// </returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// When overridden in a sub-class performs deserialization to create a new object from passed json.
        /// </summary>
        /// <param name="json">
        /// json of the object to de-serialize.
        /// </param>
        public virtual void FromJson(string json)
        {
            // The JSON is read into a separate instance whose values are copied onto this object
            // through CopyFrom, so this object's identity is kept.
            CopyFrom(BaseGlobals.ConvertFromJson<Subscriber>(json));
        }

        /// <summary>
        /// Clones the current entity.
        /// </summary>
        /// <returns>
        /// Entity containing same properties as in this entity.
        /// </returns>
        public Subscriber Clone()
        {
            Subscriber subscriber = new Subscriber();
            // The result is always a plain Subscriber, even when this instance is a subclass, and
            // it holds only what CopyFrom assigns.
            this.CopyTo(subscriber);
            return subscriber;
        }

        /// <summary>
        /// Copies properties of passed entity to this entity.
        /// </summary>
        /// <param name="subscriber">
        /// Entity to copy from.
        /// </param>
        public virtual void CopyFrom(Subscriber subscriber)
        {
            // The argument is dereferenced without a check, so passing null throws a
            // NullReferenceException before any field is changed.
            _Id = subscriber.Id;
            _Name = subscriber.Name;
            _Description = subscriber.Description;
            _IsDirect = subscriber.IsDirect;
            // A null Subscriptions on the source becomes an empty collection here, so the target's
            // Subscriptions is not null afterwards. A clone is assigned instead of the source's
            // own collection reference.
            _Subscriptions = subscriber.Subscriptions != null ? subscriber.Subscriptions.Clone() : new StringCollection();
            _Policies = subscriber.Policies != null ? subscriber.Policies.Clone() : new StringCollection();
        }

        /// <summary>
        /// Copies properties of this entity to passed entity.
        /// </summary>
        /// <param name="subscriber">
        /// Entity to copy to.
        /// </param>
        public virtual void CopyTo(Subscriber subscriber)
        {
            // The work is delegated to the target's CopyFrom, so a subclass target's override
            // decides what is copied.
            subscriber.CopyFrom(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Auto-generated ID. This value is set and validated by GDM Repository only. This property is consider only when we insert new item.
        /// Value returned from GDM Repository on insertion of new item or on de-serialization is set to this property.
        /// Note that this property is required in case of some response bundles.
        /// </summary>
        [GdmElement(GdmElementFlags.VersionIndependent)]
        [System.Runtime.Serialization.DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// The name of the item. This is free text.
        /// </summary>
        [GdmElement(GdmElementFlags.VersionIndependent)]
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// The description of the item. This is free text.
        /// </summary>
        [GdmElement(GdmElementFlags.VersionIndependent)]
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Value indication subscriber is either a platform user or a device.
        /// </summary>        
        [GdmElement(GdmElementFlags.VersionIndependent)]
        [System.Runtime.Serialization.DataMember]
        public bool IsDirect
        {
            get { return _IsDirect; }
            set { _IsDirect = value; }
        }

        /// <summary>
        /// Contains list of topic ID.
        /// </summary>        
        [GdmElement(GdmElementFlags.VersionDependent)]
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public StringCollection Subscriptions
        {
            get { return _Subscriptions; }
            // Null is accepted here. HasSubscriptions and CopyFrom treat a null collection the
            // same as an empty one.
            set { _Subscriptions = value; }
        }

        /// <summary>
        /// List of Policy ID/identifiers.
        /// </summary>        
        [System.Xml.Serialization.XmlIgnore]
        [GdmElement(GdmElementFlags.VersionDependent)]
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public StringCollection Policies
        {
            get { return _Policies; }
            set { _Policies = value; }
        }

        /// <summary>
        /// Property indicating presence of subscription Ids.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasSubscriptions
        {
            // This is false both when the collection is null and when it is empty. The setter
            // accepts null, so callers should test this instead of Count.
            get { return _Subscriptions != null && _Subscriptions.Count > 0; }
        }

        /// <summary>
        /// Property indicating presence of policies.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasPolicies
        {
            // Policies can be set to null, so this checks for null before reading Count.
            get { return _Policies != null && _Policies.Count > 0; }
        }

        /// <summary>
        /// Additional property that could be used by application. 
        /// This property is not used by GDM.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion
    }
}
