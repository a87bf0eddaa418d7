/*
 * Declares a COM-visible contract for an ordered list of structured series columns. It mirrors the
 * column definitions list member for member: sorting, serialization, array conversion, Find, and
 * edits by index and range. ToString, GetHashCode and Equals are redeclared so they are members of
 * the interface.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
	#region StructuredSeriesColumns Interface
	[Guid("E27B1DE0-B0DF-4F93-884D-CBEEE70A9C2F")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructuredSeriesColumns
	{
		/// <summary>
		/// If sortBy is omitted, default(SortByMethod) is passed.
		/// </summary>
		void     Sort(SortByMethod sortBy = default(SortByMethod));
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);
		
		StructuredSeriesColumn[] ToArray();
		/// <summary>
		/// The columns array is taken by ref, so the implementation may reassign the caller's
		/// variable.
		/// </summary>
		void     FromArray(ref StructuredSeriesColumn[] columns);

		StructuredSeriesColumns Clone();
		
		/// <summary>
		/// If omitted, excludeId is int.MinValue and ignoreCase is true, the same defaults as the
		/// definitions list's Find.
		/// </summary>
		StructuredSeriesColumn Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		void     Add(StructuredSeriesColumn column);
		void     AddRange(StructuredSeriesColumns columns);
		void     Insert(int index, StructuredSeriesColumn column);
		void     InsertRange(int index, StructuredSeriesColumns columns);
		StructuredSeriesColumns GetRange(int index, int count);
		bool     Swap(int fromIndex, int toIndex);
		void     RemoveRange(int index, int count);
		void     Reverse();
		void     ReverseRange(int index, int count);

		StructuredSeriesColumn this[int index] {get; set;}

		int      IndexOf(StructuredSeriesColumn item);
		void     Remove(StructuredSeriesColumn column);
		bool     Contains(StructuredSeriesColumn column);
		void     Clear();
		void     RemoveAt(int index);

		IEnumerator    GetEnumerator();
		int      Count {get;}

		string   ToString();
		int      GetHashCode();
		bool     Equals(object obj);
	}
	#endregion
}
