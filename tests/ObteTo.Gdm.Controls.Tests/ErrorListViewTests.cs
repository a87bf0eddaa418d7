/*
 * Checks the bookkeeping in ErrorListView over one shared four-item fill. The tests cover counts
 * per kind group, removal by group or by key, errors hidden from the grid, and a right-button drag
 * through the private mouse handlers. Each test compares the item list with what the inner grid
 * shows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class ErrorListViewTests
    {
        /// <summary>
        /// Looks at direct children and their children only. Single throws unless exactly one
        /// DataGridView is found there.
        /// </summary>
        private static int Rows(ErrorListView list) =>
            list.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                .OfType<DataGridView>().Single().RowCount;

        private static ErrorListView Filled()
        {
            var list = new ErrorListView();
            list.Add("k1", "bad call", ErrorKind.Error);
            // The exception is kept as an error-group item: removing AllErrors later leaves only
            // the k1 warning and the k3 debug entry.
            list.Add("K2", new InvalidOperationException("boom"));
            list.Add("k1", "slow", ErrorKind.Warning);
            // Debug counts as a log, so HasLogs is true. No message kind is added, so HasMessages
            // stays false.
            list.Add("k3", "trace", ErrorKind.Debug);
            return list;
        }

        [Fact]
        public void KindsAreCountedByGroup()
        {
            var list = Filled();

            Assert.Equal(4, list.Count);
            Assert.True(list.HasErrors);
            Assert.True(list.HasWarnings);
            Assert.True(list.HasLogs);
            Assert.False(list.HasMessages);
            Assert.Equal(4, Rows(list));
        }

        [Fact]
        public void RemovingAKindGroupDropsOnlyItsItems()
        {
            var list = Filled();

            // Of the four items, the k1 error and the K2 exception are in the error group. Count
            // drops 4 to 2, and the grid drops with it.
            list.Remove(ErrorKind.AllErrors);

            Assert.Equal(2, list.Count);
            Assert.False(list.HasItems("k1", ErrorKind.Error));
            Assert.True(list.HasItems("k1", ErrorKind.Warning));
            Assert.Equal(2, Rows(list));
        }

        [Fact]
        public void ClearingAKeyIgnoresCaseWhileHasItemsDoesNot()
        {
            var list = Filled();
            Assert.True(list.HasItems("k1", ErrorKind.Warning));
            // HasItems matches the key with case, so "K1" finds nothing although two k1 items
            // exist.
            Assert.False(list.HasItems("K1"));

            // Clear ignores case, so both k1 items go: the count drops 4 to 2, leaving K2 and k3.
            list.Clear("K1");

            Assert.False(list.HasItems("k1"));
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void HiddenErrorsLeaveTheGridButStayInTheList()
        {
            var list = Filled();

            // The two error items leave the grid's rows, while Count still reports all four items.
            list.ShowErrors = false;

            Assert.Equal(2, Rows(list));
            Assert.Equal(4, list.Count);
        }

        [Fact]
        public void ARightButtonDragWithNoCellSelectedDoesNotThrow()
        {
            using (var form = new Form())
            {
                var list = Filled();
                list.Dock = DockStyle.Fill;
                form.Controls.Add(list);
                // The form is shown and events are pumped so the grid gets a handle and laid-out
                // cells, which GetCellDisplayRectangle needs.
                form.Show();
                for (var i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                var grid = list.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                    .OfType<DataGridView>().Single();
                // No cell is selected when the drag starts; this is the case under test.
                grid.ClearSelection();
                var cell = grid.GetCellDisplayRectangle(1, 0, false);
                // The private handlers are called by name through reflection. Each call passes a
                // right-button event at the vertical middle of row 0, column 1.
                void Raise(string handler, int x) =>
                    typeof(ErrorListView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(list, new object[] { grid, new MouseEventArgs(MouseButtons.Right, 1, x, cell.Y + cell.Height / 2, 0) });

                // Escape, waiting in the grid's queue, ends the drag that the move starts (Mono's
                // drag loop reads it).
                var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                // XplatUI and Msg are looked up in the System.Windows.Forms assembly. Where those
                // types are absent, GetType returns null and the test fails here. 0x100 is
                // WM_KEYDOWN.
                typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
                    .GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { grid.Handle, Enum.ToObject(msg, 0x100), (IntPtr)Keys.Escape, IntPtr.Zero });

                // The press sets the drag box; moving well out of it starts the drag.
                Raise("DataGrid_MouseDown", cell.X + 2);
                // The test has no assertion: it passes if neither handler throws.
                Raise("DataGrid_MouseMove", cell.X + 2 + SystemInformation.DragSize.Width * 4);
            }
        }
    }
}
