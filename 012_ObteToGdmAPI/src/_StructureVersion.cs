/*
 * Declares the COM-visible member set for one version under a structure date. It has
 * serialization, clone and copy members, the owning structure date id, archive flag, process log,
 * range URI, name, resource, source, modification details, and a status in both int and enum form
 * with a read-only text form. It also has a state, read-only copy-kind queries, and permission
 * members.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("DE4051A3-A253-4D9A-8F74-2512C6B8256F")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _StructureVersion
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		StructureVersion Clone();
		void CopyFrom(StructureVersion version);
		void CopyTo(StructureVersion version);
		int StructureDateId { get; set; }
		bool IsArchived { get; set; }
		string ProcessLog { get; set; }
		string RangeUri { get; set; }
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
		/// StatusAsInt and Status are both settable, and SetStatus offers a third way to change
		/// status.
		/// </summary>
		int StatusAsInt { get; set; }
		VersionStatus Status { get; set; }
		string StatusText { get; }
		VersionState State { get; set; }
		string Uri { get; set; }
		Permission Permission { get; }
		string PermissionText { get; }
		object Tag { get; set; }
		/// <summary>
		/// IsFormula, IsDatedCopy, IsSpecialCopy and IsFinalCopy are getters only, so callers
		/// cannot assign them directly.
		/// </summary>
		bool IsFormula { get; }
		bool IsDatedCopy { get; }
		bool IsSpecialCopy { get; }
		bool IsFinalCopy { get; }
		/// <summary>
		/// SetStatus takes a VersionStatus mask together with a bool, instead of a whole
		/// replacement value.
		/// </summary>
		void SetStatus(VersionStatus mask, bool state);
		bool HasPermission(Permission permission);
		string ToString();
	}
}
