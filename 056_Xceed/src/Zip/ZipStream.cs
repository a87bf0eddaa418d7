using System;
using System.IO;
using Xceed.FileSystem;
using Xceed.Utils.Exceptions;
using Xceed.Utils.Streams;

namespace Xceed.Zip
{
  // Required functionality:
  // -Implement a "seamless" mode where a request to read beyond the end of the stream
  //  will request the next spanned volume.
  // -Support writing spanned entries. Each time the stream hits the SplitSize, a request
  //  the next spanned volume will be made.
  //
  // The ZipStream prototype defines methods to consumed seekable or non-seekable data.

  // Axes of change:

  // Writing, reading, updating
  // Spanned, non-spanned, multi-mode
  // Central mode, local mode, auto-mode


  //This is the class meant to be used by the user. It encapsulates the handling of a
  //zip file, be it written or read.
  //Its behavior changes depending on the mode is it opened in.
  internal class ZipStream : Stream, IZipStream, IPassThroughStream, ITransientStream
  {
    //Fixed state members
    bool m_disposed = false;

    //Variable state members

    private FileSystemEventsSession m_session;
    /// <summary>
    /// Owns the disk sequence: CurrentZipFile, CurrentDiskNumber, LastDiskNumber, SplitSize and
    /// AllowSpanning are all read from it rather than cached here.
    /// </summary>
    private ZipHandler m_handler;
    ZipStorage m_storage;

    private Stream m_innerStream;

    /// <summary>
    /// Fixed at construction; ChangeDisk uses it to pick between reopening for write or for read.
    /// </summary>
    bool m_writing;
    bool m_allowBreak = true;

    /// <summary>
    /// Sum of the lengths of the volumes already read past, so Position and Length stay
    /// archive-wide. For example, after finishing a 1000-byte first volume and reading 50 bytes
    /// into the second, Position reports 1050. It only grows while reading; writing never adds to
    /// it.
    /// </summary>
    long m_spanOffset = 0;
    /// <summary>
    /// A value of -1 means "ask the inner stream". Any other value is a position tracked by hand
    /// for non-seekable write streams. InternalWrite advances it and ChangeDisk resets it to 0.
    /// </summary>
    long m_position = -1;

    /// <summary>
    /// While locked, Read returns at most m_lockCount more bytes. This keeps an entry's data from
    /// running into the next record.
    /// </summary>
    bool m_locked = false;
    long m_lockCount = 0;

    bool m_transient = false;


    //This constructor is used when reading a zip file.
    public ZipStream( FileSystemEventsSession session, ZipStorage storage, Stream readStream )
      : this( session, storage, readStream, false )
    {
    }

    //This constructor is used when writing a zip file.
    public ZipStream( FileSystemEventsSession session, ZipStorage storage )
      : this( session, storage, null, true )
    {
    }

    /// <summary>
    /// Reading requires a readable, seekable stream. For writing, a null stream opens the handler's
    /// current zip file, creating it first if needed.
    /// </summary>
    public ZipStream( FileSystemEventsSession session, ZipStorage storage, Stream stream, bool forWriting )
    {
      if( !forWriting )
      {
        if( stream == null )
          throw new ArgumentNullException( "readStream" );

        if( !stream.CanRead )
          throw new ArgumentException( "The inner stream must be readable." );

        if( !stream.CanSeek )
          throw new ArgumentException( "The inner stream must be seekable." );
      }

      if( storage == null )
        throw new ArgumentNullException( "storage" );

      ZipHandler handler = storage.ZipHandler;


      // Only the writing path can get here with a null stream, since the read path throws above.
      if( stream == null )
      {
        //Don't fire the events, it should be done elsewhere.
        AbstractFile currentZipFile = handler.CurrentZipFile;
        if( !currentZipFile.Exists )
          currentZipFile.Create();

        stream = currentZipFile.OpenWrite( true );
      }


      m_session = session;
      m_handler = handler;
      m_storage = storage;
      m_innerStream = stream;
      // With m_position at 0, InnerPosition stops calling Position on the inner stream, which may
      // not support it.
      m_writing = forWriting;

      //This is a trick/optimization to save a call to Position with some non-seekable streams.
      if( forWriting && !m_innerStream.CanSeek )
        m_position = 0;
    }


