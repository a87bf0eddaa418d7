/*
 * Reports which image sizes and pixel formats a System.Drawing.Icon contains by saving the icon to
 * memory and parsing the ICO directory directly. The IconInfo constructor reads the 6-byte
 * IconHeader, then one 16-byte IconFormat entry per image, all from the same stream and in that
 * order. Each struct must therefore leave the stream positioned just after the bytes it consumed.
 * Entries that store a zero width or height are measured by decoding their image data, and the
 * stream position is restored afterwards. Duplicate sizes and formats are dropped, and the
 * remaining ones are sorted before being exposed as arrays.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Ixbetia.WinACL
{
    [System.Diagnostics.DebuggerStepThrough()]
    public class IconInfo
    {
        /// <summary>
        /// Number of images named in the ICO header, duplicates included, so it can be larger than
        /// the lengths of Sizes and Formats.
        /// </summary>
        readonly int _Count;
        readonly Size[] _Sizes;
        readonly PixelFormat[] _Formats;

        public int Count => _Count;
        public Size[] Sizes => _Sizes;
        public bool IsMultiSize => _Sizes.Length > 1;
        public PixelFormat[] Formats => _Formats;
        public bool IsMultiFormat => _Formats.Length > 1;

        public IconInfo(System.Drawing.Icon icon)
        {
            using(var iconstream = new MemoryStream())
            {
                // Save writes the ICO bytes and leaves the position at the end, so the seek back
                // to 0 is needed before the header can be read.
                icon.Save(iconstream);
                iconstream.Seek(0, SeekOrigin.Begin);

                var header = new IconHeader(iconstream);
                _Count = header.Count;

                var sizes = new List<Size>(_Count);
                var formats = new List<KeyValuePair<int, PixelFormat>>(_Count);
                // One set deduplicates both sizes and formats; the "size:" and "format:" prefixes
                // keep a size key from ever colliding with a format key.
                var dimension = new HashSet<string>();

                for(var i = 0; i < _Count; ++i)
                {
                    // Each construction consumes the next 16-byte directory entry, so the loop
                    // depends on entries being read strictly in sequence.
                    var iconsir = new IconFormat(iconstream);
                    if(dimension.Add($"size: {iconsir.Width}x{iconsir.Height}")) 
                        sizes.Add(new Size(iconsir.Width, iconsir.Height));
                    // Formats are deduplicated by PixelFormat alone, so the BitCount kept as sort
                    // key is the one from the first entry with that format.
                    if(dimension.Add($"format: {iconsir.Format}"))
                        formats.Add(new KeyValuePair<int, PixelFormat>(iconsir.BitCount, iconsir.Format));
                }

                // Ascending bit count, so Formats runs from the lowest depth up; only the
                // PixelFormat values survive into the array.
                formats.Sort((x, y) => x.Key.CompareTo(y.Key));
                // Width first, then height: 32x32, 16x24, 16x16 becomes 16x16, 16x24, 32x32.
                sizes.Sort((x, y) => x.Width == y.Width ? x.Height.CompareTo(y.Height) : x.Width.CompareTo(y.Width));

                _Sizes = sizes.ToArray();
                _Formats = formats.Select(kv => kv.Value).ToArray();
            }
        }

        /// <summary>
        /// Fixed 6-byte ICO header made of three 16-bit fields; IconInfo uses only Count.
        /// </summary>
        internal struct IconHeader
        {
            // 3 WORDs - 2 bytes = 6 bytes
            public int Reserved;
            public int Type;
            public int Count;

            public IconHeader(MemoryStream stream)
            {
                // The reader is left undisposed because disposing a BinaryReader closes the
                // underlying stream, which the entry reads still need.
                var reader = new BinaryReader(stream);
                Reserved = reader.ReadInt16();
                Type = reader.ReadInt16();
                Count = reader.ReadInt16();
            }
        }

        internal struct IconFormat
        {
            /// <summary>
            /// Fields of one 16-byte ICO directory entry in file order; the first four are single
            /// bytes widened to int.
            /// </summary>
            public int Width, Height, ColorCount, Reserved;
            public int Planes, BitCount;
            public int BytesInRes, ImageOffset;

            public PixelFormat Format;

            static PixelFormat GetPixelFormat(int bits)
            {
                switch(bits)
                {
                    case 1:  return PixelFormat.Format1bppIndexed;
                    case 4:  return PixelFormat.Format4bppIndexed;
                    case 8:  return PixelFormat.Format8bppIndexed;
                    case 24: return PixelFormat.Format24bppRgb;
                    case 32: return PixelFormat.Format32bppArgb;
                    default: return (PixelFormat)bits;
                }
            }

            // sizing пакета иконок
            // см. https://stackoverflow.com/questions/1610874/get-all-sizes-of-an-icon-file
            public IconFormat(Stream stream)
            {
                var reader = new BinaryReader(stream);
                Width = reader.ReadByte();
                Height = reader.ReadByte();
                ColorCount = reader.ReadByte();
                Reserved = reader.ReadByte();
                Planes = reader.ReadInt16();
                BitCount = reader.ReadInt16();
                BytesInRes = reader.ReadInt32();
                ImageOffset = reader.ReadInt32();

                Format = GetPixelFormat(BitCount);
                // In the ICO format a stored width or height of 0 stands for 256 pixels, so the
                // real size is taken from the image bytes instead.
                if(Width == 0x0 || Height == 0x0)
                {
                    // Saved because the seek to ImageOffset below moves away from the directory;
                    // restoring it lets the next entry be read.
                    long position = stream.Position;

                    try
                    {
                        const int bits_per_pixel = 0x20;

                        // First attempt decodes the raw image bytes with Image.FromStream; on
                        // success BitCount is forced to 32 and Format is taken from the decoded
                        // image.
                        var buffer = new byte[BytesInRes];
                        stream.Position = ImageOffset;
                        stream.Read(buffer, 0x0, BytesInRes);
                        using(var image = new MemoryStream(buffer))
                        {
                            using(var source = Image.FromStream(image))
                            {
                                Width = source.Width;
                                Height = source.Height;
                                BitCount = bits_per_pixel;
                                Format = source.PixelFormat;
                            } // image
                        } // memory
                    }
                    catch
                    {
                        // Second attempt wraps the same bytes in a one-image ICO built in memory,
                        // header plus one entry, so the Icon class can report the size; only Width
                        // and Height are updated here.
                        try
                        {
                            // see https://stackoverflow.com/questions/1736064/construct-ico-file-in-memory
                            using(var memory = new MemoryStream())
                            {
                                using(var writer = new BinaryWriter(memory))
                                {
                                    writer.Write((short)0); // REVERVED: must be 0
                                    writer.Write((short)1); // IMAGE_ICON
                                    writer.Write((short)1); // COUNT: single icon

                                    writer.Write((byte)Width);
                                    writer.Write((byte)Height);
                                    writer.Write((byte)ColorCount);
                                    writer.Write((byte)Reserved);
                                    writer.Write((short)Planes);
                                    writer.Write((short)BitCount);
                                    writer.Write(BytesInRes);
                                    writer.Write(22); // FileOffset = ico header 6 + ico directory entry 16 = 22

                                    byte[] buffer = new byte[BytesInRes];
                                    stream.Position = ImageOffset;
                                    stream.Read(buffer, 0x0, BytesInRes);
                                    writer.Write(buffer);
                                    writer.Flush();
                                    memory.Position = 0x0;

                                    using(var source = new System.Drawing.Icon(memory)) 
                                    {
                                        Width = source.Width;
                                        Height = source.Height;
                                    }
                                } // writer
                            } // memory
                        }
                        catch
                        {}
                    } // catch-catch
                    // Runs whether or not decoding succeeded; if both attempts fail, the zero
                    // sizes are kept.
                    stream.Position = position;
                } // zero
            } // constructor
        } // struct
    } // class
} // namespace
