using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// A single label value read during a formula run: what was requested, its raw JSON result and
	/// the read time.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.formula")]
	public class FormulaLabelItem : IEntity<FormulaLabelItem>, IReadOnlyEntity<FormulaLabelItem>
	{
		#region Fields

		private int _Id;
		private string _Label;
		private string _Value;
		private string _Result;
		private string _Type;
		private long _Time;
		private object _Tag;

		#endregion

		#region Methods

		/// <summary>
		/// Time has no DataMember, so data-contract serialization leaves it out.
		/// </summary>
		public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

		public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<FormulaLabelItem>(xml));

		public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

		public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<FormulaLabelItem>(json));

		public FormulaLabelItem Clone()
		{
			FormulaLabelItem value = new FormulaLabelItem();

			CopyTo(value);

			return value;
		}

		public virtual void CopyFrom(FormulaLabelItem item)
		{
			// All fields are plain strings or value types, so a field copy is already independent;
			// Tag is not copied.
			this._Id = item.Id;
			this._Label = item.Label;
			this._Value = item.Value;
			this._Result = item.Result;
			this._Type = item.Type;
			this._Time = item.Time;
		}

		public virtual void CopyTo(FormulaLabelItem info)
		{
			info.CopyFrom(this);
		}
		#endregion

		#region Properties

		/// <summary>Gets or sets label identification number.</summary>
		[XmlIgnore]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public int Id
		{
			get => _Id;
			set => _Id = value;
		}

		/// <summary>Gets or sets the alias of the label the formula is referencing.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Label
		{
			get => _Label;
			set => _Label = value;
		}

		/// <summary>Gets or sets string value the formula is referencing in the form PRICEID="ALUMWDE";PARAAL="CU";PRODUCT=MWDE;METAL=AL.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Value
		{
			get => _Value;
			set => _Value = value;
		}

		/// <summary>Gets or sets the element type for this element, if any.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Type
		{
			get => _Type;
			set => _Type = value;
		}

		/// <summary>Gets label raw value JSON serialized string.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Result
		{
			get => _Result;
			set => _Result = value;
		}

		/// <summary>Gets type of JSON serialized <see cref="Result"/>.</summary>
		public string ResultType => BaseGlobals.ParseJsonClassName(_Result);

		/// <summary>Gets or sets time in milliseconds to read this element.</summary>
		[XmlElement]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public long Time
		{
			get => _Time;
			set => _Time = value;
		}

		/// <summary> Gets or sets calling object. </summary>
		[XmlIgnore]
		// This is public readable solely for internal purpose. There is no logical reason for this property to be public accesible since this object is a DTO.
		public object Tag
		{
			get => _Tag;
			set => _Tag = value;
		}

		#endregion
	}
}
