/*
 * Declares a COM-visible contract for a series built from typed columns under a
 * StructureDefinition. It covers serialization, clone and copy, and whole-series append, prepend
 * and overlay, plus cell access by column and row. It also exposes range, model and permission
 * metadata and lookups for special columns. Size, PartitionType, UpdateStrategy and
 * PartitionMaxSize are read-only here, even though StructureDefinition exposes the last three as
 * settable.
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
	#region StructuredSeries Interface
	[Guid("EFCD23EA-F204-4469-B02D-FD7A91C7BE12")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructuredSeries
	{
		void     Sort();
		string   ToXml();
		void     FromXml(string xml);
		string   ToJson();
		void     FromJson(string json);
		StructuredSeries Clone();
		void     CopyFrom(StructuredSeries series);
		void     CopyTo(StructuredSeries series);

		void     Append(StructuredSeries series);
		void     Prepend(StructuredSeries series);
		/// <summary>
		/// Overlay takes a whole series as its source rather than an array, along with a source
		/// offset, a destination offset and a length.
		/// </summary>
		void     Overlay(StructuredSeries series, int sourceIndex, int destinationIndex, int length);

		BaseType BaseType {get;}
		DataResultType ResultType {get;}
		AccessorType AccessorType {get;}
		string   FullRangeUri {get;}
		string   RequestedRangeUri {get;}
		string   ServerTimeZone {get;}
		string   TimeZone {get;}

		Permission Permission {get;}
		string   PermissionText {get;}
		bool     ReadOnly {get;}
		string   ModelUri {get;}
		string   AliasUri {get;}
		string   ModelName {get;}
		string   ModelDescription {get;}
		string   DisplayName {get;}
		StructureDefinition  Definition {get; set;}

		StructuredSeriesColumns Columns {get; set;}
		bool     HasColumns {get;}
		
		string   RangeUri {get; set;}
		DataProperties Properties {get; set;}
		bool     HasProperties {get;}
		RangeUri Range {get;}

		int      Size {get;}
		StructurePartitionType PartitionType {get;}
		StructureUpdateStrategy UpdateStrategy {get;}
		int      PartitionMaxSize {get;}

		object   Tag {get; set;}

		bool     HasPermission(Permission permission);
		
		/// <summary>
		/// The column index comes first and the row index second. The value is typed object, so
		/// double, bool and DateTime cells pass through boxed and callers must cast them.
		/// </summary>
		object   this[int columnIndex, int rowIndex] {get; set;}
		
		bool     IsEmpty();
		bool     SequenceEquals(StructuredSeries series);

		/// <summary>
		/// Each Get method in this group has a matching Has method, so callers can test before
		/// fetching.
		/// </summary>
		bool     HasIndexColumn();
		StructuredSeriesColumn GetIndexColumn();
		bool     HasStatusColumn();
		StructuredSeriesColumn GetStatusColumn();
		bool     HasDateIndexes();
		DateTime[] GetDateIndexes();
		bool     HasRowIndexes();
		int[]    GetRowIndexes();

		/// <summary>
		/// Initialize takes only a definition, unlike the vector and column Initialize methods,
		/// which take value arrays.
		/// </summary>
		bool     Initialize(StructureDefinition definition);
		bool     IsValid();
	}
	#endregion
}
