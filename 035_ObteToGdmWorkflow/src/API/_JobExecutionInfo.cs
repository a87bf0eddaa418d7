/*
 * Describes job execution data: the _JobExecution fields without Job, ExecutionLog, Current,
 * CurrentSteps and their Has* flags, adding IsTest and IsJobLevelDebug. It keeps the XML, JSON,
 * clone and copy members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("B516DB52-B065-44F2-BE89-26973C7A5783")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutionInfo
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecutionInfo Clone();
		void CopyFrom(JobExecutionInfo execution);
		void CopyTo(JobExecutionInfo execution);
		int Id { get; set; }
		string JobCategory { get; set; }
		string JobName { get; set; }
		string WorkflowName { get; set; }
		JobPriority Priority { get; set; }
		DateTime Created { get; set; }
		DateTime Start { get; set; }
		DateTime End { get; set; }
		string Message { get; set; }
		bool IsTest { get; set; }
		string StateAsString { get; set; }
		/// <summary>
		/// State is held both as ExecutionState and as StateAsString.
		/// </summary>
		ExecutionState State { get; set; }
		string ServerUrl { get; set; }
		string Reason { get; set; }
		object Tag { get; set; }
		bool IsJobLevelDebug { get; set; }
	}
}
