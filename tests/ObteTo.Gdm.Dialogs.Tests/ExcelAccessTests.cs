/*
 * Writes a Price array to a worksheet. The worksheet can be checked in memory or saved to a file,
 * then opened again with the same ExcelFileInfo class. Cases cover the cell layout, reading back
 * xlsx and csv files, and saving under an extension the class does not know.
 */
using System;
using System.IO;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // A list exported to a spreadsheet file: one bold header row of the chosen properties, one row
    // per item, read back from the file by the same access classes.
    public class ExcelAccessTests
    {
        /// <summary>
        /// Hidden is never asked for, so it shows that only the named properties become columns.
        /// </summary>
        public class Price
        {
            public string Name { get; set; }
            public double Value { get; set; }
            public string Hidden { get; set; }
        }

        private static readonly Price[] Prices = { new Price { Name = "Brent", Value = 81.5 }, new Price { Name = "WTI", Value = 77.25 } };

        [Fact]
        public void ConvertWritesHeaderAndRows()
        {
            var ws = ExcelFileInfo.Convert(Prices, "value", "NAME")[0];
            // Columns follow the type's property order; names match ignoring case.
            Assert.Equal("Name", ws.GetValueAsString(0, 0));
            Assert.Equal("Value", ws.GetValueAsString(0, 1));
            // The header row is row 0; the items follow from row 1, so WTI, the second item, is on
            // row 2.
            Assert.True(ws[0, 0].FontStyle.HasFlag(System.Drawing.FontStyle.Bold));
            Assert.Equal("WTI", ws.GetValueAsString(2, 0));
            Assert.Equal(77.25, ws.GetValueAsDouble(2, 1));
            // Two columns, because Hidden is not asked for; three rows are the header plus two
            // items.
            Assert.Equal(2, ws.UsedColumnCount);
            Assert.Equal(3, ws.RowCount);
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".csv")]
        public void ExportedFileIsReadBack(string extension)
        {
            // A fresh name for each run; the finally block deletes the file even when an assertion
            // fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            try
            {
                Assert.True(ExcelFileInfo.Export(file, Prices, "Name", "Value"));
                var ws = ExcelFileInfo.Open(file)[0];
                // Column 0 read back: the header, then each item in order.
                Assert.Equal(new[] { "Name", "Brent", "WTI" }, Enumerable.Range(0, 3).Select(r => ws.GetValueAsString(r, 0)));
                Assert.Equal(81.5, ws.GetValueAsDouble(1, 1));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnknownExtensionSavesAsXlsx()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                Assert.True(ExcelFileInfo.Convert(Prices, "Name").Save(file));
                // With an extension it does not know, Save writes to the name plus ".xlsx", so the
                // given name does not exist and opening it gives null.
                Assert.False(File.Exists(file));
                Assert.Equal("Brent", ExcelFileInfo.Open(file + ".xlsx")[0].GetValueAsString(1, 0));
                Assert.Null(ExcelFileInfo.Open(file));
            }
            finally
            {
                File.Delete(file + ".xlsx");
            }
        }
    }
}
