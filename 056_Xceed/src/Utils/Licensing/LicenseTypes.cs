using System;

namespace Xceed.Utils.Licensing
{
  /// <summary>
  /// The products a license key can cover.
  /// </summary>
  internal enum LicenseProduct
  {
    XceedZipNET,
    XceedFtpNET,
    XceedZipNETSfx
  }

  /// <summary>
  /// Features that a license must allow before they are used.
  /// </summary>
  internal enum FeatureID
  {
    WinZipAes,
    Deflate64,
    BZip2_BWT,
    PPMd,
    Spanning,
    Zip64
  }

  /// <summary>
  /// A major.minor version number, e.g. "5.0" or (4, 1).
  /// </summary>
  internal sealed class VersionNumber
  {
    public VersionNumber( string version )
    {
      if( version == null )
        throw new ArgumentNullException( "version" );

      Version parsed = new Version( version );
      m_major = parsed.Major;
      m_minor = parsed.Minor;
    }

    public VersionNumber( int major, int minor )
    {
      m_major = major;
      m_minor = minor;
    }

    public int Major
    {
      get { return m_major; }
    }

    public int Minor
    {
      get { return m_minor; }
    }

    public override string ToString()
    {
      return m_major.ToString() + "." + m_minor.ToString();
    }

    private int m_major;
    private int m_minor;
  }

  /// <summary>
  /// A product and the versions a key for it covers.
  /// </summary>
  internal sealed class ProductVersion
  {
    public ProductVersion( LicenseProduct product, VersionNumber version, VersionNumber minimumVersion )
    {
      m_product = product;
      m_version = version;
      m_minimumVersion = minimumVersion;
    }

    public LicenseProduct Product
    {
      get { return m_product; }
    }

    public VersionNumber Version
    {
      get { return m_version; }
    }

    public VersionNumber MinimumVersion
    {
      get { return m_minimumVersion; }
    }

    private LicenseProduct m_product;
    private VersionNumber m_version;
    private VersionNumber m_minimumVersion;
  }

  /// <summary>
  /// Thrown when a component or feature is used without a valid license.
  /// </summary>
  [Serializable]
  public class LicenseException : Exception
  {
    public LicenseException( string message ) :
      base( message )
    {
    }

    protected LicenseException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }
}
