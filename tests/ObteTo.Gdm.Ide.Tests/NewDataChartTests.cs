/*
 * Checks that the New Data Chart dialog proposes the name DataChart1 and offers seven layouts,
 * whose values are PaneTabLayout.Type1 to Type7 in order. The test runs on an STA thread of its
 * own and connects through IdeStart. It gives IdeCom a window list built on a fresh frmIde and
 * then opens the modal dialog. A 50 ms timer polls for the visible dialog, reads its name and each
 * entry's value, and presses Cancel, so the call returns Cancel.
 */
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
    /// New Data Chart opens with a fresh name and lists the data chart layouts, each with the
    /// layout value the data chart tab arranges (Type1 to Type7).
    /// </summary>
    public class NewDataChartTests
    {
        [Fact]
        public void NewDataChartListsItsLayouts()
        {
            // frmIde names its thread, which can be done once a thread: a thread of its own.
            System.Exception error = null;
            // An exception on the worker thread is caught and kept here, then rethrown after Join
            // with its original stack trace, so xUnit reports it as this test's failure.
            var thread = new System.Threading.Thread(() => { try { ListLayouts(); } catch (System.Exception e) { error = e; } });
            // Windows Forms dialogs and their message loop need a single-threaded apartment.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static void ListLayouts()
        {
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
                    var form = Application.OpenForms.OfType<frmNewDataChart>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    timer.Dispose();
                    name = form.txtName.Text;
                    // Each index is selected in turn and its data is read back, which gives one
                    // value per listed layout.
                    layouts = Enumerable.Range(0, form.cmbLayout.Items.Count)
                        .Select(i => { form.cmbLayout.SelectedIndex = i; return form.cmbLayout.GetSelData(-1); }).ToArray();
                    form.btnCancel.PerformClick();
                };
                timer.Start();
                try
                {
                    Assert.Equal(DialogResult.Cancel, MyApp.IdeManager.ShowAddDataChart());
                    Assert.Equal("DataChart1", name);
                    Assert.Equal(new[] { PaneTabLayout.Type1, PaneTabLayout.Type2, PaneTabLayout.Type3, PaneTabLayout.Type4, PaneTabLayout.Type5, PaneTabLayout.Type6, PaneTabLayout.Type7 }.Select(l => (int)l), layouts);
                }
                finally
                {
                    // The shared IdeCom gets a null window list again, so later tests don't reach
                    // this main window after it is disposed.
                    windows.SetValue(MyApp.IdeCom, null);
                }
            }
        }
    }
}
