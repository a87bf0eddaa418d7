using System;
using System.Linq;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Editors.Tests
{
    public class EditorResourcesTests
    {
        private class App : IdeApp { }

        // EditorsManager builds the editor dialog with the text it is given (a file's text, from
        // 031's transform screen), shows it and reads the edited text back. The dialogs host the
        // ActiveX command bars, so here the job stops after the build, when the dialog is shown.
        [Fact]
        public void EditorDialogsAreBuiltWithTheirText()
        {
            var manager = new EditorsManager(new App());
            var assembly = typeof(EditorsManager).Assembly;
            object[][] dialogs =
            {
                new object[] { "frmTextEditor", manager, "text", EditorOption.None },
                new object[] { "frmXmlEditor", manager, SchemaResolverKind.Xml, "<a/>", EditorOption.None },
                new object[] { "frmRtfEditor", manager, "text", EditorOption.None },
                new object[] { "frmQuickView", manager, "text", SyntaxLanguageLexier.Default },
                new object[] { "frmScriptEditor", manager, ScriptEditorContext.Default, new ScriptBase(), EditorOption.None },
                new object[] { "frmEditors", manager, null, EditorKind.Xml },
            };
            foreach (var args in dialogs)
            {
                var type = assembly.GetType("ObteTo.Gdm.Extensibility." + args[0], true);
                using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type, args.Skip(1).ToArray()))
                    Assert.NotEmpty(form.Controls);
            }
        }

        // The code editor lists the variables the document declares: typed ones ("Type name = ...")
        // by their type, untyped ones ("name = value;") with their value, the model whose
        // properties it offers.
        [Fact]
        public void CodeEditorReadsTheDeclaredVariables()
        {
            var document = new Document { Text = "// old = \"x\";\r\nCurve c = GetCurve(\"model://A/B\");\r\nrate = \"model://PWR/DE\"; // price" };

            var variables = CodeEditorContext.GetVariables(document, new CodeEditorContext());

            Assert.Equal(new[] { "c", "rate" }, variables.Keys);
            Assert.Equal("Curve", variables["c"].TypeName);
            Assert.Equal("model://PWR/DE", variables["rate"].Value);
        }

        // The formula checks strip comments first; "//" inside a quoted uri is no comment.
        [Fact]
        public void CommentsAreStrippedOutsideQuotedText()
        {
            Assert.Equal("SET RANGE \"range://D/1\"; \r\nx = 1;", CodeEditorContext.StripComments("SET RANGE \"range://D/1\"; // the range\r\nx = /* one */1;"));
        }
    }
}
