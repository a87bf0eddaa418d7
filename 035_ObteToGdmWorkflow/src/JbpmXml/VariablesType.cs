/*
 * Declares a named variable whose type is a plain string attribute. Unlike SettingVariablesType,
 * which derives Type from whichever value is set, this Type is stored and copied as it is.
 * CopyFrom copies the NamedType part first, then Type.
 */
using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml {
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class VariablesType : NamedType, IEntity<VariablesType> {

		#region IEntity<VariablesType> Members
		
		/// <exclude/>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<VariablesType>(this);
		}

		/// <exclude/>
		public override void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<VariablesType>(xml));
		}

		/// <exclude/>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<VariablesType>(this);
		}

		/// <exclude/>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<VariablesType>(json));
		}

		/// <exclude/>
		public VariablesType Clone() {
			VariablesType newInstance = new VariablesType();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <exclude/>
		public virtual void CopyFrom(VariablesType type) {
			base.CopyFrom(type);
			_Type = type.Type;
		}

		/// <exclude/>
		public virtual void CopyTo(VariablesType type) {
			type.CopyFrom(this);
		}
		#endregion

		#region Public Properties

		/// <exclude/>
		[XmlAttribute("type")]
		public string Type {
			// Any string is accepted here, and XmlSerializer leaves a null Type out of the XML.
			get { return _Type; }
			set { _Type = value; }
		}
		#endregion
	
		#region Private Fields

		private string _Type;

		#endregion
	}
}
