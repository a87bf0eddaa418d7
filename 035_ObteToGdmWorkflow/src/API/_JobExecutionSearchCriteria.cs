/*
 * Describes search criteria for job executions: a job id, and workflow, category and state as
 * strings. It also holds from and to bounds on created, start and end times, and SortColumns, with
 * ResetSortOrder, HasSortOrder, IsEmpty and Reset members beside XML, JSON, clone and copy.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("37C58D23-083F-49B1-A218-B8E4933981A0")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobExecutionSearchCriteria
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobExecutionSearchCriteria Clone();
		void CopyFrom(JobExecutionSearchCriteria criteria);
		void CopyTo(JobExecutionSearchCriteria criteria);
		int JobId { get; set; }
		string Workflow { get; set; }
		string JobCategory { get; set; }
		string JobState { get; set; }
		/// <summary>
		/// Each time filter comes as a From and To pair.
		/// </summary>
		DateTime CreatedFrom { get; set; }
		DateTime CreatedTo { get; set; }
		DateTime StartFrom { get; set; }
		DateTime StartTo { get; set; }
		DateTime EndFrom { get; set; }
		DateTime EndTo { get; set; }
		SortColumns SortOrder { get; set; }
		object Tag { get; set; }
		bool HasSortOrder { get; }
		void ResetSortOrder();
		bool IsEmpty();
		void Reset();
	}
}
