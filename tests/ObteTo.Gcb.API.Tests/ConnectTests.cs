using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class ConnectTests
    {
        // Connect to another server moves the later calls of late-bound curve actions there.
        [Fact]
        public void CurveActions_ConnectToAnotherServer_MovesTheLateBoundService()
        {
            var actions = new CurveActions(new ServerUri("http://127.0.0.1:8001/"));
            Assert.Contains(":8001/", actions.Service.Url);
            actions.Connect(new ServerUri("http://127.0.0.1:8002/"));
            Assert.Contains(":8002/", actions.Service.Url);
        }
    }
}
