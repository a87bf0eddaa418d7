using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    // Curves dropped on the curve chart's grid panel. Under Mono the chart's constructor stops at
    // DataGridView.EditingPanel (DataCharts.SetGridDefaults), after its designer part has built
    // and wired the panels, so the chart is taken as far as it is built there; the add that the
    // drop starts then stops at its first step, the clearing of the chart's statuses, which the
    // constructor had not made yet.
    public class CurveDropTests
    {
        [Fact]
        public void CurveUrisDraggedOverTheGridAreTakenAndTheirDropGoesToTheAdd()
        {
            var chart = (CurveDataChart)FormatterServices.GetUninitializedObject(typeof(CurveDataChart));
            var stop = Record.Exception(() => typeof(CurveDataChart).GetConstructor(Type.EmptyTypes).Invoke(chart, null));
            Assert.True(stop == null || stop.InnerException is NotImplementedException, stop?.ToString());
            var uris = new DataObject();
            uris.SetData(typeof(IEnumerable<string>), new[] { "curve://PWR/DE" });

            Assert.Equal(DragDropEffects.Copy, Drag("OnDragOver", chart.pnlGrid, uris).Effect);
            Assert.Equal(DragDropEffects.None, Drag("OnDragOver", chart.pnlGrid, new DataObject()).Effect);

            var add = Record.Exception(() => Drag("OnDragDrop", chart.pnlGrid, uris));
            Assert.Contains("CurveDataChart.AddCurves", add?.InnerException?.StackTrace);
        }

        private static DragEventArgs Drag(string raise, Control target, IDataObject data)
        {
            var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
            return e;
        }
    }
}
