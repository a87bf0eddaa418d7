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

        // A user who may read but not update the pre-update checks.
        private sealed class ReaderActions : GdmActions
        {
            private readonly PolicyControl _Policies = PolicyControl.Create(new Policies { new Policy("preupdatecheck://*", Permission.Read) }, new[] { "Analysts" });
            public ReaderActions(ServerUri uri) : base(uri) { }
            public override PolicyControl PolicyControl => _Policies;
        }

        [Fact]
        public void DisablingWithoutTheUpdateRightIsRefusedAndTheCheckStaysEnabled()
        {
            using (var server = new Server())
            {
                var manager = new QualityManager(new ReaderActions(server.Uri));
                var load = server.FirstAnswer(Server.Checks(Server.Check(1, "Prices", QualityCheckType.PreUpdate)));
                Assert.Equal(1, manager.DataQualities.Count);
                load.Wait();
                // Answered only if the change goes to the server; the refusal is answered with OK.
                var call = server.Answer(Server.Response("enableAutoQualityChecks", ""));
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray()) box.DialogResult = DialogResult.OK; };
                timer.Start();
                var enabled = manager.EnableQualityChecks(new[] { 1 }, false, QualityCheckType.PreUpdate);
                timer.Dispose();
                Assert.False(enabled);
                Assert.False(call.IsCompleted);
                Assert.False(manager.DataQualities.Find(1).IsDisabled);
            }
        }
    }
}
