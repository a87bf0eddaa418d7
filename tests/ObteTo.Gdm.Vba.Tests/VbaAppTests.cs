using ObteTo.Gdm.Vba;
using Xunit;

namespace ObteTo.Gdm.Vba.Tests
{
    // The scripts' root object: the command line it is given decides where it connects.
    public class VbaAppTests
    {
        [Fact]
        public void App_CommandLineNamesTheServerAndItsSwitches()
        {
            var app = new VbaApp();
            app.SetCommandLineParams("+trace", "-cache", "ServerUri=http://db1:8080/", "Port=9090");

            Assert.True(app.IsCommandLineArgOn("trace"));
            Assert.True(app.IsCommandLineArgOff("cache"));
            Assert.False(app.IsCommandLineArgOn("cache"));
            Assert.True(app.HasCommandLineServer());
            Assert.Equal("db1", app.GetCommandLineServer().Server);
            Assert.Equal(9090, app.GetCommandLineServer().Port);
            Assert.Equal("9090", app.GetCommandLineArgValue("Port", true));
            Assert.False(app.Connected);

            // The list handed out is a copy; removing an argument rebuilds the set without it.
            app.CommandLineArgs.Clear();
            Assert.Equal(4, app.CommandLineArgs.Count);
            app.RemoveCommandLineArg(2);
            Assert.False(app.HasCommandLineServer());
            Assert.True(app.IsCommandLineArgSpecified("Port=9090"));
        }
    }
}
