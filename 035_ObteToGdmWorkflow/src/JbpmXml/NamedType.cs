namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Base for named workflow elements. Name and description are written as XML attributes, not as
	/// child elements.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	public class NamedType : IEntity<NamedType>, IReadOnlyEntity<NamedType>
	{
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml( string xml )
		{
			// Replaces Name and Description from the parsed XML. An attribute missing from the XML
			// becomes null. Tag keeps its current value.
			CopyFrom(BaseGlobals.ConvertFromXml<NamedType>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson( string json )
		{
			CopyFrom(BaseGlobals.ConvertFromJson<NamedType>(json));
		}

		public NamedType Clone()
		{
			NamedType obj = new NamedType();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// Strings are immutable, so copying the references is enough for an independent copy. Tag
		/// is not copied. A null argument throws NullReferenceException.
		/// </summary>
		public virtual void CopyFrom( NamedType type )
		{
			_Name = type.Name;
			_Description = type.Description;
		}

		public virtual void CopyTo( NamedType type )
		{
			type.CopyFrom(this);
		}

		private string _Name;
		private string _Description;
		private object _Tag;

        /// <summary>
        /// Gets or sets the <b>Name</b>.
        /// </summary>
        /// <value>The <b>Name</b>.</value>
        [XmlAttribute("name")]
        public string Name { get { return _Name; } set { _Name = value; } }

        /// <summary>
        /// Gets or sets the <b>Description</b>.
        /// </summary>
        /// <value>The <b>Description</b>.</value>
        [XmlAttribute("description")]
        public string Description { get { return _Description; } set { _Description = value; } }

        /// <summary>
		/// Gets or sets the <b>Tag</b>.
		/// </summary>
		/// <value>The <b>Tag</b>.</value>
		[XmlIgnore]
		public object Tag { get { return _Tag; } set { _Tag = value; } }

		/// <summary>
        /// Creates and initializes an instance using the specified values.
        /// </summary>
		/// <param name="name">The name.</param>
		/// <param name="description">The description.</param>
		public NamedType( string name, string description )
		{
			this.Name = name;
			this.Description = description;
		}

        /// <summary>
        /// Creates and initializes an instance.
        /// </summary>
        public NamedType() {}
	}
}
