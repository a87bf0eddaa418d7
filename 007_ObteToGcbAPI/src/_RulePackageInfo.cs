namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RulePackageInfo type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("31BC3FDD-F11C-4459-A43F-251865343479")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RulePackageInfo {
		/// <summary>
		/// The member order fixes the COM slot layout.
		/// </summary>
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RulePackageInfo Clone();

		void CopyFrom(RulePackageInfo package);

		void CopyTo(RulePackageInfo package);

		/// <summary>
		/// Id and Uri are settable here, matching _RulePackage.
		/// </summary>
		int Id {get; set;}

		string Uri {get; set;}

		string Name {get; set;}

		string Category {get; set;}

		RulePackageType Type {get; set;}

		string Description {get; set;}

		bool IsSystem {get; set;}

		RuleVersion Version {get; set;}
		
		bool HasVersion {get;}

		object Tag {get; set;}

		/// <summary>
		/// Check HasMetaInformation before reading MetaInformation.
		/// </summary>
		SimpleProperties MetaInformation { get; set; }
		
		bool HasMetaInformation {get;}

		/// <summary>
		/// BestVersion is a second RuleVersion, separate from Version, and has no Has flag of its
		/// own.
		/// </summary>
		RuleVersion BestVersion { get; set; }
	}
}
