/*
 * Declares the contract for one version of a tenor: owning tenor id, archive flag, process log,
 * range uri, audit fields for who changed it, when and why, status and state, with XML and JSON
 * round-tripping, clone, copy and permission checks.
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
	[GuidAttribute("294525AE-AC44-4F9E-BF0E-1D479503EA14")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixTenorVersion
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixTenorVersion Clone();
		void CopyFrom(MatrixTenorVersion version);
		void CopyTo(MatrixTenorVersion version);
		#endregion
		
		#region Properties
		int TenorId { get; set; }
		bool IsArchived { get; set; }
		string ProcessLog { get; set; }
		string RangeUri { get;set; }
		bool HasProcessLog { get; }
		OriginKind Origin { get; }
		int Id { get; set; }
		string Name { get; set; }
		string Resource { get; set; }
		string Source { get; set; }
		string ModifiedBy { get; set; }
		string ModifiedReason { get; set; }
		DateTime ModifiedDate { get; set; }
		/// <summary>
		/// Status is exposed both as an int through StatusAsInt and as a VersionStatus through
		/// Status, each with a setter, while StatusText is read-only.
		/// </summary>
		int StatusAsInt { get; set; }
		VersionStatus Status { get; set; }
		string StatusText { get; }
		VersionState State { get; set; }
		string Uri { get; set; }
		
		Permission Permission { get; }
		string PermissionText { get; }
		object Tag { get; set; }
		
		bool IsFormula { get; }
		bool IsDatedCopy { get; }
		bool IsSpecialCopy { get; }
		bool IsFinalCopy { get; }
		
		/// <summary>
		/// SetStatus takes a VersionStatus mask and a bool, giving a separate entry point from
		/// assigning Status directly.
		/// </summary>
		void SetStatus(VersionStatus mask, bool state);
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
