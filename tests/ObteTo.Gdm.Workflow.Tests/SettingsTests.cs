using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.Workflow.Tests
{
    public class SettingsTests
    {
        // The plug-in's settings as its start-up attaches them: a value set (as the Options page sets it) is read back.
        [Fact]
        public void WorkflowSettingsAreAttachedAndReadBack()
        {
            Assert.True(SettingsManager.Attach(ResModule.LoadResData("WorkflowSettings")));
            try
            {
                SettingsManager.SetValue("GwfConfirmOnRun", true);
                Assert.True(SettingsManager.GetValueAsBoolean("GwfConfirmOnRun", false));
            }
            finally
            {
                SettingsManager.Detach("Settings.Workflow");
            }
        }
    }
}
