/*
 * Defines serializable entity types, each with a typed collection: facts, rule expander
 * categories, expander lines and expanders, plus extension methods that read rule package rights
 * from a PolicyControl. Each collection derives from Entities and implements its COM-facing
 * interface explicitly, with every member forwarding to the inherited list operation. Each
 * collection supplies a Compare for sorting and a Find override for lookup by name, by Id or both.
 * Each entity funnels Clone, FromXml and FromJson through CopyFrom, so one field list decides what
 * survives a copy or a round trip. A category owns a RuleExpanders list, whose expanders hold
 * lines that can point back to their expander through Parent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.Net.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Resources;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.Intelligence.API {
	/// <summary>
	/// VeldeliaFacts is a list of facts keyed by Name alone: it has no Id lookup and sorts by
	/// ordinal, case-sensitive name comparison.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[Guid("36E27AE3-8870-4ABD-B89A-33EEB51D460D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_VeldeliaFacts))]
	public class VeldeliaFacts : Entities<VeldeliaFacts, VeldeliaFact>, _VeldeliaFacts
	{
		#region Construction

		/// <summary>
		/// The parameterless constructor passes 10 to the base, the same value a caller could give
		/// through the capacity overload.
		/// </summary>
		public VeldeliaFacts() : base(10) { }
		public VeldeliaFacts(int capacity) : base(capacity) { }
		public VeldeliaFacts(IEnumerable<VeldeliaFact> facts) : base(facts) { }

		#endregion

		#region IEnumerable interface

		/// <summary>
		/// Explicit interface members like this one only forward to the inherited list operations,
		/// so the COM-facing interface and the .NET surface share one implementation.
		/// </summary>
		IEnumerator _VeldeliaFacts.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IVeldeliaFacts interface

		void _VeldeliaFacts.FromArray(ref VeldeliaFact[] facts)
		{
			FromArray(facts);
		}

		VeldeliaFact [] _VeldeliaFacts.ToArray()
		{
			return ToArray();
		}

		void _VeldeliaFacts.AddRange(VeldeliaFacts facts)
		{
			AddRange(facts);
		}

		void _VeldeliaFacts.InsertRange(int index, VeldeliaFacts facts)
		{
			InsertRange(index, facts);
		}

		VeldeliaFacts _VeldeliaFacts.GetRange(int index, int count)
		{
			// The base range is wrapped in a new VeldeliaFacts so the interface returns the typed
			// collection rather than a bare sequence.
			return new VeldeliaFacts(GetRange(index, count));
		}

		bool _VeldeliaFacts.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex,toIndex);
		}

		void _VeldeliaFacts.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _VeldeliaFacts.Reverse()
		{
			Reverse();
		}

		void _VeldeliaFacts.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _VeldeliaFacts.Remove(VeldeliaFact fact)
		{
			Remove(fact);
		}

		#endregion

		#region Base class overrides

		// Methods

		protected override int Compare(VeldeliaFact x, VeldeliaFact y)
		{
			// Can only sort by name
			return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
		}

		/// <summary>
		/// Goes through the general Find with FindByMethod.Name and the default ignoreCase of true,
		/// so "Price" and "price" find the same fact.
		/// </summary>
		public VeldeliaFact Find(string name)
		{
			// Search by various
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// The match is on Name whatever findBy and excludeId hold; expression becomes text through
		/// Convert.ToString, and the first fact in list order whose name compares equal is
		/// returned, or null when none does.
		/// </summary>
		public override VeldeliaFact Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Find it
			return (from p in this where String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 select p).FirstOrDefault();
		}

		/// <summary>
		/// The fact is looked up by name first, so the first case-insensitive match is the one
		/// handed to Remove.
		/// </summary>
		public void Remove(string name)
		{
			Remove(Find(name));
		}

		/// <summary>
		/// True when any fact's name matches case-insensitively.
		/// </summary>
		public bool Contains(string name)
		{
			return Find(name) != null;
		}

		#endregion
	}

	/// <summary>
	/// Carries three strings, Name, ClassName and Uri, that go to XML, JSON and data contracts; Tag
	/// exists only in memory.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(false)]
	[XmlType(Namespace="java:com.lorvidex.intelligence")]
	[Guid("B353418D-4334-4DBA-AB70-674EA3D2BCDA")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_VeldeliaFact))]
	public class VeldeliaFact : IEntity<VeldeliaFact>, _VeldeliaFact
		{
		#region Methods
		// Serialization

		public virtual string ToXml()
		{
			// Serialization is handed to BaseGlobals; the From methods deserialize into a fresh
			// object and copy its fields into this one, so the instance itself is kept.
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<VeldeliaFact>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<VeldeliaFact>(json));
		}

		public VeldeliaFact Clone()
		{
			// Clone builds an empty fact and lets CopyTo fill it, which ends in CopyFrom, so the
			// copied fields are exactly those CopyFrom lists; Tag is not among them.
			var atts = new VeldeliaFact();
			CopyTo(atts);
			return atts;
		}

		/// <summary>
		/// Copies Uri, Name and ClassName by assignment; as strings are immutable, the copy shares
		/// nothing mutable with the source.
		/// </summary>
		public virtual  void CopyFrom(VeldeliaFact fact)
		{
			_Uri = fact.Uri;
			_Name = fact.Name;
			_ClassName = fact.ClassName;
		}

		public virtual  void CopyTo(VeldeliaFact fact)
		{
			// CopyTo runs CopyFrom on the target, keeping one field list for both directions.
			fact.CopyFrom(this);
		}

		#endregion

		#region Properties
		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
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

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string ClassName
		{
			get
			{
				return _ClassName;
			}
			set
			{
				_ClassName = value;
			}
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string Uri
		{
			get
			{
				return _Uri;
			}
			set
			{
				_Uri = value;
			}		
		}

		public override string ToString()
		{
			// Renders ClassName followed by Uri in parentheses, so ClassName "Order" and Uri "u1"
			// give "Order(u1)"; Name is not shown.
			return String.Format("{0}({1})", ClassName, Uri);
		}

		/// <summary>
		/// Tag is XmlIgnore, its field is NonSerialized and it has no DataMember, so it is left out
		/// of XML, binary and data-contract output.
		/// </summary>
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

		#region Fields
		
		string _Name;
		string _ClassName;
		string _Uri;
		
		[NonSerialized] 
		Object _Tag;

		#endregion
	}

	/// <summary>
	/// Extension methods that answer yes or no on rights over rule packages for a PolicyControl.
	/// </summary>
	[ComVisible(false)]
	public static  class GiqGlobals
	{
		#region Policy Control extensions

		/// <summary>
		/// Delete right is a single flag test on the mask from GetRulePermissions.
		/// </summary>
		public static bool CanDeleteRulePackages(this PolicyControl control)
		{
			return GetRulePermissions(control).HasFlag(Permission.Delete);
		}

		public static bool CanRollbackRulePackages(this PolicyControl control)
		{
			// Rollback is granted exactly when delete is, since it calls the delete check.
			return control.CanDeleteRulePackages();
		}

		public static bool CanUpdateRulePackages(this PolicyControl control)
		{
			return GetRulePermissions(control).HasFlag(Permission.Write);
		}

		public static bool CanCreateRulePackages(this PolicyControl control)
		{
			// Rights on rule packages are the Base flags: Delete, Write (update) and Create.
			return GetRulePermissions(control).HasFlag(Permission.Create);
		}

		static Permission GetRulePermissions(this PolicyControl control)
		{
			return control.GetPermission("rule://*", true);
		}
		#endregion
	}
	/// <summary>
	/// Categories can be looked up by Id or by name and sorted either way, depending on SortBy.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[Guid("E5166C9E-5A97-4B6E-B0D0-B9E8EC10A7DF")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuleExpanderCategories))]
	public class RuleExpanderCategories : Entities<RuleExpanderCategories, RuleExpanderCategory>, _RuleExpanderCategories
	{
		#region Construction

		public RuleExpanderCategories() : base(10) { }
		public RuleExpanderCategories(int capacity) : base(capacity) { }
		public RuleExpanderCategories(IEnumerable<RuleExpanderCategory> categories) : base(categories) { }

		#endregion

		#region  IEnumerable interface

		IEnumerator _RuleExpanderCategories.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IRuleExpanderCategories interface

		void _RuleExpanderCategories.FromArray(ref RuleExpanderCategory [] categories)
		{
			FromArray(categories);
		}

		RuleExpanderCategory [] _RuleExpanderCategories.ToArray()
		{
			return ToArray();
		}

		void _RuleExpanderCategories.AddRange(RuleExpanderCategories categories)
		{
			AddRange(categories);
		}

		void _RuleExpanderCategories.InsertRange(int index, RuleExpanderCategories categories)
		{
			InsertRange(index, categories);
		}

		RuleExpanderCategories _RuleExpanderCategories.GetRange(int index, int count)
		{
			return new RuleExpanderCategories(GetRange(index, count));
		}

		/// <summary>
		/// The base GetIds result is copied into an Int32Collection for the interface.
		/// </summary>
		Int32Collection _RuleExpanderCategories.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		bool _RuleExpanderCategories.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _RuleExpanderCategories.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _RuleExpanderCategories.Reverse()
		{
			Reverse();
		}

		void _RuleExpanderCategories.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _RuleExpanderCategories.Remove(RuleExpanderCategory category)
		{
			Remove(category);
		}

		#endregion

		#region Base class overrides

		/// <summary>
		/// Unless SortBy is SortByMethod.Value, categories sort by name, ordinal and
		/// case-insensitive, so "alpha" comes before "Beta"; with Value they sort by ascending Id.
		/// </summary>
		protected override int Compare(RuleExpanderCategory x, RuleExpanderCategory y)
		{
			// Default sort works differently
			if (SortBy != SortByMethod.Value)
			{
				// Sort by just the name
				return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}

			// Comparison is by id
			return x.Id.CompareTo(y.Id);
		}

		/// <summary>
		/// The int is passed as the expression, which Find turns back with Convert.ToInt32.
		/// </summary>
		public RuleExpanderCategory Find(int id)
		{
			// Search by various
			return Find(id, FindByMethod.Id);
		}

		public RuleExpanderCategory Find(string name)
		{
			// Search by various
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Dispatches on findBy: Id compares Convert.ToInt32(expression) with each Id; Name
		/// compares text, honours ignoreCase and skips the entry whose Id equals excludeId; any
		/// other method picks Id when Information.IsNumeric accepts expression and Name otherwise,
		/// then calls itself again. Each branch returns the first match or null.
		/// </summary>
		public override RuleExpanderCategory Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Find it
			switch(findBy)
			{
				case FindByMethod.Id:
					return (from p in this where p.Id == Convert.ToInt32(expression) select p).FirstOrDefault();
				case FindByMethod.Name:
					// excludeId defaults to Int32.MinValue, so by default no ordinary Id is
					// skipped; passing a category's own Id finds a different category with the
					// same name.
					return (from p in this where String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId select p).FirstOrDefault();
				default:
					// For example "42" is numeric, so the search reruns as an Id lookup for 42,
					// while "Pricing" reruns as a name lookup; the call does not loop because both
					// of those methods are handled above.
					return Find(expression, Information.IsNumeric(expression)? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
			}
		}

		/// <summary>
		/// Removes the first category with that Id, found through Find.
		/// </summary>
		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}
		#endregion
	}

	/// <summary>
	/// A versioned, named category that owns a RuleExpanders collection and records who changed it,
	/// when and why, plus a version number and version state.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(false)]
	[XmlType(Namespace="java:com.lorvidex.intelligence")]
	[Guid("5F925DF9-C992-4f6a-B51D-84D72392119F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuleExpanderCategory))]
	public class RuleExpanderCategory : IEntity<RuleExpanderCategory>, IId, IReadOnlyId, _RuleExpanderCategory
	{
		#region Construction
		
		public RuleExpanderCategory()
		{
		}

		/// <summary>
		/// Only Name is set; Id stays 0 and RuleExpanders starts as the empty list from its field
		/// initializer.
		/// </summary>
		public RuleExpanderCategory(string name)
		{
			_Name = name;
		}

		#endregion

		#region Methods
		// Serialization

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RuleExpanderCategory>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RuleExpanderCategory>(json));
		}

		public RuleExpanderCategory Clone()
		{
			// Clone goes through CopyFrom, so the new category gets its own cloned expander list
			// rather than sharing the source's.
			var atts = new RuleExpanderCategory();
			CopyTo(atts);
			return atts;
		}

		public virtual  void CopyFrom(RuleExpanderCategory category)
		{
			_Id = category.Id;
			_Name = category.Name;
			_Description = category.Description;
			_Details = category.Details;
			_Version = category.Version;
			_VersionState = category.VersionState;
			_ModifiedDate = category.ModifiedDate;
			_ModifiedBy = category.ModifiedBy;
			_ModifiedReason = category.ModifiedReason;
			// A source whose list is null or empty gives this category a fresh empty list, so
			// after a copy RuleExpanders is never null; a non-empty list is cloned through
			// RuleExpanders.Clone.
			RuleExpanders = category.HasRuleExpanders? category.RuleExpanders.Clone() : new RuleExpanders();
		}

		public virtual  void CopyTo(RuleExpanderCategory category)
		{
			category.CopyFrom(this);
		}

		#endregion

		#region Properties
		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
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

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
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

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string Details
		{
			get
			{
				return _Details;
			}
			set
			{
				_Details = value;
			}		
		}

		/// <summary>
		/// Unlike the other data properties this one is marked GdmElement without IsReadOnly; its
		/// setter stores whatever it is given, null included.
		/// </summary>
		[GdmElement]
		[DataMember, XmlElement]
		public RuleExpanders RuleExpanders
		{
			get
			{
				return _RuleExpanders;
			}
			set
			{
				_RuleExpanders = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement]
		public DateTime ModifiedDate
		{
			get
			{
				// Reading passes the stored value through GetSerializableDateTime and writing
				// through GetLocalDateTime, so a value set and read back has been converted both
				// ways.
				return _ModifiedDate.GetSerializableDateTime();
			}
			set
			{
				_ModifiedDate = value.GetLocalDateTime();
			}		
		}
		
		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string ModifiedBy
		{
			get
			{
				return _ModifiedBy;
			}
			set
			{
				_ModifiedBy = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string ModifiedReason
		{
			get
			{
				return _ModifiedReason;
			}
			set
			{
				_ModifiedReason = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement]
		public int Version
		{
			get
			{
				return _Version;
			}
			set
			{
				_Version = value;
			}
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement]
		public int VersionState
		{
			get
			{
				return _VersionState;
			}
			set
			{
				_VersionState = value;
			}
		}
		
		/// <summary>
		/// True only when the list exists and holds at least one expander; CopyFrom uses this to
		/// choose between cloning and a fresh list.
		/// </summary>
		[XmlIgnore]
		public bool HasRuleExpanders
		{
			get
			{
				return _RuleExpanders != null && _RuleExpanders.Count > 0;
			}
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

		#region Base class overrides

		/// <summary>
		/// Lists each expander as "Dsl = Drl" followed by its lines as "- Dsl = Drl", one per text
		/// line: an expander "a" = "b" with one line "c" = "d" yields "a = b" then "- c = d". With
		/// no expanders the result is empty.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach(var expander in RuleExpanders)
			{
				sb.AppendLine(expander.Dsl + " = "  + expander.Drl);
				foreach(var line in expander.Lines)
				{
					sb.AppendLine("- " + line.Dsl + " = "  + line.Drl);
				}
			}
			return sb.ToString();
		}
		#endregion

		#region Fields

		/// <summary>
		/// Initialised here so a category made by either constructor starts with an empty, non-null
		/// list.
		/// </summary>
		RuleExpanders _RuleExpanders = new RuleExpanders();

		int _Id;
		string _Name;
		string _Description;
		string _Details;
		int _Version;
		int _VersionState;
		DateTime _ModifiedDate;
		string _ModifiedBy;
		string _ModifiedReason;

		[NonSerialized] 
		Object _Tag;

		#endregion
	}

	/// <summary>
	/// Lines are found and sorted only by Id; the parameterless constructor passes 30 to the base
	/// instead of the 10 used by the other collections.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[Guid("D2DC00E6-DAE6-4DD6-90B4-7FA9727ECE46")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuleExpanderLines))]
	public class RuleExpanderLines : Entities<RuleExpanderLines, RuleExpanderLine>, _RuleExpanderLines
	{
		#region Construction

		public RuleExpanderLines() : base(30) { }
		public RuleExpanderLines(int capacity) : base(capacity) { }
		public RuleExpanderLines(IEnumerable<RuleExpanderLine> lines) : base(lines) { }

		#endregion

		#region  IEnumerable interface

		IEnumerator _RuleExpanderLines.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IRuleExpanderLines interface

		void _RuleExpanderLines.FromArray(ref RuleExpanderLine [] lines)
		{
			FromArray(lines);
		}

		RuleExpanderLine [] _RuleExpanderLines.ToArray()
		{
			return ToArray();
		}

		void _RuleExpanderLines.AddRange(RuleExpanderLines lines)
		{
			AddRange(lines);
		}

		void _RuleExpanderLines.InsertRange(int index, RuleExpanderLines lines)
		{
			InsertRange(index, lines);
		}

		RuleExpanderLines _RuleExpanderLines.GetRange(int index, int count)
		{
			return new RuleExpanderLines(GetRange(index, count));
		}

		Int32Collection _RuleExpanderLines.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		bool _RuleExpanderLines.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _RuleExpanderLines.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _RuleExpanderLines.Reverse()
		{
			Reverse();
		}

		void _RuleExpanderLines.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _RuleExpanderLines.Remove(RuleExpanderLine line)
		{
			Remove(line);
		}

		#endregion

		#region Base class overrides

		/// <summary>
		/// Ascending Id; Dsl and Drl play no part in the order.
		/// </summary>
		protected override int Compare(RuleExpanderLine x, RuleExpanderLine y)
		{
			// Comparison is by id
			return x.Id.CompareTo(y.Id);
		}

		public RuleExpanderLine Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}
		/// <summary>
		/// Treats expression as an Id whatever findBy says, converting it with Convert.ToInt32, and
		/// returns the first line with that Id or null; excludeId and ignoreCase have no effect.
		/// </summary>
		public override RuleExpanderLine Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Find it
			return (from p in this where p.Id == Convert.ToInt32(expression) select p).FirstOrDefault();
		}

		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		#endregion
	}

	/// <summary>
	/// One line of an expander, pairing Dsl text with Drl text, with an Object string and a
	/// reference to the expander it belongs to.
	/// </summary>
	[Serializable]
	[DataContract]
	[ComVisible(false)]
	[XmlType(Namespace="java:com.lorvidex.intelligence")]
	[Guid("8933FE8C-A5B0-4CA6-B07A-CE94DC8AFA0F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuleExpanderLine))]
	public class RuleExpanderLine : IEntity<RuleExpanderLine>, IId, IReadOnlyId, _RuleExpanderLine
	{
		#region Construction
		
		public RuleExpanderLine()
		{
		}

		#endregion

		#region Methods
		// Serialization

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RuleExpanderLine>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RuleExpanderLine>(json));
		}

		public RuleExpanderLine Clone()
		{
			var atts = new RuleExpanderLine();
			CopyTo(atts);
			return atts;
		}

		public virtual  void CopyFrom(RuleExpanderLine line)
		{
			// Dsl and Drl are read through their getters, so a null in the source arrives here as
			// an empty string; Parent and Tag are not copied, so a clone has no parent.
			_Id = line.Id;
			_Dsl = line.Dsl;
			_Drl = line.Drl;
			_Object = line.Object;
		}

		public virtual  void CopyTo(RuleExpanderLine line)
		{
			line.CopyFrom(this);
		}

		#endregion

		#region Properties
		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement]
		public int Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string Dsl
		{
			get
			{
				// A null value reads back as an empty string, so callers and ToString never see
				// null, while the setter still stores null.
				return _Dsl ?? String.Empty;
			}
			set
			{
				_Dsl = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string Drl
		{
			get
			{
				return _Drl ?? String.Empty;
			}
			set
			{
				_Drl = value;
			}		
		}

		[GdmElement(GdmElementFlags.IsReadOnly)]
		[DataMember, XmlElement(IsNullable=true)]
		public string Object
		{
			get
			{
				return _Object;
			}
			set
			{
				_Object = value;
			}		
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

		/// <summary>
		/// Parent is XmlIgnore and has no DataMember, and CopyFrom leaves it alone, so FromXml and
		/// FromJson keep whatever parent the instance already had.
		/// </summary>
		[XmlIgnore]
		public RuleExpander Parent
		{
			get
			{
				return _Parent;
			}
			set
			{
				_Parent = value;
			}		
		}

		#endregion

		#region Base class overrides

		public override string ToString()
		{
			// Shows only the Dsl text, empty when none is set.
			return Dsl;
		}

		#endregion

		#region Fields

		int _Id;
		string _Dsl;
		string _Drl;
		string _Object;
		
		[NonSerialized] 
		Object _Tag;

		RuleExpander _Parent;

		#endregion
	}

	/// <summary>
	/// Expanders are found and sorted only by Id.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[Guid("B14701B5-1FC3-46C7-86ED-F9BC0EFCE312")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuleExpanders))]
	public class RuleExpanders : Entities<RuleExpanders, RuleExpander>, _RuleExpanders
	{
		#region Construction

		public RuleExpanders() : base(10) { }
		public RuleExpanders(int capacity) : base(capacity) { }
		public RuleExpanders(IEnumerable<RuleExpander> rules) : base(rules) { }

		#endregion

		#region  IEnumerable interface

		IEnumerator _RuleExpanders.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region IRuleExpanders interface

		void _RuleExpanders.FromArray(ref RuleExpander [] rules)
		{
			FromArray(rules);
		}

		RuleExpander [] _RuleExpanders.ToArray()
		{
			return ToArray();
		}

		void _RuleExpanders.AddRange(RuleExpanders rules)
		{
			AddRange(rules);
		}

		void _RuleExpanders.InsertRange(int index, RuleExpanders rules)
		{
			InsertRange(index, rules);
		}

		RuleExpanders _RuleExpanders.GetRange(int index, int count)
		{
			return new RuleExpanders(GetRange(index, count));
		}

		Int32Collection _RuleExpanders.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		bool _RuleExpanders.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _RuleExpanders.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}

		void _RuleExpanders.Reverse()
		{
			Reverse();
		}

		void _RuleExpanders.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}

		void _RuleExpanders.Remove(RuleExpander rule)
		{
			Remove(rule);
		}

		#endregion

		#region Base class overrides

		protected override int Compare(RuleExpander x, RuleExpander y)
		{
			// Comparison is by id
			return x.Id.CompareTo(y.Id);
		}

		public RuleExpander Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}
		/// <summary>
		/// As with lines, expression is converted with Convert.ToInt32 whatever findBy holds, and
		/// the first expander with that Id, or null, is returned.
		/// </summary>
		public override RuleExpander Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			// Find it
			return (from p in this where p.Id == Convert.ToInt32(expression) select p).FirstOrDefault();
		}

		/// <summary>
		/// Removes the first expander with the Id, found through Find.
		/// </summary>
		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		#endregion
	}
}
