/*
 * Declares a COM-visible contract for a whole structure layout. It holds a name, partition type,
 * update strategy, maximum partition size and the column definitions, plus properties and a tag.
 * The two enum settings also have int counterparts.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary
{
	#region StructureDefinition Interface
	[Guid("71AC7A74-5B62-42E8-9AFB-89418C41E4BB")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureDefinition
	{
		string   ToXml();
		void     FromXml(string xml);
		
		string   ToJson();
		void     FromJson(string json);
		
		StructureDefinition Clone();
		void     CopyFrom(StructureDefinition definition);
		void     CopyTo(StructureDefinition definition);

		string   Name {get; set;}
		StructurePartitionType PartitionType {get; set;}
		int      PartitionTypeAsInt {get; set;}
		StructureUpdateStrategy UpdateStrategy {get; set;}
		int      UpdateStrategyAsInt {get; set;}
		int      PartitionMaxSize {get; set;}

		/// <summary>
		/// Columns is settable, so a definition's whole column list can be replaced in one
		/// assignment.
		/// </summary>
		StructureColumnDefinitions Columns {get; set;}
		bool     HasColumns {get;}

		DataProperties Properties {get; set;}
		bool     HasProperties {get;}
		
		object   Tag {get; set;}
		bool     IsIdentical(StructureDefinition definition);
	}
	#endregion
}
