namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RuleFunction type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("FC0D3C92-B983-46DA-B971-64400453A192")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RuleFunction {
		/// <summary>
		/// The member order fixes the COM slot layout, so add new members at the end only.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RuleFunction Clone();

		void CopyFrom(RuleFunction function);

		void CopyTo(RuleFunction function);

		/// <summary>
		/// Id is read-only through this interface.
		/// </summary>
		int Id {get;}

		string Name {get; set;}

		/// <summary>
		/// Body and ReturnType are plain strings, so this interface does not check their syntax.
		/// </summary>
		string Body {get; set;}

		string ReturnType {get; set;}

		object Tag {get; set;}
	}
}
