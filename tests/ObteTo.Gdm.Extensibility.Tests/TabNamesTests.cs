using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The IDE's tab-name check (IdeWindows.IsTabNameNew over IsTabNameReserved, which New Workspace
    /// and tab rename go through): a name the IDE gives one of its fixed tabs or windows is refused,
    /// a free name accepted.
    /// </summary>
    public class TabNamesTests
    {
        [Fact]
        public void ReservedNameIsRefusedAndFreeNameAccepted()
        {
            using (var main = new IdeForm { IsMdiContainer = true })
            {
                var windows = new IdeWindows(main);

                Assert.False(windows.IsTabNameNew("explorer"));
                Assert.True(windows.IsTabNameNew("Workspace1"));
            }
        }
    }
}
