using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Editors.Tests
{
    /// <summary>
    /// The code editor's case commands, run as the IDE runs them: through ExecCommand with the
    /// command id, on the selected text.
    /// </summary>
    public class CodeEditorCommandTests
    {
        [Fact]
        public void ToggleCaseCommandTogglesTheSelection()
        {
            using (var editor = new CodeEditor())
            {
                editor.Text = "Hello World";
                editor.SelectAll();
                editor.ExecCommand(new IdeCmdExecuteEventArgs(IdeCmd.ToggleCase));
                Assert.Equal("hELLO wORLD", editor.Text);
            }
        }
    }
}
