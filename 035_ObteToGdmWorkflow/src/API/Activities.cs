/*
 * Holds an ordered list of workflow activities on the shared Entities base. It exposes the list to
 * COM through _Activities and to XML serialization under a fixed namespace. The explicit interface
 * members forward straight to base list operations, wrapping ranges and ids in concrete collection
 * types that COM callers can use. Find(int), Find(string), Remove and Contains all go through the
 * overriding Find, which searches in list order and returns the first match or null.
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
	[GuidAttribute("DE21FC44-A370-4485-81CA-E9A1F86C6798")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Activities))]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Activities : Entities<Activities, Activity>, _Activities
	{
		#region Constructors

		/// <summary>
		/// Starts with room for 30 items, the same as calling the capacity constructor with 30.
		/// </summary>
		public Activities() : base(30) { }

		public Activities(int capacity) : base(capacity) { }

		public Activities(System.Collections.Generic.IEnumerable<Activity> activities) : base(activities) { }

		#endregion

		#region _Activities Members

		IEnumerator _Activities.GetEnumerator()
		{
			return base.GetEnumerator();
		}

		Activity[] _Activities.ToArray()
		{
			return base.ToArray();
		}

		bool _Activities.Swap(int fromIndex, int toIndex)
		{
			return Swap(fromIndex, toIndex);
		}

		void _Activities.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _Activities.Reverse()
		{
			base.Reverse();
		}

		void _Activities.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _Activities.FromArray(ref Activity[] activities)
		{
			FromArray(activities);
		}

		void _Activities.AddRange(Activities activities)
		{
			AddRange(activities);
		}

		void _Activities.InsertRange(int index, Activities activities)
		{
			InsertRange(index, activities);
		}

		void _Activities.Remove(Activity activity)
		{
			Remove(activity);
		}

		/// <summary>
		/// Wraps the base range result in a new Activities so COM callers receive this collection
		/// type.
		/// </summary>
		Activities _Activities.GetRange(int index, int count)
		{
			return new Activities(GetRange(index, count));
		}

		Int32Collection _Activities.GetIds()
		{
			return new Int32Collection(this.GetIds());
		}

		int _Activities.Capacity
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
		/// Orders by Name using ordinal comparison that ignores case: "alpha" against "Beta"
		/// compares 'A' with 'B' and returns a negative value, so "alpha" sorts first.
		/// </summary>
		protected override int Compare(Activity x, Activity y)
		{
			var sortBy = SortBy;
			return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}

		public Activity Find(int id)
		{
			return Find(id, FindByMethod.Id, Int32.MinValue);
		}

		public Activity Find(string name)
		{
			return Find(name, FindByMethod.Name, Int32.MinValue);
		}

		/// <summary>
		/// Id mode unboxes the expression as int and ignores excludeId. Name mode compares names
		/// using the given case rule and skips any activity whose Id equals excludeId. With the
		/// default Int32.MinValue, it excludes only an activity that carries that Id.
		/// </summary>
		public override Activity Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
		{
			Activity foundItem;
			switch (findBy)
			{
				case FindByMethod.Id:
					foundItem = this.FirstOrDefault(p => p.Id == (int)expression);
					break;
				case FindByMethod.Name:
					foundItem = this.FirstOrDefault(p =>
						String.Compare(p.Name, (string)expression, ignoreCase) == 0 &&
						p.Id != excludeId);
					break;
				// Any other mode checks the expression itself. If it passes the numeric check, it
				// is converted to double and compared with Id, so a value converting to 7.0
				// matches Id 7. Anything else falls back to a name search with the same exclusion
				// and case rule.
				default:
					if (Information.IsNumeric(expression))
					{
						double number = Convert.ToDouble(expression);
						foundItem = this.FirstOrDefault(p => p.Id == number);
					}
					else
						foundItem = Find(expression, FindByMethod.Name, excludeId, ignoreCase);
					break;
			}

			return foundItem;
		}

		public void Remove(string name)
		{
			Remove(Find(name));
		}

		public void Remove(int id)
		{
			Remove(Find(id));
		}

		public bool Contains(string name)
		{
			return Find(name) != null;
		}

		public bool Contains(int id)
		{
			return Find(id) != null;
		}

		#endregion
	}
}
