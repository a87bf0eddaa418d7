/*
 * Checks numeric vectors whose positions come from a range URI giving the first and last index. It
 * covers XML round trips, appends and prepends that move the range, a prepend refused at index 1,
 * and lists of data items that become one table when their ranges match.
 */
using System.Data;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // Vectors as the API reads them from the server (XML) and the add-ins and charts show them.
    public class VectorTests
    {
        [Fact]
        public void XmlRoundTripKeepsRangeAndValues()
        {
            var vector = new NumericVector("range://1/3", new double[] { 1.5, 2, -3 });
            var copy = new NumericVector();
            copy.FromXml(vector.ToXml());
            Assert.Equal("range://1/3", copy.RangeUri);
            Assert.Equal(new[] { 1.5, 2, -3 }, copy.Data);
        }

        [Fact]
        public void AppendAndPrependMoveTheRange()
        {
            var vector = new NumericVector("range://3/4", new double[] { 3, 4 });
            vector.AppendRange(new double[] { 5, 6 });
            // Two values appended to 3..4 make the range 3..6.
            Assert.Equal("range://3/6", vector.RangeUri);
            vector.Prepend(2);
            // A prepend lowers the start by one, here from 3 to 2, and puts the value first.
            Assert.Equal("range://2/6", vector.RangeUri);
            Assert.Equal(new double[] { 2, 3, 4, 5, 6 }, vector.Data);
        }

        [Fact]
        public void PrependStopsAtIndexOne()
        {
            var vector = new NumericVector("range://1/2", new double[] { 1, 2 });
            vector.Prepend(0);
            // Below index 1 there is no room, so the prepend changes neither the range nor the
            // data.
            Assert.Equal("range://1/2", vector.RangeUri);
            Assert.Equal(new double[] { 1, 2 }, vector.Data);
        }

        [Fact]
        public void DataItemsOfOneRangeMakeOneTable()
        {
            var items = new NormeZas();
            items.Add(Item("A", "range://1/3", 1, 2, 3));
            items.Add(Item("B", "range://1/3", 4, 5, 6));
            items.Add(Item("C", "range://1/2", 7, 8));

            DataTable table = items.ToDataTable();

            // C has another range, so it is left out.
            Assert.Equal(new[] { "Index", "A", "B" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(3, table.Rows.Count);
            // Row 1 holds index 2 as an int, followed by the second values of A and B. The column
            // names come from each item's DisplayName.
            Assert.Equal(new object[] { 2, 2.0, 5.0 }, table.Rows[1].ItemArray);
        }

        private static NormeZa Item(string name, string range, params double[] values)
        {
            // Builds a named vector item for the table test.
            var item = new NormeZa(new NumericVector(range, values));
            item.Properties.SetValue("DisplayName", name);
            return item;
        }
    }
}
