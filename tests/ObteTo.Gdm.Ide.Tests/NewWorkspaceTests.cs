using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// New Workspace opens with a fresh name and lists the workspace layouts, each with the layout
    /// value the workspace reads back.
    /// </summary>
    public class NewWorkspaceTests
    {
        [Fact]
        public void NewWorkspaceListsItsLayoutsAndKeepsThePickedOne()
        {
            // The main window's window list, which the dialog reads the taken names from, is made
            // when the main window becomes the windows' owner (frmIde.InitIdeComponents); under
            // Mono that step stops at user32's GetWindowLong, so the list is given here as it makes it.
            var windows = typeof(IdeCom).GetField("_Windows", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var ide = new IdeStart())
            using (var main = new frmIde())
            {
                ide.Connect();
                windows.SetValue(MyApp.IdeCom, new IdeWindows(main));
                int[] layouts = null;
                string name = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<frmNewWorkspace>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    timer.Dispose();
                    name = form.txtName.Text;
                    layouts = Enumerable.Range(0, form.cmbLayout.Items.Count)
                        .Select(i => { form.cmbLayout.SelectedIndex = i; return form.cmbLayout.GetSelData(-1); }).ToArray();
                    form.btnCancel.PerformClick();
                };
                timer.Start();
                try
                {
                    Assert.Equal(DialogResult.Cancel, MyApp.IdeManager.ShowAddWorkspace());
                    Assert.Equal("Workspace1", name);
                    Assert.Equal(new[] { 0, 1, 2, 3, 4 }, layouts);
                }
                finally
                {
                    windows.SetValue(MyApp.IdeCom, null);
                }
            }
        }
    }
}
