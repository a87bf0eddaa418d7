using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // A new types manager registers the Meta Types import/export format and the per-type report
    // and import/export handlers, each type's handler exporting in that format.
    public class TransformHandlerTests
    {
        [Fact]
        public void TheManagerRegistersTheMetaTypesFormatAndItsTypeHandlers()
        {
            using (var server = new Server())
            {
                server.NewManager();

                Assert.True(ImportExportFormatHandler.HasHandler(TransformFormat.GDMXGD21));
                Assert.True(ReportHandler.HasHandler(typeof(GroupType)));
                Assert.True(ReportHandler.HasHandler(typeof(LinkType)));
                var groupTypes = ImportExportHandler.GetHandler(typeof(GroupType));
                Assert.NotNull(groupTypes);
                Assert.Equal(TransformFormat.GDMXGD21, ImportExportHandler.GetHandler(typeof(DataSupplier)).Format);
            }
        }
    }
}
