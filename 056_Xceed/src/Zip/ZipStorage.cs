using System;
using System.Collections.Generic;
using System.IO;
using Xceed.FileSystem;
using Xceed.Utils.Exceptions;
using Xceed.Utils.Storage;
using Xceed.Utils.Streams;
using Xceed.Zip.Sfx;

namespace Xceed.Zip
{
  // Required functionality:
  // -Opens spanned and non-spanned files.
  // -Implement a "seamless" mode where a request to read beyond the end of the stream
  //  will request the next spanned volume.
  // -Support writing spanned entries. Each time the stream hits the SplitSize, a request
  //  the next spanned volume will be made.


  // Axes of change:

  // Writing, reading, updating
  // Spanned, non-spanned, multi-mode
  // Central mode, local mode, auto-mode

  internal class ZipStorage : Storage
  {
    public ZipStorage( ZipHandler handler, AbstractFile storageFile )
      : base( handler, storageFile )
    {
    }

    public ZipHandler ZipHandler
    {
      get
      {
        return this.Handler as ZipHandler;
      }
    }

    public override void ReadItems( FileSystemEventsSession session, Stream source )
    {
      ZipRefreshStream stream = source as ZipRefreshStream;
      if( stream == null )
        throw new ArgumentException( "source must be of type ZipRefreshStream" );


      BinaryReader binaryReader = stream.BinaryReader;
      ZipHandler handler = this.ZipHandler;


      // The end header gives the disk and offset where the central directory starts, and how many
      // entries it holds.
      EndHeader endHeader = stream.EndHeader = handler.ReadEndHeader( binaryReader, stream );
      ZipHandler.OnReadingCentralDirectory( this.StorageFile );

      if( endHeader.CentralDiskNumber != stream.DiskNumber )
      {
        //Change to the right disk containing the start of the central directory.
        stream.ChangeDisk( endHeader.CentralDiskNumber, DiskRequiredReason.Reading );
      }

      try
      {
        stream.FirstHeaderDisk = endHeader.DiskNumber;
        stream.FirstHeaderOffset = endHeader.Offset;

        ZipEventsSession zipSession = session as ZipEventsSession;
        ZipItemHandler rootItem = (ZipItemHandler)handler.GetItem( System.IO.Path.DirectorySeparatorChar.ToString( ), true );

        // Each entry is counted twice, once when its central header is read and once when its size
        // is calculated.
        if( zipSession != null )
          zipSession.InitializeTotalItems( (long)( endHeader.CentralHeadersTotal * 2 ) );

        if( endHeader.CentralHeadersTotal > 0 )
        {
          // The first-header tracking starts at the central directory. ReadItem lowers it to the
          // earliest local header it finds.
          stream.FirstHeaderDisk = endHeader.CentralDiskNumber;
          stream.FirstHeaderOffset = endHeader.CentralDirectoryOffset;
          stream.Seek( endHeader.CentralDirectoryOffset, SeekOrigin.Begin );

          // Entries with no name are placed under a folder named after the archive's last write
          // time, so names stay stable between reads.
          stream.NonameFolder = "\\noname" + handler.CurrentZipFile.LastWriteDateTime.ToString( "yyyyMMddHHmmss" );
          stream.NonameIndex = 1;
        }
        base.ReadItems( session, stream );

        this.CalculateItemsSizes( zipSession, endHeader );

        if( zipSession != null )
          zipSession.OnReadingZipItemCompletion();

        // If the first local header does not sit at the start of disk 0, data comes before it. For
        // a non-spanned archive, that data is taken as a self-extractor prefix. An offset of
        // exactly 4 on disk 0 is excluded.
        if( stream.FirstHeaderDisk > 0 || stream.FirstHeaderOffset > 0 )
        {
          if( ( stream.FirstHeaderDisk != 0 || stream.FirstHeaderOffset != 4 ) &&
            ( endHeader.DiskNumber <= 0 ) /* not a spanned archive */ )
          {
            stream.Seek( 0, SeekOrigin.Begin );

            SfxPrefix sfxPrefix = SfxPrefix.CreateSfxPrefix( stream, stream.FirstHeaderOffset );
            if( sfxPrefix == null )
              throw new FileSystemInternalException( "Default prefix could not be created." );

            handler.SetSfxPrefix( sfxPrefix );
          }
        }
      }
      catch( FileSystemIOException e )
      {
        throw new ZipIOException( this.StorageFile, e );
      }
      catch( System.IO.IOException e )
      {
        throw new ZipIOException( this.StorageFile, e );
      }
    }

