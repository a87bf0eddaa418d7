using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>StandardJobData</c>.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("453323D9-130D-4541-BD17-D0AEE128C348")]
    [XmlType(Namespace = "java:com.lorvidex.schedule")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StandardJobData))]
    public class StandardJobData : IEntity<StandardJobData>, ICloneable<StandardJobData>, 
        ICopyable<StandardJobData>, IReplicable, _StandardJobData
    {
        #region "--- Private Members ---"

        /// <summary>
        /// The instance URIs.
        /// </summary>
        private StringCollection _Uris = new StringCollection();

        /// <summary>
        /// The instance properties.
        /// </summary>
        private StandardProperties _Properties = new StandardProperties();

        /// <summary>
        /// The instance tag.
        /// Will not be copied to cloned or copied objects.
        /// </summary>
        private object _Tag;

        #endregion // --- Private Members ---

        #region "--- Implementation of IEntity --- "

        /// <summary>
        /// Method <c>ToXml</c>.
        /// Returns this object as an XML document.
        /// </summary>
        /// <returns>The XML document as string</returns>
        public virtual string ToXml()
        {
            // Serialisation is done by the shared helper, using the XML attributes on this class.
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Method <c>FromXml</c>.
        /// Populates this object instance with data from a XML document.
        /// </summary>
        /// <param name="xml">The XML document as string</param>
        public virtual void FromXml(string xml)
        {
            // The parsed object is copied in, so this instance keeps its identity and tag.
            CopyFrom(BaseGlobals.ConvertFromXml<StandardJobData>(xml));
        }

        /// <summary>
        /// Method <c>ToJson</c>.
        /// Returns this object as an JSON document.
        /// </summary>
        /// <returns>The JSON document as string</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Method <c>FromJson</c>.
        /// Populates this object instance with data from a JSON document.
        /// </summary>
        /// <param name="json">The JSON document as string</param>
        public virtual void FromJson(string json)
        {
            // As in FromXml, the JSON result is copied into this instance rather than replacing
            // it.
            CopyFrom(BaseGlobals.ConvertFromJson<StandardJobData>(json));
        }

        #endregion // --- Implementation of IEntity ---

        #region "--- Implementation of ICloneable --- "

        /// <summary>
        /// Method <c>Clone</c>.
        /// Clones this standard-job-data.
        /// </summary>
        /// <returns>A clone of this standard-job-data</returns>
        public StandardJobData Clone()
        {
            // Clone goes through CopyTo and CopyFrom, so collections are cloned and the tag is
            // left unset.
            var jobData = new StandardJobData();
            CopyTo(jobData);
            return jobData;
        }

        #endregion // --- Implementation of ICloneable ---

        #region "--- Implementation of ICopyable ---"

        /// <summary>
        /// Copies another object to this instance.
        /// </summary>
        /// <param name="jobData">The object to be copied</param>
        public virtual void CopyFrom(StandardJobData jobData)
        {
            // Collections are cloned so the two objects do not share them; an empty or null source
            // collection becomes a new empty one.
            _Uris = jobData.HasUris ? jobData.Uris.Clone() : new StringCollection();
            _Properties = jobData.HasProperties ? jobData.Properties.Clone() : new StandardProperties();
        }

        /// <summary>
        /// Copies this object to another one.
        /// </summary>
        /// <param name="jobData">The object to be the copy</param>
        public virtual void CopyTo(StandardJobData jobData)
        {
            // Reverses the direction of CopyFrom, so both copy routes share one code path.
            jobData.CopyFrom(this);
        }

        #endregion // --- Implementation of ICopyable ---

        #region "--- Public Properties ---"

        /// <summary>
        /// Gets or sets the URIs of this standard-job-data.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public StringCollection Uris
        {
            get
            {
                // Never returns null: a null set by the setter or by deserialisation is replaced
                // lazily with an empty collection.
                return _Uris ?? (_Uris = new StringCollection());
            }
            set
            {
                // Null is accepted here; the getter replaces it on the next read.
                _Uris = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard-properties of this standard-job-data.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.IsEmptyChecked | GdmElementFlags.IsEmptyIgnored)]
        public StandardProperties Properties
        {
            get
            {
                // Never returns null; the field is created on first read if it was null.
                return _Properties ?? (_Properties = new StandardProperties());
            }
            set
            {
                _Properties = value;
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this standard-job-data has any URIs.
        /// </summary>
        public bool HasUris
        {
            get
            {
                // Checks the field directly so that testing does not create an empty collection.
                return _Uris != null && _Uris.Count > 0;
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this standard-job-data has any properties.
        /// </summary>
        public bool HasProperties
        {
            get
            {
                // Reads the field rather than the property, avoiding the lazy creation in the
                // getter.
                return _Properties != null && _Properties.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the tag of this standard-job-data.
        /// Will not be copied to cloned or copied objects.
        /// </summary>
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

        #endregion // --- Public Properties ---
    }
}
