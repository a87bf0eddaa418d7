/*
 * Declares the COM-facing contract of a rule package. It groups nested Rules, RuleImports and
 * RuleFunctions collections and a StringCollection named StandardRules, each with a matching Has
 * flag, together with identity, category, type, description and RuleVersion properties.
 */
namespace ObteTo.Gcb.API {
	/// <summary>
	/// Provides an interface to the underlying RulePackage type, making it accessible from 
	/// unmanaged clients using Microsoft's COM/DCOM technology.
	/// </summary>
	[System.Runtime.InteropServices.Guid("1B0A3445-4145-49D1-AA17-73607B3B7FC2")]
	[System.CLSCompliant(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public interface _RulePackage {
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		RulePackage Clone();

		void CopyFrom(RulePackage package);

		void CopyTo(RulePackage package);

		Rules Rules {get; set;}

		bool HasRules {get;}

		RuleImports Imports {get; set;}

		bool HasImports {get;}

		RuleFunctions Functions {get; set;}
		
		bool HasFunctions {get;}

		ObteTo.Gdm.Base.StringCollection StandardRules { get; set; }

		bool HasStandardRules { get; }

		/// <summary>
		/// Unlike _Product, whose Id and Uri are read-only, both have setters here.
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
	}
}
