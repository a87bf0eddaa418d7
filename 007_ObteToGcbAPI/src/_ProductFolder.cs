namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductFolder type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("A7F9C27A-6065-44D2-AC39-6F3735E4B655")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductFolder {
		/// <summary>
		/// The member order fixes the COM slot layout, so do not reorder these members.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProductFolder Clone();

		void CopyFrom(ProductFolder product);

		void CopyTo(ProductFolder product);

		/// <summary>
		/// The Id is a read-only string here, unlike the int Ids elsewhere in this API.
		/// </summary>
		string Id {get;}

		string Description {get; set;}

		object Tag {get; set;}

	}
}
