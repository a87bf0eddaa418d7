/*
 * Declares a list-style collection of MatrixDate items with sorting, XML and JSON conversion,
 * array conversion, search, range edits and indexed access. Clone, GetRange and the range-taking
 * methods use the concrete MatrixDates type.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	[GuidAttribute("FA6305DA-89A1-4C25-B25C-FCDDAC390802")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixDates
	{
		#region Methods		
		/// <summary>
		/// The sortBy default is an optional-parameter constant compiled into each caller, so a
		/// change here reaches callers only once they are recompiled.
		/// </summary>
		void Sort(SortByMethod sortBy = default(SortByMethod));
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixDate[] ToArray();
		/// <summary>
		/// The array is passed by ref, so an implementation may replace the caller's array variable
		/// as well as read it.
		/// </summary>
		void FromArray(ref MatrixDate[] matrixDates);
		
		MatrixDates Clone();
		MatrixDate Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		Int32Collection GetIds();
		StringCollection GetUris();
		
		void Add(MatrixDate matrixDate);
		void AddRange(MatrixDates matrixDates);
		void Insert(int index, MatrixDate matrixDate);
		void InsertRange(int index, MatrixDates matrixDates);
		MatrixDates GetRange(int index, int count);
		bool Swap(int fromIndex, int toIndex);
		void RemoveRange(int index, int count);
		void Reverse();
		void ReverseRange(int index, int count);
		
		MatrixDate this[int index] { get; set; }
		int IndexOf(MatrixDate matrixDate);
		void Remove(MatrixDate matrixDate);
		bool Contains(MatrixDate matrixDate);
		void Clear();
		void RemoveAt(int index);
		
		/// <summary>
		/// GetEnumerator returns the non-generic IEnumerator, so foreach yields object, and a loop
		/// variable typed MatrixDate makes the compiler insert a cast.
		/// </summary>
		IEnumerator GetEnumerator();
		
		int Count { get; }
		string ToString();
		int GetHashCode();
		bool Equals(object obj);
		#endregion
		
	}
}
