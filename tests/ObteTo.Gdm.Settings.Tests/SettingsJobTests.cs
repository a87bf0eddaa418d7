using Microsoft.Win32;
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
    }
}
