namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying LiveInformation type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("B669961A-17DB-491E-91AC-284B5A9604A9")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _LiveInformation {
		/// <summary>
		/// Members stay in this order because COM clients bind to slot positions. Add new members
		/// at the end only.
		/// </summary>
		string ToXml();
		
		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		LiveInformation Clone();

		void CopyFrom(LiveInformation info);

		void CopyTo(LiveInformation info);

		string Start {get; set;}

		string End {get; set;}

		string Node {get; set;}

		/// <summary>
		/// SnapMinutes is an int count of minutes, so fractional minutes cannot be expressed.
		/// </summary>
		int SnapMinutes {get; set;}

		/// <summary>
		/// RollTime and TimeZone are plain strings, so their format is not checked by this
		/// interface.
		/// </summary>
		string RollTime {get; set;}

		string TimeZone {get; set;}

		object Tag {get; set;}
	}
}
