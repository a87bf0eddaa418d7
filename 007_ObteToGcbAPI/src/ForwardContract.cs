using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// An object that represents a contract with extended properties.
	/// </summary>
	[Guid("F2C89088-2875-4CEC-956E-AA61CCA58608"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_ForwardContract))]
	[XmlType(Namespace = "java:com.lorvidex.curve")]
	[DataContract]
	[Serializable]
	public class ForwardContract : IEntity<ForwardContract>, IReadOnlyId, _ForwardContract
	{
		#region "IXmlConvert Implements"

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<ForwardContract>(this);
		}
		public virtual void FromXml(string xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<ForwardContract>(xml));
		}
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<ForwardContract>(this);
		}
		public virtual void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<ForwardContract>(json));
		}
		#endregion

		#region ICloneable Implements

		/// <summary>
		/// Clone copies the thirteen data fields through CopyTo; Tag is not copied.
		/// </summary>
		public ForwardContract Clone()
		{
			var item = new ForwardContract();
			this.CopyTo(item);
			return item;
		}
		#endregion

		#region "ICopyable Implements"
		/// <summary>
		/// Every field except Tag is copied. UpdateTime goes through its getter, which applies
		/// GetSerializableDateTime, and is stored as read, without GetLocalDateTime. Any new field
		/// must be added here, or Clone, FromXml and FromJson will drop it.
		/// </summary>
		public virtual void CopyFrom(ForwardContract contract)
		{
			this._role = contract.Role;
			this._source = contract.Source;
			this._category = contract.Category;
			this._commodity = contract.Commodity;
			this._supplier = contract.Supplier;
			this._marketBasis = contract.MarketBasis;
			this._period = contract.Period;
			this._product = contract.Product;
			this._profile = contract.Profile;
			this.UpdateTime = contract.UpdateTime;
			this._priceType = contract.PriceType;
			this._value = contract.Value;
			this._orderNo = contract.OrderNo;
		}
		public virtual void CopyTo(ForwardContract contract)
		{
			contract.CopyFrom(this);
		}
		#endregion


		#region "Propeties Implements"

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public int Id
		{
			get { return CoreGlobals.ComputeId(this.ToString(), true); }
		}
		[XmlIgnore]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Code
		{
			// Code joins supplier, commodity, product and market basis with '|', for example
			// "S|Gas|Base|Hub". Unlike ToString it leaves out Source. Null parts become empty, as
			// in "S||Base|Hub".
			get { return this._supplier + '|' + this._commodity + '|' + this._product + '|' + this._marketBasis; }
		}

		private string _role;
		/// <summary>
		/// Gets or sets the forward contract role as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Role
		{
			get { return this._role; }
			set { this._role = value; }
		}

		private string _source;
		/// <summary>
		/// Gets or sets the forward contract source that represents its data source as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Source
		{
			get { return this._source; }
			set { this._source = value; }
		}

		private string _category;
		/// <summary>
		/// Gets or sets the forward contract category that represents its read-write market as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Category
		{
			get { return this._category; }
			set { this._category = value; }
		}

		private string _commodity;
		/// <summary>
		/// Gets or sets the forward contract commodity that represents its read-write market as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Commodity
		{
			get { return this._commodity; }
			set { this._commodity = value; }
		}

		private string _supplier;
		/// <summary>
		/// Gets or sets the forward contract supplier(s) that represents its demand market as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement("Vendor", IsNullable = true)]
		[DataMember(Name = "Vendor")]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Supplier
		{
			get { return this._supplier; }
			set { this._supplier = value; }
		}

		private string _marketBasis;
		/// <summary>
		/// Gets or sets the forward contract market basis that represents its geographic dimension as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement("Location", IsNullable = true)]
		[DataMember(Name = "Location")]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string MarketBasis
		{
			get { return this._marketBasis; }
			set { this._marketBasis = value; }
		}

		private string _period;
		/// <summary>
		/// Gets or sets the forward contract seasonal period that represents term as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Period
		{
			get { return this._period; }
			set { this._period = value; }
		}

		private string _product;
		/// <summary>
		/// Gets or sets the forward contract product as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Product
		{
			get { return this._product; }
			set { this._product = value; }
		}

		private string _profile;
		/// <summary>
		/// Gets or sets the forward contract load shape that represents demand profile as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Profile
		{
			get { return this._profile; }
			set { this._profile = value; }
		}

		private DateTime _updateTime;
		/// <summary>
		/// Gets or sets the update time that represents price vintage as a <see cref="System.DateTime"/> value.
		/// </summary>
		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public DateTime UpdateTime
		{
			// The getter returns a serializable form of the time, and the setter stores it
			// converted to local time, so the value read back may not equal the value set.
			get { return this._updateTime.GetSerializableDateTime(); }
			set { this._updateTime = value.GetLocalDateTime(); }
		}

		private string _priceType;
		/// <summary>
		/// Gets or sets the price type as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string PriceType
		{
			get { return this._priceType; }
			set { this._priceType = value; }
		}

		private double _value;
		/// <summary>
		/// Gets or sets the forward contract value that represents price at vintage as a <see cref="System.Double"> value.</see>
		/// </summary>
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public double Value
		{
			get { return this._value; }
			set { this._value = value; }
		}
		private int _orderNo;
		/// <summary>
		/// Gets or sets the order number that represents position as a <see cref="System.Int32"> value.</see>
		/// </summary>
		[XmlElement]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public int OrderNo
		{
			get { return this._orderNo; }
			set { this._orderNo = value; }
		}
		#endregion

		#region "Configurations"

		public override string ToString()
		{
			// The Id is derived from this string, so changing its format or the order of its
			// fields changes the Id of every contract. Here Source comes first, followed by the
			// same four parts as Code.
			return this._source + '|' + this._supplier + '|' + this._commodity + '|' + this._product + '|' + this._marketBasis;
		}
		public T GetProduct<T>() where T : ProductInfo
		{
			return ProductInfo.GetProduct<T>(this);
		}
		public static ForwardContract GetContract(string product)
		{
			return ForwardContract.GetContract(ProductInfo.GetProduct<ProductInfo>(product));
		}
		/// <summary>
		/// Only the market-identifying fields are filled from the product. Role, Period, Profile,
		/// PriceType, Value, OrderNo and UpdateTime keep their defaults.
		/// </summary>
		public static ForwardContract GetContract(ProductInfo product)
		{
			return new ForwardContract() { Source = product.Source, Category = product.Category, 
				Supplier = product.Supplier, Commodity = product.Commodity, Product = product.Product, MarketBasis = product.MarketBasis };
		}

		private object _tag;
		/// <summary>
		/// Gets or sets the attached data of the contract as a <see cref="System.Object"> value.</see>
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return this._tag; }
			set { this._tag = value; }
		}
		#endregion
	}
}
