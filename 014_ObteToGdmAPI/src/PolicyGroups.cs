/*
 * Keeps an ordered list of PolicyGroup entries, searchable by id, name or uri, with name as the
 * default key for string lookups. The string indexer, Remove and Contains all route through Find,
 * and the explicit _PolicyGroups members forward to the Entities base for COM callers. ResetIds
 * and GetCompanyPolicyGroups act on every group in the list.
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
  [ComDefaultInterface(typeof(_PolicyGroups))]
  [Guid("A4E3FFAB-DD32-4ff7-888A-2A5101652B2F")]
  public class PolicyGroups : Entities<PolicyGroups, PolicyGroup>, _PolicyGroups
	{
		#region _IBaseCollection members

		System.Collections.IEnumerator _PolicyGroups.GetEnumerator()
		{
			return GetEnumerator();
		}


    void _PolicyGroups.FromArray(ref PolicyGroup[] policyGroups)
		{
			FromArray(policyGroups);
		}


    void _PolicyGroups.AddRange(PolicyGroups policyGroups)
		{
			AddRange(policyGroups);
		}


    void _PolicyGroups.InsertRange(Int32 index, PolicyGroups policyGroups)
		{
			InsertRange(index, policyGroups);
		}


    PolicyGroups _PolicyGroups.GetRange(Int32 index, Int32 count)
		{
			return new PolicyGroups(GetRange(index, count));
		}


    Int32Collection _PolicyGroups.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}


    StringCollection _PolicyGroups.GetUris()
		{
			return new StringCollection(this.GetUris());
		}


		#endregion _IBaseCollection members


		#region Enumerable members

		/// <summary>
		/// There is no Code case, so sorting by Code falls to the Name comparison, as does any
		/// other SortBy value.
		/// </summary>
		protected override int Compare(PolicyGroup x, PolicyGroup y)
		{
			int result = 0;

			switch (SortBy)
			{
				case SortByMethod.Id:
				{
					result = x.Id.CompareTo(y.Id);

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

		public PolicyGroup Find(Int32 id)
		{
			return Find(id, FindByMethod.Id);
		}


		public PolicyGroup Find(String name)
		{
			return Find(name, FindByMethod.Name);
		}


		public override PolicyGroup Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue,
		                                 bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Id:
				{
					// excludeId is not applied here, and the expression is converted once per
					// entry, so a non-numeric string throws FormatException at the first entry
					// checked.
					return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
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
			}

			// Other findBy values, Code included, are retried as Id when the expression is numeric
			// and as Name otherwise; this ends after one step since both are handled above.
			return Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
		}
		#endregion Find methods


		#region Other methods

		public virtual void ResetIds()
		{
			// Resets every group, which in turn resets the ids of that group's policies.
			this.ForEach(p => p.ResetIds());
		}


    public IEnumerable<PolicyGroup> GetCompanyPolicyGroups(String code)
		{
			// Evaluated lazily, so groups added or changed before enumeration are included; a null
			// code matches groups whose CompanyCode is also null, since String.Compare treats two
			// nulls as equal.
			return this.Where(p => String.Compare(p.CompanyCode, code, StringComparison.OrdinalIgnoreCase) == 0);
		}
		#endregion Other methods


		#region Accessors

		/// <summary>
		/// Returns null rather than throwing when no group has the name, because Find uses
		/// FirstOrDefault; matching ignores case by default.
		/// </summary>
		public PolicyGroup this[String name]
		{
			get { return Find(name); }
		}
		#endregion Accessors


		#region Remove methods

		public void Remove(Int32 id)
		{
			Remove(Find(id));
		}


		public void Remove(String name)
		{
			Remove(Find(name));
		}
		#endregion Remove methods


		#region Contains methods

		public Boolean Contains(Int32 id)
		{
			return Find(id) != null;
		}


		public Boolean Contains(String name)
		{
			return Find(name) != null;
		}
		#endregion Contains methods


		#region Constructors

		public PolicyGroups() : base(30)
		{
		}


		public PolicyGroups(Int32 capacity) : base(capacity)
		{
		}


    public PolicyGroups(IEnumerable<PolicyGroup> policyGroups) : base(policyGroups)
		{
		}
		#endregion Constructors


		#region _IBaseCollection members

    PolicyGroup[] _PolicyGroups.ToArray()
		{
			return ToArray();
		}


		Boolean _PolicyGroups.Swap(Int32 fromIndex, Int32 toIndex)
		{
			return Swap(fromIndex, toIndex);
		}


		void _PolicyGroups.RemoveRange(Int32 index, Int32 count)
		{
			RemoveRange(index, count);
		}


		void _PolicyGroups.Reverse()
		{
			Reverse();
		}


		void _PolicyGroups.ReverseRange(Int32 index, Int32 count)
		{
			ReverseRange(index, count);
		}


    void _PolicyGroups.Remove(PolicyGroup group)
		{
			Remove(group);
		}
		#endregion _IBaseCollection members
	}
}
