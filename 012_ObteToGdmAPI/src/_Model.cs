/*
 * Declares the contract for a model: identities, events, property values, profiles, curves,
 * matrices, options and structures, each with a Has flag, plus ids, codes, name, description,
 * default profile, template and dataset package ids, status, uri and permissions, with XML, JSON
 * and clone-with-children members.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	[GuidAttribute("5A999DDF-47E6-4CE0-B9E8-49BB695B1A3A")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _Model
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		Model Clone(bool children);
		void CopyFrom(Model model, bool children);
		void CopyTo(Model model, bool children);
		#endregion
		
		#region Properties
		Identities Identities { get; set; }
		Events Events { get; set; }
		/// <summary>
		/// Properties here is a ModelPropertyValues, not the PropertyItems type used by the matrix
		/// and tenor interfaces.
		/// </summary>
		ModelPropertyValues Properties { get; set; }		
		Profiles Profiles { get; set; }
		Curves Curves { get; set; }
		Matrices Matrices { get; set; }
		Options Options { get; set; }
		Structures Structures { get; set; }
		bool HasProperties { get; }
		bool HasProfiles { get; }
		bool HasCurves { get; }
		bool HasMatrices { get; }
		bool HasOptions { get; }
		bool HasStructures { get; }
		bool HasEvents { get; }
		bool HasIdentities { get; }
		int Id { get; set; }
		string Category { get; set; }
		string Code { get; set; }
		string Name { get; set; }
		int TypeId { get; set; }
		string Description { get; set; }
		string DefaultProfile { get; set; }
		int TemplateId { get; set; }
		int DatasetPackageId { get; set; }
		/// <summary>
		/// Status is a plain int, unlike the VersionStatus used by the version interfaces.
		/// </summary>
		int Status { get; set; }
		string Uri { get; set; }

		Permission Permission { get; }
		string PermissionText { get; }
		bool HasTemplate { get; }
		object Tag { get; set; }
		
		bool HasPermission(Permission permission);
		/// <summary>
		/// PropertyCheckState is read-write and declared after HasPermission; if the interface is
		/// exposed to COM, that position is part of its method order.
		/// </summary>
		PropertyCheckState PropertyCheckState { get;set;}
		string ToString();

		#endregion
	}
}
