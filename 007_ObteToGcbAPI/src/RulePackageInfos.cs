/*
 * Holds summary records for rule packages and a collection that looks them up and orders them.
 * RulePackageInfos forwards its COM interface to the Entities base, finds packages by Id, name or
 * Uri, and maps a name to display text. RulePackageInfo stores name, category, description, type
 * and system flag, derives its Uri from the name when none is set and its Id from that Uri, and
 * keeps version data in a RuleVersion created on first use. Serialization round-trips go through
 * CopyFrom, and FromXml and FromJson keep the current Permission.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	#region IRulePackageInfos Methods
	/// <summary>
	/// Default COM interface. Besides the list operations, it exposes the Ids and Uris as
	/// COM-friendly collections.
	/// </summary>
	internal interface _RulePackageInfos
	{
		IEnumerator GetEnumerator();

		void FromArray(ref RulePackageInfo[] packages);
		void AddRange(RulePackageInfos packages);
		void InsertRange(int index, RulePackageInfos packages);
		RulePackageInfos GetRange(int index, int count);

		RulePackageInfo[] ToArray();
		Int32Collection GetIds();
		StringCollection GetUris();

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);

		void Remove(RulePackageInfo package);
	}
	#endregion
	#region RulePackageInfos Class
	[Serializable]
	[Guid("EBCA4123-2DE9-4FD7-A64E-9590B290FF66")]
	[ComDefaultInterface(typeof(_RulePackageInfos))]
	[ClassInterface(ClassInterfaceType.None)]
	public class RulePackageInfos : Entities<RulePackageInfos, RulePackageInfo>, _RulePackageInfos
	{
		#region _RulePackageInfos Interface
		IEnumerator _RulePackageInfos.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _RulePackageInfos.FromArray(ref RulePackageInfo[] packages)
		{
			FromArray(packages);
		}

		void _RulePackageInfos.AddRange(RulePackageInfos packages)
		{
			AddRange(packages);
		}

		void _RulePackageInfos.InsertRange(int index, RulePackageInfos packages)
		{
			InsertRange(index, packages);
		}

		RulePackageInfos _RulePackageInfos.GetRange(int index, int count)
		{
			return new RulePackageInfos(GetRange(index, count));
		}

		/// <summary>
		/// Wraps the base GetIds result in an Int32Collection for COM callers; GetUris below does
		/// the same with a StringCollection.
		/// </summary>
		Int32Collection _RulePackageInfos.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _RulePackageInfos.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		RulePackageInfo[] _RulePackageInfos.ToArray()
		{
			return base.ToArray();
		}

		bool _RulePackageInfos.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _RulePackageInfos.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _RulePackageInfos.Reverse()
		{
			base.Reverse();
		}

		void _RulePackageInfos.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _RulePackageInfos.Remove(RulePackageInfo package)
		{
			base.Remove(package);
		}
		#endregion
		#region Instance Methods
		/// <summary>
		/// ByDescription orders by Category and every other SortBy value orders by Name; both
		/// compare ordinal and case-insensitive.
		/// </summary>
		protected override int Compare(RulePackageInfo x, RulePackageInfo y)
		{
			return (SortBy == SortByMethod.ByDescription) ? 
				String.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase) : 
				String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}

		public RulePackageInfo Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RulePackageInfo Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Only the Id case ignores excludeId. Name and Uri matches skip the entry whose Id equals
		/// it, which lets a caller check whether another package uses the same name. An unlisted
		/// findBy recurses once, with Id when the expression counts as numeric and Name otherwise.
		/// Id here is the Uri-based public Id, not the version Id.
		/// </summary>
		public override RulePackageInfo Find(
			object expression,
			FindByMethod findBy,
			int excludeId = Int32.MinValue,
			bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => (p.Id == Convert.ToInt32(expression)));

				case FindByMethod.Name:
					return this.FirstOrDefault(p => (String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));

				case FindByMethod.Uri:
					return this.FirstOrDefault(p => (String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
			}

			// Locate opposite of methods as determined by implicit check
			return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
		}

		/// <summary>
		/// Falls back to the given name when no package has that name or its Description is null,
		/// empty or blank. For example, a package named "Pricing" with Description "Price rules"
		/// gives "Price rules".
		/// </summary>
		public string GetDisplayName(string name)
		{
			var package = Find(name);
			if ((package == null) || String.IsNullOrWhiteSpace(package.Description))
			{
				return name;
			}

			return package.Description;
		}

		/// <summary>
		/// Name lookup, case-insensitive through Find. It returns null rather than throwing when
		/// nothing matches.
		/// </summary>
		public RulePackageInfo this[string name]
		{
			get
			{
				return Find(name);
			}
		}

		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public void Remove(string name)
		{
			Remove(Find(name));
		}

		public bool Contains(int id)
		{
			return (Find(id) != null);
		}

		public bool Contains(string name)
		{
			return (Find(name) != null);
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Starts with room for 50 entries.
		/// </summary>
		public RulePackageInfos() : base(50)
		{
		}

		public RulePackageInfos(int capacity) : base(capacity)
		{
		}

		public RulePackageInfos(System.Collections.Generic.IEnumerable<RulePackageInfo> packages) : base(packages)
		{
		}
		#endregion
	}
	#endregion
	#region IRulePackageInfo Methods
	internal interface _RulePackageInfo
	{
		RulePackageInfo Clone();
		void CopyFrom(RulePackageInfo package);
		void CopyTo(RulePackageInfo rule);
	}
	#endregion
	#region RulePackageInfo Class
	/// <summary>
	/// Tag and Permission stay out of XML. HasMetaInformation, HasVersion and HasBestVersion read
	/// the fields directly, so checking them never creates an object.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("43F07E1F-6FB3-4410-8D1F-D0A2356F56C3")]
	[ComDefaultInterface(typeof(_RulePackageInfo))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.obteto.intelligence")]
	public class RulePackageInfo : IEntity<RulePackageInfo>, IReadOnlyEntity<RulePackageInfo>, ICloneable<RulePackageInfo>, ICopyable<RulePackageInfo>,
		IReplicable, IPermission, IReadOnlyPermission, IReadOnlyUri, IUri, IVersioningInfo, IId, IReadOnlyId, IModifierInfo, _RulePackageInfo
	{
		#region Private Variables
		/// <summary>
		/// Null means the Uri is derived from _Name each time it is read.
		/// </summary>
		private string _Uri;
		private string _Name;
		private string _Category;
		private string _Description;
		private RulePackageType _Type;
		private bool _IsSystem;
		private RuleVersion _Version;
		private RuleVersion _BestVersion;
		/// <summary>
		/// New instances start with FullControl until a caller sets a different value.
		/// </summary>
		private Permission _Permission = Permission.FullControl;
		private SimpleProperties _MetaInformation;
		private object _Tag;
		#endregion
		#region Serializable Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			// CopyFrom overwrites _Permission with whatever the parsed object holds, so the
			// current value is saved first and put back afterwards.
			var permission = _Permission;
			CopyFrom(BaseGlobals.ConvertFromXml<RulePackageInfo>(xml));
			_Permission = permission;
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			var permission = _Permission;
			CopyFrom(BaseGlobals.ConvertFromJson<RulePackageInfo>(json));
			_Permission = permission;
		}

		public RulePackageInfo Clone()
		{
			var package = new RulePackageInfo();
			CopyTo(package);
			return package;
		}

		/// <summary>
		/// Version and BestVersion are read through their fields, so copying does not create a
		/// RuleVersion on the source. MetaInformation goes through its getter, which gives the
		/// source an empty set if it had none, so the copy's MetaInformation is never null. Uri is
		/// read through its getter, so a Uri derived from Name becomes a fixed Uri in the copy. Tag
		/// is not copied. Permission is XmlIgnore, so FromXml and FromJson keep this instance's
		/// Permission.
		/// </summary>
		public virtual void CopyFrom(RulePackageInfo package)
		{
			_Uri = package.Uri;
			_Category = package.Category;
			_Name = package.Name;
			_Type = package.Type;
			_Description = package.Description;
			_IsSystem = package.IsSystem;
			_MetaInformation = package.MetaInformation?.Clone();
			_Version = package._Version?.Clone();
			_BestVersion = package._BestVersion?.Clone();
			_Permission = package.Permission;
		}

		public virtual void CopyTo(RulePackageInfo package)
		{
			package.CopyFrom(this);
		}
		#endregion
		#region Custom Properties
		/// <summary>
		/// This interface Id is the Id of the version record, unlike the public Id, which comes
		/// from the Uri. Reading or writing it creates a RuleVersion if none exists.
		/// </summary>
		int IId.Id
		{
			get
			{
				return Version.Id;
			}
			set
			{
				Version.Id = value;
			}
		}

		/// <summary>
		/// Like the other explicit members below, this goes through the Version getter, so any
		/// access creates an empty RuleVersion when none is present.
		/// </summary>
		int IVersioningInfo.Version
		{
			get
			{
				return Version.Version;
			}
			set
			{
				Version.Version = value;
			}
		}

		string IModifierInfo.ModifiedBy
		{
			get
			{
				return Version.ModifiedBy;
			}
			set
			{
				Version.ModifiedBy = value;
			}
		}

		DateTime IModifierInfo.ModifiedDate
		{
			get
			{
				return Version.ModifiedDate;
			}
			set
			{
				Version.ModifiedDate = value;
			}
		}

		string IModifierInfo.ModifiedReason
		{
			get
			{
				return Version.ModifiedReason;
			}
			set
			{
				Version.ModifiedReason = value;
			}
		}

		DeployState IVersioningInfo.State
		{
			get
			{
				return Version.VersionState;
			}
			set
			{
				Version.VersionState = value;
			}
		}
		#endregion
		#region Instance Properties
		#region Item Properties
		[XmlIgnore]
		[GdmElement]
		public int Id
		{
			// Recomputed from Uri on each read, so it follows Name whenever no explicit Uri is
			// set.
			get
			{
				return Uri.ComputeId();
			}
			set
			{
				// NOT IMPLEMENTED
			}
		}

		/// <summary>
		/// Serialized under the name Id, so the wire field called Id carries this string and not
		/// the numeric Id.
		/// </summary>
		[DataMember(Name = "Id")]
		[XmlElement("Id", IsNullable = true)]
		[GdmElement]
		public string Uri
		{
			get
			{
				// With no stored Uri, the value is built from the literal "rule" and the current
				// Name through UriBase. It is not cached, so renaming changes it, and setting null
				// returns to this derived form.
				return _Uri ?? UriBase.GetUri("rule", _Name);
			}
			set
			{
				_Uri = value;
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement]
		public string Category
		{
			get
			{
				return _Category;
			}
			set
			{
				_Category = value;
			}
		}

		[DataMember]
		[XmlElement]
		[GdmElement]
		public RulePackageType Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement]
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		[DataMember(Name = "System")]
		[XmlElement("System")]
		[GdmElement]
		public bool IsSystem
		{
			get
			{
				return _IsSystem;
			}
			set
			{
				_IsSystem = value;
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Link)]
		public SimpleProperties MetaInformation
		{
			get
			{
				// Creates and stores an empty set on first read, so this never returns null;
				// HasMetaInformation tests the field instead.
				return (_MetaInformation = (_MetaInformation ?? new SimpleProperties()));
			}
			set
			{
				_MetaInformation = value;
			}
		}

		public bool HasMetaInformation
		{
			get
			{
				// False both when no set exists and when the set is empty.
				return ((_MetaInformation != null) && (_MetaInformation.Count > 0));
			}
		}

		[DataMember(Name = "VersionInformation")]
		[XmlElement("VersionInformation", IsNullable = true)]
		[GdmElement(GdmElementFlags.Link)]
		public RuleVersion Version
		{
			get
			{
				// Creates the version record lazily, so after any read of Version, HasVersion is
				// true.
				return (_Version = (_Version ?? new RuleVersion()));
			}
			set
			{
				_Version = value;
			}
		}

		public bool HasVersion
		{
			get
			{
				return (_Version != null);
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement(GdmElementFlags.Link)]
		public RuleVersion BestVersion
		{
			get
			{
				// Unlike Version, this is not created on demand, so it can be null.
				return _BestVersion;
			}
			set
			{
				_BestVersion = value;
			}
		}

		public bool HasBestVersion
		{
			get
			{
				return (_BestVersion != null);
			}
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.Method)]
		public Permission Permission
		{
			get
			{
				return _Permission;
			}
			set
			{
				_Permission = value;
			}
		}

		[XmlIgnore]
		[GdmElement]
		public string PermissionText
		{
			get
			{
				return Permission.GetPermissionText();
			}
		}

		public bool HasPermission(Permission permission)
		{
			// True only when every bit in the argument is set. For example, asking for two flags
			// at once fails if either is missing, and an argument with no bits set always passes.
			return ((Permission & permission) == permission);
		}

		[XmlIgnore]
		public object Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
