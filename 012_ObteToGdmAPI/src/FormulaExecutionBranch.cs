using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>Class to store formula execution result branch.</summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.formula")]
	public class FormulaExecutionBranch : IEntity<FormulaExecutionBranch>, IReadOnlyEntity<FormulaExecutionBranch>
	{
		#region Fields

		private int _Id;
		private string _Name;
		private FormulaLabelItems _LabelItems = new FormulaLabelItems();
		private NormeZa _Result;
		private string _Range;
		private long _Time;
		private object _Tag;

		#endregion

		#region Methods

		/// <summary>
		/// Id and Time are XmlIgnore or lack DataMember, so they are not carried by every
		/// serializer; FromXml and FromJson can reset them to the defaults of the parsed object.
		/// </summary>
		public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

		public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<FormulaExecutionBranch>(xml));

		public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

		public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<FormulaExecutionBranch>(json));

		public FormulaExecutionBranch Clone()
		{
			FormulaExecutionBranch value = new FormulaExecutionBranch();

			CopyTo(value);

			return value;
		}

		public virtual void CopyFrom(FormulaExecutionBranch branch)
		{
			// Tag is not copied, so a clone or a deserialized copy never keeps the calling object.
			this._Id = branch.Id;
			this._Name = branch.Name;
			this._Range = branch.Range;
			this._Time = branch.Time;
			// Result is cloned rather than shared, so changes to the copy's result do not reach
			// the source.
			this._Result = branch.Result?.Clone();
			// An empty or null source collection always becomes a new empty collection, so
			// LabelItems is never null after a copy.
			this._LabelItems = branch.HasLabelItems ? branch.LabelItems.Clone() : new FormulaLabelItems();
		}

		public virtual void CopyTo(FormulaExecutionBranch branch)
		{
			branch.CopyFrom(this);
		}

		#endregion

		#region Properties

		/// <summary>Gets or sets unique identification number for this branch object.</summary>
		[XmlIgnore]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public int Id
		{
			get => _Id;
			set => _Id = value;
		}

		/// <summary>Gets or sets branch alias.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Name
		{
			get => _Name;
			set => _Name = value;
		}

		/// <summary>Gets or sets label items that were read while performing the calculation.</summary>
		[XmlElement]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonCollection)]
		public FormulaLabelItems LabelItems
		{
			get => _LabelItems;
			set => _LabelItems = value;
		}

		/// <summary>
		/// True only when the collection exists and has at least one item, so it also guards
		/// against LabelItems having been set to null.
		/// </summary>
		[XmlIgnore]
		public bool HasLabelItems => _LabelItems != null && _LabelItems.Count > 0;

		/// <summary>Gets or sets formula execution result.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		public NormeZa Result
		{
			get => _Result;
			set => _Result = value;
		}

		[XmlIgnore]
		public bool HasResult => _Result != null;

		/// <summary>Gets or sets the range of dates for which the branch calculation was performed.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Range
		{
			get => _Range;
			set => _Range = value;
		}

		/// <summary>Gets or sets time in milliseconds of calculation of this branch.</summary>
		[XmlElement]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public long Time
		{
			get => _Time;
			set => _Time = value;
		}

		[XmlIgnore]
		public object Tag
		{
			get => _Tag;
			set => _Tag = value;
		}

		#endregion
	}
}
