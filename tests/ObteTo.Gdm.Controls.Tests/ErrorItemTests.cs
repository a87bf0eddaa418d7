/*
 * Checks how ErrorListView.ErrorItem reads line and column numbers out of error text, and how
 * CopyTo fills an item the caller already holds.
 */
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class ErrorItemTests
    {
        [Fact]
        public void LineAndColumnAreReadFromTheDescription()
        {
            Assert.Equal(12, ErrorListView.ErrorItem.GetLineNumber("error CS1002 at Line: 12, col 5"));
            Assert.Equal(5, ErrorListView.ErrorItem.GetColumnNumber("error CS1002 at Line: 12, col 5"));
            // With no "Line:" position in the text, the line number is 0.
            Assert.Equal(0, ErrorListView.ErrorItem.GetLineNumber("no position"));
            // A known position is kept as it is.
            Assert.Equal(3, ErrorListView.ErrorItem.GetLineNumber("line 12", 3));
        }

        [Fact]
        public void CopyToFillsTheCallersItem()
        {
            var source = new ErrorListView.ErrorItem("k", "missing ;", 4, 2, "Main.cs", "Build", ErrorKind.Error);
            var target = new ErrorListView.ErrorItem("other", ErrorKind.Information);
            // target is passed by ref and comes back with the source's description and kind in
            // place of its own.
            source.CopyTo(ref target);
            Assert.Equal("missing ;", target.Description);
            Assert.Equal(ErrorKind.Error, target.Kind);
        }
    }
}
