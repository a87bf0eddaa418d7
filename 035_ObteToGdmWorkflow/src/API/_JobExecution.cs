/*
 * Describes one run of a job: Id, job category, job and workflow names, priority, and created,
 * start and end times. It also holds the Job itself, an execution log, a message, state in enum
 * and string form, a server URL, Current entries and CurrentSteps, a reason and a Tag, with Has*
 * flags for Job, Current, CurrentSteps and ExecutionLog.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("6ED37155-4043-43B3-A756-674FB5DE0700")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecution
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecution Clone();
		void CopyFrom(JobExecution execution);
		void CopyTo(JobExecution execution);
		int Id { get; set; }
		string JobCategory { get; set; }
		string JobName { get; set; }
		string WorkflowName { get; set; }
		JobPriority Priority { get; set; }
		DateTime Created { get; set; }
		DateTime Start { get; set; }
		DateTime End { get; set; }
		Job Job { get; set; }
		string ExecutionLog { get; set; }
		string Message { get; set; }
		string StateAsString { get; set; }
		ExecutionState State { get; set; }
		string ServerUrl { get; set; }
		StringCollection Current { get; set; }
		/// <summary>
		/// CurrentSteps holds JobExecutionSteps, a collection of JobExecutionStep items.
		/// </summary>
		JobExecutionSteps CurrentSteps { get; set; }
		string Reason { get; set; }
		object Tag { get; set; }
		bool HasJob { get; }
		bool HasCurrent { get; }
		bool HasCurrentSteps { get; }
		bool HasExecutionLog { get; }
	}
}
