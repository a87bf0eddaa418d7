/*
 * Represents a sub-workflow node on top of the named base type. It serializes as a sub-workflow
 * element with a definition attribute and repeated in, out and transition child elements. The From
 * methods parse into a new instance and copy it in with CopyFrom, and Clone and CopyTo end there
 * too. CopyFrom first lets the base type copy its own state and then rebuilds the three lists. The
 * Has properties are XML-ignored helpers that tell whether a list holds anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	[XmlRoot("sub-workflow")]
	public class InvokeWorkflow : NamedType, IEntity<InvokeWorkflow>
	{
		#region Attributes
		private List<SettingVariablesType> _Inputs = new List<SettingVariablesType>();
		private List<SettingVariablesType> _Outputs = new List<SettingVariablesType>();
		private List<TransitionType> _Transitions = new List<TransitionType>();
		private string _Definition;
		#endregion
		#region Serialization
		public override string ToXml()
		{
			return (this).ConvertToXml();
		}
		public override void FromXml(string xml)
		{
			var value = xml.ConvertFromXml<InvokeWorkflow>();	CopyFrom(value);
		}
		public override string ToJson()
		{
			return (this).ConvertToJson();
		}
		public override void FromJson(string json)
		{
			var value = json.ConvertFromJson<InvokeWorkflow>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		#region ICloneable Members
		public InvokeWorkflow Clone()
		{
			var type = new InvokeWorkflow();
			CopyTo(type);
			return type;
		}
		#endregion
		#region ICopyable Members
		public virtual void CopyFrom(InvokeWorkflow type)
		{
			base.CopyFrom(type);
			_Definition = type.Definition;
			// A null source list becomes an empty list here. Each target gets a new List filled
			// with what Clone returns, so adding or removing items on one instance does not change
			// the other's list.
			_Inputs = new List<SettingVariablesType>(((IEnumerable<SettingVariablesType>)type.Inputs ?? new SettingVariablesType[0]).Clone());
			_Outputs = new List<SettingVariablesType>(((IEnumerable<SettingVariablesType>)type.Outputs ?? new SettingVariablesType[0]).Clone());
			_Transitions = new List<TransitionType>(((IEnumerable<TransitionType>)type.Transitions ?? new TransitionType[0]).Clone());
		}
		public virtual void CopyTo(InvokeWorkflow type)
		{
			type.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		[XmlAttribute("definition")]
		public string Definition
		{
			get
			{
				return _Definition;
			}
			set
			{
				_Definition = value;
			}
		}
		/// <summary>
		/// XmlElement on a list writes each item as its own in element directly under sub-workflow,
		/// with no wrapping element.
		/// </summary>
		[XmlElement("in")]
		public List<SettingVariablesType> Inputs
		{
			get
			{
				return _Inputs;
			}
			set
			{
				_Inputs = value;
			}
		}
		[XmlElement("out")]
		public List<SettingVariablesType> Outputs
		{
			get
			{
				return _Outputs;
			}
			set
			{
				_Outputs = value;
			}
		}
		[XmlElement("transition")]
		public List<TransitionType> Transitions
		{
			get
			{
				return _Transitions;
			}
			set
			{
				_Transitions = value;
			}
		}
		#endregion
		#region Properties (non-serialized)
		[XmlIgnore()]
		public bool HasInputs
		{
			get
			{
				// Returns false both for a null list, which the setter allows, and for an empty
				// one.
				return (_Inputs != null && _Inputs.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasOutputs
		{
			get
			{
				return (_Outputs != null && _Outputs.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasTransitions
		{
			get
			{
				return (_Transitions != null && _Transitions.Count > 0);
			}
		}
		#endregion
	}
}
