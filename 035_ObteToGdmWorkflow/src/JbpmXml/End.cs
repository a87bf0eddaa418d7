namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// An end node: the workflow stops here with the outcome given by <see cref="Type"/>.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	[XmlRoot("end")]
	public class End : NamedType, IEntity<End>, IReadOnlyEntity<End>
	{
		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml( string xml )
		{
			CopyFrom(BaseGlobals.ConvertFromXml<End>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<End>(json));
		}

		public new End Clone()
		{
			End obj = new End();
			this.CopyTo(obj);
			return obj;
		}

		public virtual void CopyFrom( End end )
		{
			base.CopyFrom(end);
			_Type = end.Type;
		}

		public virtual void CopyTo( End end )
		{
			end.CopyFrom(this);
		}

		private EndType _Type;

		/// <summary>
		/// Gets or sets how the workflow ends: success, warning or failure.
		/// </summary>
		[XmlAttribute("type")]
		public EndType Type { get { return _Type; } set { _Type = value; } }

		public End( string name, string description, EndType type )
			: base(name, description)
		{
			_Type = type;
		}

		public End() {}
	}
}
