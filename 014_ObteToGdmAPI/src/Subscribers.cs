using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{

	/// <summary>
	/// COM-visible collection of subscribers; COM callers reach it only through the explicit
	/// _Subscribers members below, which forward to the base collection.
	/// </summary>
	[Serializable]
	[Guid("E6EADC94-5F95-4857-9653-45069D9D7CE3")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_Subscribers))]
	public class Subscribers : Entities<Subscribers, Subscriber>, _Subscribers
	{
		#region Interfaces
		System.Collections.IEnumerator _Subscribers.GetEnumerator() { return base.GetEnumerator(); }
		void _Subscribers.FromArray(ref Subscriber[] subscribers) { base.FromArray(subscribers); }
		void _Subscribers.AddRange(Subscribers subscribers) { base.AddRange(subscribers); }
		void _Subscribers.InsertRange(int index, Subscribers subscribers) { base.InsertRange(index, subscribers); }
		/// <summary>
		/// GetRange is wrapped in a new Subscribers so COM callers get the COM-visible type rather
		/// than the base range type.
		/// </summary>
		Subscribers _Subscribers.GetRange(int index, int count) { return new Subscribers(base.GetRange(index, count)); }
		Int32Collection _Subscribers.GetIds() { return new Int32Collection(this.GetIds()); }
		Subscriber[] _Subscribers.ToArray() { return base.ToArray(); }
		bool _Subscribers.Swap(int fromIndex, int toIndex) { return base.Swap(fromIndex, toIndex); }
		void _Subscribers.RemoveRange(int index, int count) { base.RemoveRange(index, count); }
		void _Subscribers.Reverse() { base.Reverse(); }
		void _Subscribers.ReverseRange(int index, int count) { base.ReverseRange(index, count); }
		void _Subscribers.Remove(Subscriber subscriber) { base.Remove(subscriber); }
		#endregion

		#region Methods
		protected override int Compare(Subscriber x, Subscriber y)
		{
			int retVal;

			// Any SortBy value other than Id sorts by name, so adding a new sort method falls back
			// to name order unless handled here.
			if (SortBy == SortByMethod.Id)
				retVal = x.Id.CompareTo(y.Id);
			else
				retVal = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			return retVal;
		}

		/// <summary>
		/// Finds the first matching subscriber.
		/// </summary>
		/// <param name="id">The subscriber identifier.</param>
		public Subscriber Find(int id) { return Find(id, FindByMethod.Id); }

		/// <summary>
		/// Finds the first matching subscriber.
		/// </summary>
		/// <param name="name">The subscriber name.</param>
		public Subscriber Find(string name) { return Find(name, FindByMethod.Name); }

		/// <summary>
		/// Finds the first matching subscriber that meets the search criteria.
		/// </summary>
		/// <param name="expression">The finding criteria.</param>
		/// <param name="findBy">Defines how the method should process the finding expression.</param>
		/// <param name="excludeId">The subscriber identifier that needs to be excluded.</param>
		/// <param name="ignoreCase">When true, ignores case when matching on <paramref name="findBy"/> name.</param>
		/// <returns>Returns the first matching subscriber if it is available; otherwise null.</returns>
		public override Subscriber Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			Subscriber retVal;

			switch (findBy)
			{
				case FindByMethod.Id:
					// The identifier search ignores excludeId; only the name search honours it.
					retVal = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
					break;
				case FindByMethod.Name:
					// Excluding an id lets a caller check a new name for duplicates without
					// matching the subscriber being renamed; the default int.MinValue excludes
					// nothing in practice.
					retVal = this.FirstOrDefault(p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
					break;
				default:
					// Any other findBy value picks the mode from the expression itself, so "42"
					// searches by identifier and "Sales" by name; the recursive call always takes
					// one of the two cases above.
					retVal = Find(expression, (Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name),
						excludeId, ignoreCase);
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Removes the specified subscriber.
		/// </summary>
		/// <param name="id">The subscriber identifier.</param>
		public void Remove(int id) { Remove(Find(id)); }

		/// <summary>
		/// Removes the specified subscriber.
		/// </summary>
		/// <param name="name">The subscriber name.</param>
		public void Remove(string name) { Remove(Find(name)); }

		/// <summary>
		/// Determines whether the subscriber is in the collection.
		/// </summary>
		/// <param name="id">The subscriber identifier.</param>
		public bool Contains(int id) { return (Find(id) != null); }

		/// <summary>
		/// Determines whether the subscriber is in the collection.
		/// </summary>
		/// <param name="name">The subscriber name.</param>
		public bool Contains(string name) { return (Find(name) != null); }
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Subscribers"/> class that is empty and has the default initial capacity.
		/// </summary>
		public Subscribers() : base(10) { /* Nothing to do */ }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscribers"/> class that is empty and has the specified initial capacity.
		/// </summary>
		public Subscribers(int capacity) : base(capacity) { /* Nothing to do */ }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscribers"/> class that contains elements copied from the specified enumerable collection and has
		/// sufficient capacity to accommodate the number of elements copied.
		/// </summary>
		public Subscribers(IEnumerable<Subscriber> subscribers) : base(subscribers) { /* Nothing to do */ }
		#endregion
	}
}
