using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// The statuses are set up as the add-in's start sets them up; then Options is opened, the
        /// add-in's valid colour changed together with a setting of the status page
        /// ("Settings.ChartViewer.Statuses", as the host defines it) and OK pressed: the statuses
        /// give the new colour.
        /// </summary>
        [Fact]
        public void ColourChangedInOptionsShadesTheStatuses()
        {
            var manager = MyApp.Manager;
            SettingsManager.Attach("<appsettings><settingnodes><settingnode key='Settings.ChartViewer.Statuses' title='Statuses' flags='1'>" +
                "<settingitem key='DataStatusValidColor' title='Valid colour' type='7' value='0' defaultvalue='0' flags='1'/></settingnode></settingnodes></appsettings>");
            DataHandler.Statuses.Initialize();
            int saved = SettingsManager.GetValueAsInteger("XlaValidColor", 0);
            int savedStatus = SettingsManager.GetValueAsInteger("DataStatusValidColor", 0);
            int chosen = ColorTranslator.ToWin32(saved == ColorTranslator.ToWin32(Color.Blue) ? Color.Green : Color.Blue);

            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().First(f => f.Name == "frmOptions");
                SettingsManager.SetValue("XlaValidColor", chosen);
                SettingsManager.SetValue("DataStatusValidColor", chosen);
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
            try
            {
                manager.ShowOptions();
                Assert.Equal(ColorTranslator.ToOle(ControlPaint.Light(ColorTranslator.FromWin32(chosen))), DataHandler.Statuses.GetColor(DataCheckState.Valid));
            }
            finally
            {
                SettingsManager.SetValue("XlaValidColor", saved);
                SettingsManager.SetValue("DataStatusValidColor", savedStatus);
                SettingsManager.Save();
            }
        }
    }
}
