using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    // The rule calibration dialog: on OK the grid's steps are written back to every parameter.
    public class CalibrationTests
    {
        // A step stored under the second parameter only keeps its value through an edit and OK.
        [Fact]
        public void OkKeepsAStepStoredOnlyUnderALaterParameter()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var calibration = new NodeItem("Spike");
                calibration.ChildItems.Add(new NodeItem("Low", BaseType.Numeric));
                calibration.ChildItems.Add(new NodeItem("High", BaseType.Numeric));
                calibration.ChildItems[0].ChildItems.SetValueAsDouble("DA", 1);
                calibration.ChildItems[1].ChildItems.SetValueAsDouble("DA", 2);
                calibration.ChildItems[1].ChildItems.SetValueAsDouble("WKD", 3);
                using (var form = new frmRuleCalibration(manager, null, calibration, false))
                {
                    form.Show();
                    form.Controls.OfType<DataGridView>().Single().Rows[0].Cells[1].Value = 0.5; // an edit enables OK
                    form.AcceptButton.PerformClick();
                    Assert.Equal(3, manager.SelRuleCalibration.ChildItems[1].ChildItems.GetValueAsDouble("WKD"));
                }
            }
        }
    }
}
