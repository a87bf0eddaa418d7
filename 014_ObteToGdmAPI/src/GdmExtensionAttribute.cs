/*
 * Attribute for classes and interfaces that records an id, a product kind, a name and a
 * description, all set once at construction and read back through get-only properties. Every
 * shorter constructor chains to the four-argument one: a missing id, name or description becomes
 * null, and a missing product becomes ProductKind.Custom.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface), ComVisible(false)]
	public class GdmExtensionAttribute: Attribute
	{
		// Fields
		private readonly string _Id;
		private readonly string _Name;
		private readonly string _Description;
		private readonly ProductKind _Product;

		#region ## properties ##
		public string Id
		{
			get { return (_Id); }
		}

		public string Name
		{
			get { return (_Name); }
		}

		public string Description
		{
			get { return (_Description); }
		}

		public ProductKind Product
		{
			get { return (_Product); }
		}
		#endregion

		#region ## constructor(s) ##
		public GdmExtensionAttribute(string id)
			: this(id, ProductKind.Custom, null, null)
		{
		}

		public GdmExtensionAttribute(ProductKind product)
			: this(null, product, null, null)
		{
		}

		public GdmExtensionAttribute(string id, ProductKind product)
			: this(id, product, null, null)
		{
		}

		/// <summary>
		/// With two strings, they are taken as name and description and the id stays null; to give
		/// only an id, use the one-string overload.
		/// </summary>
		public GdmExtensionAttribute(string name, string description)
			: this(null, ProductKind.Custom, name, description)
		{
		}

		public GdmExtensionAttribute(string id, string name, string description)
			: this(id, ProductKind.Custom, name, description)
		{
		}

		public GdmExtensionAttribute(ProductKind product, string name, string description)
			: this(null, product, name, description)
		{
		}

		public GdmExtensionAttribute(string id, ProductKind product, string name, string description)
		{
			_Id = id;
			_Product = product;
			_Name = name;
			_Description = description;
		}
		#endregion
	}
}
