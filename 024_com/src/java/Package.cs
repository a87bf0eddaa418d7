/*
 * Describes a package with no stored name or manifest data; every getter returns null, and each
 * boolean check returns true.
 */
using System;

namespace java {
	namespace lang {
		public class Package
		{
			public String toString() {return null;}
			public int hashCode() {return 1;}
			public String getName() {return null;}
			/// <summary>
			/// Returns null for any name, and getPackages returns null rather than an empty array.
			/// </summary>
			public static Package getPackage(String p1) {return null;}
			public static Package[] getPackages() {return null;}
			public bool isSealed() {return true;}
			public String getImplementationTitle() {return null;}
			public String getImplementationVendor() {return null;}
			public String getImplementationVersion() {return null;}
			public String getSpecificationTitle() {return null;}
			public String getSpecificationVendor() {return null;}
			public String getSpecificationVersion() {return null;}
			/// <summary>
			/// Returns true for any version text, including null.
			/// </summary>
			public bool isCompatibleWith(String p1) {return true;}
			public Package() {}
		}
	}
}
