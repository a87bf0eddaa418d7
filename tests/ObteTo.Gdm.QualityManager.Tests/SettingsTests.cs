using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    public class SettingsTests
    {
        // The plug-in's settings as its start-up attaches them: approving shows the suspect action form once the setting is on.
        [Fact]
        public void QualityManagerSettingsAreAttachedAndReadBack()
        {
            Assert.True(SettingsManager.Attach(GqmGlobals.LoadResData("QualityManagerSettings")));
            try
            {
                using var server = new Server();
                var manager = server.NewManager();
                Assert.False(manager.ShowSuspectActionUI(SuspectActionStatus.Approve));
                SettingsManager.SetValue("GqmShowApprove", true);
                Assert.True(manager.ShowSuspectActionUI(SuspectActionStatus.Approve));
            }
            finally
            {
                SettingsManager.Detach("Settings.QualityManager");
            }
        }
    }
}
