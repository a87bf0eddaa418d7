/*
 * Checks TrayAlert.ApplyTheme: a theme name matched in any case sets its border and footer
 * colours. An unknown name falls back to system colours.
 */
using System.Drawing;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class TrayAlertTests
    {
        [Fact]
        public void ThemesAreFoundIgnoringCaseAndAnUnknownOneGivesTheSystemTheme()
        {
            var alert = new TrayAlert();

            alert.ApplyTheme("AUTUMN");
            Assert.Equal(Color.FromArgb(231, 195, 99), alert.BorderColor);
            Assert.Equal(Color.DarkMagenta, alert.FooterForeColor);

            // The fallback also replaces the colours left by the earlier theme.
            alert.ApplyTheme("no such theme");
            Assert.Equal(SystemColors.ActiveBorder, alert.BorderColor);
            Assert.Equal(SystemColors.HotTrack, alert.FooterForeColor);
        }
    }
}
