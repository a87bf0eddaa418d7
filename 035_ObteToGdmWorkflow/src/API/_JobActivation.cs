/*
 * Describes a job activation: a name, a Deployment string, a multiple flag, an effective date held
 * as a string, check count, expiry and check interval as integers, a Tag, and XML, JSON, clone and
 * copy members.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API
{
	[Guid("4AB228E5-B3CA-406B-8AC8-109D8F30E9AC")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _JobActivation
	{
		string ToXml();
		void FromXml(string xml);
		string ToJson();
		void FromJson(string json);
		JobActivation Clone();
		void CopyFrom(JobActivation activation);
		void CopyTo(JobActivation activation);
		string Name { get; set; }
		string Deployment { get; set; }
		bool IsMultiple { get; set; }
		string EffectiveDate { get; set; }
		int NumChecks { get; set; }
		int Expiry { get; set; }
		int ChecksInterval { get; set; }
		object Tag { get; set; }
	}
}
