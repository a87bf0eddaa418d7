/*
 * Checks the pattern and list helpers in BaseGlobals, PropertyItems, CalendarInfo and TimeZone:
 * property format placeholders, dated version names, policy URI categories, stock calendars and
 * time zones. The calendar list is shared static state. The sync test changes it, so its finally
 * block syncs an empty array, and later tests then still find the stock calendars.
 */
using System;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // The patterns and lists the base part loads from its resources.
    public class ResourceListsTests
    {
        [Fact]
        public void PropertyFormatFillsPlaceholdersWithTheirParameters()
        {
            var items = new PropertyItems { new PropertyItem("Source", "reuters feed"), new PropertyItem("Code", "42") };
            // An empty value drops its optional [ ] text along with it.
            var text = PropertyItems.Format(items, "{Source:case=upper;mid=7}[ ({Unit})] #{Code:pad=left 5 0}", (Func<PropertyItem, System.Collections.Generic.Dictionary<string, string>, string>)null);
            // Trace: case=upper with mid=7 turns "reuters feed" into "REUTERS". Unit has no item,
            // so " ({Unit})" vanishes with its brackets. pad=left 5 0 makes "42" into "00042".
            Assert.Equal("REUTERS #00042", text);
            // The names come back sorted and without their options, and the optional Unit inside
            // brackets is included.
            Assert.Equal(new[] { "Code", "Source", "Unit" }, PropertyItems.GetFormatNames("{Source}[ ({Unit})] {Code:pad=left 5 0}"));
        }

        [Fact]
        public void VersionNamesHoldingADateAreDatedCopies()
        {
            Assert.True(BaseGlobals.IsDatedCopyVersionName("FINAL 31-01-2024"));
            Assert.False(BaseGlobals.IsDatedCopyVersionName("FINAL"));
        }

        [Fact]
        public void PolicyUrisFallInTheCategoryOfTheirScheme()
        {
            Assert.Equal(PolicyCategory.Models, BaseGlobals.GetPolicyCategory("model://POWER/*"));
            Assert.Equal(PolicyCategory.Security, BaseGlobals.GetPolicyCategory("policygroup://Traders"));
            Assert.Equal(PolicyCategory.CurveBuilder, BaseGlobals.GetPolicyCategory("curvegroup://*"));
            Assert.Equal(PolicyCategory.Others, BaseGlobals.GetPolicyCategory("modellink://a/b"));
        }

        [Fact]
        public void StockCalendarsAndTimeZonesAreListed()
        {
            Assert.Contains(CalendarInfo.Calendars, c => c.Code == "daily" && c.IsStock);
            Assert.Equal("Greenwich Mean Time", TimeZone.GetName("GMT"));
            // Only UTC is listed as a Java time zone id.
            Assert.Equal(new[] { "UTC" }, TimeZone.GetJavaIds());
            // "hourly" is a standard calendar, not a holiday one for its first letter.
            Assert.True(new RangeUri("hourly", "", "01-01-2024", "02-01-2024").IsStandard);
        }

        [Fact]
        public void SyncedCalendarsKeepTheStockOnes()
        {
            try
            {
                // The synced list holds one holiday calendar. The next two asserts show it is
                // added beside the stock calendars and does not replace them.
                CalendarInfo.SyncCalendars(new[] { new CalendarInfo(CalendarBaseType.Holiday, "UKH", "UK Holidays", "weekdays", null) });
                Assert.Contains(CalendarInfo.Calendars, c => c.Code == "UKH");
                Assert.Contains(CalendarInfo.Calendars, c => c.Code == "daily" && c.IsStock);
            }
            finally { CalendarInfo.SyncCalendars(new CalendarInfo[0]); }
        }
    }
}
