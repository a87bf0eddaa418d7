// Stand-in for the Xceed FTP library (Xceed.Ftp), called members only: its license holder, the
// QuickFtp one-call listing, upload, download and delete, and their item and option types.
// As with 056's zip licence, the library's keys are signed by its vendor and can't be verified
// here, so no key is accepted: every QuickFtp call is refused with a LicenseException.
using System;
using Xceed.Utils.Licensing;

namespace Xceed.Ftp
{
  /// <summary>
  /// Holds the license key of the FTP components. The key must be set before any transfer; a key
  /// that is not verified leaves the components unlicensed, and their use then throws a
  /// LicenseException.
  /// </summary>
  public static class Licenser
  {
    public static string LicenseKey
    {
      get { return mg_licenseKey; }
      set
      {
        mg_licenseKey = value;
        mg_licensed = Licenser.VerifyKey( value );
      }
    }

    internal static void VerifyLicense()
    {
      if( !mg_licensed )
        throw new LicenseException( "The license key in Xceed.Ftp.Licenser.LicenseKey is missing or could not be verified." );
    }

    /// <summary>
    /// Verifying a key needs the vendor's key check, which is not available in this stand-in, so
    /// no key is accepted.
    /// </summary>
    private static bool VerifyKey( string licenseKey )
    {
      return false;
    }

    private static string mg_licenseKey;
    private static bool mg_licensed;
  }
}
