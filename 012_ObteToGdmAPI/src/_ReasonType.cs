/*
 * Declares the COM-visible member set for a reason type entry. It has serialization, clone and
 * copy members, settable code, type, reason text, system flag and category fields, and a read-only
 * permission with a text form.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.ComponentModel;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
	[Guid("BD1AFB19-25A9-4816-8675-E25FD4779F06")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _ReasonType
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		ReasonType Clone();
		void CopyFrom(ReasonType type);
		void CopyTo(ReasonType type);
		int Id { get; set; }
		string Code { get; set; }
		int Type { get; set; }
		string Reason { get; set; }
		bool IsSystem { get; set; }
		ReasonCategory Category { get; set; }
		/// <summary>
		/// Permission and PermissionText have no setters, so COM callers can only read them or test
		/// them through HasPermission.
		/// </summary>
		Permission Permission { get; }
		string PermissionText { get; }
		string Uri { get; set; }
		object Tag { get; set; }
		bool HasPermission(Permission permission);
		string DisplayName { get; }
	}
}
