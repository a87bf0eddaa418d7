/*
 * Declares the contract for one dated entry of a matrix: its versions, archive and lock flags,
 * owning matrix id, date in DateTime and string form, and the same serialize, clone and permission
 * members as the matrix interface. GuidAttribute pins its interop identity.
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
	[GuidAttribute("66E8CF68-3A24-4C0F-B02D-925A8C46C164")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixDate
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixDate Clone(bool children);
		void CopyFrom(MatrixDate matrixDate, bool children);
		void CopyTo(MatrixDate matrixDate, bool children);
		#endregion
		
		#region Properties
		MatrixVersions Versions { get; set; }
		bool IsArchived { get; set; }
		bool IsLocked { get; set; }
		int MatrixId { get; set; }
		OriginKind Origin { get; }
		bool HasVersions { get; }
		int Id { get; set; }
		/// <summary>
		/// OnDate and OnDateAsString each have their own setter, so a client may supply the date
		/// either as a DateTime or as text.
		/// </summary>
		DateTime OnDate { get; set; }
		string OnDateAsString { get; set; }
		string DefaultVersion { get; set; }
		string Uri { get; set; }
		
		Permission Permission { get; }
		string PermissionText { get; }
		object Tag { get; set; }
		
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
