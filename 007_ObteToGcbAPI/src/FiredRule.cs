using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;


namespace ObteTo.Gcb.API {
	/// <summary>
	/// A record containing the rule name, the execution time and the input, output and session variables.
	/// An (optional) tag is available.
	/// </summary>
	[Serializable, DataContract, Guid("A5147690-1039-4885-A54B-336A15B64E25")]
	[XmlType(Namespace = "java:com.obteto.rules")]
	[ComDefaultInterface(typeof(_FiredRule)), ClassInterface(ClassInterfaceType.None)]
	public class FiredRule : IEntity<FiredRule>, _FiredRule {

		#region Public Properties //////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// The name of the rule that was fired.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember, GdmElement(GdmElementFlags.Exclusive)]
		public string RuleName { get; set; }

		/// <summary>
		/// How long the rule was executed.
		/// </summary>
		[XmlElement]
		[DataMember, GdmElement(GdmElementFlags.Exclusive)]
		public long ExecutionTime { get; set; }

		/// <summary>
		/// No default is set, so HasInputVariables is false and the getter returns null until a
		/// value is assigned.
		/// </summary>
		private string[] _InputVariables;
		/// <summary>
		/// The variables that were sent over to this rule
		/// </summary>
		[XmlElement]
		[DataMember, GdmElement(GdmElementFlags.Optional)]
		public string[] InputVariables {
			get => _InputVariables;
			set => _InputVariables = value;
		}

		/// <summary>
		/// Returns true if input variables array is not null or empty, false otherwise.
		/// </summary>
		public bool HasInputVariables => _InputVariables != null && _InputVariables.Length != 0;

		/// <summary>
		/// Unlike DebugRuleExecution, this field has no empty default, so the getter can return
		/// null.
		/// </summary>
		private string[] _OutputVariables;
		/// <summary>
		/// The variables that are returned by this rule.
		/// </summary>
		[XmlElement]
		[DataMember, GdmElement(GdmElementFlags.Optional)]
		public string[] OutputVariables {
			get => _OutputVariables;
			set => _OutputVariables = value;
		}

		/// <summary>
		/// Returns true if output variables array is not null or empty, false otherwise.
		/// </summary>
		public bool HasOutputVariables => _OutputVariables != null && _OutputVariables.Length != 0;

		/// <summary>
		/// This field can also be null until set; HasSessionVariables treats null and empty the
		/// same way.
		/// </summary>
		private string[] _SessionVariables;
		/// <summary>
		/// The session variables that were created by this rule.
		/// </summary>
		[XmlElement]
		[DataMember, GdmElement(GdmElementFlags.Optional)]
		public string[] SessionVariables {
			get => _SessionVariables;
			set => _SessionVariables = value;
		}

		/// <summary>
		/// Returns true if session variables array is not null or empty, false otherwise.
		/// </summary>
		public bool HasSessionVariables => _SessionVariables != null && _SessionVariables.Length != 0;

		/// <summary>
		/// The tag lives only in memory. It is skipped by XML serialization and is not copied by
		/// CopyFrom.
		/// </summary>
		private object _Tag;
		/// <summary>
		/// An optional tag.
		/// </summary>
		[XmlIgnore]
		public object Tag {
			get => _Tag;
			set => _Tag = value;
		}
		#endregion ///////////////////////////////////////////////////////////////////////////////////// Public Properties

		#region XML/JSON Meta Data /////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Serializes this instance into an XML fragment.
		/// </summary>
		/// <returns>String containing the serialized XML fragment</returns>
		public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

		/// <summary>
		/// Deserializes the given XML fragment into this instance.
		/// </summary>
		/// <param name="xml">The XML fragment to deserialize</param>
		public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<FiredRule>(xml));

		/// <summary>
		/// Serializes this instance into an JSON fragment.
		/// </summary>
		/// <returns>String containing the serialized JSON fragment</returns>
		public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

		/// <summary>
		/// Deserializes the given JSON fragment into this instance.
		/// </summary>
		/// <param name="json">The JSON fragment to deserialize</param>
		public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<FiredRule>(json));
		#endregion //////////////////////////////////////////////////////////////////////////// XML/JSON Meta Data

		#region Clone/Copy Functionality ///////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Returns a new instance that holds the same values as this instance.
		/// </summary>
		/// <returns>A new instance of the same type with the same values as this instance</returns>
		public FiredRule Clone() {
			// Clone copies through CopyFrom, so the clone starts with a null Tag.
			var clone = new FiredRule();
			CopyTo(clone);
			return clone;
		}

		/// <summary>
		/// Copies the values of the given rule instance into this instance.
		/// </summary>
		/// <param name="rule">The rule instance whose values should be copied into this instance</param>
		public virtual void CopyFrom(FiredRule rule) {
			// A null source rule throws here.
			RuleName = rule.RuleName;
			ExecutionTime = rule.ExecutionTime;
			// Each array is duplicated, so changes to the copy's arrays do not affect the source.
			// A null source array sets null here.
			InputVariables = (string[])rule.InputVariables?.Clone();
			OutputVariables = (string[])rule.OutputVariables?.Clone();
			SessionVariables = (string[])rule.SessionVariables?.Clone();
		}

		/// <summary>
		/// Copies the values of this instance into the given rule instance.
		/// </summary>
		/// <param name="rule">The rule instance into which this instance's values should be copied</param>
		public virtual void CopyTo(FiredRule rule) => rule.CopyFrom(this);
		#endregion //////////////////////////////////////////////////////////////////////////// Clone/Copy Functionality
	}
}
