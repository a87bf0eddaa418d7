/*
 * Holds the summary of one validation run, with XML, JSON and COM exposure: a duration, totals of
 * curves and tenors with their failure counts, and the per-test results. The From methods
 * deserialize into a temporary object and then call CopyFrom. Clone and CopyTo also end in
 * CopyFrom, which copies the counters and clones Results. None of the totals are computed here;
 * they hold whatever callers or deserialization assign, and nothing ties them to the contents of
 * Results.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region ValidationResult 

    [Serializable]
    [Guid("11254F97-7D0F-4F05-825A-1FD6300B8755"), ComDefaultInterface(typeof(_ValidationResult)), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
    [DataContract]
    public class ValidationResult : IEntity<ValidationResult>, _ValidationResult
    {
        #region Private Fields

        private long _Duration;
        private int _TotalCurves;
        private int _TotalFailed;
        private int _TotalFailedTenors;
        private int _TotalTenors;
        /// <summary>
        /// Starts as null, unlike the collections in TestCase, so HasResults is false until results
        /// are assigned.
        /// </summary>
        private ValidationTestResults _Results;
        private object _Tag;

        #endregion Private Fields 

        #region Methods 

        public string ToXml()
        {
            return BaseGlobals.ConvertToXml<ValidationResult>(this);
        }

        /// <summary>
        /// Deserializes into a temporary instance and copies its values in; Tag is kept because
        /// CopyFrom does not copy it.
        /// </summary>
        public void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<ValidationResult>(xml));
        }

        public string ToJson()
        {
            return BaseGlobals.ConvertToJson<ValidationResult>(this);
        }

        public void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<ValidationResult>(json));
        }

        #region ICloneable<ValidationResult> 

        /// <summary>
        /// The copy starts from a default instance and is filled through CopyTo, so its Results is
        /// a clone and is not shared with this one.
        /// </summary>
        public ValidationResult Clone()
        {
            var copy = new ValidationResult();
            CopyTo(copy);
            return copy;
        }

        #endregion ICloneable<ValidationResult> 

        #region ICopyable<ValidationResult> 

        /// <summary>
        /// A null argument throws at the first read; Tag is never copied.
        /// </summary>
        public virtual void CopyFrom(ValidationResult result)
        {
            _Duration=result.Duration;
            _TotalCurves=result.TotalCurves;
            _TotalFailed=result.TotalFailed;
            _TotalFailedTenors=result.TotalFailedTenors;
            _TotalTenors=result.TotalTenors;
            // Reads the source's field directly; a null Results stays null here instead of being
            // replaced by an empty collection.
            _Results= result._Results?.Clone();
        }

        public virtual void CopyTo(ValidationResult result)
        {
            result.CopyFrom(this);
        }

        #endregion ICopyable<ValidationResult> 

        #endregion Methods 

        #region Properties 

        #region _ValidationResult 

        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public long Duration
        {
            get { return _Duration;}
            set {_Duration=value;}
        }

        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public int TotalCurves
        {
            get { return _TotalCurves;}
            set {_TotalCurves=value;}
        }

        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public int TotalFailed
        {
            get { return _TotalFailed;}
            set {_TotalFailed=value;}
        }
        
        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public int TotalTenors
        {
            get { return _TotalTenors;}
            set {_TotalTenors=value;}
        }

        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public int TotalFailedTenors
        {
            get { return _TotalFailedTenors;}
            set {_TotalFailedTenors=value;}
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable)]
        public ValidationTestResults Results
        {
            get { return _Results; }
            set { _Results = value; }
        }

        /// <summary>
        /// False both when Results is null and when it is empty, so callers can test it before
        /// iterating.
        /// </summary>
        public bool HasResults
        {
            get { return _Results != null && _Results.Count > 0; }
        }

        #endregion _ValidationResult 

        #region System.IReplicable 

        /// <summary>
        /// Excluded from XML and left out of CopyFrom, so it stays attached only to this instance.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion System.IReplicable 

        #endregion Properties 
    }

    #endregion ValidationResult 
}
