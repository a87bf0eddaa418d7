using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API {
	/// <summary>
	/// Detailed rule execution including input and runtime details.
	/// </summary>
	[Serializable, DataContract, Guid("C1CF36F8-04F7-4577-BCFE-619AAD76590A")]
	[XmlType(Namespace = "java:com.obteto.rules")]
	[ComDefaultInterface(typeof(_DebugRuleExecution)), ClassInterface(ClassInterfaceType.None)]
	public class DebugRuleExecution : RuleExecution, IEntity<DebugRuleExecution>, _DebugRuleExecution {

		#region XML/JSON Meta Data /////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Serializes this instance into an XML fragment.
		/// </summary>
		/// <returns>String containing the serialized XML fragment</returns>
		public override string ToXml() => BaseGlobals.ConvertToXml(this);

		/// <summary>
		/// Deserializes the given XML fragment into this instance.
		/// </summary>
		/// <param name="xml">The XML fragment to deserialize</param>
		public override void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<DebugRuleExecution>(xml));

		/// <summary>
		/// Serializes this instance into an JSON fragment.
		/// </summary>
		/// <returns>String containing the serialized JSON fragment</returns>
		public override string ToJson() => BaseGlobals.ConvertToJson(this);

		/// <summary>
		/// Deserializes the given JSON fragment into this instance.
		/// </summary>
		/// <param name="json">The JSON fragment to deserialize</param>
		public override void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<DebugRuleExecution>(json));

		#endregion //////////////////////////////////////////////////////////////////////////// XML/JSON Meta Data

		#region Clone/Copy Functionality ///////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Returns a new instance that holds the same values as this instance.
		/// </summary>
		/// <returns>A new instance of the same type with the same values as this instance</returns>
		public DebugRuleExecution Clone() {
			// The clone goes through CopyTo, so the arrays and log are duplicated, while
			// RuntimeException is shared as an immutable string.
			var clone = new DebugRuleExecution();
			CopyTo(clone);
			return clone;
		}

		/// <summary>
		/// Copies the values of the given rule execution instance into this instance.
		/// </summary>
		/// <param name="info">The rule execution instance whose values should be copied into this instance</param>
		public virtual void CopyFrom(DebugRuleExecution info) {
			// Base fields are copied first; the fields below belong only to the debug record.
			base.CopyFrom(info);
			// A null source log leaves this log null instead of keeping the old value.
			Log = info.Log?.Clone();
			// The array is duplicated so that editing the copy does not affect the source. A null
			// source sets null here, replacing the empty default.
			OutputVariables = (string[])info.OutputVariables?.Clone();
			RuntimeException = info.RuntimeException;
		}

		/// <summary>
		/// Copies the values of this instance into the given rule execution instance.
		/// </summary>
		/// <param name="info">The rule execution instance into which this instance's values should be copied</param>
		public override void CopyTo(RuleExecution info) => info.CopyFrom(this);

		/// <summary>
		/// Copies the values of this instance into the given rule execution instance.
		/// </summary>
		/// <param name="info">The rule execution instance into which this instance's values should be copied</param>
		public virtual void CopyTo(DebugRuleExecution info) => info.CopyFrom(this);

		#endregion //////////////////////////////////////////////////////////////////////////// Clone/Copy Functionality

		#region Public Properties //////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Starts as an empty array, so a new instance reports HasOutputVariables false without any
		/// null checks. The setter still accepts null.
		/// </summary>
		private string[] _OutputVariables = new string[0];
		/// <summary>
		/// The execution log of this rule.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember, GdmElement(GdmElementFlags.Optional)]
		public RuleExecutionLog Log { get; set; }

		/// <summary>
		/// Returns true if the rule execution log object is not null, false otherwise.
		/// </summary>
		public bool HasLog => Log != null;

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
		/// Any runtime error that occurred, that might have caused the rule to not execute completely or at all.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember, GdmElement(GdmElementFlags.Exclusive)]
		public string RuntimeException { get; set; }

		/// <summary>
		/// Returns true if the runtime exception is not empty, false otherwise.
		/// </summary>
		public bool HasRuntimeException => !string.IsNullOrEmpty(RuntimeException);
		#endregion ///////////////////////////////////////////////////////////////////////////////////// Public Properties

		#region Dynamic Variable Parsing Methods ///////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Parses a series of JSON strings using <see cref="ParseVariable(string)"/> and yields the parsed results.
		/// </summary>
		/// <param name="variables">Variable strings to parse</param>
		/// <returns>An enumerable that holds the parsed results for every yield call</returns>
		public static IEnumerable<object> ParseVariables(IEnumerable<string> variables) {
			// A null sequence yields nothing instead of throwing. A null element is passed on to
			// ParseVariable, which returns it unchanged.
			if (variables == null) yield break;
			foreach (var variable in variables) yield return ParseVariable(variable);
		}

		/// <summary>
		/// Takes the name of the object from the JSON string and tries to create an instance of this type by 
		/// reflection. When creating an instance, the method will also try to convert the JSON string into an 
		/// instance of the corresponding type. When everything goes wrong and an instance can not be parsed, the
		/// method will simply return the JSON-string itself.
		/// </summary>
		/// <param name="variable">Variable string to parse</param>
		/// <returns>An object instance or the variable itself if it could not be parsed</returns>
		public static object ParseVariable(string variable) {
			// Every failure below is swallowed, so a malformed string comes back unchanged as the
			// raw string rather than throwing.
			try {
				var name = BaseGlobals.ParseJsonClassName(variable);
				if (!string.IsNullOrEmpty(name)) {
					// Only types from this assembly's namespace are looked up by the JSON class
					// name, and only public ones are used.
					var type = Assembly.GetExecutingAssembly().GetType("ObteTo.Gcb.API." + name);
					if (type != null && type.IsPublic) {
						var value = BaseGlobals.ConvertFromJson(variable, type);
						if (!type.IsArray) return value;
						// We have an array but we're not able to create it by reflection this way. So
						// we try to treat the underlying array type as a collection, create an instance
						// and to fill it with the values from the JSON string array. We cross fingers, that 
						// the collection type has at minimum one public constructor that takes an IEnumerable
						// as its first argument. The type HAS to be a ICollection, because the rule execution
						// output variable array is just created from ICollection instances.
						type = Assembly.GetExecutingAssembly().GetType("ObteTo.Gcb.API." + type.Name.Substring(0, type.Name.Length - 2) + "s");
						// When no matching public, non-array ICollection type exists, the plain
						// parsed array is returned instead.
						if (type == null || !type.IsPublic || type.IsArray || !typeof(ICollection).IsAssignableFrom(type)) return value;
						// A failed constructor call is ignored and the plain array is returned.
						try { return Activator.CreateInstance(type, value); } catch { }
						return value;
					}
				}
			} catch {}
			// This is reached when no class name is found, when the type is missing or not public,
			// or when parsing threw.
			return variable;
		}
		#endregion /////////////////////////////////////////////////////////////////////// Dynamic Variable Parsing Methods

		#region Typed Variable Parsing Methods /////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Parses a series of JSON strings using <see cref="BaseGlobals.ConvertFromJson{T}(string)"/> and yields the parsed results.
		/// </summary>
		/// <typeparam name="T">The type to which all values shall be converted</typeparam>
		/// <param name="variables">The variables to convert from JSON strings into the given object type</param>
		/// <returns>An enumerable that holds the parsed results for every yield call</returns>
		public static IEnumerable<T> ParseVariables<T>(IEnumerable<string> variables) where T : class
			=> variables.Select(BaseGlobals.ConvertFromJson<T>).Where(obj => obj != null);
		#endregion ///////////////////////////////////////////////////////////////////////// Typed Variable Parsing Methods
	}
}
