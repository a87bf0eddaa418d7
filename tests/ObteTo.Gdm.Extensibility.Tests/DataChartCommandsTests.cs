using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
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
