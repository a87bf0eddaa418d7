/*
 * Defines two collection-and-item pairs exposed to COM: reason types, and time zone types. Each
 * collection derives from the generic Entities base and implements its underscore-prefixed COM
 * interface explicitly, mostly by forwarding to inherited members. Each collection's Compare picks
 * a sort key from SortBy. Its Find overload dispatches on FindByMethod; the Uri mode first tries
 * text in parentheses as a code before matching whole display strings. Items move data between
 * instances through CopyFrom, which Clone, FromXml and FromJson all rely on, and each item
 * computes its Uri from its Code while ignoring assignments to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	// ====================================================================
	// Reason Types
	// ====================================================================

	#region Interface------------------------------------------------------

	[ComDefaultInterface(typeof(API._ReasonTypes))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E706DF2F-7899-4955-B351-CB0403D679AB")]
	[Serializable()]
	public partial class ReasonTypes : ObteTo.Gdm.Base.Entities<API.ReasonTypes, API.ReasonType>, _ReasonTypes
	{
		IEnumerator _ReasonTypes.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _ReasonTypes.FromArray(ref ReasonType[] types)
		{
			base.FromArray(types);
		}

		void _ReasonTypes.AddRange(ReasonTypes types)
		{
			base.AddRange(types);
		}

		void _ReasonTypes.InsertRange(int index, ReasonTypes types)
		{
			base.InsertRange(index, types);
		}

		/// <summary>
		/// Wraps the inherited range result in a new ReasonTypes through the IEnumerable
		/// constructor, so COM callers receive the collection type rather than the base range type.
		/// </summary>
		ReasonTypes _ReasonTypes.GetRange(int index, int count)
		{
			return new ReasonTypes(base.GetRange(index, count));
		}

		/// <summary>
		/// Converts the inherited id and uri sequences into the COM-friendly Int32Collection and
		/// StringCollection wrappers.
		/// </summary>
		Int32Collection _ReasonTypes.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _ReasonTypes.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
	}
	#endregion

	// ====================================================================
	// Reason Types
	// ====================================================================

	// --------------------------------------------------------------------
	#region Entities-------------------------------------------------------
	public partial class ReasonTypes
	// --------------------------------------------------------------------
	{
		/// <summary>
		/// Uses the key named by SortBy. Id and Type compare numerically, with Type following the
		/// integer value behind Category. Code and Uri compare ordinally ignoring case, so "abc"
		/// and "ABC" tie at 0. Any other SortBy value, including Name, falls through to the Reason
		/// text.
		/// </summary>
		protected override int Compare(API.ReasonType x, API.ReasonType y)
		{
			int result;
			switch (base.SortBy)
			{
				case SortByMethod.Id:
				{
					result = x.Id.CompareTo(y.Id);
					break;
				}

				case SortByMethod.Code:
				{
					result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
					break;
				}

				case SortByMethod.Uri:
				{
					result = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
					break;
				}

				case SortByMethod.Type:
				{
					result = x.Category.CompareTo(y.Category);
					break;
				}

				default:
				{
					result = string.Compare(x.Reason, y.Reason, StringComparison.OrdinalIgnoreCase);
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Neither shorthand passes excludeId, so it stays int.MinValue and, in practice, no item
		/// is skipped.
		/// </summary>
		public ReasonType Find(int id) => this.Find(id, FindByMethod.Id);

		public ReasonType Find(string code) => this.Find(code, FindByMethod.Code);

		/// <summary>
		/// excludeId lets a caller test for a duplicate code or name while ignoring the item being
		/// edited. The Id mode does not apply it. The expression is converted inside each lambda,
		/// so the conversion repeats for every item until a match is found.
		/// </summary>
		public override ReasonType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			ReasonType result;
			switch (findBy)
			{
				case FindByMethod.Id:
				{
					result = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;
				}

				case FindByMethod.Code:
				{
					// Uses the culture-sensitive string.Compare overload with the ignoreCase flag,
					// unlike the ordinal comparison used for sorting.
					result = this.FirstOrDefault(p =>
						(string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0)
						&& (p.Id != excludeId));
					break;
				}

				case FindByMethod.Name:
				{
					result = this.FirstOrDefault(p =>
						(string.Compare(p.Reason, Convert.ToString(expression), ignoreCase) == 0)
						&& (p.Id != excludeId));
					break;
				}

				case FindByMethod.Uri:
				{
					// Takes the text enclosed in parentheses, so input in the "{0} ({1})" display
					// form can be resolved by the enclosed part. If that part is non-empty, the
					// search continues as a Code search with the same excludeId and ignoreCase.
					string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');

					if (string.IsNullOrEmpty(code))
					{
						// When nothing is enclosed, the whole expression is matched against
						// DisplayName instead.
						result = this.FirstOrDefault(p =>
							(string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0)
							&& (p.Id != excludeId));
					}
					else
					{
						result = this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
					}

					break;
				}

				default:
				{
					// Picks the mode from the value. For example, "42" passes
					// Information.IsNumeric and becomes an Id search for 42, while "GEN" becomes a
					// Code search.
					result = this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns null when no code matches, because Find uses FirstOrDefault.
		/// </summary>
		public ReasonType this[string code] => this.Find(code);

		public void Remove(int id)
		{
			this.Remove(this.Find(id));
		}

		public void Remove(string code)
		{
			this.Remove(this.Find(code));
		}

		/// <summary>
		/// Each Contains is a linear Find over the list.
		/// </summary>
		public bool Contains(int id) => this.Find(id) != null;

		public bool Contains(string code) => this.Find(code) != null;

		/// <summary>
		/// The default constructor reserves a capacity of 30 items.
		/// </summary>
		public ReasonTypes(): base(30)
		{
		}

		public ReasonTypes(int capacity): base(capacity)
		{
		}

		public ReasonTypes(IEnumerable<API.ReasonType> types): base(types)
		{
		}

		/// <summary>
		/// Explicit interface members cannot be reached through this without a cast. These calls
		/// therefore bind to the inherited public methods and do not recurse into themselves.
		/// </summary>
		ReasonType[] _ReasonTypes.ToArray()
		{
			return this.ToArray();
		}

		bool _ReasonTypes.Swap(int fromIndex, int toIndex)
		{
			return this.Swap(fromIndex, toIndex);
		}

		void _ReasonTypes.RemoveRange(int index, int count)
		{
			this.RemoveRange(index, count);
		}

		void _ReasonTypes.Reverse()
		{
			this.Reverse();
		}

		void _ReasonTypes.ReverseRange(int index, int count)
		{
			this.ReverseRange(index, count);
		}

		void _ReasonTypes.Remove(ReasonType type)
		{
			this.Remove(type);
		}
	}
	#endregion

	// ====================================================================
	// Reason Types
	// ====================================================================

	#region Interface------------------------------------------------------

	[ComDefaultInterface(typeof(_ReasonType))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A4D05D34-39FC-4849-ACA4-7D000FD98BCB")]
	[Serializable()]
	[DataContract()]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class ReasonType : IEntity<API.ReasonType>, IReadOnlyEntity<API.ReasonType>, ICloneable<API.ReasonType>, ICopyable<API.ReasonType>, IReplicable, IMetaType, IIdentifier,  IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _ReasonType
	{
		/// <summary>
		/// _Type holds the category as a raw integer. _Permission starts at FullControl for every
		/// new instance. _Tag holds caller-owned data and is not copied by CopyFrom.
		/// </summary>
		private int _Id = 0;
		private string _Code = null;
		private int _Type = 0;
		private string _Reason = null;
		private bool _IsSystem = false;
		private object _Tag = null;
		private Permission _Permission = Permission.FullControl;

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<API.ReasonType>(this);
		}

		public virtual void FromXml(string xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<API.ReasonType>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<API.ReasonType>(this);
		}

		public virtual void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<API.ReasonType>(json));
		}

		public ReasonType Clone()
		{
			ReasonType type = new ReasonType();
			this.CopyTo(type);
			return type;
		}

		/// <summary>
		/// Copies only Id, Code, Type, Reason and IsSystem. A clone therefore gets the default
		/// Permission and a null Tag, and FromXml or FromJson keep this instance's existing
		/// Permission and Tag.
		/// </summary>
		public virtual void CopyFrom(ReasonType type)
		{
			_Id = type.Id;
			_Code = type.Code;
			_Type = type.Type;
			_Reason = type.Reason;
			_IsSystem = type.IsSystem;
		}

		public virtual void CopyTo(ReasonType type)
		{
			type.CopyFrom(this);
		}

		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		/// <summary>
		/// The IMetaType name is mapped onto Reason, so generic meta-type code reads and writes the
		/// reason text.
		/// </summary>
		string IMetaType.Name
		{
			get { return this.Reason; }
			set { this.Reason = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string Reason
		{
			get { return _Reason; }
			set { _Reason = value; }
		}

		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public bool IsSystem
		{
			get { return _IsSystem; }
			set { _IsSystem = value; }
		}

		/// <summary>
		/// Category is a typed view over _Type and is XmlIgnore'd, so XML carries the value only
		/// through Type. An integer with no matching ReasonCategory member still casts to an
		/// unnamed enum value.
		/// </summary>
		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public ReasonCategory Category
		{
			get { return (ReasonCategory)_Type; }
			set { _Type = (int)value; }
		}

		Permission IPermission.Permission
		{
			get { return this.Permission; }
			set { this.Permission = value; }
		}

		/// <summary>
		/// Permission is marked XmlIgnore and has no DataMember, so it stays out of both serialized
		/// forms. Only code in the assembly or in subclasses can change it.
		/// </summary>
		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Read)]
		public Permission Permission
		{
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}

		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string PermissionText => this.Permission.GetPermissionText();

		/// <summary>
		/// Every requested bit must be set. Asking for two flags when only one is held gives false,
		/// and asking for no flags gives true.
		/// </summary>
		public bool HasPermission(Permission permission)
		{
			return (this.Permission & permission) == permission;
		}

		public string DisplayName => ((IMetaType)this).GetDisplayName("{0} ({1})", TextCasing.Default, TextCasing.Default);

		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string Uri
		{
			get { return "reasontype://" + this.Code; }
			set { }
		}

		[XmlIgnore()]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		public ReasonType()
		{
		}

		/// <summary>
		/// Defaults the category to ReasonCategory.General.
		/// </summary>
		public ReasonType(string code, string reason): this(code, reason, ReasonCategory.General)
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor so that field defaults such as Permission.FullControl
		/// apply before the values are assigned.
		/// </summary>
		public ReasonType(string code, string reason, ReasonCategory category): this()
		{
			_Code = code;
			_Reason = reason;
			_Type = (int)category;
		}
	}
	#endregion

	// ====================================================================
	// Time Zone Types
	// ====================================================================

	#region Entities-------------------------------------------------------

	[ComDefaultInterface(typeof(_TimeZoneTypes))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("BD0A8BF1-82C5-4931-B750-F3CB9FEAAAC1")]
	[Serializable()]
	public partial class TimeZoneTypes : ObteTo.Gdm.Base.Entities<API.TimeZoneTypes, API.TimeZoneType>, _TimeZoneTypes
	{
		IEnumerator _TimeZoneTypes.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		void _TimeZoneTypes.FromArray(ref TimeZoneType[] types)
		{
			base.FromArray(types);
		}

		void _TimeZoneTypes.AddRange(TimeZoneTypes types)
		{
			base.AddRange(types);
		}

		void _TimeZoneTypes.InsertRange(int index, TimeZoneTypes types)
		{
			base.InsertRange(index, types);
		}

		TimeZoneTypes _TimeZoneTypes.GetRange(int index, int count)
		{
			return new TimeZoneTypes(base.GetRange(index, count));
		}

		Int32Collection _TimeZoneTypes.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _TimeZoneTypes.GetUris()
		{
			return new StringCollection(this.GetUris());
		}
	}
	#endregion

	// ====================================================================
	// Time Zone Types
	// ====================================================================

	// --------------------------------------------------------------------
	#region Entities-------------------------------------------------------
	public partial class TimeZoneTypes
	// --------------------------------------------------------------------
	{
		/// <summary>
		/// Uses the same key rules as the reason comparer, except that Display sorts by DisplayName
		/// and any other SortBy value sorts by Name. This list has no Type key.
		/// </summary>
		protected override int Compare(API.TimeZoneType x, API.TimeZoneType y)
		{
			int result;
			switch (base.SortBy)
			{
				case SortByMethod.Id:
				{
					result = x.Id.CompareTo(y.Id);
					break;
				}

				case SortByMethod.Code:
				{
					result = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
					break;
				}

				case SortByMethod.Uri:
				{
					result = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
					break;
				}

				case SortByMethod.Display:
				{
					result = string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
					break;
				}

				default:
				{
					result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Select is lazy, so each TimeZone is built from WindowsId, Code, Name and DstCode only
		/// when the result is enumerated. Changes made to the list before enumeration are therefore
		/// reflected.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]

		public IEnumerable<ObteTo.Gdm.Base.TimeZone> ToTimeZones()
		{
			return this.Select(type => new ObteTo.Gdm.Base.TimeZone(type.WindowsId, type.Code, type.Name, type.DstCode));
		}

		/// <summary>
		/// Delegates to each item's ResetIds in list order.
		/// </summary>
		public virtual void ResetIds()
		{
			foreach (var type in this)
			{
				type.ResetIds();
			}
		}

		public TimeZoneType Find(int id) => this.Find(id, FindByMethod.Id);

		public TimeZoneType Find(string code) => this.Find(code, FindByMethod.Code);

		public override TimeZoneType Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			TimeZoneType result;
			switch (findBy)
			{
				case FindByMethod.Id:
				{
					result = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;
				}

				case FindByMethod.Code:
				{
					// Searches every item's Code before any DstCode. An item whose Code matches
					// therefore wins over an earlier item whose DstCode matches, and a DST
					// abbreviation still finds its zone.
					result = this.FirstOrDefault(p => (string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId))
							?? this.FirstOrDefault(p => (string.Compare(p.DstCode, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
					break;
				}

				case FindByMethod.Name:
				{
					result = this.FirstOrDefault(p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
					break;
				}

				case FindByMethod.Uri:
				{
					// As with reasons, enclosed text is treated as a code, which here also reaches
					// the DstCode fallback.
					string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');

					if (!string.IsNullOrEmpty(code))
					{
						result = this.Find(code, FindByMethod.Code, excludeId, ignoreCase);
					}
					else
					{
						// Without enclosed text, DisplayName is tried first and then SystemName.
						// This lets the operating system's zone label resolve back to this entry.
						result = this.FirstOrDefault(p => (string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId))
								?? this.FirstOrDefault(p => (string.Compare(p.SystemName, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
					}
					break;
				}

				default:
				{
					// Numeric values search by Id and anything else searches by code, which falls
					// back to DstCode.
					result = this.Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
					break;
				}
			}

			return result;
		}

		public TimeZoneType this[string code] => this.Find(code);

		public void Remove(int id)
		{
			this.Remove(this.Find(id));
		}

		public void Remove(string code)
		{
			this.Remove(this.Find(code));
		}

		public bool Contains(int id) => !(this.Find(id) is null);

		public bool Contains(string code) => !(this.Find(code) is null);

		public TimeZoneTypes(): base(30)
		{
		}

		public TimeZoneTypes(int capacity): base(capacity)
		{
		}

		public TimeZoneTypes(IEnumerable<API.TimeZoneType> types): base(types)
		{
		}

		TimeZoneType[] _TimeZoneTypes.ToArray()
		{
			return this.ToArray();
		}

		bool _TimeZoneTypes.Swap(int fromIndex, int toIndex)
		{
			return this.Swap(fromIndex, toIndex);
		}

		void _TimeZoneTypes.RemoveRange(int index, int count)
		{
			this.RemoveRange(index, count);
		}

		void _TimeZoneTypes.Reverse()
		{
			this.Reverse();
		}

		void _TimeZoneTypes.ReverseRange(int index, int count)
		{
			this.ReverseRange(index, count);
		}

		void _TimeZoneTypes.Remove(TimeZoneType type)
		{
			this.Remove(type);
		}
	}
	#endregion

	// ====================================================================
	// Time Zone Types
	// ====================================================================

	#region Interface------------------------------------------------------

	[ComDefaultInterface(typeof(_TimeZoneType))]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3D6074AB-0EBF-4C79-8A23-BE480EB7FC22")]
	[Serializable()]
	[DataContract()]
	[XmlType(Namespace = "java:com.lorvidex.types.type")]
	public class TimeZoneType: ObteTo.Gdm.Base.TypeBase, IEntity<TimeZoneType>, IReadOnlyEntity<API.TimeZoneType>, ICloneable<API.TimeZoneType>, ICopyable<API.TimeZoneType>, IReplicable, _TimeZoneType
	{
		/// <summary>
		/// These fields extend the code and name state held by TypeBase with the DST code, the Java
		/// zone id and the Windows zone id.
		/// </summary>
		private string _DstCode = null;
		private string _JavaId = null;
		private string _WindowsId = null;

		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml<API.TimeZoneType>(this);
		}

		public override void FromXml(string xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<API.TimeZoneType>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson<API.TimeZoneType>(this);
		}

		public override void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<API.TimeZoneType>(json));
		}

		public TimeZoneType Clone()
		{
			TimeZoneType type = new TimeZoneType();
			this.CopyTo(type);
			return type;
		}

		/// <summary>
		/// The base fields are copied first, then the three time-zone-specific fields, so Clone and
		/// FromXml or FromJson carry the full state defined by both classes.
		/// </summary>
		public virtual void CopyFrom(TimeZoneType type)
		{
			base.CopyFrom(type);
			_DstCode = type.DstCode;
			_JavaId = type.JavaId;
			_WindowsId = type.WindowsId;
		}

		public virtual void CopyTo(TimeZoneType type)
		{
			type.CopyFrom(this);
		}

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string DstCode
		{
			get { return _DstCode; }
			set { _DstCode = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string JavaId
		{
			get { return _JavaId; }
			set { _JavaId = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public string WindowsId
		{
			get { return _WindowsId; }
			set { _WindowsId = value; }
		}

		[XmlIgnore()]
		[GdmElement(GdmElementFlags.Read | GdmElementFlags.Write)]
		public override string Uri
		{
			// Derived from Code, and the empty setter ignores assignments, as with ReasonType.Uri.
			get { return "timezonetype://" + base.Code; }
			set { }
		}

		/// <summary>
		/// Resolves a label from the host's time zone database.
		/// </summary>
		[XmlIgnore()]
		public string SystemName
		{
			get
			{
				// Without a Windows id there is nothing to look up, so the stored display name is
				// used.
				if (string.IsNullOrEmpty(_WindowsId))
				{
					return this.DisplayName;
				}

				try
				{
					// FindSystemTimeZoneById throws when the id is unknown to the host or
					// malformed. The catch makes any such failure fall back to DisplayName, so
					// this getter does not throw from the lookup.
					return TimeZoneInfo.FindSystemTimeZoneById(_WindowsId).DisplayName;
				}
				catch
				{
				}

				return this.DisplayName;
			}
		}

		public TimeZoneType()
		{
		}

		/// <summary>
		/// Code and name are stored by TypeBase; the zone-specific ids are kept here.
		/// </summary>
		public TimeZoneType(string code, string name, string dstCode, string javaId, string windowsId): base(code, name)
		{
			_DstCode = dstCode;
			_JavaId = javaId;
			_WindowsId = windowsId;
		}

		/// <summary>
		/// Exposes the inherited IconId through the COM interface.
		/// </summary>
		int _TimeZoneType.IconId
		{
			get { return base.IconId; }
			set { base.IconId = value; }
		}
	}
	#endregion
}
