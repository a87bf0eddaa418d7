namespace ObteTo.Gdm.API {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.CodeDom.Compiler;

	///<Summary>Comment Type: RECORD</Summary>
	[GuidAttribute("D6EAAB61-488D-4153-A625-496159C8CE92")]
	[CLSCompliant( false )]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _TemplateView	{
		///<Summary>Returns a string containing data in xml format.</Summary>
		string ToXml();
		///<Summary>Loads an object from data passed in xml format.</Summary>
		void FromXml(string xml);
		///<Summary>Returns a string containing data in json format.</Summary>
		string ToJson();
		///<Summary>Loads an object from data passed in json format.</Summary>
		void FromJson(string json);
		///<Summary>Creates a new object that is a copy of the current object.</Summary>
		TemplateView Clone();
		///<Summary>Copies data from the target object.</Summary>
		void CopyFrom(TemplateView view);
		///<Summary>Copies data to the target object.</Summary>
		void CopyTo(TemplateView view);
		///<Summary>A list of template properties.</Summary>
		TemplateProperties Properties	{
			// Properties may be empty. Check HasProperties before enumerating.
			get;
			set;
		}
		///<Summary>Determines whether properties exists in this view.</Summary>
		bool HasProperties	{
			get;
		}
		///<Summary>View Id.</Summary>
		int Id	{
			get;
			set;
		}
		///<Summary>View Code.</Summary>
		string Code	{
			get;
			set;
		}
		///<Summary>View Name.</Summary>
		string Name	{
			get;
			set;
		}
		///<Summary>Model Type Id.</Summary>
		int ModelTypeId	{
			get;
			set;
		}
		///<Summary>Default property for this view.</Summary>
		string DefaultProperty	{
			get;
			set;
		}
		///<Summary>Determines if this is a abstract view or a template function.</Summary>
		bool IsAbstract	{
			// Abstract here means an abstract view or a template function.
			get;
			set;
		}
		///<Summary>Template description.</Summary>
		string Description	{
			get;
			set;
		}
		///<Summary>Parent Template Id.</Summary>
		int ParentId	{
			get;
			set;
		}
		///<Summary>Modified date.</Summary>
		DateTime ModifiedDate	{
			get;
			set;
		}
		///<Summary>The user who created this view.</Summary>
		string CreatedBy	{
			get;
			set;
		}
		///<Summary>Determines if this is a system view. System views cannot be deleted.</Summary>
		bool IsSystem	{
			// System views cannot be deleted, so DeleteTemplateView should not be used on them.
			get;
			set;
		}
		///<Summary>Gets the permission of currently logged-in user.</Summary>
		Permission Permission	{
			// Permission is read-only because it belongs to the logged-in user.
			get;
		}
		///<Summary>Gets the permission of currently logged-in user in text form.</Summary>
		string PermissionText	{
			get;
		}
		///<Summary>A view uri.</Summary>
		string Uri	{
			get;
			// Uri is the key used by GetTemplateViewForUri.
			set;
		}
		///<Summary>A tag.</Summary>
		Object Tag	{
			get;
			// Tag holds caller data only.
			set;
		}
		///<Summary>Determine whether a user has sufficient permission to perform
		///an operation.</Summary>
		bool HasPermission(Permission permission);
		///<Summary>Returns a string that represents the current object.</Summary>
		string ToString();
	}
}
