/*
 * Checks how the extensions list fills in defaults from entries in the current user's registry.
 * Two subkeys with unique names are written. One has a blank description and no AssemblyPath; the
 * other has both set. The asserts expect a blank description to fall back to the name, and a
 * missing path to fall back to GdmGlobals.BinFolder. The finally block removes both subkeys, and
 * passing false means a key that is already gone raises nothing.
 */
using System;
using System.IO;
using Microsoft.Win32;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's list of registered extensions, read from the user's registry: name, description
    /// (the name when blank) and the assembly's location (the bin folder when no path is given).
    /// </summary>
    public class ExtensionsTests
    {
        const string Section = @"SOFTWARE\ObteTo\GDM6\Extensions";

        [Fact]
        public void RegisteredExtensionsAreListedWithTheirDefaults()
        {
            // The "N" format gives 32 hex digits with no dashes, which keeps these keys apart from
            // real extensions and from earlier runs.
            var key = "IdeTests" + Guid.NewGuid().ToString("N");
            var other = Path.Combine(Path.GetTempPath(), "ext");
            using (var reg = Registry.CurrentUser.CreateSubKey(Section + "\\" + key))
            {
                reg.SetValue("Name", "Charts");
                // The value is whitespace rather than empty, so the expected fall back to the name
                // covers blank descriptions as well as missing ones.
                reg.SetValue("Description", "  ");
                reg.SetValue("AssemblyName", "Missing.Charts.dll");
            }
            using (var reg = Registry.CurrentUser.CreateSubKey(Section + "\\" + key + "B"))
            {
                reg.SetValue("Name", "Tools");
                reg.SetValue("Description", "Tool windows");
                reg.SetValue("AssemblyName", "Missing.Tools.dll");
                reg.SetValue("AssemblyPath", other);
            }
            try
            {
                var list = new Extensions();

                var charts = list.Find(key);
                Assert.NotNull(charts);
                Assert.Equal("Charts", charts.Name);
                Assert.Equal("Charts", charts.Description);
                Assert.Equal(Path.Combine(GdmGlobals.BinFolder, "Missing.Charts.dll"), charts.Location);

                // The "B" key sets AssemblyPath, so its location is expected under that folder
                // rather than BinFolder.
                var tools = list.Find(key + "B");
                Assert.Equal("Tool windows", tools.Description);
                Assert.Equal(Path.Combine(other, "Missing.Tools.dll"), tools.Location);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(Section + "\\" + key, false);
                Registry.CurrentUser.DeleteSubKeyTree(Section + "\\" + key + "B", false);
            }
        }
    }
}
