namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying PeriodCodeValue type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("8332B96C-A593-48B9-BD7C-31D6F43C0ABE")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _PeriodCodeValue {
		/// <summary>
		/// The member order fixes the COM slot layout. Reordering or inserting members breaks
		/// early-bound clients.
		/// </summary>
		string ToXml();
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		PeriodCodeValue Clone();

		void CopyFrom(PeriodCodeValue item);

		void CopyTo(PeriodCodeValue item);

		string PeriodCode {get; set;}

		/// <summary>
		/// Value is a double, so decimal prices round-trip only to double precision.
		/// </summary>
		double Value {get; set;}

		object Tag {get; set;}

		string RelativeTenor {get; set;}

		/// <summary>
		/// This is an int, not a bool, so a client may pass values other than 0 and 1.
		/// </summary>
		int PeriodFairValueCompliance {get; set;}

		string RolloverCalendar {get; set;}
	}
}
