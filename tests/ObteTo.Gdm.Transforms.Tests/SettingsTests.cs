using System;
using System.Linq;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class Workspace { }

    // The workspaces a store holds, exported and imported with the application settings (as the IDE registers them).
    public class WorkspaceStoreHandler : ImportExportStoreHandler
    {
        public WorkspaceStoreHandler(StoreBase store) : base(store) { }
        public override Type Type => typeof(Workspace);
        public override TransformFormat Format => TransformFormat.GDMXGDAPP;
    }

    public class SettingsTests
    {
        // The settings export writes the chosen store files into the file; its import writes them back into a store.
        [Fact]
        public void StoreFilesTravelThroughSettings()
        {
            var from = new StoreBase("ObteTo.Gdm.Transforms.Tests.From");
            var to = new StoreBase("ObteTo.Gdm.Transforms.Tests.To");
            try
            {
                Assert.True(from.WriteText("Prices", "<workspace name='Prices'/>"));
                Assert.True(from.WriteText("Curves", "<workspace name='Curves'/>"));
                Manager.New();
                var exporter = new WorkspaceStoreHandler(from);
                ImportExportHandler.AddHandler(exporter);
                var xml = new ExportTask().ExportAppSettings(new[] { exporter.GetUri("Prices") });
                Assert.Contains("Prices", xml);
                Assert.DoesNotContain("Curves", xml);

                ImportExportHandler.AddHandler(new WorkspaceStoreHandler(to));
                var task = new ImportTask();
                Assert.True(task.ImportAppSettings(xml));
                Assert.False(task.HasException);
                Assert.False(to.FileExists("Curves"));
                Assert.Equal("<workspace name='Prices'/>", to.ReadText("Prices"));
                // Content that is no XML imports nothing.
                Assert.False(task.ImportAppSettings("not xml"));
            }
            finally
            {
                ImportExportHandler.RemoveHandler(typeof(WorkspaceStoreHandler));
                foreach (var store in new[] { from, to })
                    foreach (var name in new[] { "Prices", "Curves" })
                        store.DeleteFile(name);
            }
        }
    }
}
