/*
 * RelationshipNode is a RelationshipItem that carries display text plus its own collections of
 * items and outgoing links, and it offers static palette colours. Serialization goes through
 * BaseGlobals, and loading parses a new instance and copies it in via CopyFrom, which also backs
 * Clone and CopyTo. The Items and Links getters create empty collections on first access, while
 * HasItems and HasLinks read the fields directly.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
	[Serializable]
	public class RelationshipNode : RelationshipItem, IEntity<RelationshipNode>, IReplicable
	{
		private string _Text;
		private RelationshipItems _Items;
		private RelationshipLinks _Links;

		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RelationshipNode>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RelationshipNode>(json));
		}

		public RelationshipNode Clone()
		{
			RelationshipNode node = new RelationshipNode();

			CopyTo(node);

			return node;
		}

		public virtual void CopyFrom(RelationshipNode node)
		{
			base.CopyFrom(node);

			_Text = node.Text;
			// Each collection is replaced by the source's Clone() result, or by a new empty
			// collection when the source field is null. Nothing is merged with this node's
			// existing entries.
			_Items = node._Items != null ? node._Items.Clone() : new RelationshipItems();
			_Links = node._Links != null ? node._Links.Clone() : new RelationshipLinks();
		}

		public virtual void CopyTo(RelationshipNode node)
		{
			node.CopyFrom(this);
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Copy | GdmElementFlags.Serialize)]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Serialize)]
		public RelationshipItems Items
		{
			// Creates the collection lazily, so reading Items never returns null, even after it
			// was set to null.
			get { return _Items ?? (_Items = new RelationshipItems()); }
			set { _Items = value; }
		}

		[XmlIgnore]
		public bool HasItems
		{
			// Reads the field rather than Items, so an untouched node reports false without
			// allocating an empty collection.
			get { return _Items != null && _Items.Count > 0; }
		}

		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Serialize)]
		public RelationshipLinks Links
		{
			get { return _Links ?? (_Links = new RelationshipLinks()); }
			set { _Links = value; }
		}

		[XmlIgnore]
		public bool HasLinks
		{
			get { return _Links != null && _Links.Count > 0; }
		}

		/// <summary>
		/// Static palette colours. Each getter builds its Color on every call, and
		/// ControlPaint.Light below yields a lighter shade of the named colour.
		/// </summary>
		public static Color DefaultColor
		{
			get { return Color.FromArgb(242, 219, 219); }
		}

		public static Color ContextColor
		{
			get { return Color.FromArgb(198, 217, 214); }
		}

		public static Color SpecialColor
		{
			get { return Color.FromArgb(229, 223, 236); }
		}

		public static Color MixedColor
		{
			get { return Color.FromArgb(243, 226, 233); }
		}

		public static Color SuccessColor
		{
			get { return Color.LightGreen; }
		}

		public static Color WarningColor
		{
			get { return Color.Gold; }
		}

		public static Color ErrorColor
		{
			get { return ControlPaint.Light(Color.OrangeRed); }
		}

		public static Color InfoColor
		{
			get { return ControlPaint.Light(Color.CornflowerBlue); }
		}

		/// <summary>
		/// Every constructor chains to the three-argument one, which defaults the description to
		/// null and the colour to Color.Empty.
		/// </summary>
		public RelationshipNode() : this(null, null, Color.Empty)
		{
		}

		public RelationshipNode(string name) : this(name, null, Color.Empty)
		{
		}

		public RelationshipNode(string name, Color color) : this(name, null, color)
		{
		}

		public RelationshipNode(string name, string description) : this(name, description, Color.Empty)
		{
		}

		public RelationshipNode(string name, string description, Color color) : base(name, description, color)
		{
		}
	}
}
