namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductSearchResults type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("F64C3731-A5F2-49C5-8845-2ECEE225E8DF")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductSearchResults {
		/// <summary>
		/// The member order fixes the COM slot layout.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProductSearchResults Clone();

		void CopyFrom(ProductSearchResults results);

		void CopyTo(ProductSearchResults results);

		/// <summary>
		/// Page, PageSize and TotalProducts are all settable ints. For example, with PageSize 50
		/// and TotalProducts 120, the results span 3 pages.
		/// </summary>
		int Page {get; set;}

		int PageSize {get; set;}

		int TotalProducts { get; set; }

		Products Products {get; set;}

		/// <summary>
		/// Check HasProducts before reading Products.
		/// </summary>
		bool HasProducts {get;}

		object Tag {get; set;}
	}
}
