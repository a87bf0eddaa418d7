/*
 * Declares the COM-visible member set for a template. It has serialization, clone and copy members
 * with a children flag, nested views, properties and child templates with read-only Has* queries,
 * identity, code, name, model type, default property, abstract and system flags, parent id,
 * modification details, and read-only permission members.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("B1E5952E-8DF1-4ECA-8E3A-C022E29BA53F")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Template
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		/// <summary>
		/// Like _Structure, Clone and both copy methods take a children flag.
		/// </summary>
		Template Clone(bool children);
		void CopyFrom(Template template, bool children);
		void CopyTo(Template template, bool children);
		TemplateViews Views { get; set; }
		TemplateProperties Properties { get; set; }
		/// <summary>
		/// ChildTemplates holds a Templates collection, and ParentId is a separate int field, so
		/// the interface itself does not keep the two consistent.
		/// </summary>
		Templates ChildTemplates { get; set; }
		bool HasChildren { get; }
		bool HasProperties { get; }
		bool HasViews { get; }
		int Id { get; set; }
		string Code { get; set; }
		string Name { get; set; }
		int ModelTypeId { get; set; }
		string DefaultProperty { get; set; }
		bool IsAbstract { get; set; }
		string Description { get; set; }
		int ParentId { get; set; }
		DateTime ModifiedDate { get; set; }
		string CreatedBy { get; set; }
		bool IsSystem { get; set; }
		/// <summary>
		/// Permission and PermissionText are getters only, and HasPermission tests the value
		/// against a given permission.
		/// </summary>
		Permission Permission { get; }
		string PermissionText { get; }
		string Uri { get; set; }
		object Tag { get; set; }
		bool HasPermission(Permission permission);
		string ToString();
	}
}
