using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // The workbook scan that collects the worksheet functions' lookups before they are calculated.
    public class BatcherTests
    {
        // A chart sheet among the sheets is passed over; the worksheets after it are still read.
        [Fact]
        public void ChartSheetIsPassedOver()
        {
            var sheet = new Sheet();
            sheet[2, 2] = "=GdmPropertyValue(\"model://Energy/Brent\",\"Description\")";

            var batcher = new Batcher();
            batcher.Init(BookProxy.Create(new ChartSheet(), sheet));

            Assert.Contains(batcher.Lookups, l => l.Uri == "model://Energy/Brent");
        }
    }
}
