namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Base for the workflow nodes that lead on to other nodes: a named element followed by its
	/// "transition" child elements.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	public class NodeType : NamedType, IEntity<NodeType>, IReadOnlyEntity<NodeType>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<NodeType>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<NodeType>(json));
		}

		public new NodeType Clone()
		{
			NodeType obj = new NodeType();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// A null transitions list on the source becomes an empty list; the copy owns its list.
		/// </summary>
		public virtual void CopyFrom( NodeType type )
		{
			base.CopyFrom(type);
			_Transitions = new List<TransitionType>(type.Transitions == null ? new TransitionType[0] : type.Transitions.Clone());
		}

		public virtual void CopyTo( NodeType type )
		{
			type.CopyFrom(this);
		}

		private List<TransitionType> _Transitions = new List<TransitionType>();

		/// <summary>
		/// Gets or sets the <see cref="TransitionType"/> objects.
		/// </summary>
		[XmlElement("transition")]
		public List<TransitionType> Transitions { get { return _Transitions; } set { _Transitions = value; } }

		/// <summary>
		/// Gets if the value of <see cref="Transitions"/> is not empty.
		/// </summary>
		[XmlIgnore]
		public bool HasTransitions
		{
			get { return _Transitions != null && _Transitions.Count > 0; }
		}

		public NodeType( string name, string description )
			: base(name, description)
		{
		}

		public NodeType() {}
	}
}
