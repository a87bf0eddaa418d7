// Stand-in for the library's licensing core. The library's keys are signed by its vendor and
// can't be verified here, so this stand-in accepts no key: the license check stays in force and
// every licensed use is refused with a LicenseException.
using System;

namespace Xceed.Utils.Licensing
{
  internal abstract class XceedLicense
  {
    protected XceedLicense()
    {
    }

    protected abstract ProductVersion[] AllowedVersions { get; }

    protected abstract Type LicenseeType { get; }

    /// <summary>
    /// The verified key, or null when the key given to Initialize was not verified.
    /// </summary>
    public string LicenseKey
    {
      get { return m_licenseKey; }
    }

    public void Initialize( string licenseKey, Type licenserType )
    {
      if( licenserType != this.LicenseeType )
        throw new ArgumentException( "The licenser type does not match this license.", "licenserType" );

      m_licenseKey = null;

      if( string.IsNullOrEmpty( licenseKey ) )
        return;

      if( this.VerifyKey( licenseKey, this.AllowedVersions ) )
        m_licenseKey = licenseKey;
    }

    public bool IsFeatureAllowed( FeatureID feature )
    {
      return !string.IsNullOrEmpty( m_licenseKey );
    }

    /// <summary>
    /// Verifying a key needs the vendor's key check, which is not available in this stand-in, so
    /// no key is accepted.
    /// </summary>
    private bool VerifyKey( string licenseKey, ProductVersion[] allowedVersions )
    {
      return false;
    }

    private string m_licenseKey;
  }
}
