/*
 * Every test takes an editor from NewEditor with all its text selected, sends a case command
 * through ExecCommand and then checks the text. Depending on the test it also checks e.Handled,
 * whether a selection remains, or that CanChangeCase and the text stay put when the editor is
 * read-only.
 */
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Editors.Tests
{
    /// <summary>
    /// The text editor's case commands, run as the IDE runs them: through ExecCommand with the
    /// command id, on the selected text.
    /// </summary>
    public class TextEditorCommandTests
    {
        /// <summary>
        /// Initialize runs before Text is set, and SelectAll comes last so the commands act on the
        /// whole text.
        /// </summary>
        private static TextEditor NewEditor(string text)
        {
            var editor = new TextEditor();
            editor.Initialize(null);
            editor.Text = text;
            editor.SelectAll();
            return editor;
        }

        [Fact]
        public void SentenceCaseCapitalisesOnlyTheFirstLetterAndKeepsTheSelection()
        {
            using (var editor = NewEditor("hello WORLD"))
            {
                // The event args are kept in a variable so Handled can be read after the call.
                var e = new IdeCmdExecuteEventArgs(IdeCmd.SentenceCase);
                editor.ExecCommand(e);

                Assert.True(e.Handled);
                Assert.Equal("Hello WORLD", editor.Text);
                Assert.True(editor.HasSelection);
            }
        }

        [Fact]
        public void ToggleAndUpperCaseCommandsChangeTheSelection()
        {
            using (var editor = NewEditor("Hello World"))
            {
                editor.ExecCommand(new IdeCmdExecuteEventArgs(IdeCmd.ToggleCase));
                Assert.Equal("hELLO wORLD", editor.Text);

                // The text is selected again so that Uppercase covers all of it.
                editor.SelectAll();
                editor.ExecCommand(new IdeCmdExecuteEventArgs(IdeCmd.Uppercase));
                Assert.Equal("HELLO WORLD", editor.Text);
            }
        }

        [Fact]
        public void ReadOnlyEditorIgnoresEditing()
        {
            using (var editor = NewEditor("keep"))
            {
                editor.ReadOnly = true;
                // A read-only editor reports it cannot change case, and the command that follows
                // leaves "keep" unchanged.
                Assert.False(editor.CanChangeCase);
                editor.ExecCommand(new IdeCmdExecuteEventArgs(IdeCmd.Uppercase));
                Assert.Equal("keep", editor.Text);
            }
        }
    }
}
