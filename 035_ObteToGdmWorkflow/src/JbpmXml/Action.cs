namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// An action node: runs the action named by <see cref="Definition"/> from the deployment named
	/// by <see cref="Deployment"/>, with its settings and inputs as "in" elements and its outputs
	/// as "out" elements. Not the System delegate type of the same name.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("action")]
	public class Action : NodeType, IEntity<Action>, IReadOnlyEntity<Action>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Action>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Action>(json));
		}

		public new Action Clone()
		{
			Action obj = new Action();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// A null input or output list on the source becomes an empty list; the copy owns its lists.
		/// </summary>
		public virtual void CopyFrom( Action action )
		{
			base.CopyFrom(action);
			_Definition = action.Definition;
			_Deployment = action.Deployment;
			_Inputs = new List<SettingVariablesType>(action.Inputs == null ? new SettingVariablesType[0] : action.Inputs.Clone());
			_Outputs = new List<SettingVariablesType>(action.Outputs == null ? new SettingVariablesType[0] : action.Outputs.Clone());
		}

		public virtual void CopyTo( Action action )
		{
			action.CopyFrom(this);
		}

		private string _Definition;
		private string _Deployment;
		private List<SettingVariablesType> _Inputs = new List<SettingVariablesType>();
		private List<SettingVariablesType> _Outputs = new List<SettingVariablesType>();

		/// <summary>
		/// Gets or sets the name of the action definition.
		/// </summary>
		[XmlAttribute("definition")]
		public string Definition { get { return _Definition; } set { _Definition = value; } }

		/// <summary>
		/// Gets or sets the name of the deployment that holds the action definition.
		/// </summary>
		[XmlAttribute("deployment")]
		public string Deployment { get { return _Deployment; } set { _Deployment = value; } }

		[XmlElement("in")]
		public List<SettingVariablesType> Inputs { get { return _Inputs; } set { _Inputs = value; } }

		[XmlElement("out")]
		public List<SettingVariablesType> Outputs { get { return _Outputs; } set { _Outputs = value; } }

		[XmlIgnore]
		public bool HasInputs
		{
			get { return _Inputs != null && _Inputs.Count > 0; }
		}

		[XmlIgnore]
		public bool HasOutputs
		{
			get { return _Outputs != null && _Outputs.Count > 0; }
		}

		public Action() {}
	}
}
