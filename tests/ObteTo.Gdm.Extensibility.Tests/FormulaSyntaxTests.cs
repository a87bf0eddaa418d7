using System.Drawing;
using System.Linq;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The formula editor's syntax check, on a formula as the formula viewer starts one.
    public class FormulaSyntaxTests
    {
        [Fact]
        public void TheFormulaCheckFlagsOnlyTheNameNeverDefined()
        {
            using (var editor = new CodeEditorExt())
            {
                editor.Text = "A = \"model://a\";\nB = A;\nreturn C;";

                var errors = editor.GetSyntaxErrors();

                // "C" at column 7 of line 2; A is defined before B uses it, and return is no name.
                Assert.Equal(new[] { new Point(7, 2) }, errors.Select(e => e.Key).ToArray());
            }
        }

        [Fact]
        public void AnOverloadedMemberOfATypedVariableIsNoError()
        {
            using (var editor = new CodeEditorExt())
            {
                editor.Context.AddVariable("S", typeof(string));
                editor.Text = "A = S.IndexOf(\"x\");\nreturn A;";

                Assert.Empty(editor.GetSyntaxErrors());
            }
        }
    }
}
