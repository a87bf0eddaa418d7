/*
 * Exposes a version record to COM callers. It has the same members as _VersionInfo plus Events and
 * HasEvents, and its Clone, CopyFrom and CopyTo take a children flag. The record carries a profile
 * id, a range uri, properties, modification details, a status in two forms, a state, a uri and a
 * read-only permission.
 */
using System;    
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Base;




namespace ObteTo.Gdm.API
{
	[Guid("DFAA0EAC-890F-47F1-A4F1-225239C15F2E")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _Version
	{
		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		/// <summary>
		/// The bool children argument is what sets this apart from _VersionInfo.Clone, which takes
		/// no arguments; the same flag is passed to CopyFrom and CopyTo.
		/// </summary>
		Version Clone(bool children);

		void CopyFrom(Version version, bool children);
		void CopyTo(Version version, bool children);

		Events Events { get; set; }
		bool HasEvents { get; }

		int ProfileId { get; set; }
		string RangeUri { get; set; }

		PropertyItems Properties { get; set; }
		bool HasProperties { get; }

		OriginKind Origin { get; }

		int Id { get; set; }
		string Name { get; set; }
		string Resource { get; set; }
		string Source { get; set; }

		string ModifiedBy { get; set; }
		string ModifiedReason { get; set; }
		DateTime ModifiedDate { get; set; }

		/// <summary>
		/// Status is reachable both as an int through StatusAsInt and as a VersionStatus through
		/// Status, and both are settable. StatusText offers it read-only as text, and SetStatus
		/// adds a separate mask-and-bool way to change it.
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
		/// These four checks are read-only; the contract has no setters for them.
		/// </summary>
		bool IsFormula { get; }
		bool IsDatedCopy { get; }
		bool IsSpecialCopy { get; }
		bool IsFinalCopy { get; }

		void SetStatus(VersionStatus mask, bool state);

		bool HasPermission(Permission permission);

		/// <summary>
		/// Only ToString is redeclared with new here; GetHashCode and Equals are not.
		/// </summary>
		new string ToString();
	}
}
