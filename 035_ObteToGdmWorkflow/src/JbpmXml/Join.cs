/*
 * Maps a workflow join node to the XML root element "join" and adds no fields of its own. Every
 * serialize, parse and copy path therefore ends in NodeType.CopyFrom, which copies the base data
 * and rebuilds the transition list.
 */
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// A join node: waits for the forked branches and leaves by its transitions.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("join")]
	public class Join : NodeType, IEntity<Join>, IReadOnlyEntity<Join>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<Join>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<Join>(json));
		}

		/// <summary>
		/// Clone builds an empty Join and fills it through CopyTo. CopyTo calls the new object's
		/// CopyFrom, so the copy gets its own transition list rather than sharing this node's.
		/// </summary>
		public new Join Clone()
		{
			Join obj = new Join();
			this.CopyTo(obj);
			return obj;
		}

		public virtual void CopyFrom( Join type )
		{
			base.CopyFrom(type);
		}

		public virtual void CopyTo( Join type )
		{
			type.CopyFrom(this);
		}

		public Join() {}
	}
}
