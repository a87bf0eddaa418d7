/*
 * Builds license objects for the zip code. CreateLicense makes a ZipLicense, initializes it from
 * the key and licenser type, and returns null when the key that results is null or empty. The
 * private constructor allows creation only through that factory. The overrides supply the accepted
 * product-version entries and the licensee type.
 */
using System;
using Xceed.Utils.Licensing;

namespace Xceed.Zip
{
	internal class ZipLicense :
		XceedLicense
	{
		public static XceedLicense CreateLicense( string licenseKey, Type licenserType )
		{
			XceedLicense license = new ZipLicense();
			license.Initialize( licenseKey, licenserType );

			if( ( license.LicenseKey == null ) || ( license.LicenseKey.Length == 0 ) )
				return null;

			return license;
		}

		private ZipLicense()
		{
		}

		protected override ProductVersion[] AllowedVersions
		{
			get
			{
				// A new array is built on each read. It lists three products, each with the same
				// pair of version values.
				return new ProductVersion[]
				{
                    new ProductVersion( LicenseProduct.XceedZipNET, new VersionNumber( "5.0" ), new VersionNumber( 4, 1 ) ),
                    new ProductVersion( LicenseProduct.XceedFtpNET, new VersionNumber( "5.0" ), new VersionNumber( 4, 1 ) ),
                    new ProductVersion( LicenseProduct.XceedZipNETSfx, new VersionNumber( "5.0" ), new VersionNumber( 4, 1 ) )
				};
			}
		}

		protected override Type LicenseeType
		{
			get
			{
				return typeof( Xceed.Zip.Licenser );
			}
		}
	}
}
