/*
 * Declares the members of an indexed collection of FinaliserParameterInfo items. It carries a
 * fixed GUID and is hidden from editor completion. The members fall into groups: round-tripping as
 * XML or JSON text, converting to and from arrays, cloning, lookup through Find, reading and
 * writing values by name in string, double, integer, date or boolean form, and editing by position
 * or range. Any implementer must supply every group.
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
	/// <summary>
	/// The GUID keeps the interface identity stable for interop clients, so it must not change once
	/// clients bind to it. EditorBrowsable(Never) hides the interface from completion lists but
	/// leaves it callable.
	/// </summary>
	[Guid("837E2D2D-2E38-41BE-B0BF-01B3D5DB7C3A")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _FinaliserParameterInfos
	{
		//Methods

		void Sort(SortByMethod sortBy = SortByMethod.Default);

		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		FinaliserParameterInfo[] ToArray();

		/// <summary>
		/// The array is passed by ref, so an implementer may assign a new array to the caller's own
		/// variable. The caller should read that variable again after the call.
		/// </summary>
		void FromArray(ref FinaliserParameterInfo[] parameters);

		FinaliserParameterInfos Clone();

		/// <summary>
		/// Optional parameter defaults such as int.MinValue for excludeId and true for ignoreCase
		/// are compiled into each call site. Changing them here has no effect on callers until
		/// those callers are rebuilt.
		/// </summary>
		FinaliserParameterInfo Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);

		double GetValueAsDouble(string name);

		int GetValueAsInteger(string name);

		DateTime GetValueAsDateTime(string name);

		bool GetValueAsBoolean(string name);

		string GetValue(string name, bool ignoreCase = true);

		/// <summary>
		/// The SetValue methods return the FinaliserParameterInfo type rather than void. This
		/// allows calls to be chained or the returned item to be kept, whichever typed variant is
		/// used.
		/// </summary>
		FinaliserParameterInfo SetValue(string name, string value);

		FinaliserParameterInfo SetValueAsDateTime(string name, DateTime value);

		FinaliserParameterInfo SetValueAsInteger(string name, int value);

		FinaliserParameterInfo SetValueAsDouble(string name, double value);

		FinaliserParameterInfo SetValueAsBoolean(string name, bool value);

		void Add(FinaliserParameterInfo parameter);

		void AddRange(FinaliserParameterInfos parameters);

		void Insert(int index, FinaliserParameterInfo parameter);

		void InsertRange(int index, FinaliserParameterInfos parameters);

		FinaliserParameterInfos GetRange(int index, int count);

		bool Swap(int fromIndex, int toIndex);

		void RemoveRange(int index, int count);

		void ReverseRange(int index, int count);

		IEnumerator GetEnumerator();

		string ToString();

		int GetHashCode();

		bool Equals(object obj);

		// Properties

        FinaliserParameterInfo this[int index]
        {
            get;
            set;
        }

		int IndexOf(FinaliserParameterInfo parameter);

		void Remove(FinaliserParameterInfo parameter);

		bool Contains(FinaliserParameterInfo parameter);

		void Clear();

		void RemoveAt(int index);

		int Count { get; }
	}
}
