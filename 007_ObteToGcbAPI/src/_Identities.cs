/*
 * Declares an indexed collection of Identity items. It supports sorting, XML and JSON
 * round-tripping, array conversion, cloning, Find, positional and ranged editing, and both whole
 * and ranged reversal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;

namespace ObteTo.Gcb.API
{
	[Guid("4570A6BB-87A6-43AE-B9E7-08AEF1DA7AA7")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Identities
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Identity[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the caller's variable may refer to a different array
		/// after the call.
		/// </summary>
		void FromArray(ref Identity[] identities);

		Identities Clone();

		/// <summary>
		/// Find returns one Identity. Its excludeId and ignoreCase defaults are fixed at each call
		/// site when the caller is compiled.
		/// </summary>
		Identity Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(Identity identity);

		void AddRange(Identities identities);

		void Insert(int index, Identity identity);

		void InsertRange(int index, Identities identities);

		Identities GetRange(int index, int count);

		/// <summary>
		/// Swap reports its outcome as a bool rather than void, so callers can check the result
		/// instead of relying on an exception.
		/// </summary>
		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        Identity this[int index]
        {
            get;
            set;
        }

		int IndexOf(Identity identity);

		void Remove(Identity identity);

		bool Contains(Identity identity);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
