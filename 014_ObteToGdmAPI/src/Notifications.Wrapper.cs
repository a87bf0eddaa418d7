using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification module is a type of notification policy that defines an action for an activity. An event is triggered
	///  by one of the modules if there is a policy associated with it. A notification module has the following notification policies:
	///  Created Notifications,
	///  Preferences,
	///  Rule Sets, and Notifications. Notifications are for tasks, email reminders, management of system notifications, and the email digest.
	/// 
	///  This data is created and maintained in the client application via the details view of the user object.
	/// </summary>
	[Guid("D50328BF-EFC6-48C2-834E-E63E78CDB308")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Notifications
	{
		/// <summary>
		/// Sort defaults to SortByMethod.Default.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Notification[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's reference.
		/// </summary>
		void FromArray(ref Notification[] notifications);

		Notifications Clone();

		/// <summary>
		/// excludeId defaults to Int32.MinValue, so nothing is skipped unless a real id is passed.
		/// </summary>
		Notification Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();

		/// <summary>
		/// GetUris returns each notification's URI for use with the URI-keyed members.
		/// </summary>
		StringCollection GetUris();

		void Add(Notification notification);
	
		void AddRange(Notifications notifications);
	
		void Insert(int index, Notification notification);
	
		void InsertRange(int index, Notifications notifications);
	
		Notifications GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		/// <summary>
		/// Unlike the other collections, there is no IndexOf; find a position through the indexer
		/// or Find.
		/// </summary>
		Notification this[int index] { get; set; }

		void Remove(Notification notification);

		bool Contains(Notification notification);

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
