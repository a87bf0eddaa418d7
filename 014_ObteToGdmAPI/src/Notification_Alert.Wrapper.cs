using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification alert is an individual entry that continues to accumulate in the dismissed list or active list.
	/// 
	///  The alert is logged when a system event occurs in the module, based on the notification policy. Historically,
	///  this type of data existed in the activity log and can be restored. Now, this logged data resides in the
	///  notification alert table.
	/// 
	///  System events are user-generated events that occur in a module such as a database insert, update, delete
	///  or the user clicking a button on the screen to initiate a database modification.
	/// 
	///  An example of an alert would be: A user logged a call, 'Returning her customer call.', on date
	///  and time. The URI of this alert and the properties of the URI define the module, entity, action, and
	///  entity id.
	/// 
	///  To check alerts for updates, the client calls Notification Server to list all updated alerts per user. This
	///  list is accessible from within the application management console.
	/// 
	///  Checking for updates is more efficient, but the client can still check for updates manually on the screen.
	/// </summary>
	[Guid("3F2D44DD-D058-48D4-8705-4915502F118B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationAlerts
	{
		/// <summary>
		/// The children flag is only on this collection's Sort; the other notification collections
		/// take just a sort method that defaults to None.
		/// </summary>
		void Sort(SortByMethod sortBy, bool children);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationAlert[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's array reference.
		/// </summary>
		void FromArray(ref NotificationAlert[] alerts);

		NotificationAlerts Clone();

		/// <summary>
		/// excludeId defaults to Int32.MinValue, so no real id is skipped unless the caller passes
		/// one; matching ignores case unless told otherwise.
		/// </summary>
		NotificationAlert Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		StringCollection GetUris();

		void Add(NotificationAlert alert);
	
		void AddRange(NotificationAlerts alerts);
	
		void Insert(int index, NotificationAlert alert);
	
		void InsertRange(int index, NotificationAlerts alerts);
	
		NotificationAlerts GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		NotificationAlert this[int index] { get; set; }

		int IndexOf(NotificationAlert alert);

		void Remove(NotificationAlert alert);

		bool Contains(NotificationAlert alert);

		void Clear();

		void RemoveAt(int index);

		IEnumerator GetEnumerator();


		/// <summary>
		/// Count is read-only; the collection changes size only through the add, insert and remove
		/// members.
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
