using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The workspace's model list follows what was executed elsewhere and what was fetched again.
    public class WorkspaceModelsTests
    {
        [Fact]
        public void UpdatedOrFetchedModelsReplaceTheHeldOnesOthersAreLeft()
        {
            var first = new Model { Id = 1, Name = "Spot" };
            var second = new Model { Id = 2, Name = "Fwd" };
            // (Deleted models leave through IdeModels.Remove, which also drops their tree nodes:
            // it needs the IDE's tree, so it is not run here.)
            var models = new IdeModels(null, null) { first, second };

            var updated = new Model { Id = 2, Name = "Forward" };
            models.Synchronize(new ExecutionEventArgs(new[] { updated }, ExecutionMethod.Updated));
            models.Synchronize(new ExecutionEventArgs(new Model { Id = 9 }, ExecutionMethod.Updated));
            models.Synchronize(new ExecutionEventArgs(new Model { Id = 1, Name = "Spot 2" }, ExecutionMethod.Created));
            Assert.Equal(new[] { first, updated }, models);

            var fetched = new Model { Id = 1, Name = "Spot curve" };
            Assert.True(models.Synchronize(new Models { fetched }, true));
            Assert.Same(fetched, models[0]);
            Assert.False(models.Synchronize(new Models { new Model { Id = 5 } }, true));
        }
    }
}
