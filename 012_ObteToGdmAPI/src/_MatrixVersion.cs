/*
 * Declares the contract for one version of a matrix date: owning date id, archive flag, process
 * log, audit fields, status and state, plus XML and JSON conversion, clone, copy and permission
 * checks. It matches _MatrixTenorVersion except that it links to a MatrixDateId instead of a
 * TenorId and has no RangeUri.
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
	[GuidAttribute("96110A31-BA89-4731-90A1-C871CB8B94D9")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixVersion
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixVersion Clone();
		void CopyFrom(MatrixVersion version);
		void CopyTo(MatrixVersion version);
		#endregion
		
		#region Properties
		int MatrixDateId { get; set; }
		bool IsArchived { get; set; }
		string ProcessLog { get;set; }
		bool HasProcessLog { get; }
		OriginKind Origin { get; }
		int Id { get; set; }
		string Name { get; set; }
		string Resource { get; set; }
		string Source { get; set; }
		string ModifiedBy { get; set; }
		string ModifiedReason { get; set; }
		DateTime ModifiedDate { get; set; }
		int StatusAsInt { get; set; }
		VersionStatus Status { get; set; }
		string StatusText { get; }
		VersionState State { get; set; }
		string Uri { get; set; }
		
		Permission Permission { get; }
		string PermissionText { get; }
		object Tag { get; set; }
		
		/// <summary>
		/// IsFormula, IsDatedCopy, IsSpecialCopy and IsFinalCopy are read-only, so clients cannot
		/// set them directly through this interface.
		/// </summary>
		bool IsFormula { get; }
		bool IsDatedCopy { get; }
		bool IsSpecialCopy { get; }
		bool IsFinalCopy { get; }
		
		void SetStatus(VersionStatus mask, bool state);
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
