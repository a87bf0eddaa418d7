/*
 * Declares a COM-visible contract for a string column inside a structure. It mirrors the numeric,
 * date and boolean columns: serialization, clone and copy, append, prepend, fill and overlay, and
 * element access. Null and Empty are exposed as separate string properties.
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
	#region StructureStringColumn Interface
	[Guid("5658E69B-4FC5-4027-8E01-576588D4610B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureStringColumn
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StructureStringColumn Clone();
		void     CopyFrom(StructureStringColumn column);
		void     CopyTo(StructureStringColumn column);

		void     Append(string value);
		/// <summary>
		/// The array is passed by ref, so the caller's variable may be reassigned by the
		/// implementation.
		/// </summary>
		void     AppendRange(ref string[] values);
		void     Prepend(string value);
		void     PrependRange(ref string[] values);
		void     Fill(string  value);
		void     FillRange(int fromIndex, int toIndex, string value);
		void     Overlay(ref string[] values, int sourceIndex, int destinationIndex, int length);
		void     SetValue(int index, string value);

		string   Null {get;}
		string   Empty {get;}
		int      Size {get;}
		BaseType BaseType {get;}

		string[] Data {get; set;}

		DataProperties Properties {get; set;}
		
		object   Tag {get; set;}

		bool     IsMissing(string value);
		bool     IsEmpty();
		bool     IsValid();
		bool     SequenceEquals(StructureStringColumn column);

		IEnumerator    GetEnumerator();

		string   this[int index] {get; set;}

		/// <summary>
		/// Initialize takes a size together with the values array.
		/// </summary>
		bool     Initialize(int size, ref string[] values);
	}
	#endregion
}
