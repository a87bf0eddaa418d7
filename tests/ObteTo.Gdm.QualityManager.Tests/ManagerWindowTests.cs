/*
 * Shows the quality manager window with two checks loaded from the local Server, selects the
 * second one and disables it. It then checks the request sent, the manager's state and the list
 * row.
 */
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.QualityManager.Tests
{
    // The quality manager window lists the manager's checks; disabling the selected ones goes to
    // the server per check type and marks them disabled in the list.
    public class ManagerWindowTests
    {
        [Fact]
        public void DisablingTheSelectedChecksSendsThemAndMarksThemDisabled()
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                // The version answer and the two-check list are queued before the form is built,
                // so the listener is ready when the window loads its list.
                server.FirstAnswer(Server.Checks(Server.Check(1, "Prices", QualityCheckType.PreUpdate), Server.Check(2, "Volumes", QualityCheckType.PostUpdate)));
                using (var form = new frmQualityManager(manager))
                {
                    form.Show();
                    var list = form.Controls.OfType<ListView>().Single();
                    Assert.Equal(new[] { "Prices", "Volumes" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                    list.Items[1].Selected = true;
                    // The answer is queued before EnableSelected, so the listener is waiting when
                    // the change is sent; call.Result then holds that request.
                    var call = server.Answer(Server.Response("enableAutoQualityChecks", ""));
                    form.EnableSelected(false);
                    Assert.Contains("<isEnabled>false</isEnabled>", call.Result);
                    // Only the selected check, id 2, is disabled.
                    Assert.True(manager.DataQualities.Find(2).IsDisabled);
                    Assert.False(manager.DataQualities.Find(1).IsDisabled);
                    // The fourth column of the row shows Yes once the check is disabled.
                    Assert.Equal("Yes", list.Items[1].SubItems[3].Text);
                }
            }
        }
    }
}
