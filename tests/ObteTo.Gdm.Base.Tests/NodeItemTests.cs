using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Read-only node items hold a value as text, the way property items store it.
    public class NodeItemTests
    {
        [Fact]
        public void FlagNodeReadsBackAsABoolean()
        {
            Assert.True(new ReadOnlyNodeItem(1, "Active", true).ValueAsBoolean);
            Assert.False(new ReadOnlyNodeItem(2, "Empty", "").ValueAsBoolean);
        }
    }
}
