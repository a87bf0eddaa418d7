/*
 * Holds one curve-builder test case with XML, JSON and COM exposure: identifying strings, a
 * reference date, input and expected forward contracts, curve properties and validation settings.
 * The From methods deserialize into a temporary instance and then call CopyFrom, so the receiving
 * object keeps its identity. Clone and CopyTo also end in CopyFrom. That method assigns strings
 * and value fields directly and replaces each of the four nested members with a clone or a fresh
 * empty object. Id is never stored; it is derived from Uri on each read.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region TestCase 

    [Serializable]
    [Guid("4F4C3454-7094-4893-A23F-52921C762EDC"), ComDefaultInterface(typeof(_TestCase)), ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.testcase")]
    [DataContract]
    public class TestCase : IEntity<TestCase>, IReadOnlyId, IUri, IReadOnlyUri, _TestCase
    {
        #region Private Fields

        private string _Uri;
        private string _Name;
        private string _Expiry;
        private string _CurveUri;
        private string _RulePackageUri;
        private DateTime _OnDate;
        /// <summary>
        /// These three start as empty objects rather than null, so a new instance is usable at
        /// once; the setters and deserialization can still leave null here, which the Has
        /// properties allow for.
        /// </summary>
        private ForwardContracts _Inputs = new ForwardContracts();
        private ForwardContracts _Expectations = new ForwardContracts();
        private CurveProperties _Properties = new CurveProperties();

        /// <summary>
        /// Unlike the collections this starts as null, so HasValidationConfiguration is false on a
        /// new instance, while CopyFrom always leaves a non-null value.
        /// </summary>
        private ValidationConfiguration _ValidationConfiguration;
        private bool _IsManual;
        /// <summary>
        /// Tag is not copied by CopyFrom and is excluded from XML, so it survives FromXml or
        /// FromJson on this object unchanged.
        /// </summary>
        private object _Tag;

        #endregion Private Fields 

        #region Methods 

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<TestCase>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<TestCase>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<TestCase>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<TestCase>(json));
        }

        #region ICloneable<TestCase> 

        /// <summary>
        /// The copy starts from a default instance and is filled through CopyTo, so its nested
        /// collections are clones and are not shared with this instance.
        /// </summary>
        public TestCase Clone()
        {
            var copy = new TestCase();
            CopyTo(copy);
            return copy;
        }

        #endregion ICloneable<TestCase> 

        #region ICopyable<TestCase> 

        /// <summary>
        /// A null argument throws at the first read. OnDate is read through the source's getter, so
        /// the stored value is its GetSerializableDateTime form and does not pass through this
        /// object's setter conversion.
        /// </summary>
        public virtual void CopyFrom(TestCase testCase)
        {
            _Uri = testCase.Uri;
            _Name = testCase.Name;
            _OnDate = testCase.OnDate;
            _IsManual = testCase.IsManual;
            _CurveUri = testCase.CurveUri;
            _RulePackageUri = testCase.RulePackageUri;
            _Expiry = testCase.Expiry;
            // A null nested member in the source becomes an empty one here; for example, a source
            // with Inputs null gives a copy whose HasInputs is false but whose Inputs is not null.
            _Inputs = testCase.Inputs?.Clone() ?? new ForwardContracts();
            _Expectations = testCase.Expectations?.Clone() ?? new ForwardContracts();
            _Properties = testCase.Properties?.Clone() ?? new CurveProperties();
            // Because of this fallback, HasValidationConfiguration is true after any copy, even
            // when the source had none.
            _ValidationConfiguration = testCase.ValidationConfiguration?.Clone() ?? new ValidationConfiguration();
        }

        public virtual void CopyTo(TestCase testCase)
        {
            testCase.CopyFrom(this);
        }

        #endregion ICopyable<TestCase> 

        #endregion Methods 

        #region Properties 
        /// <summary>
        /// Id is recomputed from Uri by CoreGlobals.ComputeId on every read, so changing Uri
        /// changes Id; it is ignored by XML, and only Uri is written.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.NotCopyable)]
        public int Id { get { return CoreGlobals.ComputeId(Uri, true); } }
        
        #region _TestCase 

        /// <summary>
        /// Serialized under the name Id although it holds the Uri string; the numeric Id above is
        /// computed from it.
        /// </summary>
        [XmlElement("Id", IsNullable = true), DataMember(Name = "Id"), GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public string Uri
        {
            get { return _Uri;}
            set {_Uri=value;}
        }
        [XmlElement, DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public bool IsManual
        {
            get { return _IsManual;}
            set {_IsManual=value;}
        }
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public string Name
        {
            get { return _Name;}
            set {_Name=value;}
        }
        
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public string Expiry
        {
            get { return _Expiry;}
            set {_Expiry=value;}
        }

        /// <summary>
        /// Written as the element and member Ondate and marked non-nullable, since DateTime is a
        /// value type.
        /// </summary>
        [XmlElement("Ondate", IsNullable = false), DataMember(Name = "Ondate"), GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public DateTime OnDate
        {
            get { return CoreGlobals.GetSerializableDateTime(_OnDate); }
            // The setter stores the value after GetLocalDateTime and AsUniversalDate, and the
            // getter applies GetSerializableDateTime, so a value read back may not be the one
            // assigned.
            set {_OnDate = CoreGlobals.GetLocalDateTime(value).AsUniversalDate();}
        }
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable)]
        public ForwardContracts Inputs
        {
            get { return _Inputs; }
            set { _Inputs = value; }
        }

        /// <summary>
        /// False both when Inputs is null and when it is empty.
        /// </summary>
        public bool HasInputs
        {
            get { return _Inputs != null && _Inputs.Count > 0; }
        }
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable)]
        public ForwardContracts Expectations
        {
            get { return _Expectations; }
            set { _Expectations = value; }
        }
        
        public bool HasExpectations
        {
            get { return _Expectations != null && _Expectations.Count > 0; }
        }
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable)]
        public CurveProperties Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        public bool HasProperties
        {
            get { return _Properties != null && _Properties.Count > 0; }
        }
        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable)]
        public ValidationConfiguration ValidationConfiguration
        {
            get { return _ValidationConfiguration; }
            set { _ValidationConfiguration = value; }
        }

        public bool HasValidationConfiguration
        {
            get { return _ValidationConfiguration != null; }
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public string CurveUri
        {
            get { return _CurveUri;}
            set {_CurveUri=value;}
        }

        [XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.NotCopyable | GdmElementFlags.ReadOnly)]
        public string RulePackageUri
        {
            get { return _RulePackageUri;}
            set {_RulePackageUri=value;}
        }

        #endregion _TestCase 

        #region System.IReplicable 

        /// <summary>
        /// Excluded from XML and left out of CopyFrom, so it belongs only to this instance.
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

    #endregion TestCase 
}
