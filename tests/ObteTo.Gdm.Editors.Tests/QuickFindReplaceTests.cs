/*
 * Each test registers TextEditor instances with a QuickFindReplace panel: the first through
 * Initialize, the rest through AddView. It sets the search and scope with SetSelected and LookIn,
 * runs the Replace All click handler by reflection and checks every editor's text. The options are
 * set before each run because the handler reads them from the panel.
 */
using System;
using System.Reflection;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Editors.Tests
{
    /// <summary>
    /// Replace All of the find panel, as its button runs it: over the active document, or over
    /// every open document but the read-only ones.
    /// </summary>
    public class QuickFindReplaceTests
    {
        /// <summary>
        /// ReadOnly is set after Text, so the initial text is loaded whatever read-only mode does
        /// to edits.
        /// </summary>
        private static TextEditor NewEditor(string text, bool readOnly = false)
        {
            var editor = new TextEditor();
            editor.Initialize(null);
            editor.Text = text;
            editor.ReadOnly = readOnly;
            return editor;
        }

        /// <summary>
        /// The handler is private, so it is found by name. If it is renamed, GetMethod returns null
        /// and Invoke throws NullReferenceException.
        /// </summary>
        private static void ReplaceAll(QuickFindReplace panel)
        {
            typeof(QuickFindReplace).GetMethod("btnReplaceAll_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { panel, EventArgs.Empty });
        }

        [Fact]
        public void ReplaceAllInAllOpenDocumentsSkipsReadOnlyOnes()
        {
            using (var first = NewEditor("one apple, two apples"))
            using (var second = NewEditor("apple pie"))
            using (var locked = NewEditor("apple", readOnly: true))
            using (var panel = new QuickFindReplace())
            {
                // CreateControl builds the panel without showing it.
                panel.CreateControl();
                panel.Initialize(first, null);
                panel.AddView(second);
                panel.AddView(locked);
                // Every occurrence is replaced, including the one inside "apples", which gives
                // "one pear, two pears".
                panel.SetSelected(new FindReplaceOptions { FindText = "apple", ReplaceText = "pear" });
                panel.LookIn = QuickFindReplace.LookInMethod.AllOpenDocuments;

                ReplaceAll(panel);

                Assert.Equal("one pear, two pears", first.Text);
                Assert.Equal("pear pie", second.Text);
                Assert.Equal("apple", locked.Text);
            }
        }

        [Fact]
        public void ReplaceAllInCurrentDocumentLeavesTheOthers()
        {
            using (var first = NewEditor("apple"))
            using (var second = NewEditor("apple"))
            using (var panel = new QuickFindReplace())
            {
                panel.CreateControl();
                panel.Initialize(first, null);
                panel.AddView(second);
                panel.SetActiveView(first);
                // With MatchCase on, "APPLE" matches nothing in "apple", so the first run must
                // leave the text as it was.
                panel.SetSelected(new FindReplaceOptions { FindText = "APPLE", ReplaceText = "pear", MatchCase = true });
                panel.LookIn = QuickFindReplace.LookInMethod.CurrentDocument;

                ReplaceAll(panel);
                Assert.Equal("apple", first.Text);

                // Without MatchCase the same search matches regardless of case.
                panel.SetSelected(new FindReplaceOptions { FindText = "APPLE", ReplaceText = "pear" });
                ReplaceAll(panel);
                Assert.Equal("pear", first.Text);
                // The second editor keeps its text because the scope is CurrentDocument and first
                // was made the active view.
                Assert.Equal("apple", second.Text);
            }
        }
    }
}
