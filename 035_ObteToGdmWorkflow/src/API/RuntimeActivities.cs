/*
 * Holds runtime activity records on the shared Entities base. The _RuntimeActivities COM interface
 * forwards to base list operations and wraps ranges and ids in concrete collection types.
 * Everything here is keyed by the integer Id: ordering, Find, Remove and Contains.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.Services;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[GuidAttribute("4369D8E1-A5AD-458C-830A-C5C18722C600")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_RuntimeActivities))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class RuntimeActivities : Entities<RuntimeActivities, RuntimeActivity>, _RuntimeActivities
	{
		#region Constructors

		public RuntimeActivities() : base(30) { }

		public RuntimeActivities(int capacity) : base(capacity) { }

		public RuntimeActivities(System.Collections.Generic.IEnumerable<RuntimeActivity> activities) : base(activities) { }

		#endregion

		#region _RuntimeActivities Members

		IEnumerator _RuntimeActivities.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		RuntimeActivity[] _RuntimeActivities.ToArray()
		{
			return base.ToArray();
		}

		bool _RuntimeActivities.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _RuntimeActivities.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _RuntimeActivities.Reverse()
		{
			base.Reverse();
		}

		void _RuntimeActivities.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _RuntimeActivities.FromArray(ref RuntimeActivity[] activities)
		{
			FromArray(activities);
		}

		void _RuntimeActivities.AddRange(RuntimeActivities activities)
		{
			AddRange(activities);
		}

		void _RuntimeActivities.InsertRange(int index, RuntimeActivities activities)
		{
			InsertRange(index, activities);
		}

		void _RuntimeActivities.Remove(RuntimeActivity activity)
		{
			Remove(activity);
		}

		RuntimeActivities _RuntimeActivities.GetRange(int index, int count)
		{
			return new RuntimeActivities(GetRange(index, count));
		}

		Int32Collection _RuntimeActivities.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		int _RuntimeActivities.Capacity
		{
			get
			{
				return Capacity;
			}
			set
			{
				Capacity = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sorts ascending by Id: ids 3 and 8 compare as 3.CompareTo(8), which is negative, so 3
		/// comes first.
		/// </summary>
		protected override int Compare(RuntimeActivity x, RuntimeActivity y)
		{
			var sortBy = SortBy;
			return x.Id.CompareTo(y.Id);
		}

		public RuntimeActivity Find(int id)
		{
			return Find(id, FindByMethod.Id, Int32.MinValue);
		}

		/// <summary>
		/// Always searches by Id, whatever findBy, excludeId or ignoreCase say. The expression is
		/// unboxed as int, so a boxed long or a string throws InvalidCastException. Returns the
		/// first match in list order, or null.
		/// </summary>
		public override RuntimeActivity Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			return this.FirstOrDefault(p => p.Id == (int)expression);
		}

		/// <summary>
		/// Looks up the item first and passes the result, which is null when no Id matches, to the
		/// base Remove.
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