    public override Stream OpenWrite( FileSystemEventsSession session, StorageItem item, Object context )
    {
      return base.OpenWrite( session, item, context );
    }


    protected override bool HasEndingHeader
    {
      get
      {
        return true;
      }
    }



    protected void ReadLocalHeader( Stream readStream, ItemHeader itemHeader )
    {
      readStream.Seek( itemHeader.LocalHeaderOffset, SeekOrigin.Begin );

      Byte[] buffer = new Byte[ 4 ];
      // The 4-byte local header signature must be present before the rest of the header is parsed.
      readStream.Read( buffer, 0, buffer.Length );

      if( BitConverter.ToInt32( buffer, 0 ) != 0x04034b50 )
        throw new InvalidZipStructureException( "Could not find a local header where one was expected in the zip file.", this.ZipHandler.LastZipFile );

      // TransientStream keeps readStream open when the reader is closed in finally.
      BinaryReader binaryReader = new BinaryReader( new TransientStream( readStream ) );
      try
      {
        int localHeaderRemainingSize;
        itemHeader.ReadLocalHeader( binaryReader, out localHeaderRemainingSize );

        // Calculate entry size.
        itemHeader.Location.HeaderSize = localHeaderRemainingSize + 4;

        itemHeader.Location.DataSize = itemHeader.CompressedSize;

        // The data descriptor is 12 bytes, or 20 bytes when Zip64 sizes are used.
        if( itemHeader.HasDescriptorHeader )
        {
          if( itemHeader.HasZip64ExtraHeader )
            itemHeader.Location.FooterSize = 20;
          else
            itemHeader.Location.FooterSize = 12;
        }
      }
      finally
      {
        binaryReader.Close();
      }
    }

    protected override AbstractFile OnOpenWriteOpeningStorageFile( StorageItem item, AbstractFile storageFile, Object context )
    {
      FileSystemEventsSession session = (FileSystemEventsSession)context;

      storageFile = base.OnOpenWriteOpeningStorageFile( item, storageFile, context );

      storageFile = this.ZipHandler.OpenWrite( session, storageFile, this.Slave );

      return storageFile;
    }

    protected override Stream OnReadStreamOpened( FileSystemEventsSession session, StorageItem item, Stream stream, Object context )
    {
      base.OnReadStreamOpened( session, item, stream, context );

      stream = new ZipStream( session, this, stream );

      return stream;
    }

    protected override Stream OnClosingReadStream( NotifyStream notifyStream, Stream stream )
    {
      base.OnClosingReadStream( notifyStream, stream );

      ZipStream zipStream = stream as ZipStream;
      if( zipStream != null )
      {
        stream = zipStream.InnerStream;
        // Marking the wrapper transient lets it be closed here while the inner stream returned to
        // the caller stays open.
        zipStream.Transient = true;
        zipStream.Close();
      }

      return stream;
    }

    protected override Stream OnPreparingReadStream( FileSystemEventsSession session, StorageItem item, Stream readStream, Object context )
    {
      readStream = base.OnPreparingReadStream( session, item, readStream, context );

      ItemHeader itemHeader = (ItemHeader)item;

      readStream.Seek( itemHeader.LocalHeaderOffset, SeekOrigin.Begin );

      Byte[] buffer = new Byte[ 4 ];
      readStream.Read( buffer, 0, buffer.Length );

      if( BitConverter.ToInt32( buffer, 0 ) != 0x04034b50 )
        throw new InvalidZipStructureException( "Could not find a local header where one was expected in the zip file.", this.ZipHandler.LastZipFile );

      BinaryReader binaryReader = new BinaryReader( new TransientStream( readStream ) );
      try
      {
        int localHeaderRemainingSize;
        itemHeader.ReadLocalHeader( binaryReader, out localHeaderRemainingSize );

        // Calculate entry size.
        item.Location.HeaderSize = localHeaderRemainingSize + 4;

        item.Location.DataSize = itemHeader.CompressedSize;

        if( itemHeader.HasDescriptorHeader )
        {
          if( itemHeader.HasZip64ExtraHeader )
            item.Location.FooterSize = 20;
          else
            item.Location.FooterSize = 12;
        }
      }
      finally
      {
        binaryReader.Close();
      }

      IZipStream zipStream = PassThroughStream.Find<IZipStream>( readStream );
      if( zipStream == null )
        throw new ArgumentException( "stream must contain a IZipStream somewhere in the stack" );
      // Limits reads to this entry's compressed bytes, so a reader cannot run into the next
      // header.
      zipStream.Lock( itemHeader.CompressedSize );

      return readStream;
    }

