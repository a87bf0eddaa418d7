/*
 * Defines a data package description and a keyed, sortable collection of those descriptions,
 * usable from both COM and .NET. DataPackageInfos adds ordering by Id, Type, Code or Name, and
 * lookups by Id, Code, Name or display name, on top of the generic entity collection.
 * DataPackageInfo holds identifying text, an integer-backed type, commodity and market values, a
 * property list, and a permission that is never serialized. Its XML and JSON loaders parse into a
 * temporary instance and copy it into the current one, putting back state the input does not
 * carry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ObteTo
{
	namespace Gdm
	{
		namespace API
		{
			/// <summary>
			/// Collection of DataPackageInfo entities. The explicit _DataPackageInfos members
			/// forward to the base collection and wrap range, Id and URI results in COM-visible
			/// collection types.
			/// </summary>
			[Serializable]
			[Guid("6D2FDC66-F419-4F24-B69A-93FEF9C2580D")] // GUID IID_DataPackageInfos
			[ClassInterface(ClassInterfaceType.None)]
			[ComDefaultInterface(typeof(_DataPackageInfos))]
			public class DataPackageInfos : Base.Entities<DataPackageInfos, DataPackageInfo>, _DataPackageInfos
			{
				#region COM++ INTEROP
				IEnumerator _DataPackageInfos.GetEnumerator()
				{
					return this.GetEnumerator();
				}
				
				void _DataPackageInfos.FromArray(ref DataPackageInfo[] packages)
				{
					FromArray(packages);
				}
				
				void _DataPackageInfos.AddRange(DataPackageInfos packages)
				{
					AddRange(packages);
				}
				
				void _DataPackageInfos.InsertRange(int index, DataPackageInfos packages)
				{
					InsertRange(index, packages);
				}
				
				DataPackageInfos _DataPackageInfos.GetRange(int index, int count)
				{
					return new DataPackageInfos(base.GetRange(index, count));
				}
				
				Base.Int32Collection _DataPackageInfos.GetIds()
				{
					return new Base.Int32Collection(Base.BaseExtensions.GetIds(this));
				}
				
				Base.StringCollection _DataPackageInfos.GetUris()
				{
					return new Base.StringCollection(Base.BaseExtensions.GetUris(this));
				}
				
				DataPackageInfo[] _DataPackageInfos.ToArray()
				{
					return base.ToArray();
				}
				
				bool _DataPackageInfos.Swap(int fromIndex, int toIndex)
				{
					return base.Swap(fromIndex, toIndex);
				}
				
				void _DataPackageInfos.RemoveRange(int index, int count)
				{
					base.RemoveRange(index, count);
				}
				
				void _DataPackageInfos.Reverse()
				{
					base.Reverse();
				}
				
				void _DataPackageInfos.ReverseRange(int index, int count)
				{
					base.ReverseRange(index, count);
				}
				
				void _DataPackageInfos.Remove(DataPackageInfo package)
				{
					base.Remove(package);
				}
				#endregion
				
				/// <summary>
				/// Type compares the enum values, that is, their underlying integers. Code and the
				/// default Name mode use ordinal case-insensitive text.
				/// </summary>
				protected override int Compare(DataPackageInfo x, DataPackageInfo y)
				{
					Int32 r;
					switch (SortBy)
					{
						case Base.SortByMethod.Id:
							r = x.Id.CompareTo(y.Id);
							break;
						case Base.SortByMethod.Type:
							r = x.Type.CompareTo(y.Type);
							break;
						case Base.SortByMethod.Code:
							r = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
							break;
						default:
							r = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
							break;
					}
					return r;
				}
				
				public DataPackageInfo Find(Int32 id)
				{
					return Find(id, Base.FindByMethod.Id);
				}
				
				public DataPackageInfo Find(String code)
				{
					return Find(code, Base.FindByMethod.Code);
				}
				
				/// <summary>
				/// Follows the output-file search rules, but there is no Uri case here. A Uri
				/// request therefore lands in the default branch and becomes an Id or Code search,
				/// and non-numeric input falls back to Code rather than Name.
				/// </summary>
				public override DataPackageInfo Find(object expression, Base.FindByMethod findBy, Int32 excludeId = Int32.MinValue, bool ignoreCase = true)
				{
					switch (findBy)
					{
						case Base.FindByMethod.Id:
							// excludeId is not applied here. Convert.ToInt32 gives 0 for null and
							// throws on non-numeric text.
							return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
						case Base.FindByMethod.Code:
							return this.FirstOrDefault(p => string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
						case Base.FindByMethod.Name:
							return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
						case Base.FindByMethod.DisplayName:
							// Works with the "{0} ({1})" DisplayName format. When GetEnclosed
							// returns non-empty text for '(' and ')', that text is searched as a
							// Code; otherwise the full string is matched against DisplayName.
							String code = Core.CoreExtensions.GetEnclosed(Core.Strings.Trim(Convert.ToString(expression)), '(', ')');
							if (string.IsNullOrEmpty(code))
								return this.FirstOrDefault(p => string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
							return Find(code, Base.FindByMethod.Code, excludeId, ignoreCase);
						default:
							return Find(expression, Core.Information.IsNumeric(expression) ? Base.FindByMethod.Id : Base.FindByMethod.Code, excludeId, ignoreCase);
					}
				}
				
				/// <summary>
				/// Sets the Id of each package to 0 through DataPackageInfo.ResetIds.
				/// </summary>
				public virtual void ResetIds()
				{
					Core.CoreExtensions.ForEach(this, p => p.ResetIds());
				}
				#region Shortcuts and Helpers
				public DataPackageInfo this[String code] { get { return Find(code); } }
				
				public void Remove(Int32 id)
				{
					Remove(Find(id));
				}
				
				public void Remove(String code)
				{
					Remove(Find(code));
				}
				
				public Boolean Contains(Int32 id)
				{
					return Find(id) != null;
				}
				
				public Boolean Contains(String code)
				{
					return Find(code) != null;
				}
				#endregion
				#region Constructor
				public DataPackageInfos()
					: base(30)
				{}
				
				public DataPackageInfos(Int32 capacity)
					: base(capacity)
				{}
				
				public DataPackageInfos(IEnumerable<DataPackageInfo> packages)
					: base(packages)
				{}
				#endregion
			}
			[Serializable]
			[XmlType(Namespace = "java:com.lorvidex.datacontent")]
			[Guid("417766B0-9DEC-4744-93EA-E293A1A1BE92")] // GUID IID_DataPackageInfo
			[ClassInterface(ClassInterfaceType.None)]
			[ComDefaultInterface(typeof(_DataPackageInfo))]
			[DataContract]
			public class DataPackageInfo : Base.IEntity<DataPackageInfo>, Base.IMetaType, Base.IPermission, Base.IProperties, _DataPackageInfo
			{
				#region Properties and Members
				private Int32 _Id;
				
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public Int32 Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				
				private String _Code;
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Code
				{
					get { return _Code; }
					set { _Code = value; }
				}
				
				private String _Name;
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Name
				{
					get { return _Name; }
					set { _Name = value; }
				}
				
				private String _Details;
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Details
				{
					get { return _Details; }
					set { _Details = value; }
				}
				
				/// <summary>
				/// _Type is the single store behind both Type and TypeAsInt. TypeAsInt is the
				/// serialized form, written under the element and member name "Type".
				/// </summary>
				private Int32 _Type;
				
				[XmlElement("Type")]
				[DataMember(Name = "Type")]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public Int32 TypeAsInt
				{
					get { return _Type; }
					set { _Type = value; }
				}
				
				/// <summary>
				/// Enum view of _Type for code use; XML ignores it. The cast does no checking, so a
				/// stored 7 with no matching member reads back as (DataPackageType)7.
				/// </summary>
				[XmlIgnore]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public DataPackageType Type
				{
					get { return (DataPackageType)_Type; }
					set { _Type = (Int32)value; }
				}
				
				private String _Commodity;
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Commodity
				{
					get { return _Commodity; }
					set { _Commodity = value; }
				}
				
				private String _Market;
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Market
				{
					get { return _Market; }
					set { _Market = value; }
				}
				
				/// <summary>
				/// XML does not carry this value, so FromXml writes the current value back after
				/// copying.
				/// </summary>
				private Boolean _IsSystem;
				
				[XmlIgnore]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public Boolean IsSystem
				{
					get { return _IsSystem; }
					set { _IsSystem = value; }
				}
				
				/// <summary>
				/// Starts empty; CopyFrom clones it, or replaces a null source with a new empty
				/// list.
				/// </summary>
				private Base.PropertyItems _Properties = new Base.PropertyItems();
				
				[XmlElement(IsNullable = true)]
				[DataMember]
				[Base.GdmElement(Base.GdmElementFlags.Calculated)]
				public Base.PropertyItems Properties
				{
					get { return _Properties; }
					set { _Properties = value; }
				}
				
				[XmlIgnore]
				public bool HasProperties
				{ get { return _Properties != null && _Properties.Count > 0; } }
				
				/// <summary>
				/// Holds any caller object. It is not written to XML and not copied by CopyFrom, so
				/// a clone starts with a null Tag.
				/// </summary>
				private object _Tag;
				
				[XmlIgnore]
				public object Tag
				{
					get { return _Tag; }
					set { _Tag = value; }
				}
				
				/// <summary>
				/// Lets IPermission callers set Permission even though the public setter is
				/// protected internal.
				/// </summary>
				Base.Permission Base.IPermission.Permission
				{
					get { return Permission; }
					set { Permission = value; }
				}
				
				/// <summary>
				/// Defaults to FullControl. It has XmlIgnore and no DataMember, so neither XML nor
				/// the data contract carries it.
				/// </summary>
				private Base.Permission _Permission = Base.Permission.FullControl;
				
				[XmlIgnore]
				[Base.GdmElement(Base.GdmElementFlags.System)]
				public Base.Permission Permission
				{
					get { return _Permission; }
					// Permission is not serialized to XML, but CopyFrom carries it across; FromXml and FromJson keep it.
					protected internal set { _Permission = value; }
				}
				
				[XmlIgnore]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String PermissionText
				{
					get { return Base.BaseExtensions.GetPermissionText(Permission); }
				}
				
				/// <summary>
				/// True only when every requested flag bit is set; a request with no bits set
				/// always returns true.
				/// </summary>
				public bool HasPermission(Base.Permission permission)
				{
					return (Permission & permission) == permission;
				}
				
				/// <summary>
				/// Built by GetDisplayName with the "{0} ({1})" format, which the DisplayName mode
				/// of DataPackageInfos.Find splits again.
				/// </summary>
				public String DisplayName
				{
					get { return Base.BaseExtensions.GetDisplayName(this, "{0} ({1})"); }
				}
				
				[XmlIgnore]
				[Base.GdmElement(Base.GdmElementFlags.Searchable)]
				public String Uri
				{
					get { return "datapackage://" + Code; }
					set
					{
					}
				}
				#endregion
				#region Routines
				public virtual string ToXml()
				{
					return Base.BaseGlobals.ConvertToXml(this);
				}
				
				/// <summary>
				/// The XML carries neither Permission nor IsSystem, so the parsed copy has
				/// FullControl and false. Both current values are saved first and written back
				/// after CopyFrom.
				/// </summary>
				public virtual void FromXml(string xml)
				{
					var permission = _Permission;
					var isSystem = _IsSystem;
					CopyFrom(Base.BaseGlobals.ConvertFromXml<DataPackageInfo>(xml));
					_Permission = permission;
					_IsSystem = isSystem;
				}
				
				public virtual string ToJson()
				{
					return Base.BaseGlobals.ConvertToJson(this);
				}
				
				/// <summary>
				/// Restores only Permission; IsSystem comes from the parsed object.
				/// </summary>
				public virtual void FromJson(string json)
				{
					var permission = _Permission;
					CopyFrom(Base.BaseGlobals.ConvertFromJson<DataPackageInfo>(json));
					_Permission = permission;
				}
				
				/// <summary>
				/// Copies into a fresh instance through CopyTo, which calls CopyFrom on it, so
				/// Properties are cloned and Tag stays null.
				/// </summary>
				public virtual DataPackageInfo Clone()
				{
					var newObject = new DataPackageInfo();
					CopyTo(newObject);
					return newObject;
				}
				
				/// <summary>
				/// Copies every stored field except Tag. It writes fields directly, so Permission
				/// is copied despite its restricted setter. Properties are cloned rather than
				/// shared.
				/// </summary>
				public virtual void CopyFrom(DataPackageInfo package)
				{
					_Id = package.Id;
					_Code = package.Code;
					_Name = package.Name;
					_Details = package.Details;
					_Type = package.TypeAsInt;
					_Commodity = package.Commodity;
					_Market = package.Market;
					_IsSystem = package.IsSystem;
					_Permission = package.Permission;
					_Properties = package.Properties != null ? package.Properties.Clone() : new Base.PropertyItems();
				}
				
				public virtual void CopyTo(DataPackageInfo package)
				{
					package.CopyFrom(this);
				}
				
				/// <summary>
				/// Only the Id is cleared; Code and every other field keep their values.
				/// </summary>
				public virtual void ResetIds()
				{
					_Id = 0;
				}
				#endregion
				#region Constructor
				public DataPackageInfo()
				{}
				
				/// <summary>
				/// Chains to the three-argument constructor with null Details.
				/// </summary>
				public DataPackageInfo(String code, String name)
					: this(code, name, null)
				{}
				
				public DataPackageInfo(String code, String name, String details)
					: this()
				{
					_Code = code;
					_Name = name;
					_Details = details;
				}
				#endregion
			}
		}
	}
}
