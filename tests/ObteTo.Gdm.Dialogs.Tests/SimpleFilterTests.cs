using System.Windows.Forms;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // A simple filter typed in the filters pane and sent with Go is split into its terms
    // (SELECT_FILTER): a quoted phrase stays one term, repeats are merged. (Under Mono the pane's
    // filter columns are not built: 055's VirtualComboBox stops in its constructor.)
    public class SimpleFilterTests
    {
        private sealed class Pane : FiltersView
        {
            public string[] Terms => GetSimpleFilterValues();
        }

        [Fact]
        public void SimpleFilterIsParsed()
        {
            using (var form = new Form())
            using (var view = new Pane())
            {
                view.ViewMode = FiltersViewMode.Simple;
                form.Controls.Add(view);
                form.Show();

                view.txtSimple.Text = "gas \"New York\" GAS";
                view.pbGo.PerformClick();

                Assert.True(view.HasSelection());
                Assert.Equal(new[] { "gas", "New York" }, view.Terms);
            }
        }
    }
}
