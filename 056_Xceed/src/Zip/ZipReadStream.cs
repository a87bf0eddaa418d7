/*
 * Adds a BinaryReader field to ZipStream. ZipStorage reads central directory headers through that
 * field, and both constructors only pass their arguments on to ZipStream.
 */
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;
using Xceed.Utils.Streams;
using Xceed.Utils.Exceptions;


namespace Xceed.Zip
{
  internal class ZipReadStream : ZipStream
  {
    /// <summary>
    /// Neither constructor sets this field, so it is null until assigned.
    /// </summary>
    public BinaryReader BinaryReader;

    public ZipReadStream( FileSystemEventsSession session, ZipStorage storage, Stream readStream )
      : base( session, storage, readStream )
    {
    }

    public ZipReadStream( FileSystemEventsSession session, ZipStorage storage, Stream stream, bool forWriting )
      : base( session, storage, stream, forWriting )
    {
    }
  }
}
