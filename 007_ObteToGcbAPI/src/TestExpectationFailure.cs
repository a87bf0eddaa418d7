using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Provides information about curve failures. This class models a <i>expected</i> or an <i>unexpected</i>
    /// failures that occurs while running a test case curve build (<see cref="IGcbService.TestBuild"/> methods).
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.testcase")]
    [Guid("1D010AE1-FBFF-4A2D-BC4D-24532AD5E3D7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TestExpectationFailure))]
    public class TestExpectationFailure : _TestExpectationFailure, IEntity<TestExpectationFailure>
    {
        private string _Tenor;
        private string _Message;
        private Object _Tag;


        /// <summary>
        /// Returns the XML-serialized representation of this data
        /// </summary>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Parses the given XML and assigns its data to this object.
        /// </summary>
        /// <param name="xml">A valid XML string produced by calling the ToXml method</param>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<TestExpectationFailure>(xml));
        }

        /// <summary>
        /// Returns the JSON-serialized representation of this data
        /// </summary>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Parses the given JSON and assigns its data to this object.
        /// </summary>
        /// <param name="json">A valid JSON string produced by calling the ToJson method</param>
        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<TestExpectationFailure>(json));
        }

        /// <summary>
        /// Used to create an in-current-memory copy of this object. The copy is a deep copy.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public TestExpectationFailure Clone()
        {
            var clone = new TestExpectationFailure();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Clones (copies) the given object into this object.
        /// </summary>
        /// <param name="expectation">An object to copy from.</param>
        public virtual void CopyFrom(TestExpectationFailure expectation)
        {
            // Only Tenor and Message are copied; Tag stays with the original object.
            _Tenor = expectation.Tenor;
            _Message = expectation.Message;
        }

        /// <summary>
        /// Copies (clones) this object into the given one.
        /// </summary>
        /// <param name="expectation">An object to copy into.</param>
        public virtual void CopyTo(TestExpectationFailure expectation)
        {
            // This delegates to the target's CopyFrom, so subclasses override copying in one
            // place.
            expectation.CopyFrom(this);
        }

        /// <summary>
        /// Tenor is the code of the tenor at which an error or a warning was reported
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Tenor
        {
            get => _Tenor;
            set => _Tenor = value;
        }

        /// <summary>
        /// Message contains actual description of the error or warning as reported by CurveBuilder
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Message
        {
            get => _Message;
            set => _Message = value;
        }

        /// <summary>
        /// Tag is ignored by the XML serializer, has no DataMember, and is dropped by Clone.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }       
    }
}
