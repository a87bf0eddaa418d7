using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Contains a version definition: Model URI and content.
	/// </summary>
	[Serializable, ComVisible(false), DataContract]
	public class VersionBase : IEntity<VersionBase>, IVersionInfo, IPermission
	{
		#region Data Members

		private int _Id;
		private string _Name, _Source, _Resource;
		private string _Uri;
		private string _ModifiedBy, _ModifiedReason;
		private DateTime _ModifiedDate;
		private string _RangeUri;
		private int _ParentId;
		private bool _IsArchived;
		private int _Status;
		/// <summary>
		/// Rights for the current <see cref="User">user</see> to view this entity. This data is transient.
		/// </summary>
		/// <exclude />
		private Permission _Permission = Permission.FullControl;
		private object _Tag;

		#endregion

		#region Construction

		/// <summary>
		/// Constructs a new empty version.
		/// </summary>
		public VersionBase()
		{
			// A new version starts stamped with the local time of construction; CopyFrom, FromXml
			// and FromJson overwrite this.
			_ModifiedDate = DateTime.Now;
		}

		/// <summary>
		/// Constructs a new version based on initial data.
		/// </summary>
		/// <param name="name">Input version name.</param>
		/// <param name="source">Input source data or formula.</param>
		/// <param name="resource">File path to storage or an '@' character when formula.</param>
		public VersionBase(string name, string source, string resource) : this()
		{
			_Name = name;
			_Source = source;
			_Resource = resource;
		}

		/// <summary>
		/// Constructs a new version based on initial data.
		/// </summary>
		/// <param name="name">Input version name.</param>
		/// <param name="source">Input source data or formula.</param>
		/// <param name="resource">File path to storage or an '@' character when formula.</param>
		/// <param name="rangeUri">Optional file path to column ranges definition.</param>
		public VersionBase(string name, string source, string resource, string rangeUri) : this(name, source, resource)
		{
			_RangeUri = rangeUri;
		}

		/// <summary>
		/// Constructs a new version based on initial data.
		/// </summary>
		/// <param name="name">Input version name.</param>
		/// <param name="source">Input source data or formula.</param>
		/// <param name="resource">File path to storage or an '@' character when formula.</param>
		/// <param name="modifiedBy">Optional account name of user responsible for change.</param>
		/// <param name="modifiedReason">Optional reason for making a change.</param>
		public VersionBase(string name, string source, string resource, string modifiedBy, string modifiedReason) : this(name, source, resource)
		{
			_ModifiedBy = modifiedBy;
			_ModifiedReason = modifiedReason;
		}

		/// <summary>
		/// Constructs a new version based on initial data.
		/// </summary>
		/// <param name="name">Input version name.</param>
		/// <param name="source">Input source data or formula.</param>
		/// <param name="resource">File path to storage or an '@' character when formula.</param>
		/// <param name="rangeUri">Optional file path to column ranges definition.</param>
		/// <param name="modifiedBy">Optional account name of user responsible for change.</param>
		/// <param name="modifiedReason">Optional reason for making a change.</param>
		public VersionBase(string name, string source, string resource, string rangeUri, string modifiedBy, string modifiedReason) : this(name, source, resource, modifiedBy, modifiedReason)
		{
			_RangeUri = rangeUri;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts the contents of the version to an XML string.
		/// </summary>
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>
		/// Populates the contents of the version from an XML string.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary instance and copies it in, so this object keeps its
			// identity. Only the fields assigned in CopyFrom are replaced; Tag keeps its current
			// value, and so does Permission, which is not in the XML or JSON.
			var permission = _Permission;
			CopyFrom(BaseGlobals.ConvertFromXml<VersionBase>(xml));
			_Permission = permission;
		}

		/// <summary>
		/// Converts the contents of the version to a JSON string.
		/// </summary>
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		/// <summary>
		/// Populates the contents of the version from a JSON string.
		/// </summary>
		public virtual void FromJson(string json)
		{
			// Same pattern as FromXml: only the fields assigned in CopyFrom are taken from the
			// parsed JSON.
			var permission = _Permission;
			CopyFrom(BaseGlobals.ConvertFromJson<VersionBase>(json));
			_Permission = permission;
		}

		/// <summary>
		/// Returns a new copy of this version.
		/// </summary>
		public VersionBase Clone()
		{
			// Always creates a plain VersionBase, so for a derived instance the copy carries only
			// the fields that VersionBase.CopyFrom assigns.
			VersionBase version = new VersionBase();
			CopyTo(version);
			return version;
		}

		/// <summary>
		/// Populates the current version with values from supplied version.
		/// </summary>
		/// <param name="version"></param>
		public virtual void CopyFrom(VersionBase version)
		{
			_Id = version.Id;
			_Name = version.Name;
			_Source = version.Source;
			_Resource = version.Resource;
			_ModifiedBy = version.ModifiedBy;
			_ModifiedReason = version.ModifiedReason;
			_ModifiedDate = version.ModifiedDate;
			_RangeUri = version.RangeUri;
			_ParentId = version.ParentId;
			// Only the parent part of the source URI is stored, because the Uri getter appends the
			// current Name to _Uri on every read. Storing the full URI here would give the name
			// twice once it is read back.
			_Uri = ModelUri.GetVersionParentUri(version.Uri);
			// Goes through the property because its setter is protected internal; Permission is
			// XmlIgnore, so it is transient data copied only in memory.
			Permission = version.Permission;
			_Status = version.StatusAsInt;
			_IsArchived = version.IsArchived;
		}

		/// <summary>
		/// Populates supplied version with values from current version.
		/// </summary>
		/// <param name="version"></param>
		public virtual void CopyTo(VersionBase version)
		{
			// Delegates to the target's CopyFrom, so an override on the target decides which
			// fields are taken over.
			version.CopyFrom(this);
		}

		public virtual void ResetIds()
		{
			// Clears only Id; ParentId and every other field stay as they are.
			_Id = 0;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Identifier for the current version
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		/// <summary>
		/// Gets or sets the name of the version.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Gets or sets the storage file path (relative or full) for the version.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public string Resource
		{
			get { return _Resource; }
			set { _Resource = value; }
		}

		/// <summary>
		/// Gets or sets the source name of the version.
		/// </summary>
		/// <remarks>
		/// Value can be formula.
		/// </remarks>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public string Source
		{
			get { return _Source; }
			set { _Source = value; }
		}

		/// <summary>
		/// Gets or sets the name of the user that made the latest change to the version.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}

		/// <summary>
		/// Gets or sets comment from the user that made the latest change to the version.
		/// </summary>
		[XmlElement(IsNullable = true), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public string ModifiedReason
		{
			get { return _ModifiedReason; }
			set { _ModifiedReason = value; }
		}

		/// <summary>
		/// Gets or sets the date the last change was made to the version.
		/// </summary>
		[XmlElement(IsNullable = false), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public DateTime ModifiedDate
		{
			// The getter returns the serializable form and the setter converts to local time, so
			// the stored field always holds the local form.
			get { return CoreGlobals.GetSerializableDateTime(_ModifiedDate); }
			set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
		}

		/// <summary>
		/// Gets or sets the storage file path (relative or full) to the custom range specification for the version.
		/// </summary>
		string IVersionInfo.RangeUri
		{
			// The explicit interface members give IVersionInfo callers read and write access to
			// the protected RangeUri, ParentId and IsArchived properties.
			get { return RangeUri; }
			set { RangeUri = value; }
		}
		/// <summary>
		/// Exposes range URI member internally only
		/// </summary>
		[XmlElement("RangeURI", IsNullable = true), DataMember(Name = "RangeURI"), GdmElement(GdmElementFlags.CanReadWrite)]
		protected string RangeUri
		{
			// Serialized as "RangeURI" in both XML and data contracts, so changing that name
			// breaks reading of stored documents.
			get { return _RangeUri; }
			set { _RangeUri = value; }
		}

		/// <summary>
		/// Gets or sets the identifier for the parent of the version.
		/// </summary>
		/// <remarks>
		/// This is used to establish hierarchical relationships between like versions.
		/// </remarks>
		int IVersionInfo.ParentId
		{
			get { return ParentId; }
			set { ParentId = value; }
		}
		/// <summary>
		/// Exposes parent id member internally only
		/// </summary>
		[XmlElement, DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		protected int ParentId
		{
			get { return _ParentId; }
			set { _ParentId = value; }
		}

		/// <summary>
		/// Gets or sets flag that can hide the version.
		/// </summary>
		bool IVersionInfo.IsArchived
		{
			get { return IsArchived; }
			set { IsArchived = value; }
		}
		/// <summary>
		/// Exposes is archived flag internally only
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		protected bool IsArchived
		{
			get { return _IsArchived; }
			set { _IsArchived = value; }
		}

		/// <summary>
		/// Gets or sets status applied to the version as an integer.
		/// </summary>
		[XmlElement("Status"), DataMember, GdmElement(GdmElementFlags.CanReadWrite)]
		public int StatusAsInt
		{
			// This is the serialized form of the status, written under the element name "Status".
			// The Status and State properties are XmlIgnore and read the same field.
			get { return _Status; }
			set { _Status = value; }
		}

		/// <summary>
		/// Gets or sets status applied to the version.
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.CanReadWrite)]
		public VersionStatus Status
		{
			// The cast does not validate, so any integer read from storage comes back as a
			// VersionStatus value, named or not.
			get { return (VersionStatus)_Status; }
			set { _Status = (int)value; }
		}

		/// <summary>
		/// Sets current status applied to the version given a supplied mask and state.
		/// </summary>
		public void SetStatus(VersionStatus mask, bool state)
		{
			// Sets or clears only the mask bits and leaves every other bit in _Status as it was.
			// With status 1 and mask 4, a true state gives 5, and a false state gives 1 & ~4 = 1.
			_Status = state ? _Status | (int)mask : _Status & ~(int)mask;
		}

		/// <summary>
		/// Gets the status text of the version.
		/// </summary>
		public string StatusText
		{
			get { return $"Quality: {Status.GetStatusText()}"; }
		}

		/// <summary>
		/// Gets or sets state applied to the version.
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.CanReadWrite)]
		public VersionState State
		{
			get { return Status.GetVersionState(); }
			// State and Status share the single _Status field. The setter changes the state part
			// of the current status and writes the whole value back, so the other status bits
			// survive.
			set { _Status = (int)Status.SetVersionState(value); }
		}

		/// <summary>
		/// Gets or sets the unique URI for the version.
		/// </summary>
		/// <remarks>
		/// This setter is just disbursing changes to storage, the only attribute of the URI used as the official path is the name of the version.
		/// </remarks>
		[XmlIgnore, GdmElement(GdmElementFlags.CanReadWrite)]
		public string Uri
		{
			// Built on every read from the stored parent part plus the current Name, so renaming a
			// version changes its Uri. The setter stores its value as given, while CopyFrom stores
			// only the parent part.
			get { return ModelUri.GetVersionUri(_Uri, _Name); }
			set { _Uri = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="Permission">permissions value flag</see> applied to the version.
		/// </summary>
		Permission IPermission.Permission
		{
			// Through the interface any holder can set the permission, while the class property's
			// setter is limited to protected internal callers.
			get { return Permission; }
			set { Permission = value; }
		}

		/// <summary>
		/// Exposes permission only internally
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.CanReadOnly)]
		public Permission Permission
		{
			get { return _Permission; }
			protected internal set { _Permission = value; }
		}

		/// <summary>
		/// Gets or sets a string description of the rights for the current <see cref="User">user</see> to access this entity.
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.CanReadWrite)]
		public string PermissionText
		{
			get { return Permission.GetPermissionText(); }
		}

		/// <summary>
		/// Determines if there is write access for the supplied permission
		/// </summary>
		public bool HasPermission(Permission permission)
		{
			// True only when every bit of the supplied value is present, so a combined flag needs
			// all of its parts. A zero value always returns true.
			return (Permission & permission) == permission;
		}

		/// <summary>
		/// Type of object attached to this <see cref="VersionBase"/> to aid GDM adapter integrations - this information is not retained during save, file-system, or other storage transfers.
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

		/// <summary>
		/// Determines if the version is based on a formula (true) OR is describing a location for data to be sourced and uploaded (false).
		/// </summary>
		public bool IsFormula => IsSourceFormula(_Source);

		/// <summary>
		/// Determines if the version is a dated BACKUP copy.
		/// </summary>
		public bool IsDatedCopy => BaseGlobals.IsDatedCopyVersionName(Name);

		/// <summary>
		/// Determines if the version has a RESERVED name.
		/// </summary>
		public bool IsSpecialCopy => BaseGlobals.IsReservedVersionName(Name);

		/// <summary>
		/// Determines if the version is not a reserved or backup copy.
		/// </summary>
		public bool IsFinalCopy => !IsDatedCopy && !IsSpecialCopy;

		/// <summary>
		/// Gets the <see cref="OriginKind">source</see> of this version.
		/// </summary>
		/// <remarks>
		/// This read-only property is used to determine what kind of adapter should be in play when fetching data related to this version.
		/// </remarks>
		public virtual OriginKind Origin => OriginKind.None;

		#endregion

		#region Public Methods

		/// <summary>
		/// Determines if the version is based on a formula (true) OR is describing a location for data to be sourced and uploaded (false).
		/// </summary>
		public static bool IsSourceFormula(string source)
		{
			// A source counts as a formula when InStr reports a semicolon, carriage return or line
			// feed at a position above zero. The '@' marker in Resource plays no part in this
			// test.
			return source.InStr(";") > 0 || source.InStr("\r") > 0 || source.InStr("\n") > 0;
		}

		/// <summary>
		/// Returns the URI of the version.
		/// </summary>
		public override string ToString()
		{
			return Uri;
		}

		#endregion
	}

	/// <summary>
	/// Represents a collection of <see cref="VersionInfo">version</see> objects.
	/// </summary>
	[Serializable, Guid("B15E95F0-7AD9-4bd0-A366-52794A39C38F"), ComDefaultInterface(typeof(_VersionInfos)), ClassInterface(ClassInterfaceType.None)]
	public class VersionInfos : Entities<VersionInfos, VersionInfo>, _VersionInfos
	{
		#region COM Compatibility

		/// <summary>
		/// COM clients see only the _VersionInfos interface because of ClassInterfaceType.None, so
		/// each member here forwards to the matching collection method to keep both paths alike.
		/// </summary>
		System.Collections.IEnumerator _VersionInfos.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The array is taken by ref to fit the COM signature; it is only read and never
		/// reassigned.
		/// </summary>
		void _VersionInfos.FromArray(ref VersionInfo[] versions)
		{
			FromArray(versions);
		}

		void _VersionInfos.AddRange(VersionInfos versions)
		{
			AddRange(versions);
		}

		void _VersionInfos.InsertRange(int index, VersionInfos versions)
		{
			InsertRange(index, versions);
		}

		VersionInfos _VersionInfos.GetRange(int index, int count)
		{
			// Wrapped in a new VersionInfos so COM receives the collection type its interface
			// declares.
			return new VersionInfos(GetRange(index, count));
		}

		Int32Collection _VersionInfos.GetIds()
		{
			// The Id sequence is copied into an Int32Collection so COM gets a concrete collection
			// type.
			return new Int32Collection(this.GetIds());
		}

		StringCollection _VersionInfos.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		VersionInfo[] _VersionInfos.ToArray()
		{
			return ToArray();
		}

		bool _VersionInfos.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _VersionInfos.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _VersionInfos.Reverse()
		{
			Reverse();
		}

		void _VersionInfos.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _VersionInfos.Remove(VersionInfo version)
		{
			Remove(version);
		}

		#endregion

		#region Construction

		/// <summary>
		/// Creates a new <see cref="VersionInfos"/> instance.
		/// </summary>
		public VersionInfos() : base(30)
		{
		}

		/// <summary>
		/// Creates a new <see cref="VersionInfos"/> instance.
		/// </summary>
		/// <param name="capacity">Initial size of the collection.</param>
		public VersionInfos(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// Creates a new <see cref="VersionInfos"/> instance initialized with a range of <see cref="VersionInfos">versions</see>.
		/// </summary>
		/// <param name="versions"><see cref="VersionInfos">Versions</see> to load into collection.</param>
		public VersionInfos(IEnumerable<VersionInfo> versions) : base(versions)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Comparison function used for sorting this collection by a predefined sort method.
		/// </summary>
		protected override int Compare(VersionInfo x, VersionInfo y)
		{
			// Any sort method not listed falls back to Name. All string keys compare ordinally
			// ignoring case, and string.Compare orders a null before any string.
			switch (SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.ModifiedDate:
					// The getter converts the stored date on each call, so the comparison works on
					// the serializable form.
					return x.ModifiedDate.CompareTo(y.ModifiedDate);
				case SortByMethod.Uri:
					// Uri is rebuilt on each call, so sorting by Uri composes the URI for both
					// elements of every comparison.
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ModifiedBy:
					return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied ID.
		/// </summary>
		/// <param name="id">The unique id of the member to find in the collection</param>
		/// <returns>Returns the first matching member, or NULL if nothing found.</returns>
		public VersionInfo Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied name.
		/// </summary>
		/// <param name="name">String containing description of member to find in the collection.</param>
		/// <returns>Returns the first matching member, or NULL if nothing found.</returns>
		public VersionInfo Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied property.
		/// </summary>
		/// <param name="expression">Expression to find in the collection that is typed contextually based on the "find-by" method.</param>
		/// <param name="findBy">Type of search expression to apply to find a property.</param>
		/// <param name="excludeId">ID its of version being excluded.</param>
		/// <param name="ignoreCase">Determines if find should respect character case - not using OrdinalIgnoreCase by default since it's applied internally.</param>
		/// <returns>Returns the first matching property, or NULL if nothing found.</returns>
		/// <remarks>
		/// This version of the Find function will locate any <paramref name="expression"/> type supplied based on the various find methods.
		/// </remarks>
		public override VersionInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// excludeId is not applied for Id searches. The expression is converted once
					// per element, so an expression that cannot convert throws on a non-empty
					// collection and returns null on an empty one.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					// string.Compare with a bool is culture-sensitive rather than ordinal. The
					// default excludeId of int.MinValue excludes no version unless one carries
					// that Id.
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					// Any other find method is routed to an Id search when the expression is
					// numeric and to a Name search otherwise. Both of those cases are handled
					// above, so the recursion ends after one step.
					return Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		/// <summary>
		/// Resets identifiers for each version.
		/// </summary>
		public virtual void ResetIds()
		{
			// Resets only the Id of each element; the collection and its order stay unchanged.
			this.ForEach(p => p.ResetIds());
		}

		#endregion

		#region Operators

		/// <summary>
		/// Gets an <see cref="VersionInfo"/> with the specified name.
		/// </summary>
		public VersionInfo this[string name] => Find(name);

		// Overload needed because Id conflicts with other overloads

		/// <summary>
		/// Removes the first occurrence of an item with the specified identifier.
		/// </summary>
		public void Remove(int id)
		{
			// Name lookups ignore case, so removing "abc" removes the first version named "ABC" as
			// well.
			Remove(Find(id));
		}

		/// <summary>
		/// Removes the first occurrence of an item with the specified name.
		/// </summary>
		public void Remove(string name)
		{
			Remove(Find(name));
		}

		/// <summary>
		/// Determines whether an element is in the collection by item id.
		/// </summary>
		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		/// <summary>
		/// Determines whether an element is in the collection by item name.
		/// </summary>
		public bool Contains(string name)
		{
			// True for any name equal to the argument when case is ignored.
			return Find(name) != null;
		}

		#endregion
	}

	/// <summary>
	/// Represents a collection of <see cref="Version">version</see> objects.
	/// </summary>
	[Serializable, Guid("8DCF620E-7DA2-4a5f-B9FA-5CB1B83D4E8F"), ComDefaultInterface(typeof(_Versions)), ClassInterface(ClassInterfaceType.None)]
	public class Versions : Entities<Versions, Version>, _Versions
	{
		#region COM Compatibility

		System.Collections.IEnumerator _Versions.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The array is taken by ref to fit the COM signature; it is only read and never
		/// reassigned.
		/// </summary>
		void _Versions.FromArray(ref Version[] versions)
		{
			FromArray(versions);
		}

		void _Versions.AddRange(Versions versions)
		{
			AddRange(versions);
		}

		void _Versions.InsertRange(int index, Versions versions)
		{
			InsertRange(index, versions);
		}

		Versions _Versions.GetRange(int index, int count)
		{
			// Wrapped in a new Versions so COM receives the collection type its interface
			// declares.
			return new Versions(GetRange(index, count));
		}

		Int32Collection _Versions.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _Versions.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		Version[] _Versions.ToArray()
		{
			return ToArray();
		}

		bool _Versions.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _Versions.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _Versions.Reverse()
		{
			Reverse();
		}

		void _Versions.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _Versions.Remove(Version version)
		{
			Remove(version);
		}

		#endregion

		#region Construction

		/// <summary>
		/// Creates a new <see cref="Versions"/> instance.
		/// </summary>
		public Versions() : base(30)
		{
		}

		/// <summary>
		/// Creates a new <see cref="Versions"/> instance.
		/// </summary>
		/// <param name="capacity">Initial size of the collection.</param>
		public Versions(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// Creates a new <see cref="Versions"/> instance initialized with a range of <see cref="VersionInfos">versions</see>.
		/// </summary>
		/// <param name="versions"><see cref="VersionInfos">Versions</see> to load into collection.</param>
		public Versions(IEnumerable<Version> versions) : base(versions)
		{
		}

		/// <summary>
		/// Creates a new <see cref="Versions"/> instance initialized with a range of <see cref="VersionInfo">versions</see>.
		/// </summary>
		/// <param name="versions"><see cref="VersionInfo">Versions</see> to load into collection.</param>
		public Versions(IEnumerable<VersionInfo> versions) : base(versions.Select(tenor => new Version(tenor)))
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Comparison function used for sorting this collection by a predefined sort method.
		/// </summary>
		protected override int Compare(Version x, Version y)
		{
			// Same ordering rules as VersionInfos: any unlisted sort method falls back to Name,
			// and strings compare ordinally ignoring case.
			switch (SortBy)
			{
				case SortByMethod.Id:
					return x.Id.CompareTo(y.Id);
				case SortByMethod.ModifiedDate:
					return x.ModifiedDate.CompareTo(y.ModifiedDate);
				case SortByMethod.Uri:
					return string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
				case SortByMethod.ModifiedBy:
					return string.Compare(x.ModifiedBy, y.ModifiedBy, StringComparison.OrdinalIgnoreCase);
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied ID.
		/// </summary>
		/// <param name="id">The unique id of the member to find in the collection</param>
		/// <returns>Returns the first matching member, or NULL if nothing found.</returns>
		public Version Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied name.
		/// </summary>
		/// <param name="name">String containing description of member to find in the collection.</param>
		/// <returns>Returns the first matching member, or NULL if nothing found.</returns>
		public Version Find(
			string name
			)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Finds the first occurrence of a property within this list based on the supplied property.
		/// </summary>
		/// <param name="expression">Expression to find in the collection that is typed contextually based on the "find-by" method.</param>
		/// <param name="findBy">Type of search expression to apply to find a property.</param>
		/// <param name="excludeId">ID its of version being excluded.</param>
		/// <param name="ignoreCase">Determines if find should respect character case - not using OrdinalIgnoreCase by default since it's applied internally.</param>
		/// <returns>Returns the first matching property, or NULL if nothing found.</returns>
		/// <remarks>
		/// This version of the Find function will locate any <paramref name="expression"/> type supplied based on the various find methods.
		/// </remarks>
		public override Version Find(
			object expression, 
			FindByMethod findBy, 
			int excludeId = int.MinValue, 
			bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					// excludeId is not applied for Id searches, and an expression that cannot
					// convert throws only when there is an element to test.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				case FindByMethod.Name:
					return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				case FindByMethod.Uri:
					return this.FirstOrDefault(p => string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
				default:
					// Numeric expressions go to an Id search and all others to a Name search; both
					// are handled above, so the recursion ends after one step.
					return Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		/// <summary>
		/// Creates a new copy of the versions.
		/// </summary>
		public override Versions Clone()
		{
			// Each element is cloned with Clone(true) before it goes into the new collection.
			return new Versions(this.Select(p => p.Clone(true)));
		}

		/// <summary>
		/// Creates a new <see cref="VersionInfos">collection</see> from the collection of <see cref="Versions">versions</see>.
		/// </summary>
		public VersionInfos ToVersionInfos()
		{
			// The cast makes the Clone declared for VersionInfo apply, so the new collection holds
			// VersionInfo objects.
			return new VersionInfos(this.Select(p => ((VersionInfo)p).Clone()));
		}

		/// <summary>
		/// Resets identifiers for each version.
		/// </summary>
		public virtual void ResetIds()
		{
			// Resets only the Id of each element; the collection and its order stay unchanged.
			this.ForEach(p => p.ResetIds());
		}

		#endregion

		#region Operators

		/// <summary>
		/// Gets an <see cref="Version"/> with the specified name.
		/// </summary>
		public Version this[string name] => Find(name);

		// Overload needed because Id conflicts with other overloads

		/// <summary>
		/// Removes the first occurrence of an item with the specified identifier.
		/// </summary>
		public void Remove(int id)
		{
			Remove(Find(id));
		}

		/// <summary>
		/// Removes the first occurrence of an item with the specified name.
		/// </summary>
		public void Remove(string name)
		{
			// Name lookups ignore case, so only the first case-insensitive match is removed.
			Remove(Find(name));
		}

		/// <summary>
		/// Determines whether an element is in the collection by item id.
		/// </summary>
		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		/// <summary>
		/// Determines whether an element is in the collection by item name.
		/// </summary>
		public bool Contains(string name)
		{
			return Find(name) != null;
		}

		#endregion
	}
}
