// Stand-in for the Xceed FTP library (Xceed.Ftp): one-call FTP operations (see Licenser.cs). Every
// call first checks the license, which this stand-in never grants; behind the check the work is
// done through System.Net.FtpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Xceed.Ftp
{
  /// <summary>
  /// Lists, uploads, downloads and deletes files on an FTP server in one call each. Every call
  /// needs a valid license key in Licenser.LicenseKey, otherwise it throws a LicenseException.
  /// </summary>
  public static class QuickFtp
  {
    /// <summary>
    /// Lists the files and folders of a server folder (and of its sub-folders with recursive).
    /// The certificates, proxy and handler arguments are not used by this stand-in.
    /// </summary>
    public static QuickFtpItem[] GetFtpContents( string hostName, int port, string userName, string password,
      AuthenticationMethod authenticationMethod, VerificationFlags verificationFlags, X509Certificate serverCertificate,
      DataChannelProtection dataChannelProtection, bool clearCommandChannel, X509Certificate clientCertificate,
      int timeout, bool passiveTransfer, RepresentationType representationType, object proxyClient,
      string folder, bool recursive, object userParams, object progression, object certificateReceived,
      TransferMode transferMode, object certificateRequired )
    {
      Licenser.VerifyLicense();

      List<QuickFtpItem> items = new List<QuickFtpItem>();
      QuickFtp.ListFolder( new Connection( hostName, port, userName, password, authenticationMethod, timeout, passiveTransfer, representationType ),
        QuickFtp.TrimFolder( folder ), recursive, items );
      return items.ToArray();
    }

    /// <summary>Uploads local files into a server folder.</summary>
    public static void Send( string hostName, int port, string userName, string password,
      AuthenticationMethod authenticationMethod, int timeout, bool passiveTransfer, RepresentationType representationType,
      string remoteFolder, params string[] localFiles )
    {
      Licenser.VerifyLicense();

      Connection connection = new Connection( hostName, port, userName, password, authenticationMethod, timeout, passiveTransfer, representationType );
      foreach( string localFile in localFiles )
      {
        FtpWebRequest request = connection.Create( QuickFtp.Combine( QuickFtp.TrimFolder( remoteFolder ), Path.GetFileName( localFile ) ), WebRequestMethods.Ftp.UploadFile );
        using( Stream target = request.GetRequestStream() )
        using( Stream source = File.OpenRead( localFile ) )
          source.CopyTo( target );
        request.GetResponse().Close();
      }
    }

    /// <summary>
    /// Downloads server files into a local folder; an existing local file is replaced only with
    /// overwrite.
    /// </summary>
    public static void Receive( string hostName, int port, string userName, string password,
      AuthenticationMethod authenticationMethod, int timeout, bool passiveTransfer, RepresentationType representationType,
      string localFolder, bool overwrite, params string[] remoteFiles )
    {
      Licenser.VerifyLicense();

      Connection connection = new Connection( hostName, port, userName, password, authenticationMethod, timeout, passiveTransfer, representationType );
      Directory.CreateDirectory( localFolder );
      foreach( string remoteFile in remoteFiles )
      {
        string localFile = Path.Combine( localFolder, Path.GetFileName( remoteFile.Replace( '\\', '/' ).TrimEnd( '/' ) ) );
        if( File.Exists( localFile ) && !overwrite )
          continue;

        FtpWebRequest request = connection.Create( QuickFtp.TrimFolder( remoteFile ), WebRequestMethods.Ftp.DownloadFile );
        using( WebResponse response = request.GetResponse() )
        using( Stream source = response.GetResponseStream() )
        using( Stream target = File.Create( localFile ) )
          source.CopyTo( target );
      }
    }

    /// <summary>Deletes files on the server.</summary>
    public static void Delete( string hostName, int port, string userName, string password,
      AuthenticationMethod authenticationMethod, int timeout, bool passiveTransfer,
      params string[] remoteFiles )
    {
      Licenser.VerifyLicense();

      Connection connection = new Connection( hostName, port, userName, password, authenticationMethod, timeout, passiveTransfer, RepresentationType.Ascii );
      foreach( string remoteFile in remoteFiles )
        connection.Create( QuickFtp.TrimFolder( remoteFile ), WebRequestMethods.Ftp.DeleteFile ).GetResponse().Close();
    }

    private static void ListFolder( Connection connection, string folder, bool recursive, List<QuickFtpItem> items )
    {
      List<string> lines = new List<string>();
      using( WebResponse response = connection.Create( folder, WebRequestMethods.Ftp.ListDirectoryDetails ).GetResponse() )
      using( StreamReader reader = new StreamReader( response.GetResponseStream() ) )
      {
        string line;
        while( ( line = reader.ReadLine() ) != null )
          lines.Add( line );
      }

      foreach( string line in lines )
      {
        string name;
        bool isFolder;
        if( !QuickFtp.ParseListLine( line, out name, out isFolder ) || name == "." || name == ".." )
          continue;

        string fullName = QuickFtp.Combine( folder, name );
        items.Add( new QuickFtpItem( fullName, name, isFolder ? FileAttributes.Directory : FileAttributes.Normal ) );

        if( isFolder && recursive )
          QuickFtp.ListFolder( connection, fullName, true, items );
      }
    }

    /// <summary>
    /// Reads one line of a LIST answer, in the Unix form ("drwxr-xr-x 1 user group 0 Jan 01 12:00
    /// name") or the MS-DOS form ("01-01-21  12:00PM  &lt;DIR&gt;  name").
    /// </summary>
    private static bool ParseListLine( string line, out string name, out bool isFolder )
    {
      name = null;
      isFolder = false;

      string[] parts = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
      if( parts.Length >= 9 && parts[ 0 ].Length == 10 )
      {
        isFolder = parts[ 0 ][ 0 ] == 'd';
        name = QuickFtp.RestOfLine( line, 8 );
        return true;
      }

      if( parts.Length >= 4 )
      {
        isFolder = parts[ 2 ].Equals( "<DIR>", StringComparison.OrdinalIgnoreCase );
        name = QuickFtp.RestOfLine( line, 3 );
        return true;
      }

      return false;
    }

    /// <summary>The text of a line after its first fields, so names with spaces stay whole.</summary>
    private static string RestOfLine( string line, int fields )
    {
      int index = 0;
      for( int field = 0; field < fields; field++ )
      {
        while( index < line.Length && line[ index ] == ' ' )
          index++;
        while( index < line.Length && line[ index ] != ' ' )
          index++;
      }

      return line.Substring( index ).TrimStart( ' ' );
    }

    private static string TrimFolder( string path )
    {
      return ( path ?? string.Empty ).Replace( '\\', '/' ).Trim( '/' );
    }

    private static string Combine( string folder, string name )
    {
      return ( folder.Length == 0 ) ? name : folder + "/" + name;
    }

    /// <summary>The server and options shared by the requests of one call.</summary>
    private sealed class Connection
    {
      public Connection( string hostName, int port, string userName, string password, AuthenticationMethod authenticationMethod,
        int timeout, bool passiveTransfer, RepresentationType representationType )
      {
        m_baseUri = new UriBuilder( Uri.UriSchemeFtp, hostName, port ).Uri;
        m_credentials = new NetworkCredential( userName, password );
        m_ssl = ( authenticationMethod != AuthenticationMethod.None );
        m_timeout = timeout;
        m_passive = passiveTransfer;
        m_binary = ( representationType != RepresentationType.Ascii );
      }

      public FtpWebRequest Create( string path, string method )
      {
        FtpWebRequest request = ( FtpWebRequest )WebRequest.Create( new Uri( m_baseUri, path ) );
        request.Method = method;
        request.Credentials = m_credentials;
        request.EnableSsl = m_ssl;
        request.UsePassive = m_passive;
        request.UseBinary = m_binary;
        if( m_timeout > 0 )
          request.Timeout = m_timeout;
        return request;
      }

      private Uri m_baseUri;
      private NetworkCredential m_credentials;
      private bool m_ssl;
      private int m_timeout;
      private bool m_passive;
      private bool m_binary;
    }
  }
}
