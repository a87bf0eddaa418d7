using System;
using Xceed.Utils.Licensing;

namespace Xceed.Zip
{
  /// <summary>
  /// Holds the license key of the zip components. The key must be set before any archive is
  /// opened; setting a key that is not verified leaves the components unlicensed, and their use
  /// then throws a LicenseException.
  /// </summary>
  public static class Licenser
  {
    public static string LicenseKey
    {
      get { return mg_licenseKey; }
      set
      {
        mg_licenseKey = value;
        mg_license = ZipLicense.CreateLicense( value, typeof( Licenser ) );
      }
    }

    internal static bool AllowExtraHeaders
    {
      get { return ( mg_license != null ); }
    }

    internal static void VerifyLicense()
    {
      if( mg_license == null )
        throw new LicenseException( "The license key in Xceed.Zip.Licenser.LicenseKey is missing or could not be verified." );
    }

    internal static void VerifyLicense( FeatureID feature )
    {
      Licenser.VerifyLicense();

      if( !mg_license.IsFeatureAllowed( feature ) )
        throw new LicenseException( "The license key does not allow the " + feature.ToString() + " feature." );
    }

    private static string mg_licenseKey;
    private static XceedLicense mg_license;
  }
}
