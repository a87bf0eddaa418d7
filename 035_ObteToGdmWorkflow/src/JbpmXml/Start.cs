/*
 * Holds a workflow's start node under the XML root element "start" and has no fields beyond
 * NodeType's. XML and JSON parsing builds a temporary Start and copies it into this object through
 * CopyFrom.
 */
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// The start node of a workflow: its name and the transitions that leave it.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("start")]
	public class Start : NodeType, IEntity<Start>, IReadOnlyEntity<Start>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			// The parsed Start is only a carrier and is dropped after the copy. Callers keep their
			// reference to this instance, which now holds the parsed name data and transitions.
			CopyFrom(BaseGlobals.ConvertFromXml<Start>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Start>(json));
		}

		public new Start Clone()
		{
			Start obj = new Start();
			this.CopyTo(obj);
			return obj;
		}

		public virtual void CopyFrom( Start type )
		{
			base.CopyFrom(type);
		}

		public virtual void CopyTo( Start type )
		{
			type.CopyFrom(this);
		}

		public Start() {}
	}
}
