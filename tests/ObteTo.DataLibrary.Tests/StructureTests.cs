/*
 * Checks structure definitions and structured series. Definitions must keep their name,
 * partitioning and update strategy through both XML and JSON. Series must keep their column data
 * through XML and turn into typed tables, and comparisons go by column types rather than names.
 * Date columns are checked for edit tracking across a prepend and for empty slots, which show as
 * DBNull.
 */
using System;
using System.Data;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    public class StructureTests
    {
        [Fact]
        public void DefinitionSurvivesXmlAndJson()
        {
            // The definition carries a partition type, a maximum size and an update strategy, and
            // each is checked on both copies below.
            var definition = new StructureDefinition("Trades") { PartitionType = StructurePartitionType.Days, PartitionMaxSize = 7, UpdateStrategy = StructureUpdateStrategy.Overwrite };
            definition.Columns.Add(new StructureColumnDefinition("Price", BaseType.Numeric));

            var fromXml = new StructureDefinition();
            fromXml.FromXml(definition.ToXml());
            var fromJson = new StructureDefinition();
            fromJson.FromJson(definition.ToJson());

            foreach (var copy in new[] { fromXml, fromJson })
            {
                Assert.Equal("Trades", copy.Name);
                Assert.Equal(StructurePartitionType.Days, copy.PartitionType);
                Assert.Equal(StructureUpdateStrategy.Overwrite, copy.UpdateStrategy);
                Assert.Equal(7, copy.PartitionMaxSize);
                // Besides the named fields, each copy must also compare as identical to the
                // source.
                Assert.True(copy.IsIdentical(definition));
            }
        }

        [Fact]
        public void StructuredSeriesTravelsAsXmlAndShowsAsATable()
        {
            var definition = new StructureDefinition("Trades");
            definition.Columns.Add(new StructureColumnDefinition("Date", BaseType.DateTime, StructureColumnType.Index));
            definition.Columns.Add(new StructureColumnDefinition("Price", BaseType.Numeric));
            var series = new StructuredSeries(definition);
            // The columns are filled separately, with two rows each, so that the table rows line
            // up.
            series.Columns[0].IndexColumn.AppendRange(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2) });
            series.Columns[1].NumericColumn.AppendRange(new double[] { 5, 6 });

            var copy = new StructuredSeries();
            copy.FromXml(series.ToXml());
            Assert.True(copy.IsIdentical(series));
            // The values are checked on their own, apart from the IsIdentical comparison.
            Assert.Equal(new double[] { 5, 6 }, copy.Columns[1].NumericColumn.Data);

            var table = copy.ToDataTable();
            // The index column becomes a DateTime column and the numeric column becomes a double
            // column.
            Assert.Equal(new[] { typeof(DateTime), typeof(double) }, table.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(new object[] { new DateTime(2024, 1, 2), 6.0 }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void DefinitionsDifferByColumnTypes()
        {
            var a = new StructureDefinition();
            a.Columns.Add(new StructureColumnDefinition("X", BaseType.Numeric));
            var b = new StructureDefinition();
            b.Columns.Add(new StructureColumnDefinition("Y", BaseType.Numeric));
            // The column names differ, yet the definitions match, because names are not part of
            // the comparison.
            Assert.True(a.IsIdentical(b));
            b.Columns[0].BaseType = BaseType.String;
            // Changing the one column from Numeric to String breaks the match.
            Assert.False(a.IsIdentical(b));
        }

        [Fact]
        public void DateColumnRevertsTrackedEditsAfterAPrepend()
        {
            var column = new StructureDateColumn(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2) });
            column.Revertible = true;
            column[1] = new DateTime(2025, 6, 1);
            Assert.True(column.Changed);

            // The edited value moves to index 2, and its revert entry moves with it.
            column.Prepend(new DateTime(2023, 12, 31));
            // HasChanged looks up by current position, so after the prepend the edit is found at
            // 2, not 1.
            Assert.True(column.HasChanged(2));

            column.RevertAll();
            Assert.False(column.Changed);
            // Reverting puts 2 January back at index 2 and keeps the prepended date, which was not
            // undone as an edit.
            Assert.Equal(new[] { new DateTime(2023, 12, 31), new DateTime(2024, 1, 1), new DateTime(2024, 1, 2) }, column.Data);
        }

        [Fact]
        public void MissingDatesAreEmptyCells()
        {
            // Built with a size, the column holds three slots that count as missing until they are
            // set.
            var column = new StructureDateColumn(3);
            column[0] = new DateTime(2024, 1, 1);
            var table = column.ToDataTable();
            Assert.Equal(3, table.Rows.Count);
            Assert.Equal(new DateTime(2024, 1, 1), table.Rows[0]["Value"]);
            // An unset slot becomes DBNull in the table's Value column, not a default date.
            Assert.Equal(DBNull.Value, table.Rows[1]["Value"]);
            Assert.True(column.IsMissing(column[2]));
        }
    }
}
