namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductSearchCriteria type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("AE373774-BECA-438E-89FD-427CA157E833")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductSearchCriteria {
		/// <summary>
		/// The member order fixes the COM slot layout, so add new members at the end only.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProductSearchCriteria Clone();

		void CopyFrom(ProductSearchCriteria criteria);

		void CopyTo(ProductSearchCriteria criteria);

		string Category {get; set;}

		string Source {get; set;}

		string Supplier {get; set;}

		string Commodity {get; set;}

		string Product {get; set;}

		string MarketBasis {get; set;}

		string Expression {get; set;}

		string Folder {get; set;}

		/// <summary>
		/// ExcludeProperties is a bool flag on the criteria.
		/// </summary>
		bool ExcludeProperties {get; set;}

		/// <summary>
		/// IdList holds Ids as strings, even though product Ids are ints.
		/// </summary>
		ObteTo.Gdm.Base.StringCollection IdList { get; set; }

		object Tag {get; set;}
		
		/// <summary>
		/// Call IsEmpty to check whether any criterion is set. Call Reset to clear the criteria for
		/// reuse.
		/// </summary>
		bool IsEmpty();
		
		void Reset();
	}
}
