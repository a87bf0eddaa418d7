/*
 * Exposes version metadata to COM callers. It has the same members as _Version except the Events
 * and HasEvents pair, and Clone, CopyFrom and CopyTo here take no children flag. Status can be
 * read or set as an int or as a VersionStatus, and SetStatus takes a mask and a bool.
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
	[Guid("44D17E91-BBF5-4974-8725-714810322309")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _VersionInfo 
	{
		string ToXml();
		void FromXml(string xml);

		string ToJson();
		void FromJson(string json);

		/// <summary>
		/// Takes no arguments, unlike _Version.Clone, which takes a bool children.
		/// </summary>
		VersionInfo Clone();

		void CopyFrom(VersionInfo version);
		void CopyTo(VersionInfo version);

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

		int StatusAsInt { get; set; }
		VersionStatus Status { get; set; }
		string StatusText { get; }

		VersionState State { get; set; }

		string Uri { get; set; }

		Permission Permission { get; }
		string PermissionText { get; }

		object Tag { get; set; }

		/// <summary>
		/// Read-only checks; nothing in this contract sets them directly.
		/// </summary>
		bool IsFormula { get; }
		bool IsDatedCopy { get; }
		bool IsSpecialCopy { get; }
		bool IsFinalCopy { get; }

		void SetStatus(VersionStatus mask, bool state);

		bool HasPermission(Permission permission);

		/// <summary>
		/// Only ToString is redeclared here, not GetHashCode or Equals.
		/// </summary>
		new string ToString();
	}
}
