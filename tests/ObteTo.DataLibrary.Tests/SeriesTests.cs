/*
 * Checks daily time series, whose dates come from the range URI. It covers reading values by date,
 * XML round trips that keep range and data, appends that move the end date, and lists of data
 * items that become one table when their series share dates. It also checks that loading new data
 * through XML clears the edits tracked on the old values.
 */
using System;
using System.Data;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // Time series as the API reads them from the server and the add-ins and charts show them.
    public class SeriesTests
    {
        /// <summary>
        /// Five daily points from 1 to 5 January 2024, so value n falls on day n.
        /// </summary>
        private static readonly string Days = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None, new DateTime(2024, 1, 1), new DateTime(2024, 1, 5)).GetUri();

        [Fact]
        public void ValuesAreReadByDate()
        {
            var series = new NumericSeries(Days, new double[] { 1, 2, 3, 4, 5 });
            Assert.Equal(new DateTime(2024, 1, 3), series.GetIndexes()[2]);
            // Both ends of the date span are included, so 2 and 3 January give the second and
            // third values.
            Assert.Equal(new double[] { 2, 3 }, series.GetValues(new DateTime(2024, 1, 2), new DateTime(2024, 1, 3)));
        }

        [Fact]
        public void XmlRoundTripKeepsRangeAndValues()
        {
            var series = new NumericSeries(Days, new double[] { 1, 2, 3, 4, 5 });
            var copy = new NumericSeries();
            copy.FromXml(series.ToXml());
            Assert.Equal(series.RangeUri, copy.RangeUri);
            Assert.Equal(series.Data, copy.Data);
        }

        [Fact]
        public void AppendMovesTheEndDate()
        {
            var series = new NumericSeries(Days, new double[] { 1, 2, 3, 4, 5 });
            series.AppendRange(new double[] { 6, 7 });
            Assert.Equal(7, series.Size);
            // Two more values on a daily range push the end date from 5 to 7 January.
            Assert.Equal(new DateTime(2024, 1, 7), series.GetIndexes().Last());
        }

        [Fact]
        public void SeriesOfOneRangeMakeOneTable()
        {
            var items = new NormeZas();
            items.Add(Item("A", new NumericSeries(Days, new double[] { 1, 2, 3, 4, 5 })));
            items.Add(Item("B", new NormeZa(new StringSeries(Days, new[] { "a", "b", "c", "d", "e" }))));

            Assert.All(items, item => Assert.True(item.IsSeries));
            // The first column holds the shared dates. Each series then adds a column typed after
            // its values: double for numbers and string for text.
            DataTable table = items.ToDataTable();

            Assert.Equal(new[] { typeof(DateTime), typeof(double), typeof(string) }, table.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(5, table.Rows.Count);
            // Row 1 is 2 January, where A holds 2 and B holds "b".
            Assert.Equal(new object[] { new DateTime(2024, 1, 2), 2.0, "b" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void SparseSeriesOnTheSameDatesShareATable()
        {
            var dates = new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 9) };
            var items = new NormeZas();
            items.Add(new NormeZa(new SparseNumericSeries(dates, new double[] { 1, 9 })));
            items.Add(new NormeZa(new SparseNumericSeries(dates, new double[] { 2, 3 })));
            items.Add(new NormeZa(new SparseNumericSeries(new[] { new DateTime(2024, 1, 1) }, new double[] { 4 })));

            Assert.All(items, item => Assert.True(item.IsSparse));
            // Sparse series are joined by their own date lists, since they have no range URI.
            DataTable table = items.ToDataTable();

            // The third series has other dates, so it is left out.
            Assert.Equal(3, table.Columns.Count);
            // Row 1 is 9 January, with 9 from the first series and 3 from the second.
            Assert.Equal(new object[] { new DateTime(2024, 1, 9), 9.0, 3.0 }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void LoadingNewDataDropsEditsOfTheOldData()
        {
            // Revertible turns on edit tracking, so the next write is recorded as a change.
            var series = new StringSeries(Days, new[] { "a", "b", "c", "d", "e" }) { Revertible = true };
            series[0] = "x";
            series.FromXml(new StringSeries(Days, new[] { "v", "w", "x", "y", "z" }).ToXml());

            // The edit belonged to the old values: nothing is left to revert into the new ones.
            Assert.False(series.Changed);
            series.RevertAll();
            // RevertAll after the load keeps the loaded values and does not bring back "a".
            Assert.Equal(new[] { "v", "w", "x", "y", "z" }, series.Data);
        }

        private static NormeZa Item(string name, NumericSeries series) => Item(name, new NormeZa(series));

        /// <summary>
        /// Names the item through its DisplayName property and returns it, so it can go straight
        /// into Add.
        /// </summary>
        private static NormeZa Item(string name, NormeZa item)
        {
            item.Properties.SetValue("DisplayName", name);
            return item;
        }
    }
}
