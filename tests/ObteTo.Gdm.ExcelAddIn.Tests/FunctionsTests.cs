using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // The add-in's worksheet functions that answer from their arguments alone.
    public class FunctionsTests
    {
        [Fact]
        public void WorksheetFunctionsAnswerFromTheirArguments()
        {
            Assert.Equal("model://Energy/Brent", Functions.XLLContainer.GdmUri("Brent", "model://Energy/Brent"));
            Assert.Equal("Providing a valid model uri is mandatory", Functions.XLLContainer.GdmUri("Brent", ""));
            Assert.Null(Functions.XLLContainer.GdmHeader(null));

            // A data block without its own range reads the default one.
            Assert.Equal(RangeUri.GetDefault(), Functions.XLLContainer.GdmDataOptions("", null));
            Assert.Equal("range://Daily/Default/2024-01-01/2024-01-31", Functions.XLLContainer.GdmDataOptions("range://Daily/Default/2024-01-01/2024-01-31", null));

            // Replaced functions stay registered for old workbooks and only give their name.
            Assert.Equal("GdmProfile", Functions.XLLContainer.GdmProfile("model://Energy/Brent"));
        }
    }
}
