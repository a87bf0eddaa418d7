/*
 * Declares the COM-visible member set for one dated entry of a structure. It has serialization,
 * clone and copy members with a children flag, a nested StructureVersions collection, an archive
 * flag, the owning structure id, an on-date in both DateTime and string form, a default version
 * name, and read-only origin and permission.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("2631B605-7C0C-44F8-9516-DFA4C58A1887")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureDate
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureDate Clone(bool children);
		void CopyFrom(StructureDate structureDate, bool children);
		void CopyTo(StructureDate structureDate, bool children);
		StructureVersions Versions { get; set; }
		bool IsArchived { get; set; }
		int StructureId { get; set; }
		OriginKind Origin { get; }
		bool HasVersions { get; }
		int Id { get; set; }
		/// <summary>
		/// OnDate and OnDateAsString are both settable, and the interface does not define how they
		/// relate.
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
	}
}
