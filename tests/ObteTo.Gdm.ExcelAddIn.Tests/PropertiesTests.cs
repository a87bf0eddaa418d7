/*
 * Checks how the add-in reads a properties block from a sheet. The template uri anchors the block.
 * The uri row and the name column each end at their first empty cell, and an empty value cell
 * falls back to a default.
 */
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // A properties block: template uri at its root, model uris to the right, property names below.
    public class PropertiesTests
    {
        static Sheet Block()
        {
            var sheet = new Sheet();
            // Row 2 from column 2 holds the root and the model uris, and column 2 from row 3 holds
            // the property names, so cell (3,3) is Brent's Currency.
            sheet[2, 2] = "template://CURVES";
            sheet[2, 3] = "model://Energy/Brent";
            sheet[2, 4] = "model://Energy/WTI";
            sheet[3, 2] = "Currency";
            sheet[4, 2] = "Units";
            sheet[3, 3] = "USD";
            return sheet;
        }

        [Fact]
        public void BlockIsReadUpToTheFirstEmptyCell()
        {
            var sheet = Block();
            sheet[2, 6] = "model://Energy/Gas";   // after a gap: not part of the block
            sheet[6, 2] = "Region";

            // Column 5 is empty, so the uri row ends with WTI; row 5 is empty, so the names end
            // with Units and Region is left out.
            Assert.Equal(new[] { "model://Energy/Brent", "model://Energy/WTI" }, PropertyHandler.GetUris(sheet.Cell(2, 2)).Cast<string>());
            Assert.Equal(new[] { "Currency", "Units" }, PropertyHandler.GetNames(sheet.Cell(2, 2)).Cast<string>());
        }

        [Fact]
        public void EmptyCellTakesTheDefault()
        {
            // An empty cell value yields the default, and any other value is returned as it
            // stands.
            Assert.Equal("EUR", PropertyHandler.GetPropertyValue("EUR", "", PropertyKind.ModelScalar));
            Assert.Equal("USD", PropertyHandler.GetPropertyValue("EUR", "USD", PropertyKind.ModelScalar));
        }
    }
}
