/*
 * Pairs a name with a Value, serializable to XML, JSON and data contracts and exposed to COM
 * through _Argument. Clone, CopyTo, FromXml and FromJson all route through CopyFrom, which
 * deep-copies the Value so a copy never shares it with its source. Tag stays with the instance and
 * is neither serialized nor copied.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[DataContract]
	[GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835106")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Argument))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Argument : IEntity<Argument>, ICloneable<Argument>, _Argument
	{
		#region Private Members

		private string _Name;
		private Value _Value;
		private object _Tag;

		#endregion

		#region Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Argument>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Argument>(json));
		}

		public Argument Clone()
		{
			var argument = new Argument();
			CopyTo(argument);
			return argument;
		}

		/// <summary>
		/// A null source Value becomes a fresh Value, so after a copy HasValue is always true.
		/// </summary>
		public virtual void CopyFrom(Argument argument)
		{
			_Name = argument.Name;
			_Value = argument.Value != null ? argument.Value.Clone() : new Value();
		}

		public virtual void CopyTo(Argument argument)
		{
			argument.CopyFrom(this);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Stores value by reference and accepts null, so HasValue is false for an argument built
		/// this way with null or given null through the Value setter.
		/// </summary>
		public Argument(string name, Value value)
		{
			_Name = name;
			_Value = value;
		}

		public Argument(string name) : this(name, new Value())
		{
		}

		public Argument() : this(null, new Value())
		{
		}

		/// <summary>
		/// Takes the variable's DefaultValue by reference rather than cloning it; a null variable
		/// throws NullReferenceException.
		/// </summary>
		public Argument(Variable variable) : this(variable.Name, variable.DefaultValue)
		{
		}

		#endregion

		#region Properties

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public string Name { get => _Name; set => _Name = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public Value Value { get => _Value; set => _Value = value; }

		[XmlIgnore]
		public object Tag { get => _Tag; set => _Tag = value; }

		[XmlIgnore]
		public bool HasValue => _Value != null;

		#endregion
	}
}
