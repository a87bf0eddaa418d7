using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The metadata editor's Open: a file read back into a property view table by its extension.
    public class ViewTableTests
    {
        [Fact]
        public void TheMetadataEditorOpensATableSavedAsXml()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(file, "<file><line><entry>A</entry><entry>B</entry></line><line><entry>a1</entry><entry>b1</entry></line></file>");
            try
            {
                // The reader uses no state of the form, whose ActiveX command bars Mono can't make.
                var type = typeof(ToolsManager).Assembly.GetType("ObteTo.Gdm.Extensibility.frmMetaEditor");
                var editor = FormatterServices.GetUninitializedObject(type);

                var table = (ViewPropertyTable)type.GetMethod("ImportMetadataFile").Invoke(editor, new object[] { file });

                Assert.Equal(new[] { "A", "B" }, table.Columns.Select(c => c.Name).ToArray());
                Assert.Equal(new[] { "a1", "b1" }, table.Rows[0].Values);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
