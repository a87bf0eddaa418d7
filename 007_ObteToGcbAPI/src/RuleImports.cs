/*
 * Keeps an ordered list of rule imports, each holding one path, and turns that list into source
 * text. RuleImports exposes the list operations of its Entities base to COM through _RuleImports,
 * finds imports by Id or path, and builds its text from a sorted copy so the live order is kept.
 * RuleImport stores the path, derives its Id from that path on every read, copies only the path
 * between instances, and writes itself as one import statement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	#region IRuleImports Methods
	/// <summary>
	/// Default COM interface of RuleImports; each member is implemented explicitly and passes
	/// straight to the matching Entities method.
	/// </summary>
	internal interface _RuleImports
	{
		IEnumerator GetEnumerator();

		/// <summary>
		/// The array is passed by ref only for the COM signature; the implementation hands it on
		/// without reassigning it.
		/// </summary>
		void FromArray(ref RuleImport[] imports);
		void AddRange(RuleImports imports);
		void InsertRange(int index, RuleImports imports);
		RuleImports GetRange(int index, int count);

		RuleImport[] ToArray();

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);

		void Remove(RuleImport import);
	}
	#endregion
	#region RuleImports Class
	[Serializable]
	[Guid("442E9263-22F4-4621-9AE4-9A348CFA4546")]
	[ComDefaultInterface(typeof(_RuleImports))]
	[ClassInterface(ClassInterfaceType.None)]
	public class RuleImports : Entities<RuleImports, RuleImport>, _RuleImports
	{
		#region _RuleImports Interface
		IEnumerator _RuleImports.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _RuleImports.FromArray(ref RuleImport[] imports)
		{
			FromArray(imports);
		}

		void _RuleImports.AddRange(RuleImports imports)
		{
			AddRange(imports);
		}

		void _RuleImports.InsertRange(int index, RuleImports imports)
		{
			InsertRange(index, imports);
		}

		/// <summary>
		/// Wraps the base range result in a new RuleImports so COM callers get this collection type
		/// back.
		/// </summary>
		RuleImports _RuleImports.GetRange(int index, int count)
		{
			return new RuleImports(GetRange(index, count));
		}

		RuleImport[] _RuleImports.ToArray()
		{
			return base.ToArray();
		}

		bool _RuleImports.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _RuleImports.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _RuleImports.Reverse()
		{
			base.Reverse();
		}

		void _RuleImports.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _RuleImports.Remove(RuleImport import)
		{
			base.Remove(import);
		}
		#endregion
		#region Instance Methods
		/// <summary>
		/// Paths are compared ordinal and case-insensitive, so "java.util.list" and
		/// "java.util.List" compare equal and "a.Z" comes before "b.a".
		/// </summary>
		protected override int Compare(RuleImport x, RuleImport y)
		{
			var sortBy = SortBy;
			// NOTE: Compare only on path
			return String.Compare(x.Path, y.Path, StringComparison.OrdinalIgnoreCase);
		}

		public RuleImport Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RuleImport Find(string path)
		{
			return Find(path, FindByMethod.Uri);
		}

		/// <summary>
		/// Id matches ignore excludeId, while path matches skip the entry whose Id equals
		/// excludeId, so a caller can look for another import with the same path. Any other findBy
		/// makes one recursive call with Id when the expression counts as numeric and Uri
		/// otherwise, and that call ends in a switch case.
		/// </summary>
		public override RuleImport Find(
			object expression,
			FindByMethod findBy,
			int excludeId = Int32.MinValue,
			bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
					return this.FirstOrDefault(p => (p.Id == Convert.ToInt32(expression)));

				case FindByMethod.Uri:
					return this.FirstOrDefault(p => (String.Compare(p.Path, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
			}

			// Locate opposite of methods as determined by implicit check
			return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
		}

		/// <summary>
		/// Emits one line per import, each from RuleImport.GetContent, in the order of the sorted
		/// copy. An empty collection gives an empty string.
		/// </summary>
		internal string GetContent()
		{
			var builder = new StringBuilder(1024);
			// Copy this...so we do not sort the actual collection
			var imports = new RuleImports(this);
			// Sort the copy
			imports.Sort();

			foreach (var import in imports)
			{
				builder.AppendLine(import.GetContent());
			}

			return builder.ToString();
		}

		/// <summary>
		/// Looks the import up by Id first, and Remove then receives whatever Find returned,
		/// including null when nothing matches.
		/// </summary>
		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public void Remove(string path)
		{
			Remove(Find(path));
		}

		public bool Contains(int id)
		{
			return (Find(id) != null);
		}

		public bool Contains(string path)
		{
			return (Find(path) != null);
		}
		#endregion
		#region Constructors
		public RuleImports() : base(10)
		{
		}

		public RuleImports(int capacity) : base(capacity)
		{
		}

		public RuleImports(IEnumerable<RuleImport> imports) : base(imports)
		{
		}
		#endregion
	}
	#endregion
	#region IRuleImport Methods
	internal interface _RuleImport
	{
		RuleImport Clone();
		void CopyFrom(RuleImport import);
		void CopyTo(RuleImport import);
	}
	#endregion
	#region RuleImport Class
	/// <summary>
	/// A single import identified by its path. Tag is scratch data that is neither serialized nor
	/// copied.
	/// </summary>
	[Serializable]
	[DataContract]
	[Guid("F0D45487-0D67-4FDB-94D6-16F279A4E5BB")]
	[ComDefaultInterface(typeof(_RuleImport))]
	[ClassInterface(ClassInterfaceType.None)]
	[XmlType(Namespace = "java:com.obteto.intelligence")]
	public class RuleImport : IEntity<RuleImport>, IReadOnlyEntity<RuleImport>, ICloneable<RuleImport>, ICopyable<RuleImport>, IReplicable, IReadOnlyId, _RuleImport
	{
		#region Private Variables
		/// <summary>
		/// Starts empty rather than null, though the string constructor can still store null.
		/// </summary>
		private string _Path = String.Empty;
		private object _Tag;
		#endregion
		#region Serializable Methods
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		/// <summary>
		/// Parses a RuleImport from the XML and copies only its Path into this instance, leaving
		/// Tag untouched.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			CopyFrom(BaseGlobals.ConvertFromXml<RuleImport>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			CopyFrom(BaseGlobals.ConvertFromJson<RuleImport>(json));
		}

		/// <summary>
		/// Builds a new instance and fills it through CopyTo, which calls CopyFrom on the new one,
		/// so only Path carries over.
		/// </summary>
		public RuleImport Clone()
		{
			var import = new RuleImport();
			CopyTo(import);
			return import;
		}

		public virtual void CopyFrom(RuleImport import)
		{
			_Path = import.Path;
		}

		public virtual void CopyTo(RuleImport import)
		{
			import.CopyFrom(this);
		}
		#endregion
		#region Instance Properties
		[XmlIgnore]
		[GdmElement]
		public int Id
		{
			get
			{
				// Derived from Path on every read and never stored, so changing Path changes Id.
				return Path.ComputeId();
			}
		}

		[DataMember]
		[XmlElement(IsNullable = true)]
		[GdmElement]
		public string Path
		{
			get
			{
				return _Path;
			}
			set
			{
				_Path = value;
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
		internal string GetContent()
		{
			// A Path of "a.b.C" gives the line "import a.b.C;".
			return $"import {Path};";
		}

		public override string ToString()
		{
			return Path;
		}
		#region Constructors
		public RuleImport() : base()
		{
		}

		public RuleImport(string path)
		{
			_Path = path;
		}
		#endregion
	}
	#endregion
}
