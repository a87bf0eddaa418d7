using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// A policy group associates one or more policies to a specific user, user group or workgroup. This associates
	/// GDM security objects to the RDBMS security users, groups, and roles.
	/// </summary>
	[Guid("20BA192E-1601-4848-B033-B3943B277A94")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _PolicyGroup
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		PolicyGroup Clone();

		void CopyFrom(PolicyGroup group);

		void CopyTo(PolicyGroup group);

		/// <summary>
		/// FindPolicy searches this group's Policies; excludeId defaults to Int32.MinValue, so
		/// nothing is skipped unless a real id is passed.
		/// </summary>
		Policy FindPolicy(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true);

		int Id { get; set; }

		string Name { get; set; }

		/// <summary>
		/// Permissions is a raw integer that sits beside the typed Permission property.
		/// </summary>
		int Permissions { get; set; }

		string Description { get; set; }

		string CompanyCode { get; set; }

		Policies Policies { get; set; }

		bool IsSystem { get; set; }

		/// <summary>
		/// Check HasPolicies before walking the Policies collection.
		/// </summary>
		bool HasPolicies { get; }

		string Uri { get; set; }

		Permission Permission { get; set; }

		string PermissionText { get; }

		object Tag { get; set; }

		bool HasPermission(Permission permission);
	}
}
