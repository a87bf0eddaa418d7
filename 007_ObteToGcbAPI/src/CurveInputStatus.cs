using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Models an input which used to produce a curve.<br />    
    /// If the Source is properly defined as <i>curves</i>, then the input is a forward curve. Then the Product would be of the 
    /// form Region/Profile (e.g., HU/HU-POWER)<br />
    /// Otherwise, the input is a (synthetic) forward contract (e.g., HU/HU-POWER/Future/DA-Base)    
    /// </summary>
    /// <remarks>
    /// - Timestamp identify when the latest curve input has been successfully transfered to CurveBuilder
    /// - Source is the type of the market data system as registered by the market data provider
    /// </remarks>
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [ComVisible(false)]
    public class CurveInputStatus : IEntity<CurveInputStatus>
    {
#region Instance Members
        /// <summary>
        /// OnDate is never written to XML directly; it travels only as the "Ondate" string below,
        /// so both members must stay in step.
        /// </summary>
        private DateTime _OnDate;
        private string _Role;
        private string _Profile;
        private string _Product;
        private string _Source;
        private string _Message;
        private DateTime _Timestamp;
        /// <summary>
        /// Tag is caller scratch state: it is not serialized and CopyFrom never copies it, so a
        /// clone or a deserialized object starts with a null Tag.
        /// </summary>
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
            // The parsed object is copied field by field into this instance, so references held by
            // callers stay valid. Tag is left unchanged.
            CopyFrom(BaseGlobals.ConvertFromXml<CurveInputStatus>(xml));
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
            CopyFrom(BaseGlobals.ConvertFromJson<CurveInputStatus>(json));
        }

        /// <summary>
        /// Used to create an in-current-memory copy of this object. The copy is a deep copy.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public CurveInputStatus Clone()
        {
            var clone = new CurveInputStatus();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Clones (copies) the given object into this object.
        /// </summary>
        /// <param name="input">An object to copy from.</param>
        public virtual void CopyFrom(CurveInputStatus input)
        {
            // Every serialized field must be listed here; a field added to the class but not to
            // this method is silently lost by Clone, FromXml and FromJson.
            _OnDate = input.OnDate;
            _Role = input.Role;
            _Profile = input.Profile;
            _Product = input.Product;
            _Source = input.Source;
            _Message = input.Message;
            // Reading through the Timestamp getter and writing the field directly means the value
            // passes through GetSerializableDateTime but not GetLocalDateTime.
            _Timestamp = input.Timestamp;
        }

        /// <summary>
        /// Copies (clones) this object into the given one.
        /// </summary>
        /// <param name="input">An object to copy into.</param>
        public virtual void CopyTo(CurveInputStatus input)
        {
            // CopyTo only delegates, so subclasses need to override CopyFrom alone to change
            // copying in both directions.
            input.CopyFrom(this);
        }
#endregion

#region Public Properties        
        [XmlIgnore] [GdmElement(GdmElementFlags.Immutable)]
        public DateTime OnDate
        {
            get => _OnDate;
            set => _OnDate = value;
        }

        /// <summary>
        /// The day-first format "dd-MM-yyyy" is part of the wire format; 5 March 2024 is written as
        /// "05-03-2024". Changing it breaks readers of stored data.
        /// </summary>
        [XmlElement(ElementName = "Ondate", IsNullable = true)]
        [DataMember(Name = "Ondate")]
        [GdmElement(GdmElementFlags.Immutable)]
        public string OnDateAsString
        {
            get => _OnDate.ToString("dd-MM-yyyy"); 
            // The setter goes through OnDate, so an override of OnDate also sees deserialized
            // values.
            set => OnDate = CoreGlobals.ParseDateTime(value);
        }    

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Role
        {
            get => _Role;
            set => _Role = value;
        }
        
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Profile
        {
            get => _Profile;
            set => _Profile = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Product
        {
            get => _Product;
            set => _Product = value;
        }    

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Source
        {
            get => _Source;
            set => _Source = value;
        }

        /// <summary>
        /// The getter and setter convert between the serialized form and local time, so the stored
        /// field always holds the local value while the serializers see the other form.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime Timestamp
        {
            get => CoreGlobals.GetSerializableDateTime(_Timestamp);
            set => _Timestamp = CoreGlobals.GetLocalDateTime(value);
        }    
        
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Message
        {
            get => _Message;
            set => _Message = value;
        }

        /// <summary>
        /// An input is a forward curve only when Source equals "curves" in any letter case and
        /// Product contains a slash, as in "HU/HU-POWER". Anything else, including a null or empty
        /// Product, counts as a forward contract.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Immutable)]
        public CurveInputType Type => (string.Compare(_Source, "curves", StringComparison.OrdinalIgnoreCase) == 0) && 
                                      !string.IsNullOrEmpty(_Product) && _Product.Contains("/") ? 
                                          CurveInputType.ForwardCurve : 
                                          CurveInputType.ForwardContract;    
        
        /// <summary>
        /// Split is reached only for forward curves, and Type guarantees a non-null Product with a
        /// slash there. For example, "HU/HU-POWER" is passed as the fragments "HU" and "HU-POWER".
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Immutable)]
        public string Uri => Type == CurveInputType.ForwardCurve ? 
            UriBase.GetUri("curvedefinition", _Product.Split('/')) : 
            _Product;  
        
        [XmlIgnore] 
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }        
                
        /// <summary>
        /// Whitespace-only Source or Product makes the input invalid; Role, Profile and Message are
        /// not checked.
        /// </summary>
        public bool IsValid => !string.IsNullOrWhiteSpace(Source) && !string.IsNullOrWhiteSpace(Product);

        public override string ToString()
        {
            // For example, Source "curves" and Product "HU/HU-POWER" give "curves:HU/HU-POWER".
            // Invalid inputs fall back to the type name.
            return IsValid ? Source + ":" + Product : base.ToString();
        }		

        /// <summary>
        /// Only the identifying fields are cleared; Role, OnDate, Timestamp and Message keep their
        /// values.
        /// </summary>
        public void Reset()
        {
            Source = null;
            Product = null;
            Profile = null;
        }
#endregion

#region Constructor
        public CurveInputStatus()
        {
        }

        public CurveInputStatus(string role, string source, string product, string profile)
        {
            Role = role;
            Source = source;
            Product = product;
            Profile = profile;
        }
#endregion
    }
}
