using System.IO;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class ImportTests
    {
        // The import of uris (the explorer's "Import Uris" command): each item of the files is listed once.
        [Fact]
        public void ImportUrisListsEachItemOnce()
        {
            var manager = Manager.New();
            var file = Manager.TempFile(Manager.Models("h", "A", "B", "A"));
            var other = Manager.TempFile("<gdmx:GdmxGD21 " + Manager.Gdmx + "><models><model code='X'/></models></gdmx:GdmxGD21>");
            try
            {
                var uris = manager.Importer.ImportUris(file).ToArray();
                Assert.Equal(2, uris.Length);
                Assert.EndsWith("A", uris[0]);
                Assert.EndsWith("B", uris[1]);
                Assert.StartsWith("model", uris[0]);
                // A file of another format gives no uris of this one, a missing file none at all.
                Assert.Empty(manager.Importer.ImportUris(Path.Combine(Path.GetTempPath(), "missing-import.xml")));
                Assert.Equal(TransformFormat.GDMXGD21, TransformHandler.GetDocumentFormat(other));
            }
            finally
            {
                File.Delete(file);
                File.Delete(other);
            }
        }

        // The import task merges the chosen items of several files into one document, the first file's header first.
        [Fact]
        public void ConsolidateKeepsOnlyTheChosenItems()
        {
            Manager.New();
            var first = Manager.TempFile(Manager.Models("first", "A", "B"));
            var second = Manager.TempFile(Manager.Models("second", "C"));
            try
            {
                var task = new ImportTask(first + ";" + second);
                Assert.Equal(TransformFormat.GDMXGD34, task.Format);
                var handler = new ModelImportExportHandler();
                task.Uris = new StringCollection(new[] { handler.GetUri("A"), handler.GetUri("C") });
                Assert.True(task.Consolidate());
                var root = task.XmlDocument.DocumentElement;
                Assert.Equal("first", root.FirstChild.Attributes["name"].Value);
                var codes = root.SelectNodes("//model").Cast<XmlElement>().Select(e => e.GetAttribute("code")).ToArray();
                Assert.Equal(new[] { "A", "C" }, codes);
                // Without an input file there is nothing to merge.
                var none = new ImportTask { Format = TransformFormat.GDMXGD34, Uris = new StringCollection(new[] { handler.GetUri("A") }) };
                Assert.False(none.Consolidate());
            }
            finally
            {
                File.Delete(first);
                File.Delete(second);
            }
        }
    }
}
