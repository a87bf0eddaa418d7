/*
 * Holds an optional long value and an optional long var, written as the var and value attributes
 * of an XML element by its own IXmlSerializable code. The string-based ToXml and ToJson use shared
 * conversion helpers. FromXml, FromJson, Clone and CopyTo all end in CopyFrom, which copies only
 * Var and Value and leaves Tag untouched.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class LongValue : IXmlSerializable, IEntity<LongValue>
	{
		#region Attributes
		private long? _Var;
		private long? _Value;
		#endregion
		#region Serialization
		#region IXmlSerializable implementation
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}
		/// <summary>
		/// Attributes are parsed with long.TryParse, so numbers beyond the int range still load,
		/// such as value="5000000000". An attribute that is absent, empty or fails to parse leaves
		/// its property unchanged.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// Read the attributes
			long L;
			string var_Var = reader.GetAttribute("var");
			if (var_Var != null && !string.IsNullOrEmpty(var_Var))
			  {
				if (long.TryParse(var_Var, out L))
				  {
					Var = L;
				  }
			  }
			string var_Value = reader.GetAttribute("value");
			if (var_Value != null && !string.IsNullOrEmpty(var_Value))
			  {
				if (long.TryParse(var_Value, out L))
				  {
					Value = L;
				  }
			  }
			// Skip consumes the rest of the element, child nodes included, so the serializer
			// resumes at the following node.
			reader.Skip();
		}
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// Write the attributes
			if (this.Var.HasValue == true)
			  {
				writer.WriteStartAttribute("var");
				writer.WriteString(_Var.Value.ToString());
				writer.WriteEndAttribute();
			  }
			if (this.Value.HasValue == true)
			  {
				writer.WriteStartAttribute("value");
				writer.WriteString(_Value.Value.ToString());
				writer.WriteEndAttribute();
			  }
		}
		#endregion
		public virtual string ToXml()
		{
			return (this).ConvertToXml();
		}
		public virtual void FromXml(string xml)
		{
			var value = xml.ConvertFromXml<LongValue>();	CopyFrom(value);
		}
		public virtual string ToJson()
		{
			return (this).ConvertToJson();
		}
		public virtual void FromJson(string json)
		{
			var value = json.ConvertFromJson<LongValue>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		public LongValue()
		{
		}
		public LongValue(long? value) : this (null, value)
		{
		}
		public LongValue(long? var, long? value)
		{
			_Var = var;
			_Value = value;
		}
		#region ICloneable Members
		public LongValue Clone()
		{
			var type = new LongValue();
			CopyTo(type);
			return type;
		}
		#endregion
		#region ICopyable Members
		public virtual void CopyFrom(LongValue value)
		{
			_Value = value.Value;
			_Var = value.Var;
		}
		public virtual void CopyTo(LongValue value)
		{
			value.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		public long? Var
		{
			get
			{
				return _Var;
			}
			set
			{
				_Var = value;
			}
		}
		public long? Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}
		#endregion
		#region IReplicable
		private object _Tag;
		[XmlIgnore()]
		public object Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
			}
		}
		#endregion
	}
}
