/*
 * Declares the COM-visible member set for a structure. It has serialization members, clone and
 * copy members that take a children flag, identity, provider, currency, unit, calendar, date range
 * and time zone fields, a property item list, and a nested StructureDates collection. Origin and
 * Permission are read-only, and permission is tested through HasPermission.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("ADB33BBE-F4F4-4D6F-803E-B595367188B2")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Structure
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		/// <summary>
		/// Clone, CopyFrom and CopyTo all take a children flag here, while StructureInfo's versions
		/// take no flag and StructureInfo has no StructureDates member.
		/// </summary>
		Structure Clone(bool children);
		void CopyFrom(Structure structure, bool children);
		void CopyTo(Structure structure, bool children);
		StructureDates StructureDates { get; set; }
		bool HasStructureDates { get; }
		string HolidayCalendar { get; set; }
		string OnDateRange { get; set; }
		string TimeZone { get; set; }
		/// <summary>
		/// Origin has only a getter, so COM clients cannot assign it.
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
