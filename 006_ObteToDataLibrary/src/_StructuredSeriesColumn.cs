/*
 * Declares a COM-visible contract for one column of a structured series. It combines a column
 * definition's fields with five typed storage properties: index, numeric, string, date and
 * boolean. GetColumn and GetValues take a from/to pair and an optional RescalingOption. Resize,
 * Commit and the Changed flag are also on the interface, along with GetDefinition and IsIdentical,
 * which relate the column to a StructureColumnDefinition.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.DataLibrary
{
	#region StructuredSeriesColumn Interface
	[Guid("A7307AC5-8C9D-4AD4-B347-86D5661E932B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructuredSeriesColumn
	{
		string   ToXml();
		void     FromXml(string xml);
		string   ToJson();
		void     FromJson(string json);
		
		StructuredSeriesColumn  Clone();
		void     CopyFrom(StructuredSeriesColumn column);
		void     CopyTo(StructuredSeriesColumn column);

		/// <summary>
		/// If options is omitted, default(RescalingOption) is passed, which is the zero value of
		/// that type.
		/// </summary>
		StructuredSeriesColumn  GetColumn(int from, int to, RescalingOption options = default(RescalingOption));
		/// <summary>
		/// GetValues returns object, so callers must cast the result to the array or value type
		/// they expect.
		/// </summary>
		object   GetValues(int from, int to, RescalingOption options = default(RescalingOption));
		void     Resize(int size);
		StructureColumnDefinition GetDefinition();

		string   DisplayName {get;}

		DataProperties Properties {get; set;}
		bool     HasProperties {get;}
		/// <summary>
		/// IndexColumn and DateColumn share the type StructureDateColumn, so date storage can
		/// appear in two of the slots.
		/// </summary>
		StructureDateColumn IndexColumn {get; set;}
		StructureNumericColumn NumericColumn {get; set;}
		StructureStringColumn StringColumn {get; set;}
		StructureDateColumn DateColumn {get; set;}
		StructureBooleanColumn BooleanColumn {get; set;}
		int      Size {get;}
		bool     Changed {get;}

		int      Id {get; set;}
		int      Index {get; set;}
		string   Name {get; set;}
		string   Description {get; set;}
		string   DefaultValue {get; set;}
		BaseType BaseType {get; set;}
		int      BaseTypeAsInt {get; set;}
		StructureColumnType ColumnType {get; set;}
		int      ColumnTypeAsInt {get; set;}
		object   Tag {get; set;}
		
		/// <summary>
		/// The indexer is typed object, so value-type cells are boxed on the way out and must be
		/// cast by the caller.
		/// </summary>
		object   this[int index] {get; set;}
		
		bool     IsEmpty();
		bool     IsValid();

		void     Commit();

		bool     IsComparable(StructuredSeriesColumn column);
		bool     SequenceEquals(StructuredSeriesColumn column);

		bool     Initialize(string name, BaseType baseType, StructureColumnType columnType);
		/// <summary>
		/// IsIdentical takes a StructureColumnDefinition rather than a column, so a live column can
		/// be compared against a definition.
		/// </summary>
		bool     IsIdentical(StructureColumnDefinition column);
	}
	#endregion
}
