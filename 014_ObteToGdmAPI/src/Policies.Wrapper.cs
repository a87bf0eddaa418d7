/*
 * Declares the COM contract for an ordered list of security policies, with sorting, lookup by
 * expression, range edits and conversions to and from XML, JSON and arrays. ToNotificationPolicies
 * links this list to the notification side by yielding the NotificationPolicies collection type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// A policy specifies which users or groups of users can perform various tasks in GDM.
	/// </summary>
	[Guid("AD7B02B4-5C47-4A99-826B-FF45D9576567")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Policies
	{
		/// <summary>
		/// Omitting sortBy sorts with SortByMethod.Default.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Policy[] ToArray();

		void FromArray(ref Policy[] policies);

		Policies Clone();

		/// <summary>
		/// Yields a NotificationPolicies collection built from this list of Policy items.
		/// </summary>
		NotificationPolicies ToNotificationPolicies();

		/// <summary>
		/// When callers omit them, excludeId defaults to Int32.MinValue and ignoreCase defaults to
		/// true.
		/// </summary>
		Policy Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(Policy policy);
	
		void AddRange(Policies policies);
	
		void Insert(int index, Policy policy);
	
		void InsertRange(int index, Policies policies);
	
		Policies GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		Policy this[int index] { get; set; }

		int IndexOf(Policy policy);

		void Remove(Policy policy);

		bool Contains(Policy policy);

		void Clear();

		void RemoveAt(int index);

		IEnumerator GetEnumerator();


		/// <summary>
		/// Count has no setter. The list grows and shrinks through the indexer, Add, Insert, Remove
		/// and the range members.
		/// </summary>
		int Count { get; }

		// System.Object
		string ToString();

		// System.Object
		int GetHashCode();

		// System.Object
		bool Equals(object obj);
	}
}
