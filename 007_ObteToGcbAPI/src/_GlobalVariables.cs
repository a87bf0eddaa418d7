/*
 * Declares an indexed collection of GlobalVariable items with sorting, XML and JSON
 * round-tripping, array conversion, cloning, Find and HasValue. Items are edited singly, by range
 * or by index, with both whole and ranged reversal.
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
	[Guid("58EC6CA7-1A8E-41D6-8BD0-714BB06058E2")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _GlobalVariables
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		GlobalVariable[] ToArray();

		/// <summary>
		/// The array is passed by ref, so an implementer may leave the caller's variable pointing
		/// at a different array.
		/// </summary>
		void FromArray(ref GlobalVariable[] variables);

		GlobalVariables Clone();

		GlobalVariable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		/// <summary>
		/// HasValue takes only a name and returns a bool. Its ignoreCase default of true is
		/// compiled into each call site, so changing it needs callers to be rebuilt.
		/// </summary>
		bool HasValue(string name, bool ignoreCase = true);

		void Add(GlobalVariable variable);

		void AddRange(GlobalVariables variables);

		void Insert(int index, GlobalVariable variable);

		void InsertRange(int index, GlobalVariables variables);

		GlobalVariables GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		/// <summary>
		/// The non-generic IEnumerator means foreach over this interface yields object, so each
		/// item must be cast to GlobalVariable.
		/// </summary>
		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        GlobalVariable this[int index]
        {
            get;
            set;
        }

		int IndexOf(GlobalVariable variable);

		void Remove(GlobalVariable variable);

		bool Contains(GlobalVariable variable);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
