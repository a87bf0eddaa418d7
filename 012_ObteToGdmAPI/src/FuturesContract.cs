/*
 * Holds one futures contract's string fields, identified by Uri, and converts it to and from XML
 * and JSON. FromXml and FromJson deserialize a separate instance and pass it to CopyFrom. This
 * object therefore keeps its identity, and anything holding a reference to it sees the new values.
 * Clone runs the same copy in the other direction, onto a new instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_FuturesContract))]
	[Serializable()]
	[XmlType(Namespace = "java:com.lorvidex.contract")]
	[DataContract()]
	[Guid("238D6B5D-33FE-41DC-BF7F-85C61B54331D")]
	public class FuturesContract : Base.IEntity<FuturesContract>, Base.IUri, Base.IReadOnlyUri, _FuturesContract
	{
		private string _ExpiryDate;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string ExpiryDate
		{
			get => _ExpiryDate;
			set => _ExpiryDate = value;
		}

		private string _Uri;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string Uri
		{
			get => _Uri;
			set => _Uri = value;
		}

		private string _OnDate;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string OnDate
		{
			get => _OnDate;
			set => _OnDate = value;
		}

		private string _RolloverCode;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string RolloverCode
		{
			get => _RolloverCode;
			set => _RolloverCode = value;
		}

		private string _Period;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string Period
		{
			get => _Period;
			set => _Period = value;
		}

		private string _InversePeriod;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string InversePeriod
		{
			get => _InversePeriod;
			set => _InversePeriod = value;
		}

		/// <summary>
		/// Tag is not serialized and not touched by CopyFrom, so it keeps its value through FromXml
		/// and FromJson and is null on a clone.
		/// </summary>
		private object _Tag;

		[XmlIgnore()]
		public object Tag
		{
			get => _Tag;
			set => _Tag = value;
		}

		public virtual string ToXml() => Base.BaseGlobals.ConvertToXml(this);

		public virtual void FromXml(string xml) => CopyFrom(Base.BaseGlobals.ConvertFromXml<FuturesContract>(xml));

		public virtual string ToJson() => Base.BaseGlobals.ConvertToJson(this);

		public virtual void FromJson(string json) => CopyFrom(Base.BaseGlobals.ConvertFromJson<FuturesContract>(json));

		public FuturesContract Clone()
		{
			var contract = new FuturesContract();

			CopyTo(contract);

			return contract;
		}

		/// <summary>
		/// Copies all six string fields by reference and leaves Tag out. A field added to the class
		/// must also be added here, or Clone, FromXml and FromJson will not carry it across.
		/// </summary>
		public virtual void CopyFrom(FuturesContract contract)
		{
			_ExpiryDate = contract.ExpiryDate;
			_Uri = contract.Uri;
			_OnDate = contract.OnDate;
			_RolloverCode = contract.RolloverCode;
			_Period = contract.Period;
			_InversePeriod = contract.InversePeriod;
		}

		public virtual void CopyTo(FuturesContract contract) => contract.CopyFrom(this);

		/// <summary>
		/// Returns Uri, which may be null.
		/// </summary>
		public override string ToString() => Uri;
	}
}
