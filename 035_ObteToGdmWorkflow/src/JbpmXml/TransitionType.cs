/*
 * Describes a transition by its name, its target in To and a description, all serialized as
 * attributes, while Tag stays at runtime and is excluded from the XML. The class has no base
 * class, so CopyFrom copies the three fields itself.
 */
using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Workflow.JbpmXml {
	/// <summary>
	/// Represents a transition.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TransitionType : IEntity<TransitionType> {
		#region IEntity<TransitionType> Members

		public virtual string ToXml() {
			return BaseGlobals.ConvertToXml<TransitionType>(this);
		}

		public virtual void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<TransitionType>(xml));
		}

		public virtual string ToJson() {
			return BaseGlobals.ConvertToJson<TransitionType>(this);
		}

		public virtual void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<TransitionType>(json));
		}

		public TransitionType Clone() {
			TransitionType newInstance = new TransitionType();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <summary>
		/// Tag is not copied, so a clone starts with a null Tag, and FromXml or FromJson leave the
		/// current Tag in place.
		/// </summary>
		public virtual void CopyFrom(TransitionType type) {
			_Name = type.Name;
			_To = type.To;
			_Description = type.Description;
		}

		public virtual void CopyTo(TransitionType type) {
			type.CopyFrom(this);
		}


		#endregion

		#region Public Properties

		/// <exclude/>
		[XmlAttribute("to")]
		public string To {
			// The target is a plain string, and nothing here checks that it names an existing
			// node.
			get { return _To; }
			set { _To = value; }
		}

		/// <exclude/>
		[XmlAttribute("name")]
		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		/// <exclude/>
		[XmlAttribute("description")]
		public string Description {
			get { return _Description; }
			set { _Description = value; }
		}

		/// <exclude/>
		[XmlIgnore]
		public object Tag {
			get { return _Tag; }
			set { _Tag = value; }
		}
	
		#endregion
		#region Private Fields

		private string _Name;
		private string _To;
		private string _Description;
		private object _Tag;

		#endregion

	}
}
