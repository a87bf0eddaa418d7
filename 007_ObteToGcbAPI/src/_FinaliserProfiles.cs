/*
 * Declares an indexed collection of FinaliserProfile items with sorting, XML and JSON
 * round-tripping, array conversion, cloning and Find. Editing is by single item, by range or by
 * index. Unlike the parameter collections, it also declares a parameterless Reverse alongside
 * ReverseRange.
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
	[Guid("3E1700B7-D208-4112-9A34-B67281B37263")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FinaliserProfiles
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FinaliserProfile[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the caller's variable may point to a different array
		/// after the call.
		/// </summary>
		void FromArray(ref FinaliserProfile[] profiles);

		FinaliserProfiles Clone();

		/// <summary>
		/// Find returns a single FinaliserProfile. The defaults of int.MinValue and true are fixed
		/// into each call site when the caller is compiled.
		/// </summary>
		FinaliserProfile Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(FinaliserProfile profile);

		void AddRange(FinaliserProfiles profiles);

		void Insert(int index, FinaliserProfile profile);

		void InsertRange(int index, FinaliserProfiles profiles);

		FinaliserProfiles GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		/// <summary>
		/// Reverse takes no arguments and so acts on the whole collection. ReverseRange limits the
		/// reversal to count items starting at index.
		/// </summary>
		void Reverse();

		void ReverseRange(int index, int count);

		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        FinaliserProfile this[int index]
        {
            get;
            set;
        }

		int IndexOf(FinaliserProfile profile);

		void Remove(FinaliserProfile profile);

		bool Contains(FinaliserProfile profile);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
