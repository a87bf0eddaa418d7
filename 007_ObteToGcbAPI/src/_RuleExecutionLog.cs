namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleExecutionLog type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("70C39073-4C1F-4FAE-B9C7-62FA5A38D19C")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleExecutionLog {
		/// <summary>
		/// The member order fixes the COM slot layout.
		/// </summary>
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleExecutionLog Clone();

		void CopyFrom(RuleExecutionLog log);

		void CopyTo(RuleExecutionLog log);

		/// <summary>
		/// TransactionId and ExecutionTime are 64-bit. COM clients without 64-bit integers need a
		/// matching type.
		/// </summary>
		long TransactionId {get; set;}

		string Initiator {get; set;}

		long ExecutionTime {get; set;}

		FiredRules FiredRules {get; set;}

		/// <summary>
		/// Check the Has flags before reading FiredRules or GlobalVariables.
		/// </summary>
		bool HasFiredRules {get;}

		GlobalVariables GlobalVariables {get; set;}

		bool HasGlobalVariables {get;}

		object Tag {get; set;}
	}
}
