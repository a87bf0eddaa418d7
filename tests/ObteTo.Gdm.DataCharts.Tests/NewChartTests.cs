/*
 * Creates series through DataCharts.AddNewChart and NewSeries. It checks the series type chosen
 * for a ChartType, plus its stacking, null handling and marks. Null handling comes from the
 * ChartFillStyle setting, which the theory sets before each case.
 */
using ObteTo.Gdm.Extensibility;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace ObteTo.Gdm.DataCharts.Tests
{
    /// <summary>
    /// Adding a chart of a kind to a data chart: the series of the matching style, set up with
    /// the chart's look and options.
    /// </summary>
    public class NewChartTests
    {
        [Theory]
        [InlineData(2, TreatNullsStyle.DoNotPaint)]
        [InlineData(1, TreatNullsStyle.Ignore)]
        public void AddedLineChartIsStackedWithNullsTreatedAsSet(int fillStyle, TreatNullsStyle expected)
        {
            // Each case sets the value itself, so the order in which cases run does not matter.
            ObteTo.Gdm.Settings.SettingsManager.SetValue("ChartFillStyle", fillStyle);
            using (var chart = new TChart())
            {
                var series = Extensibility.DataCharts.AddNewChart(chart.Series, ChartType.Line, DataChartOption.Labels);

                var line = Assert.IsType<Line>(series);
                // AddNewChart also adds the series to the chart, as its first item.
                Assert.Same(series, chart.Series[0]);
                Assert.Equal(CustomStack.Stack, line.Stacked);
                Assert.Equal(expected, line.TreatNulls);
                // The Labels option turns the marks on.
                Assert.True(line.Marks.Visible);
            }
        }

        [Fact]
        public void MarksFollowTheLabelsOption()
        {
            // No options are passed, so the marks stay hidden.
            var series = Extensibility.DataCharts.NewSeries(ChartType.VerticalBar, DataChartOption.None);

            Assert.IsType<Bar>(series);
            Assert.False(series.Marks.Visible);
        }

        [Fact]
        public void KindWithNoStyleFallsBackToFastLine()
        {
            var series = Extensibility.DataCharts.NewSeries(ChartType.None);

            var fastLine = Assert.IsType<FastLine>(series);
            // The fallback FastLine gets a pen 2 pixels wide.
            Assert.Equal(2, fastLine.LinePen.Width);
        }
    }
}
