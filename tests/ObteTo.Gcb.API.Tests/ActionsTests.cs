/*
 * Checks that GcbActions keeps one CurveActions object until Disconnect, and that asking it for
 * import-export actions gives a CurveActions object.
 */
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class ActionsTests
    {
        [Fact]
        public void CurveActions_AreKeptUntilDisconnect()
        {
            var actions = new GcbActions("http://127.0.0.1:9/");
            var curves = actions.CurveActions;
            Assert.Same(curves, actions.CurveActions);
            actions.Disconnect();
            // After Disconnect, the next read builds a new object.
            Assert.NotSame(curves, actions.CurveActions);
        }

        [Fact]
        public void NewInstance_OfImportExportActions_IsCurveActions()
        {
            var actions = new GcbActions("http://127.0.0.1:9/");
            Assert.IsType<CurveActions>(actions.NewInstance<IImportExportActions>(actions.ServerUri));
        }
    }
}
