using System;
using System.IO;

namespace Xceed.Utils.Streams
{
  internal delegate void ClosingStreamEventHandler( object sender, NotifyStreamArgs args );

  internal delegate void ReadingFromStreamEventHandler( object sender, DataNotifyStreamArgs args );

  internal delegate void WritingToStreamEventHandler( object sender, DataNotifyStreamArgs args );

  /// <summary>
  /// The user data given to the NotifyStream that raises the event.
  /// </summary>
  internal class NotifyStreamArgs : EventArgs
  {
    public NotifyStreamArgs( object userData )
    {
      m_userData = userData;
    }

    public object UserData
    {
      get { return m_userData; }
    }

    private object m_userData;
  }

  /// <summary>
  /// The bytes read or written: Count bytes of Buffer from Offset.
  /// </summary>
  internal class DataNotifyStreamArgs : NotifyStreamArgs
  {
    public DataNotifyStreamArgs( object userData, byte[] buffer, int offset, int count ) :
      base( userData )
    {
      m_buffer = buffer;
      m_offset = offset;
      m_count = count;
    }

    public byte[] Buffer
    {
      get { return m_buffer; }
    }

    public int Offset
    {
      get { return m_offset; }
    }

    public int Count
    {
      get { return m_count; }
    }

    private byte[] m_buffer;
    private int m_offset;
    private int m_count;
  }

  /// <summary>
  /// Passes everything through to an inner stream and raises events for the bytes read and
  /// written and for the closing. On close the inner stream is closed first, unless Transient is
  /// set, and then ClosingStream is raised once: a handler of a transient stream can still write
  /// to the inner stream and must close it itself.
  /// </summary>
  internal class NotifyStream : Stream
  {
    public NotifyStream( Stream innerStream, object userData )
    {
      if( innerStream == null )
        throw new ArgumentNullException( "innerStream" );

      m_innerStream = innerStream;
      m_userData = userData;
    }

    public event ReadingFromStreamEventHandler ReadingFromStream;

    public event WritingToStreamEventHandler WritingToStream;

    public event ClosingStreamEventHandler ClosingStream;

    public Stream InnerStream
    {
      get { return m_innerStream; }
    }

    public object UserData
    {
      get { return m_userData; }
    }

    public bool Transient
    {
      get { return m_transient; }
      set { m_transient = value; }
    }

    public override bool CanRead
    {
      get { return !m_closed && m_innerStream.CanRead; }
    }

    public override bool CanSeek
    {
      get { return !m_closed && m_innerStream.CanSeek; }
    }

    public override bool CanWrite
    {
      get { return !m_closed && m_innerStream.CanWrite; }
    }

    public override long Length
    {
      get
      {
        this.CheckNotClosed();
        return m_innerStream.Length;
      }
    }

    public override long Position
    {
      get
      {
        this.CheckNotClosed();
        return m_innerStream.Position;
      }
      set
      {
        this.CheckNotClosed();
        m_innerStream.Position = value;
      }
    }

    public override void Flush()
    {
      this.CheckNotClosed();
      m_innerStream.Flush();
    }

    public override int Read( byte[] buffer, int offset, int count )
    {
      this.CheckNotClosed();

      int read = m_innerStream.Read( buffer, offset, count );

      if( read > 0 && this.ReadingFromStream != null )
        this.ReadingFromStream( this, new DataNotifyStreamArgs( m_userData, buffer, offset, read ) );

      return read;
    }

    public override void Write( byte[] buffer, int offset, int count )
    {
      this.CheckNotClosed();

      // The handlers see the data before it is written, e.g. to update a checksum.
      if( count > 0 && this.WritingToStream != null )
        this.WritingToStream( this, new DataNotifyStreamArgs( m_userData, buffer, offset, count ) );

      m_innerStream.Write( buffer, offset, count );
    }

    public override long Seek( long offset, SeekOrigin origin )
    {
      this.CheckNotClosed();
      return m_innerStream.Seek( offset, origin );
    }

    public override void SetLength( long value )
    {
      this.CheckNotClosed();
      m_innerStream.SetLength( value );
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && !m_closed )
      {
        m_closed = true;

        try
        {
          if( !m_transient )
            m_innerStream.Close();
        }
        finally
        {
          if( this.ClosingStream != null )
            this.ClosingStream( this, new NotifyStreamArgs( m_userData ) );
        }
      }

      base.Dispose( disposing );
    }

    private void CheckNotClosed()
    {
      if( m_closed )
        throw new ObjectDisposedException( "NotifyStream", "Cannot access a stream once it has been closed." );
    }

    private Stream m_innerStream;
    private object m_userData;
    private bool m_transient;
    private bool m_closed;
  }
}
