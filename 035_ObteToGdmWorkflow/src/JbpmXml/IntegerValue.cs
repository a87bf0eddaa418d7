/*
 * Holds an optional integer value and an optional integer var, written as the var and value
 * attributes of an XML element by its own IXmlSerializable code. ToXml and ToJson use shared
 * conversion helpers. FromXml and FromJson parse a new instance and load it into this one with
 * CopyFrom, and Clone and CopyTo also end in CopyFrom. That makes CopyFrom the single place that
 * decides which state moves, and it copies only Var and Value, leaving Tag as it was.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IntegerValue : IXmlSerializable, IEntity<IntegerValue>
	{
		#region Attributes
		private int? _Var;
		private int? _Value;
		#endregion
		#region Serialization
		#region IXmlSerializable implementation
		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}
		/// <summary>
		/// An attribute that is missing, empty or not parseable as an int leaves its property
		/// unchanged. For example, var="3" value="x" sets Var to 3 and keeps Value as it was, which
		/// is null on a fresh instance.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// Read the attributes
			int I;
			string var_Var = reader.GetAttribute("var");
			if (var_Var != null && !string.IsNullOrEmpty(var_Var))
			  {
				if (int.TryParse(var_Var, out I))
				  {
					Var = I;
				  }
			  }
			string var_Value = reader.GetAttribute("value");
			if (var_Value != null && !string.IsNullOrEmpty(var_Value))
			  {
				if (int.TryParse(var_Value, out I))
				  {
					Value = I;
				  }
			  }
			// Skip moves the reader past the whole element, including any child content, so the
			// surrounding serializer continues at the next node.
			reader.Skip();
		}
		/// <summary>
		/// A null property writes no attribute at all, so null survives a write and read round trip
		/// as null.
		/// </summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// Write the attributes
			if (Var != null)
			  {
				writer.WriteStartAttribute("var");
				writer.WriteString(_Var.Value.ToString());
				writer.WriteEndAttribute();
			  }
			if (Value != null)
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
			var value = xml.ConvertFromXml<IntegerValue>();	CopyFrom(value);
		}
		public virtual string ToJson()
		{
			return (this).ConvertToJson();
		}
		public virtual void FromJson(string json)
		{
			var value = json.ConvertFromJson<IntegerValue>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		public IntegerValue()
		{
		}
		public IntegerValue(int? value) : this (null, value)
		{
		}
		public IntegerValue(int? var, int? value)
		{
			_Var = var;
			_Value = value;
		}
		#region ICloneable Members
		public IntegerValue Clone()
		{
			var type = new IntegerValue();
			CopyTo(type);
			return type;
		}
		#endregion
		#region ICopyable Members
		public virtual void CopyFrom(IntegerValue value)
		{
			_Value = value.Value;
			_Var = value.Var;
		}
		public virtual void CopyTo(IntegerValue value)
		{
			value.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		public int? Var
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
		public int? Value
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
