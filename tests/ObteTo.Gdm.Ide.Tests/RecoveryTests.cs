using System.IO;
using ObteTo.Gdm;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's crash recovery: at start it takes what a crashed run saved ("gdm.recovery.xml" in
    /// the user's application data) as the data to restore, and the file goes, so the next normal
    /// start restores nothing; a reset forgets what this run would save.
    /// </summary>
    public class RecoveryTests
    {
        [Fact]
        public void StartTakesTheCrashedRunsDataOnceAndResetForgetsThisRunsData()
        {
            var file = Path.Combine(GdmGlobals.GetUsersAppData(), "gdm.recovery.xml");
            var saved = new StoreData();
            saved.SetSerialized("Server", "http://127.0.0.1:8080/");
            File.WriteAllText(file, saved.ToXml());

            var recovery = IdeRecovery.Current;

            Assert.True(RecoveryManager.RestoreData.ContainsKey("Server"));
            Assert.Equal("http://127.0.0.1:8080/", RecoveryManager.RestoreData.RemoveSerialized<string>("Server"));
            Assert.False(File.Exists(file));
            Assert.Same(recovery, IdeRecovery.Current);

            RecoveryManager.RecoveryData.SetSerialized("Server", "http://127.0.0.1:9090/");
            recovery.Reset();
            Assert.False(RecoveryManager.RecoveryData.ContainsKey("Server"));
        }
    }
}
