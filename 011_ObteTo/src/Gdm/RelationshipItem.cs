using System;
using System.Xml.Serialization;
using System.Drawing;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm
{
	[Serializable()]
	public class RelationshipItem : IEntity<RelationshipItem>
	{
		#region Data
		
		private int	_Id;
		private string	_Name;
		private string	_Description;
		private Color	_Color;
		/// <summary>
		/// Starts at -1, and no constructor assigns it, so a new item keeps -1 until the property
		/// or CopyFrom sets it.
		/// </summary>
		private int	_ImageIndex = -1;
		
		/// <summary>
		/// Held only in memory, because the Tag property is left out of XML and CopyFrom does not
		/// copy it.
		/// </summary>
		private object _Tag = null;
		
		#endregion
		
		#region IEntity methods
		
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<RelationshipItem>(this);
		}
		
		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary instance and then copies its fields into this one.
			// Existing references to this object therefore see the new values, while Tag keeps its
			// current value.
			CopyFrom(BaseGlobals.ConvertFromXml<RelationshipItem>(xml));
		}
		
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<RelationshipItem>(this);
		}
		
		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RelationshipItem>(json));
		}
		
		public RelationshipItem Clone()
		{
			// Built with the parameterless constructor and filled through CopyTo, so the clone's
			// Tag is null.
			RelationshipItem item = new RelationshipItem();
			this.CopyTo(item);
			return item;
		}
		
		/// <summary>
		/// Copies the five data fields but not Tag. A null argument throws NullReferenceException
		/// on the first read.
		/// </summary>
		public virtual void CopyFrom(RelationshipItem item)
		{
			this._Id = item.Id;
			this._Name = item.Name;
			this._Color = item.Color;
			this._ImageIndex = item.ImageIndex;
			this._Description = item.Description;
		}
		
		public virtual void CopyTo(RelationshipItem item)
		{
			// Calls CopyFrom on the target, so an override of CopyFrom in the target's type
			// decides what is copied.
			item.CopyFrom(this);
		}
		
		#endregion
				
		#region Properties
		
		[GdmElement(GdmElementFlags.Default)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		[XmlElement(IsNullable=true)]
		[GdmElement(GdmElementFlags.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		[XmlElement(IsNullable=true)]
		[GdmElement(GdmElementFlags.Default)]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		
		[GdmElement(GdmElementFlags.Default)]
		public Color Color
		{
			get { return _Color; }
			set { _Color = value; }
		}
		
		[XmlElement]
		[GdmElement(GdmElementFlags.Default)]
		public int ImageIndex
		{
			get { return _ImageIndex; }
			set { _ImageIndex = value; }
		}
		
		[XmlIgnore()]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
		
		#endregion
		
		/// <summary>
		/// Each shorter constructor chains down to the four-argument one and fills the gaps with 0,
		/// null and Color.Empty. For example, new RelationshipItem("x") gives Id 0, Description
		/// null and Color.Empty.
		/// </summary>
		public RelationshipItem() : this(null, null) {}
		
		public RelationshipItem(string name)
			: this(name, null) {}
		
		public RelationshipItem(int id, string name)
			: this(id, name, null) {}
		
		public RelationshipItem(string name, string description)
			: this(name, description, Color.Empty) {}
			
		public RelationshipItem(int id, string name, string description)
			: this(id, name, description, Color.Empty) {}
		
		public RelationshipItem(string name, string description, Color color)
			: this(0, name, description, color) {}
		
		public RelationshipItem(int id, string name, string description, Color color)
		{
			_Id = id;
			_Name = name;
			_Description = description;
			_Color = color;
		}
	}
}
