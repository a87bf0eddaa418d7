/*
 * Declares an indexed collection of ForwardContract items. It supports sorting, XML and JSON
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
	[Guid("7A9E01F3-B329-4E41-A43A-2DA7795BAB2E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ForwardContracts
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ForwardContract[] ToArray();

		/// <summary>
		/// The array is passed by ref, so the caller's variable may hold a different array once the
		/// call returns.
		/// </summary>
		void FromArray(ref ForwardContract[] contracts);

		ForwardContracts Clone();

		/// <summary>
		/// The default values of excludeId and ignoreCase are compiled into each call site.
		/// Changing them requires callers to be rebuilt.
		/// </summary>
		ForwardContract Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(ForwardContract contract);

		void AddRange(ForwardContracts contracts);

		void Insert(int index, ForwardContract contracts);

		void InsertRange(int index, ForwardContracts contracts);

		ForwardContracts GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		/// <summary>
		/// Reverse acts on the whole collection with no arguments. ReverseRange needs an index and
		/// a count that stay within Count.
		/// </summary>
		void Reverse();

		void ReverseRange(int index, int count);

		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        ForwardContract this[int index]
        {
			get;
            set;
        }

		int IndexOf(ForwardContract contract);

		void Remove(ForwardContract contract);

		bool Contains(ForwardContract contract);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
