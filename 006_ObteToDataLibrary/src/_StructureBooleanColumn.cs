/*
 * Declares a COM-visible contract for a boolean column inside a structure. It covers XML and JSON
 * serialization, clone and copy, append, prepend, fill and overlay edits, and element access
 * through the indexer, SetValue and Data. It carries no range or permission metadata. FalseString
 * and TrueString expose text forms of the two values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
	#region StructureBooleanColumn Interface
	[Guid("8DE172C1-ADEC-4B01-8651-86723A045C7D")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureBooleanColumn
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StructureBooleanColumn Clone();
		void     CopyFrom(StructureBooleanColumn column);
		void     CopyTo(StructureBooleanColumn column);

		void     Append(bool value);
		/// <summary>
		/// Like the other range edits, the array is taken by ref, so the implementation may replace
		/// the caller's array reference.
		/// </summary>
		void     AppendRange(ref bool[] values);
		void     Prepend(bool value);
		void     PrependRange(ref bool[] values);
		void     Fill(bool  value);
		void     FillRange(int fromIndex, int toIndex, bool value);
		void     Overlay(ref bool[] values, int sourceIndex, int destinationIndex, int length);
		void     SetValue(int index, bool value);

		bool     Null {get;}
		string   FalseString {get;}
		string   TrueString {get;}
		int      Size {get;}
		BaseType BaseType {get;}

		bool[]   Data {get; set;}

		DataProperties Properties {get; set;}
		
		object   Tag {get; set;}

		bool     IsMissing(bool value);
		bool     IsEmpty();
		bool     IsValid();
		bool     SequenceEquals(StructureBooleanColumn column);

		IEnumerator    GetEnumerator();

		bool     this[int index] {get; set;}

		/// <summary>
		/// Initialize receives a size separately from the value array, so callers supply both
		/// rather than the size being taken from the array.
		/// </summary>
		bool     Initialize(int size, ref bool[] values);
	}
	#endregion
}
