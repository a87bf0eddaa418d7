/*
 * Version adds an events collection to the version fields it inherits and carries those events
 * through XML and JSON round trips, cloning and copying. Deserialization builds a temporary
 * Version, then CopyFrom with children set to true pulls in its base fields and a clone of its
 * events, while Permission is saved before and restored after. CopyTo calls the target's CopyFrom,
 * so all copy logic lives in CopyFrom.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{

    /// <summary>Represents the version of a GDM fragment.</summary>
    /// <seealso cref="VersionInfo" />
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract]
    [Guid("AAED7618-273D-454e-9894-4454CE830A64")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [ComDefaultInterface(typeof(_Version))]
    public class Version : VersionInfo,
        IEntity<Version>,
        IEvents,
        _Version    // must implement specific interfaces for scripting (ACTIVEConnect)
    {
        /// <summary>
        /// Starts as an empty collection, but the Events setter accepts null, so HasEvents and
        /// ResetIds check for null first.
        /// </summary>
        private Events _Events = new Events();

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies the base fields and the events; the
            // Permission, which is not serialized, is kept.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<Version>(xml), true);
            Permission = permission;
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // As with XML, the base fields and the events are taken.
            var permission = Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<Version>(json), true);
            Permission = permission;
        }

        public new Version Clone()
        {
            // Declared with new, so a call made through a VersionInfo reference runs the inherited
            // Clone instead, and this one leaves the events out.
            return Clone(false);
        }

        public Version Clone(bool children)
        {
            // The new instance already holds an empty Events from the field initializer, so a
            // clone made without children gets its own empty collection.
            var que = new Version();
            CopyTo(que, children);
            return que;
        }

        public virtual void CopyFrom(Version version)
        {
            CopyFrom(version, false);
        }

        public virtual void CopyFrom(Version version, bool children)
        {
            base.CopyFrom(version);
            // When children is false, or the source has no events, this object keeps its current
            // events. A null collection is replaced with an empty one.
            if (children && (version.Events != null))
            {
                // The events are cloned so the two versions never share one collection.
                _Events = version.Events.Clone();
            }
            else
            {
                if (_Events == null)
                {
                    _Events = new Events();
                }
            }
        }

        public virtual void CopyTo(Version version)
        {
            CopyTo(version, false);
        }

        public virtual void CopyTo(Version version, bool children)
        {
            version.CopyFrom(this, children);
        }

        public override void ResetIds()
        {
            base.ResetIds();
            _Events?.ResetIds();
        }

        [GdmElement(GdmElementFlags.Collection)]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public Events Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        [XmlIgnore]
        public bool HasEvents
        {
            get { return (_Events != null) && (_Events.Count > 0); }
        }

        public override string ToString()
        {
            return Uri;
        }

        public Version() : base()
        {
        }

        public Version(VersionInfo version) : base()
        {
            // A VersionInfo argument cannot bind to the Version overloads of CopyFrom, so the
            // inherited copy runs. The events stay as the empty collection from the field
            // initializer.
            this.CopyFrom(version);
        }

        public Version(String name, String source, String resource)
            : base(name, source, resource)
        {
        }

        public Version(String name, String source, String resource, String rangeUri)
            : base(name, source, resource, rangeUri)
        {
        }

        public Version(String name, String source, String resource, String modifiedBy, String modifiedReason)
            : base(name, source, resource, modifiedBy, modifiedReason)
        {
        }

        public Version(String name, String source, String resource, String rangeUri, String modifiedBy, String modifiedReason)
            : base(name, source, resource, rangeUri, modifiedBy, modifiedReason)
        {
        }
    }
}
