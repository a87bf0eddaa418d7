using System;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    public class DialogTests
    {
        // Saving a series from the sheet: the range picked (dates of the sheet, or a from/to span on
        // the series' range) and the overwrite choice go to the manager for the save to use.
        [Fact]
        public void SaveRangeDialogSetsTheSaveRange()
        {
            var manager = MyApp.Manager;
            const string range = "range://Daily/Default/2024-01-01/2024-12-31";
            using (var frm = new frmCalendar(manager, false, range))
            {
                Assert.False(frm.chkAllDates.Enabled);
                frm.dtpFrom.Value = new DateTime(2024, 3, 1);
                frm.dtpTo.Value = new DateTime(2024, 3, 31);
                frm.chkOverWrite.Checked = true;
                frm.btnOK_Click(null, EventArgs.Empty);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
            }
            var picked = new RangeUri(manager.SelDataOptions.Range);
            Assert.Equal(new DateTime(2024, 3, 1), picked.FromDate);
            Assert.Equal(new DateTime(2024, 3, 31), picked.ToDate.Date);
            Assert.True(manager.SelOverWrite);

            // With the sheet's dates chosen, the series' own range is kept.
            using (var frm = new frmCalendar(manager, true, range))
            {
                frm.chkOverWrite.Checked = false;
                frm.btnOK_Click(null, EventArgs.Empty);
            }
            Assert.Equal(range, manager.SelDataOptions.Range);
            Assert.False(manager.SelOverWrite);
        }

        // Filters of a collection property read: the filled rows become the search's property filters.
        [Fact]
        public void FiltersBecomeTheSearchCriteria()
        {
            var manager = MyApp.Manager;
            manager.SelSearchCriteria = null;
            var uris = new StringCollection(new[] { "model://Energy/Brent" });
            using (var frm = new frmFilters(manager, uris, "Contracts", 0, null, true))
            {
                frm.grdFilters.Rows.Add("Month", "Jan");
                frm.grdFilters.Rows.Add("Year", "2024");
                frm.btnOK_Click(null, EventArgs.Empty);
            }
            var criteria = manager.SelSearchCriteria;
            Assert.Equal("Contracts", criteria.PropertyCriteria.CollectionProperty);
            Assert.Equal(2, criteria.PropertyCriteria.Properties.Count);
            Assert.Equal("Jan", criteria.PropertyCriteria.Properties[0].Value);

            // Single choice: only the first filter is kept.
            using (var frm = new frmFilters(manager, uris, "Contracts", 0, criteria.PropertyCriteria.Properties, false))
                frm.btnOK_Click(null, EventArgs.Empty);
            Assert.Single(manager.SelSearchCriteria.PropertyCriteria.Properties);
        }

        // Saved region preferences ("key~value;" pairs) are applied to the region's options.
        [Fact]
        public void PreferencesApplyToTheOptions()
        {
            var options = MyApp.Manager.GetPreferences("reverse~1;showheader~false;replace~#N/A;skip~1;bogus~x");
            Assert.True(options.ReverseOrder);
            Assert.False(options.ShowHeader);
            Assert.Equal("#N/A", options.ReplaceValue);
            Assert.Equal((SkipOption)1, options.Skip);
        }

        // Ranges read or saved in a time zone carry it as their TZ, unless none is set or they name one.
        [Fact]
        public void TimeZoneIsAppendedToRanges()
        {
            Assert.False(DataHandler.AppendTimezone("range://Daily/Default/2024-01-01/2024-01-31", 0).HasParameter("TZ"));
            Assert.Equal("UTC", DataHandler.AppendTimezone("range://Daily/Default/2024-01-01/2024-01-31", (int)ExcelTimezone.UTC).GetParameter("TZ"));
            var own = new RangeUri("range://Daily/Default/2024-01-01/2024-01-31");
            own.SetParameter("TZ", "CET");
            Assert.Equal("CET", own.AppendTimezone((int)ExcelTimezone.UTC).GetParameter("TZ"));
        }
    }
}
