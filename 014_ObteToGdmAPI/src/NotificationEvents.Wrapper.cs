using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification event defines an activity that could occur in the system that can be monitored. For example, if a new
	///  policy is created for an event type, the activity will be logged and notified to any user with access based on the policy's URI.
	/// 
	///  The event name defines the action of the event. For example, to track account updates, the event name might be Account Update.
	///  The type of entity here is an account.
	/// 
	///  The module name defines the name of the actual module. This could be CRM, Catalog, or any other module, either system or custom.
	/// 
	///  System events are those delivered and built into the product. Through , Custom events are new events that are created and are also monitored by the system.
	/// 
	///  This data is created and maintained in the client application via the details view of the notification events and policy.
	/// </summary>
	[Guid("BB100019-A7F1-4391-95F7-DCBF59F044F5")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationEvents
	{
		/// <summary>
		/// Unlike the alert collection, Sort takes no children flag and defaults to
		/// SortByMethod.Default.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationEvent[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's reference.
		/// </summary>
		void FromArray(ref NotificationEvent[] events);

		NotificationEvents Clone();

		/// <summary>
		/// excludeId defaults to Int32.MinValue, so a search skips nothing unless a real id is
		/// given; it is useful for finding another item with the same name as the one being edited.
		/// </summary>
		NotificationEvent Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		/// <summary>
		/// GetUris returns the URIs in the same shape the Uri property holds, for use with the
		/// ForUris members.
		/// </summary>
		StringCollection GetUris();

		void Add(NotificationEvent @event);
	
		void AddRange(NotificationEvents events);
	
		void Insert(int index, NotificationEvent @event);
	
		void InsertRange(int index, NotificationEvents events);
	
		NotificationEvents GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		NotificationEvent this[int index] { get; set; }

		int IndexOf(NotificationEvent @event);

		void Remove(NotificationEvent @event);

		bool Contains(NotificationEvent @event);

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
