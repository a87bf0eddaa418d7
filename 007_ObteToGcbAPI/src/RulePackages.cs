/*
 * Keeps a collection of rule packages for COM and .NET callers. The explicit _RulePackages members
 * forward to the Entities base, wrapping ranges, Ids and Uris in COM-friendly collection types.
 * Find resolves by Id, Name or Uri. The name-based helpers for indexing, removal, containment and
 * display text all go through Find(string).
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	#region IRulePackages Methods
	/// <summary>
	/// Default COM interface of RulePackages; its members map one to one onto Entities methods.
	/// </summary>
	internal interface _RulePackages
	{
		IEnumerator GetEnumerator();

		void FromArray(ref RulePackage[] packages);
		void AddRange(RulePackages packages);
		void InsertRange(int index, RulePackages packages);
		RulePackages GetRange(int index, int count);

		RulePackage[] ToArray();
		Int32Collection GetIds();
		StringCollection GetUris();

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);

		void Remove(RulePackage package);
	}
	#endregion
	#region RulePackages Class
	[Serializable]
	[Guid("BB9E739D-84FF-49EF-BACE-6E69FE5B81FF")]
	[ComDefaultInterface(typeof(_RulePackages))]
	[ClassInterface(ClassInterfaceType.None)]
	public class RulePackages : Entities<RulePackages, RulePackage>, _RulePackages
	{
		#region _RulePackages Interface
		IEnumerator _RulePackages.GetEnumerator()
		{
			return GetEnumerator();
		}

		void _RulePackages.FromArray(ref RulePackage[] packages)
		{
			FromArray(packages);
		}

		void _RulePackages.AddRange(RulePackages packages)
		{
			AddRange(packages);
		}

		void _RulePackages.InsertRange(int index, RulePackages packages)
		{
			InsertRange(index, packages);
		}

		/// <summary>
		/// Returns a new RulePackages built from the base range, so COM callers get this type
		/// rather than the base result.
		/// </summary>
		RulePackages _RulePackages.GetRange(int index, int count)
		{
			return new RulePackages(GetRange(index, count));
		}

		Int32Collection _RulePackages.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		StringCollection _RulePackages.GetUris()
		{
			return new StringCollection(this.GetUris());
		}

		RulePackage[] _RulePackages.ToArray()
		{
			return base.ToArray();
		}

		bool _RulePackages.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _RulePackages.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _RulePackages.Reverse()
		{
			base.Reverse();
		}

		void _RulePackages.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _RulePackages.Remove(RulePackage package)
		{
			base.Remove(package);
		}
		#endregion
		#region Instance Methods
		/// <summary>
		/// Category decides the order under ByDescription and Name decides it under every other
		/// SortBy value, both ordinal and case-insensitive.
		/// </summary>
		protected override int Compare(RulePackage x, RulePackage y)
		{
			return (SortBy == SortByMethod.ByDescription) ? 
				String.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase) : 
				String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}

		public RulePackage Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}

		public RulePackage Find(string name)
		{
			return Find(name, FindByMethod.Name);
		}

		/// <summary>
		/// Only Name and Uri matches honor excludeId, by skipping the entry with that Id. Any
		/// findBy outside the three cases makes one recursive call, with Id for numeric-looking
		/// expressions and Name for the rest.
		/// </summary>
		public override RulePackage Find(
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
		/// Returns the Description of the package with that name, unless the Description is blank
		/// or the package is missing; in those cases the name itself comes back.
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
		/// Case-insensitive name lookup that yields null when no package matches.
		/// </summary>
		public RulePackage this[string name]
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
		/// Initial capacity of 50 entries.
		/// </summary>
		public RulePackages() : base(50)
		{
		}

		public RulePackages(int capacity) : base(capacity)
		{
		}

		public RulePackages(System.Collections.Generic.IEnumerable<RulePackage> packages) : base(packages)
		{
		}
		#endregion
	}
	#endregion
}
