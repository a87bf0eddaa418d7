using System.IO;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class ExportTests
    {
        // The export task writes each part the server sends into the output file: items once, the first header kept.
        [Fact]
        public void MergedPartsAreWrittenOnce()
        {
            Manager.New();
            var output = Path.GetTempFileName();
            try
            {
                var task = new ExportTask { Format = TransformFormat.GDMXGD34, OutputFile = output };
                Assert.True(task.MergeXml(Manager.Models("first", "A", "B")));
                Assert.True(task.MergeXml(Manager.Models("second", "B", "C")));
                var doc = new XmlDocument();
                doc.Load(output);
                Assert.Equal(TransformFormat.GDMXGD34, TransformHandler.GetDocumentFormat(doc));
                var headers = doc.SelectNodes("//header").Cast<XmlElement>().Select(e => e.GetAttribute("name")).ToArray();
                Assert.Equal(new[] { "first" }, headers);
                var codes = doc.SelectNodes("//model").Cast<XmlElement>().Select(e => e.GetAttribute("code")).ToArray();
                Assert.Equal(new[] { "A", "B", "C" }, codes);
                // A part that is no XML is refused and kept as the task's error.
                Assert.False(task.MergeXml("not xml"));
                Assert.True(task.HasException);
            }
            finally
            {
                File.Delete(output);
            }
        }

        // The wizards' format lists: each registered format with its icon (a blank where none
        // stands in a file), then the saved job to open.
        [Fact]
        public void FormatListsHoldTheFormatsAndTheJob()
        {
            Manager.New();
            using (var list = new ImportExportList())
            {
                list.CreateControl(); // its Load sets the grid up, as when a wizard shows it
                foreach (var action in new[] { TaskAction.Export, TaskAction.Import })
                {
                    list.ShowFormats(action);
                    Assert.Equal(ImportExportFormatHandler.GetHandlers(action).Count() + 1, list.dgFormats.RowCount);
                    using (var bitmap = new System.Drawing.Bitmap(list.Width, list.Height)) // each row draws its icon
                        list.dgFormats.DrawToBitmap(bitmap, new System.Drawing.Rectangle(System.Drawing.Point.Empty, list.Size));
                }
            }
        }

        // An export of uris takes the format whose handler claims them.
        [Fact]
        public void UrisPickTheirFormat()
        {
            Manager.New();
            var handler = new ModelImportExportHandler();
            var task = new ExportTask(new[] { handler.GetUri("A"), "not a uri" });
            Assert.Equal(new[] { handler.GetUri("A") }, task.Uris.ToArray());
            Assert.Equal(TransformFormat.GDMXGD34, task.Format);
            Assert.False(task.IsValid);
        }
    }
}
