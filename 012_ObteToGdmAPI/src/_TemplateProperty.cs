namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;
using ObteTo.DataLibrary;

	///<summary>Comment Type: RECORD</summary>
	[GuidAttribute("B242F45B-F74E-4368-9EAA-C98536ADBE7E")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateProperty	{
		///<summary>Returns a string containing data in xml format.</summary>
		string ToXml();
		///<summary>Loads an object from data passed in xml format.</summary>
		void FromXml(string xml);
		///<summary>Returns a string containing data in json format.</summary>
		string ToJson();
		///<summary>Loads an object from data passed in json format.</summary>
		void FromJson(string json);
		///<summary>Creates a new object that is a copy of the current object.</summary>
		TemplateProperty Clone();
		///<summary>Copies data from the target object.</summary>
		void CopyFrom(TemplateProperty property);
		///<summary>Copies data to the target object.</summary>
		void CopyTo(TemplateProperty property);
		///<summary>Template Property Id.</summary>
		int Id {get;set;}
		///<summary>Template Property Name.</summary>
		string Name {get;set;}
		///<summary>Template Property's Data Type.</summary>
		int DataTypeId {get;set;}
		///<summary>Actual Base Type Id.</summary>
		int BaseTypeId {get;set;}
		///<summary>Template Property's Description.</summary>
		string Description {get;set;}
		///<summary>Parent Template Property Id.</summary>
		int ParentId {get;set;}
		///<summary>Position in the parent.</summary>
		int Position {get;set;}
		///<summary>Maximum number of characters if the Data Type is fixed length.</summary>
		int Size {get;set;}
		///<summary>The Table Code for whom the property is giving information.</summary>
		string TableName {get;set;}
		///<summary>The Reason which has been used.</summary>
		string ModifiedReason {get;set;}
		///<summary>To drop a property from the database.</summary>
		bool DropProperty {get;set;}
		///<summary>Whether to include this Template Property in search.</summary>
		bool IncludeInFilter {get;set;}
		///<summary>Whether to show this Template Property on the view grids.</summary>
		bool ShowInList {get;set;}
		///<summary>Version Purging Type.</summary>
		int VersionPurgingTypeId {get;set;}
		///<summary>Version Purging Value.</summary>
		int VersionPurgingValue {get;set;}
		///<summary>Version Type.</summary>
		int VersionTypeId {get;set;}
		///<summary>Version Name.</summary>
		string VersionName {get;set;}
		///<summary>Chart.</summary>
		int Chart {get;set;}
		///<summary>Workflow.</summary>
		int Workflow {get;set;}
		///<summary>The default base type of this Template Property.</summary>
		BaseType BaseType {get;set;}
		///<summary>The status tracking type.</summary>
		DataStatusTracking StatusTracking {get;set;}
		///<summary>Default value.</summary>
		string DefaultValue {get;set;}
		///<summary>Maximum Number of partitions.</summary>
		int MaxPartitionSize {get;set;}
		///<summary>Structure options in binary.</summary>
		int StructureOptions {get;set;}
		///<summary>Structure partition type.</summary>
		StructurePartitionType StructurePartitionType {get;set;}
		///<summary>Structure Update strategy.</summary>
		StructureUpdateStrategy StructureUpdateStrategy {get;set;}
		///<summary>Structure column type.</summary>
		StructureColumnType StructureColumnType {get;set;}
		///<summary>Gets a list of all the child properties.</summary>
		TemplateProperties ChildProperties {get;set;}
		///<summary>Whether to enable versioning on this Template Property.</summary>
		bool EnableVersioning {get;set;}
		///<summary>A friendly display name.</summary>
		string DisplayName {get;}
		///<summary>A tag.</summary>
		object Tag {get;set;}
		///<summary>Determines whether this property has descendants.</summary>
		bool HasChildren {get;}
		///<summary>Gets the property version type.</summary>
		VersionType VersionType {get;set;}
		///<summary>Gets the property version purging type.</summary>
		PurgingType VersionPurgingType {get;set;}
		///<summary>Gets the list of possible values.</summary>
		StringCollection GetEnumerationList();
		///<summary>Resets all versioning information.</summary>
		void ResetVersionControl();
		///<summary>Resets all purging information.</summary>
		void ResetVersionPurging();
		/// <summary>
		/// Resets StructureOptions and the related structure settings to their defaults.
		/// </summary>
		void ResetStructureOptions();
	}
}