    protected override Stream OnOpenWriteStreamOpened( FileSystemEventsSession session, StorageItem item, Stream stream, Object context )
    {
      stream = base.OnOpenWriteStreamOpened( session, item, stream, context );

      stream = new ZipStream( session, this, stream, true );

      return stream;
    }

    protected override void OnWritingToStream( NotifyStream stream, DataNotifyStreamArgs args )
    {
      // Keep track of the compressed size to be able to add it in the local header if
      // its flag bit is set (indicating the sizes were not available at the time the header was written).

      ItemHeader itemHeader = args.UserData as ItemHeader;

      // This total is used later by OnClosingWriteStream as the entry's data size.
      itemHeader.CompressedSize += args.Count;
    }

    protected override bool OnUpdateIsUpdateNeeded( FileSystemEventsSession session, bool needUpdate, ref bool needUpdateInPlace )
    {
      needUpdate = base.OnUpdateIsUpdateNeeded( session, needUpdate, ref needUpdateInPlace );

      needUpdate = needUpdate || this.DoesRequireUpdate;

      return needUpdate;
    }

    protected override AbstractFile OnUpdateCreatingCommitFile( FileSystemEventsSession session, AbstractFile matchingFile, AbstractFolder alternateWorkingFolder )
    {
      // On Windows Mobile version, the DirectoryInfo.GetFile method doesn't support normal Path syntax. If the character '\\' is used as separator
      // character inside the path, then FileNotFound exception is thrown. Also, the concept of root directory on WinCE version is different than the
      // Windows one, we don't need anymore to specify this to the method. We just have to look in the File info, after look for the filename in the
      // corresponding folder.
      matchingFile = ( (AbstractFile)matchingFile ).ParentFolder.GetFile( ( (AbstractFile)matchingFile ).Name );

      return matchingFile;
    }

    protected override Stream OnUpdateStreamOpened( FileSystemEventsSession session, Stream stream, CommitFile commitFile )
    {
      stream = base.OnUpdateStreamOpened( session, stream, commitFile );

      return new ZipStream( session, this, stream, true );
    }

    protected override long OnMoveItemsSeekToData( FileSystemEventsSession session, Stream sourceStream, StorageItem item )
    {
      // A header size of 26 or more means the full local header is already known. Smaller values
      // mean only the 4-byte signature estimate from CalculateItemsSizes.
      if( item.Location.HeaderSize >= 26 )
      {
        // We don't have to read the local header to know about the file name + extra field length
        // as it is already in the StorageItemLocation struct
        return base.OnMoveItemsSeekToData( session, sourceStream, item );
      }

      // header position not yet read.
      ZipEventsSession zipSession = session as ZipEventsSession;
      ZipHandler handler = this.ZipHandler;
      ItemHeader header = item as ItemHeader;

      // The header must be read from the disk that holds it before seeking.
      if( item.Location.DiskNumber != handler.CurrentDiskNumber )
      {
        IZipStream zipStream = PassThroughStream.Find<IZipStream>( sourceStream );
        if( zipStream == null )
          throw new ArgumentException( "stream must contain a IZipStream somewhere in the stack" );
        // Change the inner stream, don't change the apparent position in the outer stream.
        handler.ChangeDisk( zipSession, item.Location.DiskNumber, DiskRequiredReason.Updating );
      }

      long newPosition = sourceStream.Seek( item.Location.Offset, SeekOrigin.Begin );

      // Read in the header and see what the size really was.
      this.ReadLocalHeader( sourceStream, header );

      // Add the header length
      newPosition += item.Location.HeaderSize;

      // Return the position where the data starts
      return newPosition;
    }

    protected override void Complete( FileSystemEventsSession session, Stream stream )
    {
      this.ZipHandler.Flush( session, stream );
    }

    protected override StorageItem CreateItem()
    {
      return new ItemHeader();
    }

