/*
 * Declares the contract for one tenor of a matrix: its identities, versions, owning matrix id,
 * properties, descriptive fields, default version name and a Relative flag, plus serialize,
 * clone-with-children and permission members. Unlike _MatrixTenorInfo it carries the Identities
 * and Versions collections and clones with a children flag.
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
	[GuidAttribute("9BB8D818-22F2-4E2C-AF60-BD180109D027")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenor
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixTenor Clone(bool children);
		void CopyFrom(MatrixTenor tenor, bool children);
		void CopyTo(MatrixTenor tenor, bool children);
		#endregion
		
		#region Properties
		Identities Identities { get; set; }
		/// <summary>
		/// Versions and Identities are settable, while HasVersions and HasIdentities are read-only.
		/// </summary>
		MatrixTenorVersions Versions { get; set; }
		bool HasVersions { get; }
		bool HasIdentities { get; }
		int MatrixId { get; set; }
		PropertyItems Properties { get; set; }
		bool HasProperties { get; }
		int Id { get; set; }
		string Name { get; set; }
		int DataTypeId { get; set; }
		string Provider { get; set; }
		string Currency { get; set; }
		string Unit { get; set; }
		string DefaultVersion { get; set; }
		bool Relative { get; set; }
		string Uri { get; set; }
		
		Permission Permission { get; }
		string PermissionText { get; }
		object Tag { get; set; }
		/// <summary>
		/// Origin is declared last here, after Tag, unlike in _Matrix; if the interface is exposed
		/// to COM, declaration order sets the method slots, so members must not be reordered or
		/// inserted in between.
		/// </summary>
		OriginKind Origin { get; }
		
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
