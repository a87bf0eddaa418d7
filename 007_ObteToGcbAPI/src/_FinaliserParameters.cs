/*
 * Declares the same member layout as the FinaliserParameterInfos interface, but over
 * FinaliserParameter items. It covers XML and JSON text round-tripping, array conversion, cloning,
 * Find, typed reads and writes of values by name, and positional editing. Like that interface, it
 * has ReverseRange but no parameterless Reverse.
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
	[Guid("269F2C21-A89C-43F1-93AB-2F9CA87C5DA1")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FinaliserParameters
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FinaliserParameter[] ToArray();

		/// <summary>
		/// Passing the array by ref lets an implementer replace the caller's array reference rather
		/// than only filling the existing one.
		/// </summary>
		void FromArray(ref FinaliserParameter[] parameters);

		FinaliserParameters Clone();

		FinaliserParameter Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		double GetValueAsDouble(string name);

		int GetValueAsInteger(string name);

		DateTime GetValueAsDateTime(string name);

		bool GetValueAsBoolean(string name);

		string GetValue(string name, bool ignoreCase = true);

		FinaliserParameter SetValue(string name, string value);

		FinaliserParameter SetValueAsDateTime(string name, DateTime value);

		FinaliserParameter SetValueAsInteger(string name, int value);

		FinaliserParameter SetValueAsDouble(string name, double value);

		FinaliserParameter SetValueAsBoolean(string name, bool value);

		void Add(FinaliserParameter parameter);

		void AddRange(FinaliserParameters parameters);

		void Insert(int index, FinaliserParameter parameter);

		void InsertRange(int index, FinaliserParameters parameters);

		FinaliserParameters GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		/// <summary>
		/// RemoveRange, ReverseRange and GetRange take an index and a count. Swap returns a bool,
		/// which lets an implementer report an index pair it did not swap instead of throwing.
		/// </summary>
		void RemoveRange(int index, int count);

		void ReverseRange(int index, int count);

		/// <summary>
		/// GetEnumerator returns the non-generic IEnumerator, so a foreach over this interface type
		/// yields object and each item needs a cast to FinaliserParameter.
		/// </summary>
		IEnumerator GetEnumerator();

		/// <summary>
		/// Declaring ToString, GetHashCode and Equals here exposes them through the interface type
		/// itself. A class's ordinary object overrides satisfy them.
		/// </summary>
		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        FinaliserParameter this[int index]
        {
            get;
            set;
        }

		int IndexOf(FinaliserParameter parameter);

		void Remove(FinaliserParameter parameter);

		bool Contains(FinaliserParameter parameter);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