    public override bool CanRead
    {
      get
      {
        CheckIfDisposed();
        return m_innerStream.CanRead;
      }
    }

    public override bool CanSeek
    {
      get
      {
        CheckIfDisposed();
        return m_innerStream.CanSeek;
      }
    }


    public override bool CanWrite
    {
      get
      {
        CheckIfDisposed();
        return ( m_innerStream.CanWrite );
      }
    }

    public override long Length
    {
      get
      {
        CheckIfDisposed();
        // The inner length covers only the current volume; adding the span offset gives a length
        // measured from the start of the archive.
        return m_innerStream.Length + m_spanOffset;
      }
    }

    private long InnerPosition
    {
      set
      {
        CheckIfDisposed();
        m_innerStream.Position = value;
      }
      get
      {
        CheckIfDisposed();
        // A value of -1 means the inner stream's own position applies.
        if( m_position == -1 )
          return m_innerStream.Position;
        else
          return m_position;
      }
    }

    public override long Position
    {
      set
      {
        CheckIfDisposed();
        // Once a volume boundary has been crossed, the offset can no longer be mapped to a single
        // volume.
        if( m_spanOffset != 0 )
        {
          //It is impossible to position the stream on a "spanned position" over the stream. The reason is
          //that you cannot be sure that the file is really the same as it was when it was opened. Another
          //application might have replaced the file on the media without any verification.

          //This message will never be read. To seek in a spanned zip file, you must seek in the destination stream
          //for a FilteredFileStream.
          throw new ZipIOException( "Cannot seek within a file when reading a spanned zip file." );
        }

        InnerPosition = value;
      }
      get
      {
        CheckIfDisposed();
        return InnerPosition + m_spanOffset;
      }
    }

    public Stream InnerStream
    {
      get
      {
        CheckIfDisposed();

        return m_innerStream;
      }
    }

    public bool Transient
    {
      get
      {
        return m_transient;
      }
      set
      {
        CheckIfDisposed();

        m_transient = value;
      }
    }

    public bool AllowBreak
    {
      set
      {
        CheckIfDisposed();

        m_allowBreak = value;
      }
      get
      {
        CheckIfDisposed();

        return m_allowBreak;
      }
    }

    public FileSystemEventsSession Session
    {
      get
      {
        return m_session;
      }
    }

    public ZipStorage Storage
    {
      set
      {
        CheckIfDisposed();
        m_storage = value;
      }
      get
      {
        CheckIfDisposed();
        return m_storage;
      }
    }



    public override void Flush()
    {
      CheckIfDisposed();
      m_innerStream.Flush();
    }

    public override long Seek( long offset, SeekOrigin origin )
    {
      CheckIfDisposed();
      // Seeks within the current volume only. Unlike the Position setter, it does not check or
      // adjust for m_spanOffset.
      return ( m_innerStream.Seek( offset, origin ) );
    }

    public override void SetLength( long value )
    {
      CheckIfDisposed();
      m_innerStream.SetLength( value );
    }


