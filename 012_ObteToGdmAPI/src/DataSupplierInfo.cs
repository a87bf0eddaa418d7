/*
 * Defines a supplier record and a typed list of such records. A record turns into XML or JSON
 * through BaseGlobals. It loads back into an existing instance by reading into a temporary one and
 * copying that onto itself, while keeping the fields the format leaves out. Clone, CopyTo and both
 * loaders all go through CopyFrom. The list sorts by its base SortBy setting and finds items by
 * id, code, name, uri or display name. Its indexer, Remove and Contains overloads all rely on
 * Find, and its explicit COM members hand work to the base list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.API
{
	/// <summary>
	/// COM clients see this class only through _DataSupplierInfo, because no class interface is
	/// generated, and its XML is placed in the given namespace.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("DBFBADEE-77A9-47B8-A23B-029944F77E96")]
	[ComDefaultInterface(typeof(_DataSupplierInfo))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.lorvidex.datacontent")]
	public class DataSupplierInfo : IEntity<DataSupplierInfo>, IReadOnlyEntity<DataSupplierInfo>, ICloneable<DataSupplierInfo>, ICopyable<DataSupplierInfo>, IReplicable, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _DataSupplierInfo
	{
		#region Private Members

		/// <summary>
		/// Becomes zero after ResetIds, and Id lookups compare against this value.
		/// </summary>
		private int _Id;
		private string _Code;
		private string _Name;
		private string _Details;
		private bool _IsSystem;
		/// <summary>
		/// Holds a caller's own value; it is excluded from XML and never copied by CopyFrom, so
		/// clones start with a null Tag.
		/// </summary>
		private object _Tag;

		#endregion

		#region Public Methods

		public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

		/// <summary>
		/// Deserializes into a temporary instance, then copies its fields onto this one, so
		/// existing references to this object see the loaded values. IsSystem is not in the XML, so
		/// it is kept.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			var isSystem = _IsSystem;
			CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<DataSupplierInfo>(xml));
			_IsSystem = isSystem;
		}

		public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

		/// <summary>
		/// Unlike FromXml, IsSystem is not restored afterward, so it takes whatever value the JSON
		/// held; only Permission is kept.
		/// </summary>
		public virtual void FromJson(string json) => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<DataSupplierInfo>(json));

		/// <summary>
		/// Saves _Permission and puts it back after CopyFrom, so loading data never changes access
		/// rights.
		/// </summary>
		private void CopyFromKeepingPermission(DataSupplierInfo supplier)
		{
			var permission = _Permission;
			CopyFrom(supplier);
			_Permission = permission;
		}

		public virtual DataSupplierInfo Clone()
		{
			// Because CopyTo calls CopyFrom on the new object, the clone gets Permission as well
			// but not Tag.
			var supplier = new DataSupplierInfo();
			CopyTo(supplier);
			return supplier;
		}

		public virtual void CopyFrom(DataSupplierInfo supplier)
		{
			// A null supplier throws NullReferenceException here, before any field has changed.
			_Id = supplier.Id;
			_Code = supplier.Code;
			_Name = supplier.Name;
			_Details = supplier.Details;
			_IsSystem = supplier.IsSystem;
			// Permission is copied with the data fields so clones keep access rights; FromXml and
			// FromJson keep the existing rights, since Permission is not serialized. Tag is never copied.
			_Permission = supplier.Permission;
		}

		public virtual void CopyTo(DataSupplierInfo supplier) => supplier.CopyFrom(this);

		/// <summary>
		/// Only the id is cleared, so Code, Uri and code lookups still match the item.
		/// </summary>
		public virtual void ResetIds() => _Id = 0;

		#endregion

		#region Public Properties

		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		[XmlElement(IsNullable = true)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		[XmlElement(IsNullable = true)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		[XmlElement(IsNullable = true)]
		public string Details
		{
			get { return _Details; }
			set { _Details = value; }
		}

		[GdmElement(GdmElementFlags.Metadata)]
		[DataMember]
		[XmlIgnore]
		public bool IsSystem
		{
			get { return _IsSystem; }
			set { _IsSystem = value; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>
		/// New instances start with full control; only CopyFrom, the IPermission setter and the
		/// protected internal setter change it.
		/// </summary>
		private Permission _Permission = Permission.FullControl;

		/// <summary>
		/// This explicit implementation lets callers holding IPermission set the value even though
		/// the public setter is protected internal.
		/// </summary>
		Permission IPermission.Permission
		{
			get { return this.Permission; }
			set { this.Permission = value; }
		}

		[GdmElement(GdmElementFlags.Permission)]
		[XmlIgnore]
		public Permission Permission
		{
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}

		[GdmElement(GdmElementFlags.Metadata)]
		[XmlIgnore]
		public string PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}

		public bool HasPermission(Permission permission)
		{
			// This is a bitwise test that is true only when every bit of the requested permission
			// is also set on this item.
			return (this.Permission & permission) == permission;
		}

		public string DisplayName => this.GetDisplayName();

		[GdmElement(GdmElementFlags.Metadata)]
		[XmlIgnore]
		public string Uri
		{
			get { return "datasupplier://" + this.Code; }
			set { }
		}

		#endregion

		#region ctors

		public DataSupplierInfo()
		{
		}

		public DataSupplierInfo(string code, string name) : this(code, name, null)
		{
		}

		public DataSupplierInfo(string code, string name, string details) : this()
		{
			_Code = code;
			_Name = name;
			_Details = details;
		}

		#endregion
	}

	[Serializable]
	[Guid("689A7429-2710-4037-9E68-C9C260E96273")]
	[ComDefaultInterface(typeof(_DataSupplierInfos))]
	[ClassInterface(ClassInterfaceType.None)]
	public class DataSupplierInfos : Entities<DataSupplierInfos, DataSupplierInfo>, _DataSupplierInfos
	{
		#region _DataSupplierInfos Interface Implementation

		/// <summary>
		/// GetRange wraps the base result in a new list, and GetIds and GetUris wrap theirs in the
		/// collection types COM clients use.
		/// </summary>
		DataSupplierInfo[] _DataSupplierInfos.ToArray() => base.ToArray();

		System.Collections.IEnumerator _DataSupplierInfos.GetEnumerator() => base.GetEnumerator();

		void _DataSupplierInfos.FromArray(ref DataSupplierInfo[] suppliers) => base.FromArray(suppliers);

		void _DataSupplierInfos.AddRange(DataSupplierInfos suppliers) => base.AddRange(suppliers);

		void _DataSupplierInfos.InsertRange(int index, DataSupplierInfos suppliers) => base.InsertRange(index, suppliers);

		DataSupplierInfos _DataSupplierInfos.GetRange(int index, int count) => new DataSupplierInfos(base.GetRange(index, count));

		bool _DataSupplierInfos.Swap(int fromIndex, int toIndex) => base.Swap(fromIndex, toIndex);

		void _DataSupplierInfos.RemoveRange(int index, int count) => base.RemoveRange(index, count);

		void _DataSupplierInfos.Reverse() => base.Reverse();

		void _DataSupplierInfos.ReverseRange(int index, int count) => base.ReverseRange(index, count);

		void _DataSupplierInfos.Remove(DataSupplierInfo supplier) => base.Remove(supplier);

		Int32Collection _DataSupplierInfos.GetIds() => new Int32Collection(this.GetIds());

		StringCollection _DataSupplierInfos.GetUris() => new StringCollection(this.GetUris());

		#endregion

		#region Protected Methods

		protected override int Compare(DataSupplierInfo x, DataSupplierInfo y)
		{
			// Any SortBy other than Id, Code or Uri, including Name, sorts by Name using a
			// case-insensitive ordinal comparison.
			switch (base.SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.Code:
					return string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		#endregion

		#region Public Methods

		public DataSupplierInfo Find(int id) => this.Find(id, FindByMethod.Id);

		public DataSupplierInfo Find(string code) => this.Find(code, FindByMethod.Code);

		public override DataSupplierInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// Id lookups ignore excludeId, and for each item compared, Convert.ToInt32
					// throws on a non-numeric string such as abc.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Code:
					// With ignoreCase, string.Compare uses the current culture, unlike the ordinal
					// sort; passing an item's own id as excludeId finds other items with the same
					// code.
					return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.DisplayName:
					// When GetEnclosed yields text for the parentheses, that text is looked up as
					// a code; otherwise the whole expression is compared with each DisplayName.
					var name = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
					return string.IsNullOrEmpty(name) ? this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId) : this.Find(name, FindByMethod.Code, excludeId, ignoreCase);
				default:
					// For any other FindBy value, a numeric expression such as 42 becomes an id
					// lookup and anything else becomes a code lookup.
					return Information.IsNumeric(expression) ? this.Find(expression, FindByMethod.Id, excludeId, ignoreCase) : this.Find(expression, FindByMethod.Code, excludeId, ignoreCase);
			}
		}

		/// <summary>
		/// Clears only the ids of the items; their codes and uris stay unchanged.
		/// </summary>
		public virtual void ResetIds() => this.ForEach(p => p.ResetIds());

		/// <summary>
		/// Returns null rather than throwing when no code matches.
		/// </summary>
		public DataSupplierInfo this[string code] => this.Find(code);

		/// <summary>
		/// When nothing matches, Find returns null, and that null is what gets passed to the base
		/// Remove.
		/// </summary>
		public void Remove(int id) => this.Remove(this.Find(id));

		public void Remove(string code) => this.Remove(this.Find(code));

		public bool Contains(int id) => this.Find(id) != null;

		public bool Contains(string code) => this.Find(code) != null;

		#endregion

		#region ctors

		public DataSupplierInfos() : base(30)
		{
		}

		public DataSupplierInfos(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// GetRange uses this constructor to wrap the items the base returns.
		/// </summary>
		public DataSupplierInfos(IEnumerable<DataSupplierInfo> suppliers) : base(suppliers)
		{
		}

		#endregion
	}
}
