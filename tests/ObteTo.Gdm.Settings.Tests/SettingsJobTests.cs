using Microsoft.Win32;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.Settings.Tests
{
    /// <summary>
    /// A settings job through SettingsManager: definitions given as XML are loaded, an out-of-range
    /// value is refused (the item keeps its default), a valid one is taken and saved to the
    /// registry under the settings key, where the saved value can be read back.
    /// </summary>
    public class SettingsJobTests
    {
        private const string Xml =
            "<appsettings><settingnodes>" +
            "<settingnode key='Settings.Formatting' title='Formatting' flags='1'>" +
            "<settingitem key='OverrideFormatting' title='Override' type='1' defaultvalue='0' flags='1'/>" +
            "</settingnode>" +
            "<settingnode key='Settings.General' title='General' flags='1'>" +
            "<settingitem key='TestPageSize' title='Page size' type='4' defaultvalue='50' min='10' max='500' flags='1'/>" +
            "<settingitem key='TestAutoConnect' title='Connect' type='1' defaultvalue='0' flags='1'/>" +
            "</settingnode></settingnodes></appsettings>";

        [Fact]
        public void DefinedSettingsAreValidatedSavedAndStored()
        {
            SettingsManager.Initialize(new CustomSettings("UnitTest", Xml));
            Assert.True(SettingsManager.ContainsKey("TestPageSize"));

            SettingsManager.SetValue("TestPageSize", 1000);
            Assert.Equal(50, SettingsManager.GetValueAsInteger("TestPageSize", -1));

            SettingsManager.SetValue("TestPageSize", 120);
            SettingsManager.SetValue("TestAutoConnect", true);
            Assert.Equal(120, SettingsManager.GetValueAsInteger("TestPageSize", -1));
            Assert.True(SettingsManager.GetValueAsBoolean("TestAutoConnect", false));
            Assert.True(SettingsManager.Save());

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsManager.AppRootPath + "\\Settings\\UnitTest\\General"))
            {
                Assert.NotNull(key);
                Assert.Equal(120, key.GetValue("TestPageSize"));
                Assert.Equal(1, key.GetValue("TestAutoConnect"));
            }
        }

        /// <summary>
        /// The options dialog lists the visible nodes, gives the Formatting node its built-in page
        /// and a node without a page one editor per item, and OK closes it with OK.
        /// </summary>
        [Fact]
        public void OptionsDialogShowsPagesOfTheNodes()
        {
            SettingsManager.Initialize(new CustomSettings("UnitTest", Xml));
            string seen = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "frmOptions");
                if (form == null)
                    return;
                TreeView tree = form.Controls.OfType<TreeView>().First();
                Panel pages = form.Controls.OfType<Panel>().First();
                seen = tree.Nodes.Count + ":" + pages.Controls[0].GetType().Name;
                tree.SelectedNode = tree.Nodes[1];
                seen += ":" + pages.Controls.Cast<Control>().Single(c => c.Visible).Controls[0].Controls.Count;
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, SettingsManager.ShowOptions());
            // Two nodes; the first page is OPFormatting; the General page holds the page size label and
            // spinner and the connect check box.
            Assert.Equal("2:OPFormatting:3", seen);
        }
    }
}
