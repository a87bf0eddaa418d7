using Microsoft.Office.Interop.Excel;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // What a click on a cell finds: the kind of block it belongs to decides which add-in action runs
    // (read, refresh or save of data, properties, risk results).
    public class RegionTests
    {
        static ExcelHandler.RegionInfo Find(Sheet sheet, int row, int column, out Range range)
        {
            range = sheet.Cell(row, column);
            return ExcelHandler.GetRegionInfo(ref range);
        }

        [Fact]
        public void TemplateUriStartsAPropertiesBlock()
        {
            var sheet = new Sheet();
            sheet[2, 2] = "template://CURVES";
            sheet[2, 3] = "model://Energy/Brent";
            sheet[3, 2] = "Currency";

            var info = Find(sheet, 2, 2, out _);
            Assert.Equal(RegionType.Properties, info.RegionType);
        }

        [Fact]
        public void OtherBlocksByTheirHeaderCell()
        {
            var sheet = new Sheet();
            sheet[1, 1] = "RiskPosition://Book1";
            Assert.Equal(RegionType.RiskSimulator, Find(sheet, 1, 1, out _).RegionType);

            sheet[5, 5] = "modelevent://*";
            Assert.Equal(RegionType.Properties, Find(sheet, 5, 5, out _).RegionType);

            // An empty cell belongs to no block.
            Assert.Equal(default(RegionType), Find(sheet, 9, 9, out _).RegionType);
        }
    
        // A range uri heading model uris: the series run down the columns to its right, or across
        // the rows below it; the block keeps the range for the read.
        [Fact]
        public void RangeHeaderGivesTheDataLayout()
        {
            const string range = "range://Daily/Default/2024-01-01/2024-01-31";
            var sheet = new Sheet();
            sheet[3, 2] = range;
            sheet[3, 3] = "model://Energy/Brent";
            var info = Find(sheet, 3, 2, out _);
            Assert.Equal(RegionType.ProfileVertical, info.RegionType);
            Assert.Equal(range, info.Options.Range);

            sheet = new Sheet();
            sheet[3, 2] = range;
            sheet[4, 2] = "model://Energy/Brent";
            info = Find(sheet, 3, 2, out _);
            Assert.Equal(RegionType.ProfileHorizontal, info.RegionType);
            Assert.Equal(DisplayType.Horizontal, info.Options.DisplayMode);

            // A model uri in the sheet's first cell has no room for a header.
            sheet = new Sheet();
            sheet[1, 1] = "model://Energy/Brent";
            Assert.Equal(RegionType.Invalid, Find(sheet, 1, 1, out _).RegionType);
        }
    }
}
