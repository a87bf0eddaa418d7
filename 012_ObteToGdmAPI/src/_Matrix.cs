/*
 * Declares the member contract for a matrix object: XML and JSON round-tripping, cloning and
 * copying with a children flag, and properties for dates, tenors, identities, events, descriptive
 * metadata and permissions. The GuidAttribute fixes the interface identity seen through COM
 * interop, and EditorBrowsable(Never) keeps the interface out of IntelliSense listings.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.API
{
	[GuidAttribute("772338E7-46E8-40C5-8E98-4CDA10D28D58")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _Matrix
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		/// <summary>
		/// Clone, CopyFrom and CopyTo work with the concrete Matrix class rather than this
		/// interface, and each takes a children flag chosen by the caller.
		/// </summary>
		Matrix Clone(bool children);
		void CopyFrom(Matrix matrix, bool children);
		void CopyTo(Matrix matrix, bool children);
		#endregion
		
		#region Properties
		MatrixDates MatrixDates { get; set; }
		MatrixTenors Tenors { get; set; }
		Identities Identities { get; set; }
		Events Events { get; set; }
		bool HasMatrixDates { get; }
		bool HasTenors { get; }
		bool HasEvents { get; }
		bool HasIdentities { get; }
		string HolidayCalendar { get; set; }
		string OnDateRange { get; set; }
		/// <summary>
		/// Origin has only a getter, as do Permission, PermissionText and the Has flags, so none of
		/// them can be assigned through this interface.
		/// </summary>
		OriginKind Origin { get; }
		int Id { get; set; }
		string Name { get; set; }
		int DataTypeId { get; set; }
		int ModelId { get; set; }
		string Provider { get; set; }
		string Currency { get; set; }
		string Unit { get; set; }
		PropertyItems Properties { get; set; }
		string Uri { get; set; }
		
		Permission Permission { get; }
		string PermissionText { get; }
		bool HasProperties { get; }
		object Tag { get; set; }
		
		bool HasPermission(Permission permission);
		string ToString();
		#endregion
	}
}
