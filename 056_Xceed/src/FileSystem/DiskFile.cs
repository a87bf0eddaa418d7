/*
 * Maps the file operations of AbstractFile onto a file path on disk, using System.IO File, Path
 * and FileStream calls. The constructor fixes an absolute path, and every property reads the disk
 * afresh on each access, so nothing is cached except the path itself. AbstractFile calls DoCreate
 * when a file to be written is missing, then DoOpenWrite or DoOpenRead for the stream.
 */
using System;
using System.IO;

namespace Xceed.FileSystem
{
  /// <summary>
  /// A file on a local or network disk.
  /// </summary>
  public class DiskFile : AbstractFile
  {
    public DiskFile( string fullName )
    {
      // Null and empty are both checked before GetFullPath, so both surface as
      // ArgumentNullException.
      if( string.IsNullOrEmpty( fullName ) )
        throw new ArgumentNullException( "fullName" );

      // A relative name resolves against the current directory now, so a later change of that
      // directory does not move this file.
      m_fullName = Path.GetFullPath( fullName );
    }

    protected override bool DoExists
    {
      get { return File.Exists( m_fullName ); }
    }

    protected override string DoFullName
    {
      get { return m_fullName; }
    }

    /// <summary>
    /// Setting the name renames the file in its folder.
    /// </summary>
    protected override string DoName
    {
      get { return Path.GetFileName( m_fullName ); }
      set
      {
        // The new name is joined to the current folder: for example, C:\a\old.txt renamed to
        // new.txt becomes C:\a\new.txt. The path is updated only after File.Move succeeds.
        string newFullName = Path.Combine( Path.GetDirectoryName( m_fullName ), value );
        File.Move( m_fullName, newFullName );
        m_fullName = newFullName;
      }
    }

    protected override AbstractFolder DoParentFolder
    {
      get
      {
        string parent = Path.GetDirectoryName( m_fullName );
        // GetDirectoryName returns null for a root path, which then yields no parent.
        return ( parent == null ) ? null : new DiskFolder( parent );
      }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return new DiskFolder( Path.GetPathRoot( m_fullName ) ); }
    }

    protected override bool DoHasAttributes
    {
      get { return true; }
    }

    protected override FileAttributes DoAttributes
    {
      get { return File.GetAttributes( m_fullName ); }
      set { File.SetAttributes( m_fullName, value ); }
    }

    protected override bool DoHasLastWriteDateTime
    {
      get { return true; }
    }

    protected override DateTime DoLastWriteDateTime
    {
      get { return File.GetLastWriteTime( m_fullName ); }
      set { File.SetLastWriteTime( m_fullName, value ); }
    }

    protected override bool DoHasLastAccessDateTime
    {
      get { return true; }
    }

    protected override DateTime DoLastAccessDateTime
    {
      get { return File.GetLastAccessTime( m_fullName ); }
      set { File.SetLastAccessTime( m_fullName, value ); }
    }

    protected override bool DoHasCreationDateTime
    {
      get { return true; }
    }

    protected override DateTime DoCreationDateTime
    {
      get { return File.GetCreationTime( m_fullName ); }
      set { File.SetCreationTime( m_fullName, value ); }
    }

    protected override Int64 DoSize
    {
      // A new FileInfo each time gives the current length, and it throws if the file is missing.
      get { return new FileInfo( m_fullName ).Length; }
    }

    /// <summary>
    /// A disk file is read live, so there is nothing to refresh.
    /// </summary>
    protected override void DoRefresh( FileSystemEventsSession session )
    {
    }

    /// <summary>
    /// Creates an empty file, and its folder when missing.
    /// </summary>
    protected override void DoCreate( FileSystemEventsSession session )
    {
      string parent = Path.GetDirectoryName( m_fullName );
      // CreateDirectory makes every missing level and does nothing when the folder exists.
      if( parent != null )
        Directory.CreateDirectory( parent );

      // File.Create truncates an existing file. Closing releases the handle so DoOpenWrite can
      // open the file next.
      File.Create( m_fullName ).Close();
    }

    protected override void DoDelete( FileSystemEventsSession session )
    {
      File.Delete( m_fullName );
    }

    protected override Stream DoOpenRead( FileSystemEventsSession session, FileShare share )
    {
      return new FileStream( m_fullName, FileMode.Open, FileAccess.Read, share );
    }

    protected override Stream DoOpenWrite( FileSystemEventsSession session, bool overwrite, FileShare share )
    {
      // FileMode.Create empties the file or creates it. FileMode.Append writes at the end and
      // accepts only write access.
      return new FileStream( m_fullName, overwrite ? FileMode.Create : FileMode.Append, FileAccess.Write, share );
    }

    /// <summary>
    /// The absolute path, which only a rename changes.
    /// </summary>
    private string m_fullName;
  }
}
