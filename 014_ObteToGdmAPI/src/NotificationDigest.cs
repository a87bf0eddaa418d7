using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    //============================================
    // interface
    //============================================

    /// <summary>
    /// Defines the COM-visible members for the NotificationDigest class. 
    /// </summary>
    [ComVisible(true)]
    public interface _NotificationDigest : Base.IEntity<NotificationDigest>
    {
        /// <summary>
        /// See base class.
        /// </summary>
        new int Id { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new int UserId { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new int DailyTime { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new string DailySubject { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new bool IsDailyEnabled { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new string HourlySubject { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new bool IsHourlyEnabled { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new int MaxEmailsDaily { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new int EmailsCount { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        new int TemplateId { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// See base class.
        /// </summary>
        string ToXml();

        /// <summary>
        /// See base class.
        /// </summary>
        void FromXml(string xml);

        /// <summary>
        /// See base class.
        /// </summary>
        string ToJson();

        /// <summary>
        /// See base class.
        /// </summary>
        void FromJson(string json);

        /// <summary>
        /// See base class.
        /// </summary>
        NotificationDigest Clone();

        /// <summary>
        /// See base class.
        /// </summary>
        void CopyFrom(NotificationDigest digest);

        /// <summary>
        /// See base class.
        /// </summary>
        void CopyTo(NotificationDigest digest);

        /// <summary>
        /// See base class.
        /// </summary>
        [ComVisible(false)]
        void Reset();
    }

    //============================================
    // class NotificationDigest
    //============================================

    /// <summary>
    /// Represents a notification digest.
    /// </summary>
    [GuidAttribute("21DDEA03-B810-4C67-A752-B29BD689E7F7")]
    [ComDefaultInterface(typeof(_NotificationDigest))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    [DataContract]
    [XmlType(Namespace="java:com.lorvidex.notification")]
    public class NotificationDigest : Base.IEntity<NotificationDigest>, _NotificationDigest
    {
        //--------------------------------------
        // data
        //--------------------------------------

        int _Id;
        int _UserId;
        int _DailyTime;
        string _DailySubject;
        bool _IsDailyEnabled;
        string _HourlySubject;
        bool _IsHourlyEnabled;
        int _MaxEmailsDaily;
        int _EmailsCount;
        int _TemplateId;
        Object _Tag;

        //--------------------------------------
        // XML EMBEDDING
        //--------------------------------------

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual string ToXml()
        {
            // The XML text carries neither enable switch nor Tag, because those members are marked
            // XmlIgnore.
            return Base.BaseGlobals.ConvertToXml<NotificationDigest>(this);
        }

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            NotificationDigest digest = Base.BaseGlobals.ConvertFromXml<NotificationDigest>(xml);
            // Every field except Tag is overwritten from the converted digest, including the two
            // enable switches, which are marked XmlIgnore and carry no DataMember, so they take
            // whatever value the converted object holds rather than anything in the text.
            CopyFrom(digest);
        }

        //--------------------------------------
        // JSON EMBEDDING
        //--------------------------------------

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson<NotificationDigest>(this);
        }

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual void FromJson(string json)
        {
            NotificationDigest digest = Base.BaseGlobals.ConvertFromJson<NotificationDigest>(json);
            // As with FromXml, Tag is kept and every other field, the enable switches included, is
            // replaced by the converted digest's values.
            CopyFrom(digest);
        }

        //--------------------------------------
        // IEntity<NotificationDigest>
        //--------------------------------------

        /// <summary>
        /// See base class.
        /// </summary>
        public NotificationDigest Clone()
        {
            // Always builds a plain NotificationDigest, even when called on a subclass, so a
            // subclass's extra state never reaches the clone, and its Tag starts out null.
            NotificationDigest digest = new NotificationDigest();
            CopyTo(digest);
            return digest;
        }

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual void CopyFrom(NotificationDigest digest)
        {
            // Tag is never copied, so Clone, FromXml and FromJson leave the target's Tag as it
            // was. A null digest throws a NullReferenceException on this first read.
            _Id = digest.Id;
            _UserId = digest.UserId;
            _DailyTime = digest.DailyTime;
            _DailySubject = digest.DailySubject;
            _IsDailyEnabled = digest.IsDailyEnabled;
            _HourlySubject = digest.HourlySubject;
            _IsHourlyEnabled = digest.IsHourlyEnabled;
            _MaxEmailsDaily = digest.MaxEmailsDaily;
            _EmailsCount = digest.EmailsCount;
            _TemplateId = digest.TemplateId;
        }

        /// <summary>
        /// See base class.
        /// </summary>
        public virtual void CopyTo(NotificationDigest digest)
        {
            // Runs the target's CopyFrom, so an override on the target's type decides what is
            // copied. A null target throws before anything is written.
            digest.CopyFrom(this);
        }

        //--------------------------------------
        // IReadOnlyEntity<NotificationDigest>
        //--------------------------------------

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int DailyTime
        {
            get { return _DailyTime; }
            set { _DailyTime = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        [XmlElement(IsNullable=true)]
        public string DailySubject
        {
            // With IsNullable set, a null subject is written to XML as an element marked xsi:nil
            // rather than being left out.
            get { return _DailySubject; }
            set { _DailySubject = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [XmlIgnore]
        public bool IsDailyEnabled
        {
            // Marked XmlIgnore with no DataMember, so this switch is absent from the XML form and
            // from any DataContract form.
            get { return _IsDailyEnabled; }
            set { _IsDailyEnabled = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        [XmlElement(IsNullable=true)]
        public string HourlySubject
        {
            get { return _HourlySubject; }
            set { _HourlySubject = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [XmlIgnore]
        public bool IsHourlyEnabled
        {
            // Like IsDailyEnabled, this switch is left out of the XML form and has no DataMember.
            get { return _IsHourlyEnabled; }
            set { _IsHourlyEnabled = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int MaxEmailsDaily
        {
            get { return _MaxEmailsDaily; }
            set { _MaxEmailsDaily = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int EmailsCount
        {
            get { return _EmailsCount; }
            set { _EmailsCount = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [GdmElement(GdmElementFlags.Get | GdmElementFlags.Set)]
        [DataMember]
        public int TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value;  }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        [XmlIgnore]
        public Object Tag
        {
            // Holds caller data only; it is marked XmlIgnore, has no DataMember, and is never
            // copied, cloned or reset.
            get { return _Tag; }
            set { _Tag = value;  }
        }

        //--------------------------------------
        // Methods
        //--------------------------------------

        /// <summary>
        /// See base class.
        /// </summary>
        public void Reset()
        {
            // Id and UserId are left alone so a reset record stays tied to the same identity and
            // user. Tag is left alone too.
            _DailyTime = 0;
            _DailySubject = null;
            _IsDailyEnabled = false;
            _HourlySubject = null;
            _IsHourlyEnabled = false;
            _MaxEmailsDaily = 0;
            _EmailsCount = 0;
            _TemplateId = 0;
        }

        //--------------------------------------
        // lifetime
        //--------------------------------------

        /// <summary>
        /// Constructor for NotificationDigest objects.
        /// </summary>
        public NotificationDigest()
        {
            // Sets up the same defaults Reset gives, so a new digest has both switches off, null
            // subjects and all counters at zero.
            Reset();
        }
    }
}
