/*
 * Declares an indexed collection of FiredRule items with sorting, XML and JSON round-tripping,
 * array conversion, cloning, Find, range editing and both whole and ranged reversal. Unlike the
 * parameter collections, it has no name-keyed value getters or setters.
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
	[Guid("1146610B-59D4-486F-936C-2723BE36E25E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FiredRules
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FiredRule[] ToArray();

		/// <summary>
		/// The array is passed by ref, so an implementer may replace the caller's array variable.
		/// </summary>
		void FromArray(ref FiredRule[] rules);

		FiredRules Clone();

		FiredRule Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		void Add(FiredRule rule);

		void AddRange(FiredRules rules);

		void Insert(int index, FiredRule rule);

		void InsertRange(int index, FiredRules rules);

		FiredRules GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void Reverse();

		void ReverseRange(int index, int count);

		/// <summary>
		/// The non-generic IEnumerator means a foreach over this interface yields object, so each
		/// item must be cast to FiredRule.
		/// </summary>
		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        FiredRule this[int index]
        {
            get;
            set;
        }

		int IndexOf(FiredRule rule);

		void Remove(FiredRule rule);

		bool Contains(FiredRule rule);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
