using System;
using System.Collections.Generic;
using System.IO;
using Xceed.FileSystem;
using SysZip = System.IO.Compression;

namespace Xceed.Zip
{
  /// <summary>
  /// The root folder of a zip file, which may stand on any file system. Entries are read and
  /// written through System.IO.Compression; a change rewrites the whole zip file.
  /// </summary>
  public class ZipArchive : AbstractFolder
  {
    /// <summary>
    /// Throws a LicenseException when no valid license key is set in Licenser.LicenseKey.
    /// </summary>
    public ZipArchive( AbstractFile zipFile )
    {
      Licenser.VerifyLicense();

      if( zipFile == null )
        throw new ArgumentNullException( "zipFile" );

      m_zipFile = zipFile;
    }

    public override AbstractFile HostFile
    {
      get { return m_zipFile; }
    }

    /// <summary>
    /// The file of that name in the archive, whether it exists or not. Both / and \ separate
    /// folders in the name.
    /// </summary>
    public override AbstractFile GetFile( string fileName )
    {
      return new ZippedFile( this, ZipArchive.ToEntryName( fileName ) );
    }

    protected override AbstractFile[] DoGetChildFiles()
    {
      return this.GetChildFiles( string.Empty );
    }

    protected override AbstractFolder[] DoGetChildFolders()
    {
      return this.GetChildFolders( string.Empty );
    }

    protected override bool DoExists
    {
      get { return m_zipFile.Exists; }
    }

    protected override string DoFullName
    {
      get { return m_zipFile.FullName; }
    }

    protected override string DoName
    {
      get { return m_zipFile.Name; }
      set { m_zipFile.Name = value; }
    }

    protected override AbstractFolder DoParentFolder
    {
      get { return null; }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return this; }
    }

    /// <summary>
    /// The archive is read again on each access, so there is nothing to refresh.
    /// </summary>
    protected override void DoRefresh( FileSystemEventsSession session )
    {
    }

    /// <summary>
    /// Writes an empty archive into the zip file.
    /// </summary>
    protected override void DoCreate( FileSystemEventsSession session )
    {
      this.Update( delegate( SysZip.ZipArchive archive ) { } );
    }

    protected override void DoDelete( FileSystemEventsSession session )
    {
      m_zipFile.Delete();
    }

    #region Internal access to the entries

    /// <summary>
    /// "folder\sub\file.txt" and "/folder/sub/file.txt" both give "folder/sub/file.txt".
    /// </summary>
    internal static string ToEntryName( string name )
    {
      if( name == null )
        throw new ArgumentNullException( "name" );

      return name.Replace( '\\', '/' ).TrimStart( '/' );
    }

    /// <summary>
    /// The names of all entries, folders ending in '/'. A missing zip file has none.
    /// </summary>
    internal List<string> GetEntryNames()
    {
      List<string> names = new List<string>();

      if( !m_zipFile.Exists )
        return names;

      using( Stream stream = m_zipFile.OpenRead( FileShare.Read ) )
      {
        using( SysZip.ZipArchive archive = new SysZip.ZipArchive( stream, SysZip.ZipArchiveMode.Read ) )
        {
          foreach( SysZip.ZipArchiveEntry entry in archive.Entries )
            names.Add( entry.FullName.Replace( '\\', '/' ) );
        }
      }

      return names;
    }

    /// <summary>
    /// Runs action on the entry of that name, or on null when the archive has no such entry.
    /// </summary>
    internal void Read( string entryName, Action<SysZip.ZipArchiveEntry> action )
    {
      if( !m_zipFile.Exists )
      {
        action( null );
        return;
      }

      using( Stream stream = m_zipFile.OpenRead( FileShare.Read ) )
      {
        using( SysZip.ZipArchive archive = new SysZip.ZipArchive( stream, SysZip.ZipArchiveMode.Read ) )
        {
          action( ZipArchive.FindEntry( archive, entryName ) );
        }
      }
    }

    /// <summary>
    /// Runs action on the archive opened for update, then writes the result back to the zip file.
    /// </summary>
    internal void Update( Action<SysZip.ZipArchive> action )
    {
      MemoryStream buffer = new MemoryStream();

      if( m_zipFile.Exists )
      {
        using( Stream source = m_zipFile.OpenRead( FileShare.Read ) )
        {
          source.CopyTo( buffer );
        }
        buffer.Position = 0;
      }

      using( SysZip.ZipArchive archive = new SysZip.ZipArchive( buffer, SysZip.ZipArchiveMode.Update, true ) )
      {
        action( archive );
      }

      buffer.Position = 0;
      using( Stream dest = m_zipFile.OpenWrite( true, FileShare.None ) )
      {
        buffer.CopyTo( dest );
      }
    }

    internal static SysZip.ZipArchiveEntry FindEntry( SysZip.ZipArchive archive, string entryName )
    {
      foreach( SysZip.ZipArchiveEntry entry in archive.Entries )
      {
        if( string.Equals( entry.FullName.Replace( '\\', '/' ), entryName, StringComparison.OrdinalIgnoreCase ) )
          return entry;
      }

      return null;
    }

    /// <summary>
    /// The files right under the folder whose entry name is prefix ("" for the root, else ending
    /// in '/').
    /// </summary>
    internal AbstractFile[] GetChildFiles( string prefix )
    {
      List<AbstractFile> files = new List<AbstractFile>();

      foreach( string name in this.GetEntryNames() )
      {
        if( !name.StartsWith( prefix, StringComparison.OrdinalIgnoreCase ) )
          continue;

        string rest = name.Substring( prefix.Length );
        if( rest.Length > 0 && rest.IndexOf( '/' ) < 0 )
          files.Add( new ZippedFile( this, name ) );
      }

      return files.ToArray();
    }

    /// <summary>
    /// The folders right under the folder whose entry name is prefix. A folder stands when an
    /// entry lies in it, even without an entry of its own.
    /// </summary>
    internal AbstractFolder[] GetChildFolders( string prefix )
    {
      List<string> seen = new List<string>();
      List<AbstractFolder> folders = new List<AbstractFolder>();

      foreach( string name in this.GetEntryNames() )
      {
        if( !name.StartsWith( prefix, StringComparison.OrdinalIgnoreCase ) )
          continue;

        string rest = name.Substring( prefix.Length );
        int slash = rest.IndexOf( '/' );
        if( slash <= 0 )
          continue;

        string folderName = prefix + rest.Substring( 0, slash + 1 );
        if( seen.Exists( delegate( string s ) { return string.Equals( s, folderName, StringComparison.OrdinalIgnoreCase ); } ) )
          continue;

        seen.Add( folderName );
        folders.Add( new ZippedFolder( this, folderName ) );
      }

      return folders.ToArray();
    }

    #endregion

    private AbstractFile m_zipFile;
  }
}
