/*
 * Maps the folder operations of AbstractFolder onto a directory path on disk, using System.IO
 * Directory and Path calls. Child listings wrap each path returned by Directory in a new DiskFile
 * or DiskFolder, which AbstractFolder walks to collect files. Names and parents are read after
 * trimming trailing separators, so "C:\a\b\" and "C:\a\b" behave alike.
 */
using System;
using System.IO;

namespace Xceed.FileSystem
{
  /// <summary>
  /// A folder on a local or network disk.
  /// </summary>
  public class DiskFolder : AbstractFolder
  {
    public DiskFolder( string fullName )
    {
      if( string.IsNullOrEmpty( fullName ) )
        throw new ArgumentNullException( "fullName" );

      m_fullName = Path.GetFullPath( fullName );
    }

    public override AbstractFile GetFile( string fileName )
    {
      // Existence is not checked here, so the file may still have to be created.
      return new DiskFile( Path.Combine( m_fullName, fileName ) );
    }

    protected override AbstractFile[] DoGetChildFiles()
    {
      // The paths come back absolute, because m_fullName is absolute. A missing folder throws
      // DirectoryNotFoundException.
      string[] names = Directory.GetFiles( m_fullName );
      AbstractFile[] files = new AbstractFile[ names.Length ];
      for( int i = 0; i < names.Length; i++ )
        files[ i ] = new DiskFile( names[ i ] );

      return files;
    }

    protected override AbstractFolder[] DoGetChildFolders()
    {
      string[] names = Directory.GetDirectories( m_fullName );
      AbstractFolder[] folders = new AbstractFolder[ names.Length ];
      for( int i = 0; i < names.Length; i++ )
        folders[ i ] = new DiskFolder( names[ i ] );

      return folders;
    }

    protected override bool DoExists
    {
      get { return Directory.Exists( m_fullName ); }
    }

    protected override string DoFullName
    {
      get { return m_fullName; }
    }

    /// <summary>
    /// Setting the name renames the folder in its parent.
    /// </summary>
    protected override string DoName
    {
      // Without the TrimEnd, a path ending in a separator would give an empty name.
      get { return Path.GetFileName( m_fullName.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) ); }
      set
      {
        string parent = Path.GetDirectoryName( m_fullName.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) );
        // A root has no parent, so the rename stops here before Directory.Move is reached.
        if( parent == null )
          throw new FileSystemNotSupportedException( "A root folder cannot be renamed.", this );

        string newFullName = Path.Combine( parent, value );
        Directory.Move( m_fullName, newFullName );
        m_fullName = newFullName;
      }
    }

    protected override AbstractFolder DoParentFolder
    {
      get
      {
        string parent = Path.GetDirectoryName( m_fullName.TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) );
        // Both null and empty count as having no parent folder.
        return string.IsNullOrEmpty( parent ) ? null : new DiskFolder( parent );
      }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return new DiskFolder( Path.GetPathRoot( m_fullName ) ); }
    }

    protected override void DoRefresh( FileSystemEventsSession session )
    {
    }

    protected override void DoCreate( FileSystemEventsSession session )
    {
      // This also creates missing parent folders and does nothing if the folder already exists.
      Directory.CreateDirectory( m_fullName );
    }

    /// <summary>
    /// Deletes the folder with everything in it.
    /// </summary>
    protected override void DoDelete( FileSystemEventsSession session )
    {
      // Passing true removes the contents too; without it, deleting a non-empty folder would throw
      // IOException.
      Directory.Delete( m_fullName, true );
    }

    private string m_fullName;
  }
}
