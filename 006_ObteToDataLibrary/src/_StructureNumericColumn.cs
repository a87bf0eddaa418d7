/*
 * Declares a COM-visible contract for a double column inside a structure, with the shared
 * serialization, copy and editing members. It adds PositiveInfinity, NegativeInfinity and NaN as
 * instance properties beside Null, along with IsInfinity and IsNaN tests.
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
	#region StructureNumericColumn Interface
	[Guid("5566BEA2-1565-44F6-89AB-6C279E201BCA")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureNumericColumn
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StructureNumericColumn Clone();
		void     CopyFrom(StructureNumericColumn column);
		void     CopyTo(StructureNumericColumn column);

		void     Append(double value);
		void     AppendRange(ref double[] values);
		void     Prepend(double value);
		void     PrependRange(ref double[] values);
		void     Fill(double  value);
		void     FillRange(int fromIndex, int toIndex, double value);
		void     Overlay(ref double[] values, int sourceIndex, int destinationIndex, int length);
		void     SetValue(int index, double value);

		double   Null {get;}
		double   PositiveInfinity {get;}
		double   NegativeInfinity {get;}
		double   NaN {get;}
		int      Size {get;}
		BaseType BaseType {get;}

		double[] Data {get; set;}

		DataProperties Properties {get; set;}
		
		object   Tag {get; set;}

		bool     IsInfinity(double value);
		/// <summary>
		/// Under IEEE 754, NaN compares unequal to everything, including itself. For example, NaN
		/// == NaN is false, so testing a value against the NaN property with == never matches and a
		/// method like IsNaN is needed.
		/// </summary>
		bool     IsNaN(double value);
		bool     IsMissing(double value);
		bool     IsEmpty();
		bool     IsValid();
		bool     SequenceEquals(StructureNumericColumn column);

		IEnumerator    GetEnumerator();

		double   this[int index] {get; set;}

		/// <summary>
		/// Initialize takes an explicit size as well as the values array, which is passed by ref.
		/// </summary>
		bool     Initialize(int size, ref double[] values);
	}
	#endregion
}
