/*
 * Checks a named matrix whose values sit in one flat row-by-row vector and can be read and written
 * by name, by position or by flat index, and then turned into a table. It also checks the property
 * set that builds unit and conversion query strings and merges by name. Each test builds its own
 * objects, so no test depends on changes made by another.
 */
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    public class MatrixAndPropertyTests
    {
        /// <summary>
        /// Two columns and three rows over six values, so the flat index of a cell is the row index
        /// times two plus the column index.
        /// </summary>
        private static MatrixData Matrix() =>
            new MatrixData(new StringCollection(new[] { "A", "B" }), new StringCollection(new[] { "r1", "r2", "r3" }),
                new NumericVector("range://1/6", new double[] { 1, 2, 3, 4, 5, 6 }));

        [Fact]
        public void CellsAreFoundByNamesRowByRow()
        {
            var matrix = Matrix();
            // Values are stored row by row: row r2, column B is the 4th value.
            Assert.Equal(4, matrix["b", "R2"]);
            // The integer indexer takes the column first and then the row. Column 1, row 2 gives 2
            // * 2 + 1 = 5, which is the sixth value, 6. The name lookup above also ignores case,
            // as "b" and "R2" show.
            Assert.Equal(6, matrix[1, 2]);
            matrix["A", "r3"] = 50;
            // Column A of r3 is at 2 * 2 + 0 = 4, so the flat indexer sees the write made through
            // the names.
            Assert.Equal(50, matrix[4]);
        }

        [Fact]
        public void AnUnknownNameFindsNoCell()
        {
            // A name that is not present gives -1 rather than throwing.
            Assert.Equal(-1, Matrix().IndexOf("C", "r2"));
        }

        [Fact]
        public void TableHasOneRowPerRowName()
        {
            var table = Matrix().ToDataTable();
            // One extra column holds the row name, ahead of the two value columns.
            Assert.Equal(3, table.Columns.Count);
            Assert.Equal(3, table.Rows.Count);
            Assert.Equal(new object[] { "r2", 3.0, 4.0 }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void ConversionParametersNeedACurrency()
        {
            var properties = new DataProperties();
            properties.SetValue("Unit", "kg");
            // No conversion string is built without a currency, even when a unit is set, while the
            // unit string still carries the unit.
            Assert.Equal("", properties.GetConversionParameters());
            Assert.Equal("Unit=kg", properties.GetUnitParameters());

            properties.SetValue("CurrencyProvider", "ECB");
            properties.SetValue("Currency", "USD");
            // Once a currency is set, all three pairs come out sorted by name, not in the order
            // they were set.
            Assert.Equal("Currency=USD&CurrencyProvider=ECB&Unit=kg", properties.GetConversionParameters());
        }

        [Fact]
        public void MergeOverwritesByName()
        {
            var properties = new DataProperties();
            properties.SetValue("Unit", "lb");
            properties.SetValue("Density", "1");
            var other = new DataProperties();
            other.SetValue("Unit", "kg");

            var merged = properties.Merge(other);
            Assert.Equal("kg", merged["Unit"].Value);
            Assert.Equal("1", merged["Density"].Value);
            // Merge returns a new set in which the other set wins on shared names, so the original
            // still holds lb.
            Assert.Equal("lb", properties["Unit"].Value);
        }
    }
}
