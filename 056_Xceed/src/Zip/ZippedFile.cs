/*
 * Exposes one entry of a zip archive as a file of the abstract file system, keeping only the
 * owning archive and the entry's '/'-separated name. Every property, read and change goes back to
 * the archive through its Read or Update calls, each passing a delegate that gets the
 * System.IO.Compression entry, or null when the entry is absent. Nothing is cached, so refresh has
 * nothing to do. Reads copy the whole uncompressed entry into memory. Writes collect in a memory
 * stream and reach the archive only when that stream is disposed, through Commit, which replaces
 * the entry.
 */
using System;
using System.IO;
using Xceed.FileSystem;
using SysZip = System.IO.Compression;

namespace Xceed.Zip
{
  /// <summary>
  /// A file inside a zip archive. Reading gives the uncompressed data; what is written is
  /// compressed into the archive when the write stream is closed.
  /// </summary>
  public class ZippedFile : AbstractFile
  {
    internal ZippedFile( ZipArchive archive, string entryName )
    {
      m_archive = archive;
      m_entryName = entryName;
    }

    public override AbstractFile HostFile
    {
      get { return m_archive.HostFile; }
    }

    protected override bool DoExists
    {
      get
      {
        bool exists = false;
        // The delegate stores its answer in a captured local; if it is never called, false is
        // returned.
        m_archive.Read( m_entryName, delegate( SysZip.ZipArchiveEntry entry ) { exists = ( entry != null ); } );
        return exists;
      }
    }

    protected override string DoFullName
    {
      // Example: entry name "docs/a.txt" gives "\docs\a.txt".
      get { return "\\" + m_entryName.Replace( '/', '\\' ); }
    }

    protected override string DoName
    {
      // With no '/' LastIndexOf gives -1, so the whole name is kept; "docs/a.txt" gives "a.txt".
      get { return m_entryName.Substring( m_entryName.LastIndexOf( '/' ) + 1 ); }
      set { throw new FileSystemNotSupportedException( "A zipped file cannot be renamed.", this ); }
    }

    protected override AbstractFolder DoParentFolder
    {
      get
      {
        int slash = m_entryName.LastIndexOf( '/' );
        // The folder name keeps its trailing '/': "docs/sub/a.txt" has parent "docs/sub/", while
        // "a.txt" has the archive itself as parent.
        return ( slash < 0 ) ? (AbstractFolder)m_archive : new ZippedFolder( m_archive, m_entryName.Substring( 0, slash + 1 ) );
      }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return m_archive; }
    }

    protected override bool DoHasLastWriteDateTime
    {
      get { return true; }
    }

    protected override DateTime DoLastWriteDateTime
    {
      get
      {
        DateTime lastWrite = DateTime.MinValue;
        // A null entry makes GetEntry throw ItemDoesNotExistException instead of producing a date.
        m_archive.Read( m_entryName, delegate( SysZip.ZipArchiveEntry entry ) { lastWrite = this.GetEntry( entry ).LastWriteTime.LocalDateTime; } );
        return lastWrite;
      }
      set
      {
        string entryName = m_entryName;
        m_archive.Update( delegate( SysZip.ZipArchive archive ) { this.GetEntry( ZipArchive.FindEntry( archive, entryName ) ).LastWriteTime = value; } );
      }
    }

    protected override Int64 DoSize
    {
      get
      {
        long size = 0;
        m_archive.Read( m_entryName, delegate( SysZip.ZipArchiveEntry entry ) { size = this.GetEntry( entry ).Length; } );
        return size;
      }
    }

    protected override void DoRefresh( FileSystemEventsSession session )
    {
    }

    protected override void DoCreate( FileSystemEventsSession session )
    {
      string entryName = m_entryName;
      m_archive.Update( delegate( SysZip.ZipArchive archive ) { archive.CreateEntry( entryName ); } );
    }

    protected override void DoDelete( FileSystemEventsSession session )
    {
      string entryName = m_entryName;
      m_archive.Update( delegate( SysZip.ZipArchive archive ) { this.GetEntry( ZipArchive.FindEntry( archive, entryName ) ).Delete(); } );
    }

    /// <summary>
    /// The uncompressed data, read whole into memory so the zip file is closed at once.
    /// </summary>
    protected override Stream DoOpenRead( FileSystemEventsSession session, FileShare share )
    {
      MemoryStream data = new MemoryStream();
      m_archive.Read( m_entryName, delegate( SysZip.ZipArchiveEntry entry )
      {
        using( Stream source = this.GetEntry( entry ).Open() )
        {
          source.CopyTo( data );
        }
      } );
      // Rewound so the caller reads from the start, since CopyTo left the position at the end.
      data.Position = 0;
      return data;
    }

    /// <summary>
    /// Without overwrite the stream starts with the current data, positioned at its end.
    /// </summary>
    protected override Stream DoOpenWrite( FileSystemEventsSession session, bool overwrite, FileShare share )
    {
      ZippedWriteStream stream = new ZippedWriteStream( this );

      // For appending, the current contents are copied in first, which also leaves the position at
      // their end so later writes follow them.
      if( !overwrite )
      {
        using( Stream current = this.DoOpenRead( session, FileShare.Read ) )
        {
          current.CopyTo( stream );
        }
      }

      return stream;
    }

    /// <summary>
    /// Turns a missing entry, passed in as null, into ItemDoesNotExistException, so the size, date,
    /// delete and read paths report absence instead of failing on a null reference.
    /// </summary>
    private SysZip.ZipArchiveEntry GetEntry( SysZip.ZipArchiveEntry entry )
    {
      if( entry == null )
        throw new ItemDoesNotExistException( "The zipped file does not exist.", this );

      return entry;
    }

    /// <summary>
    /// Replaces the entry with the data, compressed.
    /// </summary>
    private void Commit( byte[] data, int count )
    {
      string entryName = m_entryName;
      m_archive.Update( delegate( SysZip.ZipArchive archive )
      {
        // The old entry is deleted and a fresh one created, so the new data replaces it entirely
        // rather than being written over it.
        SysZip.ZipArchiveEntry existing = ZipArchive.FindEntry( archive, entryName );
        if( existing != null )
          existing.Delete();

        SysZip.ZipArchiveEntry entry = archive.CreateEntry( entryName, SysZip.CompressionLevel.Optimal );
        using( Stream dest = entry.Open() )
        {
          dest.Write( data, 0, count );
        }
      } );
    }

    /// <summary>
    /// Keeps what is written in memory and commits it to the archive on close.
    /// </summary>
    private sealed class ZippedWriteStream : MemoryStream
    {
      public ZippedWriteStream( ZippedFile file )
      {
        m_file = file;
      }

      protected override void Dispose( bool disposing )
      {
        if( disposing && m_file != null )
        {
          ZippedFile file = m_file;
          m_file = null;
          // m_file is cleared before Commit so a second Dispose does not commit again, even when
          // Commit throws. GetBuffer returns the whole internal buffer, which can be longer than
          // the data, so Length bounds the bytes written.
          file.Commit( this.GetBuffer(), (int)this.Length );
        }

        base.Dispose( disposing );
      }

      private ZippedFile m_file;
    }

    private ZipArchive m_archive;
    private string m_entryName;
  }
}
