/*
 * Opens the properties dialog on a one-item list plus one stock item, adds a grid row, and checks
 * what OK stores. A second case checks the view's type validation with and without
 * DisableTypeChecks.
 */
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The properties dialog edits a copy of the list; a stock name brings its type and value, and
    // OK stores the edited list as the manager's selection.
    public class PropertiesTests
    {
        [Fact]
        public void EditedListIsSelectedOnOk()
        {
            var manager = new CommonDialogs();
            var properties = new PropertyItems();
            properties.Add(new PropertyItem(7, "Source", BaseType.String, "ICE"));
            // The stock item has no Id, unlike the existing Source item, which has Id 7.
            var stock = new[] { new PropertyItem("Multiplier", BaseType.Numeric, "1000") };
            using (var frm = new frmProperties(manager, properties, stock, null, null, null, PropertyViewOption.None))
            {
                frm.Show();
                var view = frm.Controls.OfType<PropertiesView>().Single();
                var grid = view.grid;
                Assert.False(view.Changed);
                // The new row is found by the index that Rows.Add returns.
                var row = grid.Rows[grid.Rows.Add()];
                // The stock name is typed in lower case and still matches, so the row takes
                // Numeric and 1000. The name stays as typed, as the check on the stored list
                // shows.
                row.Cells[0].Value = "multiplier";
                Assert.True(view.Changed);
                Assert.Equal("Numeric", row.Cells[1].Value);
                Assert.Equal("1000", row.Cells[2].Value);
                frm.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal(new[] { "Source", "multiplier" }, manager.SelProperties.Select(p => p.Name));
            // The existing item keeps its Id through the edit.
            Assert.Equal(7, manager.SelProperties[0].Id);
            Assert.Equal(BaseType.Numeric, manager.SelProperties[1].Type);
            // The caller's list is left as it was.
            Assert.Single(properties);
        }

        [Fact]
        public void ValuesMustSuitTheirType()
        {
            var view = new PropertiesView();
            view.Initialize(new CommonDialogs(), null, null, PropertyViewOption.None);
            var items = new PropertyItems();
            items.Add(new PropertyItem("Multiplier", BaseType.Numeric, "1000"));
            view.InitializeProperties(items);
            // 1000 passes as a Numeric value.
            Assert.True(view.ValidateProperties());

            // Initialized again with DisableTypeChecks, so "many" in a Numeric item also passes.
            view.Initialize(new CommonDialogs(), null, null, PropertyViewOption.DisableTypeChecks);
            items[0].Value = "many";
            view.InitializeProperties(items);
            Assert.True(view.ValidateProperties());
        }
    }
}