    protected override StorageItem ReadItem( FileSystemEventsSession session, Stream source, ref bool endOfStorage )
    {
      ZipRefreshStream stream = source as ZipRefreshStream;
      if( stream == null )
        throw new ArgumentException( "source must be of type ZipRefreshStream" );


      // Stops after exactly the count given by the end header, no matter what bytes follow.
      if( endOfStorage = ( stream.NumHeadersRead >= stream.EndHeader.CentralHeadersTotal ) )
      {
        return null;
      }

      BinaryReader binaryReader = stream.BinaryReader;

      ZipEventsSession zipSession = session as ZipEventsSession;


      byte[] buffer = binaryReader.ReadBytes( 4 );

      if( buffer.Length != 4 )
        throw new InvalidZipStructureException( "Could not find a central header where one was expected in the zip file.", this.StorageFile );

      if( BitConverter.ToInt32( buffer, 0 ) != 0x02014b50 )
        throw new InvalidZipStructureException( "Could not find a central header where one was expected in the zip file.", this.StorageFile );

      // The base reads the rest of the central header after the signature checked above.
      ItemHeader item = base.ReadItem( session, stream, ref endOfStorage ) as ItemHeader;

      ++stream.NumHeadersRead;


      // For example, the first unnamed file becomes "<NonameFolder>\noname1", then noname2, and so
      // on.
      if( item.FileName.Length == 0 && !item.IsFolder )
      {
        int noname = stream.NonameIndex;
        item.FileName = stream.NonameFolder + "\\noname" + noname;
        ++stream.NonameIndex;
      }

      //We have a new first item header if this one comes before the first header we have set so far.
      if( item.FileName.Length > 0 )
      {
        if( stream.FirstHeaderDisk > item.LocalHeaderDisk ||
            ( stream.FirstHeaderDisk == item.LocalHeaderDisk && stream.FirstHeaderOffset > item.LocalHeaderOffset ) )
        {
          stream.FirstHeaderDisk = item.LocalHeaderDisk;
          stream.FirstHeaderOffset = item.LocalHeaderOffset;
        }
      }

      if( zipSession != null )
        zipSession.OnReadingZipItemProgression( this.StorageFile );

      return item;
    }

    protected override void OnClosingWriteStream( NotifyStream notifyStream, Stream destStream, StorageItem item )
    {
      base.OnClosingWriteStream( notifyStream, destStream, item );

      var itemHeader = (ItemHeader)item;
      
      item.Location.DataSize = itemHeader.CompressedSize;

      if ( itemHeader.IsFolder )
      {
        // For folders, we never specify a descriptor header
        itemHeader.HasDescriptorHeader = false;
      }

      // An empty entry is stored plain and unencrypted, overriding the earlier settings.
      if( itemHeader.CompressedSize == 0 )
      {
        // When a file is zero-length, no compression level or encryption should be applied
        itemHeader.CompressionMethod = ZipCompressionMethod.Stored;
        itemHeader.CompressionLevel = Xceed.Compression.CompressionLevel.None;
        itemHeader.Encrypted = false;
      }

      // A new timestamp would change the check bytes of Compatible encryption. In that case the
      // timestamp is kept and the key is saved as the original.
      if( !itemHeader.Encrypted || itemHeader.EncryptionMethod != EncryptionMethod.Compatible )
      {
        // We cannot modify the date for items that are encrypted with 
        // the ZipEncryptionMethod.Compatible, since it would invalidate the 
        // integrity check bytes.
        itemHeader.LastModifiedDateTime = DateTime.Now;
        itemHeader.LastAccessedDateTime = itemHeader.LastModifiedDateTime;
      }
      else
      {
        itemHeader.OriginalEncryptionKey = itemHeader.EncryptionKey;
      }

      // For the whole "if" to work, we must assume that the stream is at the position where we were when we
      // opened the stream for writing, which is the same test we use to determine if the local header should
      // be updated in this method.

      if( !itemHeader.HasDescriptorHeader || ( destStream.CanSeek &&
          this.ZipHandler.CurrentDiskNumber == itemHeader.LocalHeaderDisk
         && ( itemHeader.Encrypted == false || itemHeader.EncryptionMethod != EncryptionMethod.Compatible ) ) )
      {
        // If the information can be saved in the local header, get rid of the 
        // descriptor header.
        if( itemHeader.HasDescriptorHeader )
        {
          itemHeader.HasDescriptorHeader = false;

          // If the descriptor header has been removed, the local header must be rewriten...
          itemHeader.State = StorageItemState.NeedUpdate;
        }
        else
        {
          // If we can seek the stream and we are still in the same disk as when we started writing
          // then we can post back the size... otherwise we have to skip the entry data and let the Seek back
          // after this method returns correct things.

          // We write a descriptor with the correct sizes...
          itemHeader.State = StorageItemState.UpToDate;
        }
      }
      else
      {
        // .. update the header and write the footer
        itemHeader.HasDescriptorHeader = true;

        itemHeader.State = StorageItemState.UpToDate;
      }
    }

