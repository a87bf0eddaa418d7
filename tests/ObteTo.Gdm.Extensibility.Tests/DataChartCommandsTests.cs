using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The series and vector charts' own commands, sent as their menus send them.
    public class DataChartCommandsTests
    {
        [Fact]
        public void TheSeriesCopyCommandOpensTheCopyDialogOnItsGrid()
        {
            using (var chart = new SeriesDataChart())
            {
                // Under Mono the tooltips' user32 CreateWindowEx is missing, so the setup stops
                // there, after the chart has taken its app.
                var limit = Record.Exception(() => chart.Initialize(new GdmActions()));
                Assert.True(limit == null || limit is System.EntryPointNotFoundException, limit?.ToString());
                var grid = Controls(chart).OfType<DataGridView>().Single();
                grid.Columns.Add("Price", "Price");
                grid.Visible = false;   // not painted: the chart keeps no column info for a column added here

                string[] offered = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "frmTableOptions" && f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    offered = Controls(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    dialog.Close();
                };
                timer.Start();
                // The setup's pending window messages go first, as the IDE's message loop takes them.
                Application.DoEvents();
                var cmd = new IdeCmdExecuteEventArgs(CmdIds.EditCells);
                try { chart.ExecCommand(cmd); }
                finally { timer.Dispose(); }

                Assert.True(cmd.Handled);
                Assert.Equal(new[] { "Price" }, offered);
            }
        }

        [Fact]
        public void TheSeriesChartAloneIsDrawnWithTheSeriesPoints()
        {
            using (var chart = SeriesChart(DataChartViewMode.Chart, out _))
            {
                var drawn = Controls(chart).OfType<Steema.TeeChart.TChart>().Single().Series[0];
                Assert.Equal(new double[] { 1, 2, 3 }, drawn.YValues);
            }
        }

        [Fact]
        public void TheSeriesChartIsNotLeftBusyByAFailedRefresh()
        {
            using (var chart = SeriesChart(DataChartViewMode.Both, out var grid))
            {
                // Here the reload fails after clearing the chart: without settings there is no default range.
                Assert.NotNull(Record.Exception(() => chart.ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Refresh))));
                chart.SetRange(Days);
                chart.AddModel(Series());
                Record.Exception(() => chart.ExecCommand(new IdeCmdExecuteEventArgs(CmdIds.Refresh)));

                Assert.Equal(new[] { "Index" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            }
        }

        // A series chart over three days that shows one series, in the given view mode.
        private static SeriesDataChart SeriesChart(DataChartViewMode mode, out DataGridView grid)
        {
            var chart = new SeriesDataChart();
            // The mode is taken before the docking pane (ActiveX, not under Mono) shows it.
            Record.Exception(() => chart.ViewMode = mode);
            grid = Controls(chart).OfType<DataGridView>().Single();
            grid.AllowUserToAddRows = false;   // the grid defaults and index column the chart's grid lacks here
            grid.Columns.Add("Index", "Index");
            chart.SetRange(Days);
            chart.AddModel(Series());
            // The setup's pending window messages go first, as the IDE's message loop takes them.
            for (var i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            return chart;
        }

        private static readonly RangeUri Days = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None, new System.DateTime(2024, 1, 1), new System.DateTime(2024, 1, 3));

        private static ObteTo.DataLibrary.NormeZa Series()
        {
            var item = new ObteTo.DataLibrary.NormeZa(new ObteTo.DataLibrary.SparseNumericSeries(Days, new double[] { 1, 2, 3 }));
            item.Properties.SetValue("ModelUri", "model://M/Price");
            return item;
        }

        [Fact]
        public void TheVectorChartChangesToTheSmoothLineKind()
        {
            using (var chart = new VectorDataChart())
            {
                var cmd = new IdeCmdExecuteEventArgs(CmdIds.SmoothLineChart);
                chart.ExecCommand(cmd);

                Assert.True(cmd.Handled);
                Assert.Equal(ChartType.SmoothLine, chart.ChartType);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
