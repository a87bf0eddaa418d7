using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// A policy group associates one or more policies to a specific user, user group or workgroup. This associates
	/// GDM security objects to the RDBMS security users, groups, and roles.
	/// </summary>
	[Guid("AD2EB338-22F6-426D-B498-B2B8E4C56D92")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _PolicyGroups
	{
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		PolicyGroup[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the callee may replace the caller's reference.
		/// </summary>
		void FromArray(ref PolicyGroup[] groups);

		PolicyGroups Clone();

		/// <summary>
		/// excludeId defaults to Int32.MinValue, so nothing is skipped unless a real id is passed;
		/// set it to a group's own id to check whether a name is already taken.
		/// </summary>
		PolicyGroup Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		Int32Collection GetIds();
		
		/// <summary>
		/// GetUris returns the group URIs needed by DeletePolicyGroupsForUris and the map-by-URI
		/// calls.
		/// </summary>
		StringCollection GetUris();

		void Add(PolicyGroup group);
	
		void AddRange(PolicyGroups groups);
	
		void Insert(int index, PolicyGroup group);
	
		void InsertRange(int index, PolicyGroups groups);
	
		PolicyGroups GetRange(int index, int count);
	
		bool Swap(int fromIndex, int toIndex);
	
		void RemoveRange(int index, int count);
	
		void Reverse();
	
		void ReverseRange(int index, int count);

		PolicyGroup this[int index] { get; set; }

		int IndexOf(PolicyGroup group);

		void Remove(PolicyGroup group);

		bool Contains(PolicyGroup group);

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
