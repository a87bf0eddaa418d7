using System.Linq;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The filters pane (IDE, search screens, add-in filters) is built with its filter menu drawn
    // in the embedded symbol font.
    public class FiltersViewTests
    {
        [Fact]
        public void FiltersViewIsBuiltWithItsFilterMenu()
        {
            using (var view = new FiltersView())
            {
                var menu = view.Controls.Find("tbSimpleFilterMenu", true).Single();
                Assert.Equal("6", menu.Text);
                Assert.Equal(GlobalFonts.WebdingsFont.FontFamily.Name, menu.Font.FontFamily.Name);
            }
        }
    }
}
