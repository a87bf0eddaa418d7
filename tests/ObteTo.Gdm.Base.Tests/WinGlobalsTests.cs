/*
 * Checks three WinGlobals helpers: SoundEx coding, the PE check in IsAssembly, and random base
 * addresses from NewBaseAddress. The IsAssembly test writes a hand-built PE32+ header to a
 * temporary file, and its finally block deletes that file.
 */
using System;
using System.Globalization;
using System.IO;
using Ixbetia.WinAGL;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Word codes, file checks and base addresses the Ixbetia helpers give.
    public class WinGlobalsTests
    {
        [Fact]
        public void SoundExCodesTheLastLetter()
        {
            // "A" is kept as the first letter and "b" codes to 1; the result is not padded to four
            // characters.
            Assert.Equal("A1", WinGlobals.SoundEx("Ab"));
        }

        [Fact]
        public void IsAssemblyReadsPe32PlusDirectories()
        {
            // A PE32+ file: optional header at 0x98, data directories from 0x108; IAT is entry 12, CLR entry 14.
            var bytes = new byte[0x200];
            // Offset 60 (0x3C) holds the PE header offset, which points to the "PE" signature at
            // 0x80.
            bytes[60] = 0x80;
            bytes[0x80] = (byte)'P';
            bytes[0x81] = (byte)'E';
            // 0x20B, stored little-endian at 0x80 + 24, marks the optional header as PE32+.
            bytes[0x98] = 0x0b;
            bytes[0x99] = 0x02;
            var file = Path.GetTempFileName();
            try
            {
                // Entry 12 lies at 0x108 + 12 * 8 = 0x168, so this sets the IAT address to 0x2000.
                // An import table alone must not count as an assembly.
                bytes[0x169] = 0x20;
                File.WriteAllBytes(file, bytes);
                Assert.False(WinGlobals.IsAssembly(file));
                bytes[0x169] = 0;
                // Entry 14 lies at 0x108 + 14 * 8 = 0x178. A nonzero CLR header entry is what
                // makes IsAssembly true.
                bytes[0x179] = 0x20;
                File.WriteAllBytes(file, bytes);
                Assert.True(WinGlobals.IsAssembly(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void NewBaseAddressIsAligned32BitUserAddress()
        {
            for (var i = 0; i < 200; i++)
            {
                // The first two characters are skipped as a prefix, and the rest is parsed as hex.
                var address = long.Parse(WinGlobals.NewBaseAddress().Substring(2), NumberStyles.HexNumber);
                Assert.InRange(address, 0x01000000L, 0x7FFF0000L);
                // Every address is a multiple of 64 KB (0x10000).
                Assert.Equal(0, address % 0x10000);
            }
        }
    }
}
