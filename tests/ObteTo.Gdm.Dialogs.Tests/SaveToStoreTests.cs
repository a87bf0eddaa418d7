/*
 * The test hands CommonDialogs.SaveToStore an in-memory IPersistenceStore, records each OnStore
 * event, and then reads the saved file back from the workspace's store by name. A fresh name each
 * run keeps files from earlier runs out of the way. The finally block deletes that file even when
 * an assertion fails.
 */
using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // Saving a workspace (or chart) to the store: its data goes under the chosen name, with the
    // name and description on it, and becomes the manager's selection.
    public class SaveToStoreTests
    {
        private sealed class Workspace : IPersistenceStore
        {
            /// <summary>
            /// Given out as the persistence data and replaced by SetPersistenceData, so the test
            /// sees whatever the manager writes back.
            /// </summary>
            public StoreData Data = new StoreData();
            public StoreBase Store { get; } = new StoreBase("ObteTo.Gdm.Dialogs.Tests");
            public bool HasStore => true;
            public bool Persistable => true;
            public object GetPersistenceData() => Data;
            public void SetPersistenceData(object data) => Data = (StoreData)data;
        }

        [Fact]
        public void DataIsSavedUnderTheNameAndSelected()
        {
            var workspace = new Workspace();
            var name = "Prices " + Guid.NewGuid().ToString("N");
            var manager = new CommonDialogs();
            var stored = new System.Collections.Generic.List<ExecutionEventArgs>();
            manager.OnStore += (s, e) => stored.Add(e);
            try
            {
                Assert.True(manager.SaveToStore(workspace, name, "Closing prices", true));
                // Assert.Single checks that exactly one event fired and returns it. Its Item must
                // be the very object now selected.
                Assert.Same(manager.SelStoreData, Assert.Single(stored).Item);
                Assert.Equal(name, manager.SelStoreData.Name);
                Assert.Equal("Closing prices", manager.SelStoreData.Description);
                var saved = (StoreData)workspace.Store.ReadSerialized(name, typeof(StoreData));
                Assert.Equal(name, saved.Name);
                Assert.Equal("Closing prices", saved.Description);
                // A taken name is kept unless overwriting is allowed.
                Assert.False(manager.SaveToStore(workspace, name, "Other", false));
                // The refused save raises no second OnStore event, so the list still holds one
                // entry.
                Assert.Single(stored);
            }
            finally
            {
                workspace.Store.DeleteFile(name);
            }
        }
    }
}
