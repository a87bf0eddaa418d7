using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's plug-ins: the registered modules whose assembly stands in the program's folder are
    /// listed; on connect they load only with the server's permission and licence, which the
    /// server doesn't give.
    /// </summary>
    public class PluginsTests
    {
        const string Root = @"SOFTWARE\ObteTo\GDM6\";

        [Fact]
        public void RegisteredPluginsAreListedAndLoadOnlyWithPermissionAndLicence()
        {
            typeof(MyApp).GetMethod("RegisterPlugins", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            try
            {
                using (var ide = new IdeStart())
                {
                    ide.Connect();
                    var plugins = new Plugins();

                    var content = Assert.Single(plugins);
                    Assert.Equal("DataContent", content.Key, ignoreCase: true);
                    Assert.Equal("ObteTo.Gdm.DataContent.GdmPlugin", content.ClassName);

                    plugins.LoadAll(true);

                    Assert.False(content.IsRunning);
                    Assert.False(content.HasPermission);
                    Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => content.HasLicense)?.GetAPIError());
                }
            }
            finally
            {
                foreach (var key in new[] { @"Plugins\Intelligence", @"Plugins\DataContent", @"Plugins\QualityManager", @"Plugins\Workflow", @"Monitors\HistoryMonitor", @"Monitors\DataMonitor" })
                    Registry.CurrentUser.DeleteSubKeyTree(Root + key, false);
            }
        }
    }
}
