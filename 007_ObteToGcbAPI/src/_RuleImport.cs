namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleImport type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("1D8663D3-88B4-4DA7-8ABA-75D48F2BF288")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleImport {
		/// <summary>
		/// The member order fixes the COM slot layout.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleImport Clone();

		void CopyFrom(RuleImport import);

		void CopyTo(RuleImport import);

		/// <summary>
		/// Id is read-only. Path is a free string.
		/// </summary>
		int Id {get;}

		string Path {get; set;}

		object Tag {get; set;}

		/// <summary>
		/// ToString is redeclared so that COM clients can call it.
		/// </summary>
		string ToString();
	}
}
