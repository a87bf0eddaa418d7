/*
 * Declares a matrix's descriptive fields without its child collections: calendar, date range, ids,
 * name, provider, currency, unit, properties, uri and permissions, plus XML and JSON
 * round-tripping. Its property set repeats _Matrix minus the date, tenor, identity and event
 * collections, and its Clone, CopyFrom and CopyTo take no children flag.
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
	[GuidAttribute("9C12F1E4-659D-493C-A615-57F74DBCBB23")]
    [System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial interface _MatrixInfo
	{
		#region Methods		
		string ToXml();
	    void FromXml(string xml);
		string ToJson();
	    void FromJson(string json);
	
		MatrixInfo Clone();
		void CopyFrom(MatrixInfo matrix);
		void CopyTo(MatrixInfo matrix);
		#endregion
		
		#region Properties
		string HolidayCalendar { get; set; }
		string OnDateRange { get; set; }
		/// <summary>
		/// Origin, Permission, PermissionText and HasProperties expose only getters.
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
