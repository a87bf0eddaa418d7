namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleExecution type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("E04F192E-2B28-4F58-8009-882C8DB20BA2")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleExecution {
		/// <summary>
		/// The member order fixes the COM slot layout, so append new members only.
		/// </summary>
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleExecution Clone();

		void CopyFrom(RuleExecution info);

		void CopyTo(RuleExecution info);

		string Message {get; set;}

		/// <summary>
		/// The AsString properties carry the times for clients that cannot marshal DateTime.
		/// </summary>
		string StartTimeAsString {get; set;}

		System.DateTime StartTime {get; set;}

		string EndTimeAsString {get; set;}

		System.DateTime EndTime {get; set;}

		/// <summary>
		/// ExecutionTime is an int here, while _RuleExecutionLog uses a long.
		/// </summary>
		int ExecutionTime {get; set;}

		ExecutionStatus Status {get; set;}

		RuleErrors RuleErrors {get; set;}

		/// <summary>
		/// Check HasRuleErrors before reading RuleErrors.
		/// </summary>
		bool HasRuleErrors {get;}

		object Tag {get; set;}
	}
}