    public override int Read( byte[] buffer, int offset, int count )
    {
      CheckIfDisposed();

      if( m_locked )
      {
        // A zero count returns end-of-data without touching the inner stream, so no next-volume
        // request is made at the lock boundary.
        if( m_lockCount == 0 )
        {
          //We have reached the end of the lock.
          return 0;
        }

        if( count > m_lockCount )
        {
          //Prevent reading too much, we would overlap on the next record.
          count = (int)m_lockCount;
        }
      }

      int bytesRead = m_innerStream.Read( buffer, offset, count );
      // An empty read only moves to the next volume for a spanned archive being read directly.
      // Slave storage never switches, and uint.MaxValue marks an unknown last disk. Disk numbers
      // are checked, so an overflow throws instead of wrapping.
      if( ( bytesRead == 0 ) && ( m_storage.Slave == false ) && ( m_handler.LastDiskNumber > 0 ) && ( m_handler.LastDiskNumber != uint.MaxValue ) )
      {
        //We have reached the end of the part of the file that we could read...
        //request the next spanned volume.
        ChangeDisk( checked( DiskNumber + 1 ), DiskRequiredReason.Reading );

        //Forward the Read to the new volume.
        return Read( buffer, offset, count );
      }

      if( m_locked )
      {
        // The count drops by the bytes actually returned by whichever volume served them.
        m_lockCount -= bytesRead;
      }

      return bytesRead;
    }

    public override void Write( byte[] buffer, int offset, int count )
    {
      CheckIfDisposed();

      //We don't check if we are dealing with spanning here
      //After the Flush is done in the Commit method, we will be dealing
      //with a spanned stream, even for the writing.
      //This test is done simply to prevent any overhead in the writing if
      //the spanning functions.
      if( m_handler.SplitSize > 0 && m_storage.Slave == false )
      {
        // Move to a new volume when the current one is exactly full. When breaking is not allowed,
        // also move when the block would not fit, so the record stays whole on one volume.
        if( InnerPosition == m_handler.SplitSize || ( m_allowBreak == false && ( InnerPosition + count > m_handler.SplitSize ) ) )
          ChangeDisk( checked( DiskNumber + 1 ), DiskRequiredReason.SplitSizeReached );

        // This is a performance test to avoid responding to the TryBreak call if possible.
        if( InnerPosition + count > m_handler.SplitSize )
        {
          // Even a fresh volume cannot hold an unbreakable block larger than SplitSize.
          if( m_allowBreak == false )
            throw new ZipIOException( "The split size is too small." );

          // We need to split what we are trying to write in "sub-blocks" to make writing to the disk
          // positions that are exactly on the disk size boundaries. This is required to be able to 
          // seek on the next disk when using non-seekable streams.
          int calculatedCount = (int)( m_handler.SplitSize - InnerPosition );

          // For example, with SplitSize 1000, position 900 and count 300, 100 bytes go here. The
          // recursive call then switches volumes and writes the other 200.
          this.InternalWrite( buffer, offset, calculatedCount );

          checked
          {
            Write( buffer, offset + calculatedCount, count - calculatedCount );
          }

          return;
        }
      }

      InternalWrite( buffer, offset, count );
    }

    public void WriteNoBreak( byte[] buffer, int offset, int count )
    {
      WriteNoBreak( this, buffer, offset, count );
    }

    /// <summary>
    /// Breaking is switched back on in finally, so a failed write cannot leave later writes
    /// unsplittable. Writes to outerStream that reach this stream see the flag.
    /// </summary>
    public void WriteNoBreak( Stream outerStream, byte[] buffer, int offset, int count )
    {
      m_allowBreak = false;
      try
      {
        outerStream.Write( buffer, offset, count );
      }
      finally
      {
        m_allowBreak = true;
      }
    }

    /// <summary>
    /// When spanning is allowed, an IOException is treated as a full disk. The rest of the buffer,
    /// past what the full volume took, is then retried on the next volume. Without spanning, the
    /// exception propagates unchanged.
    /// </summary>
    private void InternalWrite( byte[] buffer, int offset, int count )
    {
      bool retry = false;

      long initialInnerPosition = InnerPosition;
      do
      {
        retry = false;

        try
        {
          m_innerStream.Write( buffer, offset, count );

          if( m_handler.AllowSpanning )
          {
            //We must be sure the file has the needed size on the disk, because in the Refresh method
            //of ZipMergeMode (or any other user code), we could be overwriting the limits assigned
            //to the previous disk.
            m_innerStream.Flush();
          }

          // Keep track of the inner buffer for no seekable streams
          if( m_position != -1 )
            m_position += count;
        }
        catch( System.IO.IOException )
        {
          if( !m_handler.AllowSpanning )
            throw;

          // Bytes the full volume already took are not written again on the next one.
          int written = checked( ( int )( InnerPosition - initialInnerPosition ) );
          offset += written;
          count -= written;

          ChangeDisk( checked( DiskNumber + 1 ), DiskRequiredReason.DiskFull );
          retry = true;
          // Retries restart from the new volume's position.
          initialInnerPosition = InnerPosition;
        }
      } while( retry );
    }

