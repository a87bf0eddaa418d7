namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying ProfileInfo type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("44BC3589-8C1E-4A40-B9F0-4B3AF965FB18")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _ProfileInfo {
		/// <summary>
		/// The member order fixes the COM slot layout, so append new members only.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		ProfileInfo Clone();

		void CopyFrom(ProfileInfo info);

		void CopyTo(ProfileInfo info);

		/// <summary>
		/// Name and Type are free strings whose format is not checked by this interface.
		/// </summary>
		string Name {get; set;}

		string Type {get; set;}

		object Tag {get; set;}
	}
}
