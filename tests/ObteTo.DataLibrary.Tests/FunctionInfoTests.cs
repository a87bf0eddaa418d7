using Xunit;

namespace ObteTo.DataLibrary.Tests
{
    // The formula function catalogue the code editor lists; the API syncs it from the server.
    public class FunctionInfoTests
    {
        [Fact]
        public void SyncedCatalogueIsTidied()
        {
            var list = new FunctionInfos();
            list.Add(new FunctionInfo("Calc", "Math", "Sum", "a,b", "x,y", "Adds  the\tvalues"));
            FunctionInfo.SyncFunctions(list);

            Assert.Equal(1, FunctionInfo.Functions.Count);
            var info = FunctionInfo.Functions[0];
            Assert.Equal("a, b", info.Parameters);
            Assert.Equal("x, y", info.Example);
            Assert.Equal("Adds the values.", info.Description);

            // An empty sync falls back to the catalogue shipped in the library (empty here).
            FunctionInfo.SyncFunctions(new FunctionInfos());
            Assert.Equal(0, FunctionInfo.Functions.Count);
        }
    }
}
