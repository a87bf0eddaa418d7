/*
 * Saves header formats and range presets into the user settings, which the assembly sets up once,
 * empty, before the tests. It reads them back through CommonDialogs and checks what is taken from
 * the settings and what from the defaults. It removes the user preset at the end, so the stock
 * presets are left as they were.
 */
using System;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // Header formats and range presets edited on their option pages are kept in the user's
    // settings and read back.
    public class SettingsListsTests
    {
        [Fact]
        public void HeaderFormatsAreKeptAndSystemTextsComeFromTheDefaults()
        {
            var defaults = new PropertyItems();
            // A default system item, marked by Id -1, with its text.
            defaults.Add(new PropertyItem("Standard", BaseType.StaticString, "{Name}") { Id = -1 });
            var formats = new PropertyItems();
            // Saved with the same Id and name but another text, to see which text wins on reading.
            formats.Add(new PropertyItem(-1, "Standard", BaseType.StaticString, "old text"));
            formats.Add(new PropertyItem(1, "Mine", BaseType.String, "{Name} ({Unit})"));
            CommonDialogs.SaveHeaderFormats(formats);

            // Read under the key SaveHeaderFormats wrote, with a second key and the defaults.
            var read = CommonDialogs.GetHeaderFormats("Settings.HeaderFormats", new[] { "Settings.Xla.HeaderFormats" }, defaults);
            Assert.Equal(new[] { "Standard", "Mine" }, read.Select(item => item.Name));
            // The system item takes its text from the defaults, not the saved "old text".
            Assert.Equal("{Name}", read.Find("Standard", FindByMethod.Name).Value);
            Assert.Equal("{Name} ({Unit})", read.Find("Mine", FindByMethod.Name).Value);
            // It also keeps its Id of -1, while the user item keeps its saved text.
            Assert.Equal(-1, read.Find("Standard", FindByMethod.Name).Id);
            // Nothing kept under a key: the defaults.
            Assert.Equal("Standard", CommonDialogs.GetHeaderFormats("Settings.None." + Guid.NewGuid().ToString("N"), null, defaults).Single().Name);
        }

        [Fact]
        public void UserRangePresetsAreKeptAndStockOnesStay()
        {
            // Counted first, to check at the end that the stock presets survive.
            var stock = RangePreset.RangePresets.Count(rp => rp.IsStock);
            var mine = new RangePreset("MyQuarter", "My Quarter", "T-3M/T");
            CommonDialogs.SaveRangePresets(RangePreset.RangePresets.Concat(new[] { mine }).ToList());
            // Saving also updates the static preset list at once.
            Assert.Contains(RangePreset.RangePresets, rp => rp.Code == "MyQuarter" && rp.Range == "T-3M/T");

            // Syncing with null leaves the list without the user preset.
            RangePreset.SyncRangePresets(null);
            Assert.DoesNotContain(RangePreset.RangePresets, rp => rp.Code == "MyQuarter");
            // Syncing through CommonDialogs reads the saved presets back from the settings.
            CommonDialogs.SyncRangePresets();
            Assert.Contains(RangePreset.RangePresets, rp => rp.Code == "MyQuarter");

            // Saving the list without MyQuarter removes it from the settings and from the static
            // list.
            CommonDialogs.SaveRangePresets(RangePreset.RangePresets.Where(rp => rp.Code != "MyQuarter").ToList());
            Assert.DoesNotContain(RangePreset.RangePresets, rp => rp.Code == "MyQuarter");
            // The number of stock presets is the same as before the test.
            Assert.Equal(stock, RangePreset.RangePresets.Count(rp => rp.IsStock));
        }
    }
}
