using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE manager's picker of the connected server's saved workspaces lists them and hands
    /// back the picked one's name (the "Add to Workspace" command opens or finds it by that name).
    /// </summary>
    public class ManagerDialogsTests
    {
        // Answers the modal dialog once it is up, as the user would.
        private static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static StoreBase SavedWorkspaces(IdeStart ide, params string[] names)
        {
            var store = ide.App.ServerStore.GetDirectory("Workspaces");
            foreach (var name in names)
                Assert.True(store.WriteSerialized(name, new StoreData(name, name + " prices"), typeof(StoreData)));
            return store;
        }

        [Fact]
        public void PickingASavedWorkspaceHandsBackItsName()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                var store = SavedWorkspaces(ide, "Europe", "Asia");
                try
                {
                    string[] listed = null;
                    WhenShown<frmSelectPkr>(pkr =>
                    {
                        listed = pkr.lvSelect.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
                        pkr.lvSelect.Items.Cast<ListViewItem>().Single(i => i.Text == "Asia").Selected = true;
                        pkr.btnOK.PerformClick();
                    });

                    Assert.Equal(DialogResult.OK, MyApp.IdeManager.ShowSelectWorkspace());
                    Assert.Equal(new[] { "Asia", "Europe" }, listed);
                    Assert.Equal("Asia", MyApp.IdeManager.SelValue);
                }
                finally
                {
                    store.DeleteFile("Europe");
                    store.DeleteFile("Asia");
                }
            }
        }
    }
}
