/*
 * Declares a COM-visible contract for a DateTime column inside a structure, with the same
 * serialization, copy and editing members as the other column types. MinValue and MaxValue are
 * instance properties beside Null, so callers read the bounds and the missing marker from the
 * column rather than from DateTime.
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
	#region StructureDateColumn Interface
	[Guid("1A61AA72-D4AF-4688-8299-65BD0E691771")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureDateColumn
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StructureDateColumn Clone();
		void     CopyFrom(StructureDateColumn column);
		void     CopyTo(StructureDateColumn column);

		void     Append(DateTime value);
		void     AppendRange(ref DateTime[] values);
		void     Prepend(DateTime value);
		void     PrependRange(ref DateTime[] values);
		void     Fill(DateTime  value);
		void     FillRange(int fromIndex, int toIndex, DateTime value);
		/// <summary>
		/// Overlay takes the source array by ref along with a source offset, a destination offset
		/// and a length.
		/// </summary>
		void     Overlay(ref DateTime[] values, int sourceIndex, int destinationIndex, int length);
		void     SetValue(int index, DateTime value);

		DateTime Null {get;}
		DateTime MaxValue {get;}
		DateTime MinValue {get;}
		int      Size {get;}
		BaseType BaseType {get;}

		DateTime[] Data {get; set;}

		DataProperties Properties {get; set;}
		
		object   Tag {get; set;}

		bool     IsMissing(DateTime value);
		bool     IsEmpty();
		bool     IsValid();
		bool     SequenceEquals(StructureDateColumn column);

		IEnumerator    GetEnumerator();

		DateTime this[int index] {get; set;}

		/// <summary>
		/// As in the other column types, the size is given separately from the ref array.
		/// </summary>
		bool     Initialize(int size, ref DateTime[] values);
	}
	#endregion
}
