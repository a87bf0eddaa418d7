using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // A reset of the fuel, importer or outage quick lists resets the cached data types as well,
    // so the data-type lists read them again; other quick lists leave the data types alone.
    public class QuickListResetTests
    {
        [Fact]
        public void TheFuelImporterAndOutageListsResetTheDataTypes()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var events = new List<ExecutionMethod>();
                manager.OnDataType += (s, e) => events.Add(e.Method);

                manager.ResetQuickLists(QuickType.Currencies);
                Assert.Empty(events);

                manager.ResetQuickLists(QuickType.OutageNameContract);
                Assert.Equal(ExecutionMethod.Reset, Assert.Single(events));
            }
        }
    }
}
