using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>Class to store formula execution result.</summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract]
	[XmlType(Namespace = "java:com.lorvidex.formula")]
	public class FormulaExecution : IEntity<FormulaExecution>, IReadOnlyEntity<FormulaExecution>
	{
		#region Fields

		private int _Id;
		private FormulaExecutionBranches _Branches = new FormulaExecutionBranches();
		private NormeZa _Result;
		private long _Time;
		private string _Exception;
		private string _Log;
		private object _Tag;

		#endregion

		#region Methods

		/// <summary>
		/// Time has no DataMember, so data-contract serialization leaves it out.
		/// </summary>
		public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

		public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<FormulaExecution>(xml));

		public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

		public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<FormulaExecution>(json));

		public FormulaExecution Clone()
		{
			FormulaExecution value = new FormulaExecution();

			CopyTo(value);

			return value;
		}

		public virtual void CopyFrom(FormulaExecution execution)
		{
			// Tag is deliberately left out, so copies never carry the calling object.
			this._Id = execution.Id;
			this._Time = execution.Time;
			this._Exception = execution.Exception;
			this._Log = execution.Log;
			// Result and Branches are deep-copied, so the copy shares no mutable state with the
			// source.
			this._Result = execution.Result?.Clone();
			// No branches, or a null collection, yields a fresh empty collection instead of null.
			this._Branches = execution.HasBranches ? execution.Branches.Clone() : new FormulaExecutionBranches();
		}

		/// <summary>Copies this instance to the target.</summary>
		public virtual void CopyTo(FormulaExecution execution)
		{
			execution.CopyFrom(this);
		}
		#endregion

		#region Properties

		/// <summary>Gets or sets unique identification number for this execution object.</summary>
		[XmlIgnore]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public int Id
		{
			get => _Id;
			set => _Id = value;
		}

		/// <summary>Gets or sets collection of branch results that were executed when performing the calculation.</summary>
		[XmlElement]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonCollection)]
		public FormulaExecutionBranches Branches
		{
			get => _Branches;
			set => _Branches = value;
		}

		[XmlIgnore]
		public bool HasBranches => _Branches != null && _Branches.Count > 0;

		/// <summary>Gets or sets time in milliseconds of calculation of all branches.</summary>
		[XmlElement]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public long Time
		{
			get => _Time;
			set => _Time = value;
		}

		/// <summary>Gets or sets exception received on formula execution, if any.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Exception
		{
			get => _Exception;
			set => _Exception = value;
		}

		/// <summary>
		/// An empty string counts as no exception, the same as null.
		/// </summary>
		[XmlIgnore]
		public bool HasException => !String.IsNullOrEmpty(_Exception);

		/// <summary>Gets or sets formula execution log, if any.</summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(flags: GdmElementFlags.NonNullable)]
		public string Log
		{
			get => _Log;
			set => _Log = value;
		}

		/// <summary>
		/// An empty string counts as no log, the same as null.
		/// </summary>
		[XmlIgnore]
		public bool HasLog => !String.IsNullOrEmpty(_Log);

		/// <summary>
		/// Gets or sets formula execution result.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		public NormeZa Result
		{
			get => _Result;
			set => _Result = value;
		}

		[XmlIgnore]
		public bool HasResult => _Result != null;

		/// <summary> Gets or sets calling object. </summary>
		[XmlIgnore]
		public object Tag
		{
			get => _Tag;
			set => _Tag = value;
		}

		#endregion
	}
}
