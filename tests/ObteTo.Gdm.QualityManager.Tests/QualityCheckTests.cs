using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    // The manager's quality check list: the picker offers the checks of one type (all for
    // Unspecified) but the excluded one, and hands the pick to the manager; a delete goes to the
    // server and, when it succeeds, drops the checks from the list.
    public class QualityCheckTests
    {
        // The manager reads its check list from the server on first use.
        static QualityManager ManagerWithChecks(Server server)
        {
            var manager = server.NewManager();
            var call = server.FirstAnswer(Server.Checks(Server.Check(1, "Prices", QualityCheckType.PreUpdate), Server.Check(2, "Volumes", QualityCheckType.PostUpdate), Server.Check(3, "Spreads", QualityCheckType.PreUpdate)));
            var count = manager.DataQualities.Count;
            Assert.Contains("getAllAutomaticDataQuality", call.Result);
            Assert.Equal(3, count);
            return manager;
        }

        [Fact]
        public void PickerListsChecksOfTheTypeButTheExcludedOneAndKeepsThePick()
        {
            using (var server = new Server())
            {
                var manager = ManagerWithChecks(server);
                using (var form = new frmQualityCheckPkr(manager, QualityCheckType.PreUpdate, 3))
                {
                    form.Show();
                    var list = form.Controls.OfType<ListView>().Single();
                    Assert.Equal(new[] { "Prices" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    list.Items[0].Selected = true;
                    form.AcceptButton.PerformClick();
                    Assert.Equal(1, manager.SelDataQuality.Id);
                }
                using (var form = new frmQualityCheckPkr(manager, QualityCheckType.Unspecified, 0))
                    Assert.Equal(3, form.Controls.OfType<ListView>().Single().Items.Count);
            }
        }

        [Fact]
        public void DeleteSendsTheIdsAndDropsTheChecksFromTheList()
        {
            using (var server = new Server())
            {
                var manager = ManagerWithChecks(server);
                var call = server.Answer(Server.Response("deleteAutomaticDataQualities", ""));
                Assert.True(manager.DeleteQualityChecks(new[] { 1, 3 }, QualityCheckType.PreUpdate));
                Assert.Contains("deleteAutomaticDataQualities", call.Result);
                Assert.Equal(new[] { "Volumes" }, manager.DataQualities.Cast<DataQualityInfo>().Select(c => c.Name));
            }
        }
    }
}
