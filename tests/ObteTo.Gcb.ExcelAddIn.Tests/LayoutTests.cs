using ObteTo.Gdm.Base;
using ObteTo.Gdm.ExcelAddIn.Tests;
using Xunit;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // The layouts the ribbon's layout buttons write at the selected cell, for the user to fill and
    // save back: a "Product://" block with one column per product field.
    public class LayoutTests
    {
        [Fact]
        public void ProductLayout()
        {
            var sheet = new Sheet();
            DataHandler.DisplayProductLayout(sheet.Cell(2, 2));

            Assert.Equal("Product://", sheet[2, 2]);
            Assert.Equal("Source", sheet[2, 3]);
            Assert.Equal("[Source]", sheet[3, 3]);
            Assert.Equal("Units", sheet[2, 15]);
            // Two free property columns follow the fields.
            Assert.Equal("[Property1]", sheet[2, 16]);
            Assert.Equal("[Value2]", sheet[3, 17]);
        }

        [Fact]
        public void ProductLayoutWithPropertiesAndFilters()
        {
            var sheet = new Sheet();
            DataHandler.DisplayProductLayout(sheet.Cell(1, 1), new StringCollection(new[] { "Exchange", "Lot" }), "Source=ICE");

            Assert.Equal("Product://\nSource=ICE", sheet[1, 1]);
            Assert.Equal("Exchange", sheet[1, 15]);
            Assert.Equal("Lot", sheet[1, 16]);
            // The given properties get no value placeholders.
            Assert.Null(sheet[2, 15]);
        }

        [Fact]
        public void SingleCurveLayoutHasEachColumnTheSaveReads()
        {
            var sheet = new Sheet();
            DataHandler.DisplayCurveLayout(sheet.Cell(1, 1), true);

            Assert.Equal("Source", sheet[1, 3]);
            Assert.Equal("Compliance", sheet[1, 4]);
            Assert.Equal("Start Date", sheet[1, 5]);
            Assert.Equal("End Date", sheet[1, 6]);
        }
    }
}