    #region AllowSpanning voodoo
    public uint DiskNumber
    {
      get
      {
        CheckIfDisposed();
        return m_handler.CurrentDiskNumber;
      }
    }

    /// <summary>
    /// A lock is only meaningful against a known disk number, because reads past a volume end
    /// depend on it. A lock count of zero makes the next Read return 0 immediately.
    /// </summary>
    public void Lock( long lockCount )
    {
      if( lockCount < 0 )
        Xceed.Utils.Exceptions.ThrowException.ThrowArgumentOutOfRangeException( "lockCount", lockCount, "The lock count cannot be less than zero." );

      if( this.DiskNumber == uint.MaxValue )
        throw new InvalidOperationException( "Cannot lock while current disk number is unknown." );

      m_locked = true;
      m_lockCount = lockCount;
    }

    /// <summary>
    /// For reading, the closed volume's length is added to the span offset. For writing, a volume
    /// that received no bytes is deleted and its number reused, so no empty volume is left behind.
    /// Order matters: the position is read before the stream is closed, and the storage is notified
    /// before the new stream is opened.
    /// </summary>
    public void ChangeDisk( uint diskNumber, DiskRequiredReason reason )
    {
      bool needReSetup = false;

      // This must be checked before the stream is closed, since InnerPosition reads from it.
      if( m_writing && InnerPosition == 0 )
      {
        needReSetup = true;
      }

      // Close the stream
      if( m_writing )
      {
        m_innerStream.Close();
      }
      else
      {
        // The position is taken as the amount consumed from this volume before it is closed.
        m_spanOffset += m_innerStream.Position;
        m_innerStream.Close();
      }
      m_innerStream = null;

      if( needReSetup )
      {
        // If the previous disk in a spanned archive is empty, just delete
        // it instead of leaving an empty "stub" disk.
        m_handler.CurrentZipFile.Delete();
        diskNumber -= 1;
      }

      // The handler must switch its current file first, because DiskChanged and the open methods
      // below use CurrentZipFile.
      m_handler.ChangeDisk( this.m_session as ZipEventsSession, diskNumber, reason );

      m_storage.DiskChanged( m_writing, diskNumber, m_handler.CurrentZipFile );

      if( m_writing )
      {
        AbstractFile file = m_handler.CurrentZipFile;
        m_innerStream = m_storage.OnOpenWriteOpenStorageFile();

        // Reset the mini buffer
        if( m_position != -1 )
          m_position = 0;
      }
      else
      {
        m_innerStream = m_storage.OnOpenReadOpenStorageFile();
      }
    }
    #endregion AllowSpanning voodoo

    protected override void Dispose( bool disposing )
    {
      if( m_disposed == false )
      {
        if( disposing == true )
        {
          // Dispose managed resources only

          if( m_innerStream != null )
          {
            // A transient stream leaves its inner stream open. OnClosingReadStream relies on this
            // to close the wrapper and keep the inner stream.
            if( m_transient == false )
            {
              if( m_writing )
              {
                m_innerStream.Close();
              }
              else
              {
                m_innerStream.Close();
              }
            }
          }

          m_innerStream = null;
        }

        m_disposed = true;
      }
    }

    private void CheckIfDisposed()
    {
      if( m_disposed == true )
      {
        throw new ObjectDisposedException( "TransientStream", "Cannot access a stream once it has been closed." );
      }
    }


  }
}
