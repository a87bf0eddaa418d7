using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    // The quality viewer lists the suspects of the check it shows; its actions are offered only
    // for a selection the user may act on.
    public class ViewerTests
    {
        [Fact]
        public void ViewerListsTheSuspectsAndOffersActionsForASelection()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // The check and its suspects are built locally, so no server answer is queued.
                var check = new QualityCheck { Id = 7, QualityName = "Prices", DataSuspects = new DataSuspects() };
                check.DataSuspects.Add(new DataSuspect { Id = 1, Uri = "gdm://model/Brent", TestName = "Spike", Message = "too high" });
                check.DataSuspects.Add(new DataSuspect { Id = 2, Uri = "gdm://model/WTI", TestName = "Gap", Message = "missing" });
                using (var form = new frmQualityViewer(manager, check))
                {
                    form.Show();
                    var list = form.Controls.OfType<ListView>().Single();
                    var buttons = form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToArray();
                    Assert.Equal(new[] { "gdm://model/Brent", "gdm://model/WTI" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // With nothing selected, every toolbar button is disabled.
                    Assert.All(buttons, b => Assert.False(b.Enabled));

                    list.Items[1].Selected = true;
                    // Selecting a single row enables every button.
                    Assert.All(buttons, b => Assert.True(b.Enabled));
                    // Only the selected row's suspect (WTI, id 2) is returned.
                    Assert.Equal(new[] { 2 }, form.SelectedSuspects().Cast<DataSuspect>().Select(s => s.Id));
                }
            }
        }
    }
}
