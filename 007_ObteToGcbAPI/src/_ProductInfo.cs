/*
 * Declares the COM-facing contract of a product summary record. It has the same descriptive string
 * properties as _Product plus Description and Type, but no nested CurveProperties. It also offers
 * XML and JSON conversion and copy and clone operations.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProductInfo type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("42C80628-4C35-43D6-986D-B4BB562D9578")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProductInfo {
		string ToXml();

		void FromXml(string xml);
		
		string ToJson();

		void FromJson(string json);

		ProductInfo Clone();

		void CopyFrom(ProductInfo product);

		void CopyTo(ProductInfo product);

		/// <summary>
		/// Id and Uri are read-only here, and every other property can be set by COM callers.
		/// </summary>
		int Id {get;}

		string Code {get; set;}

		string Name {get; set;}

		string Commodity {get; set;}

		string MarketBasis {get; set;}

		string Product {get; set;}

		string Supplier {get; set;}

		string Currency {get; set;}

		string Units {get; set;}

		string DefaultProfile {get; set;}

		string SecurityPolicy {get; set;}

		string Uri {get;}

		object Tag {get; set;}

		string ToString();

		string Source {get; set;}

		string HolidayCalendar {get; set;}

		string RolloverCalendar {get; set;}

		int FairValueCompliance {get; set;}

		string Company {get; set;}

		string Category {get; set;}

		string Description { get; set; }

		string Type {get; set;}
	}
}
