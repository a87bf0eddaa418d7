using Microsoft.Win32;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.Settings.Tests
{
    /// <summary>
    /// The settings start as the IDE's Main starts them: the built-in definitions (APPSETTINGS)
    /// with the IDE's theme, here under a settings key of their own and from an empty registry
    /// branch, so a run leaves a user's settings alone.
    /// </summary>
    public class SettingsJobTests
    {
        private const string Xml =
            "<appsettings><settingnodes>" +
            "<settingnode key='Settings.General' title='General' flags='1'>" +
            "<settingitem key='TestPageSize' title='Page size' type='4' defaultvalue='50' min='10' max='500' flags='1'/>" +
            "<settingitem key='TestAutoConnect' title='Connect' type='1' defaultvalue='0' flags='1'/>" +
            "</settingnode></settingnodes></appsettings>";

        static SettingsJobTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingsManager.AppRootPath + "\\Settings\\" + Reader.Key, false);
            SettingsManager.Initialize(Reader.IdeSettings());
        }

        /// <summary>
        /// Definitions attached as XML are loaded, an out-of-range value is refused (the item keeps
        /// its default), a valid one is taken and saved to the registry under the settings key.
        /// </summary>
        [Fact]
        public void DefinedSettingsAreValidatedSavedAndStored()
        {
            Assert.True(SettingsManager.Attach(Xml));
            Assert.True(SettingsManager.ContainsKey("TestPageSize"));

            SettingsManager.SetValue("TestPageSize", 1000);
            Assert.Equal(50, SettingsManager.GetValueAsInteger("TestPageSize", -1));

            SettingsManager.SetValue("TestPageSize", 120);
            SettingsManager.SetValue("TestAutoConnect", true);
            Assert.Equal(120, SettingsManager.GetValueAsInteger("TestPageSize", -1));
            Assert.True(SettingsManager.GetValueAsBoolean("TestAutoConnect", false));
            Assert.True(SettingsManager.Save());

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsManager.AppRootPath + "\\Settings\\" + Reader.Key + "\\General"))
            {
                Assert.NotNull(key);
                Assert.Equal(120, key.GetValue("TestPageSize"));
                Assert.Equal(1, key.GetValue("TestAutoConnect"));
            }
        }

        /// <summary>
        /// Tools > Options lists the built-in pages (Task Panels holds only theme values and is not
        /// shown); Formatting, File Locations and Error Reporting get their own pages, Environment
        /// one editor per setting.
        /// </summary>
        [Fact]
        public void OptionsListsItsPages()
        {
            string seen = null;
            ShowOptions((tree, pages) =>
            {
                seen = string.Join("|", tree.Nodes.Cast<TreeNode>().Take(7).Select(n => n.Text + n.Nodes.Count));
                foreach (string key in new[] { "Formatting", "FileLocations", "ErrorReporting", "Environment", "VisualThemes" })
                {
                    tree.SelectedNode = tree.Nodes["Settings." + key];
                    Control page = ShownPage(pages);
                    seen += ":" + page.GetType().Name + (page.Controls.Count == 1 ? page.Controls[0].Controls.Count.ToString() : "");
                }
            });
            // Environment: five labelled editors and three check boxes; Visual Themes: three lists
            // and twelve check boxes.
            Assert.Equal("Environment0|Formatting0|File Locations0|Error Reporting0|Chart Viewer1|Visual Themes4|Alerts0" +
                ":OPFormatting:OPFileLocations:OPErrorReporting:ItemsPage13:ItemsPage18", seen);
        }

        /// <summary>
        /// Override ticked and "-" picked as date separator on the Formatting page, then OK: the
        /// short date GlobalSettings reads is the default one with dashes, and a fresh start of the
        /// settings (another application domain) reads the same from the saved settings.
        /// </summary>
        [Fact]
        public void FormattingSetInOptionsIsReadAndKept()
        {
            ShowOptions((tree, pages) =>
            {
                tree.SelectedNode = tree.Nodes["Settings.Formatting"];
                Control page = ShownPage(pages);
                page.Controls.OfType<CheckBox>().Single().Checked = true;
                page.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<ComboBox>().ElementAt(3).SelectedIndex = 1;
            });
            Assert.Equal("MM-dd-yyyy", GlobalSettings.ShortDateFormat);

            AppDomain domain = AppDomain.CreateDomain("Restart", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var reader = (Reader)domain.CreateInstanceAndUnwrap(typeof(Reader).Assembly.FullName, typeof(Reader).FullName);
                Assert.Equal("MM-dd-yyyy", reader.ShortDateFormat());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Definitions whose setting nodes stand straight under the root, with no settingnodes
        /// section, are attached too.
        /// </summary>
        [Fact]
        public void NodesUnderTheRootAreAttached()
        {
            Assert.True(SettingsManager.Attach("<appsettings><settingnode key='Settings.RootNodes' title='Root Nodes' flags='1'>" +
                "<settingitem key='TestRootItem' title='Item' type='4' value='7' defaultvalue='7' flags='1'/></settingnode></appsettings>"));
            Assert.Equal(7, SettingsManager.GetValueAsInteger("TestRootItem", -1));
        }

        /// <summary>
        /// 1.5 set on a Double setting while the user's culture writes a decimal comma reads back
        /// as 1.5, and is saved in the culture it is read back with.
        /// </summary>
        [Fact]
        public void AFractionSetUnderACommaCultureIsKept()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(SettingsManager.Attach("<appsettings><settingnodes><settingnode key='Settings.Ratios' title='Ratios' flags='1'>" +
                    "<settingitem key='TestRatio' title='Ratio' type='5' value='0.5' defaultvalue='0.5' flags='1'/></settingnode></settingnodes></appsettings>"));
                SettingsManager.SetValue("TestRatio", 1.5);
                Assert.Equal(1.5, SettingsManager.GetValueAsDouble("TestRatio", -1));
                Assert.True(SettingsManager.Save());
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsManager.AppRootPath + "\\Settings\\" + Reader.Key + "\\Ratios"))
                    Assert.Equal("1.5", key.GetValue("TestRatio"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// A list combo saved with nothing selected is restored with nothing selected.
        /// </summary>
        [Fact]
        public void AComboSavedWithNoSelectionIsRestoredSo()
        {
            var panel = new Panel();
            var combo = new ComboBox { Name = "cboTest", DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(new object[] { "a", "b" });
            panel.Controls.Add(combo);
            SettingsManager.SaveState("ComboStateTest", panel, StateControlKind.ComboBoxes);
            SettingsManager.RestoreState("ComboStateTest", panel, StateControlKind.ComboBoxes);
            Assert.Equal(-1, combo.SelectedIndex);
        }

        private static Control ShownPage(Panel pages) => pages.Controls.Cast<Control>().Single(c => c.Visible);

        /// <summary>
        /// Opens Options as Tools > Options does, hands its tree and page panel to the action once
        /// it is shown, then presses OK.
        /// </summary>
        private static void ShowOptions(Action<TreeView, Panel> action)
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().First(f => f.Name == "frmOptions");
                action(form.Controls.OfType<TreeView>().First(), form.Controls.OfType<Panel>().First());
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, SettingsManager.ShowOptions());
        }
    }

    /// <summary>
    /// Starts the settings in another application domain as the IDE does and reads them back.
    /// </summary>
    public class Reader : MarshalByRefObject
    {
        internal const string Key = "SettingsTests";

        internal static CustomSettings IdeSettings() => new CustomSettings(Key) { VisualTheme = VisualTheme.Colorful, ColorScheme = ColorScheme.Automatic };

        public string ShortDateFormat()
        {
            SettingsManager.Initialize(IdeSettings());
            return GlobalSettings.ShortDateFormat;
        }
    }
}
