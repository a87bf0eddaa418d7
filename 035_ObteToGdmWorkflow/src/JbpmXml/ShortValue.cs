/*
 * Carries an optional short value and an optional var number and writes both itself through
 * IXmlSerializable, so XmlSerializer does not handle its members. ReadXml and WriteXml give the
 * XML form as two attributes on the element. The IEntity methods wrap BaseGlobals and copy results
 * in with CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml {
	/// <summary>
	/// Short value.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ShortValue : IXmlSerializable, IEntity<ShortValue> {

		#region IXmlSerializable Members

		XmlSchema IXmlSerializable.GetSchema() {
			return null;
		}

		/// <summary>
		/// Each attribute is parsed on its own, and a missing or unparsable one leaves its property
		/// as it was. For example, &lt;short var="3" value="abc"/&gt; gives Var 3 and leaves Value
		/// unchanged, which is null on a new instance.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader) {
			short xmlUint;

			string strVar = reader.GetAttribute("var");
			if (!string.IsNullOrEmpty(strVar) && short.TryParse(strVar, out xmlUint))
				this.Var = xmlUint;

			string strValue = reader.GetAttribute("value");
			if (string.IsNullOrEmpty(strValue)) {
				// Skip moves the reader past this element on every path; without it, the enclosing
				// deserializer would not be positioned on the next node.
				reader.Skip();
				return;
			}
			if (short.TryParse(strValue, out xmlUint))
				this.Value = xmlUint;
			reader.Skip();
		}

		void IXmlSerializable.WriteXml(XmlWriter writer) {
			// Attributes are written only for values that are set, so a null Var or Value leaves
			// no attribute and reads back as null.
			if (_Var.HasValue) {
				writer.WriteStartAttribute("var");
				writer.WriteString(_Var.Value.ToString());
				writer.WriteEndAttribute();
			}

			if (!_Value.HasValue)
				return;
			writer.WriteStartAttribute("value");
			writer.WriteString(_Value.Value.ToString());
			writer.WriteEndAttribute();
		}

		#endregion
		#region IEntity<ShortValue> Members

		public virtual string ToXml() {
			return BaseGlobals.ConvertToXml<ShortValue>(this);
		}

		public virtual void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<ShortValue>(xml));
		}

		public virtual string ToJson() {
			return BaseGlobals.ConvertToJson<ShortValue>(this);
		}

		public virtual void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<ShortValue>(json));
		}

		public ShortValue Clone() {
			ShortValue value = new ShortValue();
			this.CopyTo(value);
			return value;
		}

		/// <summary>
		/// Tag is neither copied here nor written to XML, so a clone starts with a null Tag.
		/// </summary>
		public virtual void CopyFrom(ShortValue value) {
			_Value = value.Value;
			_Var = value.Var;
		}

		public virtual void CopyTo(ShortValue value) {
			value.CopyFrom(this);
		}

		#endregion
		#region Public Properties

		/// <exclude/>
		public short? Var {
			get { return _Var; }
			set { _Var = value; }
		}

		/// <exclude/>
		public short? Value {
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

		public ShortValue() {
		}

		public ShortValue(short? value)
			: this(null, value) {
		}

		public ShortValue(short? var, short? value) {
			_Var = var;
			_Value = value;
		}

		#endregion
		#region Private Fields

		private short? _Var;
		private short? _Value;
		private object _Tag;

		#endregion
	}
}
