using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	/// A policy specifies which users or groups of users can perform various tasks in GDM.
	/// </summary>
	[Guid("5E9FE3C5-CA82-4870-B537-664EF6D44FF3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Policy
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Policy Clone();

		void CopyFrom(Policy policy);

		void CopyTo(Policy policy);

		int Id { get; set; }

		string Uri { get; set; }

		/// <summary>
		/// Category is read-only, while Permission can be set.
		/// </summary>
		PolicyCategory Category { get; }

		Permission Permission { get; set; }

		string PermissionText { get; }

		object Tag { get; set; }

		/// <summary>
		/// HasPermission tests a permission against the one this policy grants.
		/// </summary>
		bool HasPermission(Permission permission);

		// System.Object
		string ToString();
	}
}
