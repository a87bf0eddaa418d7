using System.Drawing;
using ObteTo.Gdm.Extensibility;
using Steema.TeeChart.Styles;
using Xunit;

namespace ObteTo.Gdm.DataCharts.Tests
{
    /// <summary>
    /// The data charts keep each column's series settings with their state (GetSettings) and give
    /// them to the series they build again when the state is loaded (SetSettings).
    /// </summary>
    public class ChartSettingsTests
    {
        [Fact]
        public void NewSeriesTakesTheSavedSettings()
        {
            var saved = new Line { Title = "Close", Color = Color.Red, Stairs = true, TreatNulls = TreatNullsStyle.DoNotPaint };
            saved.LinePen.Width = 3;
            saved.Marks.Visible = true;
            saved.Pointer.HorizSize = 7;
            var settings = Extensibility.DataCharts.GetSettings(saved);

            var series = Extensibility.DataCharts.NewSeries(ChartType.Line);
            Extensibility.DataCharts.SetSettings(series, settings);

            var line = Assert.IsType<Line>(series);
            Assert.Equal("Close", line.Title);
            Assert.Equal(Color.Red.ToArgb(), line.Color.ToArgb());
            Assert.True(line.Stairs);
            Assert.Equal(3, line.LinePen.Width);
            Assert.True(line.Marks.Visible);
            Assert.Equal(7, line.Pointer.HorizSize);
            Assert.Equal(TreatNullsStyle.DoNotPaint, line.TreatNulls);
        }
    }
}
