/*
 * RelationshipLink extends RelationshipItem with three more references: an item, a target node and
 * a target item, each held as an id and a name. The inherited Id and Name act as the source node,
 * as HasNode and IsNode show. Each reference has a Has check and an Is match that prefers the id
 * over the name. XML and JSON go through BaseGlobals, and loading parses a fresh instance and
 * copies it in through CopyFrom, which Clone and CopyTo also use.
 */
using System;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
	[Serializable]
	public class RelationshipLink : RelationshipItem, IEntity<RelationshipLink>, IReplicable
	{
		/// <summary>
		/// Each reference is an id/name pair, and a pair counts as unset when the id is 0 and the
		/// name is null or empty, which is what the Has properties test.
		/// </summary>
		private int _ItemId;
		private string _ItemName;
		private int _TargetNodeId;
		private string _TargetNodeName;
		private int _TargetItemId;
		private string _TargetItemName;

		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RelationshipLink>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RelationshipLink>(json));
		}

		public RelationshipLink Clone()
		{
			RelationshipLink link = new RelationshipLink();

			CopyTo(link);

			return link;
		}

		/// <summary>
		/// Copies the inherited fields through the base class first, then the six reference fields.
		/// Clone, CopyTo, FromXml and FromJson all end here, so a field left out of this list is
		/// lost by all four.
		/// </summary>
		public virtual void CopyFrom(RelationshipLink link)
		{
			base.CopyFrom(link);

			_ItemId = link.ItemId;
			_ItemName = link.ItemName;
			_TargetNodeId = link.TargetNodeId;
			_TargetNodeName = link.TargetNodeName;
			_TargetItemId = link.TargetItemId;
			_TargetItemName = link.TargetItemName;
		}

		public virtual void CopyTo(RelationshipLink link)
		{
			link.CopyFrom(this);
		}

		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public int ItemId
		{
			get { return _ItemId; }
			set { _ItemId = value; }
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public string ItemName
		{
			get { return _ItemName; }
			set { _ItemName = value; }
		}

		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public int TargetNodeId
		{
			get { return _TargetNodeId; }
			set { _TargetNodeId = value; }
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public string TargetNodeName
		{
			get { return _TargetNodeName; }
			set { _TargetNodeName = value; }
		}

		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public int TargetItemId
		{
			get { return _TargetItemId; }
			set { _TargetItemId = value; }
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public string TargetItemName
		{
			get { return _TargetItemName; }
			set { _TargetItemName = value; }
		}

		public bool HasNode
		{
			get { return Id != 0 || !string.IsNullOrEmpty(Name); }
		}

		public bool IsNode(RelationshipNode node)
		{
			return IsNode(node.Id, node.Name);
		}

		/// <summary>
		/// The caller's id decides the mode: a non-zero id is compared to Id and the name is
		/// ignored, while id 0 falls back to a case-insensitive ordinal name compare. For example,
		/// IsNode(0, "alpha") is true for Name "Alpha", but IsNode(5, "Alpha") is false when Id is
		/// 7. The other Is methods follow the same rule.
		/// </summary>
		public bool IsNode(int id, string name)
		{
			return id != 0 ? id == Id : string.Compare(name, Name, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public bool HasItem
		{
			get { return _ItemId != 0 || !string.IsNullOrEmpty(_ItemName); }
		}

		public bool IsItem(RelationshipItem item)
		{
			return IsItem(item.Id, item.Name);
		}

		public bool IsItem(int id, string name)
		{
			return id != 0 ? id == _ItemId : string.Compare(name, _ItemName, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public bool HasTargetNode
		{
			get { return _TargetNodeId != 0 || !string.IsNullOrEmpty(_TargetNodeName); }
		}

		public bool IsTargetNode(RelationshipNode node)
		{
			return IsTargetNode(node.Id, node.Name);
		}

		public bool IsTargetNode(int id, string name)
		{
			return id != 0 ? id == _TargetNodeId : string.Compare(name, _TargetNodeName, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public bool HasTargetItem
		{
			get { return _TargetItemId != 0 || !string.IsNullOrEmpty(_TargetItemName); }
		}

		public bool IsTargetItem(RelationshipItem item)
		{
			return IsTargetItem(item.Id, item.Name);
		}

		public bool IsTargetItem(int id, string name)
		{
			return id != 0 ? id == _TargetItemId : string.Compare(name, _TargetItemName, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public override string ToString()
		{
			// Joins all eight fields with '·', and null names appear as empty text.
			// RelationshipLinks' Key search and RelationshipNodes' de-duplication compare this
			// string, so changing its format changes those matches.
			return Id + "·" + Name + "·" + ItemId + "·" + ItemName + "·" + TargetNodeId + "·" + TargetNodeName + "·" + TargetItemId + "·" + TargetItemName;
		}

		/// <summary>
		/// These four constructors set only the item and target fields. The two-argument forms pass
		/// a null item name or item id 0, so HasItem is false for links built with them.
		/// </summary>
		public RelationshipLink(string targetNodeName, string targetItemName) : this(null, targetNodeName, targetItemName)
		{
		}

		public RelationshipLink(string itemName, string targetNodeName, string targetItemName)
		{
			_ItemName = itemName;
			_TargetNodeName = targetNodeName;
			_TargetItemName = targetItemName;
		}

		public RelationshipLink(int targetNodeId, int targetItemId) : this(0, targetNodeId, targetItemId)
		{
		}

		public RelationshipLink(int itemId, int targetNodeId, int targetItemId)
		{
			_ItemId = itemId;
			_TargetNodeId = targetNodeId;
			_TargetItemId = targetItemId;
		}

		public RelationshipLink()
		{
		}

		/// <summary>
		/// Passes only an id or a name to the base constructor, and all reference fields keep their
		/// defaults.
		/// </summary>
		public RelationshipLink(int id) : base(id, null)
		{
		}

		public RelationshipLink(string name) : base(0, name)
		{
		}
	}
}
