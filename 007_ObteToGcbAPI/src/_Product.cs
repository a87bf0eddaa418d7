/*
 * Declares the COM-facing contract of a single product record, made up of descriptive string
 * properties, a nested CurveProperties object with its presence flag, XML and JSON conversion, and
 * copy and clone operations. CopyFrom and CopyTo take the concrete Product class rather than this
 * interface, so callers must pass instances of that class.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying Product type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("2C18C69E-A2E1-4E55-92B6-8C22B5EEA5EE")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _Product {
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		Product Clone();

		void CopyFrom(Product product);

		void CopyTo(Product type);

		/// <summary>
		/// Id and Uri have no setter, so COM callers can read them but cannot assign them through
		/// this interface.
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

		CurveProperties Properties {get; set;}

		bool HasProperties {get;}

		string Uri {get;}

		object Tag {get; set;}

		string ToString();

		string Source {get; set;}

		string HolidayCalendar {get; set;}

		string RolloverCalendar {get; set;}

		int FairValueCompliance {get; set;}

		string Company {get; set;}

		string Category {get; set;}
	}
}
