namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleError type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("F94A4402-6867-4C98-AEB9-8804FC575970")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleError {
		/// <summary>
		/// The member order fixes the COM slot layout.
		/// </summary>
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleError Clone();

		void CopyFrom(RuleError error);

		void CopyTo(RuleError error);

		string PackageName {get; set;}

		string RuleName {get; set;}

		/// <summary>
		/// Line is a string, not an int, so callers must not assume it parses as a number.
		/// </summary>
		string Line {get; set;}

		string Message {get; set;}

		object Tag {get; set;}

		/// <summary>
		/// ToString is redeclared for COM visibility.
		/// </summary>
		string ToString();
	}
}
