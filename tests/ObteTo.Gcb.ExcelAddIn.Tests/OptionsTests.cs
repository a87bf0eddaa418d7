using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// The statuses are set up as a connect sets them up; then Options is opened from the
        /// ribbon, the valid values' colour changed and OK pressed: status cells take the new colour.
        /// </summary>
        [Fact]
        public void ColourChangedInOptionsShadesTheStatuses()
        {
            SettingsManager.Attach(ResModule.LoadResData("XLAddIn"));
            var manager = new GcbOfficeManager((IdeAppExt)null);
            manager.Statuses.Initialize();
            int saved = SettingsManager.GetValueAsInteger("DataStatusValidColor", 0);
            int chosen = ColorTranslator.ToWin32(saved == ColorTranslator.ToWin32(Color.Blue) ? Color.Green : Color.Blue);

            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().First(f => f.Name == "frmOptions");
                SettingsManager.SetValue("DataStatusValidColor", chosen);
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            try
            {
                manager.ShowOptions();
                Assert.Equal(ColorTranslator.ToOle(ControlPaint.Light(ColorTranslator.FromWin32(chosen))), manager.Statuses.GetColor(QualityStatus.Valid));
            }
            finally
            {
                SettingsManager.SetValue("DataStatusValidColor", saved);
                SettingsManager.Save();
            }
        }
    }
}
