/*
 * Describes where one stored item lives: a storage, a disk number, a byte offset, and the sizes of
 * its header, data and footer. Offset and the three sizes refuse negative values, TotalSize adds
 * the three sizes, and Clear returns every field to its default.
 */
using System;
using Xceed.Utils.Exceptions;

namespace Xceed.Utils.Storage
{
  internal class StorageKey
  {
    public StorageKey()
    {
    }

    public Storage Storage
    {
      get { return m_storage; }
      set { m_storage = value; }
    }

    public virtual UInt32 DiskNumber
    {
      get { return m_disk; }
      set { m_disk = value; }
    }

    public virtual Int64 Offset
    {
      get { return m_offset; }
      set
      {
        // A negative value goes to ThrowException.ThrowArgumentOutOfRangeException before the
        // field is assigned; DiskNumber needs no such check because it is unsigned.
        if( value < 0 )
          ThrowException.ThrowArgumentOutOfRangeException( "Offset", value,
            "The offset cannot be negative." );

        m_offset = value;
      }
    }

    public Int64 HeaderSize
    {
      get { return m_headerSize; }
      set
      {
        if( value < 0 )
          ThrowException.ThrowArgumentOutOfRangeException( "HeaderSize", value,
            "The header size cannot be negative." );

        m_headerSize = value;
      }
    }

    public Int64 DataSize
    {
      get { return m_dataSize; }
      set
      {
        if( value < 0 )
          ThrowException.ThrowArgumentOutOfRangeException( "DataSize", value,
            "The data size cannot be negative." );

        m_dataSize = value;
      }
    }

    public Int64 FooterSize
    {
      get { return m_footerSize; }
      set
      {
        if( value < 0 )
          ThrowException.ThrowArgumentOutOfRangeException( "FooterSize", value,
            "The footer size cannot be negative." );

        m_footerSize = value;
      }
    }

    public Int64 TotalSize
    {
      // For a 30-byte header, 1000 bytes of data and a 16-byte footer this gives 1046; the checked
      // sum throws OverflowException instead of wrapping past Int64.MaxValue.
      get { return checked( m_headerSize + m_dataSize + m_footerSize ); }
    }

    public void Clear()
    {
      m_storage = null;
      m_disk = 0;
      m_offset = 0;
      m_headerSize = 0;
      m_dataSize = 0;
      m_footerSize = 0;
    }

    private Storage m_storage;
    private UInt32 m_disk;
    private Int64 m_offset;
    private Int64 m_headerSize;
    private Int64 m_dataSize;
    private Int64 m_footerSize;
  }
}
