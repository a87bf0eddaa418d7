/*
 * Models one workflow activity definition: id, name, category, description, a test flag, input and
 * output variable sets, and transitions. It serializes to XML, JSON and data contracts and is
 * exposed to COM through _Activity. Clone, CopyTo, FromXml and FromJson all end in CopyFrom, which
 * deep-copies the three collections so a copy shares none of them with its source. Deserializing
 * builds a temporary Activity and copies it into this instance, so the object keeps its identity.
 * Tag is a caller-owned slot that is neither serialized nor copied.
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
	[GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835104")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Activity))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Activity : IEntity<Activity>, ICloneable<Activity>, IId, IReadOnlyId, _Activity
	{
		#region Private Members

		private int _Id;
		private string _Name;
		private string _Category;
		private string _Description;
		private bool _TestEnabled;
		/// <summary>
		/// Field initializers give the default constructor empty collections, so a new Activity
		/// starts with non-null Inputs, Outputs and Transitions until a setter stores null.
		/// </summary>
		private Variables _Inputs = new Variables();
		private Variables _Outputs = new Variables();
		private StringCollection _Transitions = new StringCollection();
		private object _Tag;

		#endregion

		#region Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>
		/// Parses the XML into a separate Activity and copies its state here, replacing all three
		/// collections and leaving Tag untouched.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Activity>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Activity>(json));
		}

		public Activity Clone()
		{
			var activity = new Activity();
			CopyTo(activity);
			return activity;
		}

		/// <summary>
		/// Scalars are assigned directly. Each collection is cloned, or replaced by an empty one
		/// when the source holds null, so after this call the receiver never has a null collection.
		/// </summary>
		public virtual void CopyFrom(Activity activity)
		{
			_Id = activity.Id;
			_Name = activity.Name;
			_Category = activity.Category;
			_Description = activity.Description;
			_TestEnabled = activity.TestEnabled;
			_Inputs = activity.Inputs != null ? activity.Inputs.Clone() : new Variables();
			_Outputs = activity.Outputs != null ? activity.Outputs.Clone() : new Variables();
			_Transitions = activity.Transitions != null ? activity.Transitions.Clone() : new StringCollection();
		}

		public virtual void CopyTo(Activity activity)
		{
			activity.CopyFrom(this);
		}

		#endregion

		#region Constructors

		public Activity()
		{
		}

		public Activity(Variables inputs)
			: this(inputs, null, null)
		{

		}

		public Activity(Variables inputs, Variables outputs)
			: this(inputs, outputs, null)
		{

		}

		/// <summary>
		/// Null arguments become empty collections; non-null ones are stored by reference, not
		/// cloned.
		/// </summary>
		public Activity(Variables inputs, Variables outputs, StringCollection transitions)
		{
			_Inputs = inputs ?? new Variables();
			_Outputs = outputs ?? new Variables();
			_Transitions = transitions ?? new StringCollection();
		}

		#endregion

		#region Properties

		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public int Id { get => _Id; set => _Id = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public string Name { get => _Name; set => _Name = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public string Category { get => _Category; set => _Category = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public string Description { get => _Description; set => _Description = value; }
		
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWriteNoCopy)]
		public bool TestEnabled { get => _TestEnabled; set => _TestEnabled = value; }

		/// <summary>
		/// Serialized under the name Input rather than Inputs, for both XML and data contracts;
		/// Outputs likewise uses Output.
		/// </summary>
		[XmlElement("Input", IsNullable = true)]
		[DataMember(Name = "Input")]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public Variables Inputs { get => _Inputs; set => _Inputs = value; }

		[XmlElement("Output", IsNullable = true)]
		[DataMember(Name = "Output")]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public Variables Outputs { get => _Outputs; set => _Outputs = value; }

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.ReadWrite)]
		public StringCollection Transitions { get => _Transitions; set => _Transitions = value; }

		[XmlIgnore]
		public object Tag { get => _Tag; set => _Tag = value; }

		[XmlIgnore]
		public bool HasInputs => _Inputs != null && _Inputs.Count > 0;

		[XmlIgnore]
		public bool HasOutputs => _Outputs != null && _Outputs.Count > 0;

		[XmlIgnore]
		public bool HasTransitions => _Transitions != null && _Transitions.Count > 0;

		/// <summary>
		/// Keeps only the text after the last dot and upper-cases its first letter using
		/// current-culture rules. For example, "sales.orders" gives "orders" and then "Orders". A
		/// null category, or one with no dot, is returned unchanged.
		/// </summary>
		[XmlIgnore]
		public string DisplayCategory
		{
			get
			{
				var displayCategory = Category;
				if (displayCategory == null || !displayCategory.Contains("."))
					return displayCategory;

				displayCategory = displayCategory.Substring(displayCategory.LastIndexOf(".", StringComparison.Ordinal) + 1);
				displayCategory = displayCategory.Substring(0, 1).ToUpper() + displayCategory.Substring(1);

				return displayCategory;
			}
		}

		#endregion
	}
}
