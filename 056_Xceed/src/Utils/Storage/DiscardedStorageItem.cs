/*
 * Records the position and size of a storage item that has been discarded, so its byte span stays
 * known while the item itself can no longer be read, written or named. The constructor copies the
 * original item's offset and header, data and footer sizes into a private key, and the size and
 * location members answer from that copy. Every header, footer and data read, skip or write
 * method, and the FullName setter, throws FileSystemInternalException.
 */
using System;
using System.IO;
using Xceed.FileSystem;
using Xceed.Utils.Exceptions;

namespace Xceed.Utils.Storage
{
  internal class DiscardedStorageItem: StorageItem
  {
    /// <summary>
    /// The key is a snapshot taken here, so later changes to the original item's location do not
    /// reach it, and its Storage and DiskNumber keep their default values.
    /// </summary>
    public DiscardedStorageItem( StorageItem originalItem )
    {
      if( originalItem == null )
        throw new ArgumentNullException( "originalItem" );

      m_discardedLocation = new DiscardedStorageKey( originalItem.Location );
    }

    public override long CurrentHeaderSize
    {
      get { return m_discardedLocation.HeaderSize; }
    }

    public override string FullName
    {
      get { return string.Empty; }
      set { throw new FileSystemInternalException(); }
    }

    public override bool RequiresUpdateOnMove
    {
      get { return false; }
    }

    public override StorageKey Location
    {
      get { return m_discardedLocation; }
    }

    public override StorageItemState State
    {
      get { return StorageItemState.Discarded; }
    }

    public override Int64 ReadHeader( Stream source )
    {
      throw new FileSystemInternalException();
    }

    public override Int64 SkipData( Stream source )
    {
      throw new FileSystemInternalException();
    }

    public override Int64 ReadFooter( Stream source )
    {
      throw new FileSystemInternalException();
    }

    public override Int64 WriteHeader( Stream dest )
    {
      throw new FileSystemInternalException();
    }

    public override Int64 WriteFooter( Stream dest )
    {
      throw new FileSystemInternalException();
    }

    private DiscardedStorageKey m_discardedLocation;

    private class DiscardedStorageKey: StorageKey
    {
      public DiscardedStorageKey( StorageKey originalKey )
      {
        if( originalKey == null )
          throw new ArgumentNullException( "originalKey" );

        this.Offset = originalKey.Offset;
        this.HeaderSize = originalKey.HeaderSize;
        this.DataSize = originalKey.DataSize;
        this.FooterSize = originalKey.FooterSize;
      }
    }
  }
}
