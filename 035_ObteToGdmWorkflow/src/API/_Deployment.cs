/*
 * Describes a deployment: identity, name, description, a deployed flag, modified date, file name,
 * content and class path, plus the Actions and Activations collections with Has* flags. It also
 * holds a Permission with its text form, a Uri, a Tag, and the usual XML, JSON, clone and copy
 * members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("14E88010-3AD2-4D33-9740-5B1E776BFA44")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Deployment
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Deployment Clone();
		void CopyFrom(Deployment deployment);
		void CopyTo(Deployment deployment);
		int Id { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		bool IsDeployed { get; set; }
		DateTime ModifiedDate { get; set; }
		string Filename { get; set; }
		string Content { get; set; }
		string ClassPath { get; set; }
		Actions Actions { get; set; }
		Activations Activations { get; set; }
		Permission Permission { get; set; }
		string PermissionText { get; }
		string Uri { get; set; }
		bool HasActions { get; }
		bool HasActivations { get; }
		object Tag { get; set; }
		/// <summary>
		/// HasPermission takes the Permission to test as an argument, separate from the Permission
		/// property.
		/// </summary>
		bool HasPermission(Permission permission);
	}
}
