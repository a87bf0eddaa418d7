/*
 * Describes one execution: Start and End times, the Current entries as a StringCollection with
 * HasCurrent, an Id, the Workflow and its Arguments Context, a modified date and a Tag, plus XML,
 * JSON, clone and copy members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("B6CD882F-7C18-4286-ABDA-282FA3934A0E")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _Execution
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		Execution Clone();
		void CopyFrom(Execution execution);
		void CopyTo(Execution execution);
		DateTime Start { get; set; }
		DateTime End { get; set; }
		StringCollection Current { get; set; }
		bool HasCurrent { get; }
		int Id { get; set; }
		Workflow Workflow { get; set; }
		/// <summary>
		/// Context is an Arguments collection, not Variables.
		/// </summary>
		Arguments Context { get; set; }
		DateTime ModifiedDate { get; set; }
		object Tag { get; set; }
		bool HasWorkflow { get; }
		bool HasContext { get; }
	}
}
