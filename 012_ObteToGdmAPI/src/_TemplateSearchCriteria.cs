namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("9A6C0EEE-06D3-4197-BF19-4614DE9D0425")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateSearchCriteria	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateSearchCriteria Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TemplateSearchCriteria criteria);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TemplateSearchCriteria criteria);
		///<Summary>Code to filter upon, null or empty string means no filtering.</Summary>
		string Code	{
			// For every string filter here, null or empty means no filtering on that field.
			get;
			set;
		}
		///<Summary>Name to filter upon, null or empty string means no filtering.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Description to filter upon, null or empty string means no filtering.</Summary>
		string Description	{
			get;
			set;
		}
		///<Summary>Model Type Code to filter upon, null or empty string means no
		///filtering.</Summary>
		string ModelTypeCode	{
			get;
			set;
		}
		///<Summary>Expression to match properties on, null or empty string means
		///no filtering.</Summary>
		string Expression	{
			get;
			set;
		}
		///<Summary>Modified range to filter upon, null or empty string means no
		///filtering.</Summary>
		string ModifiedRange	{
			get;
			set;
		}
		///<Summary>Modified from range to filter upon.</Summary>
		DateTime ModifiedFrom	{
			// ModifiedFrom and ModifiedTo bound the modified date. ResetRange restores them.
			get;
			set;
		}
		///<Summary>Modified to range to filter upon.</Summary>
		DateTime ModifiedTo	{
			get;
			set;
		}
		///<Summary>Created by user to filter upon, null or empty string means no
		///filtering.</Summary>
		string CreatedBy	{
			get;
			set;
		}
		///<Summary>Strict match.</Summary>
		bool StrictMatch	{
			get;
			set;
		}
		///<Summary>Is a view.</Summary>
		bool IsView	{
			get;
			set;
		}
		///<Summary>Returns all templates matching the custom search criteria.</Summary>
		bool Custom	{
			// When Custom is set, CustomCriteria supplies the matching rules.
			get;
			set;
		}
		///<Summary>Custom Search Criteria.</Summary>
		PropertyItems CustomCriteria	{
			get;
			set;
		}
		///<Summary>Sort order criteria.</Summary>
		SortColumns SortOrder	{
			get;
			set;
		}
		///<Summary>A tag.</Summary>
		Object Tag	{
			get;
			set;
		}
		///<Summary>Determines whether an expression for search exists.</Summary>
		bool HasExpression	{
			// HasExpression, HasCustomCriteria and HasSortOrder let the search skip parts that are
			// unset.
			get;
		}
		///<Summary>Determines whether a custom criteria for search exists.</Summary>
		bool HasCustomCriteria	{
			get;
		}
		///<Summary>Determines whether a sort order exists.</Summary>
		bool HasSortOrder	{
			get;
		}
		///<Summary>Determines whether this search criteria is empty.</Summary>
		bool IsEmpty();
		///<Summary>Resets all search criteria with their defaults.</Summary>
		void Reset();
		///<Summary>Reset all ranges in the search criteria with their defaults.</Summary>
		void ResetRange();
		///<Summary>Resets the sort order.</Summary>
		void ResetSortOrder();
	}
}
