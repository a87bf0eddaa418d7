using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The explorer's exports: IdeManager.ExportData gives a data view's selection the Workbook
    /// format, a user data, transform or aspect view's the Archive format, and frmExplorer's
    /// saved-folder export the Workspace format; each export task takes its format's handler.
    /// </summary>
    public class ExportFormatsTests
    {
        [Fact]
        public void TheExplorersExportsTakeTheWorkbookArchiveAndWorkspaceFormats()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                foreach (var format in new[] { TransformFormat.Workbook, TransformFormat.Archive, TransformFormat.Workspace })
                {
                    var task = new ExportTask(new[] { UriBase.GetUri("model", "BRENT") }) { Format = format };
                    task.ResolveFormat();
                    Assert.Equal(format.ToString(), task.FormatName);
                }
            }
        }
    }
}
