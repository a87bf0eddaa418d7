/*
 * Describes one input to a curve: a role, a source and product pair naming what feeds it, an
 * optional profile, and ordering and offset numbers. The source and product pair drives the
 * derived members. Type tells a curve reference from a contract reference, Uri builds the matching
 * identifier, and IsValid and ToString need both values set. SetContract and SetProduct clear the
 * product details through Reset before filling Source and Product from the given object. XML, JSON
 * and Clone all go through CopyFrom, which copies the seven persisted values.
 */
namespace ObteTo.Gcb.API
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Serializable]
    [DataContract]
    [Guid("5044A8FF-90D3-4601-A4AF-678DA523D481")]
    [ComDefaultInterface(typeof(_CurveInput))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    public class CurveInput : 
        IEntity<CurveInput>,
        IReadOnlyEntity<CurveInput>,
        ICloneable<CurveInput>,
        ICopyable<CurveInput>,
        IReplicable,
        _CurveInput
    {
        #region Private fields

        private string _Role;
        private string _Profile;
        private string _Product;
        private string _Source;
        private bool _IsRequired;
        private Int32 _OnDateOffset;
        private Int32 _Position;
        /// <summary>
        /// CopyFrom does not copy this field, so a clone starts with a null Tag, and FromXml or
        /// FromJson leave the existing Tag in place.
        /// </summary>
        private object _Tag;

        #endregion Private fields

        #region Constructors

        public CurveInput() : base() { }

        /// <summary>
        /// Arguments come in the order role, source, product, profile; Position, IsRequired and
        /// OnDateOffset keep their defaults of 0, false and 0.
        /// </summary>
        public CurveInput(string role, string source, string product, string profile)
        {
            _Role = role;
            _Source = source;
            _Product = product;
            _Profile = profile;
        }

        #endregion Constructors

        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<CurveInput>(this);
        }

        /// <summary>
        /// Parses into a new object and copies its values into this one, keeping this instance's
        /// identity; unlike CurveDefinition, there is no Permission to preserve.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<CurveInput>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<CurveInput>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<CurveInput>(json));
        }

        public CurveInput Clone()
        {
            var input = new CurveInput();
            CopyTo(input);
            return input;
        }

        /// <summary>
        /// Copies every persisted value; the derived Type and Uri follow automatically from the
        /// copied Source and Product.
        /// </summary>
        public virtual void CopyFrom(CurveInput input)
        {
            this._Role = input.Role;
            this._Profile = input.Profile;
            this._Product = input.Product;
            this._Source = input.Source;
            this._Position = input.Position;
            this._IsRequired = input.IsRequired;
            this._OnDateOffset = input.OnDateOffset;
        }

        public virtual void CopyTo(CurveInput input)
        {
            input.CopyFrom(this);
        }

        #endregion Methods

        #region Properties

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public bool IsRequired
        {
            get { return _IsRequired; }
            set { _IsRequired = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public Int32 OnDateOffset
        {
            get { return _OnDateOffset; }
            set { _OnDateOffset = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Settable)]
        public Int32 Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Settable)]
        public CurveInputType Type
        {
            get
            {
                // ForwardCurve needs both: Source equal to "curves" in any case and a Product
                // containing '/'. For example, Source "Curves" with Product "A/B" gives
                // ForwardCurve, while Source "curves" with Product "AB", or Source "x" with
                // Product "A/B", gives ForwardContract, as does a null Source.
                if (String.Compare(_Source, "curves", StringComparison.OrdinalIgnoreCase) == 0 && !string.IsNullOrEmpty(_Product) && _Product.Contains("/"))
                    return CurveInputType.ForwardCurve;
                else
                    return CurveInputType.ForwardContract;
            }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Settable)]
        public string Uri
        {
            get
            {
                // For a curve, Product is split on '/' and the parts are passed to UriBase.GetUri
                // with "curvedefinition", so "A/B" supplies "A" and "B"; ForwardCurve already
                // guarantees a non-empty Product here. For a contract, the Product string is
                // returned as is, possibly null.
                return (Type == CurveInputType.ForwardCurve) ? UriBase.GetUri("curvedefinition", _Product.Split(new char[] { '/' })) : _Product;
            }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Resolves the contract from the Product code alone; Source is not passed.
        /// </summary>
        public ForwardContract GetContract()
        {
            return ForwardContract.GetContract(_Product);
        }

        public void SetContract(ForwardContract contract)
        {
            // Reset runs before the null check, so passing null leaves Source, Product and Profile
            // cleared and the input invalid; a non-null contract fills only Source and Product, so
            // Profile stays null.
            Reset();
            
            if (contract == null)
                return;

            _Source = contract.Source;
            _Product = contract.Code;
        }

        public T GetProduct<T>() where T : ProductInfo
        {
            return ProductInfo.GetProduct<T>(this);
        }

        /// <summary>
        /// Follows the same sequence as SetContract, taking Source and Product from the product
        /// object.
        /// </summary>
        public void SetProduct(ProductInfo product)
        {
            Reset();

            if (product == null)
                return;

            _Source = product.Source;
            _Product = product.Code;
        }

        public bool IsValid
        {
            // Whitespace-only values count as missing; Role and Profile play no part.
            get { return !string.IsNullOrWhiteSpace(_Source) && !string.IsNullOrWhiteSpace(_Product); }
        }

        public override string ToString()
        {
            // Yields "source:product", for example "curves:A/B"; an invalid input falls back to
            // object.ToString, which gives the type name.
            return IsValid ? $"{_Source}:{_Product}" : base.ToString();
        }

        /// <summary>
        /// Clears only the product reference and the profile; Role, Position, IsRequired,
        /// OnDateOffset and Tag stay as they are.
        /// </summary>
        public void Reset()
        {
            _Source = null;
            _Product = null;
            _Profile = null;
        }

        #endregion Public methods
    }
}
