/*
 * Declares the flat descriptive form of a tenor: matrix id, properties, name, data type, provider,
 * currency, unit, default version, Relative flag and uri, with XML and JSON conversion and
 * permissions. Clone, CopyFrom and CopyTo take no children flag, matching the lack of child
 * collections.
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
	[GuidAttribute("D9F65D22-AADF-4A89-9E99-CBD6C298EA22")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenorInfo
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		/// <summary>
		/// Clone returns the concrete MatrixTenorInfo class, and CopyFrom and CopyTo take that
		/// class too.
		/// </summary>
		MatrixTenorInfo Clone();
		void CopyFrom(MatrixTenorInfo tenor);
		void CopyTo(MatrixTenorInfo tenor);
		#endregion
		
		#region Properties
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
		OriginKind Origin { get; }
		
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
