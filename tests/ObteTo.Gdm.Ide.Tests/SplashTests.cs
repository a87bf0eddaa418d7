using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The splash screen shows the program's start-up progress: plain messages of its own log at
    /// the information or status level, not errors; once closed it no longer listens.
    /// </summary>
    public class SplashTests
    {
        [Fact]
        public void SplashShowsStartupProgressUntilClosed()
        {
            var splash = new frmSplash();
            splash.Show();
            try
            {
                Logger.Add("Initializing Menus...");
                Assert.Equal("Initializing Menus...", splash.lblStatusInfo.Text);

                Logger.Add(LoggingLevel.Error, "Cannot reach the server");
                Assert.Equal("Initializing Menus...", splash.lblStatusInfo.Text);

                Logger.Add(LoggingLevel.Status, "Initializing Workspace...");
                Assert.Equal("Initializing Workspace...", splash.lblStatusInfo.Text);
            }
            finally
            {
                splash.Close();
            }
            Logger.Add("Connecting...");
            Assert.Equal("Initializing Workspace...", splash.lblStatusInfo.Text);
        }
    }
}