    protected override long OnGetNextOffset( IList<StorageItem> items, int count )
    {
      return base.OnGetNextOffset( items, count );
    }

    protected override void ChangeDisk( FileSystemEventsSession session, uint diskNumber, Stream stream, StorageItem item )
    {
      IZipStream zipStream = PassThroughStream.Find<IZipStream>( stream );
      if( zipStream == null )
        throw new ArgumentException( "stream must contain a IZipStream somewhere in the stack" );

      DiskRequiredReason reason;
      // The reason reported with the disk request follows the item's state.
      if( item.State == StorageItemState.NeedUpdate )
      {
        reason = DiskRequiredReason.Updating;
      }
      else if( item.State == StorageItemState.Discarded )
      {
        reason = DiskRequiredReason.Deleting;
      }
      else
      {
        reason = DiskRequiredReason.Reading;
      }

      zipStream.ChangeDisk( diskNumber, reason );
    }

    #region Progress monitoring methods

    public override void Update( FileSystemEventsSession session )
    {
      ZipEventsSession zipSession = session as ZipEventsSession;
      if( zipSession != null )
      {
        zipSession.InitializeTotalItems( 0 );
        zipSession.InitializeTotalBytes( 0 );
      }

      base.Update( session );

      if( zipSession != null )
        zipSession.OnBuildingZipItemCompletion( );
    }

    protected override void MoveItems( FileSystemEventsSession session, Stream destStream, Storage destStorage )
    {
      ZipEventsSession zipSession = session as ZipEventsSession;
      if( zipSession != null )
      {
        long itemCount = zipSession.ZipAllItems.Total;
        long byteCount = zipSession.ZipAllFileBytes.Total;

        // The parameters are declared as (itemCount, byteCount) but are passed here as (byteCount,
        // itemCount). The InitializeTotal calls below pass them the same way.
        ZipStorage.CalculateMoveTotals( this, ref byteCount, ref itemCount );

        foreach( Storage slave in this.Slaves )
          ZipStorage.CalculateMoveTotals( slave, ref byteCount, ref itemCount );

        zipSession.InitializeTotalItems( byteCount );
        zipSession.InitializeTotalBytes( itemCount );
      }

      base.MoveItems( session, destStream, destStorage );
    }

    protected override void OnPreparingItemMove( FileSystemEventsSession session, StorageItem item, long itemSize, Stream destStream )
    {
      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.InitializeCurrentTotalBytes( itemSize );
        zipSession.OnBuildingZipItemProgression( this.StorageFile );
      }

      base.OnPreparingItemMove( session, item, itemSize, destStream );
    }

    protected override void OnMovingItem( FileSystemEventsSession session, long bytesWritten )
    {
      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.OnBuildingZipByteProgression( bytesWritten );
      }

