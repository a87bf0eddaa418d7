using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The IDE's window manager (IdeWindows over the main form): a new tab is numbered after the
    /// open ones (before the extension when there is one), and "save all" sends the save command
    /// (503) to the changed windows only.
    /// </summary>
    public class WindowsTests
    {
        private sealed class DocForm : IdeForm
        {
            public bool Dirty;
            public override bool Changed => Dirty;
        }

        [Fact]
        public void TabNamesAreNumberedAndChangedWindowsSaved()
        {
            using (var main = new IdeForm { IsMdiContainer = true })
            {
                var saved = new List<string>();
                foreach (var doc in new[] { new DocForm { Text = "Query" }, new DocForm { Text = "Query2", Dirty = true }, new DocForm { Text = "a2.sql" } })
                {
                    doc.MdiParent = main;
                    doc.IdeCmdExecute += (s, e) => { if (e.CmdId == 503) saved.Add(doc.Text); };
                }
                var windows = new IdeWindows(main);

                Assert.Equal("Query3", windows.GetNextTabName("Query"));
                Assert.Equal("a3.sql", windows.GetNextTabName("a.sql"));
                Assert.Equal("Report1", windows.GetNextTabName("Report"));

                Assert.True(windows.HasFormsChanged(TriState.Default));
                Assert.False(windows.HasFormsChanged(TriState.False));

                windows.SaveAllForms();
                Assert.Equal(new[] { "Query2" }, saved);
            }
        }
    }
}
