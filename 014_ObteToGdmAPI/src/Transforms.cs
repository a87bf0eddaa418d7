/*
 * A typed, sortable collection of Transform objects on the Entities base, created with room for 30
 * by default. The explicit _Transforms members serve COM clients by forwarding to the inherited
 * methods, wrapping ranges, ids and URIs in new Transforms, Int32Collection and StringCollection
 * objects. Compare orders items by the current SortBy key. Find(object, FindByMethod, ...) is the
 * single lookup that the id and code overloads, the string indexer, Remove and Contains all route
 * through, and it returns the first match or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Represents a collection of Transforms
	/// </summary>
	[Serializable
		, Guid("7CCB2605-7A6E-402a-B61F-C00EC47CCAE4")
		, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_Transforms))
	]
	public class Transforms : Entities<Transforms, Transform>, _Transforms
	{
		#region Methods
		#region IEnumerable
		IEnumerator _Transforms.GetEnumerator()
		{
			return GetEnumerator();
		}
		#region IAggregate
		Transform[] _Transforms.ToArray()
		{
			return ToArray();
		}
		#endregion IAggregate

		#region IEntities
		void _Transforms.FromArray(ref Transform[] infos)
		{
			// The COM signature takes the array by ref, but here it is only read.
			FromArray(infos);
		}


		void _Transforms.AddRange(Transforms infos)
		{
			AddRange(infos);
		}


		void _Transforms.InsertRange(int index, Transforms infos)
		{
			InsertRange(index, infos);
		}


		bool _Transforms.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}


		void _Transforms.RemoveRange(int index, int count)
		{
			RemoveRange(index, count);
		}


		Transforms _Transforms.GetRange(int index, int count)
		{
			return new Transforms(GetRange(index, count));
		}


		void _Transforms.Reverse()
		{
			Reverse();
		}


		void _Transforms.ReverseRange(int index, int count)
		{
			ReverseRange(index, count);
		}


		Int32Collection _Transforms.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}


		StringCollection _Transforms.GetUris()
		{
			return new StringCollection(this.GetUris());
		}


		void _Transforms.Remove(Transform transform)
		{
			Remove(transform);
		}
		#endregion IEntities
		#endregion IEnumerable

		#region Hash Implementation
		/// <summary>
		/// Compares keys of two entities.  Called by Sort
		/// </summary>
		protected override int Compare(Transform x, Transform y)
		{
			// Strings are compared ordinally and case-insensitively, with null sorting before any
			// text. Any SortBy not listed falls back to Name.
			int compare;

			switch (SortBy)
			{
				case SortByMethod.Id:
					compare = x.Id.CompareTo(y.Id);
					break;

				case SortByMethod.FormatId:
					compare = x.FormatId.CompareTo(y.FormatId);
					break;

				case SortByMethod.Code:
					compare = string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
					break;

				case SortByMethod.Category:
					compare = string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
					break;

				case SortByMethod.DisplayName:
					compare = string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
					break;

				case SortByMethod.Uri:
					compare = string.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
					break;

				default:
					compare = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
					break;
			}

			return compare;
		}


		/// <summary>
		/// Find by Id
		/// </summary>
		public Transform Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}


		/// <summary>
		/// Find by Code
		/// </summary>
		public Transform Find(string code)
		{
			return Find(code, FindByMethod.Code);
		}


		/// <summary>
		/// Finds: by Id | by Code | by Name | by DisplayName | by Uri
		/// </summary>
		public override Transform Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			if (findBy == FindByMethod.Id)
			{
				// The Id search ignores excludeId, and Convert.ToInt32 throws on text that isn't a
				// number.
				return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
			}

			if (findBy == FindByMethod.Code)
			{
				// string.Compare with a bool argument uses the current culture. excludeId (default
				// int.MinValue) skips the item with that Id, so a caller can look for a different
				// item with the same Code.
				return this.FirstOrDefault(p => (string.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
			}

			if (findBy == FindByMethod.Name)
			{
				return this.FirstOrDefault(
					p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
			}

			if (findBy == FindByMethod.DisplayName)
			{
				// When GetEnclosed yields text from between '(' and ')', that text is searched as
				// a Code; otherwise the whole expression is matched against DisplayName.
				string code = Strings.Trim(Convert.ToString(expression)).GetEnclosed('(', ')');
				if (string.IsNullOrEmpty(code))
				{
					return
						this.FirstOrDefault(
							p =>
							(string.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
				}

				return Find(code, FindByMethod.Code, excludeId, ignoreCase);
			}

			if (findBy == FindByMethod.Uri)
			{
				return
					this.FirstOrDefault(p => (string.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
			}

			// Any other FindByMethod uses Id for numeric input and Code otherwise. Both are
			// handled above, so the recursion ends after one step.
			return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
		}


		/// <summary>
		/// Gets Transform by the supplied Code
		/// </summary>
		public Transform this[string code]
		{
			get
			{
				// Returns null instead of throwing when no Code matches; codes are compared
				// case-insensitively by default.
				return Find(code);				
			}
		}


		/// <summary>
		/// Removes Transform with the supplied Id
		/// </summary>
		public void Remove(int id)
		{
			// Find yields null when nothing matches, and that null is what reaches the base
			// Remove.
			Remove(Find(id));
		}


		/// <summary>
		/// Removes Transform with the supplied Code
		/// </summary>
		public void Remove(string code)
		{
			Remove(Find(code));
		}


		/// <summary>
		/// Checks whether Id exists or not
		/// </summary>
		public bool Contains(int id)
		{
			return (Find(id) != null);
		}


		/// <summary>
		/// Checks whether Code exists or not
		/// </summary>
		public bool Contains(string code)
		{
			return (Find(code) != null);
		}
		#endregion Hash Implementation
		#endregion Methods

		#region Constructures
		/// <summary>
		/// Passes an initial capacity of 30 to the base.
		/// </summary>
		public Transforms()
			: base(30)
		{
		}

		public Transforms(int capacity)
			: base(capacity)
		{
		}

		public Transforms(IEnumerable<Transform> transforms)
			: base(transforms)
		{
		}
		#endregion Constructures
	}
}
