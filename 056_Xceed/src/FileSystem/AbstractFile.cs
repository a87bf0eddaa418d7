using System;
using System.IO;

namespace Xceed.FileSystem
{
  /// <summary>
  /// A file of some file system, read and written through streams.
  /// </summary>
  public abstract class AbstractFile : FileSystemItem
  {
    protected AbstractFile()
    {
    }

    public Int64 Size
    {
      get { return this.DoSize; }
    }

    public Stream OpenRead()
    {
      return this.OpenRead( null, null, FileShare.Read );
    }

    public Stream OpenRead( FileShare share )
    {
      return this.OpenRead( null, null, share );
    }

    /// <summary>
    /// Throws ItemDoesNotExistException when the file does not exist.
    /// </summary>
    public Stream OpenRead( FileSystemEvents events, object userData, FileShare share )
    {
      if( !this.Exists )
        throw new ItemDoesNotExistException( "The file does not exist.", this );

      return this.DoOpenRead( new FileSystemEventsSession( events, userData ), share );
    }

    /// <summary>
    /// With overwrite the file is emptied first, otherwise writing appends to it. A missing file
    /// is created.
    /// </summary>
    public Stream OpenWrite( bool overwrite, FileShare share )
    {
      FileSystemEventsSession session = new FileSystemEventsSession( null, null );

      if( !this.Exists )
        this.DoCreate( session );

      return this.DoOpenWrite( session, overwrite, share );
    }

    /// <summary>
    /// Creates the file, which must not exist yet, and opens it for writing.
    /// </summary>
    public Stream CreateWrite( FileShare share )
    {
      this.Create();
      return this.DoOpenWrite( new FileSystemEventsSession( null, null ), true, share );
    }

    /// <summary>
    /// Copies the data to the destination file and deletes this file. An existing destination is
    /// replaced only with replaceExisting, otherwise ItemAlreadyExistsException is thrown.
    /// </summary>
    public AbstractFile MoveTo( AbstractFile destination, bool replaceExisting )
    {
      if( destination == null )
        throw new ArgumentNullException( "destination" );

      if( destination.IsSameAs( this ) )
        return destination;

      if( destination.Exists && !replaceExisting )
        throw new ItemAlreadyExistsException( "The destination file already exists.", destination );

      using( Stream source = this.OpenRead( FileShare.Read ) )
      {
        using( Stream dest = destination.OpenWrite( true, FileShare.None ) )
        {
          source.CopyTo( dest );
        }
      }

      this.Delete();
      return destination;
    }

    protected abstract Int64 DoSize { get; }

    protected abstract Stream DoOpenRead( FileSystemEventsSession session, FileShare share );

    protected abstract Stream DoOpenWrite( FileSystemEventsSession session, bool overwrite, FileShare share );
  }
}
