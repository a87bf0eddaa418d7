/*
 * Keeps a profile entity that adds three child collections to ProfileInfo (identities, events and
 * versions) and moves it to and from XML and JSON. Deserializing, cloning and copying all go
 * through CopyFrom(profile, children). That method copies the base fields first. When children is
 * true, it replaces each child collection the source has with a clone of it, then points every
 * version at this profile's id and Uri. When children is false, the instance keeps its own
 * collections, and any that are null become empty ones. Version lookups are handed to the Versions
 * collection.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Profile))]
    [Guid("44C959D6-3706-4116-9389-805099F11FE1")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class Profile : ProfileInfo, IEntity<Profile>, IIdentities, IEvents, _Profile
    {
        #region IToXml Members

        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public override void FromXml(string xml)
        {
            // Deserializes into a temporary profile and copies from it with children, so its
            // identities, events and versions replace this instance's own.
            CopyFrom(BaseGlobals.ConvertFromXml<Profile>(xml), true);
        }

        #endregion

        #region ToJson Members

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            // Follows the same path as FromXml: a temporary profile parsed from the JSON is copied
            // with children, so all three collections come from the JSON.
            CopyFrom(BaseGlobals.ConvertFromJson<Profile>(json), true);
        }

        #endregion

        #region ICloneable Members

        public Profile Clone()
        {
            // Copies no children, so the new profile keeps the empty collections from the field
            // initializers rather than copies of this profile's identities, events or versions.
            return Clone(false);
        }

        public Profile Clone(bool children)
        {
            var clonedProfiles = new Profile();
            // The copy is driven from the target side: CopyTo calls the new profile's CopyFrom, so
            // a subclass override of CopyFrom decides what is copied.
            CopyTo(clonedProfiles, children);
            return clonedProfiles;
        }

        #endregion

        #region ICopyable Members

        public virtual void CopyFrom(Profile profile)
        {
            CopyFrom(profile, false);
        }

        public virtual void CopyFrom(Profile profile, bool children)
        {
            base.CopyFrom(profile);

            // When the source collection is null, this profile keeps its current collection
            // instead of taking the null. A null current collection becomes an empty one, so all
            // three collections are non-null after this method.
            if (children && profile.Identities != null)
            {
                _Identities = profile.Identities.Clone();
            }
            else if (_Identities == null)
            {
                _Identities = new Identities();
            }

            if (children && profile.Events != null)
            {
                _Events = profile.Events.Clone();
            }
            else if (_Events == null)
            {
                _Events = new Events();
            }

            if (children && profile.Versions != null)
            {
                _Versions = profile.Versions.Clone();
            }
            else if (_Versions == null)
            {
                _Versions = new Versions();
            }

            // Only cloned versions still carry the source profile's id and Uri, so relations are
            // enforced only in that case. With children false, existing versions are left
            // untouched.
            if (children)
            {
                EnforceRelations();
            }
        }

        public virtual void CopyTo(Profile profile)
        {
            CopyTo(profile, false);
        }

        public virtual void CopyTo(Profile profile, bool children)
        {
            profile.CopyFrom(this, children);
        }

        #endregion

        public override void ResetIds()
        {
            base.ResetIds();
            // The null checks are needed because the public setters accept null collections.
            Identities?.ResetIds();
            Events?.ResetIds();
            Versions?.ResetIds();
        }

        public Version FindVersion(int id)
        {
            return FindVersion(id, FindByMethod.Id);
        }

        public Version FindVersion(string name)
        {
            return FindVersion(name, FindByMethod.Name);
        }

        public Version FindVersion(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Returns null when the versions collection is null. Otherwise how excludeId and
            // ignoreCase apply is up to Versions.Find.
            return _Versions?.Find(expression, findBy, excludeId, ignoreCase);
        }

        #region Profiles MetaData

        /// <summary>
        /// IsNullable makes a null collection serialize as an element marked nil instead of being
        /// left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.ExportXml)]
        public Identities Identities
        {
            get { return _Identities; }
            set { _Identities = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.ExportXml)]
        public Events Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.ExportXml)]
        public Versions Versions
        {
            get { return _Versions; }
            set { _Versions = value; }
        }

        /// <summary>
        /// True only for a non-null, non-empty collection. XmlIgnore keeps this computed value out
        /// of the XML.
        /// </summary>
        [XmlIgnore]
        public bool HasVersions
        {
            get { return (this._Versions != null && this._Versions.Count > 0); }
        }

        [XmlIgnore]
        public bool HasEvents
        {
            get { return (this._Events != null && this._Events.Count > 0); }
        }

        [XmlIgnore]
        public bool HasIdentities
        {
            get { return (this._Identities != null && this._Identities.Count > 0); }
        }

        #endregion

        #region Profiles Helper Methods

        /// <summary>
        /// Gets the default version.
        /// </summary>
        public Version GetDefaultVersion()
        {
            // Null is returned only when there are no versions at all.
            if (!HasVersions)
                return null;

            Version version = null;

            if (!String.IsNullOrEmpty(DefaultVersion))
                version = FindVersion(DefaultVersion);

            // Falls back to the first version when DefaultVersion is empty or the lookup finds
            // nothing. For example, with versions "Base" and "Plan" and DefaultVersion "Forecast",
            // the lookup returns null and "Base" is returned.
            return version ?? Versions[0];
        }

        public override string ToString()
        {
            // Returns the Uri, which may be null.
            return Uri;
        }

        /// <summary>
        /// Enforce the relationships of all child entities to their parent.
        /// </summary>
        public void EnforceRelations()
        {
            // Uses the current Id and Uri, so it must be called again after either one changes.
            EnforceRelations(this.Id, this.Uri);
        }

        public void EnforceRelations(int profileId, string profileUri)
        {
            // Only versions are updated; identities and events are left as they are. Each
            // version's ProfileId and Uri are overwritten, so afterwards every version's Uri
            // equals the given profile Uri.
            if (_Versions == null)
                return;

            foreach (var vr in _Versions)
            {
                vr.ProfileId = profileId;
                vr.Uri = profileUri;
            }
        }

        #endregion

        /// <summary>
        /// Starting with empty collections is what lets the parameterless constructor and
        /// Clone(false) produce profiles with no null children.
        /// </summary>
        private Versions _Versions = new Versions();
        private Events _Events = new Events();
        private Identities _Identities = new Identities();

        #region Constructors

        public Profile() : base() { }

        public Profile(ProfileInfo profile)
        {
            // The argument is typed ProfileInfo, so the Profile overloads of CopyFrom don't apply
            // and the inherited one runs. The collections stay empty from the field initializers.
            CopyFrom(profile);
        }

        public Profile(string name, int typeId) : base(name, typeId) { }

        public Profile(string name, int typeId, string defaultVersion)
            : base(name, typeId, defaultVersion) { }

        /// <summary>
        /// Passes defaultVersion to the base before currency and provider, an order that differs
        /// from this constructor's parameter list.
        /// </summary>
        public Profile(string name, int typeId, string currency,
            string provider, string defaultVersion)
            : base(name, typeId, defaultVersion, currency, provider) { }

        /// <summary>
        /// Maps to the base in the order name, typeId, currency, provider, defaultVersion, unit,
        /// timeZone.
        /// </summary>
        public Profile(string name, int typeId, string currency,
            string provider, string unit, string timeZone,
            string defaultVersion) : base(
            name, typeId, currency, provider, defaultVersion, unit, timeZone) { }

        #endregion
    }
}
