using ObteTo.Gdm.Vba;
using Xunit;

namespace ObteTo.Gdm.Vba.Tests
{
    // The script objects of the host app share one dialogs state: a title or result set through
    // one is what the next dialog opened through another uses.
    public class ScriptDialogsTests
    {
        [Fact]
        public void ScriptObjects_ShareTheTitleAndResultOfTheHostDialogs()
        {
            var app = new IdeAppImpl();
            app.Initialize();

            app.VbaDialogs.Title = "Pick a curve";
            app.VbaDialogs.Description = "Daily curves only";
            Assert.Equal("Pick a curve", app.VbaTools.Title);
            Assert.Equal("Daily curves only", app.VbaTypes.Description);

            app.VbaTools.DialogResult = VbaDialogResult.Cancel;
            Assert.Equal(VbaDialogResult.Cancel, app.VbaDialogs.DialogResult);
            Assert.True(app.VbaDialogs.Canceled);

            // A reset through any of them clears the shared result back to cancelled.
            app.VbaTools.DialogResult = VbaDialogResult.OK;
            Assert.False(app.VbaDialogs.Canceled);
            app.VbaTypes.Reset();
            Assert.True(app.VbaTools.Canceled);
        }
    }
}
