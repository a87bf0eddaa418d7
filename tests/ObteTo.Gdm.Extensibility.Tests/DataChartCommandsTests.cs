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
            using (var chart = new SeriesDataChart())
            {
                // The mode is taken before the docking pane (ActiveX, not under Mono) shows it.
                Record.Exception(() => chart.ViewMode = DataChartViewMode.Chart);
                var grid = Controls(chart).OfType<DataGridView>().Single();
                grid.AllowUserToAddRows = false;   // the grid defaults and index column the chart's grid lacks here
                grid.Columns.Add("Index", "Index");
                var days = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None, new System.DateTime(2024, 1, 1), new System.DateTime(2024, 1, 3));
                chart.SetRange(days);
                chart.AddModel(new ObteTo.DataLibrary.NormeZa(new ObteTo.DataLibrary.SparseNumericSeries(days, new double[] { 1, 2, 3 })));

                var drawn = Controls(chart).OfType<Steema.TeeChart.TChart>().Single().Series[0];
                Assert.Equal(new double[] { 1, 2, 3 }, drawn.YValues);
            }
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
