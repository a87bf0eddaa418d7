/*
 * Keeps an ordered list of CompanyInfo entries and adds lookups by id, code, name, uri or display
 * text on top of the Entities base. Remove, Contains and the string indexer all go through Find,
 * so a lookup rule changed there changes them too; the explicit _CompanyInfos members forward to
 * the base collection for COM callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	[Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_CompanyInfos))]
  [Guid("F9762239-0197-464A-9DE9-4E1A54610D71")]
  public class CompanyInfos : Entities<CompanyInfos, CompanyInfo>, _CompanyInfos
	{
		#region _IBaseCollection members

		System.Collections.IEnumerator _CompanyInfos.GetEnumerator()
		{
			return GetEnumerator();
		}


		void _CompanyInfos.FromArray(ref CompanyInfo[] infos)
		{
			FromArray(infos);
		}


		void _CompanyInfos.AddRange(CompanyInfos infos)
		{
			AddRange(infos);
		}


		void _CompanyInfos.InsertRange(Int32 index, CompanyInfos infos)
		{
			InsertRange(index, infos);
		}


		CompanyInfos _CompanyInfos.GetRange(Int32 index, Int32 count)
		{
			// Wraps the base range in a new CompanyInfos so the interface returns the concrete
			// collection type.
			return new CompanyInfos(GetRange(index, count));
		}


		Int32Collection _CompanyInfos.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}


		StringCollection _CompanyInfos.GetUris()
		{
			return new StringCollection(this.GetUris());
		}


		#endregion _IBaseCollection members


		#region Enumerable members

		/// <summary>
		/// Orders by the base SortBy setting; Id compares numerically, Code and Uri compare
		/// ordinally without case, and any other setting falls back to Name the same way.
		/// </summary>
		protected override int Compare(CompanyInfo x, CompanyInfo y)
		{
			int result = 0;

			switch (SortBy)
			{
				case SortByMethod.Id:
				{
					result = x.Id.CompareTo(y.Id);

					break;
				}

				case SortByMethod.Code:
				{
					result = String.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);

					break;
				}

				case SortByMethod.Uri:
				{
					result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

					break;
				}

				default:
				{
					result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);

					break;
				}
			}

			return result;
		}
		#endregion Enumerable members


		#region Find methods

		public CompanyInfo Find(int id)
		{
			return Find(id, FindByMethod.Id);
		}


		public CompanyInfo Find(string code)
		{
			return Find(code, FindByMethod.Code);
		}


		public override CompanyInfo Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue,
		                                 bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
				{
					// excludeId is not applied in the Id branch, and Convert.ToInt32 runs once per
					// entry, so a non-numeric string throws FormatException at the first entry
					// checked.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
				}

				case FindByMethod.Code:
				{
					return this.FirstOrDefault(p =>
					{
						// Skips the entry whose Id equals excludeId; the default Int32.MinValue
						// excludes only an entry with that exact Id. String.Compare with a bool is
						// culture-sensitive, unlike the ordinal comparison used for sorting.
						return String.Compare(p.Code, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId;
					});
				}

				case FindByMethod.Name:
				{
					return this.FirstOrDefault(p =>
					{
						return String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId;
					});
				}

				case FindByMethod.Uri:
				{
					return this.FirstOrDefault(p =>
					{
						return String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId;
					});
				}

				case FindByMethod.DisplayName:
				{
					// When the trimmed text has a non-empty part between '(' and ')', that part is
					// searched as a code; otherwise the untrimmed expression is compared with each
					// DisplayName.
					var displayName = Convert.ToString(expression).Trim().GetEnclosed('(', ')');

					if (String.IsNullOrEmpty(displayName))
					{
						return this.FirstOrDefault(p =>
						{
							return String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0 &&
							       p.Id != excludeId;
						});
					}
					else
					{
						return Find(displayName, FindByMethod.Code, excludeId, ignoreCase);
					}
				}
			}


			// Any other findBy value is retried as an Id lookup when the expression is numeric and
			// as a Code lookup otherwise; both are handled above, so this recursion ends after one
			// step.
			return Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Code, excludeId, ignoreCase);
		}
		#endregion Find methods


		#region Accessors

		public CompanyInfo this[string code]
		{
			get { return Find(code); }
		}
		#endregion Accessors


		#region Remove methods

		/// <summary>
		/// Looks the entry up first because the base Remove takes an entry, not an id.
		/// </summary>
		public void Remove(int id)
		{
			Remove(Find(id));
		}


		public void Remove(string code)
		{
			Remove(Find(code));
		}
		#endregion Remove methods


		#region Contains methods

		public bool Contains(int id)
		{
			return Find(id) != null;
		}


		public bool Contains(string code)
		{
			return Find(code) != null;
		}
		#endregion Contains methods


		#region Constructors

		public CompanyInfos() : base(10)
		{
		}


		public CompanyInfos(Int32 capacity) : base(capacity)
		{
		}


		public CompanyInfos(IEnumerable<CompanyInfo> infos) : base(infos)
		{
		}
		#endregion Constructors


		#region _IBaseCollection members

		CompanyInfo[] _CompanyInfos.ToArray()
		{
			return ToArray();
		}


		Boolean _CompanyInfos.Swap(Int32 fromIndex, Int32 toIndex)
		{
			return Swap(fromIndex, toIndex);
		}


		void _CompanyInfos.RemoveRange(Int32 index, Int32 count)
		{
			RemoveRange(index, count);
		}


		void _CompanyInfos.Reverse()
		{
			Reverse();
		}


		void _CompanyInfos.ReverseRange(Int32 index, Int32 count)
		{
			ReverseRange(index, count);
		}


		void _CompanyInfos.Remove(CompanyInfo info)
		{
			Remove(info);
		}


    Int32 _CompanyInfos.Capacity { get { return Capacity; } set { Capacity = value; } }

		#endregion _IBaseCollection members
	}
}
