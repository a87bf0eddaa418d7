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
    }
}
