using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// Pasted text turned into a property view table (029 ToolsExtensions.ToViewTable): one row
    /// per non-empty line, each row cut or padded to the table's columns.
    /// </summary>
    public class TextTableTests
    {
        [Fact]
        public void LinesBecomeRowsOfTheColumnCount()
        {
            var columns = new ModelPropertyValues();
            columns.AddRange(new[] { "A", "B", "C" }.Select(n => new ModelPropertyValue { Name = n }));
            var text = new TextToTable("a1;b1\n\na2;b2;c2;d2\na3;b3;c3", "\n", ";");

            var view = text.ToViewTable(columns);

            Assert.Equal(3, view.Columns.Count);
            Assert.Equal(3, view.Rows.Count);
            Assert.Equal(new[] { "a1", "b1", null }, view.Rows[0].Values);
            Assert.Equal(new[] { "a2", "b2", "c2" }, view.Rows[1].Values);
            Assert.Equal(new[] { "a3", "b3", "c3" }, view.Rows[2].Values);
        }
    }
}
