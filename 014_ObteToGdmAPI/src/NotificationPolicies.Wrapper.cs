using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification policy associates notification users with a notification event with one of the following permissions:
	///  Owner,
	///  Read,
	///  Write,
	///  Modify, and None. 'None' deletes the notification policy.
	/// 
	///  This association indicates which users are specifically interested in the type of event and want to receive notification. The URI represents
	///  the entity for this policy.
	/// 
	///  This data is created and maintained in the client application via the details view of the notification events and definitions.
	/// 
	///  In Notification, administrators can assign notification policies to notification clients. This association is a
	///  combination of a notification module, entity, and action with a system type, a permission group, and within that,
	///  a notification action.
	/// 
	///  When the system defines a notification policy for the system, the administrator can use the detail view to modify the policy so that
	///  the associations under the policy permissions match the association required by the business.
	/// 
	///  A policy might be a user, user group, or workgroup; the data is keyed to the URI for the associated entity.
	/// 
	///  This distinction determines the recipients of the notification.
	/// </summary>
	[Guid("BA5570EC-4690-46E0-BFC4-3C4742A17995")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationPolicies
	{
		/// <summary>
		/// Sort defaults to SortByMethod.Default when no method is given.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationPolicy[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's reference.
		/// </summary>
		void FromArray(ref NotificationPolicy[] policies);

		NotificationPolicies Clone();

		/// <summary>
		/// excludeId defaults to Int32.MinValue, so nothing is skipped unless a real id is passed;
		/// set it to an item's own id to look for duplicates of that item.
		/// </summary>
		NotificationPolicy Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		/// <summary>
		/// Policies are keyed by URI, so GetUris gives the keys that identify each entry's entity.
		/// </summary>
		StringCollection GetUris();

		void Add(NotificationPolicy policy);
	
		void AddRange(NotificationPolicies policies);
	
		void Insert(int index, NotificationPolicy policy);
	
		void InsertRange(int index, NotificationPolicies policies);
	
		NotificationPolicies GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		/// <summary>
		/// Setting through the indexer replaces the entry in place at that position.
		/// </summary>
		NotificationPolicy this[int index] { get; set; }

		int IndexOf(NotificationPolicy policy);

		void Remove(NotificationPolicy policy);

		bool Contains(NotificationPolicy policy);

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
