using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // The add-in's ribbon actions, run on a workbook as Excel hands it over.
    public class ActionsTests
    {
        // On opening a workbook the add-in refreshes the blocks marked for it (a GDM_AUTOREFRESH cell
        // comment); a workbook without the mark is left alone and no connection is made for it.
        [Fact]
        public void AutoRefreshOnlyForMarkedWorkbooks()
        {
            var sheet = new Sheet();
            sheet[1, 1] = "model://Energy/Brent";
            sheet.Comments[(1, 1)] = "a note";
            var book = BookProxy.Create(sheet);

            MyApp.Manager.AddInActions.ExecAction("AutoRefresh", book, sheet.Cell(1, 1));

            Assert.False(MyApp.Connected);
            Assert.Equal("model://Energy/Brent", sheet[1, 1]);
        }
    }
}
