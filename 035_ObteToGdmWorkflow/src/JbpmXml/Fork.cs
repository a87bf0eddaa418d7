/*
 * A fork node that adds no state to its NodeType base. XML and JSON reading parse a new Fork and
 * copy it into this instance through CopyFrom.
 */
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// A fork node: each transition starts a branch that runs in parallel.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("fork")]
	public class Fork : NodeType, IEntity<Fork>, IReadOnlyEntity<Fork>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Fork>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Fork>(json));
		}

		public new Fork Clone()
		{
			Fork obj = new Fork();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// Copies only the base state, since Fork has no fields of its own; a field added later
		/// must be copied here, or Clone, FromXml and FromJson will drop it.
		/// </summary>
		public virtual void CopyFrom( Fork type )
		{
			base.CopyFrom(type);
		}

		public virtual void CopyTo( Fork type )
		{
			type.CopyFrom(this);
		}

		public Fork() {}
	}
}
