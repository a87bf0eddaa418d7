namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("62D47ADE-832C-4614-B6E2-7D0A1AA23FC7")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateInfo	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateInfo Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TemplateInfo template);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TemplateInfo template);
		///<Summary>Template Id.</Summary>
		int Id	{
			// Id is the key used by the Get, Update and Delete methods on the actions interface.
			get;
			set;
		}
		///<Summary>Template Code.</Summary>
		string Code	{
			get;
			set;
		}
		///<Summary>Template Name.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Model Type Id..</Summary>
		int ModelTypeId	{
			get;
			set;
		}
		///<Summary>Default Property Code..</Summary>
		string DefaultProperty	{
			get;
			set;
		}
		///<Summary>Is this an abstract template? If true, the template represents
		///a group of related properties.</Summary>
		bool IsAbstract	{
			// An abstract template stands for a group of properties rather than a concrete data
			// set.
			get;
			set;
		}
		///<Summary>Template Description.</Summary>
		string Description	{
			get;
			set;
		}
		///<Summary>Parent Template Id.</Summary>
		int ParentId	{
			get;
			set;
		}
		///<Summary>Modified date..</Summary>
		DateTime ModifiedDate	{
			get;
			set;
		}
		///<Summary>The user who created this template.</Summary>
		string CreatedBy	{
			get;
			set;
		}
		///<Summary>Is this template a system template. System templates cannot be
		///deleted.</Summary>
		bool IsSystem	{
			// System templates cannot be deleted, so check this flag before calling
			// DeleteTemplate.
			get;
			set;
		}
		///<Summary>Gets the permission of currently logged-in user.</Summary>
		Permission Permission	{
			// Permission is read-only because it belongs to the logged-in user, not to the
			// template data.
			get;
		}
		///<Summary>Gets the permission of currently logged-in user in text form.</Summary>
		string PermissionText	{
			get;
		}
		///<Summary>A template uri.</Summary>
		string Uri	{
			// Uri is the key used by the ForUri lookups on the actions interface.
			get;
			set;
		}
		///<Summary>A tag.</Summary>
		Object Tag	{
			// Tag holds caller data and carries no meaning for the service.
			get;
			set;
		}
		///<Summary>Determines whether a user has sufficient permission to perform
		///an operation.</Summary>
		bool HasPermission(Permission permission);
		///<Summary>A friendly display name.</Summary>
		string DisplayName	{
			get;
		}
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
	}
}
