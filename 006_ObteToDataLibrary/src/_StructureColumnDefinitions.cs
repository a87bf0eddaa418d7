/*
 * Declares a COM-visible contract for an ordered list of column definitions. It covers sorting,
 * XML and JSON serialization, conversion to and from arrays, lookup by expression, and list edits
 * by index and by range. ToString, GetHashCode and Equals are redeclared so that they appear as
 * members of the interface itself.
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
	#region StructureColumnDefinitions Interface
	[Guid("26610DB8-6D95-462F-8F14-38AF34387491")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureColumnDefinitions
	{
		/// <summary>
		/// If sortBy is omitted, default(SortByMethod) is passed, which is the zero value of that
		/// type.
		/// </summary>
		void     Sort(SortByMethod sortBy = default(SortByMethod));
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);
		
		StructureColumnDefinition[] ToArray();
		/// <summary>
		/// The definitions array is taken by ref, so an implementation may reassign the caller's
		/// variable.
		/// </summary>
		void     FromArray(ref StructureColumnDefinition[] definitions);

		StructureColumnDefinitions Clone();
		
		/// <summary>
		/// If omitted, excludeId is int.MinValue and ignoreCase is true. The expression is typed
		/// object, and findBy is passed alongside it.
		/// </summary>
		StructureColumnDefinition Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true);
		void     Add(StructureColumnDefinition definition);
		void     AddRange(StructureColumnDefinitions definitions);
		void     Insert(int index, StructureColumnDefinition definition);
		void     InsertRange(int index, StructureColumnDefinitions definitions);
		StructureColumnDefinitions GetRange(int index, int count);
		/// <summary>
		/// Swap returns a bool, while the other reordering members return void.
		/// </summary>
		bool     Swap(int fromIndex, int toIndex);
		void     RemoveRange(int index, int count);
		void     Reverse();
		void     ReverseRange(int index, int count);

		StructureColumnDefinition this[int index] {get; set;}

		int      IndexOf(StructureColumnDefinition item);
		void     Remove(StructureColumnDefinition column);
		bool     Contains(StructureColumnDefinition definition);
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
