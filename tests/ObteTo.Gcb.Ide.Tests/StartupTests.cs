/*
 * Checks three start-up readers against real shared state. The splash follows Logger only while it
 * is shown. On Register, the recovery file in the user's app-data folder is read into RestoreData
 * and then removed. An extension written to the current user's registry is found by a new
 * IdeManager. Each test cleans up what it writes: the splash is closed, the recovery registration
 * is undone and the registry key is deleted.
 */
using System;
using System.IO;
using Microsoft.Win32;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// What the IDE reads as it starts: the splash's progress line, the data a crashed run left
    /// for recovery ("gcb.recovery.xml", taken once), and the extensions registered under
    /// SOFTWARE\ObteTo\GCB6\Extensions.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void SplashShowsStartupProgressUntilClosed()
        {
            var splash = new frmSplash();
            splash.Show();
            try
            {
                Logger.Add("Initializing Folders...");
                Assert.Equal("Initializing Folders...", splash.lblStatusInfo.Text);

                Logger.Add(LoggingLevel.Error, "Cannot reach the server");
                // An error entry leaves the progress line unchanged.
                Assert.Equal("Initializing Folders...", splash.lblStatusInfo.Text);
            }
            finally
            {
                splash.Close();
            }
            // Once the splash is closed, further entries no longer reach it.
            Logger.Add("Connecting...");
            Assert.Equal("Initializing Folders...", splash.lblStatusInfo.Text);
        }

        [Fact]
        public void RecoveryTakesTheCrashedRunsServerOnce()
        {
            var file = Path.Combine(GdmGlobals.GetUsersAppData(), "gcb.recovery.xml");
            var saved = new StoreData();
            saved.SetSerialized("Server", "http://127.0.0.1:8081/");
            File.WriteAllText(file, saved.ToXml());

            var recovery = IdeRecovery.Current;
            recovery.Register(new[] { "/server=x" });

            // RemoveSerialized returns the saved value and also removes it, as the next line
            // shows.
            Assert.Equal("http://127.0.0.1:8081/", RecoveryManager.RestoreData.RemoveSerialized<string>("Server"));
            Assert.False(RecoveryManager.RestoreData.ContainsKey("Server"));
            Assert.False(File.Exists(file));

            RecoveryManager.RecoveryData.SetSerialized("Server", "http://127.0.0.1:9091/");
            // Reset empties what this run had set for recovery.
            recovery.Reset();
            Assert.False(RecoveryManager.RecoveryData.ContainsKey("Server"));
            recovery.Unregister();
        }

        [Fact]
        public void RegisteredExtensionsAreListedWithTheirDefaults()
        {
            const string section = @"SOFTWARE\ObteTo\GCB6\Extensions";
            // A fresh key name keeps this entry apart from any real extension.
            var key = "GcbTests" + Guid.NewGuid().ToString("N");
            using (var reg = Registry.CurrentUser.CreateSubKey(section + "\\" + key))
            {
                reg.SetValue("Name", "Curve Tools");
                reg.SetValue("AssemblyName", "Missing.Tools.dll");
            }
            try
            {
                var manager = new IdeManager();
                Assert.True(manager.HasExtensions);
                // Extensions are looked up by their key name in upper case.
                var ext = manager.Extensions[key.ToUpperInvariant()];
                Assert.NotNull(ext);
                Assert.Equal("Curve Tools", ext.Description);
                // No version was written, so this is the default.
                Assert.Equal("1.0.0.0", ext.Version);
                // A bare assembly name is placed under the bin folder.
                Assert.Equal(Path.Combine(GdmGlobals.BinFolder, "Missing.Tools.dll"), ext.Location);
                // The lookup by name ignores case.
                Assert.True(manager.Extensions.ContainsName("curve tools"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(section + "\\" + key, false);
            }
        }
    }
}
