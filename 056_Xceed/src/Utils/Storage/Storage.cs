/*
 * Keeps an ordered catalogue of items laid out one after another in a storage file, and hands out
 * windowed read streams and append-only write streams over that file. ReadItems parses existing
 * items in sequence. OpenRead and OpenWrite wrap the file stream in notifying streams whose close
 * handlers record sizes, register items and park the underlying stream in a one-slot cache for the
 * next caller. When the file cannot take an append, writes are redirected to slave storages
 * created through the handler. Update either patches headers and footers in place through
 * UpdateItems or rebuilds everything into a commit file through MoveItems, and in both cases
 * appends slave items at the end. Item and stream operations bracket their work with the handler's
 * AddReference and ReleaseReference, and the read cache and busy-reader count change under the
 * handler's lock token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xceed.FileSystem;
using Xceed.Utils.Streams;

namespace Xceed.Utils.Storage
{
    /// <summary>
    /// Derived storages supply CreateItem and may override the virtual hooks to transform streams,
    /// choose files and report progress while items are read, written, moved or updated.
    /// </summary>
    internal abstract class Storage : IBatchUpdateable
    {
        private StorageHandler m_handler;
        /// <summary>
        /// File holding the items. It is replaced by the opening hook in OpenWrite, by the
        /// commit-file hook in Update, and by DiskChanged.
        /// </summary>
        private AbstractFile m_storageFile;
        /// <summary>
        /// Batch target found by the constructor. It may be null, and then BeginUpdate and
        /// EndUpdate do nothing.
        /// </summary>
        private IBatchUpdateable m_storageBatch;
        /// <summary>
        /// Idle read stream left by the last closed reader and reused by the next OpenRead. Only
        /// one is kept; extra ones are closed.
        /// </summary>
        private System.IO.Stream m_cachedReadStream;
        /// <summary>
        /// Number of read streams handed out and not yet closed. Any non-zero value makes Available
        /// false.
        /// </summary>
        private int m_busyReadStreams;
        /// <summary>
        /// Idle write stream left by the last closed writer. OpenWrite or Update reuses it, or
        /// CloseCachedStreams completes and closes it.
        /// </summary>
        private System.IO.Stream m_cachedWriteStream;
        /// <summary>
        /// Underlying stream of the writer currently open. While it is set, OpenWrite sends further
        /// writes to a slave storage.
        /// </summary>
        private System.IO.Stream m_busyWriteStream;
        /// <summary>
        /// Shared by all instances, so every item list, including the snapshot in MoveItems, sorts
        /// keys the same way.
        /// </summary>
        private static StorageKeyComparer mg_keyComparer = new StorageKeyComparer();
        /// <summary>
        /// Items are keyed by their own Location object. An item must therefore be removed before
        /// its location changes and re-added afterwards, and adding a key equal to an existing one
        /// makes Add throw.
        /// </summary>
        private SortedList<StorageKey, StorageItem> m_items;
        /// <summary>
        /// Set by RequiresUpdate and cleared when Update finishes, whether Update succeeds or
        /// fails.
        /// </summary>
        private bool m_requiresUpdate;
        /// <summary>
        /// Starts true. It is cleared once a discarded item occupied bytes, once an updated item's
        /// header size changed, or once an item disallows in-place update. Update sets it back to
        /// true in its finally block.
        /// </summary>
        private bool m_canUpdateInPlace;
        /// <summary>
        /// Overflow storages created by FindSlaveStorage, kept in creation order. Their items are
        /// appended after this storage's items on update.
        /// </summary>
        private Queue<Storage> m_slaveStorages;
        /// <summary>
        /// Disk number last passed to DiskChanged. MoveItems reads the main storage's value to
        /// stamp rewritten items.
        /// </summary>
        private uint m_currentDisk;
        /// <summary>
        /// True only for storages created by FindSlaveStorage.
        /// </summary>
        private bool m_slave;

        public Storage( StorageHandler handler, AbstractFile storageFile )
        {
            // Both arguments are required, because the rest of the class uses them without further
            // checks.
            if( handler == null )
                throw new ArgumentNullException( "handler" );

            if( storageFile == null )
                throw new ArgumentNullException( "storageFile" );

            m_items = new SortedList<StorageKey, StorageItem>( Storage.mg_keyComparer );
            m_canUpdateInPlace = true;
            m_slaveStorages = new Queue<Storage>();

            m_handler = handler;
            m_storageFile = storageFile;

            try
            {
                // Try to cast the containing file as a FileSystem.IBatchUpdateable, otherwise try the root folder
                // as we are maybe updating storages folder in memory.
                System.Reflection.PropertyInfo batchProperty = storageFile.GetType().GetProperty( "BatchUpdateable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
                // GetProperty returns null when no such property exists, so this call throws and
                // the catch falls back to the root folder. A property value that is not
                // IBatchUpdateable instead leaves the field null, with no fallback.
                m_storageBatch = batchProperty.GetGetMethod( true ).Invoke( storageFile, null ) as IBatchUpdateable;
            }
            catch
            {
                // The root folder may not implement the interface either, which leaves the storage
                // with no batch target.
                m_storageBatch = storageFile.RootFolder as IBatchUpdateable;
            }
        }

        /// <summary>
        /// Returns a fresh item with no position. ReadItem then fills it by reading a header.
        /// </summary>
        protected abstract StorageItem CreateItem();

        public System.Collections.Generic.IList<StorageItem> Items
        {
            // Values are returned in key order. SortedList exposes them as a live view, so later
            // additions and removals show through.
            get { return m_items.Values; }
        }

        public System.Collections.Generic.IEnumerable<Storage> Slaves
        {
            get { return m_slaveStorages; }
        }

        public bool Slave
        {
            get { return m_slave; }
        }

        public bool Available
        {
            get
            {
                // A storage is available only when it has no open writer and no open reader.
                // FindSlaveStorage relies on this to choose a slave.
                return ( m_busyWriteStream == null && m_busyReadStreams == 0 );
            }
        }

        public bool CanUpdateInPlace
        {
            get { return m_canUpdateInPlace; }
        }

        public bool DoesRequireUpdate
        {
            get { return m_requiresUpdate; }
        }

        public StorageItem FirstItem
        {
            get
            {
                // The first element in key order is always either taken or breaks the loop, so
                // later items are never chosen. The result is the first item when its offset is
                // zero or less, and null otherwise or when the list is empty.
                StorageItem firstItem = null;
                foreach( StorageItem item in m_items.Values )
                {
                    if( item.Location.Offset > 0 )
                        break;
                    if( firstItem == null )
                        firstItem = item;
                    if( item.Location.TotalSize > 0 )
                        break;
                }

                return firstItem;
            }
        }

        public StorageHandler Handler
        {
            get { return m_handler; }
        }

        /// <summary>
        /// Parses items one after another from the stream's current position until ReadItem reports
        /// the end. Each item is registered with this storage and with the handler.
        /// </summary>
        public virtual void ReadItems( FileSystemEventsSession session, System.IO.Stream source )
        {
            if( source == null )
                throw new ArgumentNullException( "source" );

            bool endOfStorage = false;
            while( !endOfStorage )
            {
                // ReadItem leaves the source just past the header. The data must then be skipped
                // and the footer read, in that order, so that the next header read starts at the
                // right byte.
                StorageItem item = ReadItem( session, source, ref endOfStorage );
                if( item != null )
                {
                    // An item returned together with the end flag is registered with its header
                    // data only, without data or footer sizes.
                    if( !endOfStorage )
                    {
                        item.Location.DiskNumber = item.DiskNumber();
                        item.Location.DataSize = item.SkipData( source );
                        item.Location.FooterSize = item.ReadFooter( source );
                    }

                    item.Location.Storage = this;
                    // A key equal to one already present makes Add throw. The scan then stops,
                    // with earlier items already registered.
                    m_items.Add( item.Location, item );
                    this.Handler.AddItem( item );
                }
            }
        }

        public System.IO.Stream OpenRead( StorageItem item )
        {
            return OpenRead( null, item, null );
        }

        /// <summary>
        /// The item must already be registered here. The returned stream exposes only the item's
        /// data bytes, and the handler reference taken below is held until that stream closes.
        /// </summary>
        public System.IO.Stream OpenRead( FileSystemEventsSession session, StorageItem item, object context )
        {
            if( !m_items.ContainsKey( item.Location ) )
                throw new FileSystemInternalException( "Item not found." );

            uint diskNumber = item.Location.DiskNumber;
            long offset = item.Location.Offset + item.Location.HeaderSize;
            long size = item.Location.DataSize;

            this.Handler.AddReference();
            // Any cached write stream is completed and closed first, so a previous writer's stream
            // is finished before the file is opened for reading.
            CloseCachedStreams( true );

            try
            {
                System.IO.Stream stream = null;

                using( this.Handler.AcquireLockToken() )
                {
                    // The reader is counted before any stream opens. The outer catch undoes this
                    // if opening fails.
                    m_busyReadStreams++;
                    if( m_cachedReadStream != null )
                    {
                        stream = m_cachedReadStream;
                        m_cachedReadStream = null;

                        // A forward-only stream that is already past the target cannot go back, so
                        // it is dropped and a new one is opened. For example, a cached position of
                        // 900 with a target offset of 130 gives a fresh stream.
                        if( ( stream is ForwardSeekableStream ) && ( offset < stream.Position ) )
                        {
                            stream.Close();
                            stream = null;
                        }
                    }
                }

                if( stream == null )
                    stream = OnOpenReadOpenStorageFile();


                try
                {
                    stream = OnReadStreamOpened( session, item, stream, context );

                    // The hooks may return a different stream. A non-seekable one is wrapped so
                    // later forward seeks still work.
                    if( !stream.CanSeek && !( stream is ForwardSeekableStream ) )
                        stream = new ForwardSeekableStream( stream );

                    stream = OnPreparingReadStream( session, item, stream, context );

                    // Offset and size are read again because both hooks receive the item and may
                    // change its location.
                    offset = item.Location.Offset + item.Location.HeaderSize;
                    size = item.Location.DataSize;

                    if( stream.Position != offset )
                    {
                        // A seekable stream may move either way. A forward-only one may only move
                        // ahead, so a position beyond the offset is an error.
                        if( stream.CanSeek || ( stream.Position < offset ) )
                            stream.Seek( offset, SeekOrigin.Begin );
                        else
                            throw new FileSystemInternalException( "A non-seekable stream was open on a file, with a position already behind the target offset." );
                    }

                    // For example, offset 100, header 30 and data 500 give a window over bytes 130
                    // to 629 of the underlying stream.
                    WindowStream window = new WindowStream( stream, offset, size );

                    // The underlying stream travels as user data, so the closing handler can cache
                    // it instead of closing it.
                    NotifyStream notifyStream = new NotifyStream( window, stream );
                    notifyStream.Transient = true;
                    notifyStream.ClosingStream += new ClosingStreamEventHandler( this.NotifyStream_ClosingReadStream );
                    return notifyStream;
                }
                catch
                {
                    // On failure the stream is closed here. The outer catch then restores the
                    // counter and the reference.
                    stream.Close();
                    throw;
                }
            }
            catch
            {
                using( this.Handler.AcquireLockToken() )
                {
                    m_busyReadStreams--;
                }
                this.Handler.ReleaseReference();

                throw;
            }
        }

        /// <summary>
        /// Runs when a reader closes. After the hook it parks the underlying stream in the empty
        /// cache slot or closes it, decrements the reader count, and releases the reference that
        /// OpenRead kept.
        /// </summary>
        private void NotifyStream_ClosingReadStream( object sender, NotifyStreamArgs args )
        {
            System.IO.Stream stream = args.UserData as System.IO.Stream;
            // Let-derived classes performs custom actions before caching the stream
            stream = this.OnClosingReadStream( sender as NotifyStream, stream );

            try
            {
                using( this.Handler.AcquireLockToken() )
                {
                    if( m_cachedReadStream == null )
                    {
                        m_cachedReadStream = stream;
                        stream = null;
                    }
                    else
                    {
                        // Another stream has been closed in the meanwhile.
                        stream.Close();
                    }

                    Debug.Assert( m_busyReadStreams > 0 );
                    m_busyReadStreams--;
                }
            }
            finally
            {
                // Released even if caching throws, which balances the AddReference in OpenRead.
                this.Handler.ReleaseReference();
            }
        }

        /// <summary>
        /// Tries ReadWrite sharing, then Read, then None. Only FileSystemNotSupportedException
        /// triggers a retry, and a failure in the last attempt propagates.
        /// </summary>
        public System.IO.Stream OnOpenReadOpenStorageFile()
        {
            System.IO.Stream stream = null;

            try
            {
                stream = m_storageFile.OpenRead( FileShare.ReadWrite );
            }
            catch( FileSystemNotSupportedException )
            {
                // Ignore since try to open with more simple sharing mode
                try
                {
                    stream = m_storageFile.OpenRead( FileShare.Read );
                }
                catch( FileSystemNotSupportedException )
                {
                    // Ignore since try to open with more simple sharing mode
                    stream = m_storageFile.OpenRead( FileShare.None );
                }
            }

            return stream;
        }

        /// <summary>
        /// Records that this storage must be rewritten, adjusts whether that can happen in place,
        /// then notifies the handler. A null item only sets the flag.
        /// </summary>
        public void RequiresUpdate( StorageItem item )
        {
            this.Handler.AddReference();

            try
            {
                m_requiresUpdate = true;

                if( item != null )
                {
                    switch( item.State )
                    {
                        case StorageItemState.Discarded:
                            // A discarded item keeps in-place update possible only if it held no
                            // bytes. When it did hold bytes, RemoveItem also clears the flag and
                            // leaves a placeholder for its span.
                            m_canUpdateInPlace &= ( item.Location.TotalSize == 0 );
                            RemoveItem( item );
                            break;

                        case StorageItemState.NeedUpdate:
                            // An item not yet assigned to any storage is placed at the end of this
                            // one.
                            if( item.Location.Storage == null )
                                AddItem( item );

                            m_canUpdateInPlace = m_canUpdateInPlace && item.AllowsUpdateInPlace;
                            // The header can be rewritten in place only if the item is new or its
                            // new header has exactly the old size. For example, an old header of
                            // 46 and a current one of 50 forbid it.
                            m_canUpdateInPlace = m_canUpdateInPlace && ( ( item.Location.HeaderSize == 0 ) || ( item.Location.HeaderSize == item.CurrentHeaderSize ) );
                            break;
                    }
                }

                this.Handler.RequiresUpdate();
            }
            finally
            {
                this.Handler.ReleaseReference();
            }
        }

        public virtual System.IO.Stream OpenWrite( StorageItem item )
        {
            return OpenWrite( null, item, null );
        }

        /// <summary>
        /// Appends the item at the end of this storage, or redirects it to a slave storage when
        /// appending here is impossible. The item must already belong to this storage, for instance
        /// through RequiresUpdate. The returned stream takes the item's data, and closing it writes
        /// the footer and registers the item.
        /// </summary>
        public virtual System.IO.Stream OpenWrite( FileSystemEventsSession session, StorageItem item, object context )
        {
            if( item.Location.Storage != this )
                throw new FileSystemInternalException( "Opening invalid storage for writing." );

            System.IO.Stream stream = null;
            uint nextDisk;
            long nextOffset;

            // This reference covers the call only. A second one, taken before returning, lasts
            // until the write stream closes.
            this.Handler.AddReference();

            try
            {
                // The item is taken out first so NextOffset does not count it. If it already held
                // bytes, it leaves a discarded placeholder that forbids in-place update.
                RemoveItem( item );

                // Only one writer is allowed per storage. A busy write stream, like a forbidden
                // in-place update, sends the item to a slave.
                if( m_canUpdateInPlace && ( m_busyWriteStream == null ) )
                {
                    try
                    {
                        if( m_cachedWriteStream != null )
                        {
                            stream = m_cachedWriteStream;
                            m_cachedWriteStream = null;
                        }
                        else
                        {
                            m_storageFile = OnOpenWriteOpeningStorageFile( item,
                                                                           m_storageFile, context );

                            // For dynamic splitting archives, the first storage will be kept empty in a memory
                            // location while grouping slave storages in an archive. It will be updated on its own
                            // last.
                            if( this.Slave || !this.Handler.CanSplit )
                            {
                                // A null result here also redirects the item to a slave.
                                stream = OnOpenWriteOpenStorageFile();

                                if( stream != null )
                                    stream = OnOpenWriteStreamOpened( session,
                                                                      item,
                                                                      stream,
                                                                      context );
                            }
                        }
                    }
                    catch
                    {
                        // Any failure to open redirects the write to a slave storage instead of
                        // propagating.
                        stream = null;
                    }
                }

                if( stream == null )
                {
                    // The item is reset and registered with the slave through RequiresUpdate,
                    // whose AddItem places it at the slave's end. The slave's own OpenWrite then
                    // appends it.
                    Storage slaveStorage = FindSlaveStorage();

                    item.Location.Clear();
                    item.State = StorageItemState.NeedUpdate;

                    slaveStorage.RequiresUpdate( item );

                    stream = slaveStorage.OpenWrite( session, item, context );
                    return stream;
                }

                // The append point is the end of the last registered item in key order, or 0 when
                // the storage is empty.
                nextDisk = this.NextDisk;
                nextOffset = this.NextOffset;

                // A seekable stream is moved to the append point. A positioned non-seekable stream
                // must already be there. Any other stream is wrapped so its Position starts
                // counting from the append point.
                if( stream.CanSeek )
                {
                    stream.Seek( nextOffset, SeekOrigin.Begin );
                }
                else if( stream is PositionedStream )
                {
                    if( nextOffset != stream.Position )
                    {
                        throw new FileSystemInternalException( "Invalid position while writing item to a non-seekable stream." );
                    }
                }
                else
                {
                    stream = new PositionedStream( stream, nextOffset );
                }

                // Marks this storage busy until the write stream closes. The closing handler then
                // moves this stream into the write cache.
                m_busyWriteStream = stream;

                stream = new TransientStream( stream );

                IList<StorageItem> emptyItemsList = new List<StorageItem>();
                // Items awaiting update that hold no bytes yet are written first, ahead of the new
                // item, and advance the append point. For example, an append point of 2000 and one
                // such item of 46 bytes put the new item at 2046.
                foreach( StorageItem emptyItem in m_items.Values )
                {
                    if( ( emptyItem.State == StorageItemState.NeedUpdate ) && ( emptyItem.Location.TotalSize == 0 ) )
                        emptyItemsList.Add( emptyItem );
                }
                nextOffset = UpdateEmptyItems( emptyItemsList, stream, nextOffset );

                item.Location.Clear();
                item.Location.Offset = nextOffset;
                // The header is written immediately, and its length is kept so the data's start
                // can be found.
                item.Location.HeaderSize = item.WriteHeader( stream );

                stream = OnPreparingWriteStream( stream );

                // The item travels as user data, so the closing handler can finish and register
                // it.
                NotifyStream notifyStream = new NotifyStream( stream, item );
                notifyStream.Transient = true;
                notifyStream.WritingToStream += new WritingToStreamEventHandler( this.NotifyStream_WritingToStream );
                notifyStream.ClosingStream += new ClosingStreamEventHandler( this.NotifyStream_ClosingWriteStream );

                // Kept until NotifyStream_ClosingWriteStream releases it.
                this.Handler.AddReference();
                return notifyStream;
            }
            finally
            {
                this.Handler.ReleaseReference();
            }
        }

        /// <summary>
        /// A non-empty existing file is opened as it is. A missing or empty file is created inside
        /// a batch update and deleted again if no stream could be opened.
        /// </summary>
        public System.IO.Stream OnOpenWriteOpenStorageFile()
        {
            System.IO.Stream stream = null;

            if( m_storageFile.Exists && ( m_storageFile.Size != 0 ) )
            {
                stream = m_storageFile.OpenWrite( false, FileShare.Read );
                // A trailing header cannot be placed through a non-seekable stream over existing
                // content. Returning null here makes OpenWrite use a slave storage.
                if( this.HasEndingHeader && !stream.CanSeek )
                {
                    stream.Close();
                    stream = null;
                }
            }
            else
            {
                AutoBatchUpdate autoUpdateHost = new AutoBatchUpdate( m_storageBatch );

                try
                {
                    if( !m_storageFile.Exists )
                        m_storageFile.Create();

                    // If the locking became disallowed, we may still try to reopen for writing, but denying write access to others.
                    FileShare sharing = ( m_storageFile.HostFile != null ) ?
                                               FileShare.None :
                                               FileShare.Read;
                    try
                    {
                        stream = m_storageFile.OpenWrite( true, sharing );
                    }
                    catch
                    {
                        // A failure under the strictest sharing mode is final. Otherwise one retry
                        // is made with no sharing.
                        if( sharing == FileShare.None )
                            throw;

                        stream = m_storageFile.OpenWrite( true, FileShare.None );
                    }
                    finally
                    {
                        // Deletes the file, which was empty or just created, when no stream was
                        // obtained. Errors from the delete are swallowed, so the opening exception
                        // is the one that propagates.
                        if( stream == null )
                        {
                            try
                            {
                                m_storageFile.Delete();
                            }
                            catch
                            { }
                        }
                    }
                }
                finally
                {
                    if( autoUpdateHost != null )
                        autoUpdateHost.Dispose();
                }
            }

            return stream;
        }

        private void NotifyStream_WritingToStream( object sender, DataNotifyStreamArgs args )
        {
            this.OnWritingToStream( sender as NotifyStream, args );
        }

        /// <summary>
        /// Finishes an item when its write stream closes. The data size is what was written past
        /// the header; then the footer is written and the item is registered. For example, offset
        /// 1000, header 46 and a final position of 1546 give a data size of 500.
        /// </summary>
        private void NotifyStream_ClosingWriteStream( object sender, NotifyStreamArgs args )
        {
            try
            {
                NotifyStream notifyStream = sender as NotifyStream;

                System.IO.Stream destStream = notifyStream.InnerStream;

                try
                {
                    StorageItem item = args.UserData as StorageItem;

                    item.Location.DataSize = destStream.Position - item.Location.Offset - item.Location.HeaderSize;
                    OnClosingWriteStream( notifyStream, destStream, item );
                    item.Location.FooterSize = item.WriteFooter( destStream );
                    item.Location.Storage = this;
                    // The item is added only now, with its final sizes, because its location is
                    // the list key.
                    m_items.Add( item.Location, item );
                }
                finally
                {
                    // The wrapper is closed, while the underlying stream goes into the write cache
                    // for the next OpenWrite or Update. Clearing the busy stream lets another
                    // writer use this storage.
                    destStream.Close();
                    m_cachedWriteStream = m_busyWriteStream;
                    m_busyWriteStream = null;
                }
            }
            finally
            {
                // Balances the AddReference taken just before OpenWrite returned.
                this.Handler.ReleaseReference();
            }
        }

        /// <summary>
        /// When true, OpenWrite and Update refuse a non-seekable stream over a non-empty file.
        /// </summary>
        protected virtual bool HasEndingHeader
        {
            get { return false; }
        }

        protected AbstractFile StorageFile
        {
            get { return m_storageFile; }
        }

        /// <summary>
        /// Reserves a place at the end of this storage. The disk and offset come from the last
        /// item, the sizes are cleared, and the item is registered.
        /// </summary>
        protected virtual void AddItem( StorageItem item )
        {
            this.Handler.AddReference();

            try
            {
                item.Location.Clear();
                item.Location.DiskNumber = this.NextDisk;
                item.Location.Offset = this.NextOffset;
                item.Location.Storage = this;
                m_items.Add( item.Location, item );
            }
            finally
            {
                this.Handler.ReleaseReference();
            }
        }

        /// <summary>
        /// Unregisters an item. If it occupied bytes, a discarded placeholder keeps its span in the
        /// list and in-place update becomes impossible. The item ends unassigned, with no storage.
        /// </summary>
        protected virtual void RemoveItem( StorageItem item )
        {
            this.Handler.AddReference();

            try
            {
                m_items.Remove( item.Location );

                if( item.Location.TotalSize > 0 )
                {
                    DiscardedStorageItem discardedItem = new DiscardedStorageItem( item );
                    m_items.Add( discardedItem.Location, discardedItem );
                    m_canUpdateInPlace = false;
                }

                item.State = StorageItemState.Unassigned;
                item.Location.Storage = null;
            }
            finally
            {
                this.Handler.ReleaseReference();
            }
        }

        /// <summary>
        /// Records where the header starts, then reads the header. A header size of 0 marks the end
        /// of the storage and yields null.
        /// </summary>
        protected virtual StorageItem ReadItem( FileSystemEventsSession session, System.IO.Stream source, ref bool endOfStorage )
        {
            StorageItem item = this.CreateItem();

            item.Location.Offset = source.Position;
            item.Location.HeaderSize = item.ReadHeader( source );

            if( item.Location.HeaderSize == 0 )
            {
                endOfStorage = true;
                return null;
            }

            return item;
        }

        /// <summary>
        /// An empty event session lets Complete run without a caller's session.
        /// </summary>
        protected virtual void CloseCachedStreams( bool complete )
        {
            FileSystemEventsSession emptySession = FileSystemEvents.Empty.CreateSession( null, null );
            this.CloseCachedStreams( emptySession, complete );
        }

        /// <summary>
        /// Only the cached write stream is handled here. When complete is true, Complete runs on
        /// that stream before it is closed.
        /// </summary>
        protected virtual void CloseCachedStreams( FileSystemEventsSession session, bool complete )
        {
            using( this.Handler.AcquireLockToken() )
            {
                if( m_cachedWriteStream != null )
                {
                    if( complete )
                        this.Complete( session, m_cachedWriteStream );

                    m_cachedWriteStream.Close();
                    m_cachedWriteStream = null;
                }
            }
        }

        protected virtual void CloseCachedReadStreams()
        {
            using( this.Handler.AcquireLockToken() )
            {
                if( m_cachedReadStream != null )
                {
                    m_cachedReadStream.Close();
                    m_cachedReadStream = null;
                }
            }
        }

        /// <summary>
        /// Hook for finishing a storage stream before it is closed. It does nothing here.
        /// </summary>
        protected virtual void Complete( FileSystemEventsSession session, System.IO.Stream stream )
        {
        }

        /// <summary>
        /// Writes each awaiting empty item at the running offset and returns the offset past the
        /// last one. Discarded items are removed and not re-added, so they leave the list. Any
        /// other state throws.
        /// </summary>
        protected virtual long UpdateEmptyItems( IEnumerable<StorageItem> emptyItems, System.IO.Stream destStream, long offset )
        {
            foreach( StorageItem emptyItem in emptyItems )
            {
                // Removed before its location changes, because the location is its key.
                m_items.Remove( emptyItem.Location );

                if( emptyItem.State == StorageItemState.NeedUpdate )
                {
                    emptyItem.Location.Offset = offset;
                    emptyItem.Location.HeaderSize = emptyItem.WriteHeader( destStream );
                    emptyItem.Location.DataSize = emptyItem.WriteEmptyData( destStream );
                    emptyItem.Location.FooterSize = emptyItem.WriteFooter( destStream );

                    // For example, an offset of 2000 and a total size of 46 make the next item
                    // start at 2046.
                    offset += emptyItem.Location.TotalSize;
                    m_items.Add( emptyItem.Location, emptyItem );
                }
                else if( emptyItem.State != StorageItemState.Discarded )
                {
                    throw new FileSystemInternalException( "Unexpected item state." );
                }
            }
            return offset;
        }

        /// <summary>
        /// Rewrites in place. Headers and footers of changed items are overwritten at their old
        /// positions with their old sizes. Empty and discarded items are gathered for the tail, and
        /// slave items are appended after them.
        /// </summary>
        protected virtual void UpdateItems( FileSystemEventsSession session, System.IO.Stream destStream )
        {
            IList<StorageItem> emptyItemsList = new List<StorageItem>();
            long nextOffset = 0;

            foreach( StorageItem item in m_items.Values )
            {
                if( item.State == StorageItemState.NeedUpdate )
                {
                    if( item.Location.TotalSize == 0 )
                    {
                        emptyItemsList.Add( item );
                    }
                    else
                    {
                        if( session != null )
                            this.OnPrepartingItemUpdate( session,
                                                         item,
                                                         item.Location.HeaderSize + item.Location.FooterSize,
                                                         destStream );

                        // Update passes a non-seekable stream here only when it found no changed
                        // item holding bytes, so unless a hook changed that decision these seeks
                        // run on seekable streams.
                        destStream.Seek( item.Location.Offset, SeekOrigin.Begin );
                        // The old header size is passed so the rewrite fills exactly the space
                        // already on disk.
                        item.WriteHeader( destStream, item.Location.HeaderSize );

                        if( session != null )
                        {
                            this.OnUpdatingItem( session,
                                                 item,
                                                 item.Location.HeaderSize );
                        }

                        if( item.Location.FooterSize > 0 )
                        {
                            // Skips the unchanged data to reach the footer.
                            destStream.Seek( item.Location.DataSize, SeekOrigin.Current );
                            item.WriteFooter( destStream, item.Location.FooterSize );

                            if( session != null )
                            {
                                this.OnUpdatingItem( session,
                                                     item,
                                                     item.Location.FooterSize );
                            }
                        }

                        if( session != null )
                            this.OnItemUpdated( session, item, destStream );
                    }
                }
                else if( item.State == StorageItemState.Discarded )
                {
                    emptyItemsList.Add( item );
                }

                // Tracks the end of the last item holding bytes, in key order. For example, such
                // an item at 800 with 120 bytes sets 920.
                if( item.Location.TotalSize > 0 )
                    nextOffset = item.Location.Offset + item.Location.TotalSize;
            }

            // With no sized items the position is left as it is. A non-seekable stream must
            // already sit at the tail.
            if( nextOffset > 0 )
            {
                if( destStream.CanSeek )
                    destStream.Seek( nextOffset, SeekOrigin.Begin );
                else if( destStream.Position != nextOffset )
                    throw new FileSystemInternalException( "A non-seekable stream was used to update an archive in-place." );
            }

            nextOffset = UpdateEmptyItems( emptyItemsList, destStream, nextOffset );
            // Slave items are copied onto this stream and registered with this storage.
            MoveSlaveStorages( session, destStream, this );
        }

        /// <summary>
        /// Copies this storage's items into destStream for destStorage, in key order, and rebuilds
        /// the list. Unchanged items are copied in contiguous runs, and changed items get a new
        /// header, their data and a new footer. Items in any other state are dropped.
        /// </summary>
        protected virtual void MoveItems( FileSystemEventsSession session, System.IO.Stream destStream, Storage destStorage )
        {
            System.IO.Stream sourceStream = m_storageFile.OpenRead( FileShare.Read );
            sourceStream = this.OnReadStreamOpened( session, null, sourceStream, session );

            try
            {
                if( !sourceStream.CanSeek )
                    sourceStream = new ForwardSeekableStream( sourceStream );

                // A copy is iterated because the list is cleared below, and this storage can be
                // its own destination.
                SortedList<StorageKey, StorageItem> itemsList = new SortedList<StorageKey, StorageItem>( m_items, Storage.mg_keyComparer );
                m_items.Clear();

                long sourceOffset = 0;
                long destOffset = 0;
                long currentSize = 0;

                foreach( StorageItem item in itemsList.Values )
                {
                    bool requiresUpdateOnMove = item.RequiresUpdateOnMove;
                    if( ( item.State == StorageItemState.Default ) && !requiresUpdateOnMove )
                    {
                        if( session != null )
                            this.OnPreparingItemMove( session, item, 0, destStream );

                        // A new run starts, so its start in the source and in the destination is
                        // recorded.
                        if( currentSize == 0 )
                        {
                            // Begin copy
                            sourceOffset = item.Location.Offset;
                            destOffset = destStream.Position;
                        }

                        // For example, a run starting at destination 4000 places items of 100 and
                        // 50 bytes at 4000 and 4100, leaving 150 bytes to copy.
                        item.Location.Offset = destOffset + currentSize;
                        item.Location.Storage = destStorage;
                        destStorage.m_items.Add( item.Location, item );

                        currentSize += item.Location.TotalSize;

                        if( session != null )
                            this.OnItemMoved( session, item, destStream );
                    }
                    else
                    {
                        bool needUpdate = ( item.State == StorageItemState.NeedUpdate ) || ( ( item.State == StorageItemState.Default ) && requiresUpdateOnMove );

                        if( session != null )
                        {
                            long preparingItemSize = currentSize;
                            // The progress size for a changed item covers the pending run plus the
                            // item's new header, footer and data.
                            if( needUpdate )
                                preparingItemSize += item.CurrentHeaderSize + item.CurrentFooterSize + item.Location.DataSize;

                            this.OnPreparingItemMove( session, item, preparingItemSize, destStream );
                        }

                        // A pending run is flushed before the changed item is written, so the
                        // output keeps key order.
                        if( currentSize != 0 )
                        {
                            // No seek is issued for a run starting at 0, because the source opened
                            // here starts at that position.
                            if( sourceOffset != 0 )
                                sourceStream.Seek( sourceOffset, SeekOrigin.Begin );

                            if( session == null )
                                StreamCopy.Copy( sourceStream, destStream, currentSize, 65536 );
                            else
                                StreamCopy.Copy( sourceStream, destStream, currentSize, 65536, new StreamCopy.OnBytesWritten( bytesWritten => this.OnMovingItem( session, bytesWritten ) ) );

                            currentSize = 0;
                        }

                        if( needUpdate )
                        {
                            if( item.Location.DataSize > 0 )
                                this.OnMoveItemsSeekToData( session, sourceStream, item );

                            // Rewritten items get the main storage's current disk number and the
                            // destination's current position.
                            item.Location.DiskNumber = this.Handler.MainStorage.m_currentDisk;
                            item.Location.Offset = destStream.Position;
                            item.Location.HeaderSize = item.WriteHeader( destStream );

                            if( session != null )
                                this.OnMovingItem( session, item.Location.HeaderSize );

                            if( item.Location.DataSize > 0 )
                            {
                                if( session == null )
                                    StreamCopy.Copy( sourceStream, destStream, item.Location.DataSize );
                                else
                                    StreamCopy.Copy( sourceStream, destStream, item.Location.DataSize, 65536, new StreamCopy.OnBytesWritten( bytesWritten => this.OnMovingItem( session, bytesWritten ) ) );
                            }
                            else
                            {
                                // An item without data gets the empty data that the item itself
                                // writes.
                                item.Location.DataSize = item.WriteEmptyData( destStream );
                            }

                            item.Location.FooterSize = item.WriteFooter( destStream );

                            if( session != null )
                                this.OnMovingItem( session, item.Location.FooterSize );

                            item.Location.Storage = destStorage;
                            destStorage.m_items.Add( item.Location, item );

                            if( session != null )
                                this.OnItemMoved( session, item, destStream );
                        }
                    }
                }

                // Flushes the last run of unchanged items.
                if( currentSize != 0 )
                {
                    if( sourceOffset != 0 )
                        sourceStream.Seek( sourceOffset, SeekOrigin.Begin );

                    StreamCopy.Copy( sourceStream, destStream, currentSize );
                }
            }
            finally
            {
                sourceStream.Close();
            }

            // Slave items follow this storage's items in the destination.
            MoveSlaveStorages( session, destStream, destStorage );
        }

        /// <summary>
        /// Reuses the first slave, in creation order, that has no open streams and can still take
        /// appends in place. Otherwise it creates, marks and queues a new one.
        /// </summary>
        protected virtual Storage FindSlaveStorage()
        {
            foreach( Storage slaveStorage in m_slaveStorages )
            {
                if( slaveStorage.Available
                 && slaveStorage.CanUpdateInPlace )
                {
                    return slaveStorage;
                }
            }

            Storage newSlave = this.Handler.CreateNewStorage();

            newSlave.m_slave = true;
            m_slaveStorages.Enqueue( newSlave );

            return newSlave;
        }

        protected virtual void MoveSlaveStorages( FileSystemEventsSession session, System.IO.Stream destStream, Storage destStorage )
        {
            foreach( Storage storage in m_slaveStorages )
            {
                // Each slave's cached writer is closed without completion before its file is
                // reopened for copying.
                storage.CloseCachedStreams( false );
                storage.MoveItems( session, destStream, destStorage );
            }
        }

        protected virtual System.IO.Stream OnReadStreamOpened( FileSystemEventsSession session, StorageItem item, System.IO.Stream stream, object context )
        {
            return stream;
        }

        protected virtual System.IO.Stream OnPreparingReadStream( FileSystemEventsSession session, StorageItem item, System.IO.Stream stream, object context )
        {
            return stream;
        }

        protected virtual AbstractFile OnOpenWriteOpeningStorageFile( StorageItem item, AbstractFile storageFile, object context )
        {
            return storageFile;
        }

        protected virtual System.IO.Stream OnOpenWriteStreamOpened( FileSystemEventsSession session, StorageItem item, System.IO.Stream stream, object context )
        {
            return stream;
        }

        protected virtual System.IO.Stream OnClosingReadStream( NotifyStream notifyStream, System.IO.Stream stream )
        {
            return stream;
        }

        protected virtual System.IO.Stream OnPreparingWriteStream( System.IO.Stream stream )
        {
            return stream;
        }

        protected virtual void OnWritingToStream( NotifyStream stream, DataNotifyStreamArgs args )
        {
        }

        protected virtual void OnClosingWriteStream( NotifyStream notifyStream, System.IO.Stream destStream, StorageItem item )
        {
        }

        /// <summary>
        /// Lets a derived storage override whether Update must run. It may also change whether an
        /// in-place rewrite is needed.
        /// </summary>
        protected virtual bool OnUpdateIsUpdateNeeded( Xceed.FileSystem.FileSystemEventsSession session, bool needUpdate, ref bool needUpdateInPlace )
        {
            return needUpdate;
        }

        /// <summary>
        /// Chooses the file that the commit file replaces. By default this is the current storage
        /// file.
        /// </summary>
        protected virtual AbstractFile OnUpdateCreatingCommitFile( FileSystemEventsSession session, AbstractFile matchingFile, AbstractFolder alternateWorkingFolder )
        {
            return matchingFile;
        }

        protected virtual System.IO.Stream OnUpdateStreamOpened( FileSystemEventsSession session, System.IO.Stream stream, CommitFile commitFile )
        {
            return stream;
        }

        /// <summary>
        /// Positions the source at the item's data, just past its old header.
        /// </summary>
        protected virtual long OnMoveItemsSeekToData( FileSystemEventsSession session, System.IO.Stream sourceStream, StorageItem item )
        {
            return sourceStream.Seek( item.Location.Offset + item.Location.HeaderSize, SeekOrigin.Begin );
        }

        protected virtual void OnPreparingItemMove( FileSystemEventsSession session, StorageItem item, long itemSize, System.IO.Stream destStream )
        {
        }

        protected virtual void OnMovingItem( FileSystemEventsSession session, long bytesWritten )
        {
        }

        protected virtual void OnItemMoved( FileSystemEventsSession session, StorageItem item, System.IO.Stream destStream )
        {
        }

        protected virtual void OnPrepartingItemUpdate( FileSystemEventsSession session, StorageItem item, long itemSize, System.IO.Stream destStream )
        {
        }

        protected virtual void OnUpdatingItem( FileSystemEventsSession session, StorageItem item, long bytesWritten )
        {
        }

        protected virtual void OnItemUpdated( FileSystemEventsSession session, StorageItem item, System.IO.Stream destStream )
        {
        }

        /// <summary>
        /// Default append point: the end of the last of count items in key order. NextOffset
        /// guarantees count is at least 1. For example, a last item at 500 with 120 bytes gives
        /// 620.
        /// </summary>
        protected virtual long OnGetNextOffset( IList<StorageItem> items, int count )
        {
            StorageItem storageItem = items[ count - 1 ];
            return ( storageItem.Location.Offset + storageItem.Location.TotalSize );
        }

        protected virtual void ChangeDisk( FileSystemEventsSession session, uint diskNumber, System.IO.Stream stream, StorageItem item )
        {
            // Closes both idle streams; the writer is closed without completion.
            this.CloseCachedStreams( false );
            this.CloseCachedReadStreams();
        }

        /// <summary>
        /// Disk of the last item in key order, or 0 when the list is empty.
        /// </summary>
        protected virtual uint NextDisk
        {
            get
            {
                IList<StorageItem> items = m_items.Values;
                int count = items.Count;
                if( count == 0 )
                    return 0;

                StorageItem storageItem = items[ count - 1 ];
                return storageItem.Location.DiskNumber;
            }
        }

        private long NextOffset
        {
            get
            {
                IList<StorageItem> items = m_items.Values;
                int count = items.Count;
                if( count == 0 )
                    return 0;

                return this.OnGetNextOffset( items, count );
            }
        }

        public void Update()
        {
            Update( null );
        }

        /// <summary>
        /// Writes pending changes. If there is no reason to update, it only completes the cached
        /// writer. Otherwise it tries a stream on the existing file and patches it through
        /// UpdateItems, or falls back to a commit file in the handler's temp folder, rebuilt by
        /// MoveItems.
        /// </summary>
        public virtual void Update( FileSystemEventsSession session )
        {
            CommitFile commitFile = null;
            System.IO.Stream stream = null;

            try
            {
                if( m_canUpdateInPlace )
                {
                    // Slave storages alone force an update, because their items must be folded
                    // into this file.
                    bool needUpdate = ( m_slaveStorages.Count > 0 );
                    bool needUpdateInPlace = false;

                    foreach( StorageItem item in m_items.Values )
                    {
                        if( item.State == StorageItemState.NeedUpdate )
                        {
                            needUpdate = true;
                            // A changed item that already holds bytes needs its header and footer
                            // overwritten, which requires seeking.
                            if( item.Location.TotalSize > 0 )
                            {
                                needUpdateInPlace = true;
                                break;
                            }
                        }
                    }

                    needUpdate = this.OnUpdateIsUpdateNeeded( session, needUpdate, ref needUpdateInPlace );

                    if( !needUpdate )
                    {
                        // With nothing to write, the cached writer is completed and closed. The
                        // finally block still resets the flags.
                        this.CloseCachedStreams( true );
                        return;
                    }

                    if( m_cachedWriteStream != null )
                    {
                        stream = m_cachedWriteStream;
                        m_cachedWriteStream = null;
                    }
                    else
                    {
                        long storageSize = 0;

                        if( m_storageFile.Exists )
                        {
                            storageSize = m_storageFile.Size;

                            try
                            {
                                // A failure to open is not an error here, because the commit-file
                                // path takes over.
                                stream = m_storageFile.OpenWrite( false );
                            }
                            catch
                            {
                                stream = null;
                            }
                        }
                        else
                        {
                            stream = m_storageFile.CreateWrite();
                        }

                        if( stream != null )
                            stream = this.OnUpdateStreamOpened( session, stream, null );

                        if( ( stream != null ) && !stream.CanSeek )
                        {
                            // A size of -1, or a non-empty file with a trailing header, cannot be
                            // handled forward-only. Otherwise writing continues from the end, with
                            // the position counted from the file's size.
                            if( ( storageSize == -1 ) || ( ( storageSize > 0 ) && this.HasEndingHeader ) )
                            {
                                stream.Close();
                                stream = null;
                            }
                            else
                            {
                                stream = new PositionedStream( stream, storageSize );
                            }
                        }
                    }

                    if( ( stream != null ) && !stream.CanSeek )
                    {
                        // Overwriting existing headers requires seeking, so such a stream is
                        // dropped and the commit-file path is used.
                        if( needUpdateInPlace )
                        {
                            stream.Close();
                            stream = null;
                        }
                    }
                }

                if( stream == null )
                {
                    // Finishes the cached writer before its content is copied into the commit
                    // file.
                    this.CloseCachedStreams( session, true );

                    m_storageFile = this.OnUpdateCreatingCommitFile( session, m_storageFile, this.Handler.TempFolder );
                    commitFile = new CommitFile( m_storageFile, this.Handler.TempFolder );

                    stream = commitFile.OpenWrite( true );
                    stream = this.OnUpdateStreamOpened( session, stream, commitFile );

                    if( !stream.CanSeek )
                        stream = new PositionedStream( stream );

                    // The storage is its own destination, so its items are rebuilt in the commit
                    // stream in key order.
                    this.MoveItems( session, stream, this );
                }
                else
                {
                    if( !stream.CanSeek && !( stream is PositionedStream ) )
                        stream = new PositionedStream( stream );

                    this.UpdateItems( session, stream );
                }

                // Complete runs on the stream before the finally block closes it.
                this.Complete( session, stream );
            }
            finally
            {
                if( stream != null )
                    stream.Close();

                // The flags are reset even when the update fails.
                m_requiresUpdate = false;
                m_canUpdateInPlace = true;
            }
        }

        /// <summary>
        /// Closes the idle read stream here and, recursively, in every slave. Cached writers are
        /// left alone.
        /// </summary>
        public void FinalRelease()
        {
            if( m_cachedReadStream != null )
            {
                m_cachedReadStream.Close();
                m_cachedReadStream = null;
            }

            foreach( Storage storage in m_slaveStorages )
                storage.FinalRelease();
        }

        /// <summary>
        /// Empties the slave queue depth-first. Each slave's own slaves are cleaned first, then its
        /// cached writer is closed without completion and its file is deleted.
        /// </summary>
        public void CleanUpSlaveStorages()
        {
            while( m_slaveStorages.Count > 0 )
            {
                Storage slaveStorage = m_slaveStorages.Dequeue();
                Storage storage = slaveStorage;

                storage.CleanUpSlaveStorages();
                storage.CloseCachedStreams( false );
                storage.m_storageFile.Delete();
            }
        }

        /// <summary>
        /// Switches to the file for another disk. The idle reader was opened on the previous file,
        /// so it is closed.
        /// </summary>
        public virtual void DiskChanged( bool writing, uint diskNumber, AbstractFile storageFile )
        {
            m_storageFile = storageFile;
            m_currentDisk = diskNumber;

            this.CloseCachedReadStreams();
        }

        /// <summary>
        /// Serves as a batch update operation, that encompasses accesses to several files included the storage.
        /// </summary>
        public void BeginUpdate( Xceed.FileSystem.FileSystemEvents events, object userData )
        {
            // If it goes through a memory archive, etc.
            if( m_storageBatch != null )
                m_storageBatch.BeginUpdate( events, userData );
        }

        /// <summary>
        /// Forwards to the batch target when one exists. The EndUpdate overloads mirror this.
        /// </summary>
        public void BeginUpdate()
        {
            if( m_storageBatch != null )
                m_storageBatch.BeginUpdate();
        }

        public void EndUpdate( Xceed.FileSystem.FileSystemEvents events, object userData )
        {
            if( m_storageBatch != null )
                m_storageBatch.EndUpdate( events, userData );
        }

        public void EndUpdate()
        {
            if( m_storageBatch != null )
                m_storageBatch.EndUpdate();
        }
    }
}
