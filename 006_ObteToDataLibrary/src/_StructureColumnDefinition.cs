/*
 * Declares a COM-visible contract for one column's definition: its id, position, name,
 * description, default value, base type and column type, plus optional properties and a free tag.
 * BaseType and ColumnType each have an AsInt counterpart that is read and written as a plain int.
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
	#region StructureColumnDefinition Interface
	[Guid("52EC6485-1EC8-413C-97DF-30F4C2C85887")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureColumnDefinition
	{
		string   ToXml();
		void     FromXml(string xml);

		string   ToJson();
		void     FromJson(string json);

		StructureColumnDefinition Clone();
		void     CopyFrom(StructureColumnDefinition definition);
		void     CopyTo(StructureColumnDefinition definition);

		int      Id {get; set;}
		int      Index {get; set;}

		string   Name {get; set;}
		string   Description {get; set;}
		/// <summary>
		/// DisplayName has no setter, unlike Name and Description, so it cannot be assigned through
		/// this interface.
		/// </summary>
		string   DisplayName {get;}
		string   DefaultValue {get; set;}
		BaseType BaseType {get; set;}
		int      BaseTypeAsInt {get; set;}
		StructureColumnType ColumnType {get; set;}
		int      ColumnTypeAsInt {get; set;}

		DataProperties Properties {get; set;}
		bool     HasProperties {get;}
		
		object   Tag {get; set;}
		/// <summary>
		/// IsIdentical takes another definition as its argument and returns a bool.
		/// </summary>
		bool     IsIdentical(StructureColumnDefinition column);
	}
	#endregion
}
