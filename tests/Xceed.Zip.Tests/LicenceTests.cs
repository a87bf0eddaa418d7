/*
 * Checks that the zip library refuses to work under the suite's licence setting. QuickZip calls
 * throw LicenseException and leave behind neither an archive nor an extraction folder. Opening a
 * ZipArchive with no key throws as well. Each test works in a fresh temp folder that holds one
 * text file.
 */
using System;
using System.IO;
using Xceed.FileSystem;
using Xceed.Utils.Licensing;
using Xceed.Zip;
using Xunit;

namespace Xceed.Zip.Tests
{
    // The licence check accepts no key, so every zip call the suite makes is refused.
    public class LicenceTests
    {
        private static string NewFolder()
        {
            // A Guid in the folder name makes it unique for each call, so tests cannot collide on
            // files.
            var folder = Path.Combine(Path.GetTempPath(), "xzt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            return folder;
        }

        [Fact]
        public void QuickZipCallsAreRefusedWithTheSuitesKeyAndWriteNothing()
        {
            // The key the suite's VBA zip client sets before its calls.
            Licenser.LicenseKey = "<XCEED_ZIP_LICENSE_KEY>";
            var folder = NewFolder();
            var zip = Path.Combine(folder, "out.zip");
            // A wildcard path, so the zip call would pick up a.txt if it ran.
            var files = new[] { Path.Combine(folder, "*.txt") };

            Assert.Throws<LicenseException>(() => QuickZip.Zip(zip, true, true, true, files));
            Assert.Throws<LicenseException>(() => QuickZip.Unzip(zip, Path.Combine(folder, "x"), true, true, true, "*.*"));
            Assert.Throws<LicenseException>(() => QuickZip.GetZipContents(zip, true, "*.*"));
            Assert.Throws<LicenseException>(() => QuickZip.Remove(zip, true, "*.*"));
            // The refused calls wrote nothing: neither out.zip nor the x folder exists.
            Assert.False(File.Exists(zip));
            Assert.False(Directory.Exists(Path.Combine(folder, "x")));
        }

        [Fact]
        public void OpeningAnArchiveWithoutKeyIsRefused()
        {
            // LicenseKey is static, so this test sets its own value instead of inheriting the
            // other test's.
            Licenser.LicenseKey = null;
            var file = new DiskFile(Path.Combine(NewFolder(), "a.txt"));

            Assert.Throws<LicenseException>(() => new ZipArchive(file));
        }
    }
}
