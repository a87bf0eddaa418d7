/*
 * Exposes a folder of a zip archive, named by an entry prefix that ends in '/', so the folder is
 * found by prefix matching rather than by one entry. Children, existence and deletion all work
 * from the names in the archive. Files and subfolders are made on demand as new objects over the
 * same archive, and nothing is cached.
 */
using System;
using System.Collections.Generic;
using Xceed.FileSystem;
using SysZip = System.IO.Compression;

namespace Xceed.Zip
{
  /// <summary>
  /// A folder inside a zip archive. Its entry name ends in '/'.
  /// </summary>
  public class ZippedFolder : AbstractFolder
  {
    internal ZippedFolder( ZipArchive archive, string entryName )
    {
      m_archive = archive;
      // Adding the '/' makes "docs" and "docs/" the same folder and keeps prefix tests from
      // matching a sibling such as "docs2/a.txt".
      m_entryName = entryName.EndsWith( "/" ) ? entryName : entryName + "/";
    }

    public override AbstractFile HostFile
    {
      get { return m_archive.HostFile; }
    }

    public override AbstractFile GetFile( string fileName )
    {
      return new ZippedFile( m_archive, m_entryName + ZipArchive.ToEntryName( fileName ) );
    }

    protected override AbstractFile[] DoGetChildFiles()
    {
      return m_archive.GetChildFiles( m_entryName );
    }

    protected override AbstractFolder[] DoGetChildFolders()
    {
      return m_archive.GetChildFolders( m_entryName );
    }

    /// <summary>
    /// The folder exists when it has an entry of its own or holds one.
    /// </summary>
    protected override bool DoExists
    {
      get
      {
        foreach( string name in m_archive.GetEntryNames() )
        {
          // The match ignores case, so an entry "Docs/a.txt" makes folder "docs/" exist even with
          // no entry of its own.
          if( name.StartsWith( m_entryName, StringComparison.OrdinalIgnoreCase ) )
            return true;
        }
        return false;
      }
    }

    protected override string DoFullName
    {
      get { return "\\" + m_entryName.TrimEnd( '/' ).Replace( '/', '\\' ); }
    }

    protected override string DoName
    {
      get
      {
        string path = m_entryName.TrimEnd( '/' );
        // Example: "docs/sub/" trims to "docs/sub" and gives "sub".
        return path.Substring( path.LastIndexOf( '/' ) + 1 );
      }
      set { throw new FileSystemNotSupportedException( "A zipped folder cannot be renamed.", this ); }
    }

    protected override AbstractFolder DoParentFolder
    {
      get
      {
        string path = m_entryName.TrimEnd( '/' );
        int slash = path.LastIndexOf( '/' );
        // Example: "docs/sub/" gives parent "docs/", while a top-level "docs/" has the archive as
        // parent.
        return ( slash < 0 ) ? (AbstractFolder)m_archive : new ZippedFolder( m_archive, path.Substring( 0, slash + 1 ) );
      }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return m_archive; }
    }

    protected override void DoRefresh( FileSystemEventsSession session )
    {
    }

    protected override void DoCreate( FileSystemEventsSession session )
    {
      string entryName = m_entryName;
      m_archive.Update( delegate( SysZip.ZipArchive archive ) { archive.CreateEntry( entryName ); } );
    }

    /// <summary>
    /// Deletes the folder's entry and every entry in it.
    /// </summary>
    protected override void DoDelete( FileSystemEventsSession session )
    {
      string entryName = m_entryName;
      m_archive.Update( delegate( SysZip.ZipArchive archive )
      {
        // The entries are copied first because Delete removes them from archive.Entries, which
        // cannot change while it is being enumerated.
        List<SysZip.ZipArchiveEntry> entries = new List<SysZip.ZipArchiveEntry>( archive.Entries );
        foreach( SysZip.ZipArchiveEntry entry in entries )
        {
          // Backslashes become '/' so entries stored with either separator match the prefix.
          if( entry.FullName.Replace( '\\', '/' ).StartsWith( entryName, StringComparison.OrdinalIgnoreCase ) )
            entry.Delete();
        }
      } );
    }

    private ZipArchive m_archive;
    private string m_entryName;
  }
}
