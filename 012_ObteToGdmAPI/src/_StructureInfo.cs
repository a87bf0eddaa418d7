/*
 * Declares the COM-visible member set for a structure summary. Its members match _Structure except
 * that there is no nested StructureDates collection, and Clone, CopyFrom and CopyTo take no
 * children flag. It keeps the identity, provider, currency, unit, calendar, time zone and property
 * fields along with read-only origin and permission.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("E995D776-944B-4275-8ECA-678138159B3A")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureInfo
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureInfo Clone();
		void CopyFrom(StructureInfo structure);
		void CopyTo(StructureInfo structure);
		string HolidayCalendar { get; set; }
		string OnDateRange { get; set; }
		string TimeZone { get; set; }
		/// <summary>
		/// Origin, Permission, PermissionText and HasProperties have no setters, so they are
		/// read-only from COM.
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
	}
}
