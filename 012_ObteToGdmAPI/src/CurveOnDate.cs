/*
 * Holds one curve's tenor and value lists for a date, keyed by CurveUri, and converts it to and
 * from XML and JSON. Cloning and deserializing both go through CopyFrom. FromXml and FromJson
 * deserialize a separate instance and copy it onto this one, so the object keeps its identity.
 * Clone copies this instance onto a new one. CopyFrom does not copy Tag, so Tag keeps its value
 * through FromXml and FromJson and is null on a clone.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_CurveOnDate))]
	[Serializable()]
	[XmlType(Namespace = "java:com.lorvidex.contract")]
	[DataContract()]
	[Guid("AA60C18D-F103-4810-B77A-2C8ACA06E158")]
	public class CurveOnDate : Base.IEntity<CurveOnDate>, Base.IUri, Base.IReadOnlyUri, _CurveOnDate
	{
		/// <summary>
		/// The collections start empty, so a new instance never returns null from these properties;
		/// only the setters can put null here.
		/// </summary>
		private Base.StringCollection _AbsoluteTenors = new Base.StringCollection();

		private Base.StringCollection _RelativeTenors = new Base.StringCollection();

		private Base.DoubleCollection _Values = new Base.DoubleCollection();

		public string ToXml() => Base.BaseGlobals.ConvertToXml(this);

		public void FromXml(string xml) => CopyFrom(Base.BaseGlobals.ConvertFromXml<CurveOnDate>(xml));

		public string ToJson() => Base.BaseGlobals.ConvertToJson(this);

		public void FromJson(string json) => CopyFrom(Base.BaseGlobals.ConvertFromJson<CurveOnDate>(json));

		public CurveOnDate Clone()
		{
			var item = new CurveOnDate();

			CopyTo(item);

			return item;
		}

		/// <summary>
		/// Strings are copied by reference. Each collection is taken from the source's Clone(), or
		/// replaced by a new empty collection when the source's is null. After this call none of
		/// the three collections is null.
		/// </summary>
		public virtual void CopyFrom(CurveOnDate item)
		{
			_OnDate = item.OnDate;
			_CurveUri = item.CurveUri;
			_AbsoluteTenors = item.AbsoluteTenors is not null ? item.AbsoluteTenors.Clone() : new Base.StringCollection();
			_RelativeTenors = item.RelativeTenors is not null ? item.RelativeTenors.Clone() : new Base.StringCollection();
			_Values = item.Values is not null ? item.Values.Clone() : new Base.DoubleCollection();
		}

		public virtual void CopyTo(CurveOnDate item) => item.CopyFrom(this);

		private string _OnDate;

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[Base.GdmElement()]
		public string OnDate
		{
			get => _OnDate;
			set => _OnDate = value;
		}

		private string _CurveUri;

		[XmlElement("CurveURI", IsNullable = true)]
		[DataMember(Name = "CurveURI")]
		[Base.GdmElement()]
		public string CurveUri
		{
			get => _CurveUri;
			set => _CurveUri = value;
		}

		/// <summary>
		/// Both Uri interface views map onto CurveUri, so code going through either interface reads
		/// and sets the same field as the CurveURI element.
		/// </summary>
		string Base.IReadOnlyUri.Uri => CurveUri;

		string Base.IUri.Uri
		{
			get => CurveUri;
			set => CurveUri = value;
		}

		[XmlElement()]
		[DataMember()]
		[Base.GdmElement(Base.GdmElementFlags.ReadOnly)]
		public Base.StringCollection AbsoluteTenors
		{
			get => _AbsoluteTenors;
			set => _AbsoluteTenors = value;
		}

		[XmlElement()]
		[DataMember()]
		[Base.GdmElement(Base.GdmElementFlags.ReadOnly)]
		public Base.StringCollection RelativeTenors
		{
			get => _RelativeTenors;
			set => _RelativeTenors = value;
		}

		[XmlElement()]
		[DataMember()]
		[Base.GdmElement(Base.GdmElementFlags.ReadOnly)]
		public Base.DoubleCollection Values
		{
			get => _Values;
			set => _Values = value;
		}

		/// <summary>
		/// True only for a non-null, non-empty collection; XmlIgnore keeps these computed flags out
		/// of the XML.
		/// </summary>
		[XmlIgnore()]
		public bool HasAbsoluteTenors => _AbsoluteTenors is not null && _AbsoluteTenors.Count > 0;

		[XmlIgnore()]
		public bool HasRelativeTenors => _RelativeTenors is not null && _RelativeTenors.Count > 0;

		[XmlIgnore()]
		public bool HasValues => _Values is not null && _Values.Count > 0;

		private object _Tag;

		[XmlIgnore()]
		public object Tag
		{
			get => _Tag;
			set => _Tag = value;
		}

		public override string ToString() => CurveUri;
	}
}
