/*
 * Declares four COM-visible collection interfaces, one each for Workgroup, User, Transform and
 * TransformInfo elements. All four have the same members with a different element type: sorting,
 * XML and JSON round-tripping, array conversion, cloning, lookup, range editing and indexed list
 * access. The declarations hold no behavior, so ordering, bounds checks and matching rules come
 * from the implementing classes. ToString, GetHashCode and Equals are redeclared, which makes them
 * members of each interface itself rather than only inherited from Object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The fixed Guid gives COM clients a stable interface identifier. EditorBrowsable(Never) keeps
	/// the interface out of editor completion lists.
	/// </summary>
	[Guid("4A6F2954-8616-486A-89D4-CA7D2ED3FD29"), CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Workgroups
	{
		/// <summary>
		/// Callers that omit sortBy get SortByMethod.Default.
		/// </summary>
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		Workgroup[] ToArray();
		/// <summary>
		/// The array is passed by ref, so an implementation may assign a different array back to
		/// the caller's variable.
		/// </summary>
		void FromArray(ref Workgroup[] workgroups);

		Workgroups Clone();
		/// <summary>
		/// A call with only expression and findBy uses excludeId int.MinValue and ignoreCase true.
		/// The expression is typed object, so what it should hold depends on findBy and the
		/// implementing class.
		/// </summary>
		Workgroup Find(
			object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(Workgroup workgroup);
		void AddRange(Workgroups workgroups);
		void Insert(int index, Workgroup workgroup);
		void InsertRange(int index, Workgroups workgroups);
		Workgroups GetRange(int index, int count);
		/// <summary>
		/// Unlike the other mutators, Swap returns a bool instead of void.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		/// <summary>
		/// The indexer has both get and set, so callers can replace elements in place.
		/// </summary>
		Workgroup this[int index] { get; set; }
		int IndexOf(Workgroup workgroup);
		void Remove(Workgroup workgroup);
		bool Contains(Workgroup workgroup);
		void Clear();
		void RemoveAt(int index);

		/// <summary>
		/// The enumerator is non-generic, so enumerated items arrive typed as object and need a
		/// cast to Workgroup.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();

		int Count { get; }

		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}

	/// <summary>
	/// Matches _Workgroups member for member, with User as the element type and its own Guid.
	/// </summary>
	[Guid("3B9611D4-916E-4DD5-B952-D82D4DFD02B2"), CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Users
	{
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		User[] ToArray();
		void FromArray(ref User[] users);

		Users Clone();
		User Find(
			object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(User user);
		void AddRange(Users users);
		void Insert(int index, User user);
		void InsertRange(int index, Users users);
		Users GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		User this[int index] { get; set; }
		int IndexOf(User user);
		void Remove(User user);
		bool Contains(User user);
		void Clear();
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();

		int Count { get; }

		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}

	/// <summary>
	/// Same member set again, typed to Transform.
	/// </summary>
	[Guid("D670B226-8517-4901-B655-7C70E092AFE3"), CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Transforms
	{
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		Transform[] ToArray();
		void FromArray(ref Transform[] transforms);

		Transforms Clone();
		Transform Find(
			object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(Transform transform);
		void AddRange(Transforms transforms);
		void Insert(int index, Transform transform);
		void InsertRange(int index, Transforms transforms);
		Transforms GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		Transform this[int index] { get; set; }
		int IndexOf(Transform transform);
		void Remove(Transform transform);
		bool Contains(Transform transform);
		void Clear();
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();

		int Count { get; }

		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}

	/// <summary>
	/// Same member set, typed to TransformInfo.
	/// </summary>
	[Guid("404E3267-638E-4D1E-BB5B-1FD4DA488DE1"), CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TransformInfos
	{
		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		TransformInfo[] ToArray();
		void FromArray(ref TransformInfo[] transforms);

		TransformInfos Clone();
		TransformInfo Find(
			object expression,
			FindByMethod findBy,
			int excludeId = int.MinValue,
			bool ignoreCase = true
		);

		Int32Collection GetIds();
		StringCollection GetUris();
		void Add(TransformInfo transform);
		void AddRange(TransformInfos transforms);
		void Insert(int index, TransformInfo transform);
		void InsertRange(int index, TransformInfos transforms);
		TransformInfos GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);

		void Reverse();
		void ReverseRange(int index, int count);

		TransformInfo this[int index] { get; set; }
		int IndexOf(TransformInfo transform);
		void Remove(TransformInfo transform);
		bool Contains(TransformInfo transform);
		void Clear();
		void RemoveAt(int index);

		System.Collections.IEnumerator GetEnumerator();

		int Count { get; }

		string ToString();
		int GetHashCode();
		bool Equals(object obj);
	}
}
