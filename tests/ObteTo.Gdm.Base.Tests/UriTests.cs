using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    public class UriTests
    {
        [Fact]
        public void UrisAreTakenFromADelimitedTextOnce()
        {
            // Commas, semicolons and spaces separate URIs. The second model URI differs only in
            // case and is dropped, keeping the first spelling.
            var uris = UriBase.ExtractUris("model:///Power/UK, alias://base;MODEL:///power/uk text", p => true).ToArray();
            Assert.Equal(new[] { "model:///Power/UK", "alias://base" }, uris);
        }
    }
}
