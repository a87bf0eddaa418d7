/*
 * TextToTable is exercised in two ways: through Enumerate, which passes each accepted row to OnRow
 * handlers as e.Columns, and through its Rows, Cols, ColsInRow and cell indexer.
 * DetectCsvSeparator is checked on its own, and one test has a handler set e.Cancel to stop
 * enumeration early.
 */
using System.Collections.Generic;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // Text pasted into a table: the column separator is found from the text, rows are split on
    // any line break and each non-empty row is handed to the OnRow listeners.
    public class TextToTableTests
    {
        /// <summary>
        /// The handler is attached before Enumerate, because rows reach listeners only during that
        /// call; they are collected in the order they are reported.
        /// </summary>
        private static List<string[]> Rows(TextToTable table)
        {
            var rows = new List<string[]>();
            table.OnRow += (sender, e) => rows.Add(e.Columns);
            table.Enumerate();
            return rows;
        }

        [Fact]
        public void SeparatorIsTheCommonestOutsideQuotes()
        {
            // "a;b,c\nd;e" holds two semicolons and one comma, so ";" wins.
            Assert.Equal(";", TextToTable.DetectCsvSeparator("a;b,c\nd;e"));
            // The commas inside the quoted field don't count.
            Assert.Equal(";", TextToTable.DetectCsvSeparator("\"1,2,3\";x\n\"4,5\";y"));
            Assert.Equal("\t", TextToTable.DetectCsvSeparator("a\tb\tc"));
            // With no separator candidate in the text, the result is the empty string.
            Assert.Equal(string.Empty, TextToTable.DetectCsvSeparator("plain text"));
        }

        [Fact]
        public void PastedRowsAreSplitIntoColumns()
        {
            // "\r\n" and "\n" both end a row, giving four pieces; the empty piece between "\n\n"
            // is not reported, so three rows remain.
            var rows = Rows(new TextToTable("Date;Price\r\n2024-01-02;10.5\n\n2024-01-03;11"));
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "Date", "Price" }, rows[0]);
            Assert.Equal(new[] { "2024-01-02", "10.5" }, rows[1]);
            Assert.Equal(new[] { "2024-01-03", "11" }, rows[2]);
        }

        [Fact]
        public void OnlyRowsWithTheColumnCountAreReported()
        {
            // With "," as separator and 3 required columns, "1,2" yields two columns and is
            // dropped.
            var rows = Rows(new TextToTable("a,b,c\n1,2\n3,4,5", ",", 3));
            Assert.Equal(new[] { new[] { "a", "b", "c" }, new[] { "3", "4", "5" } }, rows);
        }

        [Fact]
        public void CancelStopsAfterTheRow()
        {
            var table = new TextToTable("1\t2\n3\t4\n5\t6", "\t");
            var count = 0;
            // The handler sets Cancel on the second row, so Enumerate never reaches "5\t6" and
            // count stays 2.
            table.OnRow += (sender, e) => e.Cancel = ++count == 2;
            table.Enumerate();
            Assert.Equal(2, count);
        }

        [Fact]
        public void CellsAreReadByRowAndColumn()
        {
            // This overload takes the row separator, then the column separator. Cols gives 2
            // although row 1 holds three cells, so it is not the widest row. ColsInRow gives each
            // row's own count and 0 past the last row.
            var table = new TextToTable("x|y\n1|2|3", "\n", "|");
            Assert.Equal(2, table.Rows);
            Assert.Equal(2, table.Cols);
            Assert.Equal(3, table.ColsInRow(1));
            Assert.Equal(0, table.ColsInRow(5));
            Assert.Equal("3", table[1, 2]);
            Assert.Equal("y", table[0, 1]);
        }
    }
}
