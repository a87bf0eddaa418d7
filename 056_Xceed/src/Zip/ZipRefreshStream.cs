/*
 * Holds the state ZipStorage keeps while it reads the central directory: the end header, the count
 * of headers read, the earliest local header position, and the counter for unnamed entries.
 */
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;
using Xceed.Utils.Exceptions;
using Xceed.Utils.Streams;


namespace Xceed.Zip
{
  internal class ZipRefreshStream : ZipReadStream
  {
    public EndHeader EndHeader;
    public ulong NumHeadersRead = 0;

    /// <summary>
    /// ReadItem lowers these two fields to the earliest local header it finds. ReadItems then uses
    /// them to detect a self-extractor prefix.
    /// </summary>
    public uint FirstHeaderDisk = 0;
    public long FirstHeaderOffset = 0;

    public string NonameFolder = null;
    public int NonameIndex = 0;

    public ZipRefreshStream( FileSystemEventsSession session, ZipStorage storage, Stream readStream )
      : base( session, storage, readStream )
    {
    }

    public ZipRefreshStream( FileSystemEventsSession session, ZipStorage storage, Stream stream, bool forWriting )
      : base( session, storage, stream, forWriting )
    {
    }
  }
}
