/*
 * Declares the COM contract for an ordered list of notification users, with sorting, lookup, range
 * edits and round trips through XML, JSON and arrays. Unlike the event, policy and alert lists, it
 * offers GetIds but no GetUris.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  The users that are associated with a policy. The user can be a Notification user or a notification group.
	/// </summary>
	[Guid("3E95A5B0-423F-44AD-8F59-EE9F118CF3CA")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationUsers
	{
		/// <summary>
		/// Sort defaults to SortByMethod.Default.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationUser[] ToArray();

		/// <summary>
		/// The array is passed by ref, so an implementation may assign a different array to the
		/// caller's variable.
		/// </summary>
		void FromArray(ref NotificationUser[] users);

		NotificationUsers Clone();

		/// <summary>
		/// When callers omit them, excludeId defaults to Int32.MinValue and ignoreCase defaults to
		/// true.
		/// </summary>
		NotificationUser Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		void Add(NotificationUser user);
	
		void AddRange(NotificationUsers users);
	
		void Insert(int index, NotificationUser user);
	
		void InsertRange(int index, NotificationUsers users);
	
		NotificationUsers GetRange(int index, int count);
	
		/// <summary>
		/// Swap reports its outcome as a bool. The other range edits return nothing.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		NotificationUser this[int index] { get; set; }

		int IndexOf(NotificationUser user);

		void Remove(NotificationUser user);

		bool Contains(NotificationUser user);

		void Clear();

		void RemoveAt(int index);

		IEnumerator GetEnumerator();


		int Count { get; }

		// System.Object
		string ToString();

		// System.Object
		int GetHashCode();

		// System.Object
		bool Equals(object obj);
	}
}
