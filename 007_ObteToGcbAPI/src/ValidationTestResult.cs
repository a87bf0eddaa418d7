using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;

#pragma warning disable 0108, 0465

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represents the result of a curve validation test.
    /// </summary>
    [Serializable()]
    [DataContract]
    [GuidAttribute("13FB1400-65D9-4CC6-9239-61BA373AB937")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ValidationTestResult))]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.validation")]
    public class ValidationTestResult : IEntity<ValidationTestResult>, _ValidationTestResult
    {
        #region Fields

        /// <summary>
        /// Unlike the statistic curves, this has no lazy getter, so a null value stays null when
        /// read.
        /// </summary>
        private CurveTenors _FailedTenors;
        private String _Message;
        private String _OnDate;
        private String _Profile;
        private QualityStatus _QualityStatus;
        /// <summary>
        /// The status values are plain integers with no range check here.
        /// </summary>
        private int _Status;
        /// <summary>
        /// This count is stored on its own, not derived from FailedTenors. It stays whatever was
        /// assigned, even when it differs from the number of entries in that list.
        /// </summary>
        private int _TotalFailedTenors;
        private int _TotalTenors;
        private String _Uri;
        /// <summary>
        /// The tag is not copied by CopyFrom and is not serialized, so Clone, FromXml and FromJson
        /// leave it out.
        /// </summary>
        private Object _Tag;

        #endregion // Fields

        #region _ValidationTestResult Members

        /// <summary>
        /// Converts this object to an XML string.
        /// </summary>
        /// <returns>An XML string that represents this object.</returns>
        public String ToXml()
        {
            return BaseGlobals.ConvertToXml<ValidationTestResult>(this);
        }

        /// <summary>
        /// Initializes this object from the specified XML string.
        /// </summary>
        /// <param name="xml">The XML string.</param>
        public void FromXml(String xml)
        {
            // The parsed result is copied into this instance; fields the XML omits take their
            // default values, overwriting the current ones. The tag is kept.
            CopyFrom(BaseGlobals.ConvertFromXml<ValidationTestResult>(xml));
        }

        /// <summary>
        /// Converts this object to a JSON string.
        /// </summary>
        /// <returns>A JSON string that represents this object.</returns>
        public String ToJson()
        {
            return BaseGlobals.ConvertToJson<ValidationTestResult>(this);
        }

        /// <summary>
        /// Initializes this object from the specified JSON string.
        /// </summary>
        /// <param name="json">The json string.</param>
        public void FromJson(String json)
        {
            // Fields the JSON omits overwrite this instance with their default values; only the
            // tag is kept.
            CopyFrom(BaseGlobals.ConvertFromJson<ValidationTestResult>(json));
        }

        /// <summary>
        /// Creates a deep clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public ValidationTestResult Clone()
        {
            // A clone shares nothing mutable with the source: strings are immutable and the failed
            // tenors are cloned.
            ValidationTestResult result = new ValidationTestResult();

            CopyTo(result);

            return result;
        }

        /// <summary>
        /// Copies a specified object into this instance.
        /// </summary>
        /// <param name="result">The source object.</param>
        public virtual void CopyFrom(ValidationTestResult result)
        {
            _OnDate = result.OnDate;
            _Uri = result.Uri;
            _Status = result.Status;
            _QualityStatus = result.QualityStatus;
            _Message = result.Message;
            _Profile = result.Profile;
            _TotalFailedTenors = result.TotalFailedTenors;
            _TotalTenors = result.TotalTenors;
            // A null list stays null, so HasFailedTenors is false on both copies. Otherwise the
            // list is cloned, so later edits to one object do not reach the other.
            _FailedTenors = result._FailedTenors?.Clone();
        }

        /// <summary>
        /// Copies the content of this instance into a specified target object.
        /// </summary>
        /// <param name="result">The target object.</param>
        public virtual void CopyTo(ValidationTestResult result)
        {
            // Routed through the target's CopyFrom, so an override of CopyFrom decides what a
            // clone gets.
            result.CopyFrom(this);
        }

        #endregion // _ValidationTestResult Members

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating the date to which this result pertains.
        /// </summary>
        [XmlElement("Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate")]
        [GdmElement]
        public String OnDate
        {
            // Serialized under the element and member name "Ondate", not "OnDate". Renaming the
            // attribute would stop existing payloads from being read into this property.
            get { return this._OnDate; }
            set { this._OnDate = value; }
        }

        /// <summary>
        /// Gets or sets a collection of tenors the failed the validation.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.ExposeConstructor)]
        public CurveTenors FailedTenors
        {
            get { return this._FailedTenors; }
            set { this._FailedTenors = value; }
        }

        /// <summary>
        /// Gets a value indicating whether or not there are tenors that failed the validation.
        /// </summary>
        public bool HasFailedTenors { get { return this._FailedTenors != null && this._FailedTenors.Count > 0; } }

        /// <summary>
        /// Gets or sets a custom message associated with this <see cref="ValidationTestResult"/>.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement]
        public String Message
        {
            get { return this._Message; }
            set { this._Message = value; }
        }

        /// <summary>
        /// Gets or sets the unique name of the Validator profile through which the validation was executed.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement]
        public String Profile
        {
            get { return this._Profile; }
            set { this._Profile = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not data fell within limits or whether or not a test could not be performed.
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement]
        public int Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the quality status of a curve.
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement]
        public QualityStatus QualityStatus
        {
            // Kept separately from Status, and CopyFrom copies both.
            get { return _QualityStatus; }
            set { _QualityStatus = value; }
        }

        /// <summary>
        /// Gets or sets the URI of the the curve for which the validation was created.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement]
        public String Uri
        {
            get { return this._Uri; }
            set { this._Uri = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the number of tenors that failed the test.
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement]
        public int TotalFailedTenors
        {
            get { return this._TotalFailedTenors; }
            set { this._TotalFailedTenors = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the total number of tenors in the target curve.
        /// </summary>
        [XmlElement]
        [DataMember]
        [GdmElement]
        public int TotalTenors
        {
            get { return this._TotalTenors; }
            set { this._TotalTenors = value; }
        }

        /// <summary>
        /// Gets or sets a custom user data.
        /// </summary>
        [XmlIgnore()]
        public Object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }

        #endregion // Properties
    }
}
