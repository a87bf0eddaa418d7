/*
 * Manages one zip archive, which may be split into numbered part files, for every file system that
 * opens it. A static table keyed by the archive file hands out one shared, reference-counted
 * handler through GetZipHandler, and RemoveZipHandler disposes it when the count reaches zero. The
 * handler holds archive-wide settings and the end header, builds item handlers and storage for the
 * base StorageHandler, and serves read streams from a cache that PrepareForReading fills. Writing
 * starts in OpenWrite, which picks the first output part. Flush then writes the central directory
 * and end headers, settles which file holds the result and deletes leftover old parts. ChangeDisk
 * moves between parts by raising a disk-required event, naming each part through GetSplitFile, and
 * an optional self-extractor prefix is tracked as a special storage item at the very start.
 */
namespace Xceed.Zip
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.IO;
  using System.Reflection;
  using System.Security.Cryptography;
  using Xceed.FileSystem;
  using Xceed.Compression;
  using Xceed.Utils.Storage;
  using Xceed.Utils.Streams;
  using Xceed.Utils.Exceptions;
  using Xceed.Zip.Sfx;

  #region ZipHandler

  internal sealed class ZipHandler: StorageHandler, IDisposable
  {
    #region SfxPrefixStorageItem Embedded Class

    /// <summary>
    /// Represents the self-extractor prefix as a storage item with an empty name whose header is
    /// the prefix bytes and which carries no data; SetSfxPrefix creates it once, and the handler
    /// then moves its State between UpToDate, NeedUpdate and Discarded.
    /// </summary>
    private class SfxPrefixStorageItem: StorageItem
    {
      #region Key Embedded Class

      /// <summary>
      /// Pins the prefix item at offset 0 of disk 0; both setters ignore the value, so storage code
      /// cannot relocate it.
      /// </summary>
      private class Key: StorageKey
      {
        public override long Offset
        {
          get
          {
            return 0;
          }

          set
          {
          }
        }

        public override uint DiskNumber
        {
          get
          {
            return 0;
          }

          set
          {
          }
        }
      }

      #endregion Key Embedded Class

      public ZipHandler Handler;

      public SfxPrefixStorageItem(ZipHandler handler)
        : base(new SfxPrefixStorageItem.Key())
      {
        if(handler == null)
          throw new ArgumentNullException("handler");

        this.Handler = handler;
        // Starts UpToDate; the handler marks it NeedUpdate when a prefix is assigned or raises
        // Changed.
        this.State = StorageItemState.UpToDate;
      }

      public override long CurrentHeaderSize
      {
        get
        {
          // Measures the prefix length by writing it into a PositionedStream over Stream.Null,
          // which discards the bytes while the position still counts them, so a 2048-byte prefix
          // yields 2048; with no prefix the size is 0.
          SfxPrefix sfxPrefix = this.Handler.SfxPrefix;
          if(sfxPrefix != null)
          {
            long result = 0;
            using(Stream stream = new PositionedStream(Stream.Null))
            {
              result = stream.Position;
              sfxPrefix.WriteSfxPrefix(stream);
              result = stream.Position - result;
            }
            return result;
          }
          return 0;
        }
      }

      public override string FullName
      {
        get
        {
          return String.Empty;
        }

        set
        {
        }
      }

      public override bool RequiresUpdateOnMove
      {
        get
        {
          return false;
        }
      }

      public override bool AllowsUpdateInPlace
      {
        get
        {
          bool result = false;
          Storage storage = this.Location.Storage;
          // In-place update is allowed only when the storage holds exactly one item.
          if(storage.Items.Count == 1)
          {
            result = true;
          }

          return result;
        }
      }

      public override long ReadHeader(Stream source)
      {
        // The prefix is never parsed as an item header, so reading one always throws.
        throw new NotSupportedException();
      }

      public override long SkipData(Stream source)
      {
        // No data follows the prefix header, so nothing is skipped.
        return 0;
      }

      public override long WriteHeader(Stream dest)
      {
        SfxPrefix sfxPrefix = this.Handler.SfxPrefix;
        // The item is marked UpToDate before writing, even when there is no prefix to write.
        this.State = StorageItemState.UpToDate;

        if(sfxPrefix != null)
        {
          // The IZipStream found in the pass-through chain under dest is needed so AllowBreak can
          // be turned off during the write; if it is absent, the call is an argument error.
          IZipStream zipStream = PassThroughStream.Find<IZipStream>(dest);
          if(zipStream == null)
            throw new ArgumentException("stream must contain a IZipStream somewhere in the stack");

          long result = 0;
          result = dest.Position;
          this.Handler.WriteSfxPrefix(zipStream, dest);
          result = dest.Position - result;

          // The value returned comes from CurrentHeaderSize, the same measurement storage sees for
          // this item.
          result = this.CurrentHeaderSize;

          return result;
        }
        return 0;
      }
    }

    #endregion SfxPrefixStorageItem Embedded Class

    /// <summary>
    /// Starts at 1 for the GetZipHandler caller that creates the handler; each later GetZipHandler
    /// call adds one and RemoveZipHandler takes one away.
    /// </summary>
    private int m_referenceCount = 1;
    private bool m_disposed;

    /// <summary>
    /// Maps each archive file object to its single shared handler; every access locks SyncRoot, and
    /// UpdateZipHandlerKey moves an entry when the archive file changes.
    /// </summary>
    private static HybridDictionary mg_zipHandlerTable = new HybridDictionary();

    private long m_lastSize;
    /// <summary>
    /// m_lastWriteTime holds DateTime.MaxValue until OnReadingCentralDirectory or OpenWrite records
    /// a real time.
    /// </summary>
    private DateTime m_lastWriteTime = DateTime.MaxValue;
    /// <summary>
    /// m_zipFile is the file the handler is keyed by, which is the highest-numbered part for split
    /// archives; m_currentFile is the part now being read or written.
    /// </summary>
    private AbstractFile m_zipFile;

    #region ZipComment

    public string ZipComment
    {
      get
      {
        this.CheckIfDisposed();

        // The live end header is preferred, then the one cached before any archive exists; an
        // empty string comes back when neither is present.
        EndHeader endHeader = m_endHeader;
        if(endHeader == null)
        {
          endHeader = m_cachedEndHeader;
        }

        if(endHeader == null)
        {
          return String.Empty;
        }

        return endHeader.ZipComment;
      }

      set
      {
        this.CheckIfDisposed();

        FileSystemEvents emptyEvents = FileSystemEvents.Empty;
        // The setter runs with an empty events session and an extra reference, released in
        // finally, so the handler stays referenced while storage is notified.
        FileSystemEventsSession session = emptyEvents.CreateSession(this, null);
        this.AddReference();
        try
        {

          EndHeader endHeader = m_endHeader;
          if(endHeader == null)
          {
            endHeader = m_cachedEndHeader;
          }

          if(endHeader == null)
          {
            // With no header yet, a cached one is created to hold the comment; OpenWrite or
            // WriteZipToStream later build the real end header from it.
            endHeader = m_cachedEndHeader = new EndHeader();
          }

          // An ordinal comparison means only a real change, even one of case alone, marks the
          // storage as needing an update; assigning the same text does nothing.
          if(StringComparer.Ordinal.Compare(endHeader.ZipComment, value) != 0)
          {
            endHeader.ZipComment = value;

            Storage storage = this.MainStorage;
            if(storage != null)
            {
              storage.RequiresUpdate(null);
            }
          }
        }
        finally
        {
          this.ReleaseReference(session);
        }
      }
    }

    #endregion ZipComment

    #region DefaultDecryptionPassword

    public string DefaultDecryptionPassword
    {
      get
      {
        return m_defaultDecryptionPassword; ;
      }

      set
      {
        m_defaultDecryptionPassword = value;
      }
    }

    #endregion DefaultDecryptionPassword

    #region DefaultEncryptionPassword

    public string DefaultEncryptionPassword
    {
      get
      {
        return m_defaultEncryptionPassword; ;
      }

      set
      {
        m_defaultEncryptionPassword = value;
      }
    }

    #endregion DefaultEncryptionPassword

    #region DefaultEncryptionMethod

    public EncryptionMethod DefaultEncryptionMethod
    {
      get
      {
        return m_defaultEncryptionMethod;
      }

      set
      {
        // Values outside the EncryptionMethod enum, such as an arbitrary cast integer, are
        // rejected.
        if(!Enum.IsDefined(typeof(EncryptionMethod), value))
          throw new ArgumentException("Unknown encryption method.");

        m_defaultEncryptionMethod = value;
      }
    }

    #endregion DefaultEncryptionMethod

    #region DefaultEncryptionStrength

    public int DefaultEncryptionStrength
    {
      get
      {
        return m_defaultEncryptionStrength;
      }

      set
      {
        // Only 128, 192 and 256 are accepted; anything else, 0 included, throws and keeps the
        // previous value, which is 256 by default.
        switch(value)
        {
          case 128:
          case 192:
          case 256:
          {
            m_defaultEncryptionStrength = value;
            break;
          }

          default:
          {
            throw new ArgumentException("Invalid encryption strength. Possible values are 128, 192 and 256.");
          }
        }
      }
    }

    #endregion DefaultEncryptionStrength

    #region DefaultCompressionMethod

    private CompressionMethod m_defaultCompressionMethod = CompressionMethod.Deflated;

    public CompressionMethod DefaultCompressionMethod
    {
      get
      {
        return m_defaultCompressionMethod;
      }

      set
      {
        // Some methods need their feature licensed; if VerifyLicense throws, the assignment is
        // skipped and the old method stays.
        if(value == CompressionMethod.Deflated64)
          Licenser.VerifyLicense(FeatureID.Deflate64);
        else if(value == CompressionMethod.BWT || value == CompressionMethod.BZip2)
          Licenser.VerifyLicense(FeatureID.BZip2_BWT);
        else if(value == CompressionMethod.PPMd)
          Licenser.VerifyLicense(FeatureID.PPMd);

        m_defaultCompressionMethod = value;
      }
    }

    #endregion DefaultCompressionMethod

    #region DefaultCompressionLevel

    private CompressionLevel m_defaultCompressionLevel = CompressionLevel.Normal;

    public CompressionLevel DefaultCompressionLevel
    {
      get
      {
        return m_defaultCompressionLevel;
      }

      set
      {
        m_defaultCompressionLevel = value;
      }
    }

    #endregion DefaultCompressionLevel

    #region DefaultTextEncoding

    public TextEncoding DefaultTextEncoding
    {
      get
      {
        return m_defaultTextEncoding;
      }

      set
      {
        m_defaultTextEncoding = value;
      }
    }

    #endregion DefaultTextEncoding

    #region DefaultDefaultUnicodeUsagePolicy

    public UnicodeUsagePolicy DefaultDefaultUnicodeUsagePolicy
    {
      get
      {
        return m_defaultDefaultUnicodeUsagePolicy;
      }

      set
      {
        m_defaultDefaultUnicodeUsagePolicy = value;
      }
    }

    #endregion DefaultDefaultUnicodeUsagePolicy

    #region FolderCount

    public int FolderCount
    {
      get
      {
        this.CheckIfDisposed();

        return m_folderCount;
      }
    }

    #endregion FolderCount

    #region FileCount

    public int FileCount
    {
      get
      {
        this.CheckIfDisposed();

        return m_fileCount;
      }
    }

    #endregion FileCount

    #region CompressedSizeTotal

    public long CompressedSizeTotal
    {
      get
      {
        this.CheckIfDisposed();

        return m_compressedSizeTotal;
      }
    }

    #endregion CompressedSizeTotal

    #region UncompressedSizeTotal

    public long UncompressedSizeTotal
    {
      get
      {
        this.CheckIfDisposed();

        return m_uncompressedSizeTotal;
      }
    }

    #endregion UncompressedSizeTotal

    #region Dirty

    public Dirtiness Dirty
    {
      get
      {
        this.CheckIfDisposed();

        return m_dirty;
      }

      set
      {
        this.CheckIfDisposed();

        m_dirty = value;
      }
    }

    #endregion Dirty

    #region SfxPrefix

    private SfxPrefix m_sfxPrefix;
    private SfxPrefixStorageItem m_sfxPrefixStorageItem;

    public SfxPrefix SfxPrefix
    {
      get
      {
        this.CheckIfDisposed();

        return m_sfxPrefix;
      }

      set
      {
        this.CheckIfDisposed();

        FileSystemEvents emptyEvents = FileSystemEvents.Empty;
        FileSystemEventsSession session = emptyEvents.CreateSession(this, null);
        this.AddReference();
        try
        {
          // Assigning the same prefix again does nothing. Otherwise the old prefix is unhooked and
          // the new one hooked, and a non-null value marks the prefix item NeedUpdate, while for
          // null ClearSfxPrefix has already marked it Discarded; either way main storage is told
          // to rewrite it.
          if(m_sfxPrefix != value)
          {
            this.ClearSfxPrefix();

            this.SetSfxPrefix(value);

            if(m_sfxPrefixStorageItem != null)
            {
              if(value != null)
              {
                m_sfxPrefixStorageItem.State = StorageItemState.NeedUpdate;
              }

              this.MainStorage.RequiresUpdate(m_sfxPrefixStorageItem);
            }
          }
        }
        finally
        {
          this.ReleaseReference(session);
        }
      }
    }

    #endregion SfxPrefix

    #region SplitSize

    public long SplitSize
    {
      get
      {
        this.CheckIfDisposed();

        return m_splitSize;
      }

      set
      {
        // A size of 0 means no splitting and needs no license check; any other value is verified
        // first.
        if(value != 0)
          Licenser.VerifyLicense(FeatureID.Spanning);

        this.CheckIfDisposed();

        // Negative sizes are rejected; CanSplit treats any positive size as a request to split.
        if(value < 0)
        {
          ThrowException.ThrowArgumentOutOfRangeException("SplitSize", value, "The split size cannot be less than zero.");
        }

        m_splitSize = value;
      }
    }

    #endregion SplitSize

    #region SplitNameFormat

    public SplitNameFormat SplitNameFormat
    {
      get
      {
        this.CheckIfDisposed();

        return m_splitNameFormat;
      }

      set
      {
        this.CheckIfDisposed();

        if(!Enum.IsDefined(typeof(SplitNameFormat), value))
          throw new ArgumentException("Unknown split name format value.", "SplitNameFormat");

        m_splitNameFormat = value;
      }
    }

    #endregion SplitNameFormat

    #region AllowSpanning

    public bool AllowSpanning
    {
      get
      {
        this.CheckIfDisposed();

        return m_allowSpanning;
      }

      set
      {
        // Only turning spanning on is license-checked; turning it off succeeds unless the handler
        // is disposed.
        if(value)
          Licenser.VerifyLicense(FeatureID.Spanning);

        this.CheckIfDisposed();

        m_allowSpanning = value;
      }
    }

    #endregion AllowSpanning

    #region CurrentZipFile

    public AbstractFile CurrentZipFile
    {
      get
      {
        this.CheckIfDisposed();

        // ChangeDisk and OpenWrite move this to other parts, and Flush sets it back to the final
        // archive file.
        return m_currentFile;
      }
    }

    #endregion CurrentZipFile

    #region CurrentDiskNumber

    public uint CurrentDiskNumber
    {
      get
      {
        this.CheckIfDisposed();

        return m_currentDisk;
      }
    }

    #endregion CurrentDiskNumber

    #region LastZipFile

    public AbstractFile LastZipFile
    {
      get
      {
        this.CheckIfDisposed();

        return m_zipFile;
      }
    }

    #endregion LastZipFile

    #region LastDiskNumber

    public uint LastDiskNumber
    {
      get
      {
        this.CheckIfDisposed();

        // uint.MaxValue marks an unknown disk count before any end header is read or written;
        // CanSplit, Flush and ChangeDisk through GetSplitFile all test for it.
        if(m_endHeader == null)
          return uint.MaxValue;

        return m_endHeader.DiskNumber;
      }
    }

    #endregion LastDiskNumber

    #region AvailableExtraHeaders

    private static ExtraHeaderList mg_availableExtraHeaders;

    public static ExtraHeaderList AvailableExtraHeaders
    {
      get
      {
        // Shared list of every supported extra header, filled once in the static constructor.
        return mg_availableExtraHeaders;
      }
    }

    #endregion AvailableExtraHeaders

    #region DefaultExtraHeaders

    public static ExtraHeaderList DefaultExtraHeaders
    {
      get
      {
        // The list is shared by all handlers, so clearing it removes the defaults for every
        // archive.
        if(mg_defaultExtraHeaders.Count > 0 && !Licenser.AllowExtraHeaders)
        {
          // This will only run once. Unless the license gets changed afterwards.
          mg_defaultExtraHeaders.Clear();
        }

        return mg_defaultExtraHeaders;
      }
    }

    #endregion DefaultExtraHeaders

    /// <summary>
    /// These methods forward to the base AddReference and ReleaseReference, which are counted apart
    /// from m_referenceCount used by the handler table.
    /// </summary>
    public void AddRef(FileSystemEventsSession session)
    {
      this.AddReference();
    }

    public void AddRefModify(FileSystemEventsSession session)
    {
      this.AddRef(session);
    }

    public void AddRefStream(FileSystemEventsSession session)
    {
      this.AddRef(session);
    }

    public void Release(FileSystemEventsSession session)
    {
      this.ReleaseReference();
    }

    public void ReleaseModify(FileSystemEventsSession session)
    {
      this.Release(session);
    }


    public void ReleaseStream(FileSystemEventsSession session, Stream stream)
    {
      this.Release(session);
    }

    #region Constructors/Destructors/Dispose

    /// <summary>
    /// Private so that handlers come only from GetZipHandler, which registers them in the table;
    /// the keyed file and the current part both start as zipFile, and the active naming is the one
    /// deduced from neighbouring files.
    /// </summary>
    private ZipHandler(FileSystemEventsSession session,
                        AbstractFile zipFile,
                        SplitNameFormat splitNameFormat)
      : base(zipFile)
    {
      if(zipFile == null)
        throw new ArgumentNullException("zipFile");

      m_zipFile = zipFile;
      m_currentFile = zipFile;
      m_tempFolder = ZipHandler.mg_defaultTempFolder;
      m_activeSplitNameFormat = splitNameFormat;
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~ZipHandler()
    {
      this.Dispose(false);
    }

    /// <summary>
    /// ClearSfxPrefix runs on both paths to unhook the prefix's Changed event, while the cached and
    /// busy streams are closed only when disposing, since a finalizer must not use other managed
    /// objects; afterwards every member guarded by CheckIfDisposed throws.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if(!m_disposed)
      {
        {
          this.ClearSfxPrefix();

          if(disposing)
          {
            foreach(Stream cachedStream in m_cachedStreams)
              cachedStream.Close();
            foreach(Stream busyStream in m_busyStreams)
              busyStream.Close();
          }

          m_cachedStreams = null;
          m_busyStreams = null;

          m_cachedFile = null;

          m_endHeader = null;
          m_disposed = true;
        }
      }
    }

    private void CheckIfDisposed()
    {
      if(m_disposed)
      {
        throw new ObjectDisposedException("ZipHandler", "Cannot access a disposed object.");
      }
    }

    #endregion Constructors/Destructors/Dispose

    public void Flush(FileSystemEventsSession session,
                       Stream stream)
    {
      // Writes the central directory and end headers through stream, then settles which file now
      // holds the archive and removes parts the new archive no longer needs.
      this.CheckIfDisposed();

      ZipEventsSession zipSession = session as ZipEventsSession;

      try
      {
        this.MoveFilesToKeep(session);

        // Disk count of the archive before writing, used afterwards to find old parts past the new
        // end; it is uint.MaxValue for a new archive.
        uint finalDiskNumber = this.LastDiskNumber;
        SplitNameFormat savedFormat = m_activeSplitNameFormat;
        // Writing uses the configured naming, while the previous active naming is kept to locate
        // old parts for deletion.
        m_activeSplitNameFormat = m_splitNameFormat;

        BinaryWriter writer = new BinaryWriter(stream);
        try
        {
          this.WriteZipToStream(session, writer);
        }
        finally
        {
          // Closing the writer also closes stream.
          writer.Close();
        }

        // In the two formats whose parts are named name.z01 or name.zip.z01, the last part carries
        // the main archive name, so the freshly written current file is moved over it; in the
        // other formats the table is re-keyed to the current file, which becomes the keyed and
        // main file.
        if(this.SplitNameFormat == SplitNameFormat.PkZip ||
            this.SplitNameFormat == SplitNameFormat.WinZip)
        {
          m_currentFile.MoveTo(m_zipFile, true);
          m_currentFile = m_zipFile;
        }
        else
        {
          ZipHandler.UpdateZipHandlerKey(this, m_zipFile, m_currentFile);
          m_zipFile = m_currentFile;
          this.MainFile = m_currentFile;
        }

        // If the archive shrank, old trailing parts are deleted: a previous last disk of 4 and a
        // new last disk of 2 delete disks 3 and 4. Each is found through ChangeDisk under the old
        // naming, and failures are swallowed so a missing part does not abort the flush.
        if(this.LastDiskNumber < finalDiskNumber && finalDiskNumber != uint.MaxValue)
        {
          m_activeSplitNameFormat = savedFormat;
          try
          {
            for(uint diskNumber = this.LastDiskNumber + 1; diskNumber <= finalDiskNumber; ++diskNumber)
            {
              this.ChangeDisk(zipSession, diskNumber, DiskRequiredReason.Deleting);
              try
              {
                m_currentFile.Delete();
              }
              catch
              {
              }
            }
          }
          catch
          {
          }
          finally
          {
            // The configured naming is restored whether or not deletion succeeded.
            m_activeSplitNameFormat = m_splitNameFormat;
          }
        }
      }
      catch(FileSystemIOException ex)
      {
        // I/O failures are rethrown as ZipIOException naming the archive file.
        throw new ZipIOException(m_zipFile, ex);
      }
      catch(IOException ex)
      {
        throw new ZipIOException(m_zipFile, ex);
      }
    }

    protected override void ResetContents()
    {
      // The end header, current disk and prefix are forgotten before the base clears item state,
      // so nothing from the old contents survives.
      m_endHeader = null;
      m_currentDisk = uint.MaxValue;

      this.ClearSfxPrefix();

      base.ResetContents();
    }

    private static SplitNameFormat DeduceSplitNameFormat(ref AbstractFile zipFile)
    {
      // Guesses the split naming from files beside zipFile and may redirect zipFile to another
      // part. For archive.zip, an existing archive.z01 gives one format and archive.zip.z01
      // another; if only archive.z02 exists, a third format is returned. Extensions shorter than
      // two characters give None.
      string name = Path.GetFileNameWithoutExtension(zipFile.Name);
      string ext = Path.GetExtension(zipFile.Name);

      if(ext.Length > 1)
      {
        AbstractFolder containingDir = zipFile.ParentFolder;

        // Looking for WinZip zipfile.z01
        if(containingDir.GetFile(name + ext.Substring(0, 2) + "01").Exists)
          return SplitNameFormat.WinZip;

        // Looking for PkZip zipfile.zip.z01
        if(containingDir.GetFile(zipFile.Name + ext.Substring(0, 2) + "01").Exists)
          return SplitNameFormat.PkZip;

        // Looking for Xceed zipfile.zip with zipfile.z02, zipfile.z03 ...
        AbstractFile possibleSplitZip2 = containingDir.GetFile(name + ext.Substring(0, 2) + "02");
        if(possibleSplitZip2.Exists)
        {
          // The flag stays true unless the text after the first two extension characters parses as
          // a number, as for a part name like archive.z02, in which case zipFile is left as given.
          bool pkzip = true;
          try
          {
            int.Parse(ext.Substring(2));
            pkzip = false;
          }
          catch { }

          if(pkzip)
          {
            AbstractFile[] candidates = containingDir.GetFiles(false,
                name + ext.Substring(0, 2) + "*");
            int tmpi = 2;
            AbstractFile tmpfile = possibleSplitZip2;

            // Keeps the highest-numbered sibling. With archive.z02 and archive.z03 present, 03
            // parses as 3 and wins, while archive.zip yields ip, fails to parse and is skipped, so
            // zipFile ends up as archive.z03.
            foreach(AbstractFile candidate in candidates)
            {
              try
              {
                int num = int.Parse(candidate.Name.Substring(name.Length + 2));
                if(num > tmpi)
                {
                  tmpi = num;
                  tmpfile = candidate;
                }
              }
              catch { }
            }

            zipFile = tmpfile;
          }

          return SplitNameFormat.XceedZipActiveX;
        }
      }

      return SplitNameFormat.None;
    }

    internal EndHeader ReadEndHeader(BinaryReader reader, ZipStream stream)
    {
      // Reads the end header from the tail of stream and, when the record calls for Zip64, follows
      // the locator to the Zip64 end header; the result is kept in m_endHeader and the current
      // disk is set to its disk number.
      this.CheckIfDisposed();

      if(reader == null)
        throw new ArgumentNullException("reader");
      if(stream == null)
        throw new ArgumentNullException("stream");
      if(!stream.CanRead)
        throw new ArgumentException("The stream must be readable.", "stream");
      if(!stream.CanSeek)
        throw new ArgumentException("The stream must be seekable.", "stream");

      try
      {
        // The signature search starts at the end of the stream and runs backward.
        stream.Seek(0, SeekOrigin.End);

        StreamSearcher searcher = new StreamSearcher(stream);

        if(!searcher.ReverseFind(0x06054b50))
          throw new InvalidZipStructureException("The zip end header signature could not be found in the zip file.", m_zipFile);

        m_endHeader = new EndHeader(reader);
        m_currentDisk = m_endHeader.DiskNumber;

        if(m_endHeader.Zip64Format)
        {
          Licenser.VerifyLicense(FeatureID.Zip64);

          // If no Zip64 locator is found, the header stays as read and no error is raised.
          if(searcher.ReverseFind(0x07064b50, true))
          {
            // WARNING: After this call, we are not positionned where we were.
            m_endHeader.ReadZip64EndLocator(reader);

            if(m_endHeader.Zip64Format)
            {
              // The Zip64 end header can sit on another part, in which case the stream switches
              // disks before seeking.
              if(m_endHeader.DiskNumber != m_endHeader.Zip64EndHeaderDiskNumber)
                stream.ChangeDisk(m_endHeader.Zip64EndHeaderDiskNumber, DiskRequiredReason.Reading);

              stream.Seek(m_endHeader.Zip64EndHeaderOffset, SeekOrigin.Begin);
              // The four bytes at the recorded offset must be the Zip64 end header signature; a
              // short read or a mismatch is reported as a corrupt structure.
              byte[] buffer = reader.ReadBytes(4);
              if(buffer.Length != 4)
                throw new InvalidZipStructureException("Could not find a Zip64 End Header where one was expected.", m_zipFile);

              int signature = BitConverter.ToInt32(buffer, 0);
              if(signature != 0x06064b50)
                throw new InvalidZipStructureException("Could not find a Zip64 End Header where one was expected.", m_zipFile);

              m_endHeader.ReadZip64EndHeader(reader);
            }
          }
        }

        return m_endHeader;
      }
      catch(FileSystemIOException ex)
      {
        throw new ZipIOException(m_zipFile, ex);
      }
      catch(IOException ex)
      {
        throw new ZipIOException(m_zipFile, ex);
      }
    }

    protected override StorageItemHandler CreateItemHandler(StorageItem item)
    {
      return new ZipItemHandler(this, (ItemHeader)item);
    }

    protected override StorageItemHandler CreateItemHandler(string fullName,
                                                             bool exists)
    {
      return new ZipItemHandler(this, fullName, exists);
    }

    protected override StorageItemHandler CreateRootItemHandler()
    {
      // The root item handler is named with a single backslash.
      return new ZipItemHandler(this, "\\");
    }

    protected override Storage CreateStorage(AbstractFile file)
    {
      return new ZipStorage(this, file);
    }

    public override void RenameItem(StorageItemHandler itemHandler,
                                     string currentFullName,
                                     string newFullName)
    {
      base.RenameItem(itemHandler, currentFullName, newFullName);
    }

    protected override Stream OnPreparingRefreshStream(FileSystemEventsSession session,
                                                        FileShare share,
                                                        Stream stream)
    {
      stream = base.OnPreparingRefreshStream(session, share, stream);

      // The base refresh stream is wrapped in a ZipRefreshStream tied to the main storage, and the
      // BinaryReader sits over that wrapper so headers are read through it.
      ZipRefreshStream refreshStream = new ZipRefreshStream(session, (ZipStorage)this.MainStorage, stream, false);
      refreshStream.BinaryReader = new BinaryReader(refreshStream);

      return refreshStream;
    }

    public override bool CanSplit
    {
      get
      {
        // Splitting is possible with a positive split size, with spanning allowed, or when the
        // existing archive already spans parts; LastDiskNumber 2, for example, means three parts,
        // and the unknown value uint.MaxValue does not count.
        return m_splitSize > 0 || m_allowSpanning || (this.LastDiskNumber > 0 && this.LastDiskNumber != uint.MaxValue);
      }
    }

    private void MoveFilesToKeep(FileSystemEventsSession session)
    {
      ZipEventsSession zipSession = session as ZipEventsSession;
      // All items are walked for a byte total only when the events ask for byte progression.
      if(zipSession != null && zipSession.Events.WantsGatheringZipContentByteProgression)
      {
        zipSession.InitializeTotalBytes(this.CountBytesToKeep());
      }
    }

    private long CountBytesToKeep()
    {
      long bytes = 0;

      foreach(ZipItemHandler itemHandler in this.ItemHandlers)
      {
        // Compressed sizes of existing files are summed; folders are skipped.
        if(itemHandler.Exists && !itemHandler.IsFolder)
          bytes += itemHandler.CompressedSize;
      }

      return bytes;
    }

    private void WriteZipToStream(FileSystemEventsSession session,
                                   BinaryWriter writer)
    {
      this.CheckIfDisposed();

      if(writer == null)
        throw new ArgumentNullException("writer");

      // The folder, file and size totals start from zero on every write.
      m_folderCount = 0;
      m_fileCount = 0;
      m_compressedSizeTotal = 0;
      m_uncompressedSizeTotal = 0;

      ZipEventsSession zipSession = session as ZipEventsSession;

      try
      {
        if(zipSession != null)
        {
          long totalItems = 0;
          long totalBytes = 0;
          // Progress totals include files and persistent folders, matching what
          // WriteCentralDirectory writes.
          this.CalculateTotals(ref totalItems, ref totalBytes);

          zipSession.InitializeTotalItems(totalItems);
          zipSession.InitializeTotalBytes(totalBytes);
        }

        if(this.AllowSpanning || this.SplitSize > 0)
        {
          // A four-byte marker is written first whenever spanning or splitting is requested.
          writer.Write(0x08074b50);
        }

        if(zipSession != null)
        {
          zipSession.OnBuildingZipItemCompletion();
        }

        // Write CentralDirectories

        if(m_endHeader == null)
        {
          // For a new archive with no end header yet, one is built from the cached header holding
          // any comment, and writing starts on disk 0.
          m_endHeader = new EndHeader(m_cachedEndHeader);
          m_cachedEndHeader = null;

          m_currentDisk = 0;
        }

        // The central directory fields are zeroed before WriteCentralDirectory, which hands
        // m_endHeader to each item's WriteCentralHeader.
        m_endHeader.CentralDirectoryOffset = 0;
        m_endHeader.CentralDirectorySize = 0;
        m_endHeader.CentralDiskNumber = 0;
        m_endHeader.CentralHeadersCurrentDisk = 0;
        m_endHeader.CentralHeadersTotal = 0;

        this.WriteCentralDirectory(writer);

        Stream stream = writer.BaseStream;

        // Writing the directory may have moved into later parts, so the disk number is taken after
        // it.
        m_endHeader.DiskNumber = this.CurrentDiskNumber;

        if(m_endHeader.Zip64Format)
        {
          Licenser.VerifyLicense(FeatureID.Zip64);

          m_endHeader.Zip64EndHeaderDiskNumber = this.CurrentDiskNumber;
          // The disk and offset are recorded before writing, so a change in CurrentDiskNumber
          // afterwards shows the write crossed a part boundary.
          m_endHeader.Zip64EndHeaderOffset = stream.Position;

          m_endHeader.WriteZip64EndHeader(stream);

          // On a crossing, the record is written again from offset 0 of the new part with its
          // offset and per-disk count zeroed; it must end at the same position on the same disk,
          // otherwise an internal exception is thrown.
          if(m_endHeader.Zip64EndHeaderDiskNumber != this.CurrentDiskNumber)
          {
            // The Zip64 End Header was split between 2 disk. We need to write it again on the current DiskFile
            m_endHeader.Zip64EndHeaderDiskNumber = this.CurrentDiskNumber;
            m_endHeader.CentralHeadersCurrentDisk = 0;
            m_endHeader.Zip64EndHeaderOffset = 0;

            long currentPosition = writer.BaseStream.Position;
            writer.Seek(0, SeekOrigin.Begin);

            m_endHeader.WriteZip64EndHeader(stream);

            if(m_endHeader.Zip64EndHeaderDiskNumber != this.CurrentDiskNumber ||
               stream.Position != currentPosition)
            {
              throw new FileSystemInternalException("The Zip64 ending header spanned on the last disk and could not be rewritten to the same position.");
            }
          }
        }

        // The regular end header follows the same pattern: record disk and offset, write, and
        // rewrite at offset 0 if the write crossed into a new part.
        m_endHeader.DiskNumber = this.CurrentDiskNumber;
        m_endHeader.Offset = stream.Position;


        m_endHeader.WriteToStream(stream);

        if(m_endHeader.DiskNumber != this.CurrentDiskNumber)
        {
          // The End Header was split between 2 disk. We need to write it again on the current DiskFile
          m_endHeader.DiskNumber = this.CurrentDiskNumber;
          m_endHeader.CentralHeadersCurrentDisk = 0;
          m_endHeader.Offset = 0;

          long currentPosition = writer.BaseStream.Position;
          writer.Seek(0, SeekOrigin.Begin);

          m_endHeader.WriteToStream(stream);

          if(m_endHeader.DiskNumber != this.CurrentDiskNumber ||
             stream.Position != currentPosition)
          {
            throw new FileSystemInternalException("The ending header spanned on the last disk and could not be rewritten to the same position.");
          }
        }
      }
      catch(FileSystemIOException ex)
      {
        throw new ZipIOException(m_zipFile, ex);
      }
      catch(IOException ex)
      {
        throw new ZipIOException(m_zipFile, ex);
      }
    }

    private void CalculateTotals(ref long totalItems,
                                  ref long totalBytes)
    {
      // Counts existing files and persistent folders and adds up their compressed sizes; items
      // that no longer exist and non-persistent folders are left out.
      foreach(ZipItemHandler handler in this.ItemHandlers)
      {
        if(handler.Exists)
        {
          if(!handler.IsFolder || handler.FolderPersistent)
          {
            ++totalItems;
            totalBytes += handler.CompressedSize;
          }
        }
      }
    }

    private void WriteCentralDirectory(BinaryWriter writer)
    {
      if(writer == null)
        throw new ArgumentNullException("writer");

      // Only existing files and persistent folders get a central header, written in ItemHandlers
      // order.
      foreach(ZipItemHandler handler in this.ItemHandlers)
      {
        if(handler != null && handler.Exists)
        {
          if(!handler.IsFolder || handler.FolderPersistent)
          {
            handler.WriteCentralHeader(writer.BaseStream, m_endHeader);
          }
        }
      }
    }

    private void WriteSfxPrefix(IZipStream zipStream, Stream stream)
    {
      // Writes any prefix bytes with AllowBreak turned off on the zip stream; finally sets it back
      // to true even when writing throws.
      if(zipStream == null)
        throw new ArgumentNullException("zipStream");
      if(stream == null)
        throw new ArgumentNullException("stream");
      if(!stream.CanWrite)
        throw new ArgumentException("The stream must be writable.", "stream");

      // With no prefix this returns without writing, after the argument checks have run.
      if(m_sfxPrefix == null)
        return;

      zipStream.AllowBreak = false;

      try
      {
        m_sfxPrefix.WriteSfxPrefix(stream);
      }
      finally
      {
        zipStream.AllowBreak = true;
      }
    }

    private void ClearSfxPrefix()
    {
      // The Changed handler is unhooked before the prefix is dropped, so a detached prefix no
      // longer triggers updates; the prefix item stays allocated but is marked Discarded.
      INotifyChanges oldPrefix = m_sfxPrefix;
      if(oldPrefix != null)
      {
        oldPrefix.Changed -= new ChangedEventHandler(this.SfxPrefixChanged);
      }

      m_sfxPrefix = null;

      if(m_sfxPrefixStorageItem != null)
      {
        m_sfxPrefixStorageItem.State = StorageItemState.Discarded;
      }
    }

    internal void SetSfxPrefix(SfxPrefix prefix)
    {
      // Hooks Changed on the new prefix and creates the prefix item on first use; the SfxPrefix
      // setter calls ClearSfxPrefix first so the old prefix does not stay hooked.
      INotifyChanges oldPrefix = prefix;
      if(oldPrefix != null)
      {
        oldPrefix.Changed += new ChangedEventHandler(this.SfxPrefixChanged);
      }

      m_sfxPrefix = prefix;

      if(prefix != null && m_sfxPrefixStorageItem == null)
      {
        m_sfxPrefixStorageItem = new SfxPrefixStorageItem(this);
      }
    }

    private void SfxPrefixChanged(object sender, EventArgs e)
    {
      // Any change to the hooked prefix marks its item NeedUpdate and asks storage to rewrite it;
      // the item exists because SetSfxPrefix creates it in the same call that hooks a non-null
      // prefix.
      FileSystemEvents emptyEvents = FileSystemEvents.Empty;
      FileSystemEventsSession session = emptyEvents.CreateSession(this, null);
      this.AddReference();
      try
      {
        m_sfxPrefixStorageItem.State = StorageItemState.NeedUpdate;

        this.MainStorage.RequiresUpdate(m_sfxPrefixStorageItem);
      }
      finally
      {
        this.ReleaseReference(session);
      }
    }

    public void ChangeDisk(ZipEventsSession session, uint diskNumber, DiskRequiredReason reason)
    {
      // Makes diskNumber the current part by asking the session, through a disk-required event,
      // which file to use; streams cannot be opened while this runs.
      this.PreventStreams();

      try
      {
        // The default action is Fail unless a split naming is active or disk 0 is being updated,
        // so a plain archive that needs another disk fails unless an event handler overrides the
        // action.
        DiskRequiredAction defaultAction = DiskRequiredAction.Fail;
        if(m_activeSplitNameFormat != SplitNameFormat.None || (reason == DiskRequiredReason.Updating && this.CurrentDiskNumber == 0))
        {
          defaultAction = DiskRequiredAction.Continue;
        }

        // The proposed file comes from GetSplitFile, and the event gets a 1-based number, so disk
        // 0 is reported as 1; the checked cast throws if that number exceeds int.MaxValue.
        DiskRequiredEventArgs eventArgs = new DiskRequiredEventArgs(reason,
                                                                     this.GetSplitFile(this.LastZipFile,
                                                                                        this.LastDiskNumber,
                                                                                        diskNumber,
                                                                                        m_activeSplitNameFormat),
                                                                     checked((int)(diskNumber + 1)), this.SplitSize, defaultAction);

        while(true)
        {
          // Without a session the default action stands, so Fail throws at once.
          if(session != null)
            session.OnDiskRequired(eventArgs);

          if(eventArgs.Action == DiskRequiredAction.Fail)
          {
            throw new ZipIOException("The required disk was not inserted or the required zip file part was not provided.");
          }

          // The event handler may change the split size used for the remaining parts.
          if(eventArgs.SplitSize != m_splitSize)
          {
            m_splitSize = eventArgs.SplitSize;
          }

          // Writing and deleting accept any file, but reading needs one that exists. A missing
          // file forces the action to Fail and the event is raised again, so the handler must
          // supply another file or the loop throws.
          if(reason != DiskRequiredReason.Reading || eventArgs.ZipFile.Exists)
          {
            m_currentFile = eventArgs.ZipFile;
            this.MainFile = eventArgs.ZipFile;
            m_currentDisk = diskNumber;

            return;
          }

          eventArgs.Action = DiskRequiredAction.Fail;
        }
      }
      finally
      {
        // Streams are allowed again on every exit, including a throw.
        this.AllowStreams(reason == DiskRequiredReason.Reading);
      }
    }

    public ZipItemHandlerToken GetItemToken(string fullName)
    {
      // The as cast hands null to the token when the item found is not a ZipItemHandler.
      return new ZipItemHandlerToken(this.GetItem(fullName, false) as ZipItemHandler);
    }

    /// <summary>
    /// m_cachedFile is the in-memory copy PrepareForReading makes of a non-seekable archive; while
    /// it is set, RawOpenRead opens it instead of the current part.
    /// </summary>
    private AbstractFile m_cachedFile;

    private AbstractFile m_currentFile;
    /// <summary>
    /// uint.MaxValue means no disk is current yet.
    /// </summary>
    private uint m_currentDisk = uint.MaxValue;

    public static Exception PrepareException(Exception exception,
                                              FileSystemItem item,
                                              AbstractFile zipFile)
    {
      // Decides how an exception from a zip operation is surfaced: a null result means no
      // replacement was built, otherwise the returned exception wraps the original.
      FileSystemException fsException;
      // File-system exceptions are kept as they are, with only a missing ZipFile on a
      // ZipException, or a missing Item on the others, filled in.
      if((fsException = exception as FileSystemException) != null)
      {
        ZipException zipException;
        if((zipException = exception as ZipException) != null)
        {
          if(zipException.ZipFile == null)
            zipException.ZipFile = zipFile;
        }
        else if(fsException.Item == null)
          fsException.Item = item;

        return null;
      }

      // Convert NotSupportedException to FileSystemNotSupportedException
      if(exception is NotSupportedException)
      {
        return new FileSystemNotSupportedException(item, exception);
      }

      // Exceptions that ExceptionFilter counts as public pass through unchanged; every other one
      // becomes a FileSystemInternalException for item.
      if(ExceptionFilter.IsPublicException(exception))
        return null;

      return new FileSystemInternalException(item, exception);
    }

    /// <summary>
    /// Every new handler starts with this shared folder on the system temporary path as
    /// m_tempFolder.
    /// </summary>
    private static Xceed.FileSystem.AbstractFolder mg_defaultTempFolder = new Xceed.FileSystem.DiskFolder(Path.GetTempPath());
    private Xceed.FileSystem.AbstractFolder m_tempFolder;

    // We suppose there is only one ZipHandler per file but multiple filesystems will come to this single handler.
    // Each filesystem will be called back with FileSystemEvents and ZipEvents when necessary (eg: to request
    // a new volume when handling split archives.

    public static Xceed.Zip.ZipHandler GetZipHandler(Xceed.FileSystem.FileSystemEventsSession session,
                                                      Xceed.FileSystem.AbstractFile zipFile)
    {
      if(zipFile == null)
        throw new ArgumentNullException("zipFile");

      // Deduction runs before the lookup and may replace zipFile with the highest-numbered part,
      // which then becomes the table key.
      SplitNameFormat splitNameFormat = ZipHandler.DeduceSplitNameFormat(ref zipFile);

      lock(mg_zipHandlerTable.SyncRoot)
      {
        object zipFileKey = zipFile;
        // An existing handler for the key gains a reference and is shared; each such caller owes
        // one release through RemoveZipHandler.
        if(mg_zipHandlerTable.Contains(zipFileKey))
        {
          Xceed.Zip.ZipHandler handler = (Xceed.Zip.ZipHandler)mg_zipHandlerTable[zipFileKey];

          handler.AddHandlerReference();

          return handler;
        }

        // A new handler starts with one reference and is registered before Refresh reads the
        // archive; all of this happens under the lock, so concurrent callers wait until the read
        // ends.
        Xceed.Zip.ZipHandler newHandler = new Xceed.Zip.ZipHandler(session, zipFile, splitNameFormat);

        mg_zipHandlerTable.Add(zipFileKey, newHandler);

        try
        {
          newHandler.Refresh(session);
        }
        catch
        {
          // If reading fails, the entry is removed and the handler disposed, so a broken archive
          // leaves nothing in the table.
          mg_zipHandlerTable.Remove(zipFileKey);
          newHandler.Dispose();
          throw;
        }

        return newHandler;
      }
    }

    // We suppose there is only one ZipHandler per file but multiple filesystems will come to this single handler.
    // Each filesystem will be called back with FileSystemEvents and ZipEvents when necessary (eg: to request
    // a new volume when handling split archives.

    public static Xceed.Zip.ZipHandler GetZipHandler(Xceed.Zip.ZipHandler handler)
    {
      if(handler == null)
        throw new ArgumentNullException("handler");

      // Adds a reference to a handler that must still be registered under its LastZipFile.
      object zipFileKey = handler.LastZipFile;
      lock(mg_zipHandlerTable.SyncRoot)
      {
        if(!mg_zipHandlerTable.Contains(zipFileKey))
          throw new FileSystemInternalException("Missing ZipHandler in main table.");

        handler.AddHandlerReference();

        return handler;
      }
    }

    public static void UpdateZipHandlerKey(Xceed.Zip.ZipHandler handler,
                                             Xceed.FileSystem.AbstractFile oldZipFile,
                                             Xceed.FileSystem.AbstractFile newZipFile)
    {
      if(handler == null)
        throw new ArgumentNullException("handler");
      if(oldZipFile == null)
        throw new ArgumentNullException("oldZipFile");
      if(newZipFile == null)
        throw new ArgumentNullException("newZipFile");

      object oldZipFileKey = oldZipFile;
      lock(mg_zipHandlerTable.SyncRoot)
      {
        // Re-keying requires the old key to map to this very handler; the entry is then moved to
        // newZipFile.
        if(!mg_zipHandlerTable.Contains(oldZipFileKey))
          throw new FileSystemInternalException("Missing ZipHandler in main table.");

        Xceed.Zip.ZipHandler currentHandler = (Xceed.Zip.ZipHandler)mg_zipHandlerTable[oldZipFileKey];
        if(currentHandler != handler)
          throw new FileSystemInternalException("Invalid ZipHandler in main table.");

        mg_zipHandlerTable.Remove(oldZipFileKey);

        object newZipFileKey = newZipFile;
        mg_zipHandlerTable.Add(newZipFileKey, handler);
      }
    }

    public static void RemoveZipHandler(Xceed.Zip.ZipHandler handler)
    {
      if(handler == null)
        throw new ArgumentNullException("handler");

      // A disposed handler is ignored, so a removal after the last reference has been dropped does
      // nothing.
      if(handler.m_disposed)
        return;

      object oldZipFileKey = handler.LastZipFile;
      lock(mg_zipHandlerTable.SyncRoot)
      {
        if(!mg_zipHandlerTable.Contains(oldZipFileKey))
          throw new FileSystemInternalException("Missing ZipHandler in main table.");

        Xceed.Zip.ZipHandler currentHandler = (Xceed.Zip.ZipHandler)mg_zipHandlerTable[oldZipFileKey];
        if(currentHandler != handler)
          throw new FileSystemInternalException("Invalid ZipHandler in main table.");

        // Only the release that brings the count to zero removes and disposes the handler; earlier
        // releases just decrement it.
        if(handler.ReleaseHandlerReference())
        {
          mg_zipHandlerTable.Remove(oldZipFileKey);
          handler.Dispose();
        }
      }
    }

    public static void ClearZipHandlers()
    {
      if(mg_zipHandlerTable != null)
      {
        lock(mg_zipHandlerTable.SyncRoot)
        {
          // Disposes every registered handler regardless of its reference count, then empties the
          // table.
          foreach(ZipHandler handler in mg_zipHandlerTable.Values)
          {
            handler.Dispose();
          }
          mg_zipHandlerTable.Clear();
        }
      }
    }

    public static string GetParentFullName(string fullName)
    {
      try
      {
        // With a backslash separator, \a\b\ is trimmed to \a\b, whose directory \a gets the
        // separator back, giving \a\; an overlong path surfaces as FileSystemIOException.
        string parentFullName = Path.GetDirectoryName(fullName.TrimEnd(Path.DirectorySeparatorChar));
        return parentFullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      }
      catch(PathTooLongException ex)
      {
        throw new FileSystemIOException("The parent's full name is too long for item : " + fullName, null, ex);
      }
    }

    private int m_folderCount;
    private int m_fileCount;
    private long m_compressedSizeTotal;
    private long m_uncompressedSizeTotal;
    private Dirtiness m_dirty;
    private EndHeader m_endHeader;
    private EndHeader m_cachedEndHeader;

    private string m_defaultDecryptionPassword = string.Empty;
    private string m_defaultEncryptionPassword = string.Empty;
    private EncryptionMethod m_defaultEncryptionMethod = EncryptionMethod.Compatible;
    private int m_defaultEncryptionStrength = 256;

    private TextEncoding m_defaultTextEncoding;
    private UnicodeUsagePolicy m_defaultDefaultUnicodeUsagePolicy;

    private long m_splitSize;
    private SplitNameFormat m_splitNameFormat;
    /// <summary>
    /// m_activeSplitNameFormat is the naming used to locate parts right now; it starts as the
    /// deduced format and is set to m_splitNameFormat while writing.
    /// </summary>
    private SplitNameFormat m_activeSplitNameFormat;
    private bool m_allowSpanning;

    /// <summary>
    /// m_cachedStreams holds idle read streams ready for reuse, and m_busyStreams holds those
    /// handed out by RawOpenRead; Dispose closes both sets.
    /// </summary>
    private Stack<Stream> m_cachedStreams = new Stack<Stream>();
    private List<Stream> m_busyStreams = new List<Stream>();

    // The extra headers that are used by default by all new items
    private static ExtraHeaderList mg_defaultExtraHeaders;

    // Indicates if streams can be opened on the this handler or not
    // This is to handle the case when we create a new update zip
    // and progress is called. We do not want the streams to be reopened
    // since we should be done reading the zip file already
    private bool m_preventStreams;

    public void PreventStreams()
    {
      // PreventStreams and AllowStreams form a lock that cannot be nested: preventing twice, or
      // allowing while not prevented, throws FileSystemInternalException.
      if(m_preventStreams)
        throw new FileSystemInternalException("An attempt was made to lock the ZipHandler when it is already locked.");
      m_preventStreams = true;
    }

    public void AllowStreams(bool reading)
    {
      if(!m_preventStreams)
        throw new FileSystemInternalException("An attempt was made to unlock the ZipHandler when it is already unlocked.");

      try
      {
      }
      finally
      {
        m_preventStreams = false;
      }
    }

    public Stream RawOpenRead(
       FileSystemEventsSession session)
    {
      // The stream reference is taken first and released again if opening fails.
      this.AddRefStream(session);

      Stream s = null;
      try
      {
        // If there's no cached already open
        if(m_cachedStreams.Count == 0)
        {
          // Open the regular zip file associated with this handler
          if(m_cachedFile != null)
          {
            // Reads go to the in-memory copy when one exists.
            s = m_cachedFile.OpenRead(session.Events, session.UserData);
          }
          else
          {
            // Open the regular zip file associated with this handler
            s = this.CurrentZipFile.OpenRead(session.Events, session.UserData);
          }
        }
        else
        {
          // Pop an already open cached stream and rewind it
          s = m_cachedStreams.Pop();
          // A reused stream is rewound so each caller starts at the beginning.
          s.Seek(0, SeekOrigin.Begin);
        }
      }
      catch
      {
        // ReleaseStream receives s, which is still null if opening failed.
        this.ReleaseStream(session, s);
        throw;
      }

      // Add it to the list of busy/open streams
      m_busyStreams.Add(s);

      return s;
    }

    public void OnReadingCentralDirectory(Xceed.FileSystem.AbstractFile zipFile)
    {
      try
      {
        // Records the archive's size and write time as seen when its directory is read; errors are
        // swallowed so a file system lacking these values does not stop reading.
        m_lastSize = zipFile.Size;
        m_lastWriteTime = zipFile.LastWriteDateTime;
      }
      catch(Exception)
      {
        // Ignore
      }
    }

    public Xceed.FileSystem.AbstractFile OpenWrite(
       Xceed.FileSystem.FileSystemEventsSession session,
       Xceed.FileSystem.AbstractFile file,
       bool slave)
    {
      // Chooses the file that writing starts on and returns it; a slave caller always writes to
      // the file it passed in.
      bool firstWrite = (m_endHeader == null);

      if(firstWrite)
      {
        // On the first write, the cached header holding any comment becomes the end header, the
        // current disk becomes unknown, and the recorded size and time are reset to 0 and the
        // archive's write time.
        m_endHeader = new EndHeader(m_cachedEndHeader);
        m_cachedEndHeader = null;

        m_currentDisk = uint.MaxValue;

        // Initialize to the actual time and size
        try
        {
          m_lastSize = 0;
          m_lastWriteTime = m_zipFile.LastWriteDateTime;
        }
        catch(Exception)
        {
          // Ignore
        }
      }

      // Spanning is needed with a positive split size, or when the current disk is a known part
      // after the first.
      bool mustSpan = (this.SplitSize > 0) || (this.CurrentDiskNumber > 0 && this.CurrentDiskNumber != uint.MaxValue);

      // Each write works on a new EndHeader built from the current one.
      m_endHeader = new EndHeader(m_endHeader);
      // A non-slave spanning write asks through ChangeDisk for disk 0 under the configured naming;
      // otherwise file becomes disk 0 directly.
      if(!slave && mustSpan)
      {
        m_activeSplitNameFormat = m_splitNameFormat;
        ChangeDisk(session as ZipEventsSession, 0, DiskRequiredReason.Updating);
      }
      else
      {
        m_currentFile = file;
        m_currentDisk = 0;
      }

      return m_currentFile;
    }

    static ZipHandler()
    {
      // Seven extra headers are available, and four of them (Unicode, file times, UTF-8 file name
      // and UTF-8 comment) are used by default, leaving the extended time stamp, Zip64 and AES
      // ones opt-in; both lists share the same instances.
      mg_availableExtraHeaders = new ExtraHeaderList();
      mg_defaultExtraHeaders = new ExtraHeaderList();

      UnicodeExtraHeader unicodeHeader = new UnicodeExtraHeader();
      FileTimesExtraHeader fileTimesHeader = new FileTimesExtraHeader();
      ExtendedTimeStampExtraHeader timeHeader = new ExtendedTimeStampExtraHeader();
      Zip64ExtraHeader z64Header = new Zip64ExtraHeader();
      AesExtraHeader aesHeader = new AesExtraHeader();
      UTF8FilenameExtraHeader utf8FilenameHeader = new UTF8FilenameExtraHeader();
      UTF8CommentExtraHeader utf8CommentHeader = new UTF8CommentExtraHeader();

      mg_availableExtraHeaders.Add(unicodeHeader);
      mg_availableExtraHeaders.Add(fileTimesHeader);
      mg_availableExtraHeaders.Add(timeHeader);
      mg_availableExtraHeaders.Add(z64Header);
      mg_availableExtraHeaders.Add(aesHeader);
      mg_availableExtraHeaders.Add(utf8FilenameHeader);
      mg_availableExtraHeaders.Add(utf8CommentHeader);

      mg_defaultExtraHeaders.Add(unicodeHeader);
      mg_defaultExtraHeaders.Add(fileTimesHeader);
      mg_defaultExtraHeaders.Add(utf8FilenameHeader);
      mg_defaultExtraHeaders.Add(utf8CommentHeader);
    }

    private void AddHandlerReference()
    {
      // checked makes an overflowing count throw instead of wrapping.
      checked
      {
        ++m_referenceCount;
      }
    }

    private bool ReleaseHandlerReference()
    {
      // Releasing at zero throws; the result is true when this release brought the count to zero.
      if(m_referenceCount == 0)
        throw new FileSystemInternalException("Invalid ZipHandler reference count.");

      checked
      {
        return --m_referenceCount == 0;
      }
    }

    private AbstractFile GetSplitFile(AbstractFile zipFile, uint lastDiskNumber, uint currentDiskNumber, SplitNameFormat splitNameFormat)
    {
      // Maps a 0-based disk number to a part file; a missing or one-character extension becomes
      // .zip. Both numbers are made 1-based, and the unknown uint.MaxValue wraps to 0, which the
      // lastDiskNumber test skips. For archive.zip and disk 2, most formats give archive.z03 and
      // the name.zip.z01 style gives archive.zip.z03, or archive.zip.100 beyond 99. The last disk
      // keeps the archive name in the two name.z01 styles, and the third format names disk 0
      // archive.zip.
      if(splitNameFormat == SplitNameFormat.None)
        return zipFile;

      string rootName = Path.GetFileNameWithoutExtension(zipFile.Name);
      string ext = Path.GetExtension(zipFile.Name);
      if(ext == null || ext.Length < 2)
      {
        ext = ".zip";
      }

      ++currentDiskNumber;
      ++lastDiskNumber;

      if(currentDiskNumber == 1 && splitNameFormat == SplitNameFormat.XceedZipActiveX)
      {
        rootName += ".zip";
      }
      else
      {
        if(lastDiskNumber != 0 && currentDiskNumber == lastDiskNumber)
        {
          if(splitNameFormat == SplitNameFormat.PkZip || splitNameFormat == SplitNameFormat.WinZip)
          {
            return zipFile;
          }
        }

        // Reproduce PkZip behaviour for files assigned to volumes greater than 99
        if(splitNameFormat == SplitNameFormat.PkZip)
        {
          if(currentDiskNumber > 99)
          {
            rootName += ext + "." + currentDiskNumber.ToString("D2");
          }
          else
          {
            rootName += ext + ext.Substring(0, 2) + currentDiskNumber.ToString("D2");
          }
        }
        else
        {
          rootName += ext.Substring(0, 2) + currentDiskNumber.ToString("D2");
        }
      }

      return zipFile.ParentFolder.GetFile(rootName);
    }

    private void PrepareForReading()
    {
      // If there is no cached file available, we will look
      // at how many streams we currently have open.

      // If we have no streams, or more than one streams,
      // then we can't cache the file cause we can't determine
      // which stream to use for the file. If we have one
      // stream, we assume it is valid for the existance
      // of a temp file.

      if(m_cachedFile == null)
      {
        // Afterwards, exactly one seekable stream for the archive has been pushed: either the
        // taken or opened stream itself, or, when it cannot seek, a reader on a MemoryFile holding
        // a full copy of it.
        Stream s = null;
        if(m_cachedStreams.Count == 1)
        {
          // The active stream will be used for the temp file
          s = m_cachedStreams.Pop();
        }
        else
        {
          // No active stream, let's open a file and keep it to be reused for reading by this ZipHandler
          s = this.CurrentZipFile.OpenRead();
        }

        if(s.CanSeek)
        {
          m_cachedStreams.Push(s);
        }
        else
        {
          Stream tempStream = null;
          try
          {
            m_cachedFile = new Xceed.FileSystem.MemoryFile();

            m_cachedFile.Create();
            tempStream = m_cachedFile.OpenWrite(true);

            if(!tempStream.CanSeek)
              throw new FileSystemNotSupportedException("Files created in the TempFolder must provide seekable streams.",
                  this.TempFolder);

            StreamCopy.Copy(s,
                             tempStream,
                             -1);

            tempStream.Close();

            // reopen the temp file for reading
            tempStream = m_cachedFile.OpenRead();
            m_cachedStreams.Push(tempStream);
          }
          catch
          {
            // On failure the partial copy is closed and deleted and m_cachedFile is cleared, so a
            // later call starts again from the source.
            if(tempStream != null)
              tempStream.Close();

            if(m_cachedFile != null)
            {
              if(m_cachedFile.Exists)
              {
                m_cachedFile.Delete();
              }

              m_cachedFile = null;
            }

            throw;
          }
          finally
          {
            // The source stream is closed on every path once copied, because readers use the copy
            // from then on.
            s.Close();
          }
        }
      }
      else
      {
        // With a copy already in memory, another reader on it is added to the cache.
        Stream s = m_cachedFile.OpenRead();
        m_cachedStreams.Push(s);
      }
    }
  };

  #endregion ZipHandler
}
