/*
 * Describes one step of a job execution: an Id, a start time, a name, a type and a user held as
 * strings, a Tag, and XML, JSON, clone and copy members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("7CF6ADAC-F870-4E3C-A289-A0DE86E2CBA9")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutionStep
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecutionStep Clone();
		void CopyFrom(JobExecutionStep step);
		void CopyTo(JobExecutionStep step);
		int Id { get; set; }
		DateTime Start { get; set; }
		string Name { get; set; }
		string Type { get; set; }
		string User { get; set; }
		object Tag { get; set; }
	}
}
