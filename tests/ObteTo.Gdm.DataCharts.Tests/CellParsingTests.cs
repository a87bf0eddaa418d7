/*
 * Drives the grid extensions ParseCellValue and SetCellFormat directly with hand-built event
 * arguments. Only the formatting test uses a real grid.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.DataCharts.Tests
{
    /// <summary>
    /// A value typed into a data chart's grid is parsed by the column's base type: numbers,
    /// texts and flags; what does not parse falls back rather than failing the edit.
    /// </summary>
    public class CellParsingTests
    {
        /// <summary>
        /// Builds the arguments for row and column 0 with an empty style and runs the base-type
        /// rule on them. The caller reads Value and ParsingApplied from the returned arguments.
        /// </summary>
        private static DataGridViewCellParsingEventArgs Parse(object value, BaseType type, Type valueType)
        {
            var e = new DataGridViewCellParsingEventArgs(0, 0, value, valueType, new DataGridViewCellStyle());
            e.ParseCellValue(type);
            return e;
        }

        [Fact]
        public void NumbersParseAndBadNumbersBecomeNaN()
        {
            // The text is made in the current culture, so its decimal separator matches what the
            // parser expects.
            var good = Parse(1.5.ToString(CultureInfo.CurrentCulture), BaseType.Numeric, typeof(double));
            Assert.True(good.ParsingApplied);
            Assert.Equal(1.5, good.Value);

            // Currency takes the numeric path too. Text that is not a number still counts as
            // parsed, and its value is NaN.
            var bad = Parse("abc", BaseType.Currency, typeof(double));
            Assert.True(bad.ParsingApplied);
            Assert.True(double.IsNaN((double)bad.Value));
        }

        [Fact]
        public void FlagsParseAndOtherTextIsFalse()
        {
            Assert.Equal(true, Parse("True", BaseType.Boolean, typeof(bool)).Value);
            // Any text other than a true flag becomes false, not an error.
            Assert.Equal(false, Parse("maybe", BaseType.Boolean, typeof(bool)).Value);
        }

        [Fact]
        public void ADecimalCellShowsAllItsDigits()
        {
            var grid = new DataGridView { ColumnCount = 1 };
            // The formatting extension is wired by hand, as a data chart grid wires it.
            grid.CellFormatting += (s, e) => e.SetCellFormat();
            grid.Rows.Add(1.0000000001m);
            // All ten fractional digits must survive formatting and match the decimal's own
            // current-culture text.
            Assert.Equal(1.0000000001m.ToString(CultureInfo.CurrentCulture), grid[0, 0].FormattedValue);
        }

        [Fact]
        public void TypesWithoutARuleAreLeftToTheGrid()
        {
            var e = Parse("x", BaseType.Formula, typeof(string));
            // Formula has no rule: ParsingApplied stays false and the typed text is left unchanged
            // for the grid.
            Assert.False(e.ParsingApplied);
            Assert.Equal("x", e.Value);
        }
    }
}
