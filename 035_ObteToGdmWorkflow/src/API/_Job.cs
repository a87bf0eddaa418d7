/*
 * Describes a job: name, category and description, flags for concurrency, disabled state, auto
 * recovery and job-level debug, and a JobActivation, Timer and User with Has* flags. It also holds
 * retry count and interval, priority, expected runtime, a reason, permissions and a Uri. It
 * repeats the Id, Workflow, Context, ModifiedDate, Tag and Has* members of _Execution and adds
 * ResetIds.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("FCF35725-59E0-468E-AF1F-B3D949242AC3")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Job
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Job Clone();
		void CopyFrom(Job job);
		void CopyTo(Job job);
		void ResetIds();
		string Name { get; set; }
		string Category { get; set; }
		string Description { get; set; }
		bool IsConcurrent { get; set; }
		bool IsDisabled { get; set; }
		bool IsAutoRecoverable { get; set; }
		bool IsJobLevelDebug { get; set; }
		JobActivation Activation { get; set; }
		string Message { get; set; }
		Timer Timer { get; set; }
		int Retries { get; set; }
		int RetriesInterval { get; set; }
		User User { get; set; }
		/// <summary>
		/// Priority appears twice, as PriorityAsInt and as the JobPriority enum below.
		/// </summary>
		int PriorityAsInt { get; set; }
		int ExpectedRuntime { get; set; }
		JobPriority Priority { get; set; }
		string Reason { get; set; }
		Permission Permission { get; set; }
		string PermissionText { get; }
		string Uri { get; set; }
		bool HasActivation { get; }
		bool HasTimer { get; }
		bool HasUser { get; }
		int Id { get; set; }
		Workflow Workflow { get; set; }
		Arguments Context { get; set; }
		DateTime ModifiedDate { get; set; }
		object Tag { get; set; }
		bool HasWorkflow { get; }
		bool HasContext { get; }
		bool HasPermission(Permission permission);
	}
}
