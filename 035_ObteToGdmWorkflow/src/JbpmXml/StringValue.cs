/*
 * Holds a string value with an optional var name, both serialized as attributes by XmlSerializer,
 * while Tag stays at runtime and is kept out of the XML. The IEntity methods round-trip through
 * BaseGlobals and copy the result in with CopyFrom.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Workflow.JbpmXml {
	/// <summary>
	/// String value.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class StringValue : IEntity<StringValue> {

		#region IEntity<StringValue> Members

		public virtual string ToXml() {
			return BaseGlobals.ConvertToXml<StringValue>(this);
		}

		public virtual void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<StringValue>(xml));
		}

		public virtual string ToJson() {
			return BaseGlobals.ConvertToJson<StringValue>(this);
		}

		public virtual void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<StringValue>(json));
		}

		public StringValue Clone() {
			StringValue value = new StringValue();
			this.CopyTo(value);
			return value;
		}

		/// <summary>
		/// Only Var and Value are copied; the target keeps its own Tag.
		/// </summary>
		public virtual void CopyFrom(StringValue value) {
			_Value = value.Value;
			_Var = value.Var;
		}

		public virtual void CopyTo(StringValue value) {
			value.CopyFrom(this);
		}

		#endregion
		#region Public Properties

		/// <exclude/>
		[XmlAttribute("var")]
		public string Var {
			// XmlSerializer leaves a null Var or Value out of the XML rather than writing an empty
			// attribute.
			get { return _Var; }
			set { _Var = value; }
		}

		/// <exclude/>
		[XmlAttribute("value")]
		public string Value {
			get { return _Value; }
			set { _Value = value; }
		}

		/// <exclude/>
		[XmlIgnore]
		public object Tag {
			get { return _Tag; }
			set { _Tag = value; }
		}
	
		#endregion
		#region Constructors

		public StringValue() {
		}

		/// <summary>
		/// Var stays null, so only the value attribute is written.
		/// </summary>
		public StringValue(string value)
			: this(null, value) {
		}

		public StringValue(string var, string value) {
			_Var = var;
			_Value = value;
		}

		#endregion
		#region Private Fields

		private string _Var;
		private string _Value;
		private object _Tag;

		#endregion
	}
}
