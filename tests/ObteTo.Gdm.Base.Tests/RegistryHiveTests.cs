/*
 * Checks that the registry wrapper, pointed at another computer whose hive cannot be opened,
 * records an exception on SetValue. It also checks that the written values do not end up in the
 * local current-user hive.
 */
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // 033's VbaRegistry hands a script's Computer to 055's Registry; under Mono no remote hive opens.
    public class RegistryHiveTests
    {
        [Fact]
        public void WritesForAHiveThatCannotBeOpenedFailAndLandNowhereElse()
        {
            // The test key lives under the current user and is removed in finally whatever the
            // outcome.
            const string section = @"SOFTWARE\ObteTo\Tests65\RemoteHive";
            try
            {
                using (var reg = new Ixbetia.WinAGL.Registry { Computer = "otherhost", Section = section })
                {
                    reg.SetValue("a", "1");
                    reg.SetValue("b", "2");
                    Assert.True(reg.HasException);
                }
                // The local key may not exist; the null-conditional lets a missing key pass as
                // well.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(section))
                    Assert.Null(key?.GetValue("b"));
            }
            finally
            {
                // Passing false means no exception is thrown when the tree was never created.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ObteTo\Tests65", false);
            }
        }
    }
}
