using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class ErrorListViewTests
    {
        /// <summary>
        /// Counts the grid's rows whether the grid is a direct child or nested one level down.
        /// </summary>
        private static int Rows(ErrorListView list) =>
            list.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                .OfType<DataGridView>().Single().RowCount;

        private static ErrorListView Filled()
        {
            var list = new ErrorListView();
            list.Add("k1", "bad call", ErrorKind.Error);
            // An exception entry counts as an error: removing AllErrors drops it along with the k1
            // error, leaving 2.
            list.Add("K2", new InvalidOperationException("boom"));
            list.Add("k1", "slow", ErrorKind.Warning);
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
            // The Debug entry counts as a log, not a message.
            Assert.False(list.HasMessages);
            Assert.Equal(4, Rows(list));
        }

        [Fact]
        public void RemovingAKindGroupDropsOnlyItsItems()
        {
            var list = Filled();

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
            // HasItems compares keys with case, so "K1" finds nothing. Clear("K1") still removes
            // both k1 entries, taking 4 to 2.
            Assert.False(list.HasItems("K1"));

            list.Clear("K1");

            Assert.False(list.HasItems("k1"));
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void HiddenErrorsLeaveTheGridButStayInTheList()
        {
            var list = Filled();

            list.ShowErrors = false;

            // Hiding errors removes the error and exception rows from the grid, but Count still
            // holds all 4.
            Assert.Equal(2, Rows(list));
            Assert.Equal(4, list.Count);
        }
    }
}
