/*
 * Checks that MyApp's private RegisterPlugins, called by reflection, writes plug-in and monitor
 * keys under the current user's GDM6 root. It expects Workflow with its assembly, class name and
 * Flags 1, the class names of Intelligence, DataContent and QualityManager, and DataMonitor with
 * Flags 0. The finally block deletes those keys and the HistoryMonitor key, so the next test
 * starts without them.
 */
using System.Reflection;
using Microsoft.Win32;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The first run of an install registers the bundled modules (as plug-ins, flag 1) and the
    /// monitors (flag 0) in the user's registry, by assembly and class name, where the IDE's
    /// plug-in list looks for them.
    /// </summary>
    public class PluginRegistrationTests
    {
        const string Root = @"SOFTWARE\ObteTo\GDM6\";

        [Fact]
        public void FirstRunRegistersTheBundledModulesAndMonitors()
        {
            typeof(MyApp).GetMethod("RegisterPlugins", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            try
            {
                using (var workflow = Registry.CurrentUser.OpenSubKey(Root + @"Plugins\Workflow"))
                {
                    Assert.Equal("ObteTo.Gdm.Workflow.dll", workflow.GetValue("AssemblyName"));
                    Assert.Equal("ObteTo.Gdm.Workflow.GdmPlugin", workflow.GetValue("ClassName"));
                    // The expected value is an int compared against the boxed registry value, so
                    // it only matches a DWORD; a stored string "1" would fail.
                    Assert.Equal(1, workflow.GetValue("Flags"));
                }
                foreach (var module in new[] { "Intelligence", "DataContent", "QualityManager" })
                    using (var key = Registry.CurrentUser.OpenSubKey(Root + @"Plugins\" + module))
                        Assert.Equal("ObteTo.Gdm." + module + ".GdmPlugin", key.GetValue("ClassName"));
                using (var monitor = Registry.CurrentUser.OpenSubKey(Root + @"Monitors\DataMonitor"))
                {
                    Assert.Equal("ObteTo.Gdm.DataContent.DataMonitor", monitor.GetValue("ClassName"));
                    Assert.Equal(0, monitor.GetValue("Flags"));
                }
            }
            finally
            {
                // Passing false to DeleteSubKeyTree means a key that was never written raises
                // nothing.
                foreach (var key in new[] { @"Plugins\Intelligence", @"Plugins\DataContent", @"Plugins\QualityManager", @"Plugins\Workflow", @"Monitors\HistoryMonitor", @"Monitors\DataMonitor" })
                    Registry.CurrentUser.DeleteSubKeyTree(Root + key, false);
            }
        }
    }
}
