// Stand-in for the Xceed FTP library (Xceed.Ftp): option enums and the listed item (see Licenser.cs).
using System;
using System.IO;
using Xceed.FileSystem.Quick;

namespace Xceed.Ftp
{
  /// <summary>How the client authenticates on the control channel.</summary>
  public enum AuthenticationMethod
  {
    None = 0,
    SslAuth = 1
  }

  /// <summary>Checks made on the server's certificate.</summary>
  [Flags]
  public enum VerificationFlags
  {
    None = 0
  }

  /// <summary>Protection of the data channel.</summary>
  public enum DataChannelProtection
  {
    None = 0
  }

  /// <summary>How data is represented during a transfer.</summary>
  public enum RepresentationType
  {
    Ascii = 0
  }

  /// <summary>How data is sent during a transfer.</summary>
  public enum TransferMode
  {
    Stream = 0
  }

  /// <summary>
  /// An item listed by QuickFtp.GetFtpContents: FullName is its path on the server, Name its
  /// name alone; a folder has FileAttributes.Directory.
  /// </summary>
  public class QuickFtpItem : QuickItem
  {
    internal QuickFtpItem( string fullName, string name, FileAttributes attributes ) :
      base( fullName )
    {
      m_name = name;
      m_attributes = attributes;
    }

    public string Name
    {
      get { return m_name; }
    }

    public FileAttributes Attributes
    {
      get { return m_attributes; }
    }

    private string m_name;
    private FileAttributes m_attributes;
  }
}
