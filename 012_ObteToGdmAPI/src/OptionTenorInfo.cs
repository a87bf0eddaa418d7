/*
 * An option tenor entity that adds a column name to the state it inherits from TenorBase and
 * exposes the inherited ParentId as its option identifier. XML and JSON go through the BaseGlobals
 * converters. FromXml and FromJson deserialize into a temporary instance and copy its state in
 * through CopyFrom, so the receiving object keeps its identity. Clone and CopyTo also go through
 * CopyFrom, which copies base state first and then the column name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	#region OptionTenorInfo

#pragma warning disable CS1591
	[Serializable, DataContract]
	[Guid("3AE23B22-345D-4F3B-B97A-6E207EEA2C13")]
	[ComDefaultInterface(typeof(_OptionTenorInfo))]
	[ClassInterface(ClassInterfaceType.None)]
	#region XmlSchemaAttribute
	[XmlType(Namespace = "java:com.lorvidex.gdm.model")]
	#endregion
	public class OptionTenorInfo : TenorBase,
			IEntity<OptionTenorInfo>, IReadOnlyEntity<OptionTenorInfo>, ICloneable<OptionTenorInfo>, ICopyable<OptionTenorInfo>, IReplicable, _OptionTenorInfo
	{
		private string _ColumnName;

		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml<OptionTenorInfo>(this);
		}

		public override void FromXml(string xml)
		{
			// The deserialized values overwrite this instance's base fields and column name in
			// place; no new object is handed back.
			CopyFrom(BaseGlobals.ConvertFromXml<OptionTenorInfo>(xml));
		}

		#region IJsonSerializer
		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<OptionTenorInfo>(this);
		}

		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<OptionTenorInfo>(json));
		}
		#endregion

		#region ICloneable<OptionTenorInfo>
		public OptionTenorInfo Clone()
		{
			var c = new OptionTenorInfo();
			// CopyTo runs c.CopyFrom(this), so cloning uses the same copy path as deserialization.
			CopyTo(c);
			return c;
		}

		public virtual void CopyFrom(OptionTenorInfo tenor)
		{
			base.CopyFrom(tenor);

			// The tenor argument must be non-null, since its ColumnName is read directly.
			_ColumnName = tenor.ColumnName;
		}

		public virtual void CopyTo(OptionTenorInfo tenor)
		{
			// The target pulls state from this instance, so an override of CopyFrom on the target
			// is the one that runs.
			tenor.CopyFrom(this);
		}
		#endregion

		[DataMember]
		[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Deep)]
		public int OptionId
		{
			// OptionId has no storage of its own; setting OptionId to 7 makes ParentId 7.
			get { return ParentId; }
			set { ParentId = value; }
		}


					/// <summary>
					/// Serialized under the name "ColName" in both XML and data contracts, and XML
					/// writes a nil element when the value is null.
					/// </summary>
					[XmlElement("ColName", IsNullable = true)]
					[DataMember(Name = "ColName")]
					[GdmElement(GdmElementFlags.ReadOnly | GdmElementFlags.Deep)]
		public string ColumnName
		{
			get { return _ColumnName; }
			set { _ColumnName = value; }
		}

		public OptionTenorInfo() { }
		public OptionTenorInfo(string name, int typeId)
			: base(name, typeId) { }
		public OptionTenorInfo(string name, int typeId, string defaultVersion)
			: base(name, typeId, defaultVersion) { }
		public OptionTenorInfo(string name, int typeId, string currency, string provider, string defaultVersion)
			: base(name, typeId, currency, provider, defaultVersion) { }
		public OptionTenorInfo(string name, int typeId, string currency, string provider, string unit, string defaultVersion)
			: base(name, typeId, currency, provider, unit, defaultVersion) { }
	}
	#endregion  // OptionTenorInfo

#pragma warning restore CS1591
}
