/*
 * Registers the plug-ins, starts and connects an IDE, then opens Help > About; a timer copies what
 * the box shows and closes it so the call returns, and the asserts check those copies. The finally
 * deletes the registered keys under the current user's program key.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// Help > About, connected: the products listed are the registered extensions and plug-ins
    /// found (with their versions), the first one's description shown; the server's version and
    /// its licence button are shown.
    /// </summary>
    public class AboutTests
    {
        [Fact]
        public void AboutListsTheProductsAndTheServersVersion()
        {
            // RegisterPlugins is private and static, so it is invoked by reflection with no
            // arguments.
            typeof(MyApp).GetMethod("RegisterPlugins", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            try
            {
                using (var ide = new IdeStart())
                {
                    ide.Connect();
                    string[] products = null;
                    string details = null, server = null;
                    bool licence = false;
                    var timer = new Timer { Interval = 50 };
                    // Ticks keep coming while ShowAppAbout shows the box; each one looks for a
                    // visible About form and returns until there is one.
                    timer.Tick += (s, e) =>
                    {
                        var about = Application.OpenForms.OfType<frmAbout>().FirstOrDefault(f => f.Visible);
                        if (about == null)
                            return;
                        // Disposing stops the timer so no later tick reads the closed form.
                        timer.Dispose();
                        products = about.lstProducts.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                        details = about.txtDetails.Text;
                        server = about.lblSVersion.Text;
                        licence = about.btnLicenseInfo.Visible;
                        about.Close();
                    };
                    timer.Start();

                    MyApp.IdeManager.ShowAppAbout();

                    // If the box never appeared, products is still null and this assert fails.
                    Assert.StartsWith("Veldelia DataContent (", Assert.Single(products));
                    Assert.Equal("Data content management, including license management.", details);
                    Assert.Equal("Version 5.0.0", server);
                    Assert.True(licence);
                }
            }
            finally
            {
                foreach (var key in new[] { @"Plugins\Intelligence", @"Plugins\DataContent", @"Plugins\QualityManager", @"Plugins\Workflow", @"Monitors\HistoryMonitor", @"Monitors\DataMonitor" })
                    Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ObteTo\GDM6\" + key, false);
            }
        }
    }
}