      base.OnMovingItem( session, bytesWritten );
    }

    protected override void OnItemMoved( FileSystemEventsSession session, StorageItem item, Stream destStream )
    {
      base.OnItemMoved( session, item, destStream );

      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.OnBuildingZipByteCompletion();
      }
    }

    protected override void UpdateItems( FileSystemEventsSession session, Stream destStream )
    {
      ZipEventsSession zipSession = session as ZipEventsSession;
      if( zipSession != null )
      {
        long itemCount = zipSession.ZipAllItems.Total;
        long byteCount = zipSession.ZipAllFileBytes.Total;

        ZipStorage.CalculateUpdateTotals( this, ref byteCount, ref itemCount );

        foreach( Storage slave in this.Slaves )
          ZipStorage.CalculateMoveTotals( slave, ref byteCount, ref itemCount );

        zipSession.InitializeTotalItems( byteCount );
        zipSession.InitializeTotalBytes( itemCount );
      }

      base.UpdateItems( session, destStream );
    }

    protected override void OnPrepartingItemUpdate( FileSystemEventsSession session, StorageItem item, long itemSize, Stream destStream )
    {
      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.InitializeCurrentTotalBytes( itemSize );
        zipSession.OnBuildingZipItemProgression( this.StorageFile );
      }

      base.OnPrepartingItemUpdate( session, item, itemSize, destStream );
    }

    protected override void OnUpdatingItem( FileSystemEventsSession session, StorageItem item, long bytesWritten )
    {
      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.OnBuildingZipByteProgression( bytesWritten );
      }

      base.OnUpdatingItem( session, item, bytesWritten );
    }

    protected override void OnItemUpdated( FileSystemEventsSession session, StorageItem item, Stream destStream )
    {
      base.OnItemUpdated( session, item, destStream );

      ZipEventsSession zipSession;
      if( ( zipSession = session as ZipEventsSession ) != null )
      {
        zipSession.OnBuildingZipByteCompletion();
      }
    }


    /// <summary>
    /// Works from the last item back to the first. Each item's size is the gap to the next item's
    /// offset, or to the central directory for the last item. When the next item is on another
    /// disk, a fixed estimate is used instead: 65536 + DataSize + 20.
    /// </summary>
    private void CalculateItemsSizes( ZipEventsSession zipSession, EndHeader endHeader )
    {
      uint lastDiskNumber = endHeader.CentralDiskNumber;
      long lastOffset = endHeader.CentralDirectoryOffset;

      for( int ii = this.Items.Count - 1; ii >= 0; --ii )
      {
        long itemSize;

        ItemHeader itemHeader = (ItemHeader)this.Items[ ii ];

        if( itemHeader.LocalHeaderDisk == lastDiskNumber )
        {
          // For example, an item at offset 100 followed by one at 400 on the same disk gets 300
          // bytes. The signature and any descriptor are then subtracted from that.
          itemSize = lastOffset - itemHeader.Location.Offset;
        }
        else
        {
          itemSize = 65536 + itemHeader.Location.DataSize + 20;
        }

        if( itemHeader.HasDescriptorHeader )
        {
          long descriptorHeaderSize;
          if( !itemHeader.HasZip64ExtraHeader )
            descriptorHeaderSize = 12;
          else
            descriptorHeaderSize = 20;

          itemHeader.Location.FooterSize = descriptorHeaderSize;
          itemSize -= descriptorHeaderSize;
        }

        const int localHeaderSignatureLength = 4;
        
        // Only the signature length is known at this point. OnMoveItemsSeekToData sees the value
        // below 26 and reads the real header.
        itemHeader.Location.HeaderSize = localHeaderSignatureLength;
        itemSize -= localHeaderSignatureLength;

        itemHeader.Location.DataSize = itemSize;

        lastDiskNumber = itemHeader.LocalHeaderDisk;
        lastOffset = itemHeader.Location.Offset;

        if( zipSession != null )
          zipSession.OnReadingZipItemProgression( this.StorageFile );
      }
    }

    static void CalculateMoveTotals( Storage storage, ref long itemCount, ref long byteCount )
    {
      foreach( StorageItem item in storage.Items )
      {
        if( item.State == StorageItemState.NotModified || item.State == StorageItemState.NeedUpdate )
        {
          byteCount += item.CurrentHeaderSize;
          byteCount += item.Location.DataSize;
          byteCount += item.CurrentFooterSize;
          itemCount += 1;
        }
      }
    }

    static void CalculateUpdateTotals( Storage storage, ref long itemCount, ref long byteCount )
    {
      foreach( StorageItem item in storage.Items )
      {
        if( item.State == StorageItemState.NeedUpdate )
        {
          // Items whose header and footer sizes are both zero are left out of the update totals.
          long totalSize = item.Location.HeaderSize + item.Location.FooterSize;
          if( totalSize > 0 )
          {
            // We must currently finish updating the current item before we can update the next,
            // otherwise we might attempt recalculating (estimating) the new item data size/position
            // before having updated our progress for the current item.
            byteCount += totalSize;
            itemCount += 1;
          }
        }
      }
    }

    #endregion
  }
}
