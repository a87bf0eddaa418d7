namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying LiveCurveStateInfo type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("C5EB78DF-F0AB-4959-B236-56CBF4C70E00")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _LiveCurveStateInfo {
		/// <summary>
		/// Members stay in this order because COM clients bind to slot positions, so inserting or
		/// reordering members breaks compiled callers. Add new members at the end only.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		LiveCurveStateInfo Clone();

		void CopyFrom(LiveCurveStateInfo info);

		void CopyTo(LiveCurveStateInfo info);

		/// <summary>
		/// Id has no setter here, so COM clients can read it but never assign it through this
		/// interface.
		/// </summary>
		int Id {get;}

		string Code {get; set;}

		System.DateTime OnDate {get; set;}

		/// <summary>
		/// This is a string form of OnDate for clients that cannot marshal System.DateTime.
		/// </summary>
		string OnDateAsString {get; set;}

		Curve Curve {get; set;}

		/// <summary>
		/// HasCurve lets callers test for a curve before reading Curve.
		/// </summary>
		bool HasCurve {get;}

		SimpleForwardContracts Facts {get; set;}

		bool HasFacts {get;}

		string Log {get; set;}

		bool HasLog {get;}

		object Tag {get; set;}
	}
}
